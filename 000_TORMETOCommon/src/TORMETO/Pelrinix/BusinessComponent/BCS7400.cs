/*
 * Builds the payable balance report rows for one account. Purchase lines and payment details are
 * read up to the end date, then narrowed by output ranges, code conditions and department group,
 * and grouped by the Key1 code, the Key2 code and the supplier code. Each group becomes a detail
 * row holding its carry-over, period payments by type, period purchases and bill balance, and
 * Complete derives the remaining balances from those. The detail rows are then emitted in ordinal
 * key order with Key2 headers and totals, Key1 totals and a grand total, each optionally followed
 * by per-tax-rate rows from Append. Total rebuilds every total row from the input columns of its
 * detail rows.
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
    /// 買掛金・未払金残高表を作るビジネスコンポーネントです。仕入は同時入力伝票の仕入の行（科目が仕入なら買掛金、
    /// 仕入以外なら未払金）、支払は支払の明細（PelrinixShiharaiTegata の科目 0 買掛金・1 未払金）です。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCS7400 : ContextBoundObject
    {
        /// <summary>
        /// M and N are column offsets into the rows read from PelrinixDojiGateway: columns are
        /// addressed as M + k and N + k, and N lies MeisaiColumnCount past M.
        /// </summary>
        private const int M = PelrinixDojiGateway.HeaderColumnCount;
        private const int N = PelrinixDojiGateway.HeaderColumnCount + PelrinixDojiGateway.MeisaiColumnCount;

        /// <summary>
        /// 科目の支払先ごとに、前月繰越（A：期間の前までの税込仕入－支払）、期間の支払を支払種別ごとに（B はその合計）、未払残高（A－B）、
        /// 期間の仕入（C 税抜・D 消費税）、差引残高（E＝A－B＋C＋D）、手形残高（期間の末日に期日の来ていない支払手形）、
        /// 未払債務（E＋手形残高）を出し、集計２・集計１の計と期間合計を付けます。税率内訳を出すときは、明細と計の後に仕入の税率ごとの行を付けます。
        /// 集計１・２と出力範囲の項目は仕入・支払の行（支払先・部門）とそのマスター、科目は印刷条件の科目から求め（求められない項目は断ります）、
        /// 支払先の行は集計１・２の組ごとに分けます。部門グループを指定すれば、部門がその部門グループに属する仕入・支払だけを集計します。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BES7400>> CalculateOutput(BES7400Condition condition)
        {
            BusinessEntityResult<List<BES7400>> result = new BusinessEntityResult<List<BES7400>>();
            // The resolver only knows supplier, payee and department columns, so any Key1, Key2 or
            // range item that cannot be derived from those is turned away by Refuses.
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(PelrinixKomokuColumns.Shiresaki | PelrinixKomokuColumns.Shiharaisaki | PelrinixKomokuColumns.Bumon);
            // 科目は印刷条件の科目（買掛金か未払金）です
            Func<KomokuID, bool> own = id => id == KomokuID.Kmk;
            // When Refuses turns the condition away, it has already written to result, and the
            // report ends here with no rows.
            if (komoku.Refuses(result, condition, "買掛金・未払金残高表", "BCS7400", own, condition.Key1, condition.Key2))
            {
                return result;
            }
            int from = (int)condition.CalcDateFrom;
            // Dates are compared as integers; an empty end date becomes 99991231, and that value
            // then bounds both readers and every period test below.
            int to = condition.CalcDateTo.IsEmpty() ? 99991231 : (int)condition.CalcDateTo;
            // Kaikake selects purchase lines whose account is Shire and payment account 0; any
            // other printed account selects ShireIgai lines and payment account 1.
            FlId shireKamoku = condition.Kamoku == FlId.Kaikake ? FlId.Shire : FlId.ShireIgai;
            short shiharaiKamoku = condition.Kamoku == FlId.Kaikake ? (short)0 : (short)1;

            // keyOf returns a pair whose [0] is the code and [1] the name, as used for Key1Code
            // and Key1Mei1; Kmk is answered from the printed account's payment kind and every
            // other item from the resolver on the line.
            Func<KomokuID, PelrinixKomokuRow, string[]> keyOf = (id, line) => own(id) ? PaymentKindColumns.Kamoku(shiharaiKamoku) : komoku.Resolve(id, line);
            // One code fills both the supplier and the payee, so supplier-based and payee-based
            // items resolve to the same party for purchases and payments alike.
            Func<string, string, PelrinixKomokuRow> rowOf = (code, bumon) => new PelrinixKomokuRow() { ShiresakiCode = code, ShiharaisakiCode = code, BumonCode = bumon };

            // Maps a party code to its two name lines. Purchase rows overwrite the entry, so the
            // last one read wins; payments only fill codes not yet present.
            Dictionary<string, string[]> names = new Dictionary<string, string[]>();
            // 仕入（支払先・部門の行、仕入日、税抜金額、税額）
            List<Tuple<PelrinixKomokuRow, int, decimal, decimal>> shires = new List<Tuple<PelrinixKomokuRow, int, decimal, decimal>>();
            // Only the end date bounds this read; the start date is applied later, because earlier
            // purchases feed the carry-over.
            using (IDataReader reader = new PelrinixDojiGateway().SelectForList(0, 0, 0, to, 0, 0, 0, 0, 0, 0, true, true))
            {
                while (reader.Read())
                {
                    // Sales-side lines are skipped.
                    if ((DojiDetailSyoriType)TableGateway.FromDBShort(reader, M + 0) == DojiDetailSyoriType.Uriage)
                    {
                        continue;
                    }
                    // A null account column counts as Shire, so such lines are kept only for the
                    // Kaikake report.
                    FlId kamoku = reader.IsDBNull(N + 6) ? FlId.Shire : (FlId)TableGateway.FromDBShort(reader, N + 6);
                    if (kamoku != shireKamoku)
                    {
                        continue;
                    }
                    string code = TableGateway.FromDBString(reader, 11);
                    // The tuple holds the row, the purchase date (column 4), the net amount (M +
                    // 37) and the tax (M + 38).
                    shires.Add(Tuple.Create(rowOf(code, TableGateway.FromDBString(reader, 20)), TableGateway.FromDBInt(reader, 4), reader.GetDecimal(M + 37), reader.GetDecimal(M + 38)));
                    names[code] = new[] { TableGateway.FromDBString(reader, N + 4), TableGateway.FromDBString(reader, N + 5) };
                }
            }
            // 支払（支払先・部門の行、支払日、期日、金額、支払種別）
            List<Tuple<PelrinixKomokuRow, int, int, decimal, PaymentType>> payments = new List<Tuple<PelrinixKomokuRow, int, int, decimal, PaymentType>>();
            // Every PaymentType value is passed, so payments of all kinds are read; Distinct drops
            // enum members that share a value.
            List<short> syubetsu = Enum.GetValues(typeof(PaymentType)).Cast<PaymentType>().Select(p => (short)p).Distinct().ToList();
            // Payments are read up to the end date with any due date, limited to the payment
            // account that matches the printed one.
            using (IDataReader reader = new PelrinixShiharaiTegataGateway().SelectMeisai(0, to, 0, 99991231, syubetsu, new List<short>() { shiharaiKamoku }, true, true))
            {
                while (reader.Read())
                {
                    string code = TableGateway.FromDBString(reader, 2);
                    // The tuple holds the row, the payment date, the due date, the amount and the
                    // payment type.
                    payments.Add(Tuple.Create(rowOf(code, TableGateway.FromDBString(reader, 10)), TableGateway.FromDBInt(reader, 1), TableGateway.FromDBInt(reader, 4), reader.GetDecimal(5), (PaymentType)TableGateway.FromDBShort(reader, 3)));
                    if (!names.ContainsKey(code))
                    {
                        names[code] = new[] { TableGateway.FromDBString(reader, 8), TableGateway.FromDBString(reader, 9) };
                    }
                }
            }

            // The filters run in order: output ranges, then code conditions (with Kmk checked
            // against the printed account's code), then the department group. Payments go through
            // the same chain, so both sides are narrowed alike.
            shires = komoku.ApplyBumonGroup(PelrinixHaniFilter.ApplyCodes(condition, komoku.ApplyRanges(condition, shires, s => s.Item1), own, (id, s) => keyOf(id, s.Item1)[0]),
                s => s.Item1, condition.BumonGroupId, BumonGroupCalcType.TantoBumon);
            payments = komoku.ApplyBumonGroup(PelrinixHaniFilter.ApplyCodes(condition, komoku.ApplyRanges(condition, payments, p => p.Item1), own, (id, p) => keyOf(id, p.Item1)[0]),
                p => p.Item1, condition.BumonGroupId, BumonGroupCalcType.TantoBumon);
            // 支払先の行の組（集計１、集計２、支払先）：仕入・支払の行の集計１・２の項目ごと
            Func<PelrinixKomokuRow, string> groupOf = line => (keyOf(condition.Key1, line)[0] ?? string.Empty) + "\t" + (keyOf(condition.Key2, line)[0] ?? string.Empty) + "\t" + line.ShiresakiCode;
            // Group keys join the two key codes and the supplier code with tabs, so an ordinal
            // sort orders by Key1 code, then Key2 code, then supplier. For example, "1\t…" sorts
            // before "10\t…" because the tab sorts below every digit.
            var shireGroups = shires.ToLookup(s => groupOf(s.Item1));
            var paymentGroups = payments.ToLookup(p => groupOf(p.Item1));
            Dictionary<string, PelrinixKomokuRow> groups = new Dictionary<string, PelrinixKomokuRow>();
            // Purchase groups are visited first, so a group present on both sides keeps a purchase
            // row as its representative. Groups with an empty supplier code are left out, and
            // their amounts appear in no row.
            foreach (var group in shireGroups.Select(g => Tuple.Create(g.Key, g.First().Item1)).Concat(paymentGroups.Select(g => Tuple.Create(g.Key, g.First().Item1))))
            {
                if (!string.IsNullOrEmpty(group.Item2.ShiresakiCode) && !groups.ContainsKey(group.Item1))
                {
                    groups.Add(group.Item1, group.Item2);
                }
            }

            List<Tuple<BES7400, List<Tuple<PelrinixKomokuRow, int, decimal, decimal>>>> details = new List<Tuple<BES7400, List<Tuple<PelrinixKomokuRow, int, decimal, decimal>>>>();
            foreach (string group in groups.Keys.OrderBy(g => g, StringComparer.Ordinal))
            {
                string code = groups[group].ShiresakiCode;
                var ownShires = shireGroups[group].ToList();
                var ownPayments = paymentGroups[group].ToList();
                // Carry-over uses everything dated before the start date. For example, 11000 of
                // tax-included purchases and 6000 of payments before from give KurikoshiZandaka
                // 5000. The bill balance counts Tegata payments dated up to the end date whose due
                // date falls after it.
                BES7400 row = new BES7400()
                {
                    DataKubun = BES7400.DataKubunType.Key2Data,
                    ShiresakiCode = code,
                    ShiresakiMei1 = names[code][0],
                    ShiresakiMei2 = names[code][1],
                    KurikoshiZandaka = ownShires.Where(s => s.Item2 < from).Sum(s => s.Item3 + s.Item4) - ownPayments.Where(p => p.Item2 < from).Sum(p => p.Item4),
                    TegataZandaka = ownPayments.Where(p => p.Item5 == PaymentType.Tegata && p.Item2 <= to && p.Item3 > to).Sum(p => p.Item4),
                };
                // Only payments dated inside the period are spread into the type columns; earlier
                // ones are already in the carry-over.
                foreach (var payment in ownPayments.Where(p => p.Item2 >= from && p.Item2 <= to))
                {
                    Add(row, payment.Item5, payment.Item4);
                }
                // The period purchases are kept alongside the row so that Append can break them
                // down by tax rate, for the details and for every total.
                List<Tuple<PelrinixKomokuRow, int, decimal, decimal>> periodShires = ownShires.Where(s => s.Item2 >= from && s.Item2 <= to).ToList();
                row.Shiredaka = periodShires.Sum(s => s.Item3);
                row.SyohizeiTo = periodShires.Sum(s => s.Item4);
                // Complete must follow the column sums, because it derives the balances from them.
                Complete(row);
                // With IsZandakaShiharaisaki set, a party whose difference balance is zero is
                // dropped before its keys are set, and so it is also missing from every total.
                if (condition.IsZandakaShiharaisaki && row.SashihikiZandaka == 0m)
                {
                    continue;
                }
                // Key codes and names come from the group's representative row, the same row whose
                // codes formed the group key.
                string[] key1 = keyOf(condition.Key1, groups[group]), key2 = keyOf(condition.Key2, groups[group]);
                row.Key1Code = key1[0];
                row.Key1Mei1 = key1[1];
                row.Key2Code = key2[0];
                row.Key2Mei1 = key2[1];
                details.Add(Tuple.Create(row, periodShires));
            }

            List<BES7400> rows = new List<BES7400>();
            // Null key codes group with empty ones, and they sort first in ordinal order.
            foreach (var key1 in details.GroupBy(d => d.Item1.Key1Code ?? string.Empty).OrderBy(g => g.Key, StringComparer.Ordinal))
            {
                foreach (var key2 in key1.GroupBy(d => d.Item1.Key2Code ?? string.Empty).OrderBy(g => g.Key, StringComparer.Ordinal))
                {
                    BES7400 first = key2.First().Item1;
                    // The Key2 header row is emitted only when Key2 is set; it carries the key
                    // codes and names but no amounts.
                    if (condition.Key2 != KomokuID.None)
                    {
                        rows.Add(new BES7400() { DataKubun = BES7400.DataKubunType.Key2, Key1Code = first.Key1Code, Key1Mei1 = first.Key1Mei1, Key2Code = first.Key2Code, Key2Mei1 = first.Key2Mei1 });
                    }
                    foreach (var detail in key2)
                    {
                        // When IsZeiritsuUchiwake is set, each detail row is followed by its own
                        // tax-rate rows.
                        Append(rows, condition, detail.Item1, detail.Item2, BES7400.DataKubunType.Key2ItemData);
                    }
                    if (condition.Key2 != KomokuID.None)
                    {
                        // The Key2 total takes only its key codes and names from the first detail;
                        // its tax-rate rows cover all period purchases of the Key2 block.
                        Append(rows, condition, Total(BES7400.DataKubunType.Key2Total, key2.Select(d => d.Item1), first), key2.SelectMany(d => d.Item2), BES7400.DataKubunType.BubetuTotalRow);
                    }
                }
                // The Key1 total follows all of its Key2 blocks and is skipped when Key1 is None.
                if (condition.Key1 != KomokuID.None)
                {
                    Append(rows, condition, Total(BES7400.DataKubunType.Key1Total, key1.Select(d => d.Item1), key1.First().Item1), key1.SelectMany(d => d.Item2), BES7400.DataKubunType.TotalRow1);
                }
            }
            if (details.Count > 0)
            {
                // The grand total carries no key codes because the sample is null, and it appears
                // only if at least one detail row survived.
                Append(rows, condition, Total(BES7400.DataKubunType.TotalRow2, details.Select(d => d.Item1), null), details.SelectMany(d => d.Item2), BES7400.DataKubunType.IkkatuZeiUchiwake);
            }
            result.Target = rows;
            return result;
        }

        /// <summary>行を足し、税率内訳を出すときはその後に仕入の税率ごとの行を足します。</summary>
        private static void Append(List<BES7400> rows, BES7400Condition condition, BES7400 row, IEnumerable<Tuple<PelrinixKomokuRow, int, decimal, decimal>> periodShires, BES7400.DataKubunType uchiwakeKubun)
        {
            // The row is added first, so its tax-rate rows always follow the row they break down.
            rows.Add(row);
            if (!condition.IsZeiritsuUchiwake)
            {
                return;
            }
            // The rate is tax × 100 / net, rounded with Math.Round's default to-even mode: a net
            // of 1000 with tax 80 gives 8, and with tax 100 gives 10. A zero net amount gives rate
            // 0. Groups run from the highest rate down, except rate 0, which ranks as 100 and so
            // comes first.
            foreach (var rate in periodShires.GroupBy(s => s.Item3 == 0m ? 0m : Math.Round(s.Item4 * 100m / s.Item3)).OrderByDescending(g => g.Key == 0m ? 100m : g.Key))
            {
                rows.Add(new BES7400()
                {
                    DataKubun = uchiwakeKubun,
                    Key1Code = row.Key1Code,
                    Key1Mei1 = row.Key1Mei1,
                    Key2Code = row.Key2Code,
                    Key2Mei1 = row.Key2Mei1,
                    ShiresakiCode = row.ShiresakiCode,
                    ShireZeiRitsu = rate.Key,
                    ShireZeiSyubetsu = rate.Key == 8m ? TaxKind.Keigen : TaxKind.Normal,
                    Shiredaka = rate.Sum(s => s.Item3),
                    SyohizeiTo = rate.Sum(s => s.Item4),
                    ZeikomiShire = rate.Sum(s => s.Item3 + s.Item4),
                });
            }
        }

        /// <summary>支払を支払種別の欄に足します。</summary>
        private static void Add(BES7400 row, PaymentType type, decimal amount)
        {
            // Each payment adds to exactly one type column, so ShiharaiGokei in Complete equals
            // the sum of all amounts passed here.
            switch (type)
            {
                case PaymentType.Genkin: row.Genkin += amount; break;
                case PaymentType.Kogite: row.Kogitte += amount; break;
                case PaymentType.Furikomi: row.Furikomi += amount; break;
                case PaymentType.Tegata: row.Tegata += amount; break;
                case PaymentType.Sosai: row.Sosai += amount; break;
                case PaymentType.Nebiki: row.Nebiki += amount; break;
                case PaymentType.Densai: row.Densai += amount; break;
                // Any type not listed above, including values outside the enum, goes into Sonota.
                default: row.Sonota += amount; break;
            }
        }

        /// <summary>支払の合計と残高を計算します。</summary>
        private static void Complete(BES7400 row)
        {
            // For example, a carry-over of 50000 and payments of 30000 give MibaraiZandaka 20000.
            // Purchases of 10000 plus 1000 tax give ZeikomiShire 11000 and SashihikiZandaka 31000,
            // and a bill balance of 5000 makes MibaraiSaimu 36000.
            row.ShiharaiGokei = row.Genkin + row.Kogitte + row.Furikomi + row.Tegata + row.Sosai + row.Nebiki + row.Sonota + row.Densai;
            row.MibaraiZandaka = row.KurikoshiZandaka - row.ShiharaiGokei;
            row.ZeikomiShire = row.Shiredaka + row.SyohizeiTo;
            row.SashihikiZandaka = row.MibaraiZandaka + row.ZeikomiShire;
            row.MibaraiSaimu = row.SashihikiZandaka + row.TegataZandaka;
        }

        /// <summary>明細を合計した計の行を作ります。</summary>
        private static BES7400 Total(BES7400.DataKubunType kubun, IEnumerable<BES7400> details, BES7400 sample)
        {
            // The sequence is materialised once, because it is summed once per column.
            List<BES7400> list = details.ToList();
            BES7400 total = new BES7400()
            {
                DataKubun = kubun,
                Key1Code = sample != null ? sample.Key1Code : null,
                Key1Mei1 = sample != null ? sample.Key1Mei1 : null,
                Key2Code = kubun == BES7400.DataKubunType.Key2Total && sample != null ? sample.Key2Code : null,
                Key2Mei1 = kubun == BES7400.DataKubunType.Key2Total && sample != null ? sample.Key2Mei1 : null,
                KurikoshiZandaka = list.Sum(r => r.KurikoshiZandaka),
                Genkin = list.Sum(r => r.Genkin),
                Kogitte = list.Sum(r => r.Kogitte),
                Furikomi = list.Sum(r => r.Furikomi),
                Tegata = list.Sum(r => r.Tegata),
                Sosai = list.Sum(r => r.Sosai),
                Nebiki = list.Sum(r => r.Nebiki),
                Sonota = list.Sum(r => r.Sonota),
                Densai = list.Sum(r => r.Densai),
                Shiredaka = list.Sum(r => r.Shiredaka),
                SyohizeiTo = list.Sum(r => r.SyohizeiTo),
                TegataZandaka = list.Sum(r => r.TegataZandaka),
            };
            // The derived balances are recomputed from the summed inputs rather than summed
            // themselves. Because Complete only adds and subtracts, the result equals the sum of
            // the detail values.
            Complete(total);
            return total;
        }
    }
}
