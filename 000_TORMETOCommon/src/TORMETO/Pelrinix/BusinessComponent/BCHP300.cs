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
                result.SetErrorInfo("BCHP3002", "ＡＢＣランクの条件がありません。");
                return result;
            }

            bool bySyohin = condition.ABCType == ABCType.ShohinBetsu;
            List<Ranked> taisyo = Rank(condition, condition.ABCKikanTaisyo, bySyohin, ranks);
            Dictionary<string, Ranked> hikaku = Rank(condition, condition.ABCKikanHikaku, bySyohin, ranks).ToDictionary(r => r.Code);
            Dictionary<string, string[]> masters = ReadMasters(bySyohin);

            List<BEHP300CL> rows = new List<BEHP300CL>();
            foreach (Ranked row in taisyo)
            {
                Ranked other;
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

        /// <summary>順位とランクを付けた得意先・商品</summary>
        private class Ranked
        {
            public string Code;
            public decimal Uriage;
            public int Juni;
            public ABCRank Rank;
            public int RankIndex;
        }

        /// <summary>期間の売上で順位とランクを付け、順位の順に返します（期間の指定がなければ空）。</summary>
        private static List<Ranked> Rank(BEHP300Condition condition, ABCKikan kikan, bool bySyohin, List<KeyValuePair<ABCRank, decimal>> ranks)
        {
            List<Ranked> rows = new List<Ranked>();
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
                    rows.Add(new Ranked() { Code = TableGateway.FromDBString(reader, 0), Uriage = reader.IsDBNull(1) ? 0m : reader.GetDecimal(1) });
                }
            }
            rows = rows.OrderByDescending(r => r.Uriage).ThenBy(r => r.Code, StringComparer.Ordinal).ToList();
            decimal all = rows.Sum(r => r.Uriage);
            decimal ruikei = 0m;
            for (int i = 0; i < rows.Count; i++)
            {
                ruikei += rows[i].Uriage;
                decimal ritsu = all == 0m ? 0m : Math.Round(ruikei * 100m / all, 1, MidpointRounding.AwayFromZero);
                int index = ranks.FindIndex(r => ritsu <= r.Value);
                rows[i].Juni = i + 1;
                rows[i].RankIndex = index < 0 ? ranks.Count - 1 : index;
                rows[i].Rank = ranks[rows[i].RankIndex].Key;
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
    }
}
