/*
 * Produces the accounts payable or accrued expenses ledger. CalculateOutput reads every purchase
 * line and payment up to the end date for the chosen account, picks the payees in scope and passes
 * each one's own entries to CreateShiharaisakiRows. That method computes the carryover from
 * entries before the start date, then walks slips and payments in date order, updating one running
 * balance that CreateSlipRows changes by reference. FindRms looks up a supplier's names and
 * effective payee. ShiharaiKeshikomi writes the paid flag back for ledger detail rows, keyed by
 * the slip id and line number those rows carry.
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
    /// 買掛金・未払金元帳（支払先ごとの繰越残高、期間の仕入伝票と支払、消費税の計、期間合計と残高、税率ごとの内訳）を作るビジネスコンポーネントです。
    /// 仕入は同時入力伝票（PelrinixDoji・PelrinixDojiMeisai）の仕入の明細（科目が仕入なら買掛金、仕入以外なら未払金）、
    /// 支払は PelrinixShiharaiTegata の同じ科目の支払です。仕入先に支払先があれば、その支払先の元帳に入ります。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCS7300 : ContextBoundObject
    {
        /// <summary>税率が軽減税率（％）</summary>
        private const decimal KeigenZeiRitsu = 8m;

        /// <summary>
        /// 支払先ごとに、繰越残高（期間の前の掛の仕入（税込）－支払）、期間の仕入伝票（品名明細なら明細・消費税・伝票計の行、伝票明細なら伝票の行）と
        /// 支払を日付の順に（入荷先別なら入荷先ごとに見出しと計を付けて）、そのあと消費税の計、期間合計と税率ごとの内訳の行を返します。
        /// 残高は掛の伝票と支払で動きます（現金・カード・その他の伝票は条件で選んだときに出し、残高には入れません）。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BES7300>> CalculateOutput(BES7300Condition condition)
        {
            // Spot-supplier output is refused before any query runs; the result has an empty row
            // list plus the error info.
            if (condition.IsSpot)
            {
                // スポット仕入先の名称を持つ表はありません。
                BusinessEntityResult<List<BES7300>> refused = new BusinessEntityResult<List<BES7300>>() { Target = new List<BES7300>() };
                refused.SetErrorInfo("BCS73002", (condition.Kamoku == FlId.Miharai ? "未払金元帳" : "買掛金元帳") + "はスポット仕入先名称を出力できません。出力項目の「摘要欄はｽﾎﾟｯﾄ仕入先名称を優先」を外してください。");
                return refused;
            }
            // An empty start date becomes 0, so every entry is in the period and the carryover is
            // 0. An empty end date becomes 99991231, so nothing is cut off at the end.
            int from = condition.CalcDateFrom.IsEmpty() ? 0 : (int)condition.CalcDateFrom;
            int to = condition.CalcDateTo.IsEmpty() ? 99991231 : (int)condition.CalcDateTo;
            // The account is 1 for accrued expenses and 0 for accounts payable; both the purchase
            // and the payment queries use it, so a ledger never mixes the two.
            short kamoku = (short)(condition.Kamoku == FlId.Miharai ? 1 : 0);

            List<ShireLine> shires = new List<ShireLine>();
            // Lines are read only up to the end date, not from the start date, because lines
            // before the start date feed the carryover balance.
            using (IDataReader reader = new PelrinixDojiGateway().SelectS7300Lines(to, kamoku))
            {
                while (reader.Read())
                {
                    int denku;
                    // A slip type that does not parse as a number becomes 0, which the balance
                    // code handles the same as a slip of type 0.
                    ShireLine line = new ShireLine()
                    {
                        DojiId = reader.GetInt32(0),
                        DenpyoNo = TableGateway.FromDBInt(reader, 1),
                        Hizuke = TableGateway.FromDBInt(reader, 2),
                        ShiresakiCode = TableGateway.FromDBString(reader, 3) ?? string.Empty,
                        ShiharaisakiCode = TableGateway.FromDBString(reader, 4) ?? string.Empty,
                        Denku = (short)(int.TryParse(TableGateway.FromDBString(reader, 5), out denku) ? denku : 0),
                        DenpyoTekiyo = TableGateway.FromDBString(reader, 6) ?? string.Empty,
                        Gyo = TableGateway.FromDBShort(reader, 7),
                        MasterKubun = TableGateway.FromDBShort(reader, 8),
                        SyohinMei = TableGateway.FromDBString(reader, 9) ?? string.Empty,
                        SyohinMei2 = TableGateway.FromDBString(reader, 10) ?? string.Empty,
                        Kikaku = TableGateway.FromDBString(reader, 11) ?? string.Empty,
                        Color = TableGateway.FromDBString(reader, 12) ?? string.Empty,
                        Size = TableGateway.FromDBString(reader, 13) ?? string.Empty,
                        SuryoKeta = TableGateway.FromDBShort(reader, 14),
                        TankaKeta = TableGateway.FromDBShort(reader, 15),
                        Irisu = ToDecimal(reader, 16),
                        Hakosu = ToDecimal(reader, 17),
                        Suryo = ToDecimal(reader, 18),
                        Tani = TableGateway.FromDBString(reader, 19) ?? string.Empty,
                        Tanka = ToDecimal(reader, 20),
                        Kingaku = ToDecimal(reader, 21),
                        Zeigaku = ToDecimal(reader, 22),
                        Biko = TableGateway.FromDBString(reader, 23) ?? string.Empty,
                        ShiresakiMei1 = TableGateway.FromDBString(reader, 24) ?? string.Empty,
                        ShiresakiMei2 = TableGateway.FromDBString(reader, 25) ?? string.Empty,
                        ShiharaiSumi = TableGateway.FromDBShort(reader, 26) == 1,
                    };
                    // Cash, card and other slips are dropped here unless selected; every other
                    // slip type is always kept.
                    if (IsSelectedDenku(condition, line.Denku))
                    {
                        shires.Add(line);
                    }
                }
            }
            List<ShiharaiLine> shiharais = new List<ShiharaiLine>();
            // Every distinct PaymentType value is passed, so payments of all kinds are read.
            List<short> syubetsu = Enum.GetValues(typeof(PaymentType)).Cast<PaymentType>().Select(p => (short)p).Distinct().ToList();
            using (IDataReader reader = new PelrinixShiharaiTegataGateway().SelectMeisai(0, to, 0, 99991231, syubetsu, new List<short>() { kamoku }, true, true))
            {
                while (reader.Read())
                {
                    shiharais.Add(new ShiharaiLine()
                    {
                        DenpyoNo = TableGateway.FromDBInt(reader, 0),
                        Hizuke = TableGateway.FromDBInt(reader, 1),
                        ShiharaisakiCode = TableGateway.FromDBString(reader, 2) ?? string.Empty,
                        Syubetsu = SknSyubetsu(TableGateway.FromDBShort(reader, 3)),
                        Kijitsu = TableGateway.FromDBInt(reader, 4),
                        Kingaku = reader.GetDecimal(5),
                        Number = TableGateway.FromDBString(reader, 6) ?? string.Empty,
                        Tekiyo = TableGateway.FromDBString(reader, 7) ?? string.Empty,
                    });
                }
            }

            // 支払先の名前（支払先自身の仕入先の名前）
            Dictionary<string, Tuple<string, string>> names = new Dictionary<string, Tuple<string, string>>();
            using (IDataReader reader = new PelrinixMasterGateway("PelrinixShiresaki", new[] { "ShiresakiCode", "ShiresakiMei1", "ShiresakiMei2" }, new[] { "ShiresakiCode" }).Select())
            {
                while (reader.Read())
                {
                    // A code that appears more than once keeps the names of the last row read.
                    names[TableGateway.FromDBString(reader, 0)] = Tuple.Create(TableGateway.FromDBString(reader, 1) ?? string.Empty, TableGateway.FromDBString(reader, 2) ?? string.Empty);
                }
            }

            List<BES7300> rows = new List<BES7300>();
            // 支払先コードは画面に出している支払先（前／次支払先の起点）です。支払先で照会するモードを画面の支払先欄で計算するときだけ、その支払先を出します。
            string shiharaisakiCode = condition.SelectMode == BES7300.SelectModeType.Torihikisaki && condition.ExecDisplay == BES7300.ExecDisplayType.Hosei ? condition.ShiharaisakiCode : null;
            // With a single payee from the screen, `selected` stays null and only that code is
            // matched. Otherwise the payee list is limited to codes chosen by closing day,
            // department and staff.
            HashSet<string> selected = string.IsNullOrEmpty(shiharaisakiCode)
                ? MotochoTorihikisakiFilter.Codes("PelrinixShiresaki", "ShiresakiCode", condition.ShiharaiShimebi, condition.BumonCode, condition.TantosyaCode) : null;
            // A payee appears if it has either purchases or payments up to the end date, so a
            // payee with only payments still gets a ledger. Codes are sorted ordinally.
            IEnumerable<string> shiharaisakis = shires.Select(s => s.ShiharaisakiCode).Concat(shiharais.Select(s => s.ShiharaisakiCode))
                .Distinct().Where(c => IsTarget(condition, shiharaisakiCode, c) && (selected == null || selected.Contains(c))).OrderBy(c => c, StringComparer.Ordinal);
            foreach (string shiharaisaki in shiharaisakis)
            {
                Tuple<string, string> mei;
                names.TryGetValue(shiharaisaki, out mei);
                // A payee with no master row gets empty names. Each call receives only that
                // payee's purchases and payments, filtered by code.
                rows.AddRange(CreateShiharaisakiRows(condition, shiharaisaki, mei ?? Tuple.Create(string.Empty, string.Empty), from,
                    shires.Where(s => s.ShiharaisakiCode == shiharaisaki).ToList(), shiharais.Where(s => s.ShiharaisakiCode == shiharaisaki).ToList()));
            }
            return new BusinessEntityResult<List<BES7300>>() { Target = rows };
        }

        /// <summary>仕入先の情報（名前、支払先（なければ仕入先自身）、部門の制限）を探します。</summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BES7300RMSInfo>> FindRms(BES7300RMSInfoCondition condition)
        {
            List<BES7300RMSInfo> rows = new List<BES7300RMSInfo>();
            // Reads the supplier master row or rows whose code equals the requested code.
            using (IDataReader reader = new PelrinixMasterGateway("PelrinixShiresaki", new[] { "ShiresakiCode", "ShiresakiMei1", "ShiresakiMei2", "ShiharaisakiCode" }, new[] { "ShiresakiCode" })
                .Select(new KeyValuePair<string, object>("ShiresakiCode", condition.ShiresakiCode)))
            {
                while (reader.Read())
                {
                    string code = TableGateway.FromDBString(reader, 0);
                    string shiharaisaki = TableGateway.FromDBString(reader, 3);
                    rows.Add(new BES7300RMSInfo()
                    {
                        ShiresakiCode = code,
                        ShiresakiMei1 = TableGateway.FromDBString(reader, 1),
                        ShiresakiMei2 = TableGateway.FromDBString(reader, 2),
                        ShiharaisakiCode = string.IsNullOrEmpty(shiharaisaki) ? code : shiharaisaki,
                        BumonLockType = BumonLockType.Open,
                    });
                }
            }
            return new BusinessEntityResult<List<BES7300RMSInfo>>() { Target = rows };
        }

        /// <summary>仕入の明細の行（伝票の ID と枝番＝行）に支払消込済みの印を書きます。</summary>
        /// <param name="entityList">印を書く仕入の明細の行</param>
        /// <param name="calculateDateTime">行を計算した日時（それより後の行はありません）</param>
        [TransactionSupport(TransactionMode.Required)]
        public virtual BusinessResult ShiharaiKeshikomi(List<BES7300> entityList, DateTime calculateDateTime)
        {
            BusinessResult result = new BusinessResult();
            PelrinixDojiGateway gateway = new PelrinixDojiGateway();
            // Only purchase detail rows are written back. The per-slip tax row (line number 99)
            // and the slip total row (100) share the detail kind, so the line-number limit keeps
            // them out. Payment rows have a different kind.
            foreach (BES7300 entity in entityList.Where(e => e.Kubun == BES7300.KubunType.SaisyuMeisai && e.Edaban <= 98))
            {
                int dojiId;
                // Stops at the first row whose slip id does not parse or whose update touches no
                // row; rows after it are not processed.
                if (!int.TryParse(entity.DenpyoId, out dojiId) || gateway.UpdateShiharaiSumi(dojiId, entity.Edaban, entity.ShiharaiSumiFlag == OnOffType.On) == 0)
                {
                    result.Status = BusinessStatus.Error;
                    result.SetErrorInfo("BCS73001", string.Format("仕入伝票（{0}）が見つかりません。{1:yyyy/MM/dd HH:mm} の計算のあとに削除されました。", entity.DenpyoNo, calculateDateTime));
                    return result;
                }
            }
            return result;
        }

        /// <summary>伝区が条件で選ばれていれば true（掛ほか選べない伝区はいつも true）</summary>
        private static bool IsSelectedDenku(BES7300Condition condition, short denku)
        {
            // Any slip type other than cash, card or other is always selected.
            switch ((Denku)denku)
            {
                case Denku.Genkin: return condition.IsGenkin;
                case Denku.Card: return condition.IsCard;
                case Denku.Other: return condition.IsSonota;
                default: return true;
            }
        }

        /// <summary>支払先が条件（支払先で照会するときの支払先、支払先の範囲）に入るなら true</summary>
        private static bool IsTarget(BES7300Condition condition, string shiharaisakiCode, string shiharaisaki)
        {
            // When a single payee is given, only an exact match passes. Otherwise both range ends
            // are inclusive under ordinal comparison, and an empty end leaves that side open.
            if (!string.IsNullOrEmpty(shiharaisakiCode))
            {
                return shiharaisaki == shiharaisakiCode;
            }
            return (string.IsNullOrEmpty(condition.ShiharaisakiCodeFrom) || string.CompareOrdinal(shiharaisaki, condition.ShiharaisakiCodeFrom) >= 0)
                && (string.IsNullOrEmpty(condition.ShiharaisakiCodeTo) || string.CompareOrdinal(shiharaisaki, condition.ShiharaisakiCodeTo) <= 0);
        }

        /// <summary>１つの支払先の行（繰越残高、期間の明細、消費税の計、期間合計、税率ごとの内訳）です。期間に動きも繰越もなければ行を作りません。</summary>
        private static List<BES7300> CreateShiharaisakiRows(BES7300Condition condition, string shiharaisaki, Tuple<string, string> mei, int from,
            List<ShireLine> shires, List<ShiharaiLine> shiharais)
        {
            List<BES7300> rows = new List<BES7300>();
            // The carryover is purchases before the start date of slip type 0 only, including tax,
            // minus all payments before the start date. For example, 1000 plus 100 tax less 600
            // paid gives 500.
            decimal zandaka = shires.Where(s => s.Hizuke < from && s.Denku == 0).Sum(s => s.Kingaku + s.Zeigaku) - shiharais.Where(s => s.Hizuke < from).Sum(s => s.Kingaku);
            List<ShireLine> shireKikan = shires.Where(s => s.Hizuke >= from).ToList();
            List<ShiharaiLine> shiharaiKikan = shiharais.Where(s => s.Hizuke >= from).ToList();
            // A payee with no entries in the period is skipped when its carryover is 0. Even with
            // a non-zero carryover, it is output only when the condition asks for balances without
            // purchases.
            if (shireKikan.Count == 0 && shiharaiKikan.Count == 0 && (zandaka == 0m || !condition.IsNothingShireAndExistZandaka))
            {
                return rows;
            }
            // Every row starts from this factory, which sets the payee fields and empty strings
            // for fields the row kinds may leave unset.
            Func<BES7300.KikanType, BES7300.KubunType, BES7300> create = (kikan, kubun) => new BES7300()
            {
                Kikan = kikan,
                Kubun = kubun,
                ShiharaisakiCode = shiharaisaki,
                ShiharaisakiMei1 = mei.Item1,
                ShiharaisakiMei2 = mei.Item2,
                ShiharaisakiBumonLockType = BumonLockType.Open,
                NyukasakiCode = string.Empty,
                NyukasakiMei1 = string.Empty,
                NyukasakiMei2 = string.Empty,
                SyohinMei = string.Empty,
                TekiyoMei = string.Empty,
            };

            // The carryover row always comes first and always shows its balance.
            BES7300 kurikoshi = create(BES7300.KikanType.Kurikoshi, BES7300.KubunType.Zandaka);
            kurikoshi.Zandaka = zandaka;
            kurikoshi.ZandakaMark = 1;
            rows.Add(kurikoshi);

            // 仕入伝票と支払を日付の順（同じ日は仕入が先）に並べます。入荷先別なら仕入は入荷先・日付の順で、支払はそのあとです。
            bool byNyukasaki = condition.MeisaiBunrui == MeisaiBunruiType.Nyukasaki;
            // The ordinal position of each supplier in this sorted list becomes the first sort key
            // of its slips in by-supplier mode.
            List<string> nyukasakis = shireKikan.Select(s => s.ShiresakiCode).Distinct().OrderBy(c => c, StringComparer.Ordinal).ToList();
            List<Tuple<int, int, object>> events = new List<Tuple<int, int, object>>();
            // Slips are grouped by slip id, and each slip's date and supplier come from its first
            // line.
            foreach (var slip in shireKikan.GroupBy(s => s.DojiId))
            {
                ShireLine first = slip.First();
                // Each event sorts by a two-part key. By date, slips use (date, 0) and payments
                // use (date, 1), so on the same date purchases come before payments. By supplier,
                // slips use (supplier position, date) and payments use (int.MaxValue, date), so
                // all payments follow all slips.
                events.Add(Tuple.Create(byNyukasaki ? nyukasakis.IndexOf(first.ShiresakiCode) : first.Hizuke, byNyukasaki ? first.Hizuke : 0, (object)slip.ToList()));
            }
            foreach (ShiharaiLine s in shiharaiKikan)
            {
                events.Add(Tuple.Create(byNyukasaki ? int.MaxValue : s.Hizuke, byNyukasaki ? s.Hizuke : 1, (object)s));
            }
            string lastNyukasaki = null;
            // OrderBy is stable, so events with equal keys, such as two slips on the same date,
            // keep their grouping order.
            foreach (var ev in events.OrderBy(e => e.Item1).ThenBy(e => e.Item2))
            {
                List<ShireLine> slip = ev.Item3 as List<ShireLine>;
                // Only slip events carry a list; anything else is a payment.
                if (slip == null)
                {
                    // The first payment in by-supplier mode closes the open supplier subtotal.
                    // Because every payment sorts after every slip, this happens once.
                    if (byNyukasaki && lastNyukasaki != null)
                    {
                        rows.Add(CreateNyukasakiGokei(create, shireKikan.Where(s => s.ShiresakiCode == lastNyukasaki)));
                        lastNyukasaki = null;
                    }
                    ShiharaiLine s = (ShiharaiLine)ev.Item3;
                    // Every payment lowers the balance whatever its type, unlike purchases, where
                    // only slip type 0 moves it.
                    zandaka -= s.Kingaku;
                    BES7300 row = create(BES7300.KikanType.Shiharai, BES7300.KubunType.Shiire);
                    row.Hizuke = new IntDate(s.Hizuke);
                    row.IsOutputHizuke = true;
                    row.DenpyoNo = s.DenpyoNo.ToString();
                    row.IsOutputDenpyoNo = true;
                    // A payment row uses the payment number as its id and its ledger payment type
                    // as its line number.
                    row.DenpyoId = s.DenpyoNo.ToString();
                    row.Edaban = s.Syubetsu;
                    row.Shiharaigaku = s.Kingaku;
                    row.TekiyoMei = s.Tekiyo;
                    row.TegataBango = s.Number;
                    row.KirokuBango = s.Number;
                    // The due date fills both the note and the payment due date fields.
                    row.TegataKijitsu = new IntDate(s.Kijitsu);
                    row.ShiharaiKijitsu = new IntDate(s.Kijitsu);
                    row.SaisyuMeisaiFlag = 1;
                    row.Zandaka = zandaka;
                    row.ZandakaMark = 1;
                    rows.Add(row);
                    continue;
                }
                ShireLine head = slip[0];
                // On a change of supplier, the previous supplier's subtotal is closed and a
                // heading for the new one is opened before its slips.
                if (byNyukasaki && lastNyukasaki != head.ShiresakiCode)
                {
                    if (lastNyukasaki != null)
                    {
                        rows.Add(CreateNyukasakiGokei(create, shireKikan.Where(s => s.ShiresakiCode == lastNyukasaki)));
                    }
                    BES7300 midashi = create(BES7300.KikanType.Shiharai, BES7300.KubunType.TorihikisakiMei);
                    SetNyukasaki(midashi, head);
                    rows.Add(midashi);
                    lastNyukasaki = head.ShiresakiCode;
                }
                // Adds the slip's rows and updates the running balance by reference, so later rows
                // continue from it.
                rows.AddRange(CreateSlipRows(condition, create, slip, ref zandaka));
            }
            // Closes the last supplier subtotal when no payment came after the slips.
            if (byNyukasaki && lastNyukasaki != null)
            {
                rows.Add(CreateNyukasakiGokei(create, shireKikan.Where(s => s.ShiresakiCode == lastNyukasaki)));
            }
            if (condition.OutputZandaka == ZandakaOutputType.Hizuke)
            {
                // 日付毎：同じ日の最後の行にだけ残高を出します。
                for (int i = 0; i < rows.Count - 1; i++)
                {
                    // A balance is hidden when the next row is also a period row with the same
                    // date. For example, two slips on the same day show the balance only on the
                    // second. The next row must not be a supplier subtotal, because a subtotal
                    // would otherwise hide the balance on the last row of a supplier's slips.
                    if (rows[i].ZandakaMark == 1 && rows[i].Kikan == BES7300.KikanType.Shiharai && rows[i + 1].Kikan == BES7300.KikanType.Shiharai
                        && rows[i + 1].Hizuke == rows[i].Hizuke && rows[i + 1].Kubun != BES7300.KubunType.Nyukasaki)
                    {
                        rows[i].ZandakaMark = 0;
                    }
                }
            }

            BES7300 syohizei = create(BES7300.KikanType.Syohizei, BES7300.KubunType.Zandaka);
            // The tax total covers every period purchase line kept by the filters, including cash,
            // card and other slips, even though those do not move the balance.
            syohizei.SyohiZei1 = shireKikan.Sum(s => s.Zeigaku);
            rows.Add(syohizei);

            BES7300 gokei = create(BES7300.KikanType.Gokei, BES7300.KubunType.Zandaka);
            gokei.Shire = shireKikan.Sum(s => s.Kingaku);
            gokei.SyohiZei1 = syohizei.SyohiZei1;
            gokei.Shiharaigaku = shiharaiKikan.Sum(s => s.Kingaku);
            // The period total shows the final running balance after every slip and payment.
            gokei.Zandaka = zandaka;
            gokei.ZandakaMark = 1;
            rows.Add(gokei);

            if (condition.IsZeiritsuUchiwake && shireKikan.Count > 0)
            {
                // Lines are grouped by their derived rate, higher rates first; for example 10 then
                // 8. Only a rate of exactly 8 is marked as reduced.
                List<BEZeiritsuUchiwake> uchiwake = shireKikan.GroupBy(s => s.ZeiRitsu).OrderByDescending(g => g.Key).Select(g => new BEZeiritsuUchiwake()
                {
                    ZeiRitsu = g.Key,
                    ZeiSyubetsu = g.Key == KeigenZeiRitsu ? TaxKind.Keigen : TaxKind.Normal,
                    Shire = g.Sum(s => s.Kingaku),
                    SotoZei = g.Sum(s => s.Zeigaku),
                }).ToList();
                // The title row and each breakdown row carry the same breakdown list.
                BES7300 title = create(BES7300.KikanType.ZeiIntSyukeiTitle, BES7300.KubunType.Zandaka);
                title.ZeiritsuUchiwakeList = uchiwake;
                rows.Add(title);
                foreach (BEZeiritsuUchiwake u in uchiwake)
                {
                    BES7300 row = create(BES7300.KikanType.ZeiIntSyukeiMeisai, BES7300.KubunType.Zandaka);
                    row.ZeiRitsu = u.ZeiRitsu;
                    row.ZeiSyubetsu = u.ZeiSyubetsu;
                    row.Shire = u.Shire;
                    row.SyohiZei1 = u.SotoZei;
                    row.ZeiritsuUchiwakeList = uchiwake;
                    rows.Add(row);
                }
            }
            return rows;
        }

        /// <summary>
        /// 仕入伝票の行です。品名明細なら明細の行、消費税の行（消費税の表示が仕入伝票毎で外税があるとき）、伝票計の行（伝票計を出すとき）、
        /// 伝票明細なら伝票の行１つです。伝票の最後の行に残高を持ちます（掛の伝票だけ残高が動きます）。
        /// </summary>
        private static List<BES7300> CreateSlipRows(BES7300Condition condition, Func<BES7300.KikanType, BES7300.KubunType, BES7300> create, List<ShireLine> slip, ref decimal zandaka)
        {
            ShireLine head = slip[0];
            // The slip's amount and tax sums feed the one-row slip format, the tax row, the total
            // row and the balance.
            decimal kingaku = slip.Sum(s => s.Kingaku);
            decimal zeigaku = slip.Sum(s => s.Zeigaku);
            // Every row of the slip gets the slip's date, number, id, type and supplier from its
            // first line. Only the paid flag comes from the line passed in, which is the first
            // line for the tax and total rows.
            Func<ShireLine, short, BES7300> line = (s, masterKubun) =>
            {
                BES7300 row = create(BES7300.KikanType.Shiharai, BES7300.KubunType.SaisyuMeisai);
                row.Hizuke = new IntDate(head.Hizuke);
                row.DenpyoNo = head.DenpyoNo.ToString();
                row.DenpyoId = head.DojiId.ToString();
                row.Denku = head.Denku;
                SetNyukasaki(row, head);
                row.MasterKubun = masterKubun;
                row.ShiharaiSumiFlag = s.ShiharaiSumi ? OnOffType.On : OnOffType.Off;
                return row;
            };
            List<BES7300> rows = new List<BES7300>();
            // In slip format the slip collapses to one row that uses the first line's line number
            // and the slip's totals.
            if (condition.MeisaiSyoshiki == MeisaiSyoshikiType.Denpyo)
            {
                BES7300 row = line(head, 0);
                row.Edaban = head.Gyo;
                row.Shire = kingaku;
                row.SyohiZei1 = zeigaku;
                row.TekiyoMei = head.DenpyoTekiyo;
                SetZei(row, kingaku, zeigaku);
                rows.Add(row);
            }
            else
            {
                foreach (ShireLine s in slip)
                {
                    // 一般の商品の行は元帳の通常明細（マスター区分 0）です
                    BES7300 row = line(s, s.MasterKubun == (short)MasterType.Shohin ? (short)0 : s.MasterKubun);
                    row.Edaban = s.Gyo;
                    row.SyohinMei = s.SyohinMei;
                    row.SyohinMei2 = s.SyohinMei2;
                    row.KikakuKataban = s.Kikaku;
                    row.Color = s.Color;
                    row.Size = s.Size;
                    row.Irisu = s.Irisu;
                    row.Hakosu = s.Hakosu;
                    row.Suryo = s.Suryo;
                    row.SuryoKeta = s.SuryoKeta;
                    row.Tani = s.Tani;
                    row.Tanka = s.Tanka;
                    row.TankaKeta = s.TankaKeta;
                    row.Shire = s.Kingaku;
                    row.Biko = s.Biko;
                    SetZei(row, s.Kingaku, s.Zeigaku);
                    rows.Add(row);
                }
                // The per-slip tax row appears only in item format, when the slip has tax and tax
                // is shown per purchase slip.
                if (zeigaku != 0m && condition.OutputSyohizei == ZeiOutputType.Denpyo)
                {
                    BES7300 row = line(head, 5);
                    row.Edaban = 99;
                    row.SyohiZei1 = zeigaku;
                    rows.Add(row);
                }
                // The slip total row appears when slip totals are asked for, or when slip
                // descriptions are asked for and this slip has one.
                if (condition.IsDenpyoGokei || (condition.IsShireTekiyo && !string.IsNullOrEmpty(head.DenpyoTekiyo)))
                {
                    BES7300 row = line(head, 6);
                    row.Edaban = 100;
                    row.Shire = kingaku;
                    row.SyohiZei1 = zeigaku;
                    row.TekiyoMei = head.DenpyoTekiyo;
                    rows.Add(row);
                }
            }
            // Only slips of type 0 move the balance, by amount plus tax; cash, card and other
            // slips are listed but leave it unchanged.
            if (head.Denku == 0)
            {
                zandaka += kingaku + zeigaku;
            }
            // Date and slip number show on the first row only, and the balance shows on the last;
            // in slip format both land on the single row.
            rows[0].IsOutputHizuke = true;
            rows[0].IsOutputDenpyoNo = true;
            BES7300 last = rows[rows.Count - 1];
            last.SaisyuMeisaiFlag = 1;
            last.Zandaka = zandaka;
            last.ZandakaMark = 1;
            return rows;
        }

        /// <summary>入荷先計の行（仕入と消費税）です。</summary>
        private static BES7300 CreateNyukasakiGokei(Func<BES7300.KikanType, BES7300.KubunType, BES7300> create, IEnumerable<ShireLine> lines)
        {
            // The list is never empty here, because callers pass a supplier code taken from a slip
            // in the period lines.
            List<ShireLine> list = lines.ToList();
            BES7300 row = create(BES7300.KikanType.Shiharai, BES7300.KubunType.Nyukasaki);
            SetNyukasaki(row, list[0]);
            row.Shire = list.Sum(s => s.Kingaku);
            row.SyohiZei1 = list.Sum(s => s.Zeigaku);
            return row;
        }

        /// <summary>入荷先（仕入先）を行に入れます。</summary>
        private static void SetNyukasaki(BES7300 row, ShireLine line)
        {
            row.NyukasakiCode = line.ShiresakiCode;
            row.NyukasakiMei1 = line.ShiresakiMei1;
            row.NyukasakiMei2 = line.ShiresakiMei2;
        }

        /// <summary>税率・税の種類・税の区分の印（0：外税、1：非課税）と外税を行に入れます。</summary>
        private static void SetZei(BES7300 row, decimal kingaku, decimal zeigaku)
        {
            // The rate is tax times 100 over the amount, rounded to a whole percent with
            // Math.Round's default midpoint-to-even rounding. For example, 1000 and 80 give 8,
            // which marks the row as reduced. An amount of 0 gives 0.
            row.ZeiRitsu = kingaku == 0m ? 0m : Math.Round(zeigaku * 100m / kingaku);
            row.ZeiSyubetsu = row.ZeiRitsu == KeigenZeiRitsu ? TaxKind.Keigen : TaxKind.Normal;
            row.ZeiMark = (short)(zeigaku == 0m ? 1 : 0);
            row.SyohiZei1 = zeigaku;
        }

        /// <summary>
        /// 支払の種別（PaymentType）を元帳の支払の種別（1 現金、2 小切手、3 振込、4 手形、5 相殺、6 値引、7 その他、8 電子記録債務）にします。
        /// </summary>
        private static short SknSyubetsu(short paymentType)
        {
            // Any payment type not listed, including ones added later, maps to 7.
            switch ((PaymentType)paymentType)
            {
                case PaymentType.Genkin: return 1;
                case PaymentType.Kogite: return 2;
                case PaymentType.Furikomi: return 3;
                case PaymentType.Tegata: return 4;
                case PaymentType.Sosai: return 5;
                case PaymentType.Nebiki: return 6;
                case PaymentType.Densai: return 8;
                default: return 7;
            }
        }

        /// <summary>列の数値（NULL なら 0）</summary>
        private static decimal ToDecimal(IDataReader reader, int index)
        {
            // GetDecimal requires the column to be a decimal type; NULL reads as 0.
            return reader.IsDBNull(index) ? 0m : reader.GetDecimal(index);
        }

        /// <summary>仕入の明細の１行</summary>
        private sealed class ShireLine
        {
            public int DojiId;
            public int DenpyoNo;
            public int Hizuke;
            public string ShiresakiCode;
            public string ShiresakiMei1;
            public string ShiresakiMei2;
            public string ShiharaisakiCode;
            /// <summary>
            /// A slip type of 0 is the only one that moves the payable balance.
            /// </summary>
            public short Denku;
            public string DenpyoTekiyo;
            public short Gyo;
            public short MasterKubun;
            public string SyohinMei;
            public string SyohinMei2;
            public string Kikaku;
            public string Color;
            public string Size;
            public short SuryoKeta;
            public short TankaKeta;
            public decimal Irisu;
            public decimal Hakosu;
            public decimal Suryo;
            public string Tani;
            public decimal Tanka;
            public decimal Kingaku;
            public decimal Zeigaku;
            public string Biko;
            public bool ShiharaiSumi;

            /// <summary>税率（％）（明細は税率を持たないので、消費税÷金額）</summary>
            public decimal ZeiRitsu
            {
                // Derived per line in the same way as SetZei; for example, 500 and 50 give 10.
                get { return this.Kingaku == 0m ? 0m : Math.Round(this.Zeigaku * 100m / this.Kingaku); }
            }
        }

        /// <summary>支払の１行</summary>
        private sealed class ShiharaiLine
        {
            public int DenpyoNo;
            public int Hizuke;
            public string ShiharaisakiCode;
            /// <summary>
            /// Already mapped by SknSyubetsu to the ledger payment type, and also used as the
            /// payment row's line number.
            /// </summary>
            public short Syubetsu;
            /// <summary>
            /// The due date, shown as both the note due date and the payment due date.
            /// </summary>
            public int Kijitsu;
            public decimal Kingaku;
            /// <summary>
            /// The number is written to both the note number and the record number fields of the
            /// payment row.
            /// </summary>
            public string Number;
            public string Tekiyo;
        }
    }
}
