/*
 * Builds the payment results report from settlement records whose scheduled payment date falls in
 * the condition range. Each record becomes a data row with its unpaid balance computed. The rows
 * can be cut to the latest settlement per payee and to those with a payment or an unpaid balance,
 * then filtered by ranges and department group through payee master rows cached in payees. Output
 * groups by key 1, then key 2 in ordinal code order, then scheduled date, with subtotals at each
 * level and a final grand total built by Sum.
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
    /// 支払実績表を計算するビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCS6400 : ContextBoundObject
    {
        /// <summary>
        /// 支払予定日が期間内の精算実績を支払予定日ごとに並べ、支払予定日計と合計を付けて返します。
        /// 未払残高は繰越残高＋締切期間の仕入－支払金額です。「最新の精算実績のみ」なら支払先ごとに最後の精算だけを出し、
        /// 出力対象で支払金額・未払残高のない支払先を除きます。分類項目（毎・別）と出力範囲の項目は支払先とそのマスター（主部門・主担当者を
        /// 精算の部門・担当者として）から求め（求められない項目は断ります）、毎ごとに（別ごとに見出し・支払予定日ごとの行・別の計を並べ）毎の計を付けます。
        /// 部門グループを指定すれば、主部門がその部門グループに属する支払先だけを出します。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BES6400>> CalculateOutput(BES6400Condition condition)
        {
            BusinessEntityResult<List<BES6400>> result = new BusinessEntityResult<List<BES6400>>();
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(PelrinixKomokuColumns.Shiresaki | PelrinixKomokuColumns.Shiharaisaki
                | PelrinixKomokuColumns.Bumon | PelrinixKomokuColumns.Tantosya);
            if (komoku.Refuses(result, condition, "支払実績表", "BCS6400", condition.Key1, condition.Key2))
            {
                // この帳票の印刷が出すのは警告です
                result.Status = BusinessStatus.Warning;
                return result;
            }
            Dictionary<string, PelrinixKomokuRow> payees = new Dictionary<string, PelrinixKomokuRow>();
            // rowOf fetches a payee's master row once through PartnerRow and reuses the cached row
            // for later lookups.
            Func<BES6400, PelrinixKomokuRow> rowOf = r => payees.ContainsKey(r.ShiharaisakiCode) ? payees[r.ShiharaisakiCode] : payees[r.ShiharaisakiCode] = komoku.PartnerRow(r.ShiharaisakiCode);

            List<BES6400> data = new List<BES6400>();
            using (IDataReader reader = new PelrinixShiharaiSeisanGateway().SelectByYoteibi((int)condition.CalcDateFrom, (int)condition.CalcDateTo))
            {
                while (reader.Read())
                {
                    BES6400 row = new BES6400()
                    {
                        DataKubun = BES6400.DataKubunType.Data,
                        ShiharaisakiCode = TableGateway.FromDBString(reader, 0),
                        SeisanKikanTo = new IntDate(TableGateway.FromDBInt(reader, 1)),
                        ShiharaiYoteibi = new IntDate(TableGateway.FromDBInt(reader, 2)),
                        KurikoshiZandaka = reader.GetDecimal(3),
                        ShimekiriKikanShire = reader.GetDecimal(4),
                        ShiharaiKingaku = reader.GetDecimal(5),
                        ShiharaisakiMei1 = TableGateway.FromDBString(reader, 6),
                        ShiharaisakiMei2 = TableGateway.FromDBString(reader, 7),
                    };
                    // For example, carried balance 1000 plus period purchases 300 minus payment
                    // 800 gives an unpaid balance of 500.
                    row.MibaraiZandaka = row.KurikoshiZandaka + row.ShimekiriKikanShire - row.ShiharaiKingaku;
                    data.Add(row);
                }
            }
            if (condition.IsLatestResultOnly)
            {
                // For each payee the row with the greatest SeisanKikanTo is kept; on equal dates
                // the last in read order wins. The result is then reordered by scheduled date and
                // payee code. Without this option rows keep the reader's order.
                data = data.GroupBy(row => row.ShiharaisakiCode)
                    .Select(group => group.OrderBy(row => (int)row.SeisanKikanTo).Last())
                    .OrderBy(row => row.ShiharaiYoteibi).ThenBy(row => row.ShiharaisakiCode, StringComparer.Ordinal)
                    .ToList();
            }
            // Any other target value keeps every row.
            switch (condition.ShiharaiTarget)
            {
                case ShiharaiTarget.ShiharaiAri:
                    data = data.Where(row => row.ShiharaiKingaku != 0m).ToList();
                    break;
                case ShiharaiTarget.MibaraiZandakaAri:
                    data = data.Where(row => row.MibaraiZandaka != 0m).ToList();
                    break;
            }

            // Ranges are applied before the department group filter, and both resolve items
            // through rowOf.
            data = komoku.ApplyBumonGroup(komoku.ApplyRanges(condition, data, rowOf), rowOf, condition.BumonGroupId, BumonGroupCalcType.TantoBumon);
            foreach (BES6400 row in data)
            {
                string[] key1 = komoku.Resolve(condition.Key1, rowOf(row)), key2 = komoku.Resolve(condition.Key2, rowOf(row));
                // Null key codes become empty strings, so such rows group together and sort first
                // under ordinal order.
                row.Key1Code = key1[0] ?? string.Empty;
                row.Key1Mei1 = key1[1];
                row.Key2Code = key2[0] ?? string.Empty;
                row.Key2Mei1 = key2[1];
            }

            List<BES6400> rows = new List<BES6400>();
            foreach (IGrouping<string, BES6400> key1 in data.GroupBy(row => row.Key1Code).OrderBy(g => g.Key, StringComparer.Ordinal))
            {
                List<BES6400> key1Rows = new List<BES6400>();
                foreach (IGrouping<string, BES6400> key2 in key1.GroupBy(row => row.Key2Code).OrderBy(g => g.Key, StringComparer.Ordinal))
                {
                    List<BES6400> key2Rows = new List<BES6400>();
                    if (condition.Key2 != KomokuID.None)
                    {
                        key2Rows.Add(new BES6400() { DataKubun = BES6400.DataKubunType.DataShiharaiName });
                    }
                    // Dates follow the order in which rows appear within the key 2 group. Only the
                    // first row of each date shows the date.
                    foreach (IGrouping<IntDate, BES6400> yoteibi in key2.GroupBy(row => row.ShiharaiYoteibi))
                    {
                        bool first = true;
                        foreach (BES6400 row in yoteibi)
                        {
                            row.ShiharaiYoteiVisible = first;
                            first = false;
                            key2Rows.Add(row);
                        }
                        // A date subtotal is added after every date, even one with a single row.
                        key2Rows.Add(Sum(yoteibi, BES6400.DataKubunType.ShiharaiTotal, yoteibi.Key));
                    }
                    if (condition.Key2 != KomokuID.None)
                    {
                        key2Rows.Add(Sum(key2, BES6400.DataKubunType.GroupTotal, IntDate.Empty));
                    }
                    // Heading and subtotal rows receive their key codes and names here, from the
                    // group key and its first row.
                    key2Rows.ForEach(row => { row.Key2Code = key2.Key; row.Key2Mei1 = key2.First().Key2Mei1; });
                    key1Rows.AddRange(key2Rows);
                }
                if (condition.Key1 != KomokuID.None)
                {
                    key1Rows.Add(Sum(key1, BES6400.DataKubunType.Key1Total, IntDate.Empty));
                }
                // The key 1 code and name are stamped on every row of the group, including key 2
                // headings and subtotals.
                key1Rows.ForEach(row => { row.Key1Code = key1.Key; row.Key1Mei1 = key1.First().Key1Mei1; });
                rows.AddRange(key1Rows);
            }
            if (data.Count > 0)
            {
                // The grand total covers the filtered data and is added only when some data
                // remains.
                rows.Add(Sum(data, BES6400.DataKubunType.Total, IntDate.Empty));
            }
            result.Target = rows;
            return result;
        }

        /// <summary>金額を合計した行を作ります。</summary>
        private static BES6400 Sum(IEnumerable<BES6400> rows, BES6400.DataKubunType kubun, IntDate yoteibi)
        {
            // The subtotal's unpaid balance is the sum of the row balances. It equals summed
            // carried balance plus summed purchases minus summed payments.
            return new BES6400()
            {
                DataKubun = kubun,
                ShiharaiYoteibi = yoteibi,
                KurikoshiZandaka = rows.Sum(row => row.KurikoshiZandaka),
                ShimekiriKikanShire = rows.Sum(row => row.ShimekiriKikanShire),
                ShiharaiKingaku = rows.Sum(row => row.ShiharaiKingaku),
                MibaraiZandaka = rows.Sum(row => row.MibaraiZandaka),
            };
        }
    }
}
