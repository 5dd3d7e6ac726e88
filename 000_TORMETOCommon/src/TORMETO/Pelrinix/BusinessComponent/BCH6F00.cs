/*
 * Builds the unsettled list for sales paid through settlement services. It loads the customer
 * master into a lookup and reads the settlement sales within the sales-date and settlement-date
 * bounds. Each sale becomes a detail line carrying the amount to collect, and the lines are then
 * narrowed by department group and by the output ranges. CalculateOutput sorts the lines by the
 * three keys chosen through TryGetKey and walks the nested groups, emitting key-2 headings, the
 * details and, through AddTotals, a pair of total rows at each level plus a pair of period totals.
 * SetKey stamps key-1 and key-2 codes and names on details and headings, and IsNone decides which
 * levels get headings and totals.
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
    /// 未決済一覧表（決済サービスの売上を、決済会社から回収する額（売上額－手数料－外税の手数料消費税）とともに、決済日順・得意先順・
    /// 決済会社順に並べた表）を作るビジネスコンポーネントです。売上の仕訳（PelrinixUriageShiwake）の相手が決済サービス（4）の行を読みます。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCH6F00 : ContextBoundObject
    {
        /// <summary>仕訳の税の区分（外税・内税・非課税）</summary>
        private const short Sotozei = 0, Uchizei = 1, Hikazei = 2;

        /// <summary>
        /// 売上日・決済日が範囲内の決済サービスの売上を、キー１・キー２・キー３（決済日・得意先・決済会社）の順に並べ、キー２の見出し、
        /// 明細、キー３・キー２・キー１の計と期間合計（それぞれ外税の手数料消費税の行と内税の手数料消費税の行）を返します。キー１・キー２には伝票番号・得意先名も、
        /// 出力範囲には得意先・決済会社・決済日・伝票番号・得意先名も使え、部門グループを指定すれば、売上の部門がその部門グループに属するものだけを出します。
        /// 売上の仕訳と台帳が持たない項目（フリガナ・順位・帳合者・決済コード・期間合計）は断ります。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEH6F00>> CalculateOutput(BEH6F00Condition condition)
        {
            // The result comes back with a Warning status when a key or range item can't be used
            // or no line is left; otherwise Target holds the finished rows.
            BusinessEntityResult<List<BEH6F00>> result = new BusinessEntityResult<List<BEH6F00>>();

            // 得意先の台帳（決済会社も得意先の台帳に登録します）と請求先
            Dictionary<string, string[]> tokuisaki = new Dictionary<string, string[]>();
            // Settlement companies are looked up in the same master as customers, so one
            // dictionary serves both; a code read twice keeps its last row.
            using (IDataReader reader = new PelrinixMasterGateway("PelrinixTokuisaki", new[] { "TokuisakiCode", "TokuisakiMei1", "TokuisakiMei2", "SeikyusakiCode" },
                new[] { "TokuisakiCode" }).Select())
            {
                while (reader.Read())
                {
                    // Each entry holds name 1, name 2 and the billing code, at indexes 0, 1 and 2.
                    tokuisaki[TableGateway.FromDBString(reader, 0)] = new[] { TableGateway.FromDBString(reader, 1), TableGateway.FromDBString(reader, 2), TableGateway.FromDBString(reader, 3) };
                }
            }
            // An unknown code yields three empty strings, so its names come out empty and the
            // billing-code check below sees length 0 instead of failing.
            Func<string, string[]> master = code => tokuisaki.ContainsKey(code) ? tokuisaki[code] : new[] { string.Empty, string.Empty, string.Empty };

            List<KeyValuePair<BEH6F00, PelrinixKomokuRow>> read = new List<KeyValuePair<BEH6F00, PelrinixKomokuRow>>();
            // Empty bounds become 0 and 99991231, which leave that side of the range open, since
            // the dates are compared as eight-digit integers.
            using (IDataReader reader = PelrinixUriageNyukinShiwakeGateway.Uriage().SelectKessai(
                condition.UriagebiFrom.IsEmpty() ? 0 : (int)condition.UriagebiFrom, condition.UriagebiTo.IsEmpty() ? 99991231 : (int)condition.UriagebiTo,
                condition.KessaibiFrom.IsEmpty() ? 0 : (int)condition.KessaibiFrom, condition.KessaibiTo.IsEmpty() ? 99991231 : (int)condition.KessaibiTo))
            {
                while (reader.Read())
                {
                    // Column 3 is the code the sale was made to; it may be replaced by its billing
                    // code before any name is looked up, so names, keys and ranges all follow the
                    // replaced code.
                    string code = TableGateway.FromDBString(reader, 3);
                    // 請求先で集計するときは、売上先の請求先（なければ売上先）
                    if (condition.CalculateTokuisaki == BEH6F00Condition.SelectedTokuisaki.SeikyusakiKanzanFlag && master(code)[2].Length > 0)
                    {
                        code = master(code)[2];
                    }
                    string kessaikaisya = TableGateway.FromDBString(reader, 4);
                    // The sale's own tax kind decides only whether tax is added to the receivable;
                    // the fee's tax kind at column 13 is read separately and may differ.
                    short zei = TableGateway.FromDBShort(reader, 7);
                    short feeZei = TableGateway.FromDBShort(reader, 13);
                    decimal fee = reader.GetDecimal(12);
                    decimal feeZeigaku = reader.GetDecimal(14);
                    // Each sale becomes one detail line with a count of 1, so a total's Kensu
                    // equals the number of sales under it.
                    BEH6F00 line = new BEH6F00()
                    {
                        DataKubun = BEH6F00.DataKubunType.Tokuisaki,
                        Uriagebi = new IntDate(TableGateway.FromDBInt(reader, 1)),
                        DenpyoNo = TableGateway.FromDBInt(reader, 2),
                        TokuisakiCode = code,
                        TokuisakiMei1 = master(code)[0],
                        TokuisakiMei2 = master(code)[1],
                        KessaikaisyaCode = kessaikaisya,
                        KessaikaisyaMei1 = master(kessaikaisya)[0],
                        KessaikaisyaMei2 = master(kessaikaisya)[1],
                        Kessaibi = new IntDate(TableGateway.FromDBInt(reader, 5)),
                        Tekiyo = TableGateway.FromDBString(reader, 6),
                        // 売掛の額：外税なら税を加えます。調整額とその消費税も加えます
                        Uriagegaku = reader.GetDecimal(8) + (zei == Sotozei ? reader.GetDecimal(9) : 0m) + reader.GetDecimal(10) + reader.GetDecimal(11),
                        Fee = fee,
                        FeeZeiType = feeZei == Sotozei ? BEH6F00.ZeiType.KazeiSoto : feeZei == Uchizei ? BEH6F00.ZeiType.KazeiUchi : BEH6F00.ZeiType.Hikazei,
                        FeeSotoZeigaku = feeZei == Sotozei ? feeZeigaku : 0m,
                        FeeUchiZeigaku = feeZei == Uchizei ? feeZeigaku : 0m,
                        Kensu = 1,
                    };
                    // 回収額：外税の手数料は税も差し引かれます（内税の手数料は税込の額）
                    line.Kaisyugaku = line.Uriagegaku - line.Fee - line.FeeSotoZeigaku;
                    // For example, an outside-tax sale of 10,000 with 1,000 tax and no adjustment
                    // gives Uriagegaku 11,000, and an outside-tax fee of 330 with 33 tax then
                    // gives Kaisyugaku 11,000 − 330 − 33 = 10,637. The department code at column
                    // 15 travels beside the line only for the department-group filter.
                    read.Add(new KeyValuePair<BEH6F00, PelrinixKomokuRow>(line, new PelrinixKomokuRow() { BumonCode = TableGateway.FromDBString(reader, 15) }));
                }
            }
            // ApplyBumonGroup filters the pairs by each pair's department row and the chosen
            // group; the pairing is then dropped and only the lines are kept.
            List<BEH6F00> lines = new PelrinixKomokuResolver(PelrinixKomokuColumns.Bumon).ApplyBumonGroup(read, r => r.Value, condition.BumonGroupId, BumonGroupCalcType.TantoBumon)
                .Select(r => r.Key).ToList();

            Func<BEH6F00, string[]> key1, key2, key3;
            // The keys are checked only after the data has been read, and the check stops at the
            // first unusable key; in that case Target is left unset.
            if (!TryGetKey(condition.Key1, out key1) || !TryGetKey(condition.Key2, out key2) || !TryGetKey(condition.Key3, out key3))
            {
                // 印刷は警告をその断りとして出します
                result.Status = BusinessStatus.Warning;
                result.SetErrorInfo("BCH6F001", "未決済一覧表はこの分類項目で集計できません。");
                return result;
            }
            // Each range item maps to the line value that PelrinixHaniFilter compares: codes and
            // the first name as strings, the settlement date and document number as decimals.
            Dictionary<KomokuID, Func<BEH6F00, object>> ranges = new Dictionary<KomokuID, Func<BEH6F00, object>>()
            {
                { KomokuID.PelrinixKesaiKaisya, l => l.TokuisakiCode }, { KomokuID.PelrinixKesaikaisyaKey, l => l.KessaikaisyaCode },
                { KomokuID.PelrinixKesaiSyain, l => (decimal)(int)l.Kessaibi }, { KomokuID.DenpyoNo1, l => (decimal)l.DenpyoNo }, { KomokuID.TokuisakiName, l => l.TokuisakiMei1 },
            };
            // Unset range slots pass; any other item missing from this map refuses the whole
            // report before filtering.
            if (new[] { condition.Hani1, condition.Hani2, condition.Hani3, condition.Hani4, condition.Hani5 }.Any(id => !IsNone(id) && !ranges.ContainsKey(id)))
            {
                result.Status = BusinessStatus.Warning;
                result.SetErrorInfo("BCH6F003", "未決済一覧表はこの項目で範囲を指定できません。");
                return result;
            }
            lines = PelrinixHaniFilter.Apply(condition, lines, ranges);
            // Only this early return pairs the warning with an empty Target list.
            if (lines.Count == 0)
            {
                result.Status = BusinessStatus.Warning;
                result.SetErrorInfo("BCH6F002", "該当するデータがありません。");
                result.Target = new List<BEH6F00>();
                return result;
            }
            foreach (BEH6F00 line in lines)
            {
                // Key-1 and key-2 codes and names are stored on each detail before sorting; key 3
                // is never stored and only drives sorting and grouping.
                SetKey(line, key1(line), key2(line));
            }

            // キー１・キー２・キー３の順、その中は決済日・売上日・伝票番号の順
            List<BEH6F00> sorted = lines.OrderBy(l => key1(l)[0], StringComparer.Ordinal).ThenBy(l => key2(l)[0], StringComparer.Ordinal)
                .ThenBy(l => key3(l)[0], StringComparer.Ordinal).ThenBy(l => (int)l.Kessaibi).ThenBy(l => (int)l.Uriagebi).ThenBy(l => l.DenpyoNo).ToList();

            // Rows are appended in print order: heading, details, key-3 totals, then key-2 and
            // key-1 totals, and finally the period totals.
            List<BEH6F00> rows = new List<BEH6F00>();
            // Because the list is fully sorted and GroupBy keeps the order of first appearance,
            // each level's groups are contiguous and come out in sorted order.
            foreach (var group1 in sorted.GroupBy(l => key1(l)[0]))
            {
                foreach (var group2 in group1.GroupBy(l => key2(l)[0]))
                {
                    // Headings are written only when key 2 is set, and take their codes and names
                    // from the group's first line.
                    if (!IsNone(condition.Key2))
                    {
                        BEH6F00 heading = new BEH6F00() { DataKubun = BEH6F00.DataKubunType.Kiji };
                        SetKey(heading, key1(group2.First()), key2(group2.First()));
                        rows.Add(heading);
                    }
                    foreach (var group3 in group2.GroupBy(l => key3(l)[0]))
                    {
                        // IsKey3TopRow marks only the first detail of each key-3 group, e.g. true,
                        // false, false for a group of three.
                        bool top = true;
                        foreach (BEH6F00 line in group3)
                        {
                            line.IsKey3TopRow = top;
                            top = false;
                            rows.Add(line);
                        }
                        // Key-3 totals are added for every key-3 group with no IsNone check; when
                        // key 3 is none, all lines of the key-2 group share the empty code and
                        // form one group.
                        AddTotals(rows, group3.ToList(), BEH6F00.DataKubunType.Key3Total, BEH6F00.DataKubunType.Key3Total2, group3.First());
                    }
                    if (!IsNone(condition.Key2))
                    {
                        AddTotals(rows, group2.ToList(), BEH6F00.DataKubunType.Key2Total, BEH6F00.DataKubunType.Key2Total2, group2.First());
                    }
                }
                if (!IsNone(condition.Key1))
                {
                    AddTotals(rows, group1.ToList(), BEH6F00.DataKubunType.Key1Total, BEH6F00.DataKubunType.Key1Total2, group1.First());
                }
            }
            // The period totals cover all filtered lines and get no key or partner fields, since
            // null is passed as the first line.
            AddTotals(rows, lines, BEH6F00.DataKubunType.KikanTotal, BEH6F00.DataKubunType.KikanTotal2, null);

            result.Target = rows;
            return result;
        }

        /// <summary>
        /// 分類項目から、行のキー（コード・名称１・名称２）の取り方を返します。使えない項目（売上の仕訳と台帳が持たない項目）なら false です。
        /// </summary>
        private static bool TryGetKey(KomokuID id, out Func<BEH6F00, string[]> key)
        {
            // Each case returns code, name 1 and name 2; items without names fill them with empty
            // strings, and only the code is compared when sorting and grouping.
            switch (id)
            {
                case KomokuID.None:
                case KomokuID.TorihikisakiKikanFrom:    // キーの一覧の先頭（「なし」）
                    // A constant empty key puts every line into a single group at that level.
                    key = l => new[] { string.Empty, string.Empty, string.Empty };
                    return true;
                case KomokuID.PelrinixKesaiSyain:   // 決済日順（Kessaibi・Key3Tokuisaki_KAI も同じ値）
                    // Zero padding to eight digits keeps ordinal string order equal to numeric
                    // date order.
                    key = l => new[] { ((int)l.Kessaibi).ToString("00000000"), string.Empty, string.Empty };
                    return true;
                case KomokuID.PelrinixKesaiKaisya:  // 得意先順
                case KomokuID.TokuisakiKey:
                    key = l => new[] { l.TokuisakiCode, l.TokuisakiMei1, l.TokuisakiMei2 };
                    return true;
                case KomokuID.PelrinixKesaikaisyaKey:   // 決済会社順
                    key = l => new[] { l.KessaikaisyaCode, l.KessaikaisyaMei1, l.KessaikaisyaMei2 };
                    return true;
                case KomokuID.DenpyoNo1:    // 伝票番号
                    // Nine-digit padding makes ordinal order match numeric order, e.g. 42 becomes
                    // 000000042 and sorts before 100, which becomes 000000100.
                    key = l => new[] { l.DenpyoNo.ToString("000000000"), string.Empty, string.Empty };
                    return true;
                case KomokuID.TokuisakiName:    // 得意先名
                    // Lines with the same first name group together even when their codes differ.
                    key = l => new[] { l.TokuisakiMei1, string.Empty, string.Empty };
                    return true;
                default:
                    // A null key with false makes CalculateOutput refuse the report.
                    key = null;
                    return false;
            }
        }

        /// <summary>キーなし（「なし」・キーの一覧の先頭）なら true</summary>
        private static bool IsNone(KomokuID id)
        {
            // TryGetKey treats these same two items as the empty key, so the two methods must stay
            // in step.
            return id == KomokuID.None || id == KomokuID.TorihikisakiKikanFrom;
        }

        /// <summary>行にキー１・キー２のコードと名称を入れます。</summary>
        private static void SetKey(BEH6F00 row, string[] key1, string[] key2)
        {
            // Each array needs at least three entries, as TryGetKey always produces.
            row.Key1Code = key1[0];
            row.Key1Mei1 = key1[1];
            row.Key1Mei2 = key1[2];
            row.Key2Code = key2[0];
            row.Key2Mei1 = key2[1];
            row.Key2Mei2 = key2[2];
        }

        /// <summary>
        /// 明細の計の行（外税の手数料消費税を持つ行）と、内税の手数料消費税の行を加えます。計の行の手数料の税の区分は「不明」です。
        /// </summary>
        private static void AddTotals(List<BEH6F00> rows, List<BEH6F00> lines, BEH6F00.DataKubunType kubun, BEH6F00.DataKubunType kubun2, BEH6F00 first)
        {
            // Both rows are built from the same sums and differ only in DataKubun, with the second
            // kind following the first.
            foreach (BEH6F00.DataKubunType dataKubun in new[] { kubun, kubun2 })
            {
                // A total may mix outside, inside and exempt fees, so the two fee-tax columns are
                // summed separately, e.g. lines with outside tax 33 and inside tax 30 give 33 and
                // 30.
                BEH6F00 total = new BEH6F00()
                {
                    DataKubun = dataKubun,
                    Uriagegaku = lines.Sum(l => l.Uriagegaku),
                    Fee = lines.Sum(l => l.Fee),
                    FeeZeiType = BEH6F00.ZeiType.Fumei,
                    FeeSotoZeigaku = lines.Sum(l => l.FeeSotoZeigaku),
                    FeeUchiZeigaku = lines.Sum(l => l.FeeUchiZeigaku),
                    Kaisyugaku = lines.Sum(l => l.Kaisyugaku),
                    Kensu = lines.Count,
                };
                // Group totals copy keys, customer, settlement company and settlement date from
                // the group's first line, so at the key-1 or key-2 level those partner fields show
                // only that first line's values.
                if (first != null)
                {
                    total.Key1Code = first.Key1Code;
                    total.Key1Mei1 = first.Key1Mei1;
                    total.Key1Mei2 = first.Key1Mei2;
                    total.Key2Code = first.Key2Code;
                    total.Key2Mei1 = first.Key2Mei1;
                    total.Key2Mei2 = first.Key2Mei2;
                    total.TokuisakiCode = first.TokuisakiCode;
                    total.TokuisakiMei1 = first.TokuisakiMei1;
                    total.TokuisakiMei2 = first.TokuisakiMei2;
                    total.KessaikaisyaCode = first.KessaikaisyaCode;
                    total.KessaikaisyaMei1 = first.KessaikaisyaMei1;
                    total.KessaikaisyaMei2 = first.KessaikaisyaMei2;
                    total.Kessaibi = first.Kessaibi;
                }
                rows.Add(total);
            }
        }
    }
}
