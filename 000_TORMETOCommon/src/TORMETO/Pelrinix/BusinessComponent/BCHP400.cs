/*
 * Builds the ABC ranking table. Rank conditions (a rank plus an upper limit in percent) are read
 * first, then one sales total per customer or product for the target period. The totals are sorted
 * high to low, and each is placed in the first rank whose limit covers the running cumulative
 * share. One summary row per rank condition follows, with counts, sales, average, highest and
 * lowest sales, and running totals, all shares formatted by Ratio and labels by RankText.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.DataAccess;

namespace TORMETO.Pelrinix.BusinessComponent
{
    /// <summary>
    /// ＡＢＣランキング表（得意先別・商品別）を計算するビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCHP400 : ContextBoundObject
    {
        /// <summary>
        /// 対象期間の売上を得意先（または商品）ごとに合計し、売上の多い順に並べて、
        /// 売上累計の構成比でランクに振り分けた、ランクごとの集計を返します。
        /// 累計の構成比がどのランクの上限も超えるものは最後のランクに入ります。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEHP400>> CalculateOutput(BEHP400Condition condition)
        {
            BusinessEntityResult<List<BEHP400>> result = new BusinessEntityResult<List<BEHP400>>();

            List<KeyValuePair<ABCRank, decimal>> ranks = new List<KeyValuePair<ABCRank, decimal>>();
            // Column 0 is the rank and column 1 its upper cumulative share in percent; FindIndex
            // below takes the first match in this read order.
            using (IDataReader reader = new PelrinixABCRankGateway().Select())
            {
                while (reader.Read())
                {
                    ranks.Add(new KeyValuePair<ABCRank, decimal>((ABCRank)TableGateway.FromDBShort(reader, 0), reader.GetDecimal(1)));
                }
            }
            if (ranks.Count == 0)
            {
                result.Status = BusinessStatus.Error;
                result.SetErrorInfo("BCHP4001", "ＡＢＣランクの条件がありません。");
                return result;
            }

            ABCKikanItem kikan = ABCTool.CreateABCItem(condition.ABCKikanTaisyo, condition.SysInfo);
            List<decimal> totals = new List<decimal>();
            // Only column 1, the total, is read; a null total counts as 0 and still adds one to
            // the count.
            using (IDataReader reader = new PelrinixUriageGateway().SelectTotalByKey(
                (int)kikan.DateFrom, (int)kikan.DateTo,
                condition.ABCType == ABCType.ShohinBetsu,
                condition.SysInfo.RankKingakuHyoji == TaxType.Anbun))
            {
                while (reader.Read())
                {
                    totals.Add(reader.IsDBNull(1) ? 0m : reader.GetDecimal(1));
                }
            }
            // Descending order makes the largest sellers fill the first ranks before the
            // cumulative share grows.
            totals = totals.OrderByDescending(t => t).ToList();

            decimal allUriage = totals.Sum();
            int allKensu = totals.Count;
            // One list per rank condition at the same index as ranks, so a rank with no members
            // still yields a row of zeros.
            List<List<decimal>> members = ranks.Select(r => new List<decimal>()).ToList();
            decimal ruikei = 0m;
            foreach (decimal total in totals)
            {
                ruikei += total;
                // With limits A 70, B 90, C 100 and totals 500, 300, 200 (sum 1000), the
                // cumulative shares 50, 80 and 100 place them in A, B and C. When the overall sum
                // is 0, Ratio gives 0 and every total goes to the first rank whose limit is 0 or
                // more.
                decimal ritsu = Ratio(ruikei, allUriage);
                int index = ranks.FindIndex(r => ritsu <= r.Value);
                // A share above every limit (no match, index -1) goes to the last rank.
                members[index < 0 ? ranks.Count - 1 : index].Add(total);
            }

            List<BEHP400> rows = new List<BEHP400>();
            int kensuRuikei = 0;
            decimal uriageRuikei = 0m;
            // Count and sales accumulate in rank order, so the last row's cumulative count equals
            // allKensu and its cumulative sales equal allUriage.
            for (int i = 0; i < ranks.Count; i++)
            {
                List<decimal> rank = members[i];
                decimal uriage = rank.Sum();
                kensuRuikei += rank.Count;
                uriageRuikei += uriage;
                rows.Add(new BEHP400()
                {
                    Rank = RankText(ranks[i].Key),
                    RankJyoken = ranks[i].Value,
                    Kensu = rank.Count,
                    KoseiRitsuKensu = Ratio(rank.Count, allKensu),
                    KikanUriage = uriage,
                    KoseiRitsuKikanUriage = Ratio(uriage, allUriage),
                    HeikinUriage = rank.Count == 0 ? 0m : Math.Round(uriage / rank.Count, 0, MidpointRounding.AwayFromZero),
                    SaikoUriage = rank.Count == 0 ? 0m : rank.Max(),
                    SaiteUriage = rank.Count == 0 ? 0m : rank.Min(),
                    KensuRuikei = kensuRuikei,
                    KoseiRitsuKensuRuikei = Ratio(kensuRuikei, allKensu),
                    UriageRuikei = uriageRuikei,
                    KoseiRitsuUriageRuikei = Ratio(uriageRuikei, allUriage),
                });
            }
            result.Target = rows;
            return result;
        }

        /// <summary>百分率（小数２桁）。全体が 0 なら 0。</summary>
        private static decimal Ratio(decimal part, decimal all)
        {
            // Rounds to two decimals away from zero: 1 of 3 gives 33.33, 2 of 3 gives 66.67.
            return all == 0m ? 0m : Math.Round(part * 100m / all, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>ランクの表示（ARank1 → A1、D → D）。</summary>
        private static string RankText(ABCRank rank)
        {
            return rank.ToString().Replace("Rank", string.Empty);
        }
    }
}
