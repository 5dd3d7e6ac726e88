/*
 * Builds the heading figures and printable rows of a payment statement for one payee over a
 * settlement period. Every public method first calls Period, which reads the payee's settlements,
 * fills in an empty start or end, and returns the opening balance. ReadShires and ReadShiharais
 * then load that payee's purchase lines and payments inside the period, dropping other payees'
 * rows in memory. CalculateOutput merges both lists into slips sorted by date and slip number,
 * expands each slip through AddShireSlip or AddShiharaiSlip, then appends period totals through
 * AddKikankei and an optional per-rate breakdown. GetShiharaisakiHeader sums the same lists, and
 * the two update methods record an issue against the period end.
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
    /// 支払明細書を作るビジネスコンポーネントです。支払先（PelrinixShiresaki）の精算期間の仕入（同時入力伝票の掛買の仕入の行）と
    /// 支払（PelrinixShiharaiTegata の買掛金・未払金の支払）を日付順の明細にし、伝票の外税と伝票計、期間計、税率ごとの内訳を付けます。
    /// 前月残高は精算実績（PelrinixShiharaiSeisan）の繰越残高です。精算期間が空なら、支払先の最後の精算の期間です。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCS5100 : ContextBoundObject
    {
        /// <summary>
        /// Column offset into the purchase reader: detail fields are read at M plus an index, so
        /// they follow the header columns.
        /// </summary>
        private const int M = PelrinixDojiGateway.HeaderColumnCount;
        /// <summary>
        /// Offset past both the header and detail columns; ReadShires reads the inner-tax flag at
        /// N+7.
        /// </summary>
        private const int N = PelrinixDojiGateway.HeaderColumnCount + PelrinixDojiGateway.MeisaiColumnCount;

        /// <summary>支払先を読みます。ないときは Target が null です。</summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<BES5100ShiresakiInfo> GetShiresaki(string shiresakiCode)
        {
            // A missing payee is not flagged as an error here; Target is simply null, whereas the
            // header and output methods set error BCS51001.
            BusinessEntityResult<BES5100ShiresakiInfo> result = new BusinessEntityResult<BES5100ShiresakiInfo>();
            result.Target = ReadShiresaki(shiresakiCode);
            return result;
        }

        /// <summary>
        /// 支払先の見出し（前月残高、期間の支払・仕入の集計、差引残高＝前月残高－期間の支払＋期間の仕入（税込））を計算します。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<BES5100Header> GetShiharaisakiHeader(BES5100Condition condition)
        {
            BusinessEntityResult<BES5100Header> result = new BusinessEntityResult<BES5100Header>();
            BES5100ShiresakiInfo info = ReadShiresaki(condition.ShiharaisakiCode);
            if (info == null)
            {
                result.Status = BusinessStatus.Error;
                result.SetErrorInfo("BCS51001", "支払先が登録されていません。");
                return result;
            }
            int from, to;
            // The header and CalculateOutput use the same period because both resolve it through
            // Period from the same condition.
            decimal zengetsu = Period(condition, out from, out to);
            List<Shire> shires = ReadShires(condition.ShiharaisakiCode, from, to);
            // Payments are always read here, even when IsShiharaiDenpyo is off, so the header
            // totals do not depend on that print option.
            List<Shiharai> shiharais = ReadShiharais(condition.ShiharaisakiCode, from, to);
            BES5100Header header = new BES5100Header() { S5100ShiharaisakiInfo = info, ZengetsuZandaka = zengetsu, PageTotal = 1 };
            header.S5100NYKInfo.KikanShireZeikomi = shires.Sum(s => s.Kingaku + s.SotoZei);
            header.S5100NYKInfo.KikanShireSotozei = shires.Sum(s => s.SotoZei);
            // Slips are counted by distinct DojiId, so a slip with three lines counts once.
            header.S5100NYKInfo.KikanShireDenpyosu = shires.Select(s => s.DojiId).Distinct().Count();
            header.S5100SKNInfo.KikanShiharaiAll = shiharais.Sum(s => s.Kingaku);
            // Adjustment payments (fee deduction, discount) are also included in KikanShiharaiAll;
            // this figure is the subset of that total.
            header.S5100SKNInfo.KikanShiharaiChoseigaku = shiharais.Where(s => IsChosei(s.Syubetsu)).Sum(s => s.Kingaku);
            // Example: opening balance 6000, period payments 4000 and tax-included purchases 3300
            // give 6000 - 4000 + 3300 = 5300.
            header.SashihikiZandaka = zengetsu - header.S5100SKNInfo.KikanShiharaiAll + header.S5100NYKInfo.KikanShireZeikomi;
            result.Target = header;
            return result;
        }

        /// <summary>
        /// 明細書の行を計算します。仕入・支払の伝票を日付・伝票番号の順に並べ（支払伝票は印刷条件で出すときだけ）、仕入伝票には行ごとの明細、
        /// 外税のある税率ごとの外税の行、摘要と伝票計の行を付けます。最後に期間計（外税・内税・非課税の仕入合計、外税・内税の消費税計、支払調整額、
        /// 総合計とその消費税計。合計行の設定で税率別のものは税率ごとの行）と、
        /// 税率ごとの内訳（印刷条件で出すとき）を付けます。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BES5100>> CalculateOutput(BES5100Condition condition)
        {
            BusinessEntityResult<List<BES5100>> result = new BusinessEntityResult<List<BES5100>>() { Target = new List<BES5100>() };
            // The check runs before anything is read, so the result carries only the error info
            // and an empty row list.
            if (condition.SpotYusen)
            {
                // 仕入の明細（同時入力伝票）はスポット仕入先の名称を持ちません。
                result.SetErrorInfo("BCS51002", "支払明細書はスポット仕入先名称を出力できません。出力項目の「摘要欄はｽﾎﾟｯﾄ仕入先名称を優先」を外してください。");
                return result;
            }
            BES5100ShiresakiInfo info = ReadShiresaki(condition.ShiharaisakiCode);
            if (info == null)
            {
                result.Status = BusinessStatus.Error;
                result.SetErrorInfo("BCS51001", "支払先が登録されていません。");
                return result;
            }
            int from, to;
            Period(condition, out from, out to);
            List<Shire> shires = ReadShires(condition.ShiharaisakiCode, from, to);
            // When payment slips are not printed, the list stays empty, so no payment rows and no
            // adjustment total can appear.
            List<Shiharai> shiharais = condition.IsShiharaiDenpyo ? ReadShiharais(condition.ShiharaisakiCode, from, to) : new List<Shiharai>();
            List<BES5100> rows = result.Target;

            // 伝票（仕入は同時入力伝票ごと、支払は伝票番号ごと）を日付・伝票番号の順に
            var slips = shires.GroupBy(s => s.DojiId).Select(g => new { Date = g.First().Shirebi, No = g.First().DenpyoNo, Shire = g.ToList(), Shiharai = (List<Shiharai>)null })
                .Concat(shiharais.GroupBy(s => s.DenpyoNo).Select(g => new { Date = g.First().Shiharaibi, No = g.Key, Shire = (List<Shire>)null, Shiharai = g.ToList() }))
                .OrderBy(s => s.Date).ThenBy(s => s.No);
            // Both groupings project to the same anonymous shape so that Concat can merge them,
            // and exactly one of Shire and Shiharai is non-null, which picks the builder. A
            // purchase slip takes its date and number from its first line. Because OrderBy is
            // stable, a purchase slip with the same date and number as a payment slip stays ahead
            // of it.
            foreach (var slip in slips)
            {
                if (slip.Shire != null)
                {
                    AddShireSlip(rows, condition, info, slip.Shire);
                }
                else
                {
                    AddShiharaiSlip(rows, condition, info, slip.Shiharai);
                }
            }
            // With no slips at all, no totals and no breakdown are added, and the empty list is
            // returned without an error.
            if (rows.Count == 0)
            {
                return result;
            }

            // 期間計（内税の伝票の行は内税の計に。内消費税等は出すときだけ。総合計の下に消費税計）
            List<Shire> soto = shires.Where(s => s.ZeiKubun == BES5100.ZeiKubunType.外税).ToList();
            // Lines are split by Shire.ZeiKubun, so a zero-tax line on an inner-tax slip counts as
            // non-taxable here.
            List<Shire> uchi = shires.Where(s => s.ZeiKubun == BES5100.ZeiKubunType.内税).ToList();
            List<Shire> hikazei = shires.Where(s => s.ZeiKubun == BES5100.ZeiKubunType.非課税).ToList();
            AddKikankei(rows, info, BES5100.KikankeiHensyu.外税仕入合計, condition.HyojijyokenSotozeiShireGokei, soto, s => s.Kingaku);
            if (uchi.Count > 0)
            {
                AddKikankei(rows, info, BES5100.KikankeiHensyu.内税仕入合計, condition.HyojijyokenUchizeiShireGokei, uchi, s => s.Kingaku);
            }
            // The non-taxable total appears only when its amount is non-zero, so zero-amount lines
            // alone produce no row.
            if (hikazei.Sum(s => s.Kingaku) != 0m)
            {
                AddKikankei(rows, info, BES5100.KikankeiHensyu.非課税仕入合計, SyohizeiHyojiHoho.表示しない, hikazei, s => s.Kingaku);
            }
            // The outer-tax rows are added even when there are no outer-tax lines; AddKikankei
            // then writes a single zero row.
            AddKikankei(rows, info, BES5100.KikankeiHensyu.外税消費税計, condition.HyojijyokenSotozeiSyohizeikei, soto, s => s.Zeigaku);
            if (uchi.Count > 0 && condition.IsUchizeiTo)
            {
                AddKikankei(rows, info, BES5100.KikankeiHensyu.内税消費税計, condition.HyojijyokenUchizeiSyohizeikei, uchi, s => s.Zeigaku);
            }
            // This is the same adjustment sum the header shows, but here it is zero whenever
            // payments were not read.
            decimal chosei = shiharais.Where(s => IsChosei(s.Syubetsu)).Sum(s => s.Kingaku);
            if (chosei != 0m)
            {
                rows.Add(new BES5100() { DataKubun = BES5100.DataKubunType.期間計科目, ShiharaisakiCode = info.ShiresakiCode, ShiresakiCode = info.ShiresakiCode, KikankeiHensyuType = BES5100.KikankeiHensyu.支払調整額, Gokei = chosei });
            }
            // The grand total adds SotoZei to each amount, matching the header's
            // KikanShireZeikomi; inner-tax amounts already include their tax.
            AddKikankei(rows, info, BES5100.KikankeiHensyu.総合計, SyohizeiHyojiHoho.表示しない, shires, s => s.Kingaku + s.SotoZei);
            // The tax total under the grand total defaults to the sub-row kind, so it prints as a
            // line below the total even when not split by rate.
            AddKikankei(rows, info, BES5100.KikankeiHensyu.総合計, condition.HyojijyokenSyohizeikei, shires, s => s.Zeigaku, BES5100.DataKubunType.期間計科目内訳行);

            // 税率ごとの内訳
            if (condition.IsZeiUchiwake && shires.Count > 0)
            {
                rows.Add(new BES5100() { DataKubun = BES5100.DataKubunType.ZeiUchiwakeLine, ShiharaisakiCode = info.ShiresakiCode, ShiresakiCode = info.ShiresakiCode });
                rows.Add(new BES5100() { DataKubun = BES5100.DataKubunType.支払内訳行, ShiharaisakiCode = info.ShiresakiCode, ShiresakiCode = info.ShiresakiCode });
                // Two heading rows come first, then one row per rate in descending order. Rate 8
                // is marked as the reduced kind, rate 0 as non-taxable, and any other rate as
                // outer tax, even for inner-tax lines. Gokei is tax-excluded: an inner-tax line of
                // 1080 with 80 tax adds 1000.
                foreach (var rate in shires.GroupBy(s => s.ZeiRitsu).OrderByDescending(g => g.Key))
                {
                    rows.Add(new BES5100()
                    {
                        DataKubun = BES5100.DataKubunType.支払内訳行数値,
                        ShiharaisakiCode = info.ShiresakiCode,
                        ShiresakiCode = info.ShiresakiCode,
                        ZeiRitsu = rate.Key,
                        ZeiSyubetsu = rate.Key == 8m ? TaxKind.Keigen : TaxKind.Normal,
                        ZeiKubun = rate.Key == 0m ? BES5100.ZeiKubunType.非課税 : BES5100.ZeiKubunType.外税,
                        Gokei = rate.Sum(s => s.Kingaku - s.UchiZei),
                        SotoZeiGokei = rate.Sum(s => s.SotoZei),
                        UchiZeiGokei = rate.Sum(s => s.UchiZei),
                    });
                }
            }
            return result;
        }

        /// <summary>
        /// 印刷した支払先の発行を記録します（支払先ごとに、精算期間の終わりの記録の回数を 1 増やし、発行日を今日にします）。
        /// </summary>
        [TransactionSupport(TransactionMode.Required)]
        public virtual BusinessResult UpdateShiharaiInfo(BES5100Condition condition, List<BES5100Header> headers, BES5100PrintProp printProp, bool isPrinted)
        {
            BusinessResult result = new BusinessResult();
            // Nothing is recorded when the statements were not printed.
            if (!isPrinted)
            {
                return result;
            }
            int from, to;
            foreach (BES5100Header header in headers)
            {
                // Each payee gets a cloned condition so that setting its code does not change the
                // caller's object, and its own default period is resolved for it.
                BES5100Condition own = (BES5100Condition)condition.CloneBySerializer();
                own.ShiharaisakiCode = header.S5100ShiharaisakiInfo.ShiresakiCode;
                Period(own, out from, out to);
                // The issue is recorded against the period end, with today as a yyyyMMdd integer
                // and no form name; UpdateSmbr passes a name instead.
                new PelrinixShiharaiMeisaisyoGateway().AddHakko(own.ShiharaisakiCode, to, (int)new IntDate(DateTime.Today), null);
            }
            return result;
        }

        /// <summary>
        /// 印刷条件の支払先の、精算期間の明細書を出した様式を記録します（発行の回数も 1 増やします）。
        /// </summary>
        [TransactionSupport(TransactionMode.Required)]
        public virtual BusinessResult UpdateSmbr(BES5100Condition condition, BES5100PrintProp printProp, string meisaisyoYoshiMei)
        {
            int from, to;
            Period(condition, out from, out to);
            // A null form name is stored as an empty string.
            new PelrinixShiharaiMeisaisyoGateway().AddHakko(condition.ShiharaisakiCode, to, (int)new IntDate(DateTime.Today), meisaisyoYoshiMei ?? string.Empty);
            return new BusinessResult();
        }

        #region 行の組み立て

        /// <summary>仕入伝票：行ごとの明細、外税のある税率ごとの外税、摘要と伝票計</summary>
        private static void AddShireSlip(List<BES5100> rows, BES5100Condition condition, BES5100ShiresakiInfo info, List<Shire> lines)
        {
            Shire first = lines[0];
            // One detail row per line; the date and slip number are flagged to print only on the
            // first row of the slip.
            for (int i = 0; i < lines.Count; i++)
            {
                Shire line = lines[i];
                rows.Add(new BES5100()
                {
                    DataKubun = BES5100.DataKubunType.明細情報,
                    DenpyoSyubetsu = BES5100.DenpyoSyubetsuType.現金預金出納帳伝票,
                    Id = line.DojiId,
                    ShiharaisakiCode = info.ShiresakiCode,
                    ShiresakiCode = info.ShiresakiCode,
                    ShiresakiMei1 = info.ShiresakiMei1,
                    ShiresakiMei2 = info.ShiresakiMei2,
                    Hizuke = new IntDate(line.Shirebi),
                    IsHizukeInji = i == 0,
                    DenpyoNo = line.DenpyoNo,
                    IsDenpyoNoInji = i == 0,
                    MasterKubun = MasterType.なし,
                    SyohinMei = line.SyohinMei,
                    Suryo = line.Suryo,
                    SuryoKeta = line.SuryoKeta,
                    TaniKubun = line.SuryoKeta > 0 ? PkbnType.本支区分 : PkbnType.None,
                    Tanka = line.Tanka,
                    TankaKeta = line.TankaKeta,
                    Genkin = line.Kingaku,
                    Gokei = line.Kingaku,
                    ZeiRitsu = line.ZeiRitsu,
                    ZeiSyubetsu = line.ZeiRitsu == 8m ? TaxKind.Keigen : TaxKind.Normal,
                    ZeiKubun = line.ZeiKubun,
                    SotoZeiGokei = line.SotoZei,
                    UchiZeiGokei = line.UchiZei,
                });
            }
            // One tax row per rate among lines with outer tax; inner-tax and non-taxable lines
            // have SotoZei of zero and add no row. Example: lines at 10% and 8% give a 10 row and
            // then an 8 row.
            foreach (var rate in lines.Where(l => l.SotoZei != 0m).GroupBy(l => l.ZeiRitsu).OrderByDescending(g => g.Key))
            {
                rows.Add(new BES5100()
                {
                    DataKubun = BES5100.DataKubunType.内訳行,
                    DenpyoSyubetsu = BES5100.DenpyoSyubetsuType.現金預金出納帳伝票,
                    Id = first.DojiId,
                    ShiharaisakiCode = info.ShiresakiCode,
                    ShiresakiCode = info.ShiresakiCode,
                    ZeiRitsu = rate.Key,
                    ZeiSyubetsu = rate.Key == 8m ? TaxKind.Keigen : TaxKind.Normal,
                    Gokei = rate.Sum(l => l.Kingaku),
                    SotoZeiGokei = rate.Sum(l => l.SotoZei),
                });
            }
            // The memo is taken from the first line only, and only when the memo option is on.
            string tekiyo = condition.IsShireDenpyoTekiyo ? first.Tekiyo : string.Empty;
            // The closing row is added when slip totals are wanted or a memo exists, and it always
            // carries the totals.
            if (condition.IsShireDenpyoGokeiKingaku || !string.IsNullOrEmpty(tekiyo))
            {
                rows.Add(new BES5100()
                {
                    DataKubun = BES5100.DataKubunType.受領書,
                    DenpyoSyubetsu = BES5100.DenpyoSyubetsuType.現金預金出納帳伝票,
                    Id = first.DojiId,
                    ShiharaisakiCode = info.ShiresakiCode,
                    ShiresakiCode = info.ShiresakiCode,
                    Tekiyo = tekiyo,
                    Gokei = lines.Sum(l => l.Kingaku),
                    SotoZeiGokei = lines.Sum(l => l.SotoZei),
                    SyohizeiGokei = lines.Sum(l => l.SotoZei),
                });
            }
        }

        /// <summary>支払伝票：支払の行（種別と金額）と、摘要の行（摘要を出すとき）</summary>
        private static void AddShiharaiSlip(List<BES5100> rows, BES5100Condition condition, BES5100ShiresakiInfo info, List<Shiharai> lines)
        {
            // Adjustment types go to the adjustment column and all other types to the payment
            // amount; a due date is set only for Tegata payments.
            for (int i = 0; i < lines.Count; i++)
            {
                Shiharai line = lines[i];
                rows.Add(new BES5100()
                {
                    DataKubun = BES5100.DataKubunType.明細情報,
                    DenpyoSyubetsu = BES5100.DenpyoSyubetsuType.伝票番号,
                    Id = line.DenpyoNo,
                    ShiharaisakiCode = info.ShiresakiCode,
                    ShiresakiCode = info.ShiresakiCode,
                    ShiresakiMei1 = info.ShiresakiMei1,
                    ShiresakiMei2 = info.ShiresakiMei2,
                    Hizuke = new IntDate(line.Shiharaibi),
                    IsHizukeInji = i == 0,
                    DenpyoNo = line.DenpyoNo,
                    IsDenpyoNoInji = i == 0,
                    MasterKubun = MasterType.なし,
                    ShiharaiSyubetu = (PaymentType)line.Syubetsu,
                    ShiharaiKingaku = IsChosei(line.Syubetsu) ? 0m : line.Kingaku,
                    ShiharaiChoseigaku = IsChosei(line.Syubetsu) ? line.Kingaku : 0m,
                    TegataKijitsu = line.Syubetsu == (short)PaymentType.Tegata ? new IntDate(line.Kijitsu) : IntDate.Empty,
                });
            }
            // The memo is the first non-empty one among the slip's lines, or null when there is
            // none.
            string tekiyo = lines.Select(l => l.Tekiyo).FirstOrDefault(t => !string.IsNullOrEmpty(t));
            if (condition.IsShiharaiDenpyoTekiyo && !string.IsNullOrEmpty(tekiyo))
            {
                rows.Add(new BES5100()
                {
                    DataKubun = BES5100.DataKubunType.受領書,
                    DenpyoSyubetsu = BES5100.DenpyoSyubetsuType.伝票番号,
                    Id = lines[0].DenpyoNo,
                    ShiharaisakiCode = info.ShiresakiCode,
                    ShiresakiCode = info.ShiresakiCode,
                    Tekiyo = tekiyo,
                });
            }
        }

        /// <summary>
        /// 期間計の行（額は行の amount の計）。表示方法が税率別で行があれば、税率ごとの行（期間計科目内訳行）にします。
        /// </summary>
        private static void AddKikankei(List<BES5100> rows, BES5100ShiresakiInfo info, int hensyu, SyohizeiHyojiHoho hoho, List<Shire> lines, Func<Shire, decimal> amount,
            BES5100.DataKubunType kubun = BES5100.DataKubunType.期間計科目)
        {
            // Rows are split by rate only for Aを表示 with at least one line; otherwise every line is
            // keyed under 0 and forms a single group.
            bool zeiritsuBetsu = hoho == SyohizeiHyojiHoho.Aを表示 && lines.Count > 0;
            // When lines is empty, DefaultIfEmpty yields one null group, so a zero row is still
            // written. SyohizeiGokei always sums Zeigaku, whatever the amount selector is.
            // Example: lines at 10 and 8 with Aを表示 give two sub rows, 10 first; otherwise one row
            // of the given kind with rate 0.
            foreach (var rate in lines.GroupBy(l => zeiritsuBetsu ? l.ZeiRitsu : 0m).OrderByDescending(g => g.Key).DefaultIfEmpty())
            {
                rows.Add(new BES5100()
                {
                    DataKubun = zeiritsuBetsu ? BES5100.DataKubunType.期間計科目内訳行 : kubun,
                    ShiharaisakiCode = info.ShiresakiCode,
                    ShiresakiCode = info.ShiresakiCode,
                    KikankeiHensyuType = hensyu,
                    ZeiRitsu = rate == null ? 0m : rate.Key,
                    Gokei = rate == null ? 0m : rate.Sum(amount),
                    SyohizeiGokei = rate == null ? 0m : rate.Sum(l => l.Zeigaku),
                });
            }
        }

        #endregion

        #region 読み込み

        /// <summary>支払の調整（手数料控除・値引）の種別なら true</summary>
        private static bool IsChosei(short syubetsu)
        {
            // Used both to split payment amounts in the rows and to sum the adjustment totals.
            return syubetsu == (short)PaymentType.FeeKoujo || syubetsu == (short)PaymentType.Nebiki;
        }

        /// <summary>支払先（ないときは null）</summary>
        private static BES5100ShiresakiInfo ReadShiresaki(string code)
        {
            // A null or empty code returns null without a query.
            if (string.IsNullOrEmpty(code))
            {
                return null;
            }
            using (IDataReader reader = new PelrinixShiresakiGateway().SelectMeisaisyo(code))
            {
                // Only the first row returned for the code is used.
                if (!reader.Read())
                {
                    return null;
                }
                return new BES5100ShiresakiInfo()
                {
                    ShiresakiCode = TableGateway.FromDBString(reader, 0),
                    ShiresakiMei1 = TableGateway.FromDBString(reader, 1) ?? string.Empty,
                    ShiresakiMei2 = TableGateway.FromDBString(reader, 2) ?? string.Empty,
                    Jyusyo1 = TableGateway.FromDBString(reader, 3) ?? string.Empty,
                    Jyusyo2 = TableGateway.FromDBString(reader, 4) ?? string.Empty,
                    ShiresakiYubinBango = TableGateway.FromDBString(reader, 5) ?? string.Empty,
                    ShiharaiShimebi = reader.IsDBNull(6) ? (short)0 : TableGateway.FromDBShort(reader, 6),
                    SenpoTantosyaMei = TableGateway.FromDBString(reader, 7) ?? string.Empty,
                    SyohizeiTsuchi = CalcTaxKan.Tsuchi,
                };
            }
        }

        /// <summary>
        /// 精算期間（yyyyMMdd）を決め、前月残高を返します。印刷条件の期間が空なら、支払先の最後の精算の期間（前の精算の翌日から）です。
        /// 前月残高は、期間の終わりの精算の繰越残高、なければ期間の前の最後の精算の残高（繰越残高＋仕入－支払）です。
        /// </summary>
        private static decimal Period(BES5100Condition condition, out int from, out int to)
        {
            // 精算（精算期間の終わり、繰越残高、締切期間の仕入、支払金額）
            List<Tuple<int, decimal, decimal, decimal>> seisans = new List<Tuple<int, decimal, decimal, decimal>>();
            // All settlement rows are read and filtered to the payee in memory. The tuple holds
            // the period end, carried-over balance, purchases and payment amount.
            using (IDataReader reader = new PelrinixShiharaiSeisanGateway().SelectByYoteibi(0, 0))
            {
                while (reader.Read())
                {
                    if (TableGateway.FromDBString(reader, 0) == condition.ShiharaisakiCode)
                    {
                        seisans.Add(Tuple.Create(TableGateway.FromDBInt(reader, 1), reader.GetDecimal(3), reader.GetDecimal(4), reader.GetDecimal(5)));
                    }
                }
            }
            // The list must be sorted by period end for the last-before and first-equal lookups
            // below.
            seisans = seisans.OrderBy(s => s.Item1).ToList();
            to = (int)condition.SeisanKikanTo;
            if (to == 0)
            {
                // An empty end becomes the latest settlement's end, or 99991231 when the payee has
                // none.
                to = seisans.Count > 0 ? seisans[seisans.Count - 1].Item1 : 99991231;
            }
            int end = to;
            from = (int)condition.SeisanKikanFrom;
            if (from == 0)
            {
                // An empty start becomes the day after the last settlement that ends before the
                // period end, or 0 when there is none.
                var previous = seisans.LastOrDefault(s => s.Item1 < end);
                from = previous != null ? (int)new IntDate(previous.Item1).AddDays(1) : 0;
            }
            int start = from;
            // A settlement ending exactly on the period end supplies the balance directly.
            var own = seisans.FirstOrDefault(s => s.Item1 == end);
            if (own != null)
            {
                return own.Item2;
            }
            var before = seisans.LastOrDefault(s => s.Item1 < start);
            // Otherwise the balance is rolled forward from the last settlement before the start,
            // for example 5000 + 3000 - 2000 = 6000; with none it is 0.
            return before != null ? before.Item2 + before.Item3 - before.Item4 : 0m;
        }

        /// <summary>支払先の、仕入日が期間内の掛買の仕入の行</summary>
        private static List<Shire> ReadShires(string code, int from, int to)
        {
            List<Shire> shires = new List<Shire>();
            // Only the KakeKau slip kind is requested.
            Dictionary<Denku, bool> denkuTarget = new Dictionary<Denku, bool>() { { Denku.KakeKau, true } };
            PelrinixShireMeisai.Read(new IntDate(from), new IntDate(to), denkuTarget, KmkFlg.勘定科目別, (reader, denku, kamoku) =>
            {
                // The callback receives every payee's lines, and those of other payees are
                // skipped.
                if (TableGateway.FromDBString(reader, 11) != code)
                {
                    return;
                }
                // Amount and tax come from the detail columns, located through the M offset.
                decimal kingaku = reader.GetDecimal(M + 37);
                decimal zeigaku = reader.GetDecimal(M + 38);
                shires.Add(new Shire()
                {
                    DojiId = TableGateway.FromDBInt(reader, 0),
                    DenpyoNo = TableGateway.FromDBInt(reader, 6),
                    Shirebi = TableGateway.FromDBInt(reader, 4),
                    Tekiyo = TableGateway.FromDBString(reader, 21) ?? string.Empty,
                    SyohinMei = TableGateway.FromDBString(reader, M + 5) ?? string.Empty,
                    SuryoKeta = TableGateway.FromDBShort(reader, M + 11),
                    TankaKeta = TableGateway.FromDBShort(reader, M + 12),
                    Suryo = reader.GetDecimal(M + 32),
                    Tanka = reader.GetDecimal(M + 36),
                    Kingaku = kingaku,
                    Zeigaku = zeigaku,
                    // 内税の伝票（見出しの消費税通知が内税）の金額は税を含みます
                    Uchizei = TableGateway.FromDBShort(reader, N + 7) == (short)CalcTaxPelrinix.Int,
                });
            });
            return shires;
        }

        /// <summary>支払先の、支払日が期間内の買掛金・未払金の支払（振替伝票を含みます）</summary>
        private static List<Shiharai> ReadShiharais(string code, int from, int to)
        {
            List<Shiharai> shiharais = new List<Shiharai>();
            // Every PaymentType value is requested as a short; Distinct drops enum members that
            // share a value.
            List<short> syubetsu = Enum.GetValues(typeof(PaymentType)).Cast<PaymentType>().Select(p => (short)p).Distinct().ToList();
            using (IDataReader reader = new PelrinixShiharaiTegataGateway().SelectMeisai(from, to, 0, 99991231, syubetsu, new List<short>() { 0, 1 }, true, true))
            {
                while (reader.Read())
                {
                    // Other payees' payments are skipped here rather than in the query.
                    if (TableGateway.FromDBString(reader, 2) != code)
                    {
                        continue;
                    }
                    shiharais.Add(new Shiharai()
                    {
                        DenpyoNo = TableGateway.FromDBInt(reader, 0),
                        Shiharaibi = TableGateway.FromDBInt(reader, 1),
                        Syubetsu = TableGateway.FromDBShort(reader, 3),
                        Kijitsu = TableGateway.FromDBInt(reader, 4),
                        Kingaku = reader.GetDecimal(5),
                        Tekiyo = TableGateway.FromDBString(reader, 7) ?? string.Empty,
                    });
                }
            }
            return shiharais;
        }

        /// <summary>仕入の行</summary>
        private class Shire
        {
            /// <summary>
            /// Lines that share DojiId form one slip, both when grouping rows and when counting
            /// slips in the header.
            /// </summary>
            public int DojiId;
            public int DenpyoNo;
            public int Shirebi;
            public string Tekiyo;
            public string SyohinMei;
            public short SuryoKeta;
            public short TankaKeta;
            public decimal Suryo;
            public decimal Tanka;
            public decimal Kingaku;
            public decimal Zeigaku;
            /// <summary>
            /// Decides whether Zeigaku is reported as SotoZei or as UchiZei; exactly one of the two
            /// is non-zero for a taxed line.
            /// </summary>
            public bool Uchizei;

            /// <summary>税の区分（税額がなければ非課税、内税の伝票なら内税、ほかは外税）</summary>
            public BES5100.ZeiKubunType ZeiKubun
            {
                // Zero tax wins over the inner-tax flag, so a zero-tax line on an inner-tax slip
                // is non-taxable.
                get { return this.Zeigaku == 0m ? BES5100.ZeiKubunType.非課税 : this.Uchizei ? BES5100.ZeiKubunType.内税 : BES5100.ZeiKubunType.外税; }
            }

            /// <summary>外税の額（金額に足す税）</summary>
            public decimal SotoZei
            {
                get { return this.Uchizei ? 0m : this.Zeigaku; }
            }

            /// <summary>内税の額（金額に含まれる税）</summary>
            public decimal UchiZei
            {
                get { return this.Uchizei ? this.Zeigaku : 0m; }
            }

            /// <summary>税率（%。税額の、税抜の金額に対する割合）</summary>
            public decimal ZeiRitsu
            {
                // The rate is rounded to a whole percent. Example: outer tax, amount 1000 and tax
                // 100 give 10; inner tax, amount 1080 and tax 80 give 80*100/1000 = 8; an amount
                // of 0 gives 0.
                get { return this.Kingaku == 0m ? 0m : Math.Round(this.Zeigaku * 100m / (this.Kingaku - this.UchiZei)); }
            }
        }

        /// <summary>支払の行</summary>
        private class Shiharai
        {
            public int DenpyoNo;
            public int Shiharaibi;
            /// <summary>
            /// A PaymentType value stored as a short, tested by IsChosei and compared with Tegata.
            /// </summary>
            public short Syubetsu;
            public int Kijitsu;
            public decimal Kingaku;
            public string Tekiyo;
        }

        #endregion
    }
}
