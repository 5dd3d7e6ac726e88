/*
 * Runs the H5100 invoice report. It loads and saves print settings through the CPH5100 proxy and
 * calculates a single billing destination for the screen. For output, it calculates each selected
 * destination in turn and turns that destination's rows into print entities, with a cover row
 * first. The screen calculation stores its header in SeikyusakiHeader, and
 * EditKiaknkeiZeiTankaKomoku later reads the balance from that stored header. The Edit and Get
 * helpers format period-total captions, payment captions, amounts and tax marks, and
 * AddOutputEntities uses them to fill print fields. SetOutputConditionProp fills BeH5100PrintProp,
 * which ExecuteOutputHelper passes unchanged to the proxy and to the output document.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.H5100
{
    /// <summary>
    /// H5100（請求書）帳票コントローラクラスです。画面で入力した請求先の、印刷条件の請求期間の売上・入金の明細と
    /// 期間計を計算し、画面と印刷に渡します。
    /// </summary>
    internal class ReportController : PelrinixReportControllerBase<BEH5100Condition>
    {
        #region プロパティ

        /// <summary>罫線と文字の色の項目名</summary>
        public override string ColorItemName
        {
            // The string is split on commas into fifteen entries: seven named ones followed by
            // eight empty ones.
            get { return "罫線,タイトル行,明細行,伝票計,納入先計,期間計,マイナス値,,,,,,,,"; }
        }

        /// <summary>印刷の設定（画面からの印刷かなど）</summary>
        public BEH5100PrintProp BeH5100PrintProp { get; set; }

        /// <summary>計算した請求先の見出し（前回請求額、期間の入金・売上、差引残高、請求先の情報）</summary>
        public BEH5100Header SeikyusakiHeader { get; private set; }

        /// <summary>画面から個別に印刷する請求先（単票の合計の様式）。null なら画面の請求先だけ</summary>
        public List<BEH5100Header> SeikyusakiList { get; set; }

        /// <summary>画面から個別照会した請求先をまとめて出力しているなら true</summary>
        public bool IsGamenPrintTanpyo { get; set; }

        /// <summary>まとめて出力した請求先を印刷し終えたなら true</summary>
        public bool IsOutputPrintTanpyo { get; set; }

        #endregion

        #region コンストラクタ

        /// <summary>コンストラクタ</summary>
        public ReportController(MainForm mainForm, IContainer container)
            : base(mainForm, container)
        {
            // All three are created here so that none is null before the first calculation.
            // SeikyusakiHeader starts as an empty header, and EditKiaknkeiZeiTankaKomoku reads
            // that empty header until a calculation replaces it.
            this.BeH5100PrintProp = new BEH5100PrintProp();
            this.SeikyusakiHeader = new BEH5100Header();
            this.m_ItemSelectDialog = new ItemSelectDialog(this);
        }

        #endregion

        #region 印刷条件の保存・項目

        /// <summary>保存された印刷条件を読みます。</summary>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // Saved settings are loaded and saved per CallerId, so both calls must use the same
            // caller.
            return CPH5100Factory.Create().LoadPelrinixApp(this.CallerId);
        }

        /// <summary>印刷条件を保存します。</summary>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            CPH5100Factory.Create().SavePelrinixApp(this.CallerId, amcList);
        }

        /// <summary>画面の列（ユーザー設定幅を覚える列）</summary>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            return new List<KomokuItem>
            {
                new KomokuItem("Hizuke"),
                new KomokuItem("DenpyoNo"),
                new KomokuItem("TekiyoHinmei"),
                new KomokuItem("UriageKingaku"),
                new KomokuItem("Syohizei"),
                new KomokuItem("Kingaku"),
                new KomokuItem("ZeiRitsu_KeigenZeiRitsuMark"),
            };
        }

        /// <summary>出力の設定を印刷の設定に移します。</summary>
        public void SetOutputConditionProp()
        {
            // Call this before output, because ExecuteOutputHelper hands this object unchanged to
            // every per-destination calculation and to the document. Because the code comes from
            // CurrentCondition, a batch of several destinations still carries the screen's
            // destination code here.
            this.BeH5100PrintProp.CallerId = this.CallerId;
            this.BeH5100PrintProp.SeikyusakiCode = this.CurrentCondition.SeikyusakiCode;
            this.BeH5100PrintProp.ColorMode = this.OutputCondition.ColorMode;
        }

        /// <summary>請求書を出力した操作ログを書きます。</summary>
        public void WriteOperationLog(string callerId, BEH5100Condition condition, BEH5100PrintProp printProp)
        {
            // The log entry is built from the condition that was output, not from
            // CurrentCondition, so a caller that prints another destination passes that
            // destination's condition.
            PelrinixOperationLog.Write(callerId, H5100OperationLog.Create(condition, printProp));
        }

        #endregion

        #region 計算

        /// <summary>出力の状態情報を作ります。</summary>
        protected override OutputWorkerStateBase CreateDisplayViewState(BEH5100Condition condition, OutputConditionEx outputCondition)
        {
            // Each output gets its own state object, which holds a new ViewDocument.
            return new OutputWorkerState(condition, outputCondition);
        }

        /// <summary>請求先の見出しと明細を計算します。</summary>
        protected override BusinessResult CalculateOutput(BEH5100Condition condition)
        {
            // The proxy returns the header through this one-element list. The list must already
            // hold an entry, because index 0 is read back afterwards.
            List<BEH5100Header> headers = new List<BEH5100Header> { new BEH5100Header() };
            // The screen calculation uses its own print settings with IsGamenToPrint set, not
            // BeH5100PrintProp.
            BEH5100PrintProp printProp = new BEH5100PrintProp() { IsGamenToPrint = true };
            BusinessEntityResult<List<BEH5100>> result = CPH5100Factory.Create().CalculateOutput(this.CallerId, condition, headers, printProp);
            // The header is kept even when the call fails, so later edits read whatever the proxy
            // left in it.
            this.SeikyusakiHeader = headers[0];
            return result;
        }

        /// <summary>計算した明細を表示用ドキュメントに入れます。</summary>
        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            // The cast depends on CalculateOutput having returned a
            // BusinessEntityResult<List<BEH5100>>.
            BusinessEntityResult<List<BEH5100>> result = (BusinessEntityResult<List<BEH5100>>)resultBase;
            ViewDocument viewDocument = (ViewDocument)view;
            // Clearing first makes a recalculation replace the earlier rows instead of appending
            // to them.
            viewDocument.H5100Result.Clear();
            viewDocument.H5100Result.AddRange(result.Target);
        }

        /// <summary>
        /// 得意先を読んで info に入れます。ないときは check なら知らせて false を返します（check でなければ知らせずに false）。
        /// </summary>
        public bool GetTokuisaki(string code, BEH5100TokuisakiInfo info, bool check)
        {
            BusinessEntityResult<BEH5100TokuisakiInfo> result = CPH5100Factory.Create().GetTokuisaki(this.CallerId, code);
            // A failed call always shows the error box, whether or not check is set, and returns
            // false.
            if (result.Status != BusinessStatus.Ok)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, result);
                return false;
            }
            // A successful call with a null Target means the customer was not found.
            if (result.Target == null)
            {
                if (check)
                {
                    TormetoMessageBox.ShowExclamation(this.MainForm, "得意先が登録されていません。", this.Title);
                }
                return false;
            }
            // The result is copied into the caller's object, so the caller keeps its own
            // reference.
            result.Target.CopyTo(info);
            return true;
        }

        #endregion

        #region 画面・印刷の編集

        /// <summary>入金の行の摘要（［入金（種別）］。印刷では前後を詰めます）</summary>
        public string EditNyukinSyubetsu(PaymentType syubetsu, bool isPrint)
        {
            string name = KomokuEdit.GetNyukinSyubetsuString(syubetsu, this.SysInfo);
            // For print the name is trimmed, so a name padded as "X  " becomes "［入金（X）］". On the
            // screen the padding is kept inside the brackets.
            return "［入金（" + (isPrint ? name.Trim() : name) + "）］";
        }

        /// <summary>期間計の行の見出し（表示方法が「税率ごと」なら税率を入れます）</summary>
        public string EditKiaknkeiMei(short kikankeiHensyuType, BEH5100.DataKubunType dataKubun, bool isPrint, decimal zeiRitsu)
        {
            BEH5100Condition condition = this.CurrentCondition;
            // KikanZei_Total rows take the tax-total title and display method. All other rows take
            // the sales-total ones.
            bool zeiRow = dataKubun == BEH5100.DataKubunType.KikanZei_Total;
            string title;
            SyohizeiHyojiHoho hoho;
            switch (kikankeiHensyuType)
            {
                case BEH5100.KikankeiHensyu.外税:
                    title = zeiRow ? condition.TitleMeiSotozeiSyohizeikei : condition.TitleMeiSotozeiUriageGokei;
                    hoho = zeiRow ? condition.HyojijyokenSotozeiSyohizeikei : condition.HyojijyokenSotozeiUriageGokei;
                    break;
                case BEH5100.KikankeiHensyu.内税:
                    title = zeiRow ? condition.TitleMeiUchizeiSyohizeikei : condition.TitleMeiUchizeiUriageGokei;
                    hoho = zeiRow ? condition.HyojijyokenUchizeiSyohizeikei : condition.HyojijyokenUchizeiUriageGokei;
                    break;
                // Non-taxable totals have no tax-row title, and the display method is forced to
                // 表示しない so that no rate is ever put into the title.
                case BEH5100.KikankeiHensyu.非課税:
                    title = condition.TitleMeiHikazeiUriageGokei;
                    hoho = SyohizeiHyojiHoho.表示しない;
                    break;
                // Any other total type, including the grand total, uses the overall-total title
                // for non-tax rows.
                default:
                    title = zeiRow ? condition.TitleMeiSyohizeikei : condition.TitleMeiSeikyusyoikatsuSogokei;
                    hoho = zeiRow ? condition.HyojijyokenSyohizeikei : SyohizeiHyojiHoho.表示しない;
                    break;
            }
            // A null title becomes empty, and trailing blanks are removed before the rate is
            // inserted.
            title = (title ?? string.Empty).TrimEnd();
            // The rate is put into the caption only on tax rows whose display method is Aを表示.
            if (hoho == SyohizeiHyojiHoho.Aを表示 && zeiRow)
            {
                title = ClTool.ReplaceZeiritsuCaption(title, zeiRitsu);
            }
            // On the screen the title is indented by one leading space. In print it is not.
            return isPrint ? title : " " + title;
        }

        /// <summary>期間計の行の売上・数量欄（総合計の行だけ「今回請求額」の見出し）</summary>
        public string EditKiaknkeiUriSuKomoku(BEH5100 be5100, bool isPrint)
        {
            return be5100.DataKubun == BEH5100.DataKubunType.Kaisyu_Total && be5100.KikankeiHensyuType == BEH5100.KikankeiHensyu.合計 ? "今回請求額" : string.Empty;
        }

        /// <summary>期間計の行の消費税・単価欄（総合計の行は差引残高）</summary>
        public string EditKiaknkeiZeiTankaKomoku(BEH5100 be5100, bool isPrint)
        {
            // Every row except the grand-total line of Kaisyu_Total gets an empty string.
            if (be5100.DataKubun != BEH5100.DataKubunType.Kaisyu_Total || be5100.KikankeiHensyuType != BEH5100.KikankeiHensyu.合計)
            {
                return string.Empty;
            }
            // The balance comes from SeikyusakiHeader, which the last screen calculation stored.
            // The trailing space matches the closing parenthesis used on inclusive-tax amounts.
            return ClTool.GetDisplayString(this.SeikyusakiHeader.SashihikiZandaka, 0, NumericEditType.金額, false, false) + " ";
        }

        /// <summary>入金の行の入金額（入金種別の欄）</summary>
        public decimal GetNyukinKingaku(BEH5100 be5100)
        {
            // Each listed payment type returns its own amount field. Any other type falls through
            // to Genkin.
            switch (be5100.NyukinSyubetu)
            {
                case PaymentType.Check:
                    return be5100.Kogite;
                case PaymentType.Transfer:
                    return be5100.Furikomi;
                case PaymentType.PromissoryNote:
                    return be5100.Tegata;
                case PaymentType.Discount:
                    return be5100.Sosai;
                case PaymentType.OffsetDiscount:
                    return be5100.Nebiki;
                case PaymentType.Other:
                    return be5100.Sonota;
                case PaymentType.DeductedOfDebt:
                    return be5100.Densai;
                default:
                    return be5100.Genkin;
            }
        }

        /// <summary>軽減税率・非課税の明細の識別印（条件で出すときだけ）</summary>
        public string GetShikibetsuMark(BEH5100 be5100)
        {
            // When the mark is turned off, the result is a single space rather than an empty
            // string, so the column still holds one character.
            if (!this.CurrentCondition.IsShikibetsuMark)
            {
                return " ";
            }
            // The zero-rate test comes first, so a zero-rate row shows "N" even if its tax kind is
            // Keigen.
            if (be5100.ZeiRitsu == decimal.Zero)
            {
                return "N";
            }
            return be5100.ZeiSyubetsu == TaxKind.Keigen ? "*" : " ";
        }

        /// <summary>期間計の行の金額欄（内税の行は括弧で囲みます）</summary>
        public string EditDispKiaknkeiKingakuKomoku(BEH5100 be5100, bool isPrint)
        {
            string kingaku = ClTool.GetDisplayString(be5100.Gokei, 0, NumericEditType.金額, false, false);
            // Inclusive-tax totals are wrapped in parentheses. Every other total gets a trailing
            // space in place of the closing parenthesis.
            return be5100.KikankeiHensyuType == BEH5100.KikankeiHensyu.内税 ? "(" + kingaku + ")" : kingaku + " ";
        }

        /// <summary>期間計の税の行の金額欄</summary>
        public string EditDispKiaknkeiKingakuKomokuZeiRow(BEH5100 be5100, bool isPrint)
        {
            // Inclusive-tax rows stay blank unless the condition's IsUchizeiTo is set.
            if (be5100.KikankeiHensyuType == BEH5100.KikankeiHensyu.内税 && !this.CurrentCondition.IsUchizeiTo)
            {
                return string.Empty;
            }
            return this.EditDispKiaknkeiKingakuKomoku(be5100, isPrint);
        }

        #endregion

        #region 出力

        /// <summary>出力ドキュメント</summary>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            return new ReportOutputDocument();
        }

        /// <summary>請求書の設計書（連続用紙 1～3、単票 4～）</summary>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            // A SeikyuYoshiki below DefYoshiIdx.MinTanpyou selects the continuous-form editor. Any
            // other value selects the single-sheet editor.
            LayoutEditorH5100 editor = this.CurrentCondition.SeikyuYoshiki < DefYoshiIdx.MinTanpyou
                ? (LayoutEditorH5100)new LayoutEditor5100Ren(this.CurrentCondition) : new LayoutEditor5100Tan(this.CurrentCondition);
            return editor.Edit(this.CallerId, "TORMETO.Pelrinix.H5100.Seikyusyo.OutputDesign");
        }

        /// <summary>Excel の設計書（印刷と同じもの）</summary>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // The Excel output reuses the print layout, so any change to GetOutputDesignLayout
            // changes Excel output as well.
            return this.GetOutputDesignLayout();
        }

        /// <summary>請求先の見出しと明細を計算し、鏡（請求額の囲み）の行を先頭にして出力ドキュメントに渡します。</summary>
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            BEH5100Condition condition = workerState.Condition;
            List<BEH5100Header> headers = new List<BEH5100Header>();
            List<H5100OutputEntity> records = new List<H5100OutputEntity>();
            // The listed destinations are used only when SeikyusakiList is set and
            // IsGamenPrintTanpyo is true. Otherwise only the condition's own destination is
            // output.
            List<string> codes = this.SeikyusakiList != null && this.IsGamenPrintTanpyo
                ? this.SeikyusakiList.Select(h => h.H5100SeikyusakiInfo.TokuisakiCode).ToList() : new List<string> { condition.SeikyusakiCode };
            foreach (string code in codes)
            {
                // Each destination works on a clone, so setting the code does not change the
                // shared condition.
                BEH5100Condition own = condition.Clone();
                own.SeikyusakiCode = code;
                List<BEH5100Header> one = new List<BEH5100Header> { new BEH5100Header() };
                // Output calculation uses BeH5100PrintProp, unlike the screen calculation, which
                // uses its own settings.
                BusinessEntityResult<List<BEH5100>> rows = CPH5100Factory.Create().CalculateOutput(this.CallerId, own, one, this.BeH5100PrintProp);
                // The first failing destination ends the whole output. Rows gathered for earlier
                // destinations are never handed to the document.
                if (rows.Status != BusinessStatus.Ok)
                {
                    workerState.ErrorInfo = rows;
                    return;
                }
                // Cancellation is checked only after each destination's calculation has finished.
                if (context.Cancel)
                {
                    outputEngine.Cancel = true;
                    return;
                }
                // A header is added even when its destination has no rows. Its list position is
                // passed as the index that links its entities to it.
                headers.Add(one[0]);
                this.AddOutputEntities(records, rows.Target, own, one[0], headers.Count - 1);
            }

            ReportOutputDocument document = (ReportOutputDocument)outputEngine.Document;
            document.CallerId = this.CallerId;
            document.BeH5100PrintProp = this.BeH5100PrintProp;
            // The output method is always set to PDF file here, whatever OutputCondition holds.
            document.OutputMethod = OutputMethodType.PdfFile;
            document.SeikyusakiList = headers;
            document.NonOutputSeikyusakiList = new List<BEH5100Header>();
            // ToPage is set to int.MaxValue so that no page limit cuts the output short.
            document.PrintSettings = new PrintCondition() { ToPage = int.MaxValue };
            BEH5100Condition printed = condition.Clone();
            // An empty period end is filled from the first destination's Seikyubi, and only in the
            // clone used as the document header.
            if (printed.SeikyuKikanTo == IntDate.Empty && headers.Count > 0)
            {
                printed.SeikyuKikanTo = headers[0].Seikyubi;
            }
            outputEngine.Document.Header = new List<BEH5100Condition> { printed };
            // Records are added only when there are at least two. No rows at all, or a lone cover
            // row, leaves the document without records.
            if (records.Count > 1)
            {
                outputEngine.Document.AddRecords(records);
            }
            // The batch is marked as printed only when this run was a batch output.
            this.IsOutputPrintTanpyo = this.IsGamenPrintTanpyo;
        }

        /// <summary>請求先１件の鏡と明細を、印刷の欄（宛名・品名・金額・見出し）を埋めた出力の行にして加えます。</summary>
        private void AddOutputEntities(List<H5100OutputEntity> records, List<BEH5100> rows, BEH5100Condition condition, BEH5100Header header, int index)
        {
            // A destination with no rows gets no cover row either, so nothing is added for it.
            if (rows.Count == 0)
            {
                return;
            }
            BEH5100TokuisakiInfo info = header.H5100SeikyusakiInfo;
            H5100OutputEntity kagami = new H5100OutputEntity(new BEH5100()
            {
                DataKubun = BEH5100.DataKubunType.Kagami,
                SeikyusakiCode = info.TokuisakiCode,
                TokuisakiCode = info.TokuisakiCode,
                TokuisakiMei1 = info.TokuisakiMei1,
                TokuisakiMei2 = info.TokuisakiMei2,
                TokuisakiYubinBango = info.YubinBango,
            }) { SeikyusakiIndex = index, JisyaMeiRow1 = this.SysInfo.CompanyName };
            // The honorific " 様" is used only when the condition's IsKeisyo is set.
            string keisyo = condition.IsKeisyo ? " 様" : string.Empty;
            // 先方担当者名を出すときは、敬称はその行に付けます。
            string tantosya = condition.IsSenpoTantousyaMei ? info.SenpoTantosyaMei : string.Empty;
            // For example, with contact "A" and the honorific on, row 3 becomes "  A 様", and
            // keisyo is cleared so the name rows get no honorific.
            kagami.MeiRow3 = string.IsNullOrEmpty(tantosya) ? string.Empty : "  " + tantosya + keisyo;
            keisyo = string.IsNullOrEmpty(tantosya) ? keisyo : string.Empty;
            // Without a contact, the honorific goes on the last name row that is filled. If
            // TokuisakiMei2 is empty, row 1 becomes Mei1 + " 様". Otherwise row 2 becomes Mei2 + "
            // 様".
            kagami.MeiRow1 = info.TokuisakiMei1 + (string.IsNullOrEmpty(info.TokuisakiMei2) ? keisyo : string.Empty);
            kagami.MeiRow2 = info.TokuisakiMei2 + (string.IsNullOrEmpty(info.TokuisakiMei2) ? string.Empty : keisyo);
            kagami.JyusyoRow1 = info.Jyusyo1;
            kagami.JyusyoRow2 = info.Jyusyo2;
            records.Add(kagami);
            // SeikyusakiHeading rows are skipped, and the cover row built above leads this
            // destination's rows instead.
            foreach (BEH5100 row in rows.Where(r => r.DataKubun != BEH5100.DataKubunType.SeikyusakiHeading))
            {
                H5100OutputEntity entity = new H5100OutputEntity(row) { SeikyusakiIndex = index };
                switch (row.DataKubun)
                {
                    case BEH5100.DataKubunType.Denpyo:
                        // Payment slips get a caption and the amount for their payment type. All
                        // other slips show Genkin as the sales amount, together with the tax mark.
                        if (row.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.Nyukin)
                        {
                            entity.NyukinSyubetsuMei = this.EditNyukinSyubetsu(row.NyukinSyubetu, true);
                            entity.NyukingakuMeisai = this.GetNyukinKingaku(row);
                        }
                        else
                        {
                            entity.UriageKingaku = row.Genkin;
                            entity.ShikibetsuMark = this.GetShikibetsuMark(row);
                        }
                        break;
                    case BEH5100.DataKubunType.Zei:
                        entity.TaxText = ClTool.ReplaceZeiritsuCaption(condition.TitleMeiDenpyoSotozeiSyohizeikei, row.ZeiRitsu);
                        // The slip tax is the outer-tax total plus the adjustment.
                        entity.SyohizeiTo = row.SotoZeiGokei + row.Hoseigaku;
                        break;
                    case BEH5100.DataKubunType.DenpyoTotal:
                        entity.TotalCaption = condition.IsUriageDenpyoGokeiKingaku && row.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.Uriage
                            ? condition.TitleMeiNohinsyogotoSogokei : string.Empty;
                        // The slip total includes Hoseigaku. For example, Gokei 1000, SotoZeiGokei
                        // 100 and Hoseigaku -1 give 1099. The delivery-destination total below
                        // leaves Hoseigaku out.
                        entity.GokeiKingaku = row.Gokei + row.SotoZeiGokei + row.Hoseigaku;
                        break;
                    case BEH5100.DataKubunType.Nonyusaki:
                        // Trim removes the joining space when either name part is empty.
                        entity.NonyusakiTitle = "■" + (row.NonyusakiMei1 + " " + row.NonyusakiMei2).Trim();
                        break;
                    case BEH5100.DataKubunType.NonyusakiTotal:
                        entity.TotalCaption = condition.TitleMeiNonyusakikei;
                        entity.GokeiKingaku = row.Gokei + row.SotoZeiGokei;
                        break;
                    case BEH5100.DataKubunType.Kaisyu_Total:
                    case BEH5100.DataKubunType.KikanZei_Total:
                        // Both kinds of period total share the caption and amount helpers, called
                        // with isPrint true. The amount text is trimmed of its padding.
                        entity.TotalCaption = this.EditKiaknkeiMei(row.KikankeiHensyuType, row.DataKubun, true, row.ZeiRitsu);
                        entity.TotalText = this.EditDispKiaknkeiKingakuKomokuZeiRow(row, true).Trim();
                        break;
                    case BEH5100.DataKubunType.ZeiUchiwake_Caption:
                        // The system setting decides between the tax-excluded and the tax-included
                        // breakdown texts, both for the caption and for the detail row below.
                        entity.ZeiUchiwake = this.SysInfo.ZeiritsuUchiwakeHyoki == ZeiritsuUchiwakeHyokiType.税抜の内税を表示
                            ? KomokuEdit.ZeiUchiwakeCaption : KomokuEdit.ZeiUchiwakeKomiCaption;
                        break;
                    case BEH5100.DataKubunType.ZeiUchiwake:
                        // The breakdown base is Gokei plus the inner-tax total plus the inner-tax
                        // adjustment.
                        decimal gokeigaku = row.Gokei + row.UchiZeiGokei + row.UchiZeiHoseigaku;
                        entity.ZeiUchiwake = this.SysInfo.ZeiritsuUchiwakeHyoki == ZeiritsuUchiwakeHyokiType.税抜の内税を表示
                            ? KomokuEdit.EditZeiUchiwakeText(row.ZeiRitsu, gokeigaku, row.SotoZeiGokei, row.UchiZeiGokei, 0, 0, row.ZeiSyubetsu, this.SysInfo.KeigenZeiritsuMark)
                            : KomokuEdit.EditZeiUchiwakeKomiText(row.ZeiRitsu, gokeigaku, row.SotoZeiGokei, row.UchiZeiGokei, 0, 0, row.ZeiSyubetsu, this.SysInfo.KeigenZeiritsuMark);
                        break;
                }
                // Every row that is not a heading is added, including kinds not handled above,
                // which carry only SeikyusakiIndex beyond the row itself.
                records.Add(entity);
            }
        }

        #endregion

        /// <summary>帳票出力スレッドに渡すワーカークラス</summary>
        private class OutputWorkerState : OutputWorkerStateBase
        {
            /// <summary>コンストラクタ</summary>
            public OutputWorkerState(BEH5100Condition condition, OutputConditionEx outputCondition)
                : base(condition, outputCondition)
            {
                // Each state gets a new ViewDocument, and ReflectedViewDocument casts the view it
                // receives to this type.
                this.ViewDocument = new ViewDocument();
            }
        }
    }
}
