/*
 * Builds the estimate list report. CalculateOutput refuses unsupported keys and department-group
 * modes, then reads estimates filtered by date, number, customer range and decision kinds. Each
 * estimate gets a PelrinixKomokuRow, stored by estimate number, that holds its customer, date,
 * number and first product. Those rows drive the range filter, the department-group filter and the
 * resolution of Key1 and Key2. The result nests Key1, Key2 and Key3 groups, each followed by its
 * total rows, and ends with a period total.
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
    /// 見積一覧表を計算するビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCH2400 : ContextBoundObject
    {
        /// <summary>
        /// 見積日・見積番号・得意先（出力範囲）の範囲と出す決定区分（見積残・成約済・キャンセル）で見積を読み、キー１・キー２・
        /// キー３（見積日か得意先）の順に並べて、キー２の見出し、キー３・キー２・キー１の計、期間の合計を付けて返します。
        /// キー１・キー２・出力範囲の項目は見積の得意先・見積日・見積番号と、見積の商品（最初の明細の商品）とそれらのマスターから求め、
        /// 見積が持たない項目は断ります。部門グループは得意先の主部門で絞ります（見積は部門を持たないので、担当部門では断ります）。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEH2400>> CalculateOutput(BEH2400Condition condition)
        {
            BusinessEntityResult<List<BEH2400>> result = new BusinessEntityResult<List<BEH2400>>();
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(PelrinixKomokuColumns.Tokuisaki | PelrinixKomokuColumns.Syohin
                | PelrinixKomokuColumns.Hizuke | PelrinixKomokuColumns.DenpyoNo);
            // The department-group check is also made here, because the slip carries no
            // department.
            if (komoku.Refuses(result, condition, "見積一覧表", "BCH2400", condition.Key1, condition.Key2)
                || komoku.RefusesBumonGroup(result, condition.BumonGroupId, condition.BumonGroupCalc, "見積一覧表", "BCH2400"))
            {
                // 印刷は警告をその断りとして出します
                result.Status = BusinessStatus.Warning;
                return result;
            }
            string from;
            string to;
            // Only the customer part of the output range is pushed into the query; the other
            // ranges are applied later by ApplyRanges.
            PelrinixHaniFilter.GetRange(condition, KomokuID.TokuisakiCode, out from, out to);
            // If none of the three flags is set, the list is left empty.
            List<short> kubun = new List<short>();
            if (condition.IsUnpledge) kubun.Add((short)PledgeType.Mikettei);
            if (condition.IsPledge) kubun.Add((short)PledgeType.Ketei);
            if (condition.IsCancel) kubun.Add((short)PledgeType.KeteiMihenpin);

            List<BEH2400> details = new List<BEH2400>();
            Dictionary<int, PelrinixKomokuRow> komokuRows = new Dictionary<int, PelrinixKomokuRow>();
            // An empty end date is replaced by a fixed upper bound.
            using (IDataReader reader = new PelrinixMitsumoriGateway().SelectMitsumori(
                (int)condition.CalcDateFrom, condition.CalcDateTo.IsEmpty() ? 99991231 : (int)condition.CalcDateTo,
                condition.CalcNoFrom, condition.CalcNoTo, from, to, kubun))
            {
                while (reader.Read())
                {
                    decimal kingaku = reader.GetDecimal(5);
                    BEH2400 row = new BEH2400()
                    {
                        DataKubun = BEH2400.DataKubunType.Mitsumori,
                        MitsumoriNo = TableGateway.FromDBInt(reader, 0),
                        Mitsumoribi = new IntDate(TableGateway.FromDBInt(reader, 1)),
                        TokuisakiCode = TableGateway.FromDBString(reader, 2),
                        KeteiMark = (PledgeType)TableGateway.FromDBShort(reader, 3),
                        Keteibi = reader.IsDBNull(4) ? IntDate.Empty : new IntDate(TableGateway.FromDBInt(reader, 4)),
                        MitsumoriKingaku = kingaku,
                        ZeikomiKingaku = kingaku + reader.GetDecimal(6),
                        MitsumoriYoken = TableGateway.FromDBString(reader, 7),
                        TokuisakiMei1 = TableGateway.FromDBString(reader, 8),
                        TokuisakiMei2 = TableGateway.FromDBString(reader, 9),
                    };
                    // Add throws on a duplicate estimate number. Every later lookup by MitsumoriNo
                    // depends on this entry existing.
                    komokuRows.Add(row.MitsumoriNo, new PelrinixKomokuRow() { TokuisakiCode = row.TokuisakiCode, TokuisakiMei1 = row.TokuisakiMei1, TokuisakiMei2 = row.TokuisakiMei2,
                        Hizuke = (int)row.Mitsumoribi, DenpyoNo = row.MitsumoriNo });
                    details.Add(row);
                }
            }
            // Without any estimates the detail query is skipped, because Min and Max would throw
            // on an empty list.
            if (details.Count > 0)
            {
                // 見積の商品は最初の明細の商品です
                using (IDataReader reader = new PelrinixMitsumoriGateway().SelectInputMeisai(details.Min(d => d.MitsumoriNo), details.Max(d => d.MitsumoriNo)))
                {
                    while (reader.Read())
                    {
                        PelrinixKomokuRow komokuRow;
                        // A null SyohinCode means no detail has been seen yet, so only the first
                        // detail read for each estimate sets it. Details of estimates that were
                        // not read are skipped.
                        if (komokuRows.TryGetValue(TableGateway.FromDBInt(reader, 0), out komokuRow) && komokuRow.SyohinCode == null)
                        {
                            // An empty string rather than null marks the estimate as done, even
                            // when the detail has no product code.
                            komokuRow.SyohinCode = TableGateway.FromDBString(reader, 2) ?? string.Empty;
                        }
                    }
                }
            }
            // Filters by output range first and then by department group, using the estimate's
            // item row for both.
            details = komoku.ApplyBumonGroup(komoku.ApplyRanges(condition, details, d => komokuRows[d.MitsumoriNo]), d => komokuRows[d.MitsumoriNo],
                condition.BumonGroupId, condition.BumonGroupCalc);
            foreach (BEH2400 row in details)
            {
                // Only the code and the first name of each key are copied onto the row.
                string[] key1 = komoku.Resolve(condition.Key1, komokuRows[row.MitsumoriNo]);
                string[] key2 = komoku.Resolve(condition.Key2, komokuRows[row.MitsumoriNo]);
                row.Key1Code = key1[0];
                row.Key1Mei1 = key1[1];
                row.Key2Code = key2[0];
                row.Key2Mei1 = key2[1];
            }

            // This flag chooses whether the third level groups by customer or by estimate date.
            bool byTokuisaki = condition.Key3 == KomokuID.ItemCode1;
            List<BEH2400> rows = new List<BEH2400>();
            // Ordinal sorting before GroupBy makes the groups come out in code order.
            foreach (IGrouping<string, BEH2400> key1 in details.OrderBy(d => d.Key1Code, StringComparer.Ordinal).GroupBy(d => d.Key1Code))
            {
                foreach (IGrouping<string, BEH2400> key2 in key1.OrderBy(d => d.Key2Code, StringComparer.Ordinal).GroupBy(d => d.Key2Code))
                {
                    BEH2400 top = key2.First();
                    // The heading row and the Key2 total are added only when a Key2 is set.
                    if (condition.Key2 != KomokuID.None)
                    {
                        rows.Add(new BEH2400() { DataKubun = BEH2400.DataKubunType.Kei, Key1Code = top.Key1Code, Key1Mei1 = top.Key1Mei1, Key2Code = top.Key2Code, Key2Mei1 = top.Key2Mei1 });
                    }
                    IEnumerable<BEH2400> ordered = byTokuisaki
                        ? key2.OrderBy(d => d.TokuisakiCode, StringComparer.Ordinal).ThenBy(d => (int)d.Mitsumoribi).ThenBy(d => d.MitsumoriNo)
                        : key2.OrderBy(d => (int)d.Mitsumoribi).ThenBy(d => d.MitsumoriNo);
                    // Dates are grouped by their int value as a string. Each third-level group is
                    // followed by its own total row.
                    foreach (IGrouping<string, BEH2400> key3 in ordered.GroupBy(d => byTokuisaki ? d.TokuisakiCode : ((int)d.Mitsumoribi).ToString()))
                    {
                        rows.AddRange(key3);
                        BEH2400 total = Sum(key3, BEH2400.DataKubunType.GokeiKei, top);
                        // The date total carries the date and the customer total carries the
                        // customer code, so each total row shows the value it stands for.
                        total.Mitsumoribi = byTokuisaki ? IntDate.Empty : key3.First().Mitsumoribi;
                        total.TokuisakiCode = byTokuisaki ? key3.Key : null;
                        rows.Add(total);
                    }
                    if (condition.Key2 != KomokuID.None)
                    {
                        rows.Add(Sum(key2, BEH2400.DataKubunType.Key2Kei, top));
                    }
                }
                // The Key1 total clears the Key2 fields copied from its first row, since it covers
                // all of Key1.
                if (condition.Key1 != KomokuID.None)
                {
                    BEH2400 total = Sum(key1, BEH2400.DataKubunType.Key1Kei, key1.First());
                    total.Key2Code = null;
                    total.Key2Mei1 = null;
                    rows.Add(total);
                }
            }
            // The period total is added only when rows exist. It copies its keys from an empty
            // row, so its key fields stay null.
            if (details.Count > 0)
            {
                rows.Add(Sum(details, BEH2400.DataKubunType.KikanTotal, new BEH2400()));
            }
            result.Target = rows;
            return result;
        }

        /// <summary>明細の金額・税込金額を合計した計の行を作ります（キーは key の行から写します）。</summary>
        private static BEH2400 Sum(IEnumerable<BEH2400> details, BEH2400.DataKubunType kubun, BEH2400 key)
        {
            // Only the two amounts are summed, and the keys come from key. For example, rows of
            // 1000 and 500 give 1500.
            return new BEH2400()
            {
                DataKubun = kubun,
                Key1Code = key.Key1Code,
                Key1Mei1 = key.Key1Mei1,
                Key2Code = key.Key2Code,
                Key2Mei1 = key.Key2Mei1,
                MitsumoriKingaku = details.Sum(d => d.MitsumoriKingaku),
                ZeikomiKingaku = details.Sum(d => d.ZeikomiKingaku),
            };
        }
    }
}
