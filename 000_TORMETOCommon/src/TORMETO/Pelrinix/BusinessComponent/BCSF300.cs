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
    /// 振替一覧表（倉庫から倉庫への在庫の振替の一覧）を作るビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCSF300 : ContextBoundObject
    {
        /// <summary>出力範囲の項目と、その値を持つ振替の項目</summary>
        private static readonly Dictionary<KomokuID, Func<BESF300, object>> s_HaniItems = new Dictionary<KomokuID, Func<BESF300, object>>()
        {
            { KomokuID.Soko, row => row.Key1Code },
            { KomokuID.Syohin, row => row.SyohinCode },
        };

        /// <summary>
        /// 振替日が範囲に入る振替（終了が空なら開始以降すべて）を、毎（Key1）の倉庫ごとに集めます。毎が相手倉庫（AiteSoko）なら入庫倉庫ごとに入った数を、
        /// それ以外なら出庫倉庫ごとに出た数を出し、明細の相手倉庫はもう一方の倉庫です。別（Key2）が「なし」でなければ
        /// 商品ごとに見出しと計を付け、倉庫ごとに計（フッター）を付けます。倉庫・商品はコード順、明細は振替日・伝票番号順です。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BESF300>> CalculateOutput(BESF300Condition condition)
        {
            BusinessEntityResult<List<BESF300>> result = new BusinessEntityResult<List<BESF300>>();
            bool byAiteSoko = condition.Key1 == KomokuID.AiteSoko;
            List<BESF300> details = new List<BESF300>();
            using (IDataReader reader = new PelrinixFurikaeGateway().SelectWithSokoMei(
                (int)condition.CalcDateFrom, condition.CalcDateTo.IsEmpty() ? 99991231 : (int)condition.CalcDateTo))
            {
                while (reader.Read())
                {
                    string soko = TableGateway.FromDBString(reader, 4), aite = TableGateway.FromDBString(reader, 5);
                    string sokoMei = TableGateway.FromDBString(reader, 25), aiteMei = TableGateway.FromDBString(reader, 26);
                    details.Add(new BESF300()
                    {
                        DataKubun = BESF300.DataKubunType.Meisai,
                        DenpyoNo = TableGateway.FromDBInt(reader, 2),
                        Furikaebi = new IntDate(TableGateway.FromDBInt(reader, 3)),
                        Key1Code = byAiteSoko ? aite : soko,
                        Key1Mei1 = byAiteSoko ? aiteMei : sokoMei,
                        SokoCode = byAiteSoko ? soko : aite,
                        SokoMei = byAiteSoko ? sokoMei : aiteMei,
                        SyohinCode = TableGateway.FromDBString(reader, 6),
                        SyohinMei = TableGateway.FromDBString(reader, 7),
                        SyohinMei2 = TableGateway.FromDBString(reader, 8),
                        KikakuKataban = TableGateway.FromDBString(reader, 9),
                        Color = TableGateway.FromDBString(reader, 10),
                        Size = TableGateway.FromDBString(reader, 11),
                        Suryo = reader.GetDecimal(18),
                        SuryoKeta = TableGateway.FromDBShort(reader, 19),
                        Kingaku = reader.GetDecimal(23),
                    });
                }
            }
            details = PelrinixHaniFilter.Apply(condition, details, s_HaniItems);

            bool bySyohin = condition.Key2 != KomokuID.None && condition.Key2 != KomokuID.NoneID;
            List<BESF300> rows = new List<BESF300>();
            foreach (IGrouping<string, BESF300> soko in details.GroupBy(row => row.Key1Code).OrderBy(g => g.Key, StringComparer.Ordinal))
            {
                BESF300 first = soko.First();
                if (bySyohin)
                {
                    foreach (IGrouping<string, BESF300> syohin in soko.GroupBy(row => row.SyohinCode).OrderBy(g => g.Key, StringComparer.Ordinal))
                    {
                        BESF300 item = syohin.First();
                        rows.Add(new BESF300() { DataKubun = BESF300.DataKubunType.Key2Meisai, Key1Code = soko.Key, Key1Mei1 = first.Key1Mei1, Key2Code = item.SyohinCode, Key2Mei1 = item.SyohinMei });
                        rows.AddRange(syohin.Select(row => { row.Key2Code = item.SyohinCode; row.Key2Mei1 = item.SyohinMei; return row; }));
                        rows.Add(Total(BESF300.DataKubunType.SyohinKei, syohin, soko.Key, first.Key1Mei1, item.SyohinCode, item.SyohinMei));
                    }
                }
                else
                {
                    rows.AddRange(soko);
                }
                rows.Add(Total(BESF300.DataKubunType.GoukeiFooter, soko, soko.Key, first.Key1Mei1, null, null));
            }
            result.Target = rows;
            return result;
        }

        /// <summary>明細の数量・金額の計の行を作ります。</summary>
        private static BESF300 Total(BESF300.DataKubunType kubun, IEnumerable<BESF300> details, string key1Code, string key1Mei1, string key2Code, string key2Mei1)
        {
            return new BESF300()
            {
                DataKubun = kubun,
                Key1Code = key1Code,
                Key1Mei1 = key1Mei1,
                Key2Code = key2Code,
                Key2Mei1 = key2Mei1,
                Suryo = details.Sum(row => row.Suryo),
                SuryoKeta = details.Max(row => row.SuryoKeta),
                Kingaku = details.Sum(row => row.Kingaku),
            };
        }
    }
}
