/*
 * Reads payable note and electronic debt payment lines in the condition's payment-date and
 * due-date ranges, then turns them into a flat list of report rows. Each line is read with its
 * payee, department, person and journal kamoku, narrowed by the resolver's ranges, code ranges and
 * department group, and then given its key1 and key2 values. The lines are grouped by key1, then
 * key2, then key3 (payee or due date). Each level adds its own header and total rows, and a grand
 * total comes last. If the resolver refuses the chosen keys, a warning is returned before any data
 * is read.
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
    /// 支払手形・電子記録債務の期日別（支払先別）明細表を計算するビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCS6500 : ContextBoundObject
    {
        /// <summary>
        /// 支払日・期日の範囲、種別、支払の科目、振替伝票の扱い、出力範囲で明細を読み、キー３（期日順か支払先順）の組ごとに
        /// 計を、最後に期間の合計（件数付き）を付けて返します。組の最初の明細は IsKey3TopRow です。
        /// 分類項目（キー１・キー２）があれば、キー１の組ごとに（キー２の見出し、キー３の組、キー２の計）とキー１の計を付けます。
        /// 分類項目・出力範囲の項目は明細（支払先・部門・担当者・仕訳科目）とそのマスターから求め（求められない項目は断ります）、
        /// 部門グループを指定すれば、部門がその部門グループに属する明細だけを集計します。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BES6500>> CalculateOutput(BES6500Condition condition)
        {
            BusinessEntityResult<List<BES6500>> result = new BusinessEntityResult<List<BES6500>>();
            // The row built for each line fills only these four columns; the supplier columns get
            // the payee's values, so supplier and payee keys resolve to the same code.
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(PelrinixKomokuColumns.Shiresaki | PelrinixKomokuColumns.Shiharaisaki
                | PelrinixKomokuColumns.Bumon | PelrinixKomokuColumns.Tantosya);
            // 仕訳科目は明細の支払の科目です
            Func<KomokuID, bool> own = id => id == KomokuID.ShiwakeKamoku;
            // When either key cannot be resolved, the method returns at once with no rows; `own`
            // lets the journal kamoku pass because it is answered from the line itself.
            if (komoku.Refuses(result, condition, "支払手形・電子記録債務の期日別明細表", "BCS6500", own, condition.Key1, condition.Key2))
            {
                // この帳票の印刷が出すのは警告です
                result.Status = BusinessStatus.Warning;
                return result;
            }
            // 明細と、その支払先・部門・担当者の行と科目
            List<Tuple<BES6500, PelrinixKomokuRow, short>> lines = new List<Tuple<BES6500, PelrinixKomokuRow, short>>();
            // Every key value is a two-element array, code first and name second; the journal
            // kamoku comes from the line's kamoku number, and all other keys come from the
            // resolver and the line's row.
            Func<KomokuID, Tuple<BES6500, PelrinixKomokuRow, short>, string[]> keyOf = (id, l) => own(id) ? PaymentKindColumns.Kamoku(l.Item3) : komoku.Resolve(id, l.Item2);
            // These read back the Key1/Key2 fields stamped in the loop below; a null delegate
            // means that level has no header or total rows.
            Func<BES6500, string[]> key1 = condition.Key1 == KomokuID.None ? null : (Func<BES6500, string[]>)(d => new[] { d.Key1Code, d.Key1Mei1 });
            Func<BES6500, string[]> key2 = condition.Key2 == KomokuID.None ? null : (Func<BES6500, string[]>)(d => new[] { d.Key2Code, d.Key2Mei1 });
            // Any Key3 other than payee groups by due date.
            bool byShiharaisaki = condition.Key3 == KomokuID.Shiharaisaki;
            List<short> syubetsu = new List<short>();
            // Densai leaves out notes and Tegata leaves out Densai; any other value keeps both
            // kinds.
            if (condition.Syubetsu != OutputSaikenSaimuType.Densai)
            {
                syubetsu.Add((short)PaymentType.Tegata);
            }
            if (condition.Syubetsu != OutputSaikenSaimuType.Tegata)
            {
                syubetsu.Add((short)PaymentType.Densai);
            }
            List<short> kamoku = new List<short>();
            // Each enabled output flag adds its own kamoku number to the filter.
            if (condition.IsOutputKaikake) kamoku.Add(0);
            if (condition.IsOutputMibarai) kamoku.Add(1);
            if (condition.IsOutputMaebarai) kamoku.Add(2);

            List<BES6500> details = new List<BES6500>();
            // The lower bounds are passed as they are; an empty upper bound is widened by To.
            using (IDataReader reader = new PelrinixShiharaiTegataGateway().SelectMeisai(
                (int)condition.CalcDateFrom, To(condition.CalcDateTo), (int)condition.KijitsuFrom, To(condition.KijitsuTo),
                syubetsu, kamoku, condition.IsCalculateFurikaeDenpyo, byShiharaisaki))
            {
                while (reader.Read())
                {
                    // Kensu is 1 so that every total can add up its count.
                    BES6500 detail = new BES6500()
                    {
                        DataKubun = BES6500.DataKubunType.Detail,
                        DenpyoNo = TableGateway.FromDBInt(reader, 0),
                        Shiharaibi = new IntDate(TableGateway.FromDBInt(reader, 1)),
                        ShiharaisakiCode = TableGateway.FromDBString(reader, 2),
                        Syubetsu = (PaymentType)TableGateway.FromDBShort(reader, 3),
                        Kijitsu = new IntDate(TableGateway.FromDBInt(reader, 4)),
                        Shiharaigaku = reader.GetDecimal(5),
                        Number = TableGateway.FromDBString(reader, 6),
                        Tekiyo = TableGateway.FromDBString(reader, 7),
                        ShiharaisakiMei1 = TableGateway.FromDBString(reader, 8),
                        ShiharaisakiMei2 = TableGateway.FromDBString(reader, 9),
                        Kensu = 1,
                    };
                    // The third tuple item is the line's kamoku number from column 15; the range
                    // and code filters and keyOf all read it.
                    lines.Add(Tuple.Create(detail, new PelrinixKomokuRow()
                    {
                        ShiresakiCode = detail.ShiharaisakiCode, ShiresakiMei1 = detail.ShiharaisakiMei1, ShiresakiMei2 = detail.ShiharaisakiMei2,
                        ShiharaisakiCode = detail.ShiharaisakiCode, BumonCode = TableGateway.FromDBString(reader, 10), TantosyaCode = TableGateway.FromDBString(reader, 12),
                    }, TableGateway.FromDBShort(reader, 15)));
                }
            }
            // Resolver ranges run first on the komoku rows; the code ranges for the journal kamoku
            // then compare its number as a string.
            lines = PelrinixHaniFilter.ApplyCodes(condition, komoku.ApplyRanges(condition, lines, l => l.Item2), own, (id, l) => l.Item3.ToString());
            foreach (var line in komoku.ApplyBumonGroup(lines, l => l.Item2, condition.BumonGroupId, BumonGroupCalcType.TantoBumon))
            {
                string[] k1 = keyOf(condition.Key1, line), k2 = keyOf(condition.Key2, line);
                // A null code becomes empty so that the grouping below treats missing codes as one
                // group, which sorts first.
                line.Item1.Key1Code = k1[0] ?? string.Empty;
                line.Item1.Key1Mei1 = k1[1];
                line.Item1.Key2Code = k2[0] ?? string.Empty;
                line.Item1.Key2Mei1 = k2[1];
                details.Add(line.Item1);
            }

            List<BES6500> rows = new List<BES6500>();
            // Key1 groups are sorted by ordinal code, so "10" comes before "2". Without key1,
            // every line falls into one group with an empty key.
            foreach (IGrouping<string, BES6500> k1 in details.GroupBy(d => key1 == null ? string.Empty : key1(d)[0] ?? string.Empty).OrderBy(g => g.Key, StringComparer.Ordinal))
            {
                // With no key1, this is an array of two nulls, which clears Key1Code/Key1Mei1 on
                // every row of the group.
                string[] k1Value = key1 == null ? new string[2] : key1(k1.First());
                List<BES6500> k1Rows = new List<BES6500>();
                foreach (IGrouping<string, BES6500> k2 in k1.GroupBy(d => key2 == null ? string.Empty : key2(d)[0] ?? string.Empty).OrderBy(g => g.Key, StringComparer.Ordinal))
                {
                    // The key2 name shown is the first line's; lines with the same code but a
                    // different name are still merged.
                    string[] k2Value = key2 == null ? new string[2] : key2(k2.First());
                    if (key2 != null)
                    {
                        k1Rows.Add(new BES6500() { DataKubun = BES6500.DataKubunType.Key2Header, Key2Code = k2Value[0], Key2Mei1 = k2Value[1] });
                    }
                    // Key3 groups are not sorted. GroupBy keeps the order in which each payee or
                    // due date first appears, so their order follows the gateway's rows.
                    foreach (IGrouping<string, BES6500> group in k2.GroupBy(d => byShiharaisaki ? d.ShiharaisakiCode : ((int)d.Kijitsu).ToString()))
                    {
                        bool first = true;
                        foreach (BES6500 detail in group)
                        {
                            // Only the first line of each key3 group is marked as the top row.
                            detail.IsKey3TopRow = first;
                            first = false;
                            k1Rows.Add(detail);
                        }
                        BES6500 top = group.First();
                        // The subtotal carries only the key3 field in use, plus the sum and count
                        // of its lines.
                        k1Rows.Add(new BES6500()
                        {
                            DataKubun = BES6500.DataKubunType.SubTotal,
                            ShiharaisakiCode = byShiharaisaki ? top.ShiharaisakiCode : null,
                            Kijitsu = byShiharaisaki ? IntDate.Empty : top.Kijitsu,
                            Shiharaigaku = group.Sum(d => d.Shiharaigaku),
                            Kensu = group.Count(),
                        });
                    }
                    if (key2 != null)
                    {
                        k1Rows.Add(new BES6500() { DataKubun = BES6500.DataKubunType.SubSubTotal, Key2Code = k2Value[0], Key2Mei1 = k2Value[1], Shiharaigaku = k2.Sum(d => d.Shiharaigaku), Kensu = k2.Count() });
                    }
                }
                if (key1 != null)
                {
                    // Key1 subtotals exist only when key1 is set; without it, the one group just
                    // gets the stamp below.
                    k1Rows.Add(new BES6500() { DataKubun = BES6500.DataKubunType.Key1SubTotal, Shiharaigaku = k1.Sum(d => d.Shiharaigaku), Kensu = k1.Count() });
                }
                // The key1 values are stamped on every row of the group, including headers and
                // totals. This is why the rows are first collected in k1Rows.
                k1Rows.ForEach(row => { row.Key1Code = k1Value[0]; row.Key1Mei1 = k1Value[1]; });
                rows.AddRange(k1Rows);
            }
            // With no lines, the result is an empty list with no total row.
            if (details.Count > 0)
            {
                rows.Add(new BES6500() { DataKubun = BES6500.DataKubunType.Total, Shiharaigaku = details.Sum(d => d.Shiharaigaku), Kensu = details.Count });
            }
            result.Target = rows;
            return result;
        }

        /// <summary>
        /// Supplies a fixed upper bound when no end date is given, so the range stays open at the
        /// top.
        /// </summary>
        private static int To(IntDate date)
        {
            return date.IsEmpty() ? 99991231 : (int)date;
        }
    }
}
