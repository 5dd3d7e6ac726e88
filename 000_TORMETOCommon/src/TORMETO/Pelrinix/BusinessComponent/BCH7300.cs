/*
 * Builds ledger rows for each SeikyusakiCode from sales lines and receipt lines, and writes the
 * NyukinSumi mark back onto sales lines. CalculateOutput reads every sales line and receipt up to
 * the end date, then drops sales whose Denku is not selected. It keeps the distinct SeikyusakiCode
 * values that pass the condition and MotochoTorihikisakiFilter, and passes each code's lines to
 * CreateSeikyusakiRows. That method carries one running Zandaka from the carry-over row, through
 * each slip and receipt, to the period total. FindTms looks up one PelrinixTokuisaki record by
 * code. NyukinKeshikomi updates NyukinSumi for each MeisaiRow and stops at the first row it cannot
 * update.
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
    /// 得意先元帳・売上内容書（請求先ごとの前回繰越、期間の売上伝票と入金、消費税、期間の計と残高）を作るビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCH7300 : ContextBoundObject
    {
        /// <summary>
        /// 請求先ごとに、前回繰越（期間の前の売上（税込）－入金）、期間の売上明細（伝票の最初の行に日付と伝票No、最後の行に残高）と
        /// 入金を日付の順に、そのあと消費税の計と期間の計（売上・消費税・入金・残高）、税率別内訳（見出しと税率ごとの行）の行を返します。
        /// 伝区（現収・カード・その他・クレジット）は条件で選んだものだけを出します（掛売はいつも出します）。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEH7300>> CalculateOutput(BEH7300Condition condition)
        {
            // IsSpot is checked before anything is read, so the refusal returns an empty Target
            // list with error info and runs no query.
            if (condition.IsSpot)
            {
                // スポット得意先の名称を持つ表はありません。
                BusinessEntityResult<List<BEH7300>> refused = new BusinessEntityResult<List<BEH7300>>() { Target = new List<BEH7300>() };
                refused.SetErrorInfo("BCH73002", "得意先元帳はスポット得意先名称を出力できません。出力項目の「摘要欄はｽﾎﾟｯﾄ得意先名称を優先」を外してください。");
                return refused;
            }
            // An empty From becomes 0, so every line falls in the period and the carry-over sums
            // nothing. An empty To becomes 99991231, so the gateways are bounded only by that
            // value.
            int from = condition.CalcDateFrom.IsEmpty() ? 0 : (int)condition.CalcDateFrom;
            int to = condition.CalcDateTo.IsEmpty() ? 99991231 : (int)condition.CalcDateTo;

            List<UriageLine> uriage = new List<UriageLine>();
            // Only the end bound goes to the gateway. Lines before from are still needed for the
            // carry-over, so the start is applied later, in CreateSeikyusakiRows. The reader
            // ordinals 0 to 25 must match the gateway's column order.
            using (IDataReader reader = new PelrinixUriageGateway().SelectLedgerLines(to))
            {
                while (reader.Read())
                {
                    UriageLine line = new UriageLine()
                    {
                        DenpyoNo = reader.GetInt32(0),
                        Gyo = TableGateway.FromDBShort(reader, 1),
                        Hizuke = reader.GetInt32(2),
                        TokuisakiCode = TableGateway.FromDBString(reader, 3),
                        SeikyusakiCode = TableGateway.FromDBString(reader, 4),
                        Kingaku = reader.GetDecimal(5),
                        Zeigaku = reader.GetDecimal(6),
                        Denku = TableGateway.FromDBShort(reader, 7),
                        Suryo = reader.GetDecimal(8),
                        Tanka = reader.GetDecimal(9),
                        ZeiKubun = TableGateway.FromDBShort(reader, 10),
                        ZeiRitsu = reader.GetDecimal(11),
                        Tekiyo = TableGateway.FromDBString(reader, 12),
                        NyukinSumi = TableGateway.FromDBShort(reader, 13) == 1,
                        SyohinMei = TableGateway.FromDBString(reader, 14),
                        SyohinMei2 = TableGateway.FromDBString(reader, 15),
                        Kikaku = TableGateway.FromDBString(reader, 16),
                        Color = TableGateway.FromDBString(reader, 17),
                        Size = TableGateway.FromDBString(reader, 18),
                        MasterKubun = TableGateway.FromDBShort(reader, 19),
                        Irisu = reader.GetDecimal(20),
                        IrisuKeta = TableGateway.FromDBShort(reader, 21),
                        SuryoKeta = TableGateway.FromDBShort(reader, 22),
                        TokuisakiMei1 = TableGateway.FromDBString(reader, 23),
                        TokuisakiMei2 = TableGateway.FromDBString(reader, 24),
                        Biko = TableGateway.FromDBString(reader, 25),
                    };
                    // The Denku filter is applied at load time, so unselected Denku sales are
                    // missing from the carry-over as well as from the period rows.
                    if (IsSelectedDenku(condition, line.Denku))
                    {
                        uriage.Add(line);
                    }
                }
            }
            List<NyukinLine> nyukin = new List<NyukinLine>();
            // Receipts are not filtered by Denku; every receipt up to to counts toward the
            // balance.
            using (IDataReader reader = new PelrinixNyukinGateway().SelectLedgerLines(to))
            {
                while (reader.Read())
                {
                    nyukin.Add(new NyukinLine()
                    {
                        DenpyoNo = reader.GetInt32(0),
                        Gyo = TableGateway.FromDBShort(reader, 1),
                        Hizuke = reader.GetInt32(2),
                        TokuisakiCode = TableGateway.FromDBString(reader, 3),
                        SeikyusakiCode = TableGateway.FromDBString(reader, 4),
                        Kingaku = reader.GetDecimal(5),
                        Syubetsu = TableGateway.FromDBShort(reader, 6),
                        TokuisakiMei1 = TableGateway.FromDBString(reader, 7),
                        TokuisakiMei2 = TableGateway.FromDBString(reader, 8),
                    });
                }
            }

            // 請求先の名前（請求先自身の得意先の名前）
            Dictionary<string, Tuple<string, string>> names = new Dictionary<string, Tuple<string, string>>();
            // The names are keyed by TokuisakiCode but looked up by SeikyusakiCode. A billing code
            // gets a name only if that same code appears as a TokuisakiCode on some loaded line.
            // On repeated codes the later line wins, so receipt names override sales names.
            foreach (UriageLine u in uriage) { names[u.TokuisakiCode] = Tuple.Create(u.TokuisakiMei1, u.TokuisakiMei2); }
            foreach (NyukinLine n in nyukin) { names[n.TokuisakiCode] = Tuple.Create(n.TokuisakiMei1, n.TokuisakiMei2); }

            List<BEH7300> rows = new List<BEH7300>();
            // 得意先コードは画面に出している得意先（前／次得意先の起点）です。得意先ごとの照会を画面の得意先欄で計算するときだけ、その得意先を出します。
            string tokuisaki = condition.SelectMode == BEH7300.SelectModeType.Normal && condition.ExecDisplay == BEH7300.ExecDisplayType.Kiagari ? condition.TokuisakiCode : null;
            // When a single customer is being shown, selected stays null and the filter on closing
            // day, Bumon and Tantosya is skipped.
            HashSet<string> selected = string.IsNullOrEmpty(tokuisaki)
                ? MotochoTorihikisakiFilter.Codes("PelrinixTokuisaki", "TokuisakiCode", condition.SeikyuShimebi, condition.BumonCode, condition.TantosyaCode) : null;
            // Codes come from both sources, so a code that has only receipts still gets rows. The
            // ordinal sort orders output by character code, so "A10" comes before "A9".
            IEnumerable<string> seikyusakis = uriage.Select(u => u.SeikyusakiCode).Concat(nyukin.Select(n => n.SeikyusakiCode))
                .Distinct().Where(c => IsTarget(condition, tokuisaki, c) && (selected == null || selected.Contains(c))).OrderBy(c => c, StringComparer.Ordinal);
            foreach (string seikyusaki in seikyusakis)
            {
                Tuple<string, string> mei;
                // On a miss, TryGetValue leaves mei null, and the next line replaces it with two
                // empty strings.
                names.TryGetValue(seikyusaki, out mei);
                // Each code filters the full sales and receipt lists again, so the lists passed in
                // hold only that code's lines, with dates both before and inside the period.
                rows.AddRange(CreateSeikyusakiRows(condition, seikyusaki, mei ?? Tuple.Create(string.Empty, string.Empty), from,
                    uriage.Where(u => u.SeikyusakiCode == seikyusaki).ToList(), nyukin.Where(n => n.SeikyusakiCode == seikyusaki).ToList()));
            }
            // No status or error is set on success; Target may be an empty list when no code
            // qualifies or every code is skipped.
            return new BusinessEntityResult<List<BEH7300>>() { Target = rows };
        }

        /// <summary>得意先の情報（名前、請求先（なければ得意先自身）、部門の制限）を探します。</summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEH7300TMSInfo>> FindTms(BEH7300TMSInfoCondition condition)
        {
            List<BEH7300TMSInfo> rows = new List<BEH7300TMSInfo>();
            // The master is queried by TokuisakiCode, so rows holds at most the records matching
            // that one code.
            using (IDataReader reader = new PelrinixMasterGateway("PelrinixTokuisaki", new[] { "TokuisakiCode", "TokuisakiMei1", "TokuisakiMei2", "SeikyusakiCode" }, new[] { "TokuisakiCode" })
                .Select(new KeyValuePair<string, object>("TokuisakiCode", condition.TokuisakiCode)))
            {
                while (reader.Read())
                {
                    string code = TableGateway.FromDBString(reader, 0);
                    // An empty SeikyusakiCode falls back to the customer's own code, matching how
                    // CalculateOutput treats a customer as its own billing code. BumonLockType is
                    // always Open.
                    string seikyusaki = TableGateway.FromDBString(reader, 3);
                    rows.Add(new BEH7300TMSInfo()
                    {
                        TokuisakiCode = code,
                        TokuisakiMei1 = TableGateway.FromDBString(reader, 1),
                        TokuisakiMei2 = TableGateway.FromDBString(reader, 2),
                        SeikyusakiCode = string.IsNullOrEmpty(seikyusaki) ? code : seikyusaki,
                        BumonLockType = BumonLockType.Open,
                    });
                }
            }
            return new BusinessEntityResult<List<BEH7300TMSInfo>>() { Target = rows };
        }

        /// <summary>売上明細の行（伝票No と枝番＝行）に入金消込済みの印を書きます。</summary>
        /// <param name="entityList">印を書く売上明細の行</param>
        /// <param name="calculateDateTime">行を計算した日時（それより後の行はありません）</param>
        [TransactionSupport(TransactionMode.Required)]
        public virtual BusinessResult NyukinKeshikomi(List<BEH7300> entityList, DateTime calculateDateTime)
        {
            // Status stays at its default unless a row fails.
            BusinessResult result = new BusinessResult();
            PelrinixUriageGateway gateway = new PelrinixUriageGateway();
            // Only MeisaiRow rows are written. Receipt, carry-over and total rows carry no sales
            // line key and are skipped.
            foreach (BEH7300 entity in entityList.Where(e => e.Kubun == BEH7300.KubunType.MeisaiRow))
            {
                int denpyoNo;
                // A DenpyoId that does not parse as an int, and an update that affects zero rows,
                // are both reported as a deleted slip. The method returns at the first failure, so
                // later rows are not attempted. Edaban is the line number Gyo that
                // CreateSeikyusakiRows stored.
                if (!int.TryParse(entity.DenpyoId, out denpyoNo) || gateway.UpdateNyukinSumi(denpyoNo, entity.Edaban, entity.NyukinSumiFlag == OnOffType.On) == 0)
                {
                    result.Status = BusinessStatus.Error;
                    result.SetErrorInfo("BCH73001", string.Format("売上伝票（{0}）が見つかりません。{1:yyyy/MM/dd HH:mm} の計算のあとに削除されました。", entity.DenpyoId, calculateDateTime));
                    return result;
                }
            }
            return result;
        }

        /// <summary>伝区が条件で選ばれていれば true（掛売ほか選べない伝区はいつも true）</summary>
        private static bool IsSelectedDenku(BEH7300Condition condition, short denku)
        {
            // The short is cast to Denku, so any value outside the four cases, including unknown
            // numbers, is kept.
            switch ((Denku)denku)
            {
                case Denku.Genshu: return condition.IsGensyu;
                case Denku.Card: return condition.IsCard;
                case Denku.Other: return condition.IsSonota;
                case Denku.Credit: return condition.IsKessai;
                default: return true;
            }
        }

        /// <summary>請求先が条件（得意先ごとの照会の得意先、得意先の範囲）に入るなら true（締日・主担当部門・主担当者は MotochoTorihikisakiFilter で選びます）</summary>
        private static bool IsTarget(BEH7300Condition condition, string tokuisaki, string seikyusaki)
        {
            // With a single customer set, only an exact match passes and the From/To range is
            // ignored.
            if (!string.IsNullOrEmpty(tokuisaki))
            {
                return seikyusaki == tokuisaki;
            }
            // The range is inclusive and ordinal, and an empty bound is open. For example, with
            // From "100" and To "199", the code "150" passes, while "1999" and "20" both fail
            // because they sort after "199".
            return (string.IsNullOrEmpty(condition.TokuisakiCodeFrom) || string.CompareOrdinal(seikyusaki, condition.TokuisakiCodeFrom) >= 0)
                && (string.IsNullOrEmpty(condition.TokuisakiCodeTo) || string.CompareOrdinal(seikyusaki, condition.TokuisakiCodeTo) <= 0);
        }

        /// <summary>１つの請求先の行（前回繰越、期間の明細、消費税の計、期間の計）です。期間に動きも繰越もなければ行を作りません。</summary>
        private static List<BEH7300> CreateSeikyusakiRows(BEH7300Condition condition, string seikyusaki, Tuple<string, string> mei, int from,
            List<UriageLine> uriage, List<NyukinLine> nyukin)
        {
            List<BEH7300> rows = new List<BEH7300>();
            // The carry-over is the Seikyugaku of sales before from, minus receipts before from.
            // For example, a sale with Kingaku 1000 and Sotozei Zeigaku 100, plus a receipt of
            // 500, gives 600.
            decimal zandaka = uriage.Where(u => u.Hizuke < from).Sum(u => u.Seikyugaku) - nyukin.Where(n => n.Hizuke < from).Sum(n => n.Kingaku);
            List<UriageLine> uriageKikan = uriage.Where(u => u.Hizuke >= from).ToList();
            List<NyukinLine> nyukinKikan = nyukin.Where(n => n.Hizuke >= from).ToList();
            // A code with no period lines is dropped if its carry-over is zero. With a nonzero
            // carry-over it is kept only when IsNothingUriageAndExistZandaka is set, and then it
            // shows the carry-over, the tax row and the total.
            if (uriageKikan.Count == 0 && nyukinKikan.Count == 0 && (zandaka == 0m || !condition.IsNothingUriageAndExistZandaka))
            {
                return rows;
            }
            // create fills the billing code and names shared by every row of this code. It is
            // passed on so CreateNonyusakiGokei rows match.
            Func<BEH7300.KikanType, BEH7300.KubunType, BEH7300> create = (kikan, kubun) => new BEH7300()
            {
                Kikan = kikan,
                Kubun = kubun,
                SeikyusakiCode = seikyusaki,
                SeikyusakiMei1 = mei.Item1,
                SeikyusakiMei2 = mei.Item2,
                SeikyusakiBumonLockType = BumonLockType.Open,
            };

            // The carry-over row is always first and always shows Zandaka, even when it is zero.
            BEH7300 kurikoshi = create(BEH7300.KikanType.Kurikoshi, BEH7300.KubunType.Meisai);
            kurikoshi.Zandaka = zandaka;
            kurikoshi.ZandakaMark = 1;
            rows.Add(kurikoshi);

            // 伝票（売上）と入金を、日付の順（同じ日は売上が先）に並べます。納入先別なら売上は納入先・日付の順で、入金はそのあとです。
            List<Tuple<int, int, object>> events = new List<Tuple<int, int, object>>();
            bool byNonyusaki = condition.MeisaiBunrui == MeisaiBunruiType.Nonyusaki;
            // In Nonyusaki mode, the position of a TokuisakiCode in this ordinal-sorted list is
            // the primary sort key for slips.
            List<string> nonyusakis = uriageKikan.Select(u => u.TokuisakiCode).Distinct().OrderBy(c => c, StringComparer.Ordinal).ToList();
            // A slip is the group of lines sharing a DenpyoNo, kept in read order. Its first line
            // supplies the Hizuke and TokuisakiCode used to place the whole slip.
            foreach (var slip in uriageKikan.GroupBy(u => u.DenpyoNo))
            {
                UriageLine first = slip.First();
                // By default, slips sort as (Hizuke, 0) and receipts as (Hizuke, 1), so on the
                // same day the slip comes before the receipt. In Nonyusaki mode, slips sort as
                // (index, Hizuke) and receipts as (int.MaxValue, Hizuke), so all receipts follow
                // all slips.
                int order = byNonyusaki ? nonyusakis.IndexOf(first.TokuisakiCode) : first.Hizuke;
                events.Add(Tuple.Create(order, byNonyusaki ? first.Hizuke : 0, (object)slip.ToList()));
            }
            foreach (NyukinLine n in nyukinKikan)
            {
                events.Add(Tuple.Create(byNonyusaki ? int.MaxValue : n.Hizuke, byNonyusaki ? n.Hizuke : 1, (object)n));
            }
            string lastNonyusaki = null;
            // OrderBy/ThenBy is stable, so ties keep insertion order: slips in group order,
            // receipts in read order.
            foreach (var ev in events.OrderBy(e => e.Item1).ThenBy(e => e.Item2))
            {
                List<UriageLine> slip = ev.Item3 as List<UriageLine>;
                if (slip != null)
                {
                    // Because Nonyusaki mode sorts slips by Nonyusaki, each Nonyusaki's slips are
                    // contiguous. A subtotal is therefore emitted once, when the code changes. Its
                    // sums come from all period lines with that TokuisakiCode.
                    if (byNonyusaki && lastNonyusaki != null && lastNonyusaki != slip[0].TokuisakiCode)
                    {
                        rows.Add(CreateNonyusakiGokei(create, uriageKikan.Where(u => u.TokuisakiCode == lastNonyusaki)));
                    }
                    lastNonyusaki = slip[0].TokuisakiCode;
                    for (int i = 0; i < slip.Count; i++)
                    {
                        UriageLine u = slip[i];
                        // The balance moves before the row is built, so the last row of a slip
                        // carries the balance after the whole slip.
                        zandaka += u.Seikyugaku;
                        BEH7300 row = create(BEH7300.KikanType.Konkai, BEH7300.KubunType.MeisaiRow);
                        row.Hizuke = new IntDate(u.Hizuke);
                        // Only the first line of a slip prints the date and slip number; later
                        // lines leave them blank.
                        row.IsOutputHizuke = i == 0;
                        row.DenpyoNo = u.DenpyoNo.ToString();
                        row.IsOutputDenpyoNo = i == 0;
                        row.DenpyoId = u.DenpyoNo.ToString();
                        row.Edaban = u.Gyo;
                        row.Denku = u.Denku;
                        row.NonyusakiCode = u.TokuisakiCode;
                        row.NonyusakiMei1 = u.TokuisakiMei1;
                        row.NonyusakiMei2 = u.TokuisakiMei2;
                        // 一般の商品の行は元帳の通常明細（マスター区分 0）です
                        row.MasterKubun = u.MasterKubun == (short)MasterType.Shohin ? (short)0 : u.MasterKubun;
                        row.SyohinMei = u.SyohinMei;
                        row.SyohinMei2 = u.SyohinMei2;
                        row.KikakuKataban = u.Kikaku;
                        row.Color = u.Color;
                        row.Size = u.Size;
                        row.Irisu = u.Irisu;
                        row.IrisuKeta = u.IrisuKeta;
                        row.Suryo = u.Suryo;
                        row.SuryoKeta = u.SuryoKeta;
                        row.Tanka = u.Tanka;
                        row.Uriage = u.Kingaku;
                        // Sotozei tax goes to SyohiZei1 and Uchizei tax to SyohiZei2. Any other
                        // ZeiKubun puts 0 in both.
                        row.SyohiZei1 = u.ZeiKubun == ShiwakeZeiLine.Sotozei ? u.Zeigaku : 0m;
                        row.SyohiZei2 = u.ZeiKubun == ShiwakeZeiLine.Uchizei ? u.Zeigaku : 0m;
                        row.ZeiMark = u.ZeiKubun;
                        // A Hikazei line shows a rate of 0 whatever ZeiRitsu it holds.
                        row.ZeiRitsu = u.ZeiKubun == ShiwakeZeiLine.Hikazei ? 0m : u.ZeiRitsu;
                        row.ZeiSyubetsu = u.ZeiRitsu == KeigenZeiRitsu ? TaxKind.Keigen : TaxKind.Normal;
                        row.TekiyoMei = u.Tekiyo;
                        row.Biko = u.Biko;
                        row.NyukinSumiFlag = u.NyukinSumi ? OnOffType.On : OnOffType.Off;
                        // Only the last line of a slip is flagged and shows Zandaka.
                        if (i == slip.Count - 1)
                        {
                            row.SaisyuMeisaiFlag = 1;
                            row.Zandaka = zandaka;
                            row.ZandakaMark = 1;
                        }
                        rows.Add(row);
                    }
                }
                else
                {
                    NyukinLine n = (NyukinLine)ev.Item3;
                    // A receipt lowers the balance and is always a single row that shows its own
                    // balance. Its Syubetsu is stored in Edaban.
                    zandaka -= n.Kingaku;
                    BEH7300 row = create(BEH7300.KikanType.Konkai, BEH7300.KubunType.Meisai);
                    row.Hizuke = new IntDate(n.Hizuke);
                    row.IsOutputHizuke = true;
                    row.DenpyoNo = n.DenpyoNo.ToString();
                    row.IsOutputDenpyoNo = true;
                    row.DenpyoId = n.DenpyoNo.ToString();
                    row.Edaban = n.Syubetsu;
                    row.NonyusakiCode = n.TokuisakiCode;
                    row.NonyusakiMei1 = n.TokuisakiMei1;
                    row.NonyusakiMei2 = n.TokuisakiMei2;
                    row.Nyukingaku = n.Kingaku;
                    row.SaisyuMeisaiFlag = 1;
                    row.Zandaka = zandaka;
                    row.ZandakaMark = 1;
                    rows.Add(row);
                }
            }
            // The loop emits a subtotal only when the Nonyusaki changes, so the last Nonyusaki's
            // subtotal is added here.
            if (byNonyusaki && lastNonyusaki != null)
            {
                rows.Add(CreateNonyusakiGokei(create, uriageKikan.Where(u => u.TokuisakiCode == lastNonyusaki)));
            }
            if (condition.OutputZandaka == ZandakaOutputType.Hizuke)
            {
                // 日付毎：同じ日の最後の行にだけ残高を出します。
                for (int i = 0; i < rows.Count - 1; i++)
                {
                    // A Konkai row loses its Zandaka mark when the next row is also Konkai, has
                    // the same Hizuke and is not a subtotal. For example, a slip and a receipt on
                    // one day leave the mark only on the receipt. The carry-over row is never
                    // Konkai, so its mark stays.
                    if (rows[i].ZandakaMark == 1 && rows[i].Kikan == BEH7300.KikanType.Konkai && rows[i + 1].Kikan == BEH7300.KikanType.Konkai
                        && rows[i + 1].Hizuke == rows[i].Hizuke && rows[i + 1].Kubun != BEH7300.KubunType.GokeiOrLabel)
                    {
                        rows[i].ZandakaMark = 0;
                    }
                }
            }

            BEH7300 syohizei = create(BEH7300.KikanType.SyohizeiGokei, BEH7300.KubunType.Shohizei);
            // The tax totals cover period lines only. They are split the same way as the detail
            // rows: Sotozei into SyohiZei1, Uchizei into SyohiZei2.
            syohizei.SyohiZei1 = uriageKikan.Where(u => u.ZeiKubun == ShiwakeZeiLine.Sotozei).Sum(u => u.Zeigaku);
            syohizei.SyohiZei2 = uriageKikan.Where(u => u.ZeiKubun == ShiwakeZeiLine.Uchizei).Sum(u => u.Zeigaku);
            rows.Add(syohizei);

            BEH7300 gokei = create(BEH7300.KikanType.KikangoGokei, BEH7300.KubunType.GokeiOrLabel);
            gokei.Uriage = uriageKikan.Sum(u => u.Kingaku);
            gokei.SyohiZei1 = syohizei.SyohiZei1;
            gokei.SyohiZei2 = syohizei.SyohiZei2;
            gokei.Nyukingaku = nyukinKikan.Sum(n => n.Kingaku);
            // The final running balance equals the carry-over plus period Seikyugaku minus period
            // receipts.
            gokei.Zandaka = zandaka;
            gokei.ZandakaMark = 1;
            rows.Add(gokei);
            // The breakdown needs at least one period sale. Hikazei lines are left out, and the
            // groups sort by rate from high to low. For example, rates 10 and 8 give a row for 10
            // and then a Keigen row for 8.
            if (condition.IsZeiritsuUchiwake && uriageKikan.Count > 0)
            {
                List<BEZeiritsuUchiwake> uchiwake = uriageKikan.Where(u => u.ZeiKubun != ShiwakeZeiLine.Hikazei).GroupBy(u => u.ZeiRitsu)
                    .OrderByDescending(g => g.Key).Select(g => new BEZeiritsuUchiwake()
                    {
                        ZeiRitsu = g.Key,
                        ZeiSyubetsu = g.Key == KeigenZeiRitsu ? TaxKind.Keigen : TaxKind.Normal,
                        Uriage = g.Sum(u => u.Kingaku),
                        SotoZei = g.Where(u => u.ZeiKubun == ShiwakeZeiLine.Sotozei).Sum(u => u.Zeigaku),
                        UchiZei = g.Where(u => u.ZeiKubun == ShiwakeZeiLine.Uchizei).Sum(u => u.Zeigaku),
                    }).ToList();
                // 税率別内訳の見出しの行と税率ごとの行です。どの行も内訳の一覧を持ちます（印刷は見出しの行と続きの行に、用紙の行の数ずつ並べます）。
                BEH7300 midashi = create(BEH7300.KikanType.ZeiritsuUchiwake, BEH7300.KubunType.GokeiOrLabel);
                // The header row and every rate row refer to the same list instance.
                midashi.ZeiritsuUchiwakeList = uchiwake;
                rows.Add(midashi);
                foreach (BEZeiritsuUchiwake u in uchiwake)
                {
                    BEH7300 row = create(BEH7300.KikanType.ZeiritsuUchiwakeMeisai, BEH7300.KubunType.GokeiOrLabel);
                    row.ZeiRitsu = u.ZeiRitsu;
                    row.ZeiSyubetsu = u.ZeiSyubetsu;
                    row.Uriage = u.Uriage;
                    row.SyohiZei1 = u.SotoZei;
                    row.SyohiZei2 = u.UchiZei;
                    row.ZeiritsuUchiwakeList = uchiwake;
                    rows.Add(row);
                }
            }
            return rows;
        }

        /// <summary>納入先の計の行（売上と外税の消費税）です。</summary>
        private static BEH7300 CreateNonyusakiGokei(Func<BEH7300.KikanType, BEH7300.KubunType, BEH7300> create, IEnumerable<UriageLine> lines)
        {
            // list[0] needs at least one line. Callers pass a Nonyusaki taken from a slip in
            // uriageKikan, so at least one line matches.
            List<UriageLine> list = lines.ToList();
            BEH7300 row = create(BEH7300.KikanType.Konkai, BEH7300.KubunType.GokeiOrLabel);
            row.NonyusakiCode = list[0].TokuisakiCode;
            row.NonyusakiMei1 = list[0].TokuisakiMei1;
            row.NonyusakiMei2 = list[0].TokuisakiMei2;
            row.Uriage = list.Sum(u => u.Kingaku);
            // Only Sotozei tax is summed here; Uchizei amounts are not put on the subtotal row.
            row.SyohiZei1 = list.Where(u => u.ZeiKubun == ShiwakeZeiLine.Sotozei).Sum(u => u.Zeigaku);
            return row;
        }

        /// <summary>軽減税率（％）</summary>
        private const decimal KeigenZeiRitsu = 8m;

        /// <summary>伝票の１行（売上・入金に共通：伝票No、行、日付、得意先と請求先、金額）</summary>
        private abstract class DenpyoLine
        {
            public int DenpyoNo;
            public short Gyo;
            public int Hizuke;
            public string TokuisakiCode;
            public string TokuisakiMei1;
            public string TokuisakiMei2;
            /// <summary>
            /// SeikyusakiCode groups the lines into one block of rows, while TokuisakiCode is shown
            /// as the Nonyusaki on each row.
            /// </summary>
            public string SeikyusakiCode;
            public decimal Kingaku;
        }

        /// <summary>売上明細の１行</summary>
        private sealed class UriageLine : DenpyoLine
        {
            public decimal Zeigaku;
            public short Denku;
            public decimal Suryo;
            public decimal Tanka;
            public short ZeiKubun;
            public decimal ZeiRitsu;
            public string Tekiyo;
            public bool NyukinSumi;
            public string SyohinMei;
            public string SyohinMei2;
            public string Kikaku;
            public string Color;
            public string Size;
            public short MasterKubun;
            public decimal Irisu;
            public short IrisuKeta;
            public short SuryoKeta;
            public string Biko;

            /// <summary>請求する額（外税なら消費税を足します）</summary>
            public decimal Seikyugaku
            {
                // For example, Kingaku 1000 with Sotozei Zeigaku 100 gives 1100, while the same
                // line with Uchizei gives 1000.
                get { return this.Kingaku + (this.ZeiKubun == ShiwakeZeiLine.Sotozei ? this.Zeigaku : 0m); }
            }
        }

        /// <summary>入金の１行</summary>
        private sealed class NyukinLine : DenpyoLine
        {
            public short Syubetsu;
        }
    }
}
