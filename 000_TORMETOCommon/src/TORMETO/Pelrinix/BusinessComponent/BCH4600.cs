using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.BusinessComponent
{
    /// <summary>
    /// 送り状発行の宛先を選ぶビジネスコンポーネントです。宛先の選び方は出荷ラベル（BCH4500）と同じで、発行条件（SelectedIndex）が
    /// 0 なら売上伝票、1 なら受注伝票（未出荷のもの）、2 なら特定の得意先、3 なら特定の直送先です。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCH4600 : ContextBoundObject
    {
        /// <summary>条件に合う宛先を、送り状の一件ずつ（部数は発行部数）にして返します。</summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEInvoice>> FindInvoice(BEH4600Condition condition)
        {
            BusinessEntityResult<List<BEH4500>> found = new BCH4500().CalculateOutput(ToLabelCondition(condition));
            List<BEInvoice> rows = found.Target.Select(label => new BEInvoice()
            {
                IsOutput = true,
                OutputCount = condition.BaseOutputCount,
                Header = new BEInvoiceHeader()
                {
                    Uriagebi = new IntDate(label.Uriagebi),
                    DenpyoNo = label.DenpyoNo,
                    TokuisakiCode = label.TokuisakiCode,
                    ChokusosakiCode = label.ChokusosakiCode,
                    TokuisakiMei1 = label.TokuisakiMei1,
                    TokuisakiMei2 = label.TokuisakiMei2,
                    Tekiyo = label.TekiyoMei,
                    ZeinukiGokei = label.ZeinukiKingaku,
                    KingakuGokei = label.ZeikomiKingaku,
                    Yubin = label.YubinBango,
                    Jyusyo1 = label.Jyusyo1,
                    Jyusyo2 = label.Jyusyo2,
                    TelNo = label.TelNo,
                    FaxNo = label.FaxNo,
                    SenpoTantosyaMei = label.SenpoTantosyaMei,
                    Keisyo = label.Keisyo,
                    Keisyo2 = label.Keisyo2,
                },
            }).ToList();
            return new BusinessEntityResult<List<BEInvoice>>() { Target = rows };
        }

        /// <summary>送り状発行の条件を、同じ選び方の出荷ラベルの条件にします。</summary>
        private static BEH4500Condition ToLabelCondition(BEH4600Condition condition)
        {
            return new BEH4500Condition()
            {
                SelectedIndex = condition.SelectedIndex,
                UriagebiFrom = condition.UriagebiFrom,
                UriagebiTo = condition.UriagebiTo,
                UriageNoFrom = condition.UriageDenpyoNoFrom,
                UriageNoTo = condition.UriageDenpyoNoTo,
                UriageTantoBumonFrom = condition.UriageTantoBumonFrom,
                UriageTantoBumonTo = condition.UriageTantoBumonTo,
                OrderUriage = (BEH4500.OrderType)condition.UriageJun,
                JuchubiFrom = condition.JuchubiFrom,
                JuchubiTo = condition.JuchubiTo,
                JuchuNoFrom = condition.JuchuNoFrom,
                JuchuNoTo = condition.JuchuNoTo,
                JuchuTantoBumonFrom = condition.JuchuTantoBumonFrom,
                JuchuTantoBumonTo = condition.JuchuTantoBumonTo,
                OrderJuchu = (BEH4500.OrderType)condition.JuchuJun,
                IsUnifySameTokuisaki = condition.Integrate,
                ChokusoDenpyo = (BEH4500.ChokusoDenpyoType)condition.TargetSlip,
                IsSendChokusosaki = condition.IsSendChokusosaki,
                SelectItem1 = condition.SelectItem1, SelectItem2 = condition.SelectItem2, SelectItem3 = condition.SelectItem3,
                SelectItem4 = condition.SelectItem4, SelectItem5 = condition.SelectItem5,
                SelectFrom1 = condition.SelectFrom1, SelectFrom2 = condition.SelectFrom2, SelectFrom3 = condition.SelectFrom3,
                SelectFrom4 = condition.SelectFrom4, SelectFrom5 = condition.SelectFrom5,
                SelectTo1 = condition.SelectTo1, SelectTo2 = condition.SelectTo2, SelectTo3 = condition.SelectTo3,
                SelectTo4 = condition.SelectTo4, SelectTo5 = condition.SelectTo5,
                TokuisakiKobetsu1 = condition.TokuisakiCode1, TokuisakiKobetsu2 = condition.TokuisakiCode2, TokuisakiKobetsu3 = condition.TokuisakiCode3,
                TokuisakiKobetsu4 = condition.TokuisakiCode4, TokuisakiKobetsu5 = condition.TokuisakiCode5, TokuisakiKobetsu6 = condition.TokuisakiCode6,
                TokuisakiKobetsu7 = condition.TokuisakiCode7, TokuisakiKobetsu8 = condition.TokuisakiCode8, TokuisakiKobetsu9 = condition.TokuisakiCode9,
                TokuisakiKobetsu10 = condition.TokuisakiCode10, TokuisakiKobetsu11 = condition.TokuisakiCode11, TokuisakiKobetsu12 = condition.TokuisakiCode12,
                ChokusosakiKobetsu1 = condition.ChokusosakiCode1, ChokusosakiKobetsu2 = condition.ChokusosakiCode2, ChokusosakiKobetsu3 = condition.ChokusosakiCode3,
                ChokusosakiKobetsu4 = condition.ChokusosakiCode4, ChokusosakiKobetsu5 = condition.ChokusosakiCode5, ChokusosakiKobetsu6 = condition.ChokusosakiCode6,
                ChokusosakiKobetsu7 = condition.ChokusosakiCode7, ChokusosakiKobetsu8 = condition.ChokusosakiCode8, ChokusosakiKobetsu9 = condition.ChokusosakiCode9,
                ChokusosakiKobetsu10 = condition.ChokusosakiCode10, ChokusosakiKobetsu11 = condition.ChokusosakiCode11, ChokusosakiKobetsu12 = condition.ChokusosakiCode12,
            };
        }
    }
}
