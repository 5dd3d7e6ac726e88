/*
 * Builds invoice rows by reusing the shipping-label selection. FindInvoice converts its condition
 * with ToLabelCondition, runs BCH4500.CalculateOutput on it, and then either returns an error
 * result or maps each label row one-to-one onto a BEInvoice. Refusals for unsupported options are
 * decided after the label query has run. They take precedence over any error from the query
 * itself.
 */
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
            // The label query runs before the option checks below, so a refused request still
            // performs the selection. Its result is only read when nothing is refused.
            BusinessEntityResult<List<BEH4500>> found = new BCH4500().CalculateOutput(ToLabelCondition(condition));
            // 得意先マスターに送り状の様式はなく、運送会社の用紙の様式は一つ（旧様式はない）です
            string refusal = condition.IsOnlyThisForm && condition.SelectedIndex != 3 ? "得意先マスターには送り状の様式がないため、この様式の得意先だけを対象にできません。"
                : (condition.OutputOldSeino && condition.PrintType == (short)BEInvoice.PrintType.Seino) || (condition.OutputOldYamato && condition.PrintType == (short)BEInvoice.PrintType.Yamato)
                ? "送り状の旧様式はないため、旧様式で印刷できません。" : null;
            // On refusal the error code is the fixed BCH46001 with the refusal text. Otherwise the
            // label query's own code and message are passed through. Target is set to an empty
            // list, so callers can enumerate it even on failure.
            if (found.Status == BusinessStatus.Error || refusal != null)
            {
                BusinessEntityResult<List<BEInvoice>> refused = new BusinessEntityResult<List<BEInvoice>>() { Target = new List<BEInvoice>() };
                refused.SetErrorInfo(refusal != null ? "BCH46001" : found.ErrorCode, refusal ?? found.ErrorMessage);
                return refused;
            }
            // Each label row becomes exactly one invoice, marked for output with the condition's
            // base count, so the row count equals the label query's row count. The tax-exclusive
            // and tax-inclusive amounts go to ZeinukiGokei and KingakuGokei.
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

        /// <summary>
        /// 送り状発行の条件を、同じ選び方の出荷ラベルの条件にします。共通の欄（BEAtesakiConditionBase と印刷条件の基本の欄）はそのまま写し、
        /// 名前の違う欄を移します。
        /// </summary>
        private static BEH4500Condition ToLabelCondition(BEH4600Condition condition)
        {
            // CopyTo fills the shared fields first. The assignments after it run later, so their
            // values are what the label condition ends up with.
            BEH4500Condition label = new BEH4500Condition();
            condition.CopyTo(label);
            label.UriageNoFrom = condition.UriageDenpyoNoFrom;
            label.UriageNoTo = condition.UriageDenpyoNoTo;
            // These enum casts keep the numeric value. The invoice condition's order and slip-type
            // values must therefore line up member by member with BEH4500.OrderType and
            // ChokusoDenpyoType.
            label.OrderUriage = (BEH4500.OrderType)condition.UriageJun;
            label.OrderJuchu = (BEH4500.OrderType)condition.JuchuJun;
            label.IsUnifySameTokuisaki = condition.Integrate;
            label.ChokusoDenpyo = (BEH4500.ChokusoDenpyoType)condition.TargetSlip;
            // The cast to short assumes the user id fits in the short range.
            label.InputUser = (short)condition.InputUserId;
            // The twelve individual customer codes map slot by slot, from TokuisakiCodeN to
            // TokuisakiKobetsuN. The direct-delivery codes below follow the same scheme.
            label.TokuisakiKobetsu1 = condition.TokuisakiCode1; label.TokuisakiKobetsu2 = condition.TokuisakiCode2; label.TokuisakiKobetsu3 = condition.TokuisakiCode3;
            label.TokuisakiKobetsu4 = condition.TokuisakiCode4; label.TokuisakiKobetsu5 = condition.TokuisakiCode5; label.TokuisakiKobetsu6 = condition.TokuisakiCode6;
            label.TokuisakiKobetsu7 = condition.TokuisakiCode7; label.TokuisakiKobetsu8 = condition.TokuisakiCode8; label.TokuisakiKobetsu9 = condition.TokuisakiCode9;
            label.TokuisakiKobetsu10 = condition.TokuisakiCode10; label.TokuisakiKobetsu11 = condition.TokuisakiCode11; label.TokuisakiKobetsu12 = condition.TokuisakiCode12;
            label.ChokusosakiKobetsu1 = condition.ChokusosakiCode1; label.ChokusosakiKobetsu2 = condition.ChokusosakiCode2; label.ChokusosakiKobetsu3 = condition.ChokusosakiCode3;
            label.ChokusosakiKobetsu4 = condition.ChokusosakiCode4; label.ChokusosakiKobetsu5 = condition.ChokusosakiCode5; label.ChokusosakiKobetsu6 = condition.ChokusosakiCode6;
            label.ChokusosakiKobetsu7 = condition.ChokusosakiCode7; label.ChokusosakiKobetsu8 = condition.ChokusosakiCode8; label.ChokusosakiKobetsu9 = condition.ChokusosakiCode9;
            label.ChokusosakiKobetsu10 = condition.ChokusosakiCode10; label.ChokusosakiKobetsu11 = condition.ChokusosakiCode11; label.ChokusosakiKobetsu12 = condition.ChokusosakiCode12;
            return label;
        }
    }
}
