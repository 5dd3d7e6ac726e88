/*
 * Builds one receivables row per customer code from four full reads: master with collection type,
 * sales, receipts and Tegata bills. It then groups the rows under two resolved keys with subtotals
 * and a grand total. PelrinixKomokuResolver first rejects keys the customer cannot supply, then
 * provides the code range, the Bumon group filter and the key values. Complete derives every
 * dependent amount from the raw columns. Total sums only raw columns and then calls Complete.
 * Append adds optional per-rate rows after each detail, subtotal and total row.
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
    /// 売掛金残高表を作るビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCH7400 : ContextBoundObject
    {
        /// <summary>
        /// 得意先ごとに、前回残高（A：期間の前までの税込売上－入金）、期間の入金を入金種別ごとに（B はその合計）、未回収残高（A－B）、
        /// 期間の売上（C 税抜・D 消費税等）、差引残高（E＝A－B＋C＋D）、手形残高（期間の末日に期日の来ていない受取手形）、
        /// 売上債権（E＋手形残高）を出し、集計２・集計１の計と期間合計を付けます。税率内訳を出すときは、
        /// 各行の後に売上を税率（税額÷税抜金額）ごとに分けた行を付けます。入金種別のない入金は得意先の回収種別の入金とします。
        /// 集計・出力範囲の項目は得意先とそのマスター（部門・担当者は主部門・主担当者、得意先区分１～３）から求め、得意先が持たない項目
        /// （取引金融・営業所・地区・時系列）は断ります。部門グループは得意先の主部門で絞り、並び順の得意先（To）は得意先コードの降順です。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEH7400>> CalculateOutput(BEH7400Condition condition)
        {
            BusinessEntityResult<List<BEH7400>> result = new BusinessEntityResult<List<BEH7400>>();
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(PelrinixKomokuColumns.Tokuisaki | PelrinixKomokuColumns.Bumon | PelrinixKomokuColumns.Tantosya);
            // When Refuses fills in the error, result is returned with no Target rows.
            if (komoku.Refuses(result, condition, "売掛金残高表", "BCH7400", condition.Key1, condition.Key2))
            {
                return result;
            }
            int from = (int)condition.CalcDateFrom;
            int to = (int)condition.CalcDateTo;

            Dictionary<string, Tuple<string, string, PaymentType>> masters = new Dictionary<string, Tuple<string, string, PaymentType>>();
            // Each code maps to its two names and a collection type. A null type becomes Genkin
            // and is used later for receipts without a type.
            using (IDataReader reader = new PelrinixTokuisakiGateway().SelectKaisyu())
            {
                while (reader.Read())
                {
                    masters[TableGateway.FromDBString(reader, 0)] = Tuple.Create(TableGateway.FromDBString(reader, 1), TableGateway.FromDBString(reader, 2),
                        reader.IsDBNull(3) ? PaymentType.Genkin : (PaymentType)TableGateway.FromDBShort(reader, 3));
                }
            }
            // 売上（得意先コード、日付、税抜金額、税額）
            List<Tuple<string, int, decimal, decimal>> sales = new List<Tuple<string, int, decimal, decimal>>();
            // Every sales row is read with no date or Denku filter. Dates are split against from
            // and to per customer further down.
            using (IDataReader reader = new PelrinixUriageGateway().SelectAll())
            {
                while (reader.Read())
                {
                    sales.Add(Tuple.Create(TableGateway.FromDBString(reader, 3), TableGateway.FromDBInt(reader, 2), reader.GetDecimal(5), reader.GetDecimal(6)));
                }
            }
            // 入金（得意先コード、入金日、金額、入金種別）
            List<Tuple<string, int, decimal, PaymentType?>> receipts = new List<Tuple<string, int, decimal, PaymentType?>>();
            using (IDataReader reader = new PelrinixNyukinGateway().SelectForKaisyu())
            {
                while (reader.Read())
                {
                    // A null type is kept as null here, so the fallback to the master's collection
                    // type can happen per customer.
                    receipts.Add(Tuple.Create(TableGateway.FromDBString(reader, 0), TableGateway.FromDBInt(reader, 1), reader.GetDecimal(2),
                        reader.IsDBNull(3) ? (PaymentType?)null : (PaymentType)TableGateway.FromDBShort(reader, 3)));
                }
            }
            // 受取手形（得意先コード、入金日、期日、金額）
            List<Tuple<string, int, int, decimal>> bills = new List<Tuple<string, int, int, decimal>>();
            using (IDataReader reader = new PelrinixTegataGateway().SelectAll())
            {
                while (reader.Read())
                {
                    // Only rows whose type column equals Tegata become bills.
                    if (TableGateway.FromDBShort(reader, 4) == (short)PaymentType.Tegata)
                    {
                        bills.Add(Tuple.Create(TableGateway.FromDBString(reader, 3), TableGateway.FromDBInt(reader, 2), TableGateway.FromDBInt(reader, 5), reader.GetDecimal(6)));
                    }
                }
            }

            List<Tuple<BEH7400, List<Tuple<string, int, decimal, decimal>>>> details = new List<Tuple<BEH7400, List<Tuple<string, int, decimal, decimal>>>>();
            // Codes come from the master and from any sale or receipt. A code missing from the
            // master still gets a row with null names, while a code that has only bills gets none.
            IEnumerable<string> codes = masters.Keys.Concat(sales.Select(s => s.Item1)).Concat(receipts.Select(r => r.Item1)).Distinct().OrderBy(c => c, StringComparer.Ordinal);
            // The range filter runs before the Bumon group filter, and both act on the
            // ordinal-sorted sequence.
            codes = komoku.ApplyBumonGroup(komoku.ApplyRanges(condition, codes, komoku.PartnerRow), komoku.PartnerRow, condition.BumonGroupId, BumonGroupCalcType.TantoBumon);
            if (condition.OutputOrder == KomokuID.TokuisakiTo)
            {
                // Reversing the ascending ordinal sequence gives the descending order for
                // TokuisakiTo.
                codes = codes.Reverse();
            }
            foreach (string code in codes)
            {
                Tuple<string, string, PaymentType> master;
                masters.TryGetValue(code, out master);
                // The carry-over is the tax-inclusive sales before from minus the receipts before
                // from. TegataZandaka counts bills received on or before to whose due date is
                // after to. For example, a bill due exactly on to is not counted.
                BEH7400 row = new BEH7400()
                {
                    DataKubun = BEH7400.DataKubunType.Meisai,
                    TokuisakiCode = code,
                    TokuisakiMei1 = master != null ? master.Item1 : null,
                    TokuisakiMei2 = master != null ? master.Item2 : null,
                    KurikoshiZandaka = sales.Where(s => s.Item1 == code && s.Item2 < from).Sum(s => s.Item3 + s.Item4)
                        - receipts.Where(r => r.Item1 == code && r.Item2 < from).Sum(r => r.Item3),
                    TegataZandaka = bills.Where(b => b.Item1 == code && b.Item2 <= to && b.Item3 > to).Sum(b => b.Item4),
                };
                // The period is inclusive at both ends. A receipt's type falls back to the
                // master's collection type, and to Genkin when the code has no master.
                foreach (var receipt in receipts.Where(r => r.Item1 == code && r.Item2 >= from && r.Item2 <= to))
                {
                    Add(row, receipt.Item4 ?? (master != null ? master.Item3 : PaymentType.Genkin), receipt.Item3);
                }
                List<Tuple<string, int, decimal, decimal>> periodSales = sales.Where(s => s.Item1 == code && s.Item2 >= from && s.Item2 <= to).ToList();
                row.Uriagedaka = periodSales.Sum(s => s.Item3);
                row.SyohizeiTo = periodSales.Sum(s => s.Item4);
                Complete(row);
                // The zero-balance check runs after Complete. Skipped customers also do not reach
                // any subtotal or total.
                if (condition.IsZandakaTokuisaki && row.SashihikiZandaka == 0m)
                {
                    continue;
                }
                if (condition.Key1 != KomokuID.None)
                {
                    // Resolve returns the key code at index 0 and its name at index 1.
                    string[] key1 = komoku.Resolve(condition.Key1, komoku.PartnerRow(code));
                    row.Key1Code = key1[0];
                    row.Key1Mei1 = key1[1];
                }
                if (condition.Key2 != KomokuID.None)
                {
                    string[] key2 = komoku.Resolve(condition.Key2, komoku.PartnerRow(code));
                    row.Key2Code = key2[0];
                    row.Key2Mei1 = key2[1];
                }
                details.Add(Tuple.Create(row, periodSales));
            }

            List<BEH7400> rows = new List<BEH7400>();
            // Null keys group as empty strings, and groups sort ordinally. When Key1 and Key2 are
            // None, every row shares one group and keeps the code order, including the reversal.
            // Otherwise that order holds only within each group.
            foreach (var key1 in details.GroupBy(d => d.Item1.Key1Code ?? string.Empty).OrderBy(g => g.Key, StringComparer.Ordinal))
            {
                foreach (var key2 in key1.GroupBy(d => d.Item1.Key2Code ?? string.Empty).OrderBy(g => g.Key, StringComparer.Ordinal))
                {
                    if (condition.Key2 != KomokuID.None)
                    {
                        BEH7400 title = new BEH7400() { DataKubun = BEH7400.DataKubunType.Key2Midashi, Key1Code = key2.First().Item1.Key1Code, Key1Mei1 = key2.First().Item1.Key1Mei1, Key2Code = key2.First().Item1.Key2Code, Key2Mei1 = key2.First().Item1.Key2Mei1 };
                        rows.Add(title);
                    }
                    foreach (var detail in key2)
                    {
                        // The last argument is only the kind given to the per-rate rows that
                        // follow this row.
                        Append(rows, condition, detail.Item1, detail.Item2, BEH7400.DataKubunType.MaisuKei);
                    }
                    if (condition.Key2 != KomokuID.None)
                    {
                        // The Key2 subtotal copies its keys from the group's first row. Its rate
                        // rows cover every sale in the group.
                        Append(rows, condition, Total(BEH7400.DataKubunType.Key2Kei, key2.Select(d => d.Item1), key2.First().Item1), key2.SelectMany(d => d.Item2), BEH7400.DataKubunType.KeigenZeiritsuEigyoKei);
                    }
                }
                if (condition.Key1 != KomokuID.None)
                {
                    Append(rows, condition, Total(BEH7400.DataKubunType.Key1Kei, key1.Select(d => d.Item1), key1.First().Item1), key1.SelectMany(d => d.Item2), BEH7400.DataKubunType.KeigenZeiritsuMaisuKei);
                }
            }
            if (details.Count > 0)
            {
                // The grand total appears only when at least one customer row remains, and it has
                // null keys.
                Append(rows, condition, Total(BEH7400.DataKubunType.DateKei, details.Select(d => d.Item1), null), details.SelectMany(d => d.Item2), BEH7400.DataKubunType.KeigenZeiritsuMaisuGokeiKei);
            }
            result.Target = rows;
            return result;
        }

        /// <summary>行を加え、税率内訳を出すときはその後に売上を税率ごとに分けた行を加えます（税率の高い順、非課税が先）。</summary>
        private static void Append(List<BEH7400> rows, BEH7400Condition condition, BEH7400 row, IEnumerable<Tuple<string, int, decimal, decimal>> periodSales, BEH7400.DataKubunType uchiwakeKubun)
        {
            rows.Add(row);
            if (!condition.IsZeiritsuUchiwake)
            {
                return;
            }
            // The rate is the rounded percentage tax*100/net, and a net of 0 gives rate 0. For
            // example, 1000 and 100 gives 10, and 1000 and 80 gives 8, which is marked Keigen.
            // Math.Round rounds halves to even, so 1000 and 85 gives 8. Sorting treats 0 as 100,
            // which puts it first.
            foreach (var rate in periodSales.GroupBy(s => s.Item3 == 0m ? 0m : Math.Round(s.Item4 * 100m / s.Item3)).OrderByDescending(g => g.Key == 0m ? 100m : g.Key))
            {
                rows.Add(new BEH7400()
                {
                    DataKubun = uchiwakeKubun,
                    Key1Code = row.Key1Code,
                    Key1Mei1 = row.Key1Mei1,
                    Key2Code = row.Key2Code,
                    Key2Mei1 = row.Key2Mei1,
                    TokuisakiCode = row.TokuisakiCode,
                    UriageZeiRitsu = rate.Key,
                    UriageZeiSyubetsu = rate.Key == 8m ? TaxKind.Keigen : TaxKind.Normal,
                    Uriagedaka = rate.Sum(s => s.Item3),
                    SyohizeiTo = rate.Sum(s => s.Item4),
                    ZeikomiUriage = rate.Sum(s => s.Item3 + s.Item4),
                });
            }
        }

        /// <summary>入金を入金種別の欄に加えます（手数料控除はその他の欄です）。</summary>
        private static void Add(BEH7400 row, PaymentType type, decimal amount)
        {
            switch (type)
            {
                case PaymentType.Genkin: row.Genkin += amount; break;
                case PaymentType.Kogite: row.Kogitte += amount; break;
                case PaymentType.Furikomi: row.Furikomi += amount; break;
                case PaymentType.Tegata: row.Tegata += amount; break;
                case PaymentType.Sosai: row.Sosai += amount; break;
                case PaymentType.Nebiki: row.Nebiki += amount; break;
                case PaymentType.Densai: row.Densai += amount; break;
                // Any type not listed, including fee deductions, is added to Sonota.
                default: row.Sonota += amount; break;
            }
        }

        /// <summary>入金合計・未回収残高・税込売上高・差引残高・売上債権を入金と売上から求めます。</summary>
        private static void Complete(BEH7400 row)
        {
            // For example, a carry-over of 600, receipts of 400, net sales of 1000 with tax 100
            // and TegataZandaka of 300 give Mikaisyu 200, Zeikomi 1100, Sashihiki 1300 and
            // UriageSaiken 1600.
            row.NyukinGokei = row.Genkin + row.Kogitte + row.Furikomi + row.Tegata + row.Sosai + row.Nebiki + row.Sonota + row.Densai;
            row.MikaisyuZandaka = row.KurikoshiZandaka - row.NyukinGokei;
            row.ZeikomiUriage = row.Uriagedaka + row.SyohizeiTo;
            row.SashihikiZandaka = row.MikaisyuZandaka + row.ZeikomiUriage;
            row.UriageSaiken = row.SashihikiZandaka + row.TegataZandaka;
        }

        /// <summary>明細の金額を合計した行を作ります（集計キーは見本の行から写します）。</summary>
        private static BEH7400 Total(BEH7400.DataKubunType kubun, IEnumerable<BEH7400> details, BEH7400 sample)
        {
            // Names and TokuisakiCode are not copied. A null sample leaves all keys null, as on
            // the grand total.
            List<BEH7400> list = details.ToList();
            BEH7400 total = new BEH7400()
            {
                DataKubun = kubun,
                Key1Code = sample != null ? sample.Key1Code : null,
                Key1Mei1 = sample != null ? sample.Key1Mei1 : null,
                Key2Code = sample != null ? sample.Key2Code : null,
                Key2Mei1 = sample != null ? sample.Key2Mei1 : null,
                KurikoshiZandaka = list.Sum(d => d.KurikoshiZandaka),
                Genkin = list.Sum(d => d.Genkin),
                Kogitte = list.Sum(d => d.Kogitte),
                Furikomi = list.Sum(d => d.Furikomi),
                Tegata = list.Sum(d => d.Tegata),
                Sosai = list.Sum(d => d.Sosai),
                Nebiki = list.Sum(d => d.Nebiki),
                Sonota = list.Sum(d => d.Sonota),
                Densai = list.Sum(d => d.Densai),
                Uriagedaka = list.Sum(d => d.Uriagedaka),
                SyohizeiTo = list.Sum(d => d.SyohizeiTo),
                TegataZandaka = list.Sum(d => d.TegataZandaka),
            };
            Complete(total);
            return total;
        }
    }
}
