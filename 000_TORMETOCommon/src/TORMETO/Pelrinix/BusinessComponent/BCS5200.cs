/*
 * Builds the supplier settlement list. Each settlement of a payee becomes one row whose period
 * runs from the day after that payee's previous settlement to its own end date, and the purchases
 * and payments falling in that period are summed onto it. CalculateOutput first refuses
 * unsupported keys through PelrinixKomokuResolver and loads payment type and method per payee,
 * along with the set of already-printed statements. It then derives periods and closing days,
 * filters, reads purchase and payment details and computes the amounts. Rows that pass Include get
 * a per-tax-rate breakdown from Uchiwake, and AddTotal appends key-2, key-1 and period totals with
 * their own breakdowns, while IsChosei separates adjustment payments from ordinary ones.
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
    /// 仕入先精算一覧表を作るビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCS5200 : ContextBoundObject
    {
        /// <summary>
        /// Offset past the header columns, used in the purchase read callback to reach the amount
        /// and tax columns.
        /// </summary>
        private const int M = PelrinixDojiGateway.HeaderColumnCount;

        /// <summary>
        /// 条件の精算（締日と精算期間、または精算日の範囲。PelrinixShiharaiSeisan）を支払先・精算日の順に１行ずつ並べます。
        /// 前月残高は精算の繰越残高、支払額は前の精算の翌日から精算日までの支払（手数料控除・値引は支払調整額）、繰越金額は前月残高－支払額（調整額を含む）、
        /// 仕入高は同じ期間の掛買の仕入（税抜・消費税・税込）、差引残高は繰越金額＋税込仕入高です。各行の後に仕入の税率ごとの内訳の行を付け、
        /// 集計２・集計１の計と精算期間計（それぞれ税率ごとの内訳付き）を付けます。集計１・２と出力範囲の項目は支払先とそのマスター（主部門・主担当者を
        /// 精算の部門・担当者として）から求め（求められない項目は断ります）、部門グループを指定すれば主部門がその部門グループに属する支払先だけを出します。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BES5200>> CalculateOutput(BES5200Condition condition)
        {
            // Target starts as an empty list, so each early return hands back an empty report.
            BusinessEntityResult<List<BES5200>> result = new BusinessEntityResult<List<BES5200>>() { Target = new List<BES5200>() };
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(PelrinixKomokuColumns.Shiresaki | PelrinixKomokuColumns.Shiharaisaki
                | PelrinixKomokuColumns.Bumon | PelrinixKomokuColumns.Tantosya);
            // Refuses receives the result and both keys and decides whether the report can be
            // built; on refusal the status is set to Warning.
            if (komoku.Refuses(result, condition, "仕入先精算一覧表", "BCS5200", condition.Key1, condition.Key2))
            {
                // この帳票の印刷が出すのは警告です
                result.Status = BusinessStatus.Warning;
                return result;
            }
            Dictionary<string, PelrinixKomokuRow> payees = new Dictionary<string, PelrinixKomokuRow>();
            // Caches one partner row per payee code: the first request calls PartnerRow and stores
            // the row through the assignment expression, and later requests read it from the
            // dictionary.
            Func<BES5200, PelrinixKomokuRow> rowOf = d => payees.ContainsKey(d.ShiharaisakiCode) ? payees[d.ShiharaisakiCode] : payees[d.ShiharaisakiCode] = komoku.PartnerRow(d.ShiharaisakiCode);
            // With the settlement-period target the period bounds are used, otherwise the
            // settlement-date bounds; either way they filter on the settlement end date, and an
            // empty bound opens that side.
            bool kikan = condition.OutputTarget == OutputTargetRMSJ.SeisanKikan;
            IntDate from = kikan ? condition.SeisanKikanFrom : condition.SeisanbiFrom;
            IntDate to = kikan ? condition.SeisanKikanTo : condition.SeisanbiTo;
            int dateFrom = from.IsEmpty() ? 0 : (int)from;
            int dateTo = to.IsEmpty() ? 99991231 : (int)to;

            // 支払先（名称、支払種別、支払方法）と印刷済みの精算
            Dictionary<string, Tuple<PaymentType, PaymentMethod>> masters = new Dictionary<string, Tuple<PaymentType, PaymentMethod>>();
            using (IDataReader reader = new PelrinixShiresakiGateway().SelectShiharai())
            {
                while (reader.Read())
                {
                    // A null payment type or method falls back to Genkin or Syukin; a payee read
                    // twice keeps its last row.
                    masters[TableGateway.FromDBString(reader, 0)] = Tuple.Create(
                        reader.IsDBNull(3) ? PaymentType.Genkin : (PaymentType)TableGateway.FromDBShort(reader, 3),
                        reader.IsDBNull(4) ? PaymentMethod.Syukin : (PaymentMethod)TableGateway.FromDBShort(reader, 4));
                }
            }
            HashSet<string> printed = new HashSet<string>();
            using (IDataReader reader = new PelrinixShiharaiMeisaisyoGateway().SelectAll())
            {
                while (reader.Read())
                {
                    // Each key joins the payee code and the number in column 1 with a slash,
                    // matching the key built below from a settlement's code and end date.
                    printed.Add(TableGateway.FromDBString(reader, 0) + "/" + TableGateway.FromDBInt(reader, 1));
                }
            }

            // 精算（支払先ごとに精算日の順。前の精算の翌日からが精算期間）
            List<BES5200> details = new List<BES5200>();
            // The order in which the reader returns rows doesn't matter, since the details are
            // re-sorted before periods are derived.
            using (IDataReader reader = new PelrinixShiharaiSeisanGateway().SelectByYoteibi(0, 0))
            {
                while (reader.Read())
                {
                    string code = TableGateway.FromDBString(reader, 0);
                    Tuple<PaymentType, PaymentMethod> master;
                    // Payees missing from the master leave master null and get the same Genkin and
                    // Syukin defaults.
                    masters.TryGetValue(code, out master);
                    details.Add(new BES5200()
                    {
                        DataKubun = BES5200.DataKubunType.MeisaiRow,
                        ShiharaisakiCode = code,
                        ShiharaisakiMei1 = TableGateway.FromDBString(reader, 6) ?? string.Empty,
                        ShiharaisakiMei2 = TableGateway.FromDBString(reader, 7) ?? string.Empty,
                        SeisanKikanSyuryo = new IntDate(TableGateway.FromDBInt(reader, 1)),
                        ShiharaiYoteibi = new IntDate(TableGateway.FromDBInt(reader, 2)),
                        ZengetsuZandaka = reader.GetDecimal(3),
                        ShiharaiSyubetsu = master != null ? master.Item1 : PaymentType.Genkin,
                        ShiharaiHoho = master != null ? master.Item2 : PaymentMethod.Syukin,
                        InsatsuFlg = printed.Contains(code + "/" + TableGateway.FromDBInt(reader, 1)) ? OnOffType.On : OnOffType.Off,
                    });
                }
            }
            // Periods depend on neighbouring settlements. Sorting by payee and end date, and
            // deriving starts before any filter, lets a settlement take its start from a previous
            // one that the date range later drops.
            details = details.OrderBy(d => d.ShiharaisakiCode, StringComparer.Ordinal).ThenBy(d => (int)d.SeisanKikanSyuryo).ToList();
            for (int i = 0; i < details.Count; i++)
            {
                BES5200 row = details[i];
                bool first = i == 0 || details[i - 1].ShiharaisakiCode != row.ShiharaisakiCode;
                // A payee's first settlement gets an empty start, read as 0 later, so its period
                // has no lower bound; each later one starts the day after the previous end.
                row.SeisanKikanKaishi = first ? IntDate.Empty : (IntDate)((DateTime)details[i - 1].SeisanKikanSyuryo).AddDays(1);
                DateTime date = (DateTime)row.SeisanKikanSyuryo;
                // A settlement ending on its month's last day gets closing day 31, e.g. the 30th
                // of a 30-day month gives 31, while the 30th of a 31-day month gives 30.
                row.ShiharaiShimebi = date.Day == DateTime.DaysInMonth(date.Year, date.Month) ? 31 : date.Day;
            }
            details = details.Where(d => (int)d.SeisanKikanSyuryo >= dateFrom && (int)d.SeisanKikanSyuryo <= dateTo).ToList();
            if (kikan && condition.SeisanShimebi != 0)
            {
                // A requested closing day above 31 is clamped to 31 and so selects month-end
                // settlements; 0 disables this filter.
                details = details.Where(d => d.ShiharaiShimebi == Math.Min(condition.SeisanShimebi, 31)).ToList();
            }
            // Ranges are applied first, then the department group, both using the payee's partner
            // row from rowOf.
            details = komoku.ApplyBumonGroup(komoku.ApplyRanges(condition, details, rowOf), rowOf, condition.BumonGroupId, BumonGroupCalcType.TantoBumon);
            if (details.Count == 0)
            {
                return result;
            }

            // 仕入（支払先、仕入日、同時入力伝票、税抜、税額、税率）と支払（支払先、支払日、種別、金額）
            int readFrom = details.Min(d => d.SeisanKikanKaishi.IsEmpty() ? 0 : (int)d.SeisanKikanKaishi);
            int readTo = details.Max(d => (int)d.SeisanKikanSyuryo);
            List<Tuple<string, int, int, decimal, decimal, decimal>> shires = new List<Tuple<string, int, int, decimal, decimal, decimal>>();
            Dictionary<Denku, bool> denkuTarget = new Dictionary<Denku, bool>() { { Denku.KakeKau, true } };
            // Only credit purchases are read.
            PelrinixShireMeisai.Read(new IntDate(readFrom), new IntDate(readTo), denkuTarget, KmkFlg.勘定科目別, (reader, denku, kamoku) =>
            {
                // The rate is tax × 100 / amount, rounded to a whole number with Math.Round's
                // default to-even rounding, e.g. 10,000 and 800 give 8, and 1,234 and 123 give 10;
                // a zero amount gives rate 0.
                decimal kingaku = reader.GetDecimal(M + 37);
                decimal zeigaku = reader.GetDecimal(M + 38);
                // Each tuple holds payee code, purchase date, document number, amount, tax and the
                // derived rate.
                shires.Add(Tuple.Create(TableGateway.FromDBString(reader, 11), TableGateway.FromDBInt(reader, 4), TableGateway.FromDBInt(reader, 0),
                    kingaku, zeigaku, kingaku == 0m ? 0m : Math.Round(zeigaku * 100m / kingaku)));
            });
            List<Tuple<string, int, short, decimal>> shiharais = new List<Tuple<string, int, short, decimal>>();
            // Every distinct PaymentType value is requested, so adjustment types are read along
            // with ordinary payments.
            List<short> syubetsu = Enum.GetValues(typeof(PaymentType)).Cast<PaymentType>().Select(p => (short)p).Distinct().ToList();
            using (IDataReader reader = new PelrinixShiharaiTegataGateway().SelectMeisai(readFrom, readTo, 0, 99991231, syubetsu, new List<short>() { 0, 1 }, true, true))
            {
                while (reader.Read())
                {
                    shiharais.Add(Tuple.Create(TableGateway.FromDBString(reader, 2), TableGateway.FromDBInt(reader, 1), TableGateway.FromDBShort(reader, 3), reader.GetDecimal(5)));
                }
            }

            // 支払先の行と税率ごとの内訳
            List<Tuple<BES5200, List<BES5200>>> rows = new List<Tuple<BES5200, List<BES5200>>>();
            foreach (BES5200 row in details)
            {
                // Both bounds are inclusive; periods of one payee don't overlap because each
                // starts the day after the previous end.
                int start = row.SeisanKikanKaishi.IsEmpty() ? 0 : (int)row.SeisanKikanKaishi;
                int end = (int)row.SeisanKikanSyuryo;
                var ownShires = shires.Where(s => s.Item1 == row.ShiharaisakiCode && s.Item2 >= start && s.Item2 <= end).ToList();
                var ownShiharais = shiharais.Where(s => s.Item1 == row.ShiharaisakiCode && s.Item2 >= start && s.Item2 <= end).ToList();
                // For example, a transfer of 100,000 plus a fee deduction of 440 gives adjustment
                // 440, Shiharaigaku2 100,440 and Shiharaigaku 100,000. With a carried balance of
                // 150,000, KurikoshiKingaku is 49,560, and purchases of 20,000 plus 2,000 tax give
                // ZeikomiShiredaka 22,000 and SashihikiZandaka 71,560.
                row.ShiharaiChoseigaku = ownShiharais.Where(s => IsChosei(s.Item3)).Sum(s => s.Item4);
                row.Shiharaigaku2 = ownShiharais.Sum(s => s.Item4);
                row.Shiharaigaku = row.Shiharaigaku2 - row.ShiharaiChoseigaku;
                row.KurikoshiKingaku = row.ZengetsuZandaka - row.Shiharaigaku2;
                row.Shiredaka = ownShires.Sum(s => s.Item4);
                row.SyohizeiTo = ownShires.Sum(s => s.Item5);
                row.ZeikomiShiredaka = row.Shiredaka + row.SyohizeiTo;
                row.SashihikiZandaka = row.KurikoshiKingaku + row.ZeikomiShiredaka;
                // The document count is the number of distinct document numbers, so several
                // purchase lines on one document count once.
                row.DenpyoMaisu = ownShires.Select(s => s.Item3).Distinct().Count();
                // Keys are resolved from the payee's partner row; a null code or name becomes
                // empty so that grouping and ordinal sorting compare strings.
                string[] key1 = komoku.Resolve(condition.Key1, rowOf(row)), key2 = komoku.Resolve(condition.Key2, rowOf(row));
                row.Key1Code = key1[0] ?? string.Empty;
                row.Key1Mei1 = key1[1] ?? string.Empty;
                row.Key2Code = key2[0] ?? string.Empty;
                row.Key2Mei1 = key2[1] ?? string.Empty;
                // Include runs only after the amounts are known, since it filters on them;
                // excluded rows get no breakdown and stay out of all totals.
                if (!Include(condition, row))
                {
                    continue;
                }
                // Breakdowns group the payee's purchases by derived rate, highest first, e.g. 10
                // before 8.
                List<BES5200> uchiwake = ownShires.GroupBy(s => s.Item6).OrderByDescending(g => g.Key).Select(g => Uchiwake(BES5200.DataKubunType.MeisaiUchiwakeRow, row, g.Key, g.Sum(s => s.Item4), g.Sum(s => s.Item5))).ToList();
                rows.Add(Tuple.Create(row, uchiwake));
            }
            if (rows.Count == 0)
            {
                return result;
            }

            // 集計１・集計２の計と精算期間計
            List<BES5200> target = result.Target;
            // Ordinal sorting by key-1 then key-2 code keeps each group contiguous, and because
            // the sort is stable, payee and end-date order is kept within a group.
            foreach (var key1 in rows.OrderBy(r => r.Item1.Key1Code, StringComparer.Ordinal).ThenBy(r => r.Item1.Key2Code, StringComparer.Ordinal).GroupBy(r => r.Item1.Key1Code))
            {
                foreach (var key2 in key1.GroupBy(r => r.Item1.Key2Code))
                {
                    BES5200 head = key2.First().Item1;
                    // Key-2 headings and totals depend only on whether Key2 is None, and key-1
                    // totals likewise on Key1.
                    if (condition.Key2 != KomokuID.None)
                    {
                        target.Add(new BES5200() { DataKubun = BES5200.DataKubunType.Key2Row, Key1Code = head.Key1Code, Key1Mei1 = head.Key1Mei1, Key2Code = head.Key2Code, Key2Mei1 = head.Key2Mei1 });
                    }
                    foreach (var row in key2)
                    {
                        target.Add(row.Item1);
                        target.AddRange(row.Item2);
                    }
                    if (condition.Key2 != KomokuID.None)
                    {
                        AddTotal(target, BES5200.DataKubunType.Key2GokeiRow, BES5200.DataKubunType.Key2UchiwakeRow, key2.ToList(), head);
                    }
                }
                if (condition.Key1 != KomokuID.None)
                {
                    AddTotal(target, BES5200.DataKubunType.Key1GokeiRow, BES5200.DataKubunType.Key1UchiwakeRow, key1.ToList(), key1.First().Item1);
                }
            }
            // The period total uses a head with empty key codes, and its period bounds are then
            // set to the condition's from and to, which may be empty.
            BES5200 kikanTotal = AddTotal(target, BES5200.DataKubunType.KikanGokeiRow, BES5200.DataKubunType.KikanUchiwakeRow, rows, new BES5200() { Key1Code = string.Empty, Key2Code = string.Empty });
            kikanTotal.SeisanKikanKaishi = from;
            kikanTotal.SeisanKikanSyuryo = to;
            return result;
        }

        /// <summary>計の行と、その税率ごとの内訳の行を足します。</summary>
        private static BES5200 AddTotal(List<BES5200> target, BES5200.DataKubunType kubun, BES5200.DataKubunType uchiwakeKubun, List<Tuple<BES5200, List<BES5200>>> rows, BES5200 head)
        {
            // Every amount column, balances included, is summed over the group's settlement rows;
            // breakdown rows are left out of these sums.
            List<BES5200> details = rows.Select(r => r.Item1).ToList();
            BES5200 total = new BES5200()
            {
                DataKubun = kubun,
                Key1Code = head.Key1Code,
                Key1Mei1 = head.Key1Mei1,
                Key2Code = head.Key2Code,
                Key2Mei1 = head.Key2Mei1,
                ZengetsuZandaka = details.Sum(r => r.ZengetsuZandaka),
                Shiharaigaku = details.Sum(r => r.Shiharaigaku),
                Shiharaigaku2 = details.Sum(r => r.Shiharaigaku2),
                ShiharaiChoseigaku = details.Sum(r => r.ShiharaiChoseigaku),
                KurikoshiKingaku = details.Sum(r => r.KurikoshiKingaku),
                Shiredaka = details.Sum(r => r.Shiredaka),
                SyohizeiTo = details.Sum(r => r.SyohizeiTo),
                ZeikomiShiredaka = details.Sum(r => r.ZeikomiShiredaka),
                SashihikiZandaka = details.Sum(r => r.SashihikiZandaka),
                DenpyoMaisu = details.Sum(r => r.DenpyoMaisu),
            };
            target.Add(total);
            // The breakdowns of all rows in the group are regrouped by rate, highest first, and
            // summed; each gets the total as owner, so it copies the total's keys.
            foreach (var rate in rows.SelectMany(r => r.Item2).GroupBy(u => u.ZeiRitsu).OrderByDescending(g => g.Key))
            {
                target.Add(Uchiwake(uchiwakeKubun, total, rate.Key, rate.Sum(u => u.ShiredakaUchiwake), rate.Sum(u => u.SyohizeiToUchiwake)));
            }
            return total;
        }

        /// <summary>税率ごとの内訳の行（仕入は外税です）</summary>
        private static BES5200 Uchiwake(BES5200.DataKubunType kubun, BES5200 owner, decimal zeiRitsu, decimal shiredaka, decimal zei)
        {
            // Only a rate of exactly 8 is marked Keigen; any other rate, including 0, is Normal,
            // and the tax-included amount is simply purchase plus tax.
            return new BES5200()
            {
                DataKubun = kubun,
                ShiharaisakiCode = owner.ShiharaisakiCode,
                ShiharaisakiMei1 = owner.ShiharaisakiMei1,
                ShiharaisakiMei2 = owner.ShiharaisakiMei2,
                SeisanKikanKaishi = owner.SeisanKikanKaishi,
                SeisanKikanSyuryo = owner.SeisanKikanSyuryo,
                Key1Code = owner.Key1Code,
                Key1Mei1 = owner.Key1Mei1,
                Key2Code = owner.Key2Code,
                Key2Mei1 = owner.Key2Mei1,
                ZeiRitsu = zeiRitsu,
                ShireZeiSyubetsu = zeiRitsu == 8m ? TaxKind.Keigen : TaxKind.Normal,
                ShiredakaUchiwake = shiredaka,
                SyohizeiToUchiwake = zei,
                ZeikomiShiredakaUchiwake = shiredaka + zei,
            };
        }

        /// <summary>税込仕入高の範囲・残高と仕入の有無の指定で、精算を出すかを返します。</summary>
        private static bool Include(BES5200Condition condition, BES5200 row)
        {
            // The range applies only when either bound is non-zero, and a To of 0 leaves the top
            // open, e.g. From 10,000 with To 0 keeps rows of 10,000 or more.
            if ((condition.ZeikomiShiredakaFrom != 0m || condition.ZeikomiShiredakaTo != 0m)
                && (row.ZeikomiShiredaka < condition.ZeikomiShiredakaFrom || (condition.ZeikomiShiredakaTo != 0m && row.ZeikomiShiredaka > condition.ZeikomiShiredakaTo)))
            {
                return false;
            }
            // A zero balance is decided by IsZandakaNashiShiharaisaki alone, even when there are
            // no purchases; a non-zero balance with no purchases is decided by
            // IsZandakaAriShiharaisaki; any other row is kept.
            if (row.SashihikiZandaka == 0m)
            {
                return condition.IsZandakaNashiShiharaisaki;
            }
            if (row.ZeikomiShiredaka == 0m)
            {
                return condition.IsZandakaAriShiharaisaki;
            }
            return true;
        }

        /// <summary>支払の調整（手数料控除・値引）の種別なら true</summary>
        private static bool IsChosei(short syubetsu)
        {
            // Only fee deductions and discounts count as adjustments; their sum is kept out of
            // Shiharaigaku but stays in Shiharaigaku2 and therefore in the carried amount.
            return syubetsu == (short)PaymentType.FeeKoujo || syubetsu == (short)PaymentType.Nebiki;
        }
    }
}
