/*
 * Builds the ABC analysis by customer or by product. After the rank thresholds are loaded,
 * PelrinixABCRanking ranks the target period and the two comparison periods the same way. The
 * comparison results are indexed by code. Each target-period row within the chosen rank and order
 * limits becomes a BEHP200. That row gets its comparison ranks where the code also appears in
 * those periods, plus the master names when the code has a master record.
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
    /// ＡＢＣ分析表（得意先別・商品別、比較期間付き）を計算するビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCHP200 : ContextBoundObject
    {
        /// <summary>
        /// 対象期間の売上を得意先（または商品）ごとに合計し、売上の多い順に順位を付け、売上累計の構成比で
        /// ランクに振り分けます。比較期間１・２でも同じように順位とランクを求めて、対象期間の行に付けます。
        /// ランク・順位の範囲（得意先・商品それぞれの指定）に入る行だけを返します。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEHP200>> CalculateOutput(BEHP200Condition condition)
        {
            BusinessEntityResult<List<BEHP200>> result = new BusinessEntityResult<List<BEHP200>>();
            List<KeyValuePair<ABCRank, decimal>> ranks = PelrinixABCRanking.ReadRanks();
            // With no rank thresholds, nothing is ranked and the method ends with error BCHP2001.
            if (ranks.Count == 0)
            {
                result.Status = BusinessStatus.Error;
                result.SetErrorInfo("BCHP2001", "ＡＢＣランクの条件がありません。");
                return result;
            }

            bool bySyohin = condition.ABCType == ABCType.ShohinBetsu;
            List<PelrinixABCRanking.Ranked> rows = PelrinixABCRanking.Rank(condition.SysInfo, condition.ABCKikanTaisyo, bySyohin, ranks);
            // ToDictionary throws if a period's ranking contains the same code twice.
            Dictionary<string, PelrinixABCRanking.Ranked> hikaku1 = PelrinixABCRanking.Rank(condition.SysInfo, condition.ABCKikanHikaku1, bySyohin, ranks).ToDictionary(r => r.Code);
            Dictionary<string, PelrinixABCRanking.Ranked> hikaku2 = PelrinixABCRanking.Rank(condition.SysInfo, condition.ABCKikanHikaku2, bySyohin, ranks).ToDictionary(r => r.Code);

            Dictionary<string, string[]> masters = PelrinixABCRanking.ReadMasters(bySyohin);
            // The customer-based and product-based limits are kept separately in the condition.
            // Only the pair matching the chosen analysis type is used.
            ABCRank rankFrom = bySyohin ? condition.RankSmsFrom : condition.RankTmsFrom;
            ABCRank rankTo = bySyohin ? condition.RankSmsTo : condition.RankTmsTo;
            int juniFrom = bySyohin ? condition.JuniSmsFrom : condition.JuniTmsFrom;
            int juniTo = bySyohin ? condition.JuniSmsTo : condition.JuniTmsTo;
            List<BEHP200> target = new List<BEHP200>();
            foreach (PelrinixABCRanking.Ranked ranked in rows)
            {
                // MixRank on either side, or 0 for an order limit, means no limit on that side.
                // Example: order limits 1 to 10 skip rows ranked 11 and below. Rank limits compare
                // by the enum's order.
                if ((rankFrom != ABCRank.MixRank && ranked.Rank < rankFrom) || (rankTo != ABCRank.MixRank && ranked.Rank > rankTo)
                    || (juniFrom != 0 && ranked.Juni < juniFrom) || (juniTo != 0 && ranked.Juni > juniTo))
                {
                    continue;
                }
                BEHP200 row = new BEHP200()
                {
                    Key3Code = ranked.Code,
                    TaisyoJuni = ranked.Juni,
                    TaisyoRank = ABCTool.GetRankText(ranked.Rank),
                    TaisyoUriage = ranked.Uriage,
                    TaisyoKoseihi = ranked.Koseihi,
                    TaisyoRuikei = ranked.Ruikei,
                };
                PelrinixABCRanking.Ranked other;
                // When the code is absent from a comparison period, that period's order and rank
                // stay unset on the row.
                if (hikaku1.TryGetValue(row.Key3Code, out other))
                {
                    row.Hikaku1Juni = other.Juni;
                    row.Hikaku1Rank = ABCTool.GetRankText(other.Rank);
                }
                if (hikaku2.TryGetValue(row.Key3Code, out other))
                {
                    row.Hikaku2Juni = other.Juni;
                    row.Hikaku2Rank = ABCTool.GetRankText(other.Rank);
                }
                string[] master;
                // If the lookup fails, master is set to null, so the name fields below are left
                // unset.
                row.JisekiKanri = masters.TryGetValue(row.Key3Code, out master) ? RevOnOffType.On : RevOnOffType.Off;
                if (master != null)
                {
                    // A customer master supplies two names. A product master supplies the name,
                    // second name, spec or model number, color and size at indexes 0 to 4.
                    row.Key3Mei1 = master[0];
                    row.Key3Mei2 = bySyohin ? null : master[1];
                    row.SyohinMei2 = bySyohin ? master[1] : null;
                    row.KikakuKataban = bySyohin ? master[2] : null;
                    row.Color = bySyohin ? master[3] : null;
                    row.Size = bySyohin ? master[4] : null;
                }
                target.Add(row);
            }
            result.Target = target;
            return result;
        }
    }
}
