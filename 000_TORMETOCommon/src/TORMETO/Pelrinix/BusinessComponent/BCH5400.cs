/*
 * Builds the collection schedule by loading every customer master, bill, receipt and sale into
 * memory, then keeping the bills whose expected collection date is in range and whose payment kind
 * is selected. CalculateOutput turns each bill into a detail row and records that bill's period
 * sales in salesOf, so that Uchiwake can later split the row by tax rate. The rows are narrowed by
 * output range and department group, then grouped by key 1, key 2 and collection date, with Total
 * building each subtotal. Uchiwake is called right after the row it breaks down, because its lines
 * are appended to the same list.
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
    /// 回収予定表を作るビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCH5400 : ContextBoundObject
    {
        /// <summary>
        /// 回収予定日が期間内の請求を、集計１・集計２、回収予定日、得意先の順に並べます。集計・出力範囲の項目は得意先とそのマスター
        /// （取引先、担当者・部門グループは得意先の主担当者・主部門のもの）から求め、請求が持たない項目（経理１～５・取引先グループ）は断ります。
        /// 部門グループを指定すれば、得意先の主部門がその部門グループに属する請求だけを出します。請求ごとに
        /// 回収予定額（繰越残高＋請求期間の売上）を得意先の回収種別の欄にも出し、未収残高（回収予定額－請求の後の入金）を出し、
        /// 回収予定日・集計２・集計１の計と期間合計を付けます（税率内訳を出すときは各行の後に税率ごとの売上の行）。
        /// 得意先の回収種別が印刷条件で選ばれていない請求は出しません。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEH5400>> CalculateOutput(BEH5400Condition condition)
        {
            BusinessEntityResult<List<BEH5400>> result = new BusinessEntityResult<List<BEH5400>>();
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(PelrinixKomokuColumns.Tokuisaki | PelrinixKomokuColumns.Bumon | PelrinixKomokuColumns.Tantosya);
            // When Refuses returns true, the result it was handed is returned as it stands and
            // nothing is read.
            if (komoku.Refuses(result, condition, "回収予定表", "BCH5400", condition.Key1, condition.Key2))
            {
                return result;
            }

            // Maps each customer code to its two names, payment kind and collection method. A NULL
            // kind becomes Genkin and a NULL method becomes Syukin.
            Dictionary<string, Tuple<string, string, PaymentType, PaymentMethod>> masters = new Dictionary<string, Tuple<string, string, PaymentType, PaymentMethod>>();
            using (IDataReader reader = new PelrinixTokuisakiGateway().SelectKaisyu())
            {
                while (reader.Read())
                {
                    masters[TableGateway.FromDBString(reader, 0)] = Tuple.Create(TableGateway.FromDBString(reader, 1), TableGateway.FromDBString(reader, 2),
                        reader.IsDBNull(3) ? PaymentType.Genkin : (PaymentType)TableGateway.FromDBShort(reader, 3),
                        reader.IsDBNull(4) ? PaymentMethod.Syukin : (PaymentMethod)TableGateway.FromDBShort(reader, 4));
                }
            }
            // 請求（得意先コード、締日、繰越残高、売上、回収予定日）
            List<Tuple<string, int, decimal, decimal, int>> bills = new List<Tuple<string, int, decimal, decimal, int>>();
            using (IDataReader reader = new PelrinixSeikyuGateway().SelectAll())
            {
                while (reader.Read())
                {
                    bills.Add(Tuple.Create(TableGateway.FromDBString(reader, 0), TableGateway.FromDBInt(reader, 1), reader.GetDecimal(2), reader.GetDecimal(3), TableGateway.FromDBInt(reader, 4)));
                }
            }
            // 入金（得意先コード、入金日、金額、入金種別）
            List<Tuple<string, int, decimal, PaymentType?>> receipts = new List<Tuple<string, int, decimal, PaymentType?>>();
            using (IDataReader reader = new PelrinixNyukinGateway().SelectForKaisyu())
            {
                while (reader.Read())
                {
                    receipts.Add(Tuple.Create(TableGateway.FromDBString(reader, 0), TableGateway.FromDBInt(reader, 1), reader.GetDecimal(2),
                        reader.IsDBNull(3) ? (PaymentType?)null : (PaymentType)TableGateway.FromDBShort(reader, 3)));
                }
            }

            // 売上（得意先コード、日付、税抜金額、税額）：税率内訳に使います。
            List<Tuple<string, int, decimal, decimal>> sales = new List<Tuple<string, int, decimal, decimal>>();
            using (IDataReader reader = new PelrinixUriageGateway().SelectAll())
            {
                while (reader.Read())
                {
                    sales.Add(Tuple.Create(TableGateway.FromDBString(reader, 3), TableGateway.FromDBInt(reader, 2), reader.GetDecimal(5), reader.GetDecimal(6)));
                }
            }

            List<BEH5400> details = new List<BEH5400>();
            Dictionary<BEH5400, List<Tuple<string, int, decimal, decimal>>> salesOf = new Dictionary<BEH5400, List<Tuple<string, int, decimal, decimal>>>();
            // Both ends of the collection-date range are inclusive. Bills are compared through
            // their integer date form.
            foreach (var bill in bills.Where(b => b.Item5 >= (int)condition.CalcDateFrom && b.Item5 <= (int)condition.CalcDateTo))
            {
                Tuple<string, string, PaymentType, PaymentMethod> master;
                if (!masters.TryGetValue(bill.Item1, out master))
                {
                    // A bill whose customer has no master still produces a row, with null names
                    // and the Genkin/Syukin defaults. It is therefore printed only when Genkin is
                    // selected.
                    master = Tuple.Create<string, string, PaymentType, PaymentMethod>(null, null, PaymentType.Genkin, PaymentMethod.Syukin);
                }
                // The payment kind is checked before any row is built, so unselected kinds add
                // nothing to any total.
                if (!PaymentKindColumns.IsSelected(condition, master.Item3))
                {
                    continue;
                }
                // The customer's bills are sorted by closing date. The bill's position gives the
                // previous close, which starts its period, and the next close, which ends its
                // collection window. For the customer's last bill, next is int.MaxValue, so every
                // later receipt counts.
                List<Tuple<string, int, decimal, decimal, int>> own = bills.Where(b => b.Item1 == bill.Item1).OrderBy(b => b.Item2).ToList();
                int index = own.IndexOf(bill);
                int next = index + 1 < own.Count ? own[index + 1].Item2 : int.MaxValue;
                // The period runs from the day after the previous close to this close, and a first
                // bill has an empty start. The New fields always describe the customer's latest
                // bill, whichever bill this row is for.
                BEH5400 row = new BEH5400()
                {
                    DataKubun = BEH5400.DataKubunType.Meisai,
                    TokuisakiCode = bill.Item1,
                    TokuisakiMei1 = master.Item1,
                    TokuisakiMei2 = master.Item2,
                    KaisyuSyubetsu = master.Item3,
                    KaisyuHoho = master.Item4,
                    KaisyuYoteibi = new IntDate(bill.Item5),
                    SeikyuKikanFrom = index > 0 ? new IntDate(own[index - 1].Item2).AddDays(1) : IntDate.Empty,
                    SeikyuKikanTo = new IntDate(bill.Item2),
                    SeikyuKikanFromNew = own.Count > 1 ? new IntDate(own[own.Count - 2].Item2).AddDays(1) : IntDate.Empty,
                    SeikyuKikanToNew = new IntDate(own[own.Count - 1].Item2),
                    KurikoshiZandaka = bill.Item3,
                    KaisyuYoteigaku = bill.Item3 + bill.Item4,
                };
                // Copies the expected amount into the column for the customer's payment kind.
                // Total and Uchiwake later sum these columns.
                PaymentKindColumns.Add(row, row.KaisyuSyubetsu, row.KaisyuYoteigaku);
                // 請求の締日の後、次の締日までの入金を、その請求の回収とします。
                row.MisyuZandaka = row.KaisyuYoteigaku - receipts.Where(r => r.Item1 == bill.Item1 && r.Item2 > bill.Item2 && r.Item2 <= next).Sum(r => r.Item3);
                PelrinixKomokuRow komokuRow = komoku.PartnerRow(row.TokuisakiCode);
                // Key columns are filled only for keys in use. Otherwise they stay null and group
                // under the empty string below.
                if (condition.Key1 != KomokuID.None)
                {
                    string[] key1 = komoku.Resolve(condition.Key1, komokuRow);
                    row.Key1Code = key1[0];
                    row.Key1Mei1 = key1[1];
                }
                if (condition.Key2 != KomokuID.None)
                {
                    string[] key2 = komoku.Resolve(condition.Key2, komokuRow);
                    row.Key2Code = key2[0];
                    row.Key2Mei1 = key2[1];
                }
                details.Add(row);
                // A first bill uses 0 as its lower bound, so every sale up to its close belongs to
                // it.
                int previous = index > 0 ? own[index - 1].Item2 : 0;
                // salesOf is keyed by the row object itself. Uchiwake looks sales up through the
                // same row instances that it receives as members.
                salesOf[row] = sales.Where(u => u.Item1 == bill.Item1 && u.Item2 > previous && u.Item2 <= bill.Item2).ToList();
            }

            // Range filters run first and the department-group filter runs second. Both resolve
            // each row's items through its customer's partner row.
            details = komoku.ApplyBumonGroup(komoku.ApplyRanges(condition, details, d => komoku.PartnerRow(d.TokuisakiCode)), d => komoku.PartnerRow(d.TokuisakiCode),
                condition.BumonGroupId, BumonGroupCalcType.TantoBumon);
            List<BEH5400> rows = new List<BEH5400>();
            // Null key codes group as the empty string and sort first under ordinal order. When a
            // key is unused, all rows fall into one group.
            foreach (var key1 in details.GroupBy(d => d.Key1Code ?? string.Empty).OrderBy(g => g.Key, StringComparer.Ordinal))
            {
                foreach (var key2 in key1.GroupBy(d => d.Key2Code ?? string.Empty).OrderBy(g => g.Key, StringComparer.Ordinal))
                {
                    if (condition.Key2 != KomokuID.None)
                    {
                        // The key 2 heading is a copy of the group's first detail with only its
                        // kind changed, so it carries that detail's keys and amounts.
                        BEH5400 title = key2.First().Clone();
                        title.DataKubun = BEH5400.DataKubunType.Goukei;
                        rows.Add(title);
                    }
                    foreach (var day in key2.GroupBy(d => (int)d.KaisyuYoteibi).OrderBy(g => g.Key))
                    {
                        // Within a collection date, details are ordered by customer code, and each
                        // is followed directly by its own tax-rate lines.
                        foreach (BEH5400 detail in day.OrderBy(d => d.TokuisakiCode, StringComparer.Ordinal))
                        {
                            rows.Add(detail);
                            Uchiwake(rows, condition, detail, new[] { detail }, salesOf, BEH5400.DataKubunType.GokeiGoto);
                        }
                        // The day total takes its keys from the day's first detail. Its collection
                        // date is then set to the group's date.
                        BEH5400 dayTotal = Total(BEH5400.DataKubunType.GokeiKaisyuYoteibi, day, day.First());
                        dayTotal.KaisyuYoteibi = new IntDate(day.Key);
                        rows.Add(dayTotal);
                        Uchiwake(rows, condition, dayTotal, day, salesOf, BEH5400.DataKubunType.GokeiGotoGoto);
                    }
                    if (condition.Key2 != KomokuID.None)
                    {
                        BEH5400 key2Total = Total(BEH5400.DataKubunType.ToKaisyu, key2, key2.First());
                        rows.Add(key2Total);
                        Uchiwake(rows, condition, key2Total, key2, salesOf, BEH5400.DataKubunType.GoukeiGokei);
                    }
                }
                if (condition.Key1 != KomokuID.None)
                {
                    BEH5400 key1Total = Total(BEH5400.DataKubunType.Goto, key1, key1.First());
                    rows.Add(key1Total);
                    Uchiwake(rows, condition, key1Total, key1, salesOf, BEH5400.DataKubunType.GoukeiGodo);
                }
            }
            // The period total has null keys because no sample is passed. It is added only when at
            // least one detail survived the filters.
            if (details.Count > 0)
            {
                BEH5400 kikan = Total(BEH5400.DataKubunType.Kikan, details, null);
                rows.Add(kikan);
                Uchiwake(rows, condition, kikan, details, salesOf, BEH5400.DataKubunType.KikanKaisyuymd);
            }
            result.Target = rows;
            return result;
        }

        /// <summary>
        /// 税率内訳を出すときは、行の後に、その請求期間の売上（税込）を税率（税額÷税抜金額）ごとに分けた行を加えます
        /// （税率の高い順、非課税が先）。回収予定額と回収種別の欄は税率ごとの売上で、入金は税率に分けません。
        /// </summary>
        private static void Uchiwake(List<BEH5400> rows, BEH5400Condition condition, BEH5400 row, IEnumerable<BEH5400> members,
            Dictionary<BEH5400, List<Tuple<string, int, decimal, decimal>>> salesOf, BEH5400.DataKubunType kubun)
        {
            if (!condition.IsZeiritsuUchiwake)
            {
                return;
            }
            // Flattens the sales of every member row and tags each sale with that member's payment
            // kind, so a subtotal's breakdown spreads across the same kind columns as its details.
            var lines = members.SelectMany(m => salesOf[m].Select(u => new { Syubetsu = m.KaisyuSyubetsu, Kingaku = u.Item3, Zeigaku = u.Item4 }));
            // The rate is tax × 100 ÷ net, rounded with Math.Round's default to-even rule.
            // Example: tax 80 on net 1000 gives 8, and tax 100 on net 1000 gives 10. A zero net
            // amount is put in group 0. Mapping 0 to 100 in the sort puts it first, ahead of 10
            // and 8.
            foreach (var rate in lines.GroupBy(u => u.Kingaku == 0m ? 0m : Math.Round(u.Zeigaku * 100m / u.Kingaku)).OrderByDescending(g => g.Key == 0m ? 100m : g.Key))
            {
                BEH5400 uchiwake = new BEH5400()
                {
                    DataKubun = kubun,
                    Key1Code = row.Key1Code,
                    Key1Mei1 = row.Key1Mei1,
                    Key2Code = row.Key2Code,
                    Key2Mei1 = row.Key2Mei1,
                    TokuisakiCode = row.TokuisakiCode,
                    KaisyuSyubetsu = row.KaisyuSyubetsu,
                    KaisyuYoteibi = row.KaisyuYoteibi,
                    ZeiRitsu = rate.Key,
                    ZeiSyubetsu = rate.Key == 8m ? TaxKind.Keigen : TaxKind.Normal,
                    KaisyuYoteigaku = rate.Sum(u => u.Kingaku + u.Zeigaku),
                };
                foreach (var line in rate)
                {
                    PaymentKindColumns.Add(uchiwake, line.Syubetsu, line.Kingaku + line.Zeigaku);
                }
                rows.Add(uchiwake);
            }
        }

        /// <summary>明細の金額を合計した行を作ります（集計キーは見本の行から写します）。</summary>
        private static BEH5400 Total(BEH5400.DataKubunType kubun, IEnumerable<BEH5400> details, BEH5400 sample)
        {
            // The details are materialised once because the sequence may be a LINQ grouping that
            // would otherwise be enumerated once per summed field.
            List<BEH5400> list = details.ToList();
            // The customer code and collection date are not copied, so totals carry only the key
            // fields of the sample.
            return new BEH5400()
            {
                DataKubun = kubun,
                Key1Code = sample != null ? sample.Key1Code : null,
                Key1Mei1 = sample != null ? sample.Key1Mei1 : null,
                Key2Code = sample != null ? sample.Key2Code : null,
                Key2Mei1 = sample != null ? sample.Key2Mei1 : null,
                KurikoshiZandaka = list.Sum(d => d.KurikoshiZandaka),
                KaisyuYoteigaku = list.Sum(d => d.KaisyuYoteigaku),
                Genkin = list.Sum(d => d.Genkin),
                Kogite = list.Sum(d => d.Kogite),
                Furikomi = list.Sum(d => d.Furikomi),
                Tegata = list.Sum(d => d.Tegata),
                Sosai = list.Sum(d => d.Sosai),
                Densai = list.Sum(d => d.Densai),
                MisyuZandaka = list.Sum(d => d.MisyuZandaka),
            };
        }
    }
}
