/*
 * Computes and outputs the payment statement for one payee. For the screen, CalculateOutput
 * fetches the payee header first and stores it in ShiharaisakiHeader, then fetches the detail
 * rows, which ReflectedViewDocument copies into the view document. For printing,
 * ExecuteOutputHelper fetches the header and rows again, builds a cover row from the payee info,
 * and turns each row into an output entity whose captions and amounts come from the Edit… and Get…
 * helpers. Those helpers read CurrentCondition and SysInfo. The closing-balance text reads the
 * header stored by CalculateOutput.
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

namespace TORMETO.Pelrinix.Client.Report.S5100
{
    /// <summary>
    /// S5100（支払明細書）帳票コントローラクラスです。画面で入力した支払先の、印刷条件の精算期間の仕入・支払の明細と
    /// 期間計を計算し、画面と印刷に渡します。
    /// </summary>
    internal class ReportController : PelrinixReportControllerBase<BES5100Condition>
    {
        #region プロパティ

        /// <summary>罫線と文字の色の項目名</summary>
        public override string ColorItemName
        {
            // Fifteen comma-separated slots: seven names (ruled lines, title, detail, slip total,
            // receiving-destination total, period total, negative values) followed by eight empty
            // ones.
            get { return "罫線,タイトル行,明細行,伝票計,入荷先計,期間計,マイナス値,,,,,,,,"; }
        }

        /// <summary>印刷の設定（画面からの印刷かなど）</summary>
        public BES5100PrintProp BeS5100PrintProp { get; set; }

        /// <summary>計算した支払先の見出し（前月残高、期間の支払・仕入、差引残高、支払先の情報）</summary>
        public BES5100Header ShiharaisakiHeader { get; private set; }

        #endregion

        #region コンストラクタ

        /// <summary>コンストラクタ</summary>
        public ReportController(System.Windows.Forms.Form mainForm, IContainer container)
            : base(mainForm, container)
        {
            // The print settings and the header start as empty objects, so ShiharaisakiHeader is
            // not null before the first calculation.
            this.BeS5100PrintProp = new BES5100PrintProp();
            this.ShiharaisakiHeader = new BES5100Header();
            this.m_ItemSelectDialog = new ItemSelectDialog(this);
        }

        #endregion

        #region 印刷条件の保存・項目

        /// <summary>保存された印刷条件を読みます。</summary>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // Saved conditions are loaded here and saved below through the service, under this
            // screen's CallerId.
            return CPS5100Factory.Create().LoadPelrinixApp(this.CallerId);
        }

        /// <summary>印刷条件を保存します。</summary>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            CPS5100Factory.Create().SavePelrinixApp(this.CallerId, amcList);
        }

        /// <summary>画面の列（ユーザー設定幅を覚える列）</summary>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            return new List<KomokuItem>
            {
                new KomokuItem("Hizuke"),
                new KomokuItem("DenpyoNo"),
                new KomokuItem("TekiyoHinmei"),
                new KomokuItem("Suryo"),
                new KomokuItem("Tanka"),
                new KomokuItem("Kingaku"),
                new KomokuItem("ZeiRitsu_KeigenZeiRitsuMark"),
            };
        }

        /// <summary>出力の設定を印刷の設定に移します（画面からの印刷でなければ印刷の設定を初めに戻します）。</summary>
        public void SetOutputConditionProp()
        {
            // Copies only the caller id, the condition's payee code and the output color mode; all
            // other print settings keep their values.
            this.BeS5100PrintProp.CallerId = this.CallerId;
            this.BeS5100PrintProp.ShiharaisakiCode = this.CurrentCondition.ShiharaisakiCode;
            this.BeS5100PrintProp.ColorMode = this.OutputCondition.ColorMode;
        }

        #endregion

        #region 計算

        /// <summary>出力の状態情報を作ります。</summary>
        protected override OutputWorkerStateBase CreateDisplayViewState(BES5100Condition condition, OutputConditionEx outputCondition)
        {
            return new OutputWorkerState(condition, outputCondition);
        }

        /// <summary>支払先の見出しと明細を計算します。</summary>
        protected override BusinessResult CalculateOutput(BES5100Condition condition)
        {
            // The header is fetched first. If that fails, its result is returned as is, the detail
            // calculation is skipped and ShiharaisakiHeader keeps its previous value.
            BusinessEntityResult<BES5100Header> header = CPS5100Factory.Create().GetShiharaisakiHeader(this.CallerId, condition);
            if (header.Status != BusinessStatus.Ok)
            {
                return header;
            }
            // Stored before the details are calculated; EditKiaknkeiZeiTankaKomoku reads the
            // closing balance from it.
            this.ShiharaisakiHeader = header.Target;
            return CPS5100Factory.Create().CalculateOutput(this.CallerId, condition);
        }

        /// <summary>計算した明細を表示用ドキュメントに入れます。</summary>
        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            // resultBase is the detail list from CalculateOutput. The list is cleared first so
            // that each run replaces the earlier rows instead of appending to them.
            BusinessEntityResult<List<BES5100>> result = (BusinessEntityResult<List<BES5100>>)resultBase;
            ViewDocument viewDocument = (ViewDocument)view;
            viewDocument.S5100Result.Clear();
            viewDocument.S5100Result.AddRange(result.Target);
        }

        /// <summary>
        /// 支払先を読んで info に入れます。ないときは check なら知らせて false を返します（check でなければ知らせずに false）。
        /// </summary>
        public bool GetShiresaki(string code, BES5100ShiresakiInfo info, bool check)
        {
            // Three outcomes. A service error shows an error box and returns false. No payee
            // returns false, with a warning only when check is true. A found payee is copied into
            // info and returns true. On false, info is left as it was.
            BusinessEntityResult<BES5100ShiresakiInfo> result = CPS5100Factory.Create().GetShiresaki(this.CallerId, code);
            if (result.Status != BusinessStatus.Ok)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, result);
                return false;
            }
            if (result.Target == null)
            {
                if (check)
                {
                    TormetoMessageBox.ShowExclamation(this.MainForm, "支払先が登録されていません。", this.Title);
                }
                return false;
            }
            result.Target.CopyTo(info);
            return true;
        }

        #endregion

        #region 画面・印刷の編集

        /// <summary>支払種別の名前（印刷では全角で前後を詰めます）</summary>
        public string EditShiharaiSyubetsu(PaymentType syubetsu, bool isPrint)
        {
            string name = KomokuEdit.GetShiharaiSyubetsuString(syubetsu, this.SysInfo);
            // The screen keeps the name as given; print trims the surrounding spaces.
            return isPrint ? name.Trim() : name;
        }

        /// <summary>
        /// 期間計の行の見出し（印刷条件の合計行のタイトル。表示方法が「Aを表示」なら税率を入れます）。
        /// </summary>
        public string EditKiaknkeiMei(int kikankeiHensyuType, BES5100.DataKubunType dataKubun, bool isPrint, decimal zeiRitsu)
        {
            BES5100Condition condition = this.CurrentCondition;
            string title;
            SyohizeiHyojiHoho hoho;
            // Each period-total kind picks its caption and tax-display setting from the condition;
            // non-taxable purchases and payment adjustments never show a rate.
            switch (kikankeiHensyuType)
            {
                case BES5100.KikankeiHensyu.外税仕入合計:
                    title = condition.TitleMeiSotozeiShireGokei;
                    hoho = condition.HyojijyokenSotozeiShireGokei;
                    break;
                case BES5100.KikankeiHensyu.内税仕入合計:
                    title = condition.TitleMeiUchizeiShireGokei;
                    hoho = condition.HyojijyokenUchizeiShireGokei;
                    break;
                case BES5100.KikankeiHensyu.非課税仕入合計:
                    title = condition.TitleMeiHikazeiShireGokei;
                    hoho = SyohizeiHyojiHoho.表示しない;
                    break;
                case BES5100.KikankeiHensyu.外税消費税計:
                    title = condition.TitleMeiSotozeiSyohizeikei;
                    hoho = condition.HyojijyokenSotozeiSyohizeikei;
                    break;
                case BES5100.KikankeiHensyu.内税消費税計:
                    title = condition.TitleMeiUchizeiSyohizeikei;
                    hoho = condition.HyojijyokenUchizeiSyohizeikei;
                    break;
                case BES5100.KikankeiHensyu.支払調整額:
                    title = condition.TitleMeiShiharaiChoseigaku;
                    hoho = SyohizeiHyojiHoho.表示しない;
                    break;
                default:
                    // 総合計の税の行は消費税計（H5100 の総合計と同じ）
                    bool zeiRow = dataKubun == BES5100.DataKubunType.期間計科目内訳行;
                    title = zeiRow ? condition.TitleMeiSyohizeikei : condition.TitleMeiMeisaisyoikatsuSogokei;
                    hoho = zeiRow ? condition.HyojijyokenSyohizeikei : SyohizeiHyojiHoho.表示しない;
                    break;
            }
            // A null caption becomes empty, and trailing spaces are removed before use.
            title = (title ?? string.Empty).TrimEnd();
            // The rate is put into the caption only when the setting is Aを表示 and the row is a
            // breakdown row.
            if (hoho == SyohizeiHyojiHoho.Aを表示 && dataKubun == BES5100.DataKubunType.期間計科目内訳行)
            {
                title = ClTool.ReplaceZeiritsuCaption(title, zeiRitsu);
            }
            // The screen gets one leading space; print gets the caption alone.
            return isPrint ? title : " " + title;
        }

        /// <summary>期間計の行の数量欄（総合計の行だけ「期末残高」の見出し）</summary>
        public string EditKiaknkeiUriSuKomoku(BES5100 be5100, bool isPrint)
        {
            // Only the grand-total row gets the 差引残高 caption; every other row gets an empty
            // string.
            return be5100.KikankeiHensyuType == BES5100.KikankeiHensyu.総合計 ? "差引残高" : string.Empty;
        }

        /// <summary>期間計の行の単価欄（総合計の行は差引残高）</summary>
        public string EditKiaknkeiZeiTankaKomoku(BES5100 be5100, bool isPrint)
        {
            if (be5100.KikankeiHensyuType != BES5100.KikankeiHensyu.総合計)
            {
                return string.Empty;
            }
            // Uses the closing balance from the header stored by CalculateOutput, with no decimals
            // and a trailing space where inclusive-tax totals have their closing parenthesis.
            return ClTool.GetDisplayString(this.ShiharaisakiHeader.SashihikiZandaka, 0, NumericEditType.金額, false, false) + " ";
        }

        /// <summary>支払の行の金額（支払額と手数料などの調整額の合計）</summary>
        public decimal GetShiharaiKingaku(BES5100 be5100)
        {
            // e.g. a payment of 100,000 with an adjustment of 660 gives 100,660.
            return be5100.ShiharaiKingaku + be5100.ShiharaiChoseigaku;
        }

        /// <summary>税込・非課税の明細の識別印（条件で出すときだけ。外税は空白）</summary>
        public string GetShikibetsuMark(BES5100 be5100)
        {
            // A single space, not an empty string, is returned when marks are off or when the row
            // is outside-tax.
            if (!this.CurrentCondition.IsShikibetsuMark)
            {
                return " ";
            }
            switch (be5100.ZeiKubun)
            {
                case BES5100.ZeiKubunType.内税:
                    return "*";
                case BES5100.ZeiKubunType.非課税:
                    return "#";
                default:
                    return " ";
            }
        }

        /// <summary>期間計の行の金額欄</summary>
        public string EditDispKiaknkeiKingakuKomoku(BES5100 be5100, bool isPrint)
        {
            decimal kingaku = be5100.Gokei;
            // Inclusive-tax purchase totals and inclusive-tax totals are wrapped in parentheses.
            // Every other total gets a trailing space instead, so both forms end one character
            // after the digits.
            if (be5100.KikankeiHensyuType == BES5100.KikankeiHensyu.内税仕入合計 || be5100.KikankeiHensyuType == BES5100.KikankeiHensyu.内税消費税計)
            {
                return "(" + ClTool.GetDisplayString(kingaku, 0, NumericEditType.金額, false, false) + ")";
            }
            return ClTool.GetDisplayString(kingaku, 0, NumericEditType.金額, false, false) + " ";
        }

        /// <summary>期間計の税率ごとの行の金額欄</summary>
        public string EditDispKiaknkeiKingakuKomokuZeiRow(BES5100 be5100, bool isPrint)
        {
            // Tax-rate rows use exactly the same formatting as the period-total amount.
            return this.EditDispKiaknkeiKingakuKomoku(be5100, isPrint);
        }

        #endregion

        #region 出力

        /// <summary>出力ドキュメント</summary>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            return new ReportOutputDocument();
        }

        /// <summary>明細書の設計書</summary>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            // The layout is built on the named design from the current condition.
            return new LayoutEditorS5100(this.CurrentCondition).Edit(this.CallerId, "TORMETO.Pelrinix.S5100.Meisaisyo.OutputDesign");
        }

        /// <summary>Excel の設計書（印刷と同じもの）</summary>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // Excel output reuses the print layout.
            return this.GetOutputDesignLayout();
        }

        /// <summary>支払先の見出しと明細を計算し、鏡（残高の囲み）の行を先頭にして出力ドキュメントに渡します。</summary>
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            // The header and rows are fetched again for the worker's condition rather than taken
            // from the screen. A failing call stores its result in ErrorInfo and stops before the
            // document is touched.
            BES5100Condition condition = workerState.Condition;
            BusinessEntityResult<BES5100Header> header = CPS5100Factory.Create().GetShiharaisakiHeader(this.CallerId, condition);
            if (header.Status != BusinessStatus.Ok)
            {
                workerState.ErrorInfo = header;
                return;
            }
            BusinessEntityResult<List<BES5100>> rows = CPS5100Factory.Create().CalculateOutput(this.CallerId, condition);
            if (rows.Status != BusinessStatus.Ok)
            {
                workerState.ErrorInfo = rows;
                return;
            }
            // Cancellation is checked only after both service calls have returned.
            if (context.Cancel)
            {
                outputEngine.Cancel = true;
                return;
            }

            ReportOutputDocument document = (ReportOutputDocument)outputEngine.Document;
            document.CallerId = this.CallerId;
            document.BeS5100PrintProp = this.BeS5100PrintProp;
            // The document always targets a PDF file and holds this one payee, no non-output
            // payees and all pages (ToPage is int.MaxValue).
            document.OutputMethod = OutputMethodType.PdfFile;
            document.ShiharaisakiList = new List<BES5100Header> { header.Target };
            document.NonOutputShiharaisakiList = new List<BES5100Header>();
            document.PrintSettings = new PrintCondition() { ToPage = int.MaxValue };
            outputEngine.Document.Header = new List<BES5100Condition> { condition };

            // With no rows, the document keeps its settings and header but gets no records, not
            // even the cover row.
            if (rows.Target.Count == 0)
            {
                return;
            }
            BES5100ShiresakiInfo info = header.Target.S5100ShiharaisakiInfo;
            List<S5100OutputEntity> records = new List<S5100OutputEntity>();
            // The cover row is added first and is built from the payee info in the header.
            S5100OutputEntity kagami = new S5100OutputEntity(new BES5100()
            {
                DataKubun = BES5100.DataKubunType.Kagami,
                ShiharaisakiCode = info.ShiresakiCode,
                ShiresakiCode = info.ShiresakiCode,
                ShiresakiMei1 = info.ShiresakiMei1,
                ShiresakiMei2 = info.ShiresakiMei2,
                ShiresakiYubinBango = info.ShiresakiYubinBango,
            });
            // 先方担当者名を出すときは、敬称はその行に付けます。
            string tantosya = condition.IsSenpoTantousyaMei ? info.SenpoTantosyaMei : string.Empty;
            // The contact line is indented by two spaces. It is empty when contact names are off
            // or the name is empty.
            kagami.MeiRow3 = string.IsNullOrEmpty(tantosya) ? string.Empty : "  " + tantosya + (condition.IsKeisyo ? " 様" : string.Empty);
            // Without a contact line, the honorific goes on the payee name. It goes on the second
            // name line if that line has text, and otherwise on the first, so it appears once.
            bool keisyo = condition.IsKeisyo && string.IsNullOrEmpty(tantosya);
            kagami.MeiRow1 = info.ShiresakiMei1 + (keisyo && string.IsNullOrEmpty(info.ShiresakiMei2) ? " 様" : string.Empty);
            kagami.MeiRow2 = info.ShiresakiMei2 + (keisyo && !string.IsNullOrEmpty(info.ShiresakiMei2) ? " 様" : string.Empty);
            kagami.JyusyoRow1 = info.Jyusyo1;
            kagami.JyusyoRow2 = info.Jyusyo2;
            records.Add(kagami);
            // Bank-name rows are left out; every other row follows the cover row in the order
            // returned.
            foreach (BES5100 row in rows.Target.Where(r => r.DataKubun != BES5100.DataKubunType.金融機関名))
            {
                records.Add(this.CreateOutputEntity(row, condition, header.Target));
            }
            outputEngine.Document.AddRecords(records);
        }

        /// <summary>明細書の１行を、印刷の欄（品名・金額・見出し）を埋めた出力の行にします。</summary>
        private S5100OutputEntity CreateOutputEntity(BES5100 row, BES5100Condition condition, BES5100Header header)
        {
            // Index 0 points at the single payee placed in ShiharaisakiList.
            S5100OutputEntity entity = new S5100OutputEntity(row) { ShiharaisakiIndex = 0 };
            switch (row.DataKubun)
            {
                case BES5100.DataKubunType.明細情報:
                    // Payment slips fill the payment kind and amount; other detail rows fill the
                    // purchase amount and the tax mark.
                    if (row.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.伝票番号)
                    {
                        entity.ShiharaiSyubetsuMei = this.EditShiharaiSyubetsu(row.ShiharaiSyubetu, true);
                        entity.ShiharaigakuMeisai = this.GetShiharaiKingaku(row);
                    }
                    else
                    {
                        entity.ShireKingaku = row.Genkin;
                        entity.ShikibetsuMark = this.GetShikibetsuMark(row);
                    }
                    break;
                case BES5100.DataKubunType.内訳行:
                    entity.TaxText = ClTool.ReplaceZeiritsuCaption(condition.TitleMeiDenpyoSotozeiSyohizeikei, row.ZeiRitsu);
                    entity.SyohizeiTo = row.SotoZeiGokei + row.Hoseigaku;
                    break;
                case BES5100.DataKubunType.受領書:
                    // The slip total caption appears only on cash-and-deposit ledger slips, and
                    // only when the slip-total setting is on.
                    entity.TotalCaption = row.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.現金預金出納帳伝票 && condition.IsShireDenpyoGokeiKingaku
                        ? condition.TitleMeiShireDenpyogotoSogokei : string.Empty;
                    // e.g. 10,000 plus outside tax 1,000 plus a correction of -1 gives 10,999.
                    entity.GokeiKingaku = row.Gokei + row.SotoZeiGokei + row.Hoseigaku;
                    break;
                case BES5100.DataKubunType.入荷先計:
                    entity.TotalCaption = condition.TitleMeiNyukasakikei;
                    // Unlike the slip total, the correction amount is not added.
                    entity.GokeiKingaku = row.Gokei + row.SotoZeiGokei;
                    break;
                case BES5100.DataKubunType.期間計科目:
                    entity.TotalCaption = this.EditKiaknkeiMei(row.KikankeiHensyuType, row.DataKubun, true, row.ZeiRitsu);
                    // Trim drops the trailing padding space for print; the parentheses of
                    // inclusive-tax totals stay.
                    entity.TotalText = this.EditDispKiaknkeiKingakuKomoku(row, true).Trim();
                    break;
                case BES5100.DataKubunType.期間計科目内訳行:
                    entity.TotalZeiCaption = this.EditKiaknkeiMei(row.KikankeiHensyuType, row.DataKubun, true, row.ZeiRitsu);
                    entity.TotalText = this.EditDispKiaknkeiKingakuKomokuZeiRow(row, true).Trim();
                    break;
                case BES5100.DataKubunType.支払内訳行:
                    // The caption style follows the system's tax breakdown setting.
                    entity.ZeiUchiwake = this.SysInfo.ZeiritsuUchiwakeHyoki == ZeiritsuUchiwakeHyokiType.税抜の内税を表示
                        ? KomokuEdit.ZeiUchiwakeCaption : KomokuEdit.ZeiUchiwakeKomiCaption;
                    break;
                case BES5100.DataKubunType.支払内訳行数値:
                    // The total including inside tax, e.g. 10,000 + 800 + 0 = 10,800, is formatted
                    // by the text builder that matches the same setting.
                    decimal gokeigaku = row.Gokei + row.UchiZeiGokei + row.UchiZeiHoseigaku;
                    entity.ZeiUchiwake = this.SysInfo.ZeiritsuUchiwakeHyoki == ZeiritsuUchiwakeHyokiType.税抜の内税を表示
                        ? KomokuEdit.EditZeiUchiwakeText(row.ZeiRitsu, gokeigaku, row.SotoZeiGokei, row.UchiZeiGokei, 0, 0, row.ZeiSyubetsu, this.SysInfo.KeigenZeiritsuMark)
                        : KomokuEdit.EditZeiUchiwakeKomiText(row.ZeiRitsu, gokeigaku, row.SotoZeiGokei, row.UchiZeiGokei, 0, 0, row.ZeiSyubetsu, this.SysInfo.KeigenZeiritsuMark);
                    break;
            }
            // Rows of any other kind get no extra fields set here.
            return entity;
        }

        #endregion

        /// <summary>帳票出力スレッドに渡すワーカークラス</summary>
        private class OutputWorkerState : OutputWorkerStateBase
        {
            /// <summary>コンストラクタ</summary>
            public OutputWorkerState(BES5100Condition condition, OutputConditionEx outputCondition)
                : base(condition, outputCondition)
            {
                // Each worker state owns a new ViewDocument, separate from the screen's.
                this.ViewDocument = new ViewDocument();
            }
        }
    }
}
