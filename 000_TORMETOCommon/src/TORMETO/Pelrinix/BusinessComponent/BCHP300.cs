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
    /// ＡＢＣランクアップダウン表（対象期間と比較期間のランクの変動）を計算するビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCHP300 : ContextBoundObject
    {
        /// <summary>
        /// 対象期間と比較期間のそれぞれで、得意先（または商品）の売上に順位を付けて売上累計の構成比でランクに振り分け、
        /// 対象期間に売上のあるものについて、比較期間からのランクの変動（ランクの条件の並びで上がった段数が正）を求めます。
        /// 変動の向き（アップ・ダウン・両方）と段数（この段数以上）に合うものを、対象期間の順位の順に返します。
        /// 比較期間に売上のないものは、段数が 0 のときだけ出します。集計キーでの集計はしません（指定があれば誤りです）。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEHP300CL>> CalculateOutput(BEHP300Condition condition)
        {
            BusinessEntityResult<List<BEHP300CL>> result = new BusinessEntityResult<List<BEHP300CL>>();
            if ((condition.Key1 != KomokuID.None && condition.Key1 != KomokuID.k000_None) || (condition.Key2 != KomokuID.None && condition.Key2 != KomokuID.k000_None))
            {
                result.Status = BusinessStatus.Error;
                result.SetErrorInfo("BCHP3001", "ＡＢＣランクアップダウン表は集計キーで集計できません。集計キーを「なし」にしてください。");
                return result;
            }
            List<KeyValuePair<ABCRank, decimal>> ranks = PelrinixABCRanking.ReadRanks();
            if (ranks.Count == 0)
            {
                result.Status = BusinessStatus.Error;
                result.SetErrorInfo("BCHP3002", "ＡＢＣランクの条件がありません。");
                return result;
            }

            bool bySyohin = condition.ABCType == ABCType.ShohinBetsu;
            List<PelrinixABCRanking.Ranked> taisyo = PelrinixABCRanking.Rank(condition.SysInfo, condition.ABCKikanTaisyo, bySyohin, ranks);
            Dictionary<string, PelrinixABCRanking.Ranked> hikaku = PelrinixABCRanking.Rank(condition.SysInfo, condition.ABCKikanHikaku, bySyohin, ranks).ToDictionary(r => r.Code);
            Dictionary<string, string[]> masters = PelrinixABCRanking.ReadMasters(bySyohin);

            List<BEHP300CL> rows = new List<BEHP300CL>();
            foreach (PelrinixABCRanking.Ranked row in taisyo)
            {
                PelrinixABCRanking.Ranked other;
                bool compared = hikaku.TryGetValue(row.Code, out other);
                int change = compared ? other.RankIndex - row.RankIndex : 0;
                bool match;
                switch (condition.ABCUpDown)
                {
                    case UpDown.Up: match = change >= condition.RankRange; break;
                    case UpDown.Down: match = -change >= condition.RankRange; break;
                    default: match = Math.Abs(change) >= condition.RankRange; break;
                }
                if (!match || (!compared && condition.RankRange != 0))
                {
                    continue;
                }
                BEHP300CL line = new BEHP300CL()
                {
                    DataKubun = BEHP300.DataKubunType.Meisai,
                    Key3Code = row.Code,
                    TaisyoUriage = row.Uriage,
                    TaisyoJuni = row.Juni,
                    TaisyoRank = ABCTool.GetRankText(row.Rank),
                    HikakuUriage = compared ? other.Uriage : 0m,
                    HikakuJuni = compared ? other.Juni : 0,
                    HikakuRank = compared ? ABCTool.GetRankText(other.Rank) : null,
                    RankRange = (short)change,
                };
                line.UriageHiritsu = line.HikakuUriage == 0m ? 0m : Math.Round(line.TaisyoUriage * 100m / line.HikakuUriage, 1, MidpointRounding.AwayFromZero);
                string[] master;
                line.JisekiKanri = masters.TryGetValue(row.Code, out master) ? RevOnOffType.On : RevOnOffType.Off;
                if (master != null)
                {
                    line.Key3Mei1 = master[0];
                    line.Key3Mei2 = bySyohin ? null : master[1];
                    line.SyohinMei2 = bySyohin ? master[1] : null;
                    line.KikakuKataban = bySyohin ? master[2] : null;
                    line.Color = bySyohin ? master[3] : null;
                    line.Size = bySyohin ? master[4] : null;
                }
                rows.Add(line);
            }
            result.Target = rows;
            return result;
        }
    }
}
