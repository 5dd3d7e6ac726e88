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
            List<KeyValuePair<ABCRank, decimal>> ranks = new List<KeyValuePair<ABCRank, decimal>>();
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
                result.SetErrorInfo("BCHP2001", "ＡＢＣランクの条件がありません。");
                return result;
            }

            bool bySyohin = condition.ABCType == ABCType.ShohinBetsu;
            List<BEHP200> rows = Rank(condition, condition.ABCKikanTaisyo, bySyohin, ranks);
            Dictionary<string, BEHP200> hikaku1 = Rank(condition, condition.ABCKikanHikaku1, bySyohin, ranks).ToDictionary(r => r.Key3Code);
            Dictionary<string, BEHP200> hikaku2 = Rank(condition, condition.ABCKikanHikaku2, bySyohin, ranks).ToDictionary(r => r.Key3Code);

            Dictionary<string, string[]> masters = ReadMasters(bySyohin);
            ABCRank rankFrom = bySyohin ? condition.RankSmsFrom : condition.RankTmsFrom;
            ABCRank rankTo = bySyohin ? condition.RankSmsTo : condition.RankTmsTo;
            int juniFrom = bySyohin ? condition.JuniSmsFrom : condition.JuniTmsFrom;
            int juniTo = bySyohin ? condition.JuniSmsTo : condition.JuniTmsTo;
            List<BEHP200> target = new List<BEHP200>();
            foreach (BEHP200 row in rows)
            {
                ABCRank rank = Enum.GetValues(typeof(ABCRank)).Cast<ABCRank>().First(r => r != ABCRank.MixRank && ABCTool.GetRankText(r) == row.TaisyoRank);
                if ((rankFrom != ABCRank.MixRank && rank < rankFrom) || (rankTo != ABCRank.MixRank && rank > rankTo)
                    || (juniFrom != 0 && row.TaisyoJuni < juniFrom) || (juniTo != 0 && row.TaisyoJuni > juniTo))
                {
                    continue;
                }
                BEHP200 other;
                if (hikaku1.TryGetValue(row.Key3Code, out other))
                {
                    row.Hikaku1Juni = other.TaisyoJuni;
                    row.Hikaku1Rank = other.TaisyoRank;
                }
                if (hikaku2.TryGetValue(row.Key3Code, out other))
                {
                    row.Hikaku2Juni = other.TaisyoJuni;
                    row.Hikaku2Rank = other.TaisyoRank;
                }
                string[] master;
                row.JisekiKanri = masters.TryGetValue(row.Key3Code, out master) ? RevOnOffType.On : RevOnOffType.Off;
                if (master != null)
                {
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

        /// <summary>
        /// 期間の売上で順位・ランク・構成比を付けた行を、順位の順に返します（期間の指定がなければ空）。
        /// </summary>
        private static List<BEHP200> Rank(BEHP200Condition condition, ABCKikan kikan, bool bySyohin, List<KeyValuePair<ABCRank, decimal>> ranks)
        {
            List<BEHP200> rows = new List<BEHP200>();
            if (kikan == ABCKikan.Non)
            {
                return rows;
            }
            ABCKikanItem item = ABCTool.CreateABCItem(kikan, condition.SysInfo);
            using (IDataReader reader = new PelrinixUriageGateway().SelectTotalByKey(
                (int)item.DateFrom, (int)item.DateTo, bySyohin, condition.SysInfo.RankKingakuHyoji == TaxType.Anbun))
            {
                while (reader.Read())
                {
                    rows.Add(new BEHP200()
                    {
                        Key3Code = TableGateway.FromDBString(reader, 0),
                        TaisyoUriage = reader.IsDBNull(1) ? 0m : reader.GetDecimal(1),
                    });
                }
            }
            rows = rows.OrderByDescending(r => r.TaisyoUriage).ThenBy(r => r.Key3Code, StringComparer.Ordinal).ToList();
            decimal all = rows.Sum(r => r.TaisyoUriage);
            decimal ruikei = 0m;
            for (int i = 0; i < rows.Count; i++)
            {
                ruikei += rows[i].TaisyoUriage;
                decimal ritsu = Ratio(ruikei, all);
                int index = ranks.FindIndex(r => ritsu <= r.Value);
                rows[i].TaisyoJuni = i + 1;
                rows[i].TaisyoRank = ABCTool.GetRankText(ranks[index < 0 ? ranks.Count - 1 : index].Key);
                rows[i].TaisyoKoseihi = Ratio(rows[i].TaisyoUriage, all);
                rows[i].TaisyoRuikei = ritsu;
            }
            return rows;
        }

        /// <summary>得意先（名称１・名称２）または商品（名称・名称２・規格・色・サイズ）のマスターをコードで引けるようにします。</summary>
        private static Dictionary<string, string[]> ReadMasters(bool bySyohin)
        {
            Dictionary<string, string[]> masters = new Dictionary<string, string[]>();
            TableGateway gateway = bySyohin ? (TableGateway)new PelrinixSyohinGateway() : new PelrinixTokuisakiGateway();
            using (IDataReader reader = gateway.SelectAll())
            {
                while (reader.Read())
                {
                    masters[TableGateway.FromDBString(reader, 0)] = bySyohin
                        ? new[] { TableGateway.FromDBString(reader, 1), TableGateway.FromDBString(reader, 2), TableGateway.FromDBString(reader, 3), TableGateway.FromDBString(reader, 4), TableGateway.FromDBString(reader, 5) }
                        : new[] { TableGateway.FromDBString(reader, 1), TableGateway.FromDBString(reader, 2) };
                }
            }
            return masters;
        }

        /// <summary>百分率（小数１桁）。全体が 0 なら 0。</summary>
        private static decimal Ratio(decimal part, decimal all)
        {
            return all == 0m ? 0m : Math.Round(part * 100m / all, 1, MidpointRounding.AwayFromZero);
        }
    }
}
