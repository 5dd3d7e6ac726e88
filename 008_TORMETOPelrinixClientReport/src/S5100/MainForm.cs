/*
 * Shows a payment-statement inquiry for one payee, with the payee's details and totals above a
 * virtual grid of statement rows. The code-set handlers look up the payee into m_BEShiresakiInfo.
 * OnEditRecalc writes the payee code into ReportController.CurrentCondition and hands control to
 * the base recalculation. When the inquiry finishes, ViewCompleted fills the summary labels and
 * rebuilds m_DisplayEntity through UpdateViewData. The cell, copy and zoom handlers then read
 * m_DisplayEntity by grid row index, so the list and ViewMain.DataRowCount must stay in step.
 * Preview, print and print settings set the output properties on ReportController before opening
 * its dialogs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts.Label;
using TORMETO.OutputTools;
using TORMETO.EBTool;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.S5100
{
    /// <summary>
    /// 支払明細書照会画面クラスです。
    /// </summary>
    public class MainForm : PelrinixReportViewFormBase
    {
        #region プロパティ

        /// <summary>
        /// 支払先情報エンティティを取得、設定します。
        /// </summary>
        private BES5100ShiresakiInfo m_BEShiresakiInfo;

        /// <summary>
        /// Validate発生フラグ
        /// </summary>
        public bool IsValidate { get; set; }

        /// <summary>
        /// Rows shown in the grid, in display order: grid row i is m_DisplayEntity[i]. Only
        /// UpdateViewData rebuilds it. It is created in the constructor, so the cell, copy and zoom
        /// handlers never see null.
        /// </summary>
        private List<BES5100> m_DisplayEntity;

        /// <summary>
        /// 閲覧ドキュメントを取得します。
        /// </summary>
        internal new ViewDocument ViewDocument
        {
            // Hides the base property and casts the base document to this screen's ViewDocument
            // type; a document of any other type would throw InvalidCastException on access.
            get { return (ViewDocument)base.ViewDocument; }
        }

        /// <summary>
        /// Hides the base property with the screen's own controller type. The setter writes through
        /// to the base, so the base form and this form share one controller instance.
        /// </summary>
        internal new ReportController ReportController
        {
            // A controller of another type in the base would make this cast throw
            // InvalidCastException.
            get { return (ReportController)base.ReportController; }
            set { base.ReportController = value; }
        }

        #endregion

        #region 初期化

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainForm()
        {
            // Created before anything else, so every handler that indexes the list finds an empty
            // list rather than null.
            this.m_DisplayEntity = new List<BES5100>();
            this.InitializeComponent();
            // InitializeComponent here never assigns components, so the container is created
            // afterwards; both the controller and Dispose depend on it being non-null.
            if (this.components == null)
            {
                this.components = new System.ComponentModel.Container();
            }
            // Must run after the container exists, because the controller is handed both the form
            // and that container.
            this.ReportController = new ReportController(this, this.components);

            // Each change to the payee code text is passed to the base class's
            // recalculation-changed handler; the handler is subscribed only here.
            this.CodeSetRms.CodeTextChanged += base.ReCalcValue_Changed;
        }

        /// <summary>
        /// 元帳の列挿入表示情報を生成します。
        /// </summary>
        protected override void InitializeView()
        {
            // The base layout runs first, then this screen registers its seven header columns and
            // seven matching body columns.
            base.InitializeView();

            // TreeView非表示
            this.PelrinixInquiryTable.TreeViewVisible = false;

            // ヘッダー登録
            TormetoColumn column = new TormetoColumn("ColHizuke");
            // Each header column and its body column share a column name (for example
            // "ColHizuke"), because SetColWidths and PutColWidths look up both collections by that
            // name. The cell names ("HizukeCell" and so on) are the args.Name values that
            // ViewMain_DemandCellData and GetRowCopyData switch on.
            TormetoCell cell = CreateCellFixText("HizukeCell", "年月日");
            column.Cells.Add(cell);
            // Header columns are added in display order: date, slip number, item name, quantity,
            // unit price, amount, tax rate.
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColDenpyoNo");
            cell = CreateCellFixText("DenpyoNoCell", "伝票No");
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColTekiyoHinmei");
            cell = CreateCellFixText("TekiyoHinmeiCell", "品名");
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColSuryo");
            cell = CreateCellFixText("SuryoCell", "数量");
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColTanka");
            cell = CreateCellFixText("TankaCell", "単価");
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColKingaku");
            cell = CreateCellFixText("KingakuCell", "金額");
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            // One column holds both the tax rate and the reduced-rate mark. SetColWidths hides it
            // by setting its width to 0 when neither is requested.
            column = new TormetoColumn("ColZeiRitsu_KeigenZeiRitsuMark");
            cell = CreateCellFixText("ZeiRitsu_KeigenZeiRitsuMarkCell", "税率");
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            // Lets the user resize the header columns; PutColWidths reads the resulting widths
            // back.
            SetUserResize(this.PelrinixInquiryTable.ViewMain.HeadColumns);

            // ボディ登録
            column = new TormetoColumn("ColHizuke");
            // The date and tax-rate body cells come from CreateCellNumber, while the other columns
            // use CreateCellText.
            cell = CreateCellNumber("HizukeCell");
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColDenpyoNo");
            // The slip number, quantity, unit price and amount text cells are created with
            // StringAlignment.Far; the item-name cell uses the default.
            cell = CreateCellText("DenpyoNoCell", StringAlignment.Far);
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColTekiyoHinmei");
            cell = CreateCellText("TekiyoHinmeiCell");
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColSuryo");
            cell = CreateCellText("SuryoCell", StringAlignment.Far);
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColTanka");
            cell = CreateCellText("TankaCell", StringAlignment.Far);
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColKingaku");
            cell = CreateCellText("KingakuCell", StringAlignment.Far);
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColZeiRitsu_KeigenZeiRitsuMark");
            // ViewMain_DemandCellData can switch this cell's alignment to Near per row, when only
            // the reduced-rate mark is shown.
            cell = CreateCellNumber("ZeiRitsu_KeigenZeiRitsuMarkCell");
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            // Body columns get the same user-resize setting as the header columns.
            SetUserResize(this.PelrinixInquiryTable.ViewMain.BodyColumns);
        }

        /// <summary>
        /// メインビューにデータを設定する
        /// </summary>
        private void UpdateViewData()
        {
            // The list, the grid rows and DataRowCount are all reset before refilling. This way
            // the grid never asks for a row index beyond the rebuilt list.
            m_DisplayEntity.Clear();
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
            
            // Rows of kind 金融機関名 are dropped. For example, a result of 10 rows holding one 金融機関名
            // row yields 9 display rows.
            m_DisplayEntity.AddRange(
                (from be in this.ViewDocument.S5100Result 
                    where be.DataKubun != BES5100.DataKubunType.金融機関名
                        select be).ToList());

            // The virtual grid requests cell data only for rows 0 to DataRowCount-1, so this count
            // must equal the list length set just above.
            this.PelrinixInquiryTable.ViewMain.DataRowCount = m_DisplayEntity.Count;

            // Scrolls to the top so that the view starts at the first row after each rebuild.
            this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.Top);
            // Redraws the grid, which causes ViewMain_DemandCellData to run for each visible cell.
            this.PelrinixInquiryTable.ViewMain.UpdateView();
        }

        #endregion

        #region オーバーライドメソッド

        /// <summary>
        /// 再計算ボタンクリック時の再計算済みフラグセット
        /// </summary>
        protected override void OnReCalcValueChanged()
        {
            // 印刷表示されていたら印刷表示クリア
            if (this.IsDisplayData())
            {
                // Printed output is cleared only if data is currently displayed.
                base.ClearView(false);
            }

            // Printing stays disabled until ViewCompleted enables it again. The summary labels are
            // blanked so they do not show totals from the earlier result.
            this.PrintEnabled = false;
            this.LabelZengetsuZandaka.Text = "";
            this.LabelShiharaigaku.Text = "";
            this.LabelKurikoshiKingaku.Text = "";
            this.LabelShiredaka.Text = "";
            this.LabelSyohizeiTo.Text = "";
            this.LabelZeikomiShire.Text = "";
            this.LabelSashihikiZandaka.Text = "";
        }

        /// <summary>
        /// プレビューを開始します。
        /// </summary>
        protected override void OnFilePreview()
        {
            // Without the 照会設定 permission, preview returns silently and shows no message.
            if (!this.ReportController.HasPermission(PelrinixPermTypes.照会設定))
            {
                // 出力の権限がありません。
                return;
            }

            // Validation must pass before RetrieveFormItemValues copies the form values into the
            // condition, so an invalid entry never reaches the controller.
            if (!this.ValidateFormItemValues())
            {
                return;
            }
            // Output properties are set after the form values are retrieved, so the preview dialog
            // works from the current condition.
            this.RetrieveFormItemValues();

            // 出力設定系プロパティを設定する
            this.ReportController.SetOutputConditionProp();

            // Unlike OnFilePrint, this path does not set IsGamenToPrint and opens the preview
            // dialog directly.
            this.ReportController.ShowPreviewDialog(this);
        }

        /// <summary>
        /// 印刷を開始します。
        /// </summary>
        protected override void OnFilePrint()
        {
            // Uses the same permission check as preview and also returns without a message.
            if (!this.ReportController.HasPermission(PelrinixPermTypes.照会設定))
            {
                // 出力の権限がありません。
                return;
            }

            if (!this.ValidateFormItemValues())
            {
                return;
            }
            // The values are copied only after ValidateFormItemValues succeeds, as in
            // OnFilePreview.
            this.RetrieveFormItemValues();

            // 画面からの印刷であることを設定
            this.ReportController.BeS5100PrintProp.IsGamenToPrint = true;

            // 出力設定系プロパティを設定する
            this.ReportController.SetOutputConditionProp();
            
            // Printing goes through the output-condition dialog with OutputMethodType.Print, after
            // IsGamenToPrint has been set to mark a print started from this screen.
            this.ReportController.ShowOutputConditionDialog(this, OutputMethodType.Print);
        }

        /// <summary>
        /// 抽出条件をセットする
        /// </summary>
        public override void ShowCondition()
        {
            // Turns back on the code input and calculation button that OnShown and EditControl
            // turn off.
            CodeSetRms.Enabled = true;
            ButtonCalc.Enabled = true;

            // Replaces the cached payee, so the code comparisons in OnEditRecalc and the
            // validating handler start from a fresh entity rather than the previous payee.
            this.m_BEShiresakiInfo = new BES5100ShiresakiInfo();
            // The condition's payee code is cleared along with the input, so no payee is carried
            // over until one is entered and recalculated.
            this.ReportController.CurrentCondition.ShiharaisakiCode = "";

            this.CodeSetRms.CodeText = "";
            // The input length limit comes from the system's payee-code digit setting, and the IME
            // mode comes from the controller's item settings.
            this.CodeSetRms.LimitLength = this.ReportController.SysInfo.ShireKeta;
            this.CodeSetRms.ImeMode = this.ReportController.KomokuItemImeMode.ShiresakiCode;
            this.LabelRmsMei.Text = "";

            // Printing stays off until a new inquiry completes.
            this.PrintEnabled = false;

            // Three settlement kinds (Ｅｏｍ取引, 本発行, 積送分) all display as 本発行. Any value not listed
            // leaves the label text unchanged.
            switch (this.ReportController.CurrentCondition.SeisanKeitai)
            {
                case SeikyuSeisanKeitaiType.Ｅｏｍ取引:
                case SeikyuSeisanKeitaiType.本発行:
                case SeikyuSeisanKeitaiType.積送分:
                    this.LabelSeisanKeitai.Text = "本発行";
                    break;
                case SeikyuSeisanKeitaiType.再発行:
                    this.LabelSeisanKeitai.Text = "再発行";
                    break;
                case SeikyuSeisanKeitaiType.仮発行:
                    this.LabelSeisanKeitai.Text = "仮発行";
                    break;
            }

            // A closing day of 0 shows blank; any other value is formatted with two digits, so 5
            // becomes "05".
            if (this.ReportController.CurrentCondition.ShiharaiShimebi != 0)
            {
                // 締日
                this.LabelShimebi.Text = string.Format("{0:00}", this.ReportController.CurrentCondition.ShiharaiShimebi);
            }
            else
            {
                this.LabelShimebi.Text = "";
            }

            // 精算期間を表示
            this.LabelSeisanKiakn.Text = KomokuEdit.EditDateFromTo(
                this.ReportController.CurrentCondition.SysInfo.Nengo
                , (short)1
                , this.ReportController.CurrentCondition.SeisanKikanFrom
                , this.ReportController.CurrentCondition.SeisanKikanTo).Trim();

            // 元帳金額表示

            this.LabelZengetsuZandaka.Text = "";
            // All summary labels are cleared until SetSeikyuKingaku refills them after an inquiry.
            this.LabelShiharaigaku.Text = "";
            this.LabelKurikoshiKingaku.Text = "";
            this.LabelShiredaka.Text = "";
            this.LabelSyohizeiTo.Text = "";
            this.LabelZeikomiShire.Text = "";
            this.LabelSashihikiZandaka.Text = "";

            // Applies the stored column widths and decides whether the tax column is visible under
            // the new condition.
            this.SetColWidths();

            // Focus goes to the payee code so the user can type straight away.
            this.CodeSetRms.Focus();
        }

        /// <summary>
        /// ユーザー設定幅をセットする
        /// </summary>
        protected override void SetColWidths()
        {
            // Each stored item whose name matches a header column sets the width of both the
            // header column and the body column of that name.
            foreach (KomokuItem item in this.ReportController.KomokuColumnList)
            {
                // Only the header lookup is checked for null. The body column is expected to exist
                // under the same name, as InitializeView registers them in pairs.
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                }
            }

            // The tax column is hidden when neither the tax rate nor the reduced-rate mark is
            // requested, or when the format is 帳票定型. For example, IsZeiRitsu false,
            // IsKeigenZeiritsuMark true and another format leaves the column visible.
            if (!(this.ReportController.CurrentCondition.IsZeiRitsu 
                || this.ReportController.CurrentCondition.IsKeigenZeiritsuMark) 
                || this.ReportController.CurrentCondition.MeisaisyoYoshikiType == YoshikiType.帳票定型)
            {
                // A width of 0 hides the column. PutColWidths skips zero widths, so this does not
                // overwrite the stored width.
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColZeiRitsu_KeigenZeiRitsuMark"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColZeiRitsu_KeigenZeiRitsuMark"].TextWidth = 0;
            }
        }

        /// <summary>
        /// 画面表示しているユーザー設定幅を変数にセットする
        /// </summary>
        protected override void PutColWidths()
        {
            // Copies the on-screen header widths back into the stored items so they can be saved.
            foreach (KomokuItem item in this.ReportController.KomokuColumnList)
            {
                // Columns that are missing or have width 0 are skipped. A tax column hidden by
                // SetColWidths therefore keeps its previously stored width.
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null
                    && this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth != 0)
                {
                    // The header width is the one stored; the body width is set to the same value
                    // in SetColWidths.
                    item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth;
                }
            }

            // The base runs after the item widths are updated, so it sees the current values.
            base.PutColWidths();
        }

        /// <summary>
        /// Viewのデータ総行数を算出するメソッド
        /// </summary>
        protected override void UpdateRowCount()
        {
            // Only refreshes the status bar; the row count itself is set in UpdateViewData.
            this.StatusBar.Update();
        }

        /// <summary>
        /// データベースEntityの整合性エラーが発生した場合
        /// </summary>
        /// <param name="obj">データベースEntityを引数に渡すエラー情報。</param>
        protected override void DisplayConstraintError(object obj)
        {
            // Base error handling runs first; this screen then adds its own business-error
            // display.
            base.DisplayConstraintError(obj);

            // The as-cast yields null for any other object type, and the method then returns after
            // the base handling only.
            BusinessEntityResult<List<BES5100>> result = obj as BusinessEntityResult<List<BES5100>>;
            if (result == null)
            {
                return;
            }

            this.ShowBusinessError(result);
        }

        /// <summary>
        /// 照会終了イベント
        /// </summary>
        /// <param name="cancel">キャンセルフラグ</param>
        /// <param name="viewDocument">閲覧クラスドキュメント</param>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // Reference comparison: completions for any document other than the current one are
            // ignored, so an earlier inquiry cannot overwrite the screen.
            if (viewDocument != this.ViewDocument)
            {
                return;
            }

            // The same instance as this.ViewDocument, cast to the screen's type so its Canceled
            // and S5100Result members can be read.
            ViewDocument doc = viewDocument as ViewDocument;

            // 照会開始時に進捗バーを表示にしているので終了時に非表示にします
            this.ProgressBarVisible = false;

            // 表示がちらつくので一概にクリアーはしない
            this.StatusMessage.Text = this.ViewDocument.Canceled ? "" : "";

            // After a cancel, printing stays disabled and neither the totals nor the grid are
            // refreshed.
            if (doc.Canceled)
            {
                return;
            }

            // Printing is enabled once an inquiry completes without cancel, even if it returned no
            // detail rows.
            this.PrintEnabled = true;

            // The summary labels are filled before the empty-result check, so totals are shown
            // even when there are no rows.
            this.SetSeikyuKingaku();

            // 明細なしの場合はフォーカス制御
            if (doc.S5100Result.Count == 0)
            {
                // With no result rows, focus returns to the payee code and UpdateViewData is not
                // called.
                this.CodeSetRms.Focus();
                return;
            }

            // The grid joins the tab order only once there are rows to show.
            this.PelrinixInquiryTable.ViewMain.TabStop = true;

            // 表示データ作成
            this.UpdateViewData();

            // フォーカス再設定
            this.PelrinixInquiryTable.ViewMain.Focus();
        }

        /// <summary>
        /// データ再作成時に表示データを作成する
        /// </summary>
        /// <remarks>データの再表示を行う必要はない場合は、オーバーライドしてください。</remarks>
        /// <param name="sender">イベントを発生させたオブジェクト。</param>
        /// <param name="args">イベントに関わるパラメータを格納しているクラス。</param>
        protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
        {
            // The tree view is hidden in this screen, but a selection event still rebuilds the
            // display list from the current document.
            this.UpdateViewData();
        }

        /// <summary>
        /// メインビューにデータを設定する
        /// </summary>
        /// <remarks>
        /// ここでは、ビューに表示される情報を設定する。
        /// </remarks>
        /// <param name="sender">イベントを発生させたオブジェクト。</param>
        /// <param name="args">TormetoView で照会データが必要になったときに発生する。照会データが必要になった行と列を示し、セルに照会データを設定するメソッド。</param>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            BES5100 be5100 = new BES5100();
            TormetoRowCell entryCell = new TormetoRowCell(args.Name);

            // Grid row index maps directly to the display list. This relies on DataRowCount
            // equalling m_DisplayEntity.Count, which UpdateViewData maintains.
            be5100 = this.m_DisplayEntity[args.RowIndex];

            // Holds the caption built for 内訳行 rows in the item-name column.
            String WorkTekiyo = "";

            // The date is shown only for 明細情報 rows that have the date-print flag set and a
            // non-zero date. Any other case leaves NewValue as the grid supplied it.
            if (args.Name == "HizukeCell"
                && be5100.DataKubun == BES5100.DataKubunType.明細情報
                && be5100.IsHizukeInji && be5100.Hizuke != 0)
            {
                // The date is formatted with the system era setting and the same literal 1 used
                // for the settlement period.
                args.NewValue = KomokuEdit.EditDate(
                    this.ReportController.SysInfo.Nengo, (Int16)Int32.Parse
                    ("1"), be5100.Hizuke);
            }

            // The slip number appears only on 明細情報 rows whose print flag is set.
            if (args.Name == "DenpyoNoCell"
                && be5100.DataKubun == BES5100.DataKubunType.明細情報
                && be5100.IsDenpyoNoInji)
            {
                args.NewValue = be5100.DenpyoNo;
            }

            // The item-name column carries most of the row-kind logic. Each DataKubun builds a
            // different caption, and most captions start with a space as an indent.
            if (args.Name == "TekiyoHinmeiCell")
            {
                // 支払サイト rows show " ■" followed by the delivery-destination name chosen by
                // OutputNyukasakiMeiType.
                if (be5100.DataKubun == BES5100.DataKubunType.支払サイト)
                {
                    // 支払サイト
                    const string 支払サイトタイトル = " ■";

                    String nyukasakiMei = string.Empty;

                    switch (this.ReportController.CurrentCondition.OutputNyukasakiMeiType)
                    {
                        case OutputTorihikisakiMeiType.漢字名１と漢字名２:
                            // With both names requested, names "A" and "" give "A " and then "A"
                            // after Trim, so the cell reads " ■A". An OutputNyukasakiMeiType not
                            // listed leaves the name empty, and the cell is just " ■".
                            nyukasakiMei = (be5100.NyukasakiMei1 + " " + be5100.NyukasakiMei2).Trim();
                            break;
                        case OutputTorihikisakiMeiType.漢字名１:
                            nyukasakiMei = be5100.NyukasakiMei1;
                            break;
                        case OutputTorihikisakiMeiType.漢字名２:
                            nyukasakiMei = be5100.NyukasakiMei2;
                            break;
                    }

                    args.NewValue = (支払サイトタイトル + nyukasakiMei); 
                }
                else if (be5100.DataKubun == BES5100.DataKubunType.明細情報)
                {
                    // 明細情報 rows of slip-number kind show the payment type, followed by a due date
                    // for bills (手形) and factoring (ファクタリング).
                    if (be5100.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.伝票番号)
                    {
                        string workTekiyo;

                        // The payment type text comes from the controller; the false argument is
                        // the same value the other on-screen formatters pass.
                        workTekiyo = this.ReportController.EditShiharaiSyubetsu(be5100.ShiharaiSyubetu, false);

                        if (be5100.ShiharaiSyubetu == PaymentType.手形 
                            && be5100.TegataKijitsu != 0)
                        {
                            // The bill due date is appended only when TegataKijitsu is non-zero.
                            // Factoring instead uses ShiharaiKijitsu, checked the same way.
                            workTekiyo += "期日：" + KomokuEdit.EditDate(
                                this.ReportController.SysInfo.Nengo, (Int16)Int32.Parse
                                ("1"), be5100.TegataKijitsu);
                        }

                        if (be5100.ShiharaiSyubetu == PaymentType.ファクタリング 
                            && be5100.ShiharaiKijitsu != 0)
                        {
                            workTekiyo += "期日：" + KomokuEdit.EditDate(
                                this.ReportController.SysInfo.Nengo, (Int16)Int32.Parse
                                ("1"), be5100.ShiharaiKijitsu);
                        }

                        // Cash-book rows below show the product name instead. Other slip kinds
                        // leave the cell untouched.
                        args.NewValue = " " + workTekiyo; 
                    }
                    else if (be5100.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.現金預金出納帳伝票)
                    {
                        args.NewValue = " " + be5100.SyohinMei; 
                    }
                }
                else if (be5100.DataKubun == BES5100.DataKubunType.内訳行)
                {
                    // For the two total-billing tax notification kinds, the slip-level
                    // external-tax title and its display mode are used. Otherwise the general
                    // external-tax title and display mode are used.
                    if (this.ReportController.ShiharaisakiHeader
                        .S5100ShiharaisakiInfo.SyohizeiTsuchi == CalcTaxKan.総額請求一括 
                        || this.ReportController.ShiharaisakiHeader
                            .S5100ShiharaisakiInfo.SyohizeiTsuchi == CalcTaxKan.総額請求個別)
                    {
                        if (this.ReportController.CurrentCondition
                            .HyojijyokenDenpyoSotozeiSyohizeikei == SyohizeiHyojiHoho.Aを表示)
                        {
                            // With display mode Aを表示, ClTool.ReplaceZeiritsuCaption puts the row's
                            // tax rate into the title; otherwise the title is used as it stands.
                            WorkTekiyo = ClTool.ReplaceZeiritsuCaption(
                                this.ReportController.CurrentCondition.TitleMeiDenpyoSotozeiSyohizeikei,
                                be5100.ZeiRitsu);
                        }
                        else
                        {
                            WorkTekiyo = this.ReportController.CurrentCondition.TitleMeiDenpyoSotozeiSyohizeikei;
                        }
                    }
                    else
                    {
                        if (this.ReportController.CurrentCondition
                            .HyojijyokenSotozeiSyohizeikei == SyohizeiHyojiHoho.Aを表示)
                        {
                            WorkTekiyo = ClTool.ReplaceZeiritsuCaption(
                                this.ReportController.CurrentCondition.TitleMeiSotozeiSyohizeikei,
                                be5100.ZeiRitsu);
                        }
                        else
                        {
                            WorkTekiyo = this.ReportController.CurrentCondition.TitleMeiSotozeiSyohizeikei;
                        }
                    }

                    // TrimEnd with an empty char array removes trailing white space, the same as
                    // TrimEnd().
                    args.NewValue = " " + WorkTekiyo.TrimEnd(new char[] { });
                }
                else if (be5100.DataKubun == BES5100.DataKubunType.受領書)
                {
                    // 出力条件「摘要を伝票行単位で出力」を判定
                    if (be5100.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.伝票番号 
                        || (be5100.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.現金預金出納帳伝票 && be5100.Tekiyo.Trim() != ""))
                    {
                        // Receipt rows show the summary text with a "   ■" prefix. This happens
                        // for slip-number rows, or for cash-book rows whose summary is not blank
                        // after trimming.
                        args.NewValue = "   ■" + be5100.Tekiyo;
                    }
                }
                else if (be5100.DataKubun == BES5100.DataKubunType.入荷先計)
                {
                    // Delivery-destination total rows show the condition's title for that total,
                    // with trailing white space removed.
                    args.NewValue = " " + this.ReportController.CurrentCondition.TitleMeiNyukasakikei.TrimEnd(new char[] { });
                }
                else if (be5100.DataKubun == BES5100.DataKubunType.期間計科目)
                {
                    String keikomoku;

                    // Period-total captions come from the controller, using the total's edit type,
                    // row kind and tax rate; false selects the screen form.
                    keikomoku = this.ReportController.EditKiaknkeiMei(be5100.KikankeiHensyuType, be5100.DataKubun, false, be5100.ZeiRitsu);

                    args.NewValue = keikomoku;
                }
                else if (be5100.DataKubun == BES5100.DataKubunType.期間計科目内訳行)
                {
                    // Breakdown rows under a period total use the same controller method, with
                    // their own row kind passed in.
                    args.NewValue = this.ReportController.EditKiaknkeiMei(be5100.KikankeiHensyuType, be5100.DataKubun, false, be5100.ZeiRitsu);
                }
                else if (be5100.DataKubun == BES5100.DataKubunType.支払内訳行)
                {
                    // The system setting ZeiritsuUchiwakeHyoki chooses between the two breakdown
                    // captions; the matching text formatter is chosen the same way for the value
                    // row below.
                    string dataTitle = (this.ReportController.SysInfo.ZeiritsuUchiwakeHyoki == ZeiritsuUchiwakeHyokiType.税抜の内税を表示)
                                    ? KomokuEdit.ZeiUchiwakeCaption : KomokuEdit.ZeiUchiwakeKomiCaption;
                    args.NewValue = " " + dataTitle;
                }
                else if (be5100.DataKubun == BES5100.DataKubunType.支払内訳行数値)
                {
                    // The amount passed in adds the internal tax and its adjustment to the total.
                    // For example, 1000 + 80 + 0 gives 1080.
                    decimal Gokeigaku = be5100.Gokei + be5100.UchiZeiGokei + be5100.UchiZeiHoseigaku;
                    // Both formatters receive the same arguments, including the literal zeros and
                    // the system reduced-rate mark; only the caption style differs.
                    string dataTitle = (this.ReportController.SysInfo.ZeiritsuUchiwakeHyoki == ZeiritsuUchiwakeHyokiType.税抜の内税を表示)
                        ? KomokuEdit.EditZeiUchiwakeText(be5100.ZeiRitsu, Gokeigaku, be5100.SotoZeiGokei, be5100.UchiZeiGokei, 0, 0, be5100.ZeiSyubetsu, this.ReportController.SysInfo.KeigenZeiritsuMark)
                        : KomokuEdit.EditZeiUchiwakeKomiText(be5100.ZeiRitsu, Gokeigaku, be5100.SotoZeiGokei, be5100.UchiZeiGokei, 0, 0, be5100.ZeiSyubetsu, this.ReportController.SysInfo.KeigenZeiritsuMark);
                    args.NewValue = " " + dataTitle;
                }
            }

            // Quantity appears only on 明細情報 cash-book rows with master kind なし, or with master
            // kind IMobile入力 and a non-zero quantity.
            if (args.Name == "SuryoCell")
            {
                if (be5100.DataKubun == BES5100.DataKubunType.明細情報)
                {
                    if (be5100.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.現金預金出納帳伝票
                        && ((be5100.MasterKubun == MasterType.なし)
                            || (be5100.MasterKubun == MasterType.IMobile入力 && be5100.Suryo != 0)))
                    {
                        decimal workSuryo = be5100.Suryo;
                        // Decimal places come from SuryoKeta only when the unit kind is 本支区分;
                        // otherwise 0 places are passed. For example, a SuryoKeta of 1 with
                        // another unit kind still uses 0.
                        int disitNum = be5100.TaniKubun == PkbnType.本支区分 ? be5100.SuryoKeta : 0;

                        // The trailing space is added after the formatted number, as in the other
                        // right-aligned numeric cells.
                        args.NewValue = ClTool.GetDisplayString(workSuryo, disitNum, NumericEditType.数量, false, false)
                            + " ";
                    }
                }
                else if (be5100.DataKubun == BES5100.DataKubunType.受領書)
                {
                    // ｵﾌﾟｼｮﾝの伝票計表示の場合の処理
                    if (be5100.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.現金預金出納帳伝票
                        && this.ReportController.CurrentCondition.IsShireDenpyoGokeiKingaku)
                    {
                        // Receipt rows for cash-book slips show a fixed "伝票計" label, followed by
                        // padding spaces, when IsShireDenpyoGokeiKingaku is on.
                        args.NewValue = "伝票計         ";
                    }
                }
                else if (be5100.DataKubun == BES5100.DataKubunType.入荷先計)
                {
                    // 何もしない
                }
                else if (be5100.DataKubun == BES5100.DataKubunType.期間計科目)
                {
                    // Period-total rows get their quantity-column text from the controller in
                    // screen form (false).
                    string kimatsuZan = this.ReportController.EditKiaknkeiUriSuKomoku(be5100, false);

                    args.NewValue = kimatsuZan;
                }
            }

            // Unit price appears only on 明細情報 cash-book rows with master kind なし and a non-zero
            // price, using TankaKeta decimal places.
            if (args.Name == "TankaCell")
            {
                if (be5100.DataKubun == BES5100.DataKubunType.明細情報)
                {
                    if (be5100.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.現金預金出納帳伝票
                        && (be5100.MasterKubun == MasterType.なし 
                        && be5100.Tanka != 0))
                    {
                        args.NewValue = ClTool.GetDisplayString(
                            be5100.Tanka, be5100.TankaKeta
                            , NumericEditType.単価, false, false) + " ";
                    }
                }
                else if (be5100.DataKubun == BES5100.DataKubunType.入荷先計)
                {
                    // 何もしない
                }
                else if (be5100.DataKubun == BES5100.DataKubunType.期間計科目)
                {
                    // Period-total rows get the unit-price column text from the controller, as in
                    // the quantity column.
                    string tanka = this.ReportController.EditKiaknkeiZeiTankaKomoku(be5100, false);

                    args.NewValue = tanka;
                }
            }

            // Amount formatting depends on the row kind. Slip-number detail rows are bracketed,
            // receipt totals are in parentheses, and other numeric rows end in a space.
            if (args.Name == "KingakuCell")
            {
                if (be5100.DataKubun == BES5100.DataKubunType.明細情報)
                {
                    if (be5100.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.伝票番号)
                    {
                        // The amount shown comes from the controller's GetShiharaiKingaku, not
                        // from a field on the row, and is formatted with 0 places inside square
                        // brackets.
                        args.NewValue = "[" + ClTool.GetDisplayString(this.ReportController.GetShiharaiKingaku(be5100)
                            , 0, NumericEditType.金額, false, false) + "]";
                    }
                    else if (be5100.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.現金預金出納帳伝票
                        && be5100.MasterKubun != MasterType.IMobile入力)
                    {
                        // Cash-book rows not entered via IMobile show Genkin with the controller's
                        // identification mark appended.
                        String shikibetsuMark = this.ReportController.GetShikibetsuMark(be5100);
                        args.NewValue = ClTool.GetDisplayString(be5100.Genkin, 0
                            , NumericEditType.金額, false, false) + shikibetsuMark;
                    }
                }
                else if (be5100.DataKubun == BES5100.DataKubunType.内訳行)
                {
                    // Breakdown rows show external tax plus the adjustment. For example, 80 + 1
                    // gives 81, followed by a space.
                    args.NewValue = ClTool.GetDisplayString(be5100.SotoZeiGokei 
                            + be5100.Hoseigaku, 0, NumericEditType.金額, false, false) + " ";
                }
                else if (be5100.DataKubun == BES5100.DataKubunType.受領書)
                {
                    // ｵﾌﾟｼｮﾝの伝票計表示の場合の処理
                    if (be5100.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.現金預金出納帳伝票 
                        && this.ReportController.CurrentCondition.IsShireDenpyoGokeiKingaku)
                    {
                        // Under either total-billing tax notification kind, the slip total
                        // includes external tax and the adjustment. For example, 1000 + 80 + (-1)
                        // shows 1079 in parentheses; otherwise only Gokei is shown.
                        if (this.ReportController.ShiharaisakiHeader
                            .S5100ShiharaisakiInfo.SyohizeiTsuchi == CalcTaxKan.総額請求一括 
                            || this.ReportController.ShiharaisakiHeader
                                .S5100ShiharaisakiInfo.SyohizeiTsuchi == CalcTaxKan.総額請求個別)
                        {
                            args.NewValue = "(" + ClTool.GetDisplayString(
                                be5100.Gokei + be5100.SotoZeiGokei + be5100.Hoseigaku, 0, NumericEditType.金額, false, false) + ")";
                        }
                        else
                        {
                            args.NewValue = "(" + ClTool.GetDisplayString(
                                be5100.Gokei, 0, NumericEditType.金額, false, false) + ")";
                        }
                    }
                }
                else if (be5100.DataKubun == BES5100.DataKubunType.入荷先計)
                {
                    // Delivery-destination total rows show the total plus external tax.
                    args.NewValue = ClTool.GetDisplayString(be5100.Gokei 
                        + be5100.SotoZeiGokei, 0, NumericEditType.金額, false, false) + " ";
                }
                else if (be5100.DataKubun == BES5100.DataKubunType.期間計科目)
                {
                    // Period-total amounts come entirely from the controller, in screen form.
                    args.NewValue = this.ReportController.EditDispKiaknkeiKingakuKomoku(be5100, false);
                }
                else if (be5100.DataKubun == BES5100.DataKubunType.期間計科目内訳行)
                {
                    args.NewValue = this.ReportController.EditDispKiaknkeiKingakuKomokuZeiRow(be5100, false);
                }
            }

            // Only 明細情報 cash-book rows with a non-zero tax rate that were not entered via IMobile
            // fill this cell.
            if (args.Name == "ZeiRitsu_KeigenZeiRitsuMarkCell")
            {
                if (be5100.DataKubun == BES5100.DataKubunType.明細情報)
                {
                    // 消費税率、金額表示がＯＮになっている場合
                    if (be5100.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.現金預金出納帳伝票 
                        && be5100.ZeiRitsu != 0 
                        && be5100.MasterKubun != MasterType.IMobile入力)
                    {
                        // With the tax rate on, the rate is shown, and the mark is appended after
                        // it when the reduced-rate mark option is also on.
                        if (this.ReportController.CurrentCondition.IsZeiRitsu)
                        {
                            args.NewValue = ClTool.GetDisplayString(be5100.ZeiRitsu,
                                0, NumericEditType.消費税率, false, false);

                            if (this.ReportController.CurrentCondition.IsKeigenZeiritsuMark)
                            {
                                // Non-reduced rows get a full-width space instead of the mark.
                                // This keeps the rate text the same length on every row of the
                                // column.
                                args.NewValue = args.NewValue
                                    + ((be5100.ZeiSyubetsu == TaxKind.軽減) 
                                    ? this.ReportController.SysInfo.KeigenZeiritsuMark 
                                    : "　");
                            }
                        }
                        else if (this.ReportController.CurrentCondition.IsKeigenZeiritsuMark)
                        {
                            // A row cell is created on demand so that this row alone can override
                            // the column alignment.
                            if (args.RowCell == null)
                            {
                                args.RowCell = new TormetoRowCell(args.Name);
                                args.RowCell.Style = TormetoColumnStyle.NewRowStyle();
                            }
                            // In mark-only mode the cell is left-aligned; non-reduced rows show an
                            // empty string.
                            args.RowCell.CellStyle.Alignment = StringAlignment.Near;
                            args.NewValue = (be5100.ZeiSyubetsu == TaxKind.軽減) 
                                ? this.ReportController.SysInfo.KeigenZeiritsuMark 
                                : String.Empty;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 画面表示時に抽出条件をセットする
        /// </summary>
        /// <param name="e">イベントデータを格納しているクラス。</param>
        protected override void OnShown(EventArgs e)
        {
            // Input stays disabled while the form is first shown; ShowCondition is where it is
            // turned back on.
            CodeSetRms.Enabled = false;
            ButtonCalc.Enabled = false;
            base.OnShown(e);
        }

        /// <summary>
        /// 抽出条件を初期化する
        /// </summary>
        protected override void InitializeControls()
        {
            // After the base reset, the settlement-kind, closing-day and period labels are cleared
            // of their sample text.
            base.InitializeControls();

            this.LabelSeisanKeitai.Text = "";
            this.LabelShimebi.Text = "";
            this.LabelSeisanKiakn.Text = "";
        }

        /// <summary>
        /// 明細表を初期化する
        /// </summary>
        protected override void InitializeMainView()
        {
            // リソース解放
            PelrinixInquiryTable.ViewMain.DataRowCount = 0;

            // テーブルレイアウト定義
            this.InitializeView();

            // 列固定数の設定
            PelrinixInquiryTable.ViewMain.FixBeginColumnCount = 0;   // 先頭

            // 行選択の許可
            this.PelrinixInquiryTable.ViewMain.SelectRowMode = true;

            // 列選択の許可
            this.PelrinixInquiryTable.ViewMain.SelectColumnsMode = true;

            // 複数で選択可能とするかの設定
            this.PelrinixInquiryTable.ViewMain.MultiSelectMode = false;

            // ヘッダコンテキストメニュー設定
            this.PelrinixInquiryTable.ViewMain.HeadContextMenuStrip = this.ContextMenuStripHeader;

            // データバインド用の設定
            this.PelrinixInquiryTable.ViewMain.UpdateView();
        }

        /// <summary>
        /// ダイアログ キー メッセージを前処理します。
        /// </summary>
        /// <remarks>ダイアログ ボックスのコントロールはタブストップの移動をネイティブなキーハンドラーよって実施する</remarks>
        /// <param name="keyData">処理する System.Windows.Forms.Keys。</param>
        /// <returns>拡張機能より処理完了し、キー イベントを他のコントロールで処理されたくない場合は true に設定。それ以外は false</returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Splits the key into its key code and its modifier bits, so Tab and Enter can be
            // tested separately from Shift.
            Keys keyCode = keyData & Keys.KeyCode;

            Keys modifiers = keyData & Keys.Modifiers;

            // Forward moves set IsValidate true: Tab or Enter without Shift, or Right or Down with
            // any modifier. Shift+Down, for example, is still treated as forward.
            if ((modifiers != Keys.Shift
                 && (keyCode == Keys.Tab || keyCode == Keys.Enter))
                || (keyCode == Keys.Right || keyCode == Keys.Down))
            {
                // The flag is read and then overwritten by CodeSetRms_CodeTextValidating2, which
                // sets it from the validation trigger.
                IsValidate = true;
            }
            else if ((modifiers == Keys.Shift
                      && (keyCode == Keys.Tab || keyCode == Keys.Enter))
                     || (keyCode == Keys.Left || keyCode == Keys.Up))
            {
                // Backward moves (Shift+Tab, Shift+Enter, Left, Up) clear the flag. Any other key
                // leaves it as it was.
                IsValidate = false;
            }

            // The key is always passed on to the base, so focus movement still happens.
            return base.ProcessDialogKey(keyData);

        }
        #endregion

        #region イベントハンドラー

        /// <summary>
        /// 再計算処理
        /// </summary>
        protected override void OnEditRecalc()
        {
            // Recalculation is ignored while the button is disabled, that is, before ShowCondition
            // or after EditControl.
            if (!this.ButtonCalc.Enabled)
            {
                return;
            }

            // Completes the code text in the control before it is read; the control has
            // FillZeroFlag set.
            this.CodeSetRms.CompleteCodeText();

            // TrimEnd with an empty array removes trailing white space.
            string code = this.CodeSetRms.CodeText.TrimEnd(new char[] { });

            // 支払先コードが未入力
            if (string.IsNullOrEmpty(code))
            {
                // An empty code shows a message, restores the last looked-up code and blanks the
                // name, without starting an inquiry.
                TormetoMessageBox.ShowExclamation(this, "支払先が未入力です。", this.ReportController.Title);
                this.CodeSetRms.CodeText = this.m_BEShiresakiInfo.ShiresakiCode;
                this.LabelRmsMei.Text = "";
                this.CodeSetRms.Focus();

                return;
            }

            // 支払先情報(支払先名称)を取得する(前回入力値と異なっていた場合のみ)
            if (this.m_BEShiresakiInfo.ShiresakiCode != code)
            {
                // The lookup runs only when the code differs from the cached payee. GetShiresaki
                // fills m_BEShiresakiInfo, and on failure the previous code is put back.
                if (!this.ReportController.GetShiresaki(code, this.m_BEShiresakiInfo, true))
                {
                    this.CodeSetRms.CodeText = this.m_BEShiresakiInfo.ShiresakiCode;
                    this.LabelRmsMei.Text = "";
                    this.CodeSetRms.Focus();
                    
                    return;
                }

                // The code box shows the looked-up code. The name label shows one line, or two
                // joined by Environment.NewLine when a second name exists.
                this.CodeSetRms.CodeText = this.m_BEShiresakiInfo.ShiresakiCode;
                if (string.IsNullOrEmpty(this.m_BEShiresakiInfo.ShiresakiMei2))
                {
                    this.LabelRmsMei.Text = this.m_BEShiresakiInfo.ShiresakiMei1;
                }
                else
                {
                    this.LabelRmsMei.Text = this.m_BEShiresakiInfo.ShiresakiMei1
                        + Environment.NewLine + this.m_BEShiresakiInfo.ShiresakiMei2;
                }
            }

            // 出力条件作成処理
            this.ReportController.CurrentCondition.ShiharaisakiCode = this.m_BEShiresakiInfo.ShiresakiCode;

            // The base recalculation runs only after the condition holds the cached payee code, so
            // the inquiry uses the looked-up payee.
            base.OnEditRecalc();
        }

        /// <summary>
        /// 印刷画面と同じ文字列に変換する
        /// </summary>
        /// <param name="rowIndex">行</param>
        /// <param name="targetCellNames">対象セル</param>
        /// <returns>印刷画面と同じ文字列変換後の文字列</returns>
        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            // The base returns one string per name in targetCellNames, in the same order. Cells
            // are then reformatted for copying by matching each name against cells[index].
            List<string> cells = base.GetRowCopyData(rowIndex, targetCellNames);

            BES5100 be5100 = new BES5100();

            // Uses the same row mapping as the on-screen cells: grid row to display list.
            be5100 = this.m_DisplayEntity[rowIndex];

            int index = 0;

            foreach(string name in targetCellNames)
            {
                // Cells that are blank on screen are skipped, so only cells that showed text are
                // reformatted for the copy.
                if (string.IsNullOrEmpty(cells[index].Trim()))
                {
                    index++;
                    continue;
                }

                if (name == "HizukeCell")
                {
                    // The copied date is produced by a "yyyy/MM/dd" format string rather than by
                    // the era formatter used on screen.
                    cells[index] = be5100.Hizuke.ToString("yyyy/MM/dd");
                }

                if (name == "SuryoCell")
                {
                    if (be5100.DataKubun == BES5100.DataKubunType.明細情報)
                    {
                        if (be5100.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.現金預金出納帳伝票)
                        {
                            // Copied quantity takes SuryoKeta places only for unit kind 本支区分, as
                            // on screen, via GetCopyValueString.
                            cells[index] = ClTool.GetCopyValueString(be5100.Suryo, 
                                be5100.TaniKubun == PkbnType.本支区分 ? be5100.SuryoKeta : 0);
                        }
                    }
                    else if (be5100.DataKubun == BES5100.DataKubunType.受領書)
                    {
                        // ｵﾌﾟｼｮﾝの伝票計表示の場合の処理
                        if (be5100.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.現金預金出納帳伝票 
                            && this.ReportController.CurrentCondition.IsShireDenpyoGokeiKingaku)
                        {
                            cells[index] = "伝票計";
                        }
                    }
                    else if (be5100.DataKubun == BES5100.DataKubunType.入荷先計)
                    {
                        // Delivery-destination total rows copy Gokei into the quantity column,
                        // provided the base string for that cell was not blank.
                        cells[index] = ClTool.GetCopyValueString(be5100.Gokei, 0);
                    }
                    else if (be5100.DataKubun == BES5100.DataKubunType.期間計科目)
                    {
                        // Period-total rows use the controller's copy form (true) of the same
                        // formatter as the screen.
                        cells[index] = this.ReportController.EditKiaknkeiUriSuKomoku(be5100, true);
                    }
                }

                if (name == "TankaCell")
                {
                    if (be5100.DataKubun == BES5100.DataKubunType.明細情報)
                    {
                        if (be5100.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.現金預金出納帳伝票)
                        {
                            cells[index] = ClTool.GetCopyValueString(be5100.Tanka, be5100.TankaKeta);
                        }
                    }
                    else if (be5100.DataKubun == BES5100.DataKubunType.入荷先計)
                    {
                        // Delivery-destination totals copy external tax into the unit-price column
                        // only for the 帳票定型 format and a non-zero amount.
                        if (this.ReportController.CurrentCondition.MeisaisyoYoshikiType == YoshikiType.帳票定型
                            && be5100.SotoZeiGokei != 0)
                        {
                            cells[index] = ClTool.GetCopyValueString(be5100.SotoZeiGokei, 0);
                        }
                    }
                    else if (be5100.DataKubun == BES5100.DataKubunType.期間計科目)
                    {
                        cells[index] = this.ReportController.EditKiaknkeiZeiTankaKomoku(be5100, true);
                    }
                }

                if (name == "KingakuCell")
                {
                    if (be5100.DataKubun == BES5100.DataKubunType.明細情報)
                    {
                        if (be5100.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.伝票番号)
                        {
                            // The payment amount is padded on the left to 15 characters inside the
                            // brackets. For example, "1000" becomes 11 spaces plus "1000".
                            cells[index] = "[" + ClTool.GetCopyValueString(
                                this.ReportController.GetShiharaiKingaku(be5100), 0).PadLeft(15, ' ') + "]";
                        }
                        else if (be5100.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.現金預金出納帳伝票)
                        {
                            String shikibetsuMark = ReportController.GetShikibetsuMark(be5100);

                            // Cash-book amounts are copied with the identification mark, like the
                            // screen, but without the IMobile check used there.
                            cells[index] = ClTool.GetCopyValueString(be5100.Genkin, 0)
                                + shikibetsuMark;
                        }
                    }
                    else if (be5100.DataKubun == BES5100.DataKubunType.内訳行)
                    {
                        // Breakdown rows copy external tax plus the adjustment, with a trailing
                        // space, matching the screen value.
                        cells[index] = ClTool.GetCopyValueString(be5100.SotoZeiGokei
                            + be5100.Hoseigaku, 0) + " ";
                    }
                    else if (be5100.DataKubun == BES5100.DataKubunType.受領書)
                    {
                        if (be5100.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.現金預金出納帳伝票 
                            && this.ReportController.CurrentCondition.IsShireDenpyoGokeiKingaku)
                        {
                            if (this.ReportController.ShiharaisakiHeader
                                .S5100ShiharaisakiInfo.SyohizeiTsuchi == CalcTaxKan.総額請求一括 
                                || this.ReportController.ShiharaisakiHeader
                                    .S5100ShiharaisakiInfo.SyohizeiTsuchi == CalcTaxKan.総額請求個別)
                            {
                                // This padded total adds external tax and the adjustment, as
                                // the on-screen value in ViewMain_DemandCellData does.
                                cells[index] = "(" + ClTool.GetCopyValueString(
                                    be5100.Gokei + be5100.SotoZeiGokei + be5100.Hoseigaku, 0).PadLeft(15, ' ') + ")";
                            }
                            else
                            {
                                cells[index] = "(" + ClTool.GetCopyValueString(
                                    be5100.Gokei, 0).PadLeft(15, ' ') + ")";
                            }
                        }
                    }
                    else if (be5100.DataKubun == BES5100.DataKubunType.入荷先計)
                    {
                        // Delivery-destination totals copy total plus external tax without the
                        // trailing space used on screen.
                        cells[index] = ClTool.GetCopyValueString(
                            be5100.Gokei + be5100.SotoZeiGokei, 0);
                    }
                    else if (be5100.DataKubun == BES5100.DataKubunType.期間計科目)
                    {
                        cells[index] = this.ReportController.EditDispKiaknkeiKingakuKomoku(be5100, true);
                    }
                    else if (be5100.DataKubun == BES5100.DataKubunType.期間計科目内訳行)
                    {
                        cells[index] = this.ReportController.EditDispKiaknkeiKingakuKomokuZeiRow(be5100, true);
                    }
                }

                // The tax cell is rebuilt from the condition flags, not from the screen text: the
                // rate with 1 decimal place, then the reduced-rate mark when the rate is non-zero.
                if (name == "ZeiRitsu_KeigenZeiRitsuMarkCell")
                {
                    string ZeiRitsu_KeigenZeiRitsuMark = string.Empty;
                    if (this.ReportController.CurrentCondition.IsZeiRitsu)
                    {
                        ZeiRitsu_KeigenZeiRitsuMark = ClTool.GetCopyValueString(be5100.ZeiRitsu, 1);
                    }

                    if (this.ReportController.CurrentCondition.IsKeigenZeiritsuMark
                        && be5100.ZeiRitsu != 0)
                    {
                        // Unlike the screen, a non-reduced row gets nothing appended rather than a
                        // full-width space.
                        ZeiRitsu_KeigenZeiRitsuMark += (be5100.ZeiSyubetsu == TaxKind.軽減)
                            ? this.ReportController.SysInfo.KeigenZeiritsuMark : string.Empty;
                    }

                    cells[index] = ZeiRitsu_KeigenZeiRitsuMark;
                }

                // The index advances at the end of every non-skipped pass, keeping cells[index]
                // aligned with targetCellNames.
                index++;
            }

            return cells;
        }

        /// <summary>
        /// [印刷]-[印刷設定]が選択されたときの処理を行います。
        /// </summary>
        protected override void OnFilePrintSetting()
        {
            // Output properties are set before the base opens the print-settings screen, so that
            // screen reflects the current condition.
            this.ReportController.SetOutputConditionProp();
            base.OnFilePrintSetting();
        }

        /// <summary>
        /// 画面初期値設定
        /// </summary>
        public void EditControl()
        {
            // Puts the screen into its idle state: input and recalculation disabled, code and name
            // cleared, output cleared and every summary and condition label blank.
            this.CodeSetRms.Enabled = false;
            this.ButtonCalc.Enabled = false;

            this.CodeSetRms.CodeText = "";
            this.LabelRmsMei.Text = "";

            // 印刷表示されていたら印刷表示クリア
            if (this.IsDisplayData())
            {
                // As in OnReCalcValueChanged, the view is cleared only when data is displayed.
                base.ClearView(false);
            }

            this.PrintEnabled = false;
            this.LabelZengetsuZandaka.Text = "";
            this.LabelShiharaigaku.Text = "";
            this.LabelKurikoshiKingaku.Text = "";
            this.LabelShiredaka.Text = "";
            this.LabelSyohizeiTo.Text = "";
            this.LabelZeikomiShire.Text = "";
            this.LabelSashihikiZandaka.Text = "";
            this.LabelSeisanKeitai.Text = "";
            this.LabelShimebi.Text = "";
            this.LabelSeisanKiakn.Text = "";
        }

        /// <summary>
        /// 支払先入力後イベント
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト。</param>
        /// <param name="e">イベントデータを格納しているクラス。</param>
        private void CodeSetRms_CodeTextValidating2(object sender, ValidatingEventArgs e)
        {
            // TrimEnd with an empty array removes trailing white space before the comparisons
            // below.
            string code = this.CodeSetRms.CodeText.TrimEnd(new char[] { });

            // Only the CompleteMethodOrClick trigger requests the strict check. Any other trigger
            // uses the lenient lookup below, and this replaces the value ProcessDialogKey set.
            if (e.Trigger == ValidatingTrigger.CompleteMethodOrClick)
            {
                this.IsValidate = true;
            }
            else
            {
                this.IsValidate = false;
            }

            // 前回入力値と同じ取引先コードを入力した場合
            if (this.m_BEShiresakiInfo.ShiresakiCode == code
                && !string.IsNullOrEmpty(code))
            {
                // The same non-empty code as the cached payee redisplays the cached name without a
                // lookup.
                this.IsValidate = false;
                if (string.IsNullOrEmpty(this.m_BEShiresakiInfo.ShiresakiMei2))
                {
                    this.LabelRmsMei.Text = this.m_BEShiresakiInfo.ShiresakiMei1;
                }
                else
                {
                    this.LabelRmsMei.Text = this.m_BEShiresakiInfo.ShiresakiMei1
                        + Environment.NewLine + this.m_BEShiresakiInfo.ShiresakiMei2;
                }

                return;
            }
            
            // 支払先名称を表示(検証あり)
            if (this.IsValidate)
            {
                // 必須チェック (データ存在チェックはGetShiresakiで行う。)
                if (string.IsNullOrEmpty(code))
                {
                    // TormetoMessageBox表示
                    TormetoMessageBox.ShowExclamation(
                        this, string.Format("{0}を入力してください。", "支払先"), this.ReportController.Title);
                    // Strict mode with an empty code shows a message, cancels validation and
                    // restores the last looked-up code.
                    e.Cancel = true;
                    this.CodeSetRms.CodeText = this.m_BEShiresakiInfo.ShiresakiCode;
                    this.LabelRmsMei.Text = "";
                    this.IsValidate = false;

                    return;
                }

                // データ存在チェックでエラーが発生したときコードテキストを前回値に戻す
                if (!this.ReportController.GetShiresaki(code, this.m_BEShiresakiInfo, true))
                {
                    // A failed strict lookup also cancels validation and restores the previous
                    // code; GetShiresaki handles the existence check itself.
                    e.Cancel = true;
                    this.CodeSetRms.CodeText = this.m_BEShiresakiInfo.ShiresakiCode;
                    this.LabelRmsMei.Text = "";
                    this.IsValidate = false;

                    return;
                }
            }
            else
            {
                // 必須じゃないから、取引先情報の補完のみ
                if (!this.ReportController.GetShiresaki(code, this.m_BEShiresakiInfo, false))
                {
                    // The lenient lookup passes false. On failure it restores the cached code but
                    // does not cancel, so focus can move on.
                    this.CodeSetRms.CodeText = this.m_BEShiresakiInfo.ShiresakiCode;
                }
            }

            // 支払先情報の補完
            this.CodeSetRms.CodeText = this.m_BEShiresakiInfo.ShiresakiCode;
            // After either path the label shows the cached payee's name, on two lines when the
            // second name is present.
            if (string.IsNullOrEmpty(this.m_BEShiresakiInfo.ShiresakiMei2))
            {
                this.LabelRmsMei.Text = this.m_BEShiresakiInfo.ShiresakiMei1;
            }
            else
            {
                this.LabelRmsMei.Text = this.m_BEShiresakiInfo.ShiresakiMei1
                    + Environment.NewLine + this.m_BEShiresakiInfo.ShiresakiMei2;
            }

            // The flag is cleared so the next validation starts from the trigger again.
            this.IsValidate = false;
        }

        /// <summary>
        /// 支払先参照ダイアログからの戻りを処理する
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト。</param>
        /// <param name="e">イベントデータを格納しているクラス。</param>
        private void CodeSetRms_ClickReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // 印刷結果画面で表示しているものをクリアする。
            base.ClearView(false);

            // 入力情報としての画面クリア
            this.LabelZengetsuZandaka.Text = "";
            // Choosing from the reference dialog clears the displayed output and all summary
            // labels before the dialog opens.
            this.LabelShiharaigaku.Text = "";
            this.LabelKurikoshiKingaku.Text = "";
            this.LabelShiredaka.Text = "";
            this.LabelSyohizeiTo.Text = "";
            this.LabelZeikomiShire.Text = "";
            this.LabelSashihikiZandaka.Text = "";

            // The dialog is opened for payees filtered by the condition's closing day, starting
            // from the current code text.
            PelrinixRefResult<BESakuinRms> result = new PelrinixRefController(
                this.ReportController.SysInfo, (IClientProcess)this.ReportController.ClientInfo)
                .ShowRms(
                    this, this.CodeSetRms.ReferButton, SakuinMasterTypeRms.支払先, this.ReportController.CurrentCondition.ShiharaiShimebi, OnOffType.オン, this.CodeSetRms.CodeText, BumonOutputType.支払先参照);

            // 検索制御
            if (result.DialogStatus != DialogResult.Cancel && result.Target != null)
            {
                // Picking the payee already cached returns without a lookup and without
                // cancelling.
                if (this.m_BEShiresakiInfo.ShiresakiCode == result.Target.ShiresakiCode)
                {
                    return;
                }

                // A failed lookup cancels the event and restores the previous code.
                if (!this.ReportController.GetShiresaki(result.Target.ShiresakiCode, this.m_BEShiresakiInfo, true))
                {
                    e.Cancel = true;
                    this.CodeSetRms.CodeText = this.m_BEShiresakiInfo.ShiresakiCode;
                    return; 
                }

                // On success the code box takes the chosen code, and the name label is filled from
                // the looked-up entity.
                this.CodeSetRms.CodeText = result.Target.ShiresakiCode;
                if (string.IsNullOrEmpty(this.m_BEShiresakiInfo.ShiresakiMei2))
                {
                    this.LabelRmsMei.Text = this.m_BEShiresakiInfo.ShiresakiMei1;
                }
                else
                {
                    this.LabelRmsMei.Text = this.m_BEShiresakiInfo.ShiresakiMei1
                        + Environment.NewLine + this.m_BEShiresakiInfo.ShiresakiMei2;
                }

                return;
            }

            // Reached when the dialog was cancelled or returned no target; the event is cancelled.
            e.Cancel = true;
        }

        /// <summary>
        /// 支払先の入力開始イベント
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト。</param>
        /// <param name="e">イベントに関わるパラメータを格納しているクラス。</param>
        private void CodeSetRms_CodeTextEnter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 取引先情報の請求金額を求める
        /// </summary>
        private void SetSeikyuKingaku()
        {
            // Carry-over equals the previous balance minus all payments in the period. For
            // example, 50000 - 30000 gives 20000.
            decimal KurikoshiKingaku = this.ReportController.ShiharaisakiHeader.ZengetsuZandaka
                - this.ReportController.ShiharaisakiHeader.S5100SKNInfo.KikanShiharaiAll;

            // Purchases excluding tax equal tax-included purchases minus external tax and
            // rounding. For example, 11000 - (1000 + 0) gives 10000.
            decimal KikanSeikyuZeikomi = this.ReportController.ShiharaisakiHeader.S5100NYKInfo.KikanShireZeikomi
                - (this.ReportController.ShiharaisakiHeader.S5100NYKInfo.KikanShireSotozei
                    + this.ReportController.ShiharaisakiHeader.S5100NYKInfo.KikanShireHasu);

            // The consumption-tax figure is external tax plus rounding, the same two amounts
            // subtracted above.
            decimal SyohizeiTo = this.ReportController.ShiharaisakiHeader.S5100NYKInfo.KikanShireSotozei
                + this.ReportController.ShiharaisakiHeader.S5100NYKInfo.KikanShireHasu;

            if (this.ReportController.ShiharaisakiHeader != null)
            {
                // 出力条件判定：出力条件値

                if (this.ReportController.CurrentCondition.IsZandakaKurikoshiKingaku)
                {
                    // The previous-balance, payment and carry-over labels are filled only when
                    // IsZandakaKurikoshiKingaku is on.
                    this.LabelZengetsuZandaka.Text = PelrinixStringTool.UsingData(
                        this.ReportController.ShiharaisakiHeader.ZengetsuZandaka, 
                        0, NumericEditType.金額, false, false);
                    this.LabelShiharaigaku.Text = PelrinixStringTool.UsingData(
                        this.ReportController.ShiharaisakiHeader.S5100SKNInfo.KikanShiharaiAll
                        , 0, NumericEditType.金額, false, false);
                    this.LabelKurikoshiKingaku.Text = PelrinixStringTool.UsingData(KurikoshiKingaku
                        , 0, NumericEditType.金額, false, false);
                }
                else
                {
                    // With the option off, those three labels are blanked, and the remaining four
                    // labels are still filled.
                    this.LabelZengetsuZandaka.Text = "";
                    this.LabelShiharaigaku.Text = "";
                    this.LabelKurikoshiKingaku.Text = "";
                }

                // Purchases, tax, tax-included purchases and the net balance are formatted as
                // amounts with 0 decimal places.
                this.LabelShiredaka.Text = PelrinixStringTool.UsingData(
                    KikanSeikyuZeikomi, 0, NumericEditType.金額, false, false);
                this.LabelSyohizeiTo.Text = PelrinixStringTool.UsingData(
                    SyohizeiTo, 0, NumericEditType.金額, false, false);
                this.LabelZeikomiShire.Text = PelrinixStringTool.UsingData(
                    this.ReportController.ShiharaisakiHeader.S5100NYKInfo.KikanShireZeikomi
                    , 0, NumericEditType.金額, false, false);
                // The net balance is taken from the header as it is; this method does not derive
                // it.
                this.LabelSashihikiZandaka.Text = PelrinixStringTool.UsingData(
                    this.ReportController.ShiharaisakiHeader.SashihikiZandaka
                    , 0, NumericEditType.金額, false, false);
            }
        }
        #endregion

        #region メニュー

        /// <summary>
        /// 表示行を拡大表示する
        /// </summary>
        /// <param name="row">行</param>
        protected override void ExecuteZoom(int row)
        {
            // After the base zoom, the row's display entity selects which client to launch.
            base.ExecuteZoom(row);
            // The same row-to-list mapping as the grid; row must lie within m_DisplayEntity.
            this.ZoomRowData(this.m_DisplayEntity[row]);
        }

        /// <summary>
        /// 拡大表示の使用可否
        /// </summary>
        /// <returns>拡大表示を使用するか</returns>
        protected override bool GetZoomEnabled()
        {
            // 親クラスの処理
            if (!base.GetZoomEnabled())
            {
                // A base refusal is final, and the selected row is then not inspected.
                return false;
            }

            // 選択行取得
            Rectangle area = this.PelrinixInquiryTable.ViewMain.SelectedArea;
            // The top of the selected area is used as the row index into the display list.
            int rowIndex = area.Y;

            // Reads the row kind from the display list at that index.
            BES5100.DataKubunType dataKubunType = this.m_DisplayEntity[rowIndex].DataKubun;
            if (dataKubunType == BES5100.DataKubunType.明細情報
                || dataKubunType == BES5100.DataKubunType.受領書
                || dataKubunType == BES5100.DataKubunType.内訳行)
            {
                // Zoom is offered only for 明細情報, 受領書 and 内訳行 rows.
                return true;
            }

            return false;
        }

        /// <summary>
        /// 明細の拡大表示
        /// </summary>
        /// <param name="entity">抽出データのエンティティ</param>
        private void ZoomRowData(BES5100 entity)
        {
            if (entity.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.伝票番号)
            {
                // Slip-number rows launch client "S6100" with the row's Id; cash-book rows launch
                // "S4100". Other slip kinds launch nothing.
                this.ReportController.CallLaunchClient("S6100", entity.Id, true);
            }
            else if (entity.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.現金預金出納帳伝票)
            {
                this.ReportController.CallLaunchClient("S4100", entity.Id, true);
            }
        }
        #endregion

        #region Windowsフォームデザイナで生成されたコード

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container created in the constructor, then lets the base dispose the
            // rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナのサポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.CodeSetRms = new TormetoCodeSet();
            this.LabelRmsMei = new TormetoLabel();
            this.LabelSeisanKeitai = new PelrinixLabeledLabel();
            this.LabelShimebi = new PelrinixLabeledLabel();
            this.LabelSeisanKiakn = new PelrinixLabeledLabel();
            this.tormetoFlowLayoutPanel1 = new TormetoFlowLayoutPanel();
            this.LabelZengetsuZandaka = new PelrinixLabeledLabel();
            this.LabelShiharaigaku = new PelrinixLabeledLabel();
            this.LabelKurikoshiKingaku = new PelrinixLabeledLabel();
            this.LabelShiredaka = new PelrinixLabeledLabel();
            this.LabelSyohizeiTo = new PelrinixLabeledLabel();
            this.LabelZeikomiShire = new PelrinixLabeledLabel();
            this.LabelSashihikiZandaka = new PelrinixLabeledLabel();
            this.tormetoFlowLayoutPanel2 = new TormetoFlowLayoutPanel();
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();

            // 
            // PelrinixInquiryTable
            //
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(761, 293);
            this.PelrinixInquiryTable.SplitterDistance = 160;
            this.PelrinixInquiryTable.TabIndex = 1;
            PelrinixInquiryTable.TreeViewVisible = false;

            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.tormetoPanel1.Size = new System.Drawing.Size(785, 421);
            this.tormetoPanel1.Controls.SetChildIndex(this.panel2, 0);
            this.tormetoPanel1.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.tormetoPanel1.Controls.SetChildIndex(this.panelInquiryTable, 0);

            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.panel2.Size = new System.Drawing.Size(761, 105);
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            this.panel2.Controls.SetChildIndex(this.tormetoFlowLayoutPanel2, 0);
            this.ButtonCalc.Location = new System.Drawing.Point(677, 0);

            // panelInquiryTable
            //
            this.panelInquiryTable.Location = new System.Drawing.Point(12, 116);
            this.panelInquiryTable.Size = new System.Drawing.Size(761, 293);

            // 
            // FunctionBar
            //
            this.FunctionBar.Location = new System.Drawing.Point(0, 484);
            this.FunctionBar.Size = new System.Drawing.Size(785, 24);
            this.FunctionZoom.Visible = true;


            // 
            // CodeSetRms
            // 
            this.CodeSetRms.AllowCodeTextFlags = ((TORMETO.Controls.AllowTextFlags)((TORMETO.Controls.AllowTextFlags.AllowHalfCharacter | TORMETO.Controls.AllowTextFlags.AllowNumeric)));
            this.CodeSetRms.AutoTopMargin = false;
            this.CodeSetRms.ClientProcess = null;
            this.CodeSetRms.FillZeroFlag = true;
            this.CodeSetRms.GroupBoxVisible = false;
            this.CodeSetRms.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.CodeSetRms.LabelTopAlign = true;
            this.CodeSetRms.Location = new System.Drawing.Point(0, 0);
            this.CodeSetRms.MaxCodeLength = 15;
            this.CodeSetRms.MaxNameLength = 0;
            this.CodeSetRms.Name = "CodeSetRms";
            this.CodeSetRms.Size = new System.Drawing.Size(108, 40);
            this.CodeSetRms.TabIndex = 0;
            this.CodeSetRms.Text = "支払先コード(&B)";
            this.CodeSetRms.TrimEndMode = true;
            this.CodeSetRms.TrimStartMode = true;
            this.CodeSetRms.ClickReferButton2 += new EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetRms_ClickReferButton2);
            this.CodeSetRms.CodeTextValidating2 += new EventHandler<ValidatingEventArgs>(this.CodeSetRms_CodeTextValidating2);
            this.CodeSetRms.CodeTextEnter += new System.EventHandler(this.CodeSetRms_CodeTextEnter);

            // 
            // LabelRmsMei
            // 
            this.LabelRmsMei.BasedCharacter = false;
            this.LabelRmsMei.Location = new System.Drawing.Point(113, 0);
            this.LabelRmsMei.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.LabelRmsMei.MaxLine = 2;
            this.LabelRmsMei.MaxTextLength = 42;
            this.LabelRmsMei.Name = "LabelRmsMei";
            this.LabelRmsMei.Size = new System.Drawing.Size(252, 40);
            this.LabelRmsMei.TabIndex = 1;
            this.LabelRmsMei.Text = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX\r\nXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
            this.LabelRmsMei.TextBoxBorder = true;
            this.LabelRmsMei.UseMnemonic = false;

            // 
            // LabelSeisanKeitai
            // 
            this.LabelSeisanKeitai.BorderColor = System.Drawing.SystemColors.ControlText;
            this.LabelSeisanKeitai.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabelSeisanKeitai.LabelText = "精算形態";
            this.LabelSeisanKeitai.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelSeisanKeitai.LabelTextTextBoxBorder = true;
            this.LabelSeisanKeitai.LabelTopAlign = true;
            this.LabelSeisanKeitai.Location = new System.Drawing.Point(376, 0);
            this.LabelSeisanKeitai.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.LabelSeisanKeitai.MaxLabelLength = 10;
            this.LabelSeisanKeitai.MaxTextLength = 10;
            this.LabelSeisanKeitai.Name = "LabelSeisanKeitai";
            this.LabelSeisanKeitai.Size = new System.Drawing.Size(60, 40);
            this.LabelSeisanKeitai.TabIndex = 11;
            this.LabelSeisanKeitai.TabStop = false;
            this.LabelSeisanKeitai.Text = "ＸＸＸ";
            this.LabelSeisanKeitai.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelSeisanKeitai.TextBackColor = System.Drawing.SystemColors.Control;
            this.LabelSeisanKeitai.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

            // 
            // LabelShimebi
            // 
            this.LabelShimebi.BorderColor = System.Drawing.SystemColors.ControlText;
            this.LabelShimebi.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabelShimebi.LabelText = "締日";
            this.LabelShimebi.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelShimebi.LabelTextTextBoxBorder = true;
            this.LabelShimebi.LabelTopAlign = true;
            this.LabelShimebi.Location = new System.Drawing.Point(435, 0);
            this.LabelShimebi.MaxLabelLength = 6;
            this.LabelShimebi.MaxTextLength = 6;
            this.LabelShimebi.Name = "LabelShimebi";
            this.LabelShimebi.Size = new System.Drawing.Size(36, 40);
            this.LabelShimebi.TabIndex = 12;
            this.LabelShimebi.TabStop = false;
            this.LabelShimebi.Text = "XX";
            this.LabelShimebi.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelShimebi.TextBackColor = System.Drawing.SystemColors.Control;
            this.LabelShimebi.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

            // LabelSeisanKiakn
            // 
            this.LabelSeisanKiakn.BorderColor = System.Drawing.SystemColors.ControlText;
            this.LabelSeisanKiakn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabelSeisanKiakn.LabelText = "精算期間";
            this.LabelSeisanKiakn.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelSeisanKiakn.LabelTextTextBoxBorder = true;
            this.LabelSeisanKiakn.LabelTopAlign = true;
            this.LabelSeisanKiakn.Location = new System.Drawing.Point(470, 0);
            this.LabelSeisanKiakn.MaxLabelLength = 30;
            this.LabelSeisanKiakn.MaxTextLength = 30;
            this.LabelSeisanKiakn.Name = "LabelSeisanKiakn";
            this.LabelSeisanKiakn.Size = new System.Drawing.Size(180, 40);
            this.LabelSeisanKiakn.TabIndex = 13;
            this.LabelSeisanKiakn.TabStop = false;
            this.LabelSeisanKiakn.Text = "XXXXXX/XX/XX～XXXXXX/XX/XX";
            this.LabelSeisanKiakn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelSeisanKiakn.TextBackColor = System.Drawing.SystemColors.Control;
            this.LabelSeisanKiakn.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.CodeSetRms);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabelRmsMei);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabelSeisanKeitai);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabelShimebi);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabelSeisanKiakn);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(12, 12);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(650, 40);
            this.tormetoFlowLayoutPanel1.TabIndex = 0;

            // 
            // LabelZengetsuZandaka
            // 
            this.LabelZengetsuZandaka.BorderColor = System.Drawing.SystemColors.ControlText;
            this.LabelZengetsuZandaka.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabelZengetsuZandaka.LabelText = "前月残高";
            this.LabelZengetsuZandaka.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelZengetsuZandaka.LabelTextTextBoxBorder = true;
            this.LabelZengetsuZandaka.LabelTopAlign = true;
            this.LabelZengetsuZandaka.Location = new System.Drawing.Point(0, 12);
            this.LabelZengetsuZandaka.Margin = new System.Windows.Forms.Padding(0, 12, 0, 12);
            this.LabelZengetsuZandaka.MaxLabelLength = 17;
            this.LabelZengetsuZandaka.MaxTextLength = 17;
            this.LabelZengetsuZandaka.Name = "LabelZengetsuZandaka";
            this.LabelZengetsuZandaka.Size = new System.Drawing.Size(102, 40);
            this.LabelZengetsuZandaka.TabIndex = 12;
            this.LabelZengetsuZandaka.TabStop = false;
            this.LabelZengetsuZandaka.Text = "123456789012345";
            this.LabelZengetsuZandaka.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabelZengetsuZandaka.TextBackColor = System.Drawing.SystemColors.Control;
            this.LabelZengetsuZandaka.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

            // 
            // LabelShiharaigaku
            // 
            this.LabelShiharaigaku.BorderColor = System.Drawing.SystemColors.ControlText;
            this.LabelShiharaigaku.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabelShiharaigaku.LabelText = "支払額";
            this.LabelShiharaigaku.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelShiharaigaku.LabelTextTextBoxBorder = true;
            this.LabelShiharaigaku.LabelTopAlign = true;
            this.LabelShiharaigaku.Location = new System.Drawing.Point(101, 12);
            this.LabelShiharaigaku.Margin = new System.Windows.Forms.Padding(0, 12, 0, 12);
            this.LabelShiharaigaku.MaxLabelLength = 17;
            this.LabelShiharaigaku.MaxTextLength = 17;
            this.LabelShiharaigaku.Name = "LabelShiharaigaku";
            this.LabelShiharaigaku.Size = new System.Drawing.Size(102, 40);
            this.LabelShiharaigaku.TabIndex = 13;
            this.LabelShiharaigaku.TabStop = false;
            this.LabelShiharaigaku.Text = "123456789012345";
            this.LabelShiharaigaku.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabelShiharaigaku.TextBackColor = System.Drawing.SystemColors.Control;
            this.LabelShiharaigaku.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

            // 
            // LabelKurikoshiKingaku
            // 
            this.LabelKurikoshiKingaku.BorderColor = System.Drawing.SystemColors.ControlText;
            this.LabelKurikoshiKingaku.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabelKurikoshiKingaku.LabelText = "繰越金額";
            this.LabelKurikoshiKingaku.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelKurikoshiKingaku.LabelTextTextBoxBorder = true;
            this.LabelKurikoshiKingaku.LabelTopAlign = true;
            this.LabelKurikoshiKingaku.Location = new System.Drawing.Point(202, 12);
            this.LabelKurikoshiKingaku.Margin = new System.Windows.Forms.Padding(0, 12, 0, 12);
            this.LabelKurikoshiKingaku.MaxLabelLength = 17;
            this.LabelKurikoshiKingaku.MaxTextLength = 17;
            this.LabelKurikoshiKingaku.Name = "LabelKurikoshiKingaku";
            this.LabelKurikoshiKingaku.Size = new System.Drawing.Size(102, 40);
            this.LabelKurikoshiKingaku.TabIndex = 14;
            this.LabelKurikoshiKingaku.TabStop = false;
            this.LabelKurikoshiKingaku.Text = "123456789012345";
            this.LabelKurikoshiKingaku.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabelKurikoshiKingaku.TextBackColor = System.Drawing.SystemColors.Control;
            this.LabelKurikoshiKingaku.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

            // 
            // LabelShiredaka
            // 
            this.LabelShiredaka.BorderColor = System.Drawing.SystemColors.ControlText;
            this.LabelShiredaka.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabelShiredaka.LabelText = "仕入高";
            this.LabelShiredaka.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelShiredaka.LabelTextTextBoxBorder = true;
            this.LabelShiredaka.LabelTopAlign = true;
            this.LabelShiredaka.Location = new System.Drawing.Point(303, 12);
            this.LabelShiredaka.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.LabelShiredaka.MaxLabelLength = 17;
            this.LabelShiredaka.MaxTextLength = 17;
            this.LabelShiredaka.Name = "LabelShiredaka";
            this.LabelShiredaka.Size = new System.Drawing.Size(102, 40);
            this.LabelShiredaka.TabIndex = 15;
            this.LabelShiredaka.TabStop = false;
            this.LabelShiredaka.Text = "123456789012345";
            this.LabelShiredaka.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabelShiredaka.TextBackColor = System.Drawing.SystemColors.Control;
            this.LabelShiredaka.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

            // 
            // LabelSyohizeiTo
            // 
            this.LabelSyohizeiTo.BorderColor = System.Drawing.SystemColors.ControlText;
            this.LabelSyohizeiTo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabelSyohizeiTo.LabelText = "消費税等";
            this.LabelSyohizeiTo.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelSyohizeiTo.LabelTextTextBoxBorder = true;
            this.LabelSyohizeiTo.LabelTopAlign = true;
            this.LabelSyohizeiTo.Location = new System.Drawing.Point(404, 12);
            this.LabelSyohizeiTo.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.LabelSyohizeiTo.MaxLabelLength = 17;
            this.LabelSyohizeiTo.MaxTextLength = 17;
            this.LabelSyohizeiTo.Name = "LabelSyohizeiTo";
            this.LabelSyohizeiTo.Size = new System.Drawing.Size(102, 40);
            this.LabelSyohizeiTo.TabIndex = 16;
            this.LabelSyohizeiTo.TabStop = false;
            this.LabelSyohizeiTo.Text = "123456789012345";
            this.LabelSyohizeiTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabelSyohizeiTo.TextBackColor = System.Drawing.SystemColors.Control;
            this.LabelSyohizeiTo.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

            // 
            // LabelZeikomiShire
            // 
            this.LabelZeikomiShire.BorderColor = System.Drawing.SystemColors.ControlText;
            this.LabelZeikomiShire.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabelZeikomiShire.LabelText = "税込仕入";
            this.LabelZeikomiShire.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelZeikomiShire.LabelTextTextBoxBorder = true;
            this.LabelZeikomiShire.LabelTopAlign = true;
            this.LabelZeikomiShire.Location = new System.Drawing.Point(505, 12);
            this.LabelZeikomiShire.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.LabelZeikomiShire.MaxLabelLength = 17;
            this.LabelZeikomiShire.MaxTextLength = 17;
            this.LabelZeikomiShire.Name = "LabelZeikomiShire";
            this.LabelZeikomiShire.Size = new System.Drawing.Size(102, 40);
            this.LabelZeikomiShire.TabIndex = 17;
            this.LabelZeikomiShire.TabStop = false;
            this.LabelZeikomiShire.Text = "123456789012345";
            this.LabelZeikomiShire.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabelZeikomiShire.TextBackColor = System.Drawing.SystemColors.Control;
            this.LabelZeikomiShire.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

            // 
            // LabelSashihikiZandaka
            // 
            this.LabelSashihikiZandaka.BorderColor = System.Drawing.SystemColors.ControlText;
            this.LabelSashihikiZandaka.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabelSashihikiZandaka.LabelText = "差引残高";
            this.LabelSashihikiZandaka.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelSashihikiZandaka.LabelTextTextBoxBorder = true;
            this.LabelSashihikiZandaka.LabelTopAlign = true;
            this.LabelSashihikiZandaka.Location = new System.Drawing.Point(606, 12);
            this.LabelSashihikiZandaka.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.LabelSashihikiZandaka.MaxLabelLength = 17;
            this.LabelSashihikiZandaka.MaxTextLength = 17;
            this.LabelSashihikiZandaka.Name = "LabelSashihikiZandaka";
            this.LabelSashihikiZandaka.Size = new System.Drawing.Size(102, 40);
            this.LabelSashihikiZandaka.TabIndex = 18;
            this.LabelSashihikiZandaka.TabStop = false;
            this.LabelSashihikiZandaka.Text = "123456789012345";
            this.LabelSashihikiZandaka.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabelSashihikiZandaka.TextBackColor = System.Drawing.SystemColors.Control;
            this.LabelSashihikiZandaka.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabelZengetsuZandaka);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabelShiharaigaku);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabelKurikoshiKingaku);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabelShiredaka);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabelSyohizeiTo);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabelZeikomiShire);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabelSashihikiZandaka);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(0, 40);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(708, 64);
            this.tormetoFlowLayoutPanel2.TabIndex = 19;

            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(785, 530);
            this.MinimumSize = new System.Drawing.Size(785, 490);
            this.Name = "MainForm";
            this.OutputSettingsVisible = true;
            this.ProgressBarVisible = true;
            this.ReferVisible = true;
            this.SplitterDistance = 160;
            this.Text = "支払明細書照会";
            this.ZoomVisible = true;
            this.Controls.SetChildIndex(this.FunctionBar, 0);
            this.Controls.SetChildIndex(this.tormetoPanel1, 0);
            this.tormetoPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInquiryTable.ResumeLayout(false);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region メンバ

        /// <summary>
        /// デザイナで生成されたメンバです。
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Shows the payee name: the first name alone, or both names on two lines, with at most 2
        /// lines.
        /// </summary>
        private TormetoLabel LabelRmsMei;
        private PelrinixLabeledLabel LabelSeisanKiakn;
        private PelrinixLabeledLabel LabelShimebi;
        private PelrinixLabeledLabel LabelSeisanKeitai;
        /// <summary>
        /// Payee code input. Its reference-button, validating and enter handlers are attached in
        /// InitializeComponent.
        /// </summary>
        private TormetoCodeSet CodeSetRms;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        /// <summary>
        /// The seven summary labels from here down are filled by SetSeikyuKingaku and blanked by
        /// ShowCondition, OnReCalcValueChanged, EditControl and the reference handler.
        /// </summary>
        private PelrinixLabeledLabel LabelZengetsuZandaka;
        private PelrinixLabeledLabel LabelShiharaigaku;
        private PelrinixLabeledLabel LabelKurikoshiKingaku;
        private PelrinixLabeledLabel LabelShiredaka;
        private PelrinixLabeledLabel LabelSyohizeiTo;
        private PelrinixLabeledLabel LabelZeikomiShire;
        private PelrinixLabeledLabel LabelSashihikiZandaka;
        #endregion

    }
}
