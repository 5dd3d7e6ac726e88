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
    /// 振替明細表（倉庫から倉庫への在庫の振替の明細）を作るビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCSF200 : ContextBoundObject
    {
        /// <summary>出力範囲の項目と、その値を持つ振替の項目</summary>
        private static readonly Dictionary<KomokuID, Func<BESF200, object>> s_HaniItems = new Dictionary<KomokuID, Func<BESF200, object>>()
        {
            { KomokuID.Shohin, row => row.SyohinCode },
            { KomokuID.SokoCode, row => row.Key1Code },
            { KomokuID.Soko, row => row.Key1Code },
        };

        /// <summary>
        /// 振替日が範囲に入る振替（終了が空なら開始以降すべて）の明細を、毎（Key1）の倉庫ごとに集めます。毎が倉庫コード（SokoCode）・
        /// 入荷倉庫・相手倉庫なら入荷倉庫ごとに、それ以外なら出荷倉庫ごとにまとめます。別（Key2）が「なし」でなければ商品ごとに見出しと計を付け、
        /// 倉庫ごとに計を付けます。倉庫・商品はコード順、明細は振替日・伝票番号・行の順です。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BESF200>> CalculateOutput(BESF200Condition condition)
        {
            BusinessEntityResult<List<BESF200>> result = new BusinessEntityResult<List<BESF200>>();
            bool byNyukaSoko = condition.Key1 == KomokuID.SokoCode || condition.Key1 == KomokuID.NyukaSokoCode || condition.Key1 == KomokuID.AiteSoko;
            List<BESF200> details = new List<BESF200>();
            using (IDataReader reader = new PelrinixFurikaeGateway().SelectWithSokoMei(
                (int)condition.CalcDateFrom, condition.CalcDateTo.IsEmpty() ? 99991231 : (int)condition.CalcDateTo))
            {
                while (reader.Read())
                {
                    BESF200 row = new BESF200()
                    {
                        DataKubun = BESF200.DataKubunType.明細,
                        HeaderId = TableGateway.FromDBInt(reader, 0),
                        DenpyoNo = TableGateway.FromDBInt(reader, 2),
                        Furikaebi = new IntDate(TableGateway.FromDBInt(reader, 3)),
                        SyukaSoko = TableGateway.FromDBString(reader, 4),
                        NyukaSoko = TableGateway.FromDBString(reader, 5),
                        SyohinCode = TableGateway.FromDBString(reader, 6),
                        SyohinMei = TableGateway.FromDBString(reader, 7),
                        SyohinMei2 = TableGateway.FromDBString(reader, 8),
                        KikakuKataban = TableGateway.FromDBString(reader, 9),
                        Color = TableGateway.FromDBString(reader, 10),
                        Size = TableGateway.FromDBString(reader, 11),
                        LotNo = TableGateway.FromDBString(reader, 12),
                        LotLimit = new IntDate(TableGateway.FromDBInt(reader, 13)),
                        Irisu = reader.GetDecimal(14),
                        IrisuKeta = TableGateway.FromDBShort(reader, 15),
                        Hakosu = reader.GetDecimal(16),
                        HakosuKeta = TableGateway.FromDBShort(reader, 17),
                        Suryo = reader.GetDecimal(18),
                        SuryoKeta = TableGateway.FromDBShort(reader, 19),
                        Tani = TableGateway.FromDBString(reader, 20),
                        Tanka = reader.GetDecimal(21),
                        TankaKeta = TableGateway.FromDBShort(reader, 22),
                        Kingaku = reader.GetDecimal(23),
                        Biko = TableGateway.FromDBString(reader, 24),
                    };
                    row.Key1Code = byNyukaSoko ? row.NyukaSoko : row.SyukaSoko;
                    row.Key1Mei1 = TableGateway.FromDBString(reader, byNyukaSoko ? 26 : 25);
                    details.Add(row);
                }
            }
            details = PelrinixHaniFilter.Apply(condition, details, s_HaniItems);

            bool bySyohin = condition.Key2 != KomokuID.None && condition.Key2 != KomokuID.NoneID;
            List<BESF200> rows = new List<BESF200>();
            foreach (IGrouping<string, BESF200> soko in details.GroupBy(row => row.Key1Code).OrderBy(g => g.Key, StringComparer.Ordinal))
            {
                BESF200 first = soko.First();
                if (bySyohin)
                {
                    foreach (IGrouping<string, BESF200> syohin in soko.GroupBy(row => row.SyohinCode).OrderBy(g => g.Key, StringComparer.Ordinal))
                    {
                        BESF200 item = syohin.First();
                        rows.Add(new BESF200() { DataKubun = BESF200.DataKubunType.振替日, Key1Code = soko.Key, Key1Mei1 = first.Key1Mei1, Key2Code = item.SyohinCode, Key2Mei1 = item.SyohinMei });
                        rows.AddRange(syohin.Select(row => { row.Key2Code = item.SyohinCode; row.Key2Mei1 = item.SyohinMei; return row; }));
                        rows.Add(Total(BESF200.DataKubunType.計, syohin, soko.Key, first.Key1Mei1, item.SyohinCode, item.SyohinMei));
                    }
                }
                else
                {
                    rows.AddRange(soko);
                }
                rows.Add(Total(BESF200.DataKubunType.全体, soko, soko.Key, first.Key1Mei1, null, null));
            }
            result.Target = rows;
            return result;
        }

        /// <summary>明細の数量・金額の計の行を作ります（数量の桁は明細の最大）。</summary>
        private static BESF200 Total(BESF200.DataKubunType kubun, IEnumerable<BESF200> details, string key1Code, string key1Mei1, string key2Code, string key2Mei1)
        {
            return new BESF200()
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
