/*
 * Builds a collection schedule from billing rows whose due date lies in the period and whose
 * partner code lies in the output range. Compute derives each row's balance and rate. The rows are
 * then filtered by latest billing and by collection target, and through PelrinixKomokuResolver by
 * output ranges and bumon group; the resolver also supplies Key1 and Key2. The rows are grouped by
 * Key1, Key2 and due date, and Sum builds the header and total rows, whose derived columns Compute
 * recalculates from the summed amounts.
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
    /// 回収予定表を計算するビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCH6400 : ContextBoundObject
    {
        /// <summary>
        /// 回収予定日が期間内の請求ごとに、繰越残高・請求期間の売上・回収額・未回収残高・回収率を計算し、回収予定日ごとの計と
        /// 合計を付けて返します。得意先の範囲（出力範囲の得意先）、最新の請求だけ、出す得意先（回収実績・未回収残高）で絞ります。
        /// キー１・キー２（担当者：得意先の主担当者）があれば、その組ごとに（キー２は見出しと）計を付け、その出力範囲でも絞ります。
        /// 部門グループは得意先の主部門で絞ります。請求が持たない項目（部門連結グループ・データ区分・取引先グループ１～５）は断ります。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEH6400>> CalculateOutput(BEH6400Condition condition)
        {
            BusinessEntityResult<List<BEH6400>> result = new BusinessEntityResult<List<BEH6400>>();
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(PelrinixKomokuColumns.Tokuisaki | PelrinixKomokuColumns.Bumon | PelrinixKomokuColumns.Tantosya);
            // Whatever status Refuses left is replaced by Warning before returning.
            if (komoku.Refuses(result, condition, "回収予定表", "BCH6400", condition.Key1, condition.Key2))
            {
                // 印刷は警告をその断りとして出します
                result.Status = BusinessStatus.Warning;
                return result;
            }
            string from;
            string to;
            // The Torihikisaki bounds of the output range are handed to the query, so partners are
            // narrowed before any row is read.
            PelrinixHaniFilter.GetRange(condition, KomokuID.Torihikisaki, out from, out to);
            List<BEH6400> details = new List<BEH6400>();
            // An empty end date becomes 99991231, so the due date range is open above.
            using (IDataReader reader = new PelrinixSeikyuGateway().SelectKaisyuYotei(
                (int)condition.CalcDateFrom, condition.CalcDateTo.IsEmpty() ? 99991231 : (int)condition.CalcDateTo, from, to))
            {
                while (reader.Read())
                {
                    BEH6400 row = new BEH6400()
                    {
                        DataKubun = BEH6400.DataKubunType.Detail,
                        TokuisakiCode = TableGateway.FromDBString(reader, 0),
                        SeikyuKikanTo = new IntDate(TableGateway.FromDBInt(reader, 1)),
                        KurikoshiZandaka = reader.GetDecimal(2),
                        SeikyuKikanUriage = reader.GetDecimal(3),
                        KaisyuYoteibi = new IntDate(TableGateway.FromDBInt(reader, 4)),
                        TokuisakiMei1 = TableGateway.FromDBString(reader, 5),
                        TokuisakiMei2 = TableGateway.FromDBString(reader, 6),
                        KaisyuKingaku = reader.GetDecimal(7),
                    };
                    // Each row is computed before filtering, so MikaisyuZandaka is ready for the
                    // MikaisyuAri filter.
                    Compute(row, condition.IsContainUriage);
                    details.Add(row);
                }
            }
            if (condition.IsLatestResultOnly)
            {
                // A row is kept when no row of the same partner has a later SeikyuKikanTo, so two
                // rows sharing the latest end date both stay.
                details = details.Where(d => !details.Any(o => o.TokuisakiCode == d.TokuisakiCode && (int)o.SeikyuKikanTo > (int)d.SeikyuKikanTo)).ToList();
            }
            // KaisyuAri keeps rows with a nonzero collected amount and MikaisyuAri keeps rows with
            // a nonzero balance, negative ones included; any other target keeps all rows.
            if (condition.KaisyuTarget == KaisyuTarget.KaisyuAri)
            {
                details = details.Where(d => d.KaisyuKingaku != 0m).ToList();
            }
            else if (condition.KaisyuTarget == KaisyuTarget.MikaisyuAri)
            {
                details = details.Where(d => d.MikaisyuZandaka != 0m).ToList();
            }

            // rowOf fetches the partner's row on every call and serves the range filter, the bumon
            // group filter and key resolution.
            Func<BEH6400, PelrinixKomokuRow> rowOf = d => komoku.PartnerRow(d.TokuisakiCode);
            details = komoku.ApplyBumonGroup(komoku.ApplyRanges(condition, details, rowOf), rowOf, condition.BumonGroupId, BumonGroupCalcType.TantoBumon);
            foreach (BEH6400 detail in details)
            {
                string[] key1 = komoku.Resolve(condition.Key1, rowOf(detail));
                string[] key2 = komoku.Resolve(condition.Key2, rowOf(detail));
                detail.Key1Code = key1[0];
                detail.Key1Mei1 = key1[1];
                detail.Key2Code = key2[0];
                detail.Key2Mei1 = key2[1];
            }

            List<BEH6400> rows = new List<BEH6400>();
            // Key groups are ordered by ordinal code, with null treated as empty.
            foreach (var key1 in details.GroupBy(d => d.Key1Code ?? string.Empty).OrderBy(g => g.Key, StringComparer.Ordinal))
            {
                foreach (var key2 in key1.GroupBy(d => d.Key2Code ?? string.Empty).OrderBy(g => g.Key, StringComparer.Ordinal))
                {
                    // For any Key2 other than None, All included, a zero-amount KaisyuYoteibiTotal
                    // row carrying the group's Key1 and Key2 opens the group. Summing no details
                    // leaves its rate at 0.
                    if (condition.Key2 != KomokuID.None)
                    {
                        rows.Add(Sum(new BEH6400[0], BEH6400.DataKubunType.KaisyuYoteibiTotal, IntDate.Empty, condition.IsContainUriage, key2.First()));
                    }
                    // Due dates are grouped in the order they first appear in details, which
                    // follows the reader's order, and rows keep their order within each date.
                    foreach (IGrouping<int, BEH6400> day in key2.GroupBy(d => (int)d.KaisyuYoteibi))
                    {
                        bool first = true;
                        foreach (BEH6400 row in day)
                        {
                            // Only the first row of each due date shows the date.
                            row.KaisyuYoteiVisible = first;
                            first = false;
                            rows.Add(row);
                        }
                        // Each due date ends with a DailySubTotal that carries the date.
                        rows.Add(Sum(day, BEH6400.DataKubunType.DailySubTotal, new IntDate(day.Key), condition.IsContainUriage, day.First()));
                    }
                    if (condition.Key2 != KomokuID.None)
                    {
                        rows.Add(Sum(key2, BEH6400.DataKubunType.Key2Total, IntDate.Empty, condition.IsContainUriage, key2.First()));
                    }
                }
                if (condition.Key1 != KomokuID.None)
                {
                    // A Key1Total never copies Key2 (see Sum).
                    rows.Add(Sum(key1, BEH6400.DataKubunType.Key1Total, IntDate.Empty, condition.IsContainUriage, key1.First()));
                }
            }
            // With no details no total row is added, so the result is empty.
            if (details.Count > 0)
            {
                rows.Add(Sum(details, BEH6400.DataKubunType.Total, IntDate.Empty, condition.IsContainUriage, null));
            }
            result.Target = rows;
            return result;
        }

        /// <summary>明細を合計した行を作ります（キーは見本の行から写します。キー１の計と合計はキー２を写しません）。</summary>
        private static BEH6400 Sum(IEnumerable<BEH6400> details, BEH6400.DataKubunType kubun, IntDate yoteibi, bool containUriage, BEH6400 sample)
        {
            // Key2 is copied only when there is a sample and the row is not a Key1 total. With no
            // sample, as for the grand total, every key stays null.
            bool key2 = sample != null && kubun != BEH6400.DataKubunType.Key1Total;
            BEH6400 total = new BEH6400()
            {
                DataKubun = kubun,
                Key1Code = sample != null ? sample.Key1Code : null,
                Key1Mei1 = sample != null ? sample.Key1Mei1 : null,
                Key2Code = key2 ? sample.Key2Code : null,
                Key2Mei1 = key2 ? sample.Key2Mei1 : null,
                KaisyuYoteibi = yoteibi,
                KurikoshiZandaka = details.Sum(d => d.KurikoshiZandaka),
                SeikyuKikanUriage = details.Sum(d => d.SeikyuKikanUriage),
                KaisyuKingaku = details.Sum(d => d.KaisyuKingaku),
            };
            // The derived columns are recomputed from the sums, so a total's rate is collected
            // over base of the sums, not an average of rates: 50 of 100 plus 0 of 100 gives 25.0.
            Compute(total, containUriage);
            return total;
        }

        /// <summary>
        /// 未回収残高（繰越残高＋請求期間の売上－回収額）と回収率（回収額÷繰越残高、または回収額÷（繰越残高＋請求期間の売上）、
        /// 小数１桁の百分率。分母が 0 なら 0）を計算します。
        /// </summary>
        private static void Compute(BEH6400 row, bool containUriage)
        {
            // With Kurikoshi 1000, Uriage 500 and Kaisyu 600, the balance is 1000 + 500 - 600 =
            // 900.
            row.MikaisyuZandaka = row.KurikoshiZandaka + row.SeikyuKikanUriage - row.KaisyuKingaku;
            decimal bunbo = containUriage ? row.KurikoshiZandaka + row.SeikyuKikanUriage : row.KurikoshiZandaka;
            // Continuing that example, the rate is 600 * 100 / 1500 = 40.0 with containUriage and
            // 600 * 100 / 1000 = 60.0 without. Collecting 1 of 400 gives 0.25, which rounds away
            // from zero to 0.3.
            row.Kaisyuritsu = bunbo == 0m ? 0m : Math.Round(row.KaisyuKingaku * 100m / bunbo, 1, MidpointRounding.AwayFromZero);
        }
    }
}
