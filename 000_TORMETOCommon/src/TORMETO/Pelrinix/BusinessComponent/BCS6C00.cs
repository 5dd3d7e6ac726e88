/*
 * Builds a purchase check list grouped by payee. It reads the purchase lines of combined-entry
 * slips and marks each slip whose every line is paid. It then filters by ranges, department group
 * and paid state, and resolves the key-1 item for each line. The output is a flat row list: per
 * key-1 group and payee, a heading, each slip's detail lines, an optional tax row and a slip
 * total, then a payee total, a key-1 total when key 1 is set, and a grand total. RowOf feeds the
 * lines to PelrinixKomokuResolver so that the payee stands in for the supplier.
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
    /// スポット／得意先別チェックリストを計算するビジネスコンポーネントです。仕入の明細は同時入力伝票（PelrinixDoji・PelrinixDojiMeisai）の
    /// 仕入の行（売上だけの行を除いたもの）で、仕入先を支払先として扱います。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCS6C00 : ContextBoundObject
    {
        /// <summary>
        /// Reader columns run header first (0 to M-1), then detail columns from M, then joined
        /// columns from N onward; the column reads below index with these offsets.
        /// </summary>
        private const int M = PelrinixDojiGateway.HeaderColumnCount;
        /// <summary>
        /// N is the first column after the header and detail columns, where the payee names and the
        /// paid flag are read.
        /// </summary>
        private const int N = PelrinixDojiGateway.HeaderColumnCount + PelrinixDojiGateway.MeisaiColumnCount;

        /// <summary>
        /// 仕入日が期間内の仕入伝票を、支払先（見出し）ごと・伝票（仕入日・伝票No順）ごとに明細で並べ、
        /// 伝票の消費税（消費税を仕入伝票毎に表示するとき）・伝票計・支払先計を付け、最後に期間合計を付けて返します。
        /// 見出し科目（キー１）を指定したときは、キー１の組ごとに支払先を並べて見出し計を付けます。キー１・出力範囲の項目は明細（仕入先・部門・担当者・摘要・商品）と
        /// そのマスターから求め（求められない項目は断ります）、部門グループを指定すれば部門がその部門グループに属する伝票だけを、支払済の伝票も出力しないときは
        /// 明細のどれかが支払済でない伝票だけを出します。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BES6C00>> CalculateOutput(BES6C00Condition condition)
        {
            BusinessEntityResult<List<BES6C00>> result = new BusinessEntityResult<List<BES6C00>>();
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(PelrinixKomokuColumns.Shiresaki | PelrinixKomokuColumns.Shiharaisaki | PelrinixKomokuColumns.Syohin
                | PelrinixKomokuColumns.Bumon | PelrinixKomokuColumns.Tantosya | PelrinixKomokuColumns.Tekiyo);
            // When the resolver cannot derive key 1 or key 2 from these columns, it fills the
            // result with the refusal and the method returns it with no rows.
            if (komoku.Refuses(result, condition, "スポット／得意先別チェックリスト", "BCS6C00", condition.Key1, condition.Key2))
            {
                return result;
            }
            List<BES6C00> lines = new List<BES6C00>();
            // Holds the line objects whose paid-flag column is set, so that paid state can then be
            // judged per slip rather than per line.
            HashSet<BES6C00> paid = new HashSet<BES6C00>();
            using (IDataReader reader = new PelrinixDojiGateway().SelectForList(
                0, 0, (int)condition.CalcDateFrom, condition.CalcDateTo.IsEmpty() ? 0 : (int)condition.CalcDateTo, 0, 0, 0, 0, 0, 0, true, true))
            {
                while (reader.Read())
                {
                    // Rows whose detail type is sales only are skipped, so only purchase lines of
                    // a combined slip reach the list.
                    if ((DojiDetailSyoriType)TableGateway.FromDBShort(reader, M + 0) == DojiDetailSyoriType.Uriage)
                    {
                        continue;
                    }
                    // ZeiRitsu is tax times 100 divided by the amount, rounded half away from
                    // zero; for example 1000 and 80 give 8. An amount of 0 gives 0 instead of
                    // dividing by zero.
                    lines.Add(new BES6C00()
                    {
                        DataKubun = BES6C00.DataKubunType.Data,
                        HeaderId = TableGateway.FromDBInt(reader, 0),
                        DenpyoNo = TableGateway.FromDBInt(reader, 1),
                        Shirebi = new IntDate(TableGateway.FromDBInt(reader, 4)),
                        ShiharaisakiCode = TableGateway.FromDBString(reader, 11),
                        ShiharaisakiMei1 = TableGateway.FromDBString(reader, N + 4),
                        ShiharaisakiMei2 = TableGateway.FromDBString(reader, N + 5),
                        TantosyaCode = TableGateway.FromDBString(reader, 19),
                        BumonCode = TableGateway.FromDBString(reader, 20),
                        Tekiyo = TableGateway.FromDBString(reader, 21),
                        MasterKubun = (MasterType)TableGateway.FromDBShort(reader, M + 2),
                        SyohinCode = TableGateway.FromDBString(reader, M + 4),
                        SyohinMei = TableGateway.FromDBString(reader, M + 5),
                        SyohinMei2 = TableGateway.FromDBString(reader, M + 6),
                        KikakuKataban = TableGateway.FromDBString(reader, M + 7),
                        Color = TableGateway.FromDBString(reader, M + 8),
                        Size = TableGateway.FromDBString(reader, M + 9),
                        SuryoKeta = TableGateway.FromDBShort(reader, M + 11),
                        TankaKeta = TableGateway.FromDBShort(reader, M + 12),
                        Irisu = ToDecimal(reader, M + 30),
                        Hakosu = ToDecimal(reader, M + 31),
                        Suryo = ToDecimal(reader, M + 32),
                        Tani = TableGateway.FromDBString(reader, M + 33),
                        Tanka = ToDecimal(reader, M + 36),
                        Shire = ToDecimal(reader, M + 37),
                        SotoZeiGokei = ToDecimal(reader, M + 38),
                        ZeiRitsu = ToDecimal(reader, M + 37) == 0m ? 0m : Math.Round(ToDecimal(reader, M + 38) * 100m / ToDecimal(reader, M + 37), 0, MidpointRounding.AwayFromZero),
                        Biko = TableGateway.FromDBString(reader, M + 49),
                    });
                    // The NULL check comes first, so a missing flag counts as unpaid; any non-zero
                    // value counts as paid.
                    if (!reader.IsDBNull(N + 8) && TableGateway.FromDBShort(reader, N + 8) != 0)
                    {
                        paid.Add(lines[lines.Count - 1]);
                    }
                }
            }
            // IsShiharaiZumiAll is true only when every purchase line of the slip is paid. For
            // example, a slip with 2 of 3 lines paid gets false on all three lines, so the slip is
            // kept when paid slips are excluded.
            foreach (IGrouping<int, BES6C00> slip in lines.GroupBy(l => l.HeaderId).ToList())
            {
                bool allPaid = slip.All(paid.Contains);
                slip.ToList().ForEach(l => l.IsShiharaiZumiAll = allPaid);
            }
            // The paid state is judged on all lines before the range filter runs, so a line that
            // falls outside a range still counts toward its slip's paid state. When IsShiharaiZumi
            // is off, whole paid slips are dropped.
            lines = komoku.ApplyRanges(condition, lines.Where(l => condition.IsShiharaiZumi || !l.IsShiharaiZumiAll), RowOf);
            lines = komoku.ApplyBumonGroup(lines, RowOf, condition.BumonGroupId, BumonGroupCalcType.TantoBumon);
            foreach (BES6C00 line in lines)
            {
                // The key-1 code, name 1 and name 2 come back as a three-element array from the
                // same komoku columns that RowOf exposes.
                string[] key1 = komoku.Resolve(condition.Key1, RowOf(line));
                // A null code becomes empty so that unresolved lines form one group, which sorts
                // first under ordinal order.
                line.Key1Code = key1[0] ?? string.Empty;
                line.Key1Mei1 = key1[1];
                line.Key1Mei2 = key1[2];
            }

            bool hasKey1 = condition.Key1 != KomokuID.None;
            List<BES6C00> rows = new List<BES6C00>();
            // Key-1 groups and the payees inside them are ordered by ordinal string comparison,
            // not by culture-aware collation.
            foreach (IGrouping<string, BES6C00> key1 in lines.GroupBy(l => l.Key1Code).OrderBy(g => g.Key, StringComparer.Ordinal))
            {
                foreach (IGrouping<string, BES6C00> shiharaisaki in key1.GroupBy(l => l.ShiharaisakiCode ?? string.Empty).OrderBy(g => g.Key, StringComparer.Ordinal))
                {
                    // The first line of the payee group supplies the payee and key-1 names for
                    // every heading, tax and total row built by keyRow.
                    BES6C00 top = shiharaisaki.First();
                    Func<BES6C00.DataKubunType, BES6C00> keyRow = kubun => new BES6C00()
                    {
                        DataKubun = kubun,
                        ShiharaisakiCode = top.ShiharaisakiCode,
                        ShiharaisakiMei1 = top.ShiharaisakiMei1,
                        ShiharaisakiMei2 = top.ShiharaisakiMei2,
                        Key1Code = top.Key1Code,
                        Key1Mei1 = top.Key1Mei1,
                        Key1Mei2 = top.Key1Mei2,
                    };
                    rows.Add(keyRow(BES6C00.DataKubunType.ShiharaisakiHead));
                    // Slips are ordered by the purchase date of their first line, then by slip
                    // number; lines inside a slip keep their reader order.
                    foreach (IGrouping<int, BES6C00> denpyo in shiharaisaki.GroupBy(l => l.HeaderId).OrderBy(g => (int)g.First().Shirebi).ThenBy(g => g.First().DenpyoNo))
                    {
                        bool first = true;
                        foreach (BES6C00 line in denpyo)
                        {
                            // Only the first line of each slip gets IsTopRowInDenpyo, so
                            // slip-level columns can be shown once per slip.
                            line.IsTopRowInDenpyo = first;
                            first = false;
                            rows.Add(line);
                        }
                        decimal zei = denpyo.Sum(l => l.SotoZeiGokei);
                        // The per-slip tax row appears only when tax is shown per purchase slip
                        // and the slip's tax sum is non-zero. The slip total below carries the tax
                        // either way.
                        if (condition.OutputSyohizei == ZeiOutputType.Denpyo && zei != 0m)
                        {
                            BES6C00 tax = keyRow(BES6C00.DataKubunType.Shohizei);
                            tax.HeaderId = denpyo.Key;
                            tax.SotoZeiGokei = zei;
                            rows.Add(tax);
                        }
                        // The slip total row takes the slip number, date and description from the
                        // slip's first line and sums Shire into GokeiKinagaku.
                        BES6C00 slip = keyRow(BES6C00.DataKubunType.Spot);
                        slip.HeaderId = denpyo.Key;
                        slip.DenpyoNo = denpyo.First().DenpyoNo;
                        slip.Shirebi = denpyo.First().Shirebi;
                        slip.Tekiyo = denpyo.First().Tekiyo;
                        slip.GokeiKinagaku = denpyo.Sum(l => l.Shire);
                        slip.SotoZeiGokei = zei;
                        rows.Add(slip);
                    }
                    // The payee total sums only the data lines of the group, so the heading, tax
                    // and slip total rows already added are not counted twice.
                    rows.Add(Sum(shiharaisaki, keyRow(BES6C00.DataKubunType.ShiharaisakiGou)));
                }
                if (hasKey1)
                {
                    BES6C00 head = key1.First();
                    // The key-1 total is added only when key 1 is set; otherwise all lines share
                    // one group and this total would repeat the grand total.
                    rows.Add(Sum(key1, new BES6C00() { DataKubun = BES6C00.DataKubunType.KmkSumBalance, Key1Code = head.Key1Code, Key1Mei1 = head.Key1Mei1, Key1Mei2 = head.Key1Mei2 }));
                }
            }
            if (lines.Count > 0)
            {
                // The grand total is summed from the filtered data lines, and it is left out when
                // no line survives the filters.
                rows.Add(Sum(lines, new BES6C00() { DataKubun = BES6C00.DataKubunType.SumBalance }));
            }
            result.Target = rows;
            return result;
        }

        /// <summary>仕入の明細のコードと値（キー・出力範囲の項目を求めるもの。支払先は仕入先の支払先）</summary>
        private static PelrinixKomokuRow RowOf(BES6C00 l)
        {
            // The payee code and names go into the supplier fields, so a supplier key or range is
            // matched against the payee.
            return new PelrinixKomokuRow()
            {
                ShiresakiCode = l.ShiharaisakiCode, ShiresakiMei1 = l.ShiharaisakiMei1, ShiresakiMei2 = l.ShiharaisakiMei2, SyohinCode = l.SyohinCode, SyohinMei = l.SyohinMei,
                SyohinMei2 = l.SyohinMei2, KikakuKataban = l.KikakuKataban, Color = l.Color, Size = l.Size, BumonCode = l.BumonCode, TantosyaCode = l.TantosyaCode, Tekiyo = l.Tekiyo,
            };
        }

        /// <summary>明細の仕入金額と消費税を計の行に合計します。</summary>
        private static BES6C00 Sum(IEnumerable<BES6C00> lines, BES6C00 row)
        {
            // The total row carries the sum of purchase amounts and external tax over the given
            // lines; it is used for payee, key-1 and grand totals.
            row.GokeiKinagaku = lines.Sum(l => l.Shire);
            row.SotoZeiGokei = lines.Sum(l => l.SotoZeiGokei);
            return row;
        }

        /// <summary>数値の列を読みます（NULL は 0）。</summary>
        private static decimal ToDecimal(IDataReader reader, int index)
        {
            // Convert.ToDecimal is used so that the column may come back as any numeric type; NULL
            // reads as 0.
            return reader.IsDBNull(index) ? 0m : Convert.ToDecimal(reader.GetValue(index));
        }
    }
}
