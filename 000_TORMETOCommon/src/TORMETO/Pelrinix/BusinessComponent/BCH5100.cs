/*
 * Builds the rows and the header of one billing customer's invoice. CalculateOutput first refuses
 * output items that the sales lines cannot fill, then reads the customer and finds its bill by
 * taking the last matching detail row from BCH5200's billing-day list. The bill's start and end
 * dates bound the sales and payment lines read from the ledger gateways. The header takes its
 * carried-over amounts from the bill and its sales totals from those lines. AddSlips, AddSlip and
 * AddKikankei then append slip, tax and period-total rows to one shared list in the order they are
 * called. UpdateSeikyuInfo finds the same bill again for each customer before it records that the
 * invoice was issued.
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
    /// 請求書を作るビジネスコンポーネントです。請求先の請求（締日の請求一覧表 BCH5200 の行：前回請求額・入金・繰越・今回請求額）を
    /// 見出しにし、その請求期間の、請求先にまとめる得意先（納入先）の売上（PelrinixUriage）と入金（PelrinixNyukin）を日付順の明細にして、
    /// 伝票の外税と伝票計、期間計、税率ごとの内訳を付けます。明細分類が納入先なら、売上は納入先ごとに見出しと納入先計で囲みます。
    /// 請求期間の終わりが空なら、請求先の最後の請求です。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCH5100 : ContextBoundObject
    {
        /// <summary>得意先を読みます。ないときは Target が null です。</summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<BEH5100TokuisakiInfo> GetTokuisaki(string tokuisakiCode)
        {
            // Shares ReadTokuisaki with CalculateOutput, so an empty or null code, or an unknown
            // one, gives a result whose Target is null and no error.
            return new BusinessEntityResult<BEH5100TokuisakiInfo>() { Target = ReadTokuisaki(tokuisakiCode) };
        }

        /// <summary>
        /// 請求先の請求の見出しと請求書の行を計算します。請求先がないとき、請求期間に請求がないときは誤りです。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEH5100>> CalculateOutput(BEH5100Condition condition, out BEH5100Header header)
        {
            BusinessEntityResult<List<BEH5100>> result = new BusinessEntityResult<List<BEH5100>>();
            header = null;
            // This check runs before any database read, so a refused condition costs no queries;
            // the second part of the message names the item to untick, and the direct-ship case
            // wins when both flags are set.
            if (condition.IsChokusousaki || condition.SpotYusen)
            {
                // 売上の明細（PelrinixUriage）は直送先もスポット得意先の名称も持ちません。
                string item = condition.IsChokusousaki ? "直送先" : "摘要欄はｽﾎﾟｯﾄ得意先名称を優先";
                result.SetErrorInfo("BCH51002", "請求書は" + (condition.IsChokusousaki ? "直送先" : "スポット得意先名称") + "を出力できません。出力項目の「" + item + "」を外してください。");
                return result;
            }
            BEH5100TokuisakiInfo info = ReadTokuisaki(condition.SeikyusakiCode);
            // The bill is looked up only when the customer exists, so a null bill covers both
            // failures, and the message below tells them apart by whether info is null.
            BEH5200 seikyu = info == null ? null : ReadSeikyu(condition);
            if (seikyu == null)
            {
                result.Status = BusinessStatus.Error;
                result.SetErrorInfo("BCH51001", info == null ? "得意先が登録されていません。" : "請求期間に請求がありません。");
                return result;
            }
            // An empty start means the customer's first bill; 0 lets every line dated 0 or later
            // pass the date < from filter in ReadUriage and ReadNyukin.
            int from = seikyu.SeikyuKikanKaishi == IntDate.Empty ? 0 : (int)seikyu.SeikyuKikanKaishi;
            int to = (int)seikyu.SeikyuKikanSyuryo;
            List<BEH5100> uriage = ReadUriage(info.TokuisakiCode, from, to);
            // When payment slips are not wanted, an empty list stands in, so the Concat and
            // AddSlips calls below need no null checks.
            List<BEH5100> nyukin = condition.IsNyukinDenpyo ? ReadNyukin(info.TokuisakiCode, from, to) : new List<BEH5100>();

            // SashihikiZandaka is the bill's balance (carry-over plus taxed sales), and the
            // billing date is the end of the billing period.
            header = new BEH5100Header()
            {
                H5100SeikyusakiInfo = info,
                ZenkaiSeikyugaku = seikyu.ZenkaiSeikyugaku,
                SashihikiZandaka = seikyu.SeikyuZandaka,
                Seikyubi = seikyu.SeikyuKikanSyuryo,
                PageTotal = 1,
            };
            // The payment total comes from the bill, not from the payment lines read above, so it
            // is filled in even when payment slips are not printed.
            header.H5100NKNInfo.KikanNyukinAll = seikyu.Nyukingaku;
            // Rate 0 here marks the summary of all sales; its slip count is then replaced by the
            // bill's count instead of being derived from the lines.
            header.H5100SYKInfo = Syukei(uriage, 0m);
            header.H5100SYKInfo.KikanUriageDenpyosu = seikyu.DenpyoMaisu;
            // This writes the bill's closing day into the customer object that the header
            // references.
            info.SeikyuShimebi = seikyu.SeikyuShimebi;
            // One summary per distinct rate, highest first; for example, lines at 10, 8 and 0 give
            // three summaries in that order, each built by Syukei from only the lines with that
            // rate. Non-taxable lines carry rate 0.
            header.ZeiritsuBetsuSYKInfoCollection = uriage.Select(u => u.ZeiRitsu).Distinct().OrderByDescending(r => r)
                .Select(r => Syukei(uriage.Where(u => u.ZeiRitsu == r).ToList(), r)).ToList();

            List<BEH5100> rows = new List<BEH5100>();
            // The customer heading is always the first row, ahead of any slip row.
            rows.Add(new BEH5100() { DataKubun = BEH5100.DataKubunType.SeikyusakiHeading, SeikyusakiCode = info.TokuisakiCode, TokuisakiCode = info.TokuisakiCode, TokuisakiMei1 = info.TokuisakiMei1, TokuisakiMei2 = info.TokuisakiMei2 });
            if (condition.MeisaiBunrui == MeisaiBunruiType.Nonyusaki)
            {
                // 納入先別：売上は納入先（請求先自身が先）ごとに見出し・日付順の伝票・納入先計、入金はそのあとです。
                foreach (IGrouping<string, BEH5100> nonyusaki in uriage.GroupBy(u => u.NonyusakiCode).OrderBy(g => g.Key != info.TokuisakiCode).ThenBy(g => g.Key, StringComparer.Ordinal))
                {
                    // Groups are keyed by delivery code. Sorting on Key != customer code puts the
                    // group whose code equals the customer's own first (false sorts before true),
                    // and the rest follow in ordinal code order. The heading and total rows take
                    // their names from the group's first line.
                    BEH5100 first = nonyusaki.First();
                    rows.Add(new BEH5100() { DataKubun = BEH5100.DataKubunType.Nonyusaki, IsNonyusaki = true, NonyusakiCode = first.NonyusakiCode, NonyusakiMei1 = first.NonyusakiMei1, NonyusakiMei2 = first.NonyusakiMei2 });
                    AddSlips(rows, condition, nonyusaki);
                    // The destination total adds only that destination's sales lines, so the tax
                    // rows AddSlip creates are not counted twice.
                    rows.Add(new BEH5100()
                    {
                        DataKubun = BEH5100.DataKubunType.NonyusakiTotal,
                        IsNonyusaki = true,
                        NonyusakiCode = first.NonyusakiCode,
                        NonyusakiMei1 = first.NonyusakiMei1,
                        NonyusakiMei2 = first.NonyusakiMei2,
                        Gokei = nonyusaki.Sum(u => u.Gokei),
                        SotoZeiGokei = nonyusaki.Sum(u => u.SotoZeiGokei),
                    });
                }
                // All payment slips come after the last destination total, in their own date
                // order.
                AddSlips(rows, condition, nyukin);
            }
            else
            {
                // Without grouping, sales and payment lines are merged, so AddSlips interleaves
                // both kinds of slip by date, then by slip type, then by slip number.
                AddSlips(rows, condition, uriage.Concat(nyukin));
            }
            // Period totals are built from the sales lines only; payments do not enter them.
            AddKikankei(rows, header.H5100SYKInfo, uriage);
            // Every row, including the lines taken from the ledger and every generated heading,
            // tax and total row, gets the customer's code here. Any row added after this loop
            // would lack it.
            foreach (BEH5100 row in rows)
            {
                row.SeikyusakiCode = info.TokuisakiCode;
            }
            result.Target = rows;
            return result;
        }

        /// <summary>
        /// 請求書の発行を記録します（請求先ごとに、請求日の記録の回数を 1 増やし、発行日を今日にします。様式名は null なら替えません）。
        /// headers が null なら印刷条件の請求先です。
        /// </summary>
        [TransactionSupport(TransactionMode.Required)]
        public virtual BusinessResult UpdateSeikyuInfo(BEH5100Condition condition, List<BEH5100Header> headers, bool isPrinted, string seikyuYoshiMei)
        {
            BusinessResult result = new BusinessResult();
            // When nothing was printed, an empty successful result is returned and nothing is
            // written.
            if (!isPrinted)
            {
                return result;
            }
            // Without headers, only the customer named in the print condition is recorded.
            IEnumerable<string> codes = headers == null ? new[] { condition.SeikyusakiCode } : headers.Select(h => h.H5100SeikyusakiInfo.TokuisakiCode);
            foreach (string code in codes)
            {
                // A clone keeps the caller's condition unchanged while each customer looks up its
                // own bill for the same period; each lookup rebuilds the full BCH5200 list.
                BEH5100Condition own = condition.Clone();
                own.SeikyusakiCode = code;
                BEH5200 seikyu = ReadSeikyu(own);
                // A customer with no bill in the period is skipped without an error.
                if (seikyu != null)
                {
                    // Records the issue against the bill's end date, with today's date as the
                    // issue date.
                    new PelrinixSeikyusyoGateway().AddHakko(code, (int)seikyu.SeikyuKikanSyuryo, (int)new IntDate(DateTime.Today), seikyuYoshiMei);
                }
            }
            return result;
        }

        #region 読み込み

        /// <summary>得意先（ないときは null）</summary>
        private static BEH5100TokuisakiInfo ReadTokuisaki(string code)
        {
            // No code means no query and a null result.
            if (string.IsNullOrEmpty(code))
            {
                return null;
            }
            // Reuses the label query with no equality or range filters, a single-code list, no
            // billing-customer restriction and a zero billing period; only the first row is read.
            using (IDataReader reader = new PelrinixTokuisakiGateway().SelectForLabel(new List<KeyValuePair<string, object>>(), new List<string[]>(), new List<string> { code }, false, 0, 0))
            {
                if (!reader.Read())
                {
                    return null;
                }
                // Columns 6 and 7 are skipped. Text columns that come back null become empty
                // strings, and the tax-notice setting is always CalcTaxPelrinix.Out.
                return new BEH5100TokuisakiInfo()
                {
                    TokuisakiCode = TableGateway.FromDBString(reader, 0),
                    TokuisakiMei1 = TableGateway.FromDBString(reader, 1) ?? string.Empty,
                    TokuisakiMei2 = TableGateway.FromDBString(reader, 2) ?? string.Empty,
                    Jyusyo1 = TableGateway.FromDBString(reader, 3) ?? string.Empty,
                    Jyusyo2 = TableGateway.FromDBString(reader, 4) ?? string.Empty,
                    YubinBango = TableGateway.FromDBString(reader, 5) ?? string.Empty,
                    SenpoTantosyaMei = TableGateway.FromDBString(reader, 8) ?? string.Empty,
                    SyohizeiTsuchi = CalcTaxPelrinix.Out,
                };
            }
        }

        /// <summary>
        /// 請求先の、請求期間の終わり（空なら最後）までの最後の請求（請求一覧表の得意先の請求日一覧の行）。請求期間の始めより前なら null です。
        /// </summary>
        private static BEH5200 ReadSeikyu(BEH5100Condition condition)
        {
            // Both balance flags are set so that BCH5200's Include keeps bills with a zero balance
            // and bills with no sales; only the upper billing-date bound is given.
            BEH5200Condition ichiran = new BEH5200Condition()
            {
                OutputTarget = OutputTargetTMSJ.Seikyubi,
                SeikyubiTo = condition.SeikyuKikanTo,
                IsZandakaNashiTokuisaki = true,
                IsZandakaAriTokuisaki = true,
            };
            // The list covers every customer, and the last detail row in list order that matches
            // the code is taken; heading and total rows are ignored by the DataKubun check.
            BusinessEntityResult<List<BEH5200>> bills = new BCH5200().CalculateOutput(ichiran);
            BEH5200 seikyu = bills.Target == null ? null : bills.Target.LastOrDefault(r => r.DataKubun == BEH5200.DataKubunType.MeisaiRow && r.TokuisakiCode == condition.SeikyusakiCode);
            // When a period start is given, a bill whose end date falls before that start counts
            // as no bill.
            if (seikyu == null || (condition.SeikyuKikanFrom != IntDate.Empty && (int)seikyu.SeikyuKikanSyuryo < (int)condition.SeikyuKikanFrom))
            {
                return null;
            }
            return seikyu;
        }

        /// <summary>請求先の、請求期間（from の日から to の日まで。from が 0 なら初めから）の売上の行（納入先はその行の得意先）</summary>
        private static List<BEH5100> ReadUriage(string code, int from, int to)
        {
            List<BEH5100> lines = new List<BEH5100>();
            // The gateway is given only the end date; the customer and start-date filters are
            // applied here, row by row, to every ledger line it returns.
            using (IDataReader reader = new PelrinixUriageGateway().SelectLedgerLines(to))
            {
                while (reader.Read())
                {
                    int date = TableGateway.FromDBInt(reader, 2);
                    if (TableGateway.FromDBString(reader, 4) != code || date < from)
                    {
                        continue;
                    }
                    // Tax class 0 puts the tax amount into the outside-tax field and class 1 into
                    // the included-tax field; class 2 forces rate 0. For example, class 0 with
                    // amount 1000 and tax 100 gives Gokei 1000, SotoZeiGokei 100 and UchiZeiGokei
                    // 0. The reduced-rate kind is set from the raw rate column, whatever the
                    // class.
                    short zeiKubun = Convert.ToInt16(reader.GetValue(10));
                    decimal kingaku = reader.GetDecimal(5);
                    decimal zei = reader.GetDecimal(6);
                    lines.Add(new BEH5100()
                    {
                        DataKubun = BEH5100.DataKubunType.Denpyo,
                        DenpyoSyubetsu = BEH5100.DenpyoSyubetsuType.Uriage,
                        Id = TableGateway.FromDBInt(reader, 0),
                        DenpyoNo = TableGateway.FromDBInt(reader, 0),
                        Hizuke = new IntDate(date),
                        IsNonyusaki = true,
                        NonyusakiCode = TableGateway.FromDBString(reader, 3),
                        NonyusakiMei1 = TableGateway.FromDBString(reader, 23) ?? string.Empty,
                        NonyusakiMei2 = TableGateway.FromDBString(reader, 24) ?? string.Empty,
                        SyohinMei = TableGateway.FromDBString(reader, 14) ?? string.Empty,
                        Tekiyo = TableGateway.FromDBString(reader, 12) ?? string.Empty,
                        MasterKubun = (MasterType)Convert.ToInt16(reader.GetValue(19)),
                        Suryo = reader.GetDecimal(8),
                        SuryoKeta = Convert.ToInt16(reader.GetValue(22)),
                        Tanka = reader.GetDecimal(9),
                        Genkin = kingaku,
                        Gokei = kingaku,
                        SotoZeiGokei = zeiKubun == 0 ? zei : 0m,
                        UchiZeiGokei = zeiKubun == 1 ? zei : 0m,
                        ZeiRitsu = zeiKubun == 2 ? 0m : reader.GetDecimal(11),
                        ZeiSyubetsu = reader.GetDecimal(11) == 8m ? TaxKind.Keigen : TaxKind.Normal,
                    });
                }
            }
            return lines;
        }

        /// <summary>請求先の、請求期間の入金の行（入金種別の欄に額を入れます）</summary>
        private static List<BEH5100> ReadNyukin(string code, int from, int to)
        {
            List<BEH5100> lines = new List<BEH5100>();
            using (IDataReader reader = new PelrinixNyukinGateway().SelectLedgerLines(to))
            {
                while (reader.Read())
                {
                    int date = TableGateway.FromDBInt(reader, 2);
                    // Same in-memory filter as ReadUriage: column 4 must equal the customer code,
                    // and the column-2 date must not be before from.
                    if (TableGateway.FromDBString(reader, 4) != code || date < from)
                    {
                        continue;
                    }
                    decimal kingaku = reader.GetDecimal(5);
                    BEH5100 line = new BEH5100()
                    {
                        DataKubun = BEH5100.DataKubunType.Denpyo,
                        DenpyoSyubetsu = BEH5100.DenpyoSyubetsuType.Nyukin,
                        Id = TableGateway.FromDBInt(reader, 0),
                        DenpyoNo = TableGateway.FromDBInt(reader, 0),
                        Hizuke = new IntDate(date),
                        NyukinSyubetu = (PaymentType)Convert.ToInt16(reader.GetValue(6)),
                    };
                    // The amount goes into exactly one payment-type field; any type not listed
                    // here is treated as cash.
                    switch (line.NyukinSyubetu)
                    {
                        case PaymentType.Kogite: line.Kogite = kingaku; break;
                        case PaymentType.Furikomi: line.Furikomi = kingaku; break;
                        case PaymentType.Tegata: line.Tegata = kingaku; break;
                        case PaymentType.Sosai: line.Sosai = kingaku; break;
                        case PaymentType.Nebiki: line.Nebiki = kingaku; break;
                        case PaymentType.Sonota: line.Sonota = kingaku; break;
                        case PaymentType.Densai: line.Densai = kingaku; break;
                        default: line.Genkin = kingaku; break;
                    }
                    lines.Add(line);
                }
            }
            return lines;
        }

        #endregion

        #region 行の組み立て

        /// <summary>行を伝票にまとめ、日付・種別・伝票No の順に加えます。</summary>
        private static void AddSlips(List<BEH5100> rows, BEH5100Condition condition, IEnumerable<BEH5100> lines)
        {
            // Lines are sorted first and then grouped, and GroupBy keeps both the order of first
            // appearance and the order inside each group, so slips come out by date, type and
            // number. The key joins the type number and the slip number, so a sales slip and a
            // payment slip with the same number stay apart.
            foreach (IGrouping<string, BEH5100> slip in lines.OrderBy(r => (int)r.Hizuke).ThenBy(r => r.DenpyoSyubetsu).ThenBy(r => r.DenpyoNo)
                .GroupBy(r => (int)r.DenpyoSyubetsu + ":" + r.DenpyoNo))
            {
                AddSlip(rows, condition, slip.ToList());
            }
        }

        /// <summary>伝票：行ごとの明細（日付・伝票No は最初の行だけ）、外税のある税率ごとの外税、摘要と伝票計</summary>
        private static void AddSlip(List<BEH5100> rows, BEH5100Condition condition, List<BEH5100> lines)
        {
            // A group from AddSlips always has at least one line, so lines[0] exists; only that
            // line prints the date and slip number.
            BEH5100 first = lines[0];
            first.IsHizukeInji = true;
            first.IsDenpyoNoInji = true;
            rows.AddRange(lines);
            // Only lines with outside tax give tax rows, one per rate in order of first
            // appearance; for example, two 10% lines taxed 50 and 30 give one row of 80.
            foreach (IGrouping<decimal, BEH5100> rate in lines.Where(l => l.SotoZeiGokei != 0m).GroupBy(l => l.ZeiRitsu))
            {
                rows.Add(new BEH5100()
                {
                    DataKubun = BEH5100.DataKubunType.Zei,
                    DenpyoSyubetsu = first.DenpyoSyubetsu,
                    Id = first.Id,
                    DenpyoNo = first.DenpyoNo,
                    ZeiRitsu = rate.Key,
                    SotoZeiGokei = rate.Sum(l => l.SotoZeiGokei),
                });
            }
            bool uriage = first.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.Uriage;
            // Sales slips get a total row when either the total-amount or the memo option is on,
            // payment slips only with the memo option; the memo of a sales slip is blanked when
            // the memo option is off.
            if (uriage ? condition.IsUriageDenpyoGokeiKingaku || condition.IsUriageDenpyoTekiyo : condition.IsNyukinDenpyoTekiyo)
            {
                rows.Add(new BEH5100()
                {
                    DataKubun = BEH5100.DataKubunType.DenpyoTotal,
                    DenpyoSyubetsu = first.DenpyoSyubetsu,
                    Id = first.Id,
                    DenpyoNo = first.DenpyoNo,
                    Tekiyo = uriage && !condition.IsUriageDenpyoTekiyo ? string.Empty : first.Tekiyo,
                    Gokei = lines.Sum(l => l.Gokei),
                    SotoZeiGokei = lines.Sum(l => l.SotoZeiGokei),
                });
            }
        }

        /// <summary>期間計（外税・内税・非課税の売上合計、税率ごとの外税、総合計）と税率ごとの内訳</summary>
        private static void AddKikankei(List<BEH5100> rows, BEH5100SYKInfo syk, List<BEH5100> uriage)
        {
            // Lines are split three ways for the period total: outside-tax means a non-zero rate
            // and no included tax, included-tax means any included tax, and non-taxable means rate
            // 0.
            AddKikankeiRow(rows, BEH5100.KikankeiHensyu.外税, uriage.Where(u => u.ZeiRitsu != 0m && u.UchiZeiGokei == 0m).ToList());
            AddKikankeiRow(rows, BEH5100.KikankeiHensyu.内税, uriage.Where(u => u.UchiZeiGokei != 0m).ToList());
            AddKikankeiRow(rows, BEH5100.KikankeiHensyu.非課税, uriage.Where(u => u.ZeiRitsu == 0m).ToList());
            // One outside-tax row per rate, highest first; Gokei and SotoZeiGokei both hold that
            // rate's tax sum.
            foreach (IGrouping<decimal, BEH5100> rate in uriage.Where(u => u.SotoZeiGokei != 0m).GroupBy(u => u.ZeiRitsu).OrderByDescending(g => g.Key))
            {
                rows.Add(new BEH5100() { DataKubun = BEH5100.DataKubunType.KikanZei_Total, KikankeiHensyuType = BEH5100.KikankeiHensyu.外税, ZeiRitsu = rate.Key, Gokei = rate.Sum(u => u.SotoZeiGokei), SotoZeiGokei = rate.Sum(u => u.SotoZeiGokei) });
            }
            // The grand total is always added, even with no sales (it is then 0). It uses the
            // header's taxed total (amounts plus outside tax), not a sum of the rows above.
            rows.Add(new BEH5100() { DataKubun = BEH5100.DataKubunType.Kaisyu_Total, KikankeiHensyuType = BEH5100.KikankeiHensyu.合計, Gokei = syk.KikanUriageZeikomi });
            // With no sales, there is no caption and no rate breakdown.
            if (uriage.Count == 0)
            {
                return;
            }
            rows.Add(new BEH5100() { DataKubun = BEH5100.DataKubunType.ZeiUchiwake_Caption });
            // Per rate, highest first, Gokei excludes the included tax; for example, a line of
            // 1100 carrying 100 included tax counts as 1000. The tax kind is read from the group's
            // first line.
            foreach (IGrouping<decimal, BEH5100> rate in uriage.GroupBy(u => u.ZeiRitsu).OrderByDescending(g => g.Key))
            {
                rows.Add(new BEH5100()
                {
                    DataKubun = BEH5100.DataKubunType.ZeiUchiwake,
                    ZeiRitsu = rate.Key,
                    ZeiSyubetsu = rate.First().ZeiSyubetsu,
                    Gokei = rate.Sum(u => u.Gokei - u.UchiZeiGokei),
                    SotoZeiGokei = rate.Sum(u => u.SotoZeiGokei),
                    UchiZeiGokei = rate.Sum(u => u.UchiZeiGokei),
                });
            }
        }

        /// <summary>期間計の売上合計の行（売上がなければ作りません）</summary>
        private static void AddKikankeiRow(List<BEH5100> rows, short hensyu, List<BEH5100> lines)
        {
            // An empty category adds no row, so the period total shows only the categories that
            // have sales.
            if (lines.Count == 0)
            {
                return;
            }
            decimal gokei = lines.Sum(l => l.Gokei);
            // Only the amount field that matches the category holds the total; the other two stay
            // 0.
            rows.Add(new BEH5100()
            {
                DataKubun = BEH5100.DataKubunType.Kaisyu_Total,
                KikankeiHensyuType = hensyu,
                Gokei = gokei,
                CalcKingakuZeinuki = hensyu == BEH5100.KikankeiHensyu.外税 ? gokei : 0m,
                CalcKingakuZeikomi = hensyu == BEH5100.KikankeiHensyu.内税 ? gokei : 0m,
                CalcKingakuMuzei = hensyu == BEH5100.KikankeiHensyu.非課税 ? gokei : 0m,
                SotoZeiGokei = lines.Sum(l => l.SotoZeiGokei),
            });
        }

        /// <summary>売上の集計（税込＝金額＋外税、外税、内税）</summary>
        private static BEH5100SYKInfo Syukei(List<BEH5100> lines, decimal zeiRitsu)
        {
            // Taxed sales add the outside tax to each amount, for example 1000 + 100 = 1100;
            // included-tax lines already contain their tax in Gokei and are added as they are.
            return new BEH5100SYKInfo()
            {
                ZeiRitsu = zeiRitsu,
                KikanUriageZeikomi = lines.Sum(l => l.Gokei + l.SotoZeiGokei),
                KikanUriageSotozei = lines.Sum(l => l.SotoZeiGokei),
                KikanUriageUchizei = lines.Sum(l => l.UchiZeiGokei),
            };
        }

        #endregion
    }
}
