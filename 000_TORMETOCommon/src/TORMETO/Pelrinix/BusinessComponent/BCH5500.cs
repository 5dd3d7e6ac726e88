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
    /// 請求残高一覧表を作るビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCH5500 : ContextBoundObject
    {
        /// <summary>
        /// 得意先ごとに、指定の回数前までの請求（繰越金額・税込売上高・その請求期間の回収額・未収残高）、最後の締めの後の
        /// 未請求（売上・回収）、合計の行を並べ、最後に期間合計を付けます。未収残高の残った請求が新しい方から続けて
        /// 残高滞留回数以上ある得意先だけを出します。残高も取引もない得意先は、指定があるときだけ出します。
        /// 分類項目・出力範囲での集計はしません（指定があれば誤りです）。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEH5500>> CalculateOutput(BEH5500Condition condition)
        {
            BusinessEntityResult<List<BEH5500>> result = new BusinessEntityResult<List<BEH5500>>();
            KomokuID[] hanis = { condition.Hani1, condition.Hani2, condition.Hani3, condition.Hani4, condition.Hani5 };
            if (condition.Key1 != KomokuID.None || condition.Key2 != KomokuID.None || hanis.Any(h => h != KomokuID.None))
            {
                result.Status = BusinessStatus.Error;
                result.SetErrorInfo("BCH55001", "請求残高一覧表は分類項目・出力範囲で集計できません。「なし」にしてください。");
                return result;
            }

            Dictionary<string, string[]> masters = new Dictionary<string, string[]>();
            using (IDataReader reader = new PelrinixTokuisakiGateway().SelectAll())
            {
                while (reader.Read())
                {
                    masters[TableGateway.FromDBString(reader, 0)] = new[] { TableGateway.FromDBString(reader, 1), TableGateway.FromDBString(reader, 2) };
                }
            }
            List<Tuple<string, int, decimal, decimal, int>> bills = new List<Tuple<string, int, decimal, decimal, int>>();
            using (IDataReader reader = new PelrinixSeikyuGateway().SelectAll())
            {
                while (reader.Read())
                {
                    bills.Add(Tuple.Create(TableGateway.FromDBString(reader, 0), TableGateway.FromDBInt(reader, 1), reader.GetDecimal(2), reader.GetDecimal(3), TableGateway.FromDBInt(reader, 4)));
                }
            }
            List<Tuple<string, int, decimal>> receipts = new List<Tuple<string, int, decimal>>();
            using (IDataReader reader = new PelrinixNyukinGateway().SelectAll())
            {
                while (reader.Read())
                {
                    receipts.Add(Tuple.Create(TableGateway.FromDBString(reader, 3), TableGateway.FromDBInt(reader, 2), reader.GetDecimal(4)));
                }
            }
            List<Tuple<string, int, decimal>> sales = new List<Tuple<string, int, decimal>>();
            using (IDataReader reader = new PelrinixUriageGateway().SelectAll())
            {
                while (reader.Read())
                {
                    sales.Add(Tuple.Create(TableGateway.FromDBString(reader, 3), TableGateway.FromDBInt(reader, 2), reader.GetDecimal(5) + reader.GetDecimal(6)));
                }
            }

            List<BEH5500> rows = new List<BEH5500>();
            List<BEH5500> totals = new List<BEH5500>();
            IEnumerable<string> codes = masters.Keys.Concat(bills.Select(b => b.Item1)).Concat(receipts.Select(r => r.Item1)).Concat(sales.Select(s => s.Item1))
                .Distinct().OrderBy(c => c, StringComparer.Ordinal);
            foreach (string code in codes)
            {
                string[] master;
                masters.TryGetValue(code, out master);
                List<BEH5500> block = new List<BEH5500>();
                List<Tuple<string, int, decimal, decimal, int>> own = bills.Where(b => b.Item1 == code).OrderBy(b => b.Item2).ToList();
                int previous = 0;
                foreach (var bill in own)
                {
                    block.Add(Row(BESeikyuZandaka.SJFlgType.Seikyu, bill.Item3, bill.Item4, Sum(receipts, code, previous, bill.Item2), new IntDate(bill.Item2), new IntDate(bill.Item5)));
                    previous = bill.Item2;
                }
                int tairyu = 0;
                for (int i = block.Count - 1; i >= 0 && block[i].MisyuZandaka > 0m; i--)
                {
                    tairyu++;
                }
                block = block.Skip(Math.Max(0, block.Count - (int)condition.OutPutRireki)).ToList();
                decimal kurikoshi = own.Count == 0 ? 0m : block[block.Count - 1].MisyuZandaka;
                block.Add(Row(BESeikyuZandaka.SJFlgType.Shiharai, kurikoshi, Sum(sales, code, previous, int.MaxValue), Sum(receipts, code, previous, int.MaxValue), IntDate.Empty, IntDate.Empty));
                BEH5500 total = Row(BESeikyuZandaka.SJFlgType.ShiharaiBalance, block[0].KurikoshiKingaku, block.Sum(r => r.ZeikomiUriage), block.Sum(r => r.Kaisyugaku), IntDate.Empty, IntDate.Empty);
                block.Add(total);

                bool nothing = own.Count == 0 && total.ZeikomiUriage == 0m && total.Kaisyugaku == 0m && total.MisyuZandaka == 0m;
                if (tairyu < (int)condition.Arrears || (nothing && !condition.IsNothingTMS))
                {
                    continue;
                }
                for (short i = 0; i < block.Count; i++)
                {
                    block[i].TokuisakiCode = code;
                    block[i].TokuisakiMei1 = master == null ? null : master[0];
                    block[i].TokuisakiMei2 = master == null ? null : master[1];
                    block[i].Edaban = i;
                    block[i].Kensu = (short)block.Count;
                }
                rows.AddRange(block);
                totals.Add(total);
            }
            if (totals.Count > 0)
            {
                BEH5500 kikan = Row(BESeikyuZandaka.SJFlgType.ShiharaiBalance, totals.Sum(t => t.KurikoshiKingaku), totals.Sum(t => t.ZeikomiUriage), totals.Sum(t => t.Kaisyugaku), IntDate.Empty, IntDate.Empty);
                kikan.DataKubun = BEH5500.DataKubunType.TotalKikan;
                rows.Add(kikan);
            }
            result.Target = rows;
            return result;
        }

        /// <summary>明細の行を作ります。未収残高は繰越金額＋税込売上高－回収額です。</summary>
        private static BEH5500 Row(BESeikyuZandaka.SJFlgType flag, decimal kurikoshi, decimal uriage, decimal kaisyu, IntDate shimebi, IntDate yoteibi)
        {
            return new BEH5500()
            {
                DataKubun = BEH5500.DataKubunType.Denpyo,
                SJFlg = flag,
                KurikoshiKingaku = kurikoshi,
                ZeikomiUriage = uriage,
                Kaisyugaku = kaisyu,
                MisyuZandaka = kurikoshi + uriage - kaisyu,
                SeikyuKikanSyuryo = shimebi,
                KaisyuYoteibi = yoteibi,
            };
        }

        /// <summary>得意先の、日付が from より後で to 以前の金額の合計です。</summary>
        private static decimal Sum(List<Tuple<string, int, decimal>> list, string code, int from, int to)
        {
            return list.Where(t => t.Item1 == code && t.Item2 > from && t.Item2 <= to).Sum(t => t.Item3);
        }
    }
}
