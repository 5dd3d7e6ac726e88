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
    /// 不良在庫一覧表（判定日より後に出荷のない在庫の一覧）を作るビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCSA800 : ContextBoundObject
    {
        /// <summary>出力範囲の項目と、その値を持つ在庫の項目</summary>
        private static readonly Dictionary<KomokuID, Func<BESA800, object>> s_HaniItems = new Dictionary<KomokuID, Func<BESA800, object>>()
        {
            { KomokuID.ID00020_SyohinCode, row => row.SyohinCode },
        };

        /// <summary>
        /// 最終出荷日が判定日以前（出荷のないものも）の在庫を、倉庫別（判定方法が全倉庫なら全倉庫の最終出荷日で）に判定し、指定があれば
        /// 判定日より後に仕入のあるものを除きます。ロットはまとめ、倉庫集計が全倉庫なら倉庫もまとめて、在庫数が指定の数以上の商品を
        /// 商品コード順に、倉庫ごとの計を付けて返します。金額は在庫数×評価単価（円未満四捨五入）です。
        /// 別（分類）での集計はしません（指定があれば誤りです）。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BESA800>> CalculateOutput(BESA800Condition condition)
        {
            BusinessEntityResult<List<BESA800>> result = new BusinessEntityResult<List<BESA800>>();
            if (condition.Key2 != KomokuID.None)
            {
                result.Status = BusinessStatus.Error;
                result.SetErrorInfo("BCSA8001", "不良在庫一覧表は分類で集計できません。別を指定しないでください。");
                return result;
            }

            List<BESA800> stock = new List<BESA800>();
            List<IntDate> shirebi = new List<IntDate>();
            using (IDataReader reader = new PelrinixZaikoGateway().SelectWithSokoMei())
            {
                while (reader.Read())
                {
                    BESA800 row = new BESA800()
                    {
                        DataKubun = BESA800.DataKubunType.SyohinKei,
                        SokoCode = TableGateway.FromDBString(reader, 0),
                        SyohinCode = TableGateway.FromDBString(reader, 1),
                        SyohinMei = TableGateway.FromDBString(reader, 4),
                        SyohinMei2 = TableGateway.FromDBString(reader, 5),
                        KikakuKataban = TableGateway.FromDBString(reader, 6),
                        Color = TableGateway.FromDBString(reader, 7),
                        Size = TableGateway.FromDBString(reader, 8),
                        Tani = TableGateway.FromDBString(reader, 9),
                        Suryo = reader.GetDecimal(10),
                        SuryoKeta = TableGateway.FromDBShort(reader, 11),
                        Tanka = reader.GetDecimal(12),
                        TankaKeta = TableGateway.FromDBShort(reader, 13),
                        LocationNo = TableGateway.FromDBString(reader, 14),
                        SaisyuSyukabi = new IntDate(TableGateway.FromDBInt(reader, 18)),
                        SokoMei = TableGateway.FromDBString(reader, 20),
                    };
                    row.Kingaku = Math.Round(row.Suryo * row.Tanka, 0, MidpointRounding.AwayFromZero);
                    stock.Add(row);
                    shirebi.Add(new IntDate(TableGateway.FromDBInt(reader, 19)));
                }
            }

            // 判定（倉庫別、または全倉庫の最終日で）
            bool byAllSoko = condition.JudgeType != SokoJudgeType.KakuSoko;
            Func<BESA800, string> judgeKey = row => byAllSoko ? row.SyohinCode : row.SokoCode + "\t" + row.SyohinCode;
            Dictionary<string, int> lastSyukabi = stock.GroupBy(judgeKey).ToDictionary(g => g.Key, g => g.Max(row => (int)row.SaisyuSyukabi));
            Dictionary<string, int> lastShirebi = stock.Select((row, i) => new { Key = judgeKey(row), Date = (int)shirebi[i] })
                .GroupBy(x => x.Key).ToDictionary(g => g.Key, g => g.Max(x => x.Date));
            int hantei = (int)condition.CalcDateTo;
            stock = stock.Where(row => lastSyukabi[judgeKey(row)] <= hantei && (!condition.WithoutHasSiire || lastShirebi[judgeKey(row)] <= hantei)).ToList();
            stock = PelrinixHaniFilter.Apply(condition, stock, s_HaniItems);

            bool allSoko = condition.CalcType == SokoCalcType.AllSoko;
            List<BESA800> rows = new List<BESA800>();
            foreach (IGrouping<string, BESA800> soko in stock.GroupBy(row => allSoko ? string.Empty : row.SokoCode))
            {
                List<BESA800> details = new List<BESA800>();
                foreach (IGrouping<string, BESA800> syohin in soko.GroupBy(row => row.SyohinCode).OrderBy(g => g.Key, StringComparer.Ordinal))
                {
                    BESA800 detail = syohin.First().Clone();
                    detail.Suryo = syohin.Sum(row => row.Suryo);
                    detail.Kingaku = syohin.Sum(row => row.Kingaku);
                    detail.SaisyuSyukabi = new IntDate(syohin.Max(row => (int)row.SaisyuSyukabi));
                    if (allSoko)
                    {
                        detail.SokoCode = string.Empty;
                        detail.SokoMei = null;
                    }
                    if (detail.Suryo >= condition.ZaikoCount)
                    {
                        details.Add(detail);
                    }
                }
                if (details.Count == 0)
                {
                    continue;
                }
                rows.AddRange(details);
                rows.Add(new BESA800()
                {
                    DataKubun = BESA800.DataKubunType.SokoKei,
                    SokoCode = details[0].SokoCode,
                    SokoMei = details[0].SokoMei,
                    Suryo = details.Sum(row => row.Suryo),
                    SuryoKeta = details.Max(row => row.SuryoKeta),
                    Kingaku = details.Sum(row => row.Kingaku),
                });
            }
            result.Target = rows;
            return result;
        }
    }
}
