/*
 * Builds the outstanding-bill list by loading every customer, bill, receipt and sale into memory
 * and assembling, per customer, a block of rows. Each block holds one row per recent bill, one row
 * for unbilled activity after the last close and a closing total row. CalculateOutput drops
 * customers that fail the arrears count, the nothing-to-show rule, the output ranges or the
 * department group, then groups the surviving blocks by the two keys. Total depends on every block
 * ending with its total row. Row computes each row's unpaid balance as carry-over + sales −
 * collected, and Sum selects dated amounts in a half-open window.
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
    /// 請求残高一覧表を作るビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCH5500 : ContextBoundObject
    {
        /// <summary>
        /// 得意先ごとに、指定の回数前までの請求（繰越金額・税込売上高・その請求期間の回収額・未収残高）、最後の締めの後の
        /// 未請求（売上・回収）、合計の行を並べ、最後に期間合計を付けます。未収残高の残った請求が新しい方から続けて
        /// 残高滞留回数以上ある得意先だけを出します。残高も取引もない得意先は、指定があるときだけ出します。
        /// 集計１・集計２（得意先、請求締切日：得意先の締日）があれば、その順に得意先を並べ、集計２の見出しと計、集計１の計を付けます。
        /// 出力範囲は得意先・請求締切日と残高（得意先の未収残高）で、部門グループは得意先の主部門で絞ります。
        /// 得意先が持たない項目（回収予定日・締月・月置き）は断ります。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEH5500>> CalculateOutput(BEH5500Condition condition)
        {
            BusinessEntityResult<List<BEH5500>> result = new BusinessEntityResult<List<BEH5500>>();
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(PelrinixKomokuColumns.Tokuisaki | PelrinixKomokuColumns.Bumon);
            // The predicate names the two items that KeyOf and InRanges work out locally from the
            // customer's closing day and unpaid balance.
            if (komoku.Refuses(result, condition, "請求残高一覧表", "BCH5500", id => id == KomokuID.SeikyuShimekiribi || id == KomokuID.Zandaka, condition.Key1, condition.Key2))
            {
                // 印刷は警告をその断りとして出します
                result.Status = BusinessStatus.Warning;
                return result;
            }
            // Closing-day codes and names are looked up once per run, and then for each customer
            // when keys and ranges are resolved.
            Dictionary<string, string[]> shimebi = Shimebi();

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
                    // Sales are stored tax-inclusive, as the sum of the net and tax columns.
                    sales.Add(Tuple.Create(TableGateway.FromDBString(reader, 3), TableGateway.FromDBInt(reader, 2), reader.GetDecimal(5) + reader.GetDecimal(6)));
                }
            }

            List<List<BEH5500>> blocks = new List<List<BEH5500>>();
            // Every customer code seen in the master or in any transaction is used, so a customer
            // without a master still gets a block with null names. Each code appears once, in
            // ordinal order.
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
                    // Each bill row collects the receipts dated after the previous close and up to
                    // this close. The first bill takes everything up to its close because previous
                    // starts at 0.
                    block.Add(Row(BESeikyuZandaka.SJFlgType.Seikyu, bill.Item3, bill.Item4, Sum(receipts, code, previous, bill.Item2), new IntDate(bill.Item2), new IntDate(bill.Item5)));
                    previous = bill.Item2;
                }
                int tairyu = 0;
                // Counts consecutive bills with a positive unpaid balance, starting from the
                // newest. Example: balances of 0, 50 and 30 give 2, so an arrears threshold of 3
                // drops the customer.
                for (int i = block.Count - 1; i >= 0 && block[i].MisyuZandaka > 0m; i--)
                {
                    tairyu++;
                }
                // Keeps only the newest OutPutRireki bill rows. The arrears count above is taken
                // from all bills, not just these.
                block = block.Skip(Math.Max(0, block.Count - (int)condition.OutPutRireki)).ToList();
                decimal kurikoshi = own.Count == 0 ? 0m : block[block.Count - 1].MisyuZandaka;
                // The unbilled row carries over the newest kept bill's balance. It takes sales and
                // receipts dated after the last close, or all of them when the customer has no
                // bills.
                block.Add(Row(BESeikyuZandaka.SJFlgType.Shiharai, kurikoshi, Sum(sales, code, previous, int.MaxValue), Sum(receipts, code, previous, int.MaxValue), IntDate.Empty, IntDate.Empty));
                // The total row starts from the oldest kept row's carry-over and sums sales and
                // collections across the block, including the unbilled row. Its balance is
                // therefore the net position over the shown history.
                BEH5500 total = Row(BESeikyuZandaka.SJFlgType.ShiharaiBalance, block[0].KurikoshiKingaku, block.Sum(r => r.ZeikomiUriage), block.Sum(r => r.Kaisyugaku), IntDate.Empty, IntDate.Empty);
                block.Add(total);

                // A customer counts as having nothing only with no bills and zero totals. Such
                // customers are kept only when IsNothingTMS is set.
                bool nothing = own.Count == 0 && total.ZeikomiUriage == 0m && total.Kaisyugaku == 0m && total.MisyuZandaka == 0m;
                if (tairyu < (int)condition.Arrears || (nothing && !condition.IsNothingTMS))
                {
                    continue;
                }
                string[] key1 = KeyOf(komoku, shimebi, condition.Key1, code);
                string[] key2 = KeyOf(komoku, shimebi, condition.Key2, code);
                // The names, keys, branch number (from 0) and row count are written to every row
                // of the block, so any row can identify its customer. The code after this relies
                // on the first row.
                for (short i = 0; i < block.Count; i++)
                {
                    block[i].TokuisakiCode = code;
                    block[i].TokuisakiMei1 = master == null ? null : master[0];
                    block[i].TokuisakiMei2 = master == null ? null : master[1];
                    block[i].Edaban = i;
                    block[i].Kensu = (short)block.Count;
                    block[i].Key1Code = key1[0];
                    block[i].Key1Mei1 = key1[1];
                    block[i].Key2Code = key2[0];
                    block[i].Key2Mei1 = key2[1];
                }
                // The range check uses the total row's unpaid balance, so Zandaka ranges compare
                // against the customer's overall outstanding amount.
                if (InRanges(condition, komoku, shimebi, code, total.MisyuZandaka))
                {
                    blocks.Add(block);
                }
            }
            // Each block is judged by the partner row of the customer on its first row.
            blocks = komoku.ApplyBumonGroup(blocks, b => komoku.PartnerRow(b[0].TokuisakiCode), condition.BumonGroupId, BumonGroupCalcType.TantoBumon);

            List<BEH5500> rows = new List<BEH5500>();
            foreach (var key1 in blocks.GroupBy(b => b[0].Key1Code ?? string.Empty).OrderBy(g => g.Key, StringComparer.Ordinal))
            {
                foreach (var key2 in key1.GroupBy(b => b[0].Key2Code ?? string.Empty).OrderBy(g => g.Key, StringComparer.Ordinal))
                {
                    if (condition.Key2 != KomokuID.None)
                    {
                        // An empty block list gives a zero-amount row that carries only the
                        // group's keys, and it serves as the key 2 heading.
                        rows.Add(Total(BEH5500.DataKubunType.Key2Title, new List<BEH5500>[0], key2.First()[0]));
                    }
                    // Blocks are added whole and in their original customer-code order within the
                    // group.
                    rows.AddRange(key2.SelectMany(b => b));
                    if (condition.Key2 != KomokuID.None)
                    {
                        rows.Add(Total(BEH5500.DataKubunType.Key2Total, key2, key2.First()[0]));
                    }
                }
                if (condition.Key1 != KomokuID.None)
                {
                    rows.Add(Total(BEH5500.DataKubunType.Key1Total, key1, key1.First()[0]));
                }
            }
            if (blocks.Count > 0)
            {
                // The period total sums only each block's final total row, because Total reads the
                // last row of every block.
                rows.Add(Total(BEH5500.DataKubunType.TotalKikan, blocks, null));
            }
            result.Target = rows;
            return result;
        }

        /// <summary>得意先の締日（得意先コード → 締日のコードと名称）</summary>
        private static Dictionary<string, string[]> Shimebi()
        {
            Dictionary<string, string> names = new Dictionary<string, string>();
            // Builds a map from closing-day code to name, read from the closing-day master with
            // Sys = 0. The code column is converted to a string so it can match the customer
            // column below.
            using (IDataReader reader = PelrinixMasterGateway.Shimebi().Select(new KeyValuePair<string, object>("Sys", (short)0)))
            {
                while (reader.Read())
                {
                    names[Convert.ToString(reader.GetValue(1))] = TableGateway.FromDBString(reader, 2);
                }
            }
            Dictionary<string, string[]> shimebi = new Dictionary<string, string[]>();
            using (IDataReader reader = new PelrinixMasterGateway("PelrinixTokuisaki", new[] { "TokuisakiCode", "Shimebi" }, new[] { "TokuisakiCode" }).Select())
            {
                while (reader.Read())
                {
                    // A customer with a NULL closing day gets the empty code, and a code with no
                    // name gets a null name. The third slot stays null so the array has the same
                    // length as the fallback in KeyOf.
                    string smb = reader.IsDBNull(1) ? string.Empty : Convert.ToString(reader.GetValue(1));
                    string name;
                    names.TryGetValue(smb, out name);
                    shimebi[TableGateway.FromDBString(reader, 0)] = new[] { smb, name, null };
                }
            }
            return shimebi;
        }

        /// <summary>得意先のキーの項目（請求締切日は得意先の締日）のコード・名称</summary>
        private static string[] KeyOf(PelrinixKomokuResolver komoku, Dictionary<string, string[]> shimebi, KomokuID id, string code)
        {
            string[] value;
            if (id == KomokuID.SeikyuShimekiribi)
            {
                // A customer missing from the map gets an all-null array, so its key code groups
                // under the empty string.
                return shimebi.TryGetValue(code, out value) ? value : new string[3];
            }
            return komoku.Resolve(id, komoku.PartnerRow(code));
        }

        /// <summary>得意先が出力範囲（得意先・請求締切日は日の数、残高は未収残高の金額で比べます）に入るなら true</summary>
        private static bool InRanges(BEH5500Condition condition, PelrinixKomokuResolver komoku, Dictionary<string, string[]> shimebi, string code, decimal zandaka)
        {
            Tuple<KomokuID, string, string>[] ranges =
            {
                Tuple.Create(condition.Hani1, condition.Hani1From, condition.Hani1To), Tuple.Create(condition.Hani2, condition.Hani2From, condition.Hani2To),
                Tuple.Create(condition.Hani3, condition.Hani3From, condition.Hani3To), Tuple.Create(condition.Hani4, condition.Hani4From, condition.Hani4To),
                Tuple.Create(condition.Hani5, condition.Hani5From, condition.Hani5To),
            };
            // Only closing-day and balance ranges are checked here, as numbers. Example: a closing
            // day of 20 with a range of 10 to 25 passes. A bound that does not parse is not
            // applied, and a customer whose closing-day code is missing or not numeric fails any
            // closing-day range.
            foreach (var range in ranges.Where(r => r.Item1 == KomokuID.SeikyuShimekiribi || r.Item1 == KomokuID.Zandaka))
            {
                decimal value;
                string[] smb;
                if (range.Item1 == KomokuID.Zandaka)
                {
                    value = zandaka;
                }
                else if (!shimebi.TryGetValue(code, out smb) || !decimal.TryParse(smb[0], out value))
                {
                    return false;
                }
                decimal bound;
                if ((decimal.TryParse(range.Item2, out bound) && value < bound) || (decimal.TryParse(range.Item3, out bound) && value > bound))
                {
                    return false;
                }
            }
            // Every other range is left to the resolver, which receives the single code. The
            // customer passes only if it survives.
            return komoku.ApplyRanges(condition, new[] { code }, c => komoku.PartnerRow(c)).Count > 0;
        }

        /// <summary>得意先の合計の行を足した行を作ります（キーは見本の行から写します。集計１の計と期間合計は集計２を写しません）。</summary>
        private static BEH5500 Total(BEH5500.DataKubunType kubun, IEnumerable<List<BEH5500>> blocks, BEH5500 sample)
        {
            // Each block's last row is its total row, which CalculateOutput adds last.
            List<BEH5500> totals = blocks.Select(b => b[b.Count - 1]).ToList();
            // Row recomputes the balance from the summed parts, and that equals the sum of the
            // block balances. Row also sets the Denpyo kind, which is then overwritten with the
            // given kind.
            BEH5500 total = Row(BESeikyuZandaka.SJFlgType.ShiharaiBalance, totals.Sum(t => t.KurikoshiKingaku), totals.Sum(t => t.ZeikomiUriage), totals.Sum(t => t.Kaisyugaku), IntDate.Empty, IntDate.Empty);
            total.DataKubun = kubun;
            // Key 2 is copied only for key 2 headings and totals, so key 1 totals and the period
            // total keep it null.
            bool key2 = kubun == BEH5500.DataKubunType.Key2Title || kubun == BEH5500.DataKubunType.Key2Total;
            total.Key1Code = sample != null ? sample.Key1Code : null;
            total.Key1Mei1 = sample != null ? sample.Key1Mei1 : null;
            total.Key2Code = key2 ? sample.Key2Code : null;
            total.Key2Mei1 = key2 ? sample.Key2Mei1 : null;
            return total;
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
            // The window excludes from and includes to. Passing int.MaxValue as to takes
            // everything after from.
            return list.Where(t => t.Item1 == code && t.Item2 > from && t.Item2 <= to).Sum(t => t.Item3);
        }
    }
}
