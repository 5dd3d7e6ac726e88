/*
 * Builds the list of addressees for shipping labels. CalculateOutput branches on SelectedIndex.
 * Indexes 0 and 1 read slips through ReadSlip, optionally merge slips with the same addressee in
 * Unify, and sort by AtesakiCode. Index 2 reads customer master rows filtered by TokuisakiRanges
 * and the individual codes, and any other index reads ship-to master rows by code. ReadAtesaki
 * reads a fixed block of ten addressee columns and is shared with BCH4100. AtesakiCode prefixes
 * "Y" or "T" so that customer and ship-to codes never collide as keys.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.DataAccess;

namespace TORMETO.Pelrinix.BusinessComponent
{
    /// <summary>
    /// 出荷ラベルに出す宛先を選ぶビジネスコンポーネントです。発行条件（SelectedIndex）が 0 なら出荷済の売上伝票、1 なら未出荷の受注伝票、
    /// 2 なら特定の得意先、3 なら特定の直送先を読みます。
    /// 売上伝票は入力期間・入力担当者でも絞ります。受注伝票には入力日・入力者の列がないので、それらが指定されたら断ります。敬称の入っていない宛先は「様」にします。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCH4500 : ContextBoundObject
    {
        /// <summary>宛先に敬称がないときの敬称</summary>
        private const string DefaultKeisyo = "様";

        /// <summary>
        /// 条件に合う宛先を返します。伝票は、直送先を宛先にする指定で直送先のある伝票なら直送先、ほかは得意先を宛先にし、
        /// 同じ宛先の伝票を１枚にまとめる指定なら最初の伝票に金額を合計して１件にします。並びは出力順（得意先コード順か伝票No順）です。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEH4500>> CalculateOutput(BEH4500Condition condition)
        {
            List<BEH4500> rows = new List<BEH4500>();
            PelrinixSyukaLabelGateway gateway = new PelrinixSyukaLabelGateway();
            switch (condition.SelectedIndex)
            {
                case 0:
                case 1:
                    bool uriage = condition.SelectedIndex == 0;
                    // The refusal returns the still-empty list together with error BCH45001. Only
                    // the sales query receives the input-period and input-user filters.
                    if (!uriage && PelrinixNyuryokuFilter.IsGiven(condition.InputFrom, condition.InputTo, condition.InputUser))
                    {
                        BusinessEntityResult<List<BEH4500>> refused = new BusinessEntityResult<List<BEH4500>>() { Target = rows };
                        refused.SetErrorInfo("BCH45001", PelrinixNyuryokuFilter.Message("受注伝票"));
                        return refused;
                    }
                    // The gateway receives 1 for direct-ship slips, 2 for normal slips and 0 for
                    // any other setting.
                    int chokuso = condition.ChokusoDenpyo == BEH4500.ChokusoDenpyoType.ChokusoDenpyo ? 1
                        : condition.ChokusoDenpyo == BEH4500.ChokusoDenpyoType.Tsujo ? 2 : 0;
                    using (IDataReader reader = uriage
                        ? gateway.SelectUriage((int)condition.UriagebiFrom, (int)condition.UriagebiTo, condition.UriageNoFrom, condition.UriageNoTo,
                            condition.UriageTantoBumonFrom, condition.UriageTantoBumonTo, chokuso, condition.InputFrom, condition.InputTo, condition.InputUser)
                        : gateway.SelectJuchu((int)condition.JuchubiFrom, (int)condition.JuchubiTo, condition.JuchuNoFrom, condition.JuchuNoTo,
                            condition.JuchuTantoBumonFrom, condition.JuchuTantoBumonTo, chokuso))
                    {
                        while (reader.Read())
                        {
                            rows.Add(ReadSlip(reader, condition.IsSendChokusosaki));
                        }
                    }
                    // Merging runs before sorting, so each merged row keeps the first slip's
                    // number and date.
                    if (condition.IsUnifySameTokuisaki)
                    {
                        rows = Unify(rows, condition.IsSendChokusosaki);
                    }
                    // The sort applies only when the order setting for the chosen slip kind is
                    // customer code; otherwise the gateway's order is kept.
                    if ((uriage ? condition.OrderUriage : condition.OrderJuchu) == BEH4500.OrderType.TokuisakiCode)
                    {
                        // Substring(1) drops the "Y" or "T" prefix, so ship-to and customer codes
                        // interleave by code, with slip number breaking ties. For example, "Y005"
                        // and "T003" sort as 003 then 005.
                        rows = rows.OrderBy(r => AtesakiCode(r, condition.IsSendChokusosaki).Substring(1), StringComparer.Ordinal).ThenBy(r => r.DenpyoNo).ToList();
                    }
                    break;
                case 2:
                    using (IDataReader reader = gateway.SelectTokuisaki(TokuisakiRanges(condition), Codes(
                        condition.TokuisakiKobetsu1, condition.TokuisakiKobetsu2, condition.TokuisakiKobetsu3, condition.TokuisakiKobetsu4,
                        condition.TokuisakiKobetsu5, condition.TokuisakiKobetsu6, condition.TokuisakiKobetsu7, condition.TokuisakiKobetsu8,
                        condition.TokuisakiKobetsu9, condition.TokuisakiKobetsu10, condition.TokuisakiKobetsu11, condition.TokuisakiKobetsu12)))
                    {
                        while (reader.Read())
                        {
                            // Master rows carry only a code and addressee fields; slip number and
                            // amounts stay at their defaults.
                            BEH4500 row = new BEH4500() { TokuisakiCode = TableGateway.FromDBString(reader, 0) };
                            ReadAtesaki(reader, 1, row);
                            rows.Add(row);
                        }
                    }
                    break;
                // The default case handles index 3 and any other value.
                default:
                    using (IDataReader reader = gateway.SelectChokusosaki(Codes(
                        condition.ChokusosakiKobetsu1, condition.ChokusosakiKobetsu2, condition.ChokusosakiKobetsu3, condition.ChokusosakiKobetsu4,
                        condition.ChokusosakiKobetsu5, condition.ChokusosakiKobetsu6, condition.ChokusosakiKobetsu7, condition.ChokusosakiKobetsu8,
                        condition.ChokusosakiKobetsu9, condition.ChokusosakiKobetsu10, condition.ChokusosakiKobetsu11, condition.ChokusosakiKobetsu12)))
                    {
                        while (reader.Read())
                        {
                            BEH4500 row = new BEH4500() { ChokusosakiCode = TableGateway.FromDBString(reader, 0) };
                            ReadAtesaki(reader, 1, row);
                            rows.Add(row);
                        }
                    }
                    break;
            }
            return new BusinessEntityResult<List<BEH4500>>() { Target = rows };
        }

        /// <summary>伝票の１行（PelrinixSyukaLabelGateway の伝票の列）を宛先にします。</summary>
        private static BEH4500 ReadSlip(IDataReader reader, bool isSendChokusosaki)
        {
            // T is the number of slip columns. The customer addressee block starts at T, and the
            // ship-to block starts at T + AtesakiColumnCount.
            const int T = PelrinixSyukaLabelGateway.SlipColumnCount;
            // Column 5 is the pre-tax amount and column 6 the tax; the tax-included amount is
            // their sum.
            decimal kingaku = Convert.ToDecimal(reader.GetValue(5));
            decimal zeigaku = Convert.ToDecimal(reader.GetValue(6));
            BEH4500 row = new BEH4500()
            {
                Uriagebi = TableGateway.FromDBInt(reader, 0),
                DenpyoNo = TableGateway.FromDBInt(reader, 1),
                TokuisakiCode = TableGateway.FromDBString(reader, 2),
                ChokusosakiCode = TableGateway.FromDBString(reader, 3),
                TekiyoMei = TableGateway.FromDBString(reader, 4),
                ZeinukiKingaku = kingaku,
                ZeikomiKingaku = kingaku + zeigaku,
            };
            // The ship-to address is used only when it was requested and the slip actually has a
            // ship-to code; otherwise the customer address is used.
            if (isSendChokusosaki && !string.IsNullOrEmpty(row.ChokusosakiCode))
            {
                ReadAtesaki(reader, T + PelrinixSyukaLabelGateway.AtesakiColumnCount, row);
            }
            else
            {
                ReadAtesaki(reader, T, row);
            }
            return row;
        }

        /// <summary>
        /// 宛名の列（名称１、名称２、住所１、住所２、郵便番号、電話、FAX、先方担当者、敬称、先方担当者の敬称）を start から読みます。
        /// 敬称の入っていない宛先は「様」です。
        /// </summary>
        internal static void ReadAtesaki(IDataReader reader, int start, BEH4500 row)
        {
            row.TokuisakiMei1 = TableGateway.FromDBString(reader, start);
            row.TokuisakiMei2 = TableGateway.FromDBString(reader, start + 1);
            row.Jyusyo1 = TableGateway.FromDBString(reader, start + 2);
            row.Jyusyo2 = TableGateway.FromDBString(reader, start + 3);
            row.YubinBango = TableGateway.FromDBString(reader, start + 4);
            row.TelNo = TableGateway.FromDBString(reader, start + 5);
            row.FaxNo = TableGateway.FromDBString(reader, start + 6);
            row.SenpoTantosyaMei = TableGateway.FromDBString(reader, start + 7);
            string keisyo = TableGateway.FromDBString(reader, start + 8);
            string keisyo2 = TableGateway.FromDBString(reader, start + 9);
            // A null or empty honorific becomes 様, separately for the addressee and for the
            // contact person.
            row.Keisyo = string.IsNullOrEmpty(keisyo) ? DefaultKeisyo : keisyo;
            row.Keisyo2 = string.IsNullOrEmpty(keisyo2) ? DefaultKeisyo : keisyo2;
        }

        /// <summary>宛先のコード（直送先を宛先にする指定で直送先のある伝票なら直送先コード、ほかは得意先コード）</summary>
        private static string AtesakiCode(BEH4500 row, bool isSendChokusosaki)
        {
            // For example, ship-to "C01" gives "YC01" and customer "C01" gives "TC01", so the two
            // never merge in Unify.
            return isSendChokusosaki && !string.IsNullOrEmpty(row.ChokusosakiCode) ? "Y" + row.ChokusosakiCode : "T" + row.TokuisakiCode;
        }

        /// <summary>同じ宛先の伝票を最初の伝票１件にまとめ、金額を合計します。</summary>
        private static List<BEH4500> Unify(List<BEH4500> rows, bool isSendChokusosaki)
        {
            List<BEH4500> result = new List<BEH4500>();
            // Each key maps to the first row seen, and later rows add their amounts into it and
            // are dropped. For example, 1000/1080 followed by 500/540 for the same key gives
            // 1500/1620.
            Dictionary<string, BEH4500> first = new Dictionary<string, BEH4500>();
            foreach (BEH4500 row in rows)
            {
                string key = AtesakiCode(row, isSendChokusosaki);
                BEH4500 head;
                if (first.TryGetValue(key, out head))
                {
                    head.ZeinukiKingaku += row.ZeinukiKingaku;
                    head.ZeikomiKingaku += row.ZeikomiKingaku;
                    continue;
                }
                first.Add(key, row);
                result.Add(row);
            }
            return result;
        }

        /// <summary>検索項目１～５の範囲（得意先コード、主担当部門、主担当者、得意先区分１～５。送り状発行の条件画面の項目の名前も読みます）</summary>
        private static List<string[]> TokuisakiRanges(BEH4500Condition condition)
        {
            KomokuID[] items = { condition.SelectItem1, condition.SelectItem2, condition.SelectItem3, condition.SelectItem4, condition.SelectItem5 };
            string[] froms = { condition.SelectFrom1, condition.SelectFrom2, condition.SelectFrom3, condition.SelectFrom4, condition.SelectFrom5 };
            string[] tos = { condition.SelectTo1, condition.SelectTo2, condition.SelectTo3, condition.SelectTo4, condition.SelectTo5 };
            List<string[]> ranges = new List<string[]>();
            for (int i = 0; i < items.Length; i++)
            {
                // Both ids for each item are accepted. Items that are none of these give null and
                // are left out of the ranges.
                string column = items[i] == KomokuID.Tokuisaki || items[i] == KomokuID.TOKUI ? "TokuisakiCode"
                    : items[i] == KomokuID.Bumon || items[i] == KomokuID.BUMON ? "SyuBumon"
                    : items[i] == KomokuID.Tantosya || items[i] == KomokuID.TANTO ? "SyuTantosya"
                    : items[i] == KomokuID.TK_Kubun1 || items[i] == KomokuID.CUST1 ? "TokuisakiKubun1"
                    : items[i] == KomokuID.TK_Kubun2 || items[i] == KomokuID.CUST2 ? "TokuisakiKubun2"
                    : items[i] == KomokuID.TK_Kubun3 || items[i] == KomokuID.CUST3 ? "TokuisakiKubun3"
                    : items[i] == KomokuID.TK_Kubun4 || items[i] == KomokuID.CUST4 ? "TokuisakiKubun4"
                    : items[i] == KomokuID.TK_Kubun5 || items[i] == KomokuID.CUST5 ? "TokuisakiKubun5"
                    : null;
                if (column != null)
                {
                    // Each range is passed to the gateway as column name, from value, to value.
                    ranges.Add(new[] { column, froms[i], tos[i] });
                }
            }
            return ranges;
        }

        /// <summary>個別の指定のうち空でないコード（重ねない）</summary>
        private static List<string> Codes(params string[] codes)
        {
            // Null and empty codes are dropped and duplicates removed. For example, "A", "", "A",
            // "B" gives "A" and "B".
            return codes.Where(c => !string.IsNullOrEmpty(c)).Distinct().ToList();
        }
    }
}
