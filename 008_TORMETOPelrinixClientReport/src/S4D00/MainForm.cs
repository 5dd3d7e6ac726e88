/*
 * Drives a report grid with a Key2 column and numbered data columns in three parts (head, body and
 * foot), filled on demand from the ViewDocument's result lists, and filtered by the Kamoku and
 * Denku radio groups and the Suryo/Kingaku combo box. When a search completes, ViewCompleted
 * enables the Kamoku and Denku buttons and calls UpdateViewData. Kamoku, Denku and option changes
 * rebuild ReportResult from AllResult through ReportController.CreateDisplayData. UpdateRowCount
 * then narrows ReportResult into ReportDenkuResult and builds the Key1 tree, and UpdateViewData
 * picks DisplayEntity for the body and footer. ViewMain_DemandCellData formats each requested cell
 * from DisplayEntity using the shared m_SelectedGyo. Column widths move between the grid and the
 * condition's KomokuColumnList through SetColWidths and PutColWidths.
 */
namespace TORMETO.Pelrinix.Client.Report.S4D00
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using TORMETO.BaseFramework;
    using TORMETO.Controls;
    using TORMETO.EDocIntegration;
    using TORMETO.Pelrinix.BusinessEntity;
    using TORMETO.Pelrinix.ClTools;
    using TORMETO.Pelrinix.Common;
    using TORMETO.Pelrinix.Tools;
    using TORMETO.ClientProxy;
    using TORMETO.EBTool;
    using TORMETO.OutputTools;
    using TORMETO.UITools;

    /// <summary>仕入行列表のメインフォームです。</summary>
    public class MainForm : PelrinixReportViewFormBase
    {
        /// <summary>画面固有の<see cref="ViewDocument"/>を取得します。</summary>
        /// <value>画面固有の<see cref="ViewDocument"/>。</value>
        internal new ViewDocument ViewDocument
        {
            // Casts the base document to this form's ViewDocument type; a base document of another
            // IViewDocument type makes the cast throw InvalidCastException.
            get { return (ViewDocument)base.ViewDocument; }
        }

        /// <summary>画面固有<see cref="ReportController"/>を取得または設定します。</summary>
        /// <value>画面固有の<see cref="ReportController"/>。</value>
        internal new ReportController ReportController
        {
            get
            {
                // Same cast pattern as ViewDocument, so the controller set below and the one the
                // base class uses are one object.
                return (ReportController)base.ReportController;
            }

            set
            {
                // Stored only in the base property, which is where the getter reads it back from.
                base.ReportController = value;
            }
        }

        /// <summary>仕入科目を取得します。</summary>
        /// <value>仕入科目の区分ID。</value>
        internal FlId ShireKamoku
        {
            // Index 0 maps to FlId.Shire; any other index, including -1 when nothing is selected,
            // maps to FlId.ShireIgai. ViewCompleted and the Kamoku handler use it to filter
            // AllResult before setting the Denku buttons.
            get { return this.MultiRadioButtonKamoku.SelectedIndex == 0 ? FlId.Shire : FlId.ShireIgai; }
        }

        /// <summary>電区を取得します。</summary>
        /// <value>電区の区分ID。</value>
        internal Denku Denku
        {
            get
            {
                // With no Denku button selected, KakeKai is the fallback; otherwise
                // GetSelectedDenku maps the index, and it throws for any index above 5.
                if (this.MultiRadioButtonDenku.SelectedIndex == -1)
                {
                    return Denku.KakeKai;
                }
                else
                {
                    return this.GetSelectedDenku(this.MultiRadioButtonDenku.SelectedIndex);
                }
            }
        }

        /// <summary>
        /// <see cref="MainForm" />のインスタンスを初期化します。
        /// </summary>
        public MainForm()
        {
            // The designer setup creates the controls and wires the Kamoku, Denku and combo box
            // handlers, so it has to run before any control is touched below.
            this.InitializeComponent();

            // InitializeComponent does not create a container, so one is supplied here so that
            // ReportController has one to use and Dispose has one to release.
            if (this.components == null)
            {
                this.components = new System.ComponentModel.Container();
            }

            // Assigned through the new property, which stores it in the base ReportController;
            // every later access casts it back.
            this.ReportController = new ReportController(this, this.components);

            // 算定日Fromの値が変更された
            this.RangeDate.DateChangedFrom += new EventHandler(base.ReCalcValue_Changed);

            // 算定日Toの値が変更された
            this.RangeDate.DateChangedTo += new EventHandler(base.ReCalcValue_Changed);
        }

        /// <summary>照会表を初期化します。</summary>
        protected override void InitializeMainView()
        {
            // All three column collections are emptied before the base rebuild. InitializeView
            // appends columns with Add, so columns from an earlier layout would otherwise remain.
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Clear();
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Clear();
            this.PelrinixInquiryTable.ViewMain.FootColumns.Clear();

            base.InitializeMainView();
        }

        /// <summary>データベースから取得したデータを表示します。<br/>
        /// または印刷を開始します。<br/></summary>
        protected override void InitializeView()
        {
            // Base initialisation runs first, and the columns below are then appended to the
            // collections that InitializeMainView cleared.
            base.InitializeView();

            // Two text lines per header: cells placed at TextLocation (0,0) and (0,1) hold the
            // first and second display names.
            this.PelrinixInquiryTable.ViewMain.HeadTextHeight = 2;

            // KEY2列
            TormetoColumn column = new TormetoColumn("ColKey2");

            // セル(タイトル)
            TormetoCell cell;

            // スプレッドヘッダ列(KEY2)
            string name = this.ReportController.SysInfo.GetName(this.ReportController.CurrentCondition.Key2, false);
            // The Key2 header shows the name SysInfo gives for the current Key2 item. Head, body
            // and foot columns all share the name ColKey2, so SetColWidths, PutColWidths and
            // OnRestoreWidth can address them by that key.
            cell = CreateCellFixText("Cell1Key2", name);
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            // スプレッドボディ列(KEY2)
            column = new TormetoColumn("ColKey2");
            // Key2 body text is aligned Near (left), unlike the data columns, which are aligned
            // Far (right).
            cell = CreateCellText("Cell1Key2", StringAlignment.Near);
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            string title1 = string.Empty;
            string title2 = string.Empty;
            float rowNumber = 0;
            // Footer layout depends on Key1. With no Key1, a single footer row carries the period
            // total. With a Key1, two rows are used: the first is labelled with the Key1
            // classification name plus 計, and the second with the period total. UpdateFooter fills
            // the rows in the same order.
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
            {
                // 0で固定
                title1 = @"期 間  合 計";
                rowNumber = 1;
            }
            else
            {
                title1 = KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, true) + "計";
                title2 = @"期 間  合 計";
                rowNumber = 2;
            }

            // 合計セルの行数
            this.PelrinixInquiryTable.ViewMain.FootTextHeight = rowNumber;

            // スプレッドフッタ列(KEY2)
            column = new TormetoColumn("ColKey2");
            // The footer label column takes the report title colours, unlike the data columns
            // below, which keep their default style.
            column.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.ReportTitleBackColor);

            // セル(左側ラベル固定)
            cell = new TormetoCell("Cell1Key2", CellType.None);
            // First footer label cell, on row 0.
            cell.CellStyle.FixText = title1;
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide =
                    CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.BorderColor = System.Drawing.SystemColors.Window;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextHeight = 1;
            column.Cells.Add(cell);

            // セル(左側ラベル固定)
            cell = new TormetoCell("Cell2Key2", CellType.None);
            // Second footer label cell, on row 1; title2 stays empty when no Key1 is set.
            cell.CellStyle.FixText = title2;
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide =
                    CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.BorderColor = System.Drawing.SystemColors.Window;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            // 初期化用の列幅の取得
            float defaultColumnWidth = new KomokuDefWidth(this.ReportController.SysInfo).GetDefaultWidth("Data");

            // With no column info, a default layout of ten data columns with blank headers is
            // built.
            bool isEmptyColumnInfo = this.ReportController.ColumnInfoList == null ||
                this.ReportController.ColumnInfoList.Count == 0;

            // Otherwise the loop runs up to the highest RestuNo. Example: RestuNo values 1, 3 and
            // 5, with 3 hidden, give a loop from 1 to 5 that creates columns for 1 and 5 only; 2
            // and 4 have no entry, and 3 is not Visible.
            var columnCount = isEmptyColumnInfo ? 10 : this.ReportController.ColumnInfoList.Max(info => info.RestuNo);

            for (int retsuNo = 1; retsuNo <= columnCount; retsuNo++)
            {
                // Find returns null for a number with no entry, and the test below treats that
                // number as hidden.
                var column3 = isEmptyColumnInfo ? null : this.ReportController.ColumnInfoList.Find(col => col.RestuNo == retsuNo);

                if (isEmptyColumnInfo || (column3 != null && column3.Visible))
                {
                    // Column and cell names are built from the column number; later,
                    // DataHelper.GetRetsuNo recovers the number from these names in DemandCellData
                    // and in the row-copy methods.
                    string columnName = ColumnNames.GetDataName(retsuNo);
                    string cellName1 = Cell1Names.GetDataName(retsuNo);
                    string cellName2 = Cell2Names.GetDataName(retsuNo);

                    // スプレッドヘッダ列
                    string cellText1 = isEmptyColumnInfo ? string.Empty : column3.DisplayName1;
                    string cellText2 = isEmptyColumnInfo ? string.Empty : column3.DisplayName2;
                    // Each data column is created three times, for head, body and foot, under the
                    // same name and default width, so a width can be applied to all three by name.
                    column = new TormetoColumn(columnName, defaultColumnWidth);

                    // セル1(左詰)+(項目名称1)
                    cell = this.CreateCellFixText(cellName1, cellText1);
                    cell.CellStyle.BorderSide = CellBorderSide.None;
                    cell.TextHeight = 1;
                    column.Cells.Add(cell);

                    // セル1(左詰)+(項目名称2)
                    cell = this.CreateCellFixText(cellName2, cellText2);
                    cell.CellStyle.BorderSide = CellBorderSide.None;
                    cell.TextLocation = new PointF(0, 1);
                    cell.TextHeight = 1;
                    column.Cells.Add(cell);
                    this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

                    // スプレッドボディ列
                    column = new TormetoColumn(columnName, defaultColumnWidth);

                    // セル1(右詰)
                    cell = this.CreateCellText(cellName1, StringAlignment.Far);
                    column.Cells.Add(cell);
                    this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

                    // スプレッドフッタ列(データ部)
                    column = new TormetoColumn(columnName, defaultColumnWidth);

                    // セル1(右詰)
                    cell = this.CreateCellText(cellName1, StringAlignment.Far);
                    // Footer data cells mirror the two footer rows: cell 1 sits on row 0 and cell
                    // 2 on row 1. UpdateFootCellValue fills them through Cell1Names and
                    // Cell2Names.
                    cell.TextHeight = 1;
                    column.Cells.Add(cell);

                    // セル2(右詰))
                    cell = this.CreateCellText(cellName2, StringAlignment.Far);
                    cell.TextLocation = new PointF(0, 1);
                    cell.TextHeight = 1;
                    column.Cells.Add(cell);
                    this.PelrinixInquiryTable.ViewMain.FootColumns.Add(column);
                }
            }

            // 表示エリア行ユーザーリサイズ有効
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.HeadColumns);

            // 表示エリア列ユーザーリサイズ有効
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.BodyColumns);

            // 合計エリア行ユーザーリサイズ有効
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.FootColumns);
        }

        /// <summary>出力条件の表示を行います。</summary>
        /// <remarks>印刷抽出条件画面、印刷条件設定画面の両方から戻ってきたときに
        /// 呼ばれます。<br/>
        /// また、印刷抽出条件画面から印刷条件設定画面を呼び出す直前にも呼ばれます。<br/></remarks>
        public override void ShowCondition()
        {
            // 画面の初期化
            this.InitializeFormItemValues();

            // 画面の項目表示幅を印刷条件に設定する
            this.SetColWidths();
        }

        /// <summary>
        /// ビジネスエンティティの検証中に発生した制約エラーを表示します。
        /// </summary>
        /// <param name="obj">ビジネスエンティティの検証結果。</param>
        protected override void DisplayConstraintError(object obj)
        {
            // The base error display runs first. The business-error dialog is shown only when the
            // result is a BusinessEntityResult of BES4D00CL; for any other type, processing stops
            // after the base call.
            base.DisplayConstraintError(obj);

            BusinessEntityResult<BES4D00CL> wrap = obj as BusinessEntityResult<BES4D00CL>;

            if (wrap == null)
            {
                return;
            }

            this.ShowBusinessError(wrap);
        }

        /// <summary>
        /// 対象文書の編集が完了した時に還されます。
        /// </summary>
        /// <param name="cancel">キャンセルされたかどうか。</param>
        /// <param name="viewDocument">コールバックしたドキュメント。</param>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // 対象ドキュメントのコールバックなら全ての処理を実行する
            if (viewDocument != this.ViewDocument)
            {
                // Callbacks for any other document are ignored, so only this form's own
                // ViewDocument updates the screen.
                return;
            }

            // プログレスバーを消す
            this.ProgressBarVisible = false;

            this.StatusMessage.Text = cancel ? string.Empty : string.Empty;

            // A cancelled load stops after the progress bar is hidden, leaving the grid as it was.
            if (cancel)
            {
                return;
            }

            // 科目ボタンの状態を更新する
            this.UpdateKamoku();

            // No rows, no column info, or no visible column all count as an empty result. A
            // message is shown, the Denku buttons are disabled with index 0 selected, and focus
            // returns to the date range.
            if (this.ViewDocument.ReportResult.Count == 0 ||
                this.ReportController.ColumnInfoList == null ||
                this.ReportController.ColumnInfoList.Count(info => info.Visible) == 0)
            {
                TormetoMessageBox.ShowInformation(this, @"対象データがありません。", this.ReportController.Caption);

                this.MultiRadioButtonDenku.RadioButtons.ForEach(button => button.Enabled = false);
                this.MultiRadioButtonDenku.SelectedIndex = 0;

                this.RangeDate.Focus();
                return;
            }

            // 画面の初期化
            this.InitializeMainView();

            // 画面の項目表示幅を印刷条件に設定する
            this.SetColWidths();

            // Tab stops that InitializeFormItemValues turned off are restored now that data
            // exists.
            this.PelrinixInquiryTable.ViewMain.TabStop = true;
            this.MultiRadioButtonKamoku.TabStop = true;
            this.MultiRadioButtonDenku.TabStop = true;

            // Denku availability is computed only from the rows of the selected Kamoku, so
            // switching Kamoku can change which Denku buttons are enabled.
            List<BES4D00> result = this.ViewDocument.AllResult.Where(be => be.ShireKamoku == this.ShireKamoku).ToList();
            this.SetMultiRadioButtonDenkuState(result);

            // 表示データを更新する
            this.UpdateViewData();
        }

        /// <summary>
        /// MultiRadioButtonDenkuの状態を設定します。
        /// </summary>
        /// <param name="result">検索結果。</param>
        private void SetMultiRadioButtonDenkuState(List<BES4D00> result)
        {
            // Only Shohin rows decide which Denku buttons are enabled; rows of every other
            // DataKubun are ignored.
            List<BES4D00> resultData = result.Where(be => be.DataKubun == BES4D00.DataKubunType.Shohin).ToList();

            // Button order 0 to 5 has to match GetSelectedDenku and the six Denku items added in
            // InitializeComponent.
            this.MultiRadioButtonDenku.RadioButtons[0].Enabled = resultData.Exists(be => be.Key0Denku == Denku.KakeKai);
            this.MultiRadioButtonDenku.RadioButtons[1].Enabled = resultData.Exists(be => be.Key0Denku == Denku.Genkin);
            this.MultiRadioButtonDenku.RadioButtons[2].Enabled = resultData.Exists(be => be.Key0Denku == Denku.Card);
            this.MultiRadioButtonDenku.RadioButtons[3].Enabled = resultData.Exists(be => be.Key0Denku == Denku.Sonota);
            this.MultiRadioButtonDenku.RadioButtons[4].Enabled = resultData.Exists(be => be.Key0Denku == Denku.Naisei);
            this.MultiRadioButtonDenku.RadioButtons[5].Enabled = resultData.Exists(be => be.Key0Denku == Denku.Keiyaku);

            // The selection moves to the first enabled button when nothing is selected or when the
            // selected Denku has no Shohin rows. The -1 test comes first, so GetSelectedDenku is
            // not called with -1. If no button is enabled, FindIndex gives -1, and the Denku
            // property then falls back to KakeKai.
            if (this.MultiRadioButtonDenku.SelectedIndex == -1 ||
                !resultData.Exists(be => be.Key0Denku == this.GetSelectedDenku(this.MultiRadioButtonDenku.SelectedIndex)))
            {
                this.MultiRadioButtonDenku.SelectedIndex = this.MultiRadioButtonDenku.RadioButtons.FindIndex(button => button.Enabled);
            }
        }

        /// <summary>
        /// RadioButtonのindexからDenkuを取得します。
        /// </summary>
        /// <param name="index">indexを指定します。</param>
        /// <returns>Denkuデータを返します。</returns>
        private Denku GetSelectedDenku(int index)
        {
            // Index-to-Denku table in button order. Any index outside 0 to 5, including -1, throws
            // TormetoArgumentException, so callers check for -1 before calling.
            switch (index)
            {
                case 0:
                    return Denku.KakeKai;

                case 1:
                    return Denku.Genkin;

                case 2:
                    return Denku.Card;

                case 3:
                    return Denku.Sonota;

                case 4:
                    return Denku.Naisei;

                case 5:
                    return Denku.Keiyaku;

                default:
                    throw new TormetoArgumentException();    // 想定していない値
            }
        }

        /// <summary>画面上の全ての項目を初期化します。</summary>
        protected override void InitializeFormItemValues()
        {
            this.TitleString = this.ReportController.CurrentCondition.Title;

            //
            // MultiRadioButtonKamoku
            //
            this.MultiRadioButtonKamoku.SelectedValueChanged -= this.MultiRadioButtonKamoku_SelectedValueChanged;
            // The Kamoku handler is detached around UpdateKamoku so that its SelectedIndex
            // assignment does not rebuild ReportResult during initialisation; the handler is
            // reattached straight afterwards.
            this.UpdateKamoku();
            this.MultiRadioButtonKamoku.SelectedValueChanged += this.MultiRadioButtonKamoku_SelectedValueChanged;

            // The grid and both radio groups stay disabled until ViewCompleted receives data and
            // restores their tab stops and buttons.
            this.PelrinixInquiryTable.ViewMain.TabStop = false;
            this.MultiRadioButtonKamoku.TabStop = false;
            this.MultiRadioButtonKamoku.RadioButtons.ForEach(button => button.Enabled = false);

            //
            // MultiRadioButtonDenku
            //
            this.MultiRadioButtonDenku.Visible = this.ReportController.CurrentCondition.IsDenkuGoto;
            // The Denku group is shown only when the condition's IsDenkuGoto is set; SetViewResult
            // filters by Denku under the same flag.
            this.MultiRadioButtonDenku.TabStop = false;
            this.MultiRadioButtonDenku.RadioButtons.ForEach(button => button.Enabled = false);

            //
            // Label1
            //
            this.UpdateTaniLabel();

            //
            // RangeDate
            //
            this.RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            this.RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;

            // The selection is reset before UpdateViewKomoku, which rebuilds the combo items and
            // chooses an item based on this value.
            this.m_SelectedGyo = default(BES4D00.GyoKubunType);
            this.UpdateViewKomoku();

            // The tree title is the Key1 item name, or empty when no Key1 is set.
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
            {
                this.PelrinixInquiryTable.TreeViewTitle = string.Empty;
            }
            else
            {
                this.PelrinixInquiryTable.TreeViewTitle = this.ReportController.SysInfo.GetName(this.ReportController.CurrentCondition.Key1, false);
            }
        }

        /// <summary>画面上の入力値を条件に格納します。</summary>
        protected override void RetrieveFormItemValues()
        {
            // CompleteCurrent and Exchange run on the date control before FromIntDate and
            // ToIntDate are read, so the condition receives the control's settled values.
            this.RangeDate.CompleteCurrent();
            this.RangeDate.Exchange();

            this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
            this.ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;
        }

        /// <summary>画面上の項目列幅にそれぞれ印刷条件の項目列幅を設定します。</summary>
        protected override void SetColWidths()
        {
            // 標準以外の場合、とれない
            if (this.ReportController.KomokuColumnList == null)
            {
                return;
            }

            // Key2の名前
            string key2ItemName = this.GetKey2KomokuItemName();

            // Only two entries are applied. The entry matching the Key2 item name sets the ColKey2
            // width in head, body and foot together, and the TreeView entry sets the splitter
            // position. Example: a Key2 of KomokuID.Syohin looks for the entry named SyohinKey.
            this.ReportController.KomokuColumnList.ForEach(item =>
            {
                if (item.Name == key2ItemName)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKey2"].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKey2"].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColKey2"].TextWidth = item.ColumnWidth;
                }
                else if (item.Name == "TreeView")
                {
                    this.PelrinixInquiryTable.SplitterDistance = (int)item.ColumnWidth;
                    // The tree is shown for any Key1 whose numeric value is non-zero.
                    this.PelrinixInquiryTable.TreeViewVisible = (uint)this.ReportController.CurrentCondition.Key1 != 0;
                }
            });
        }

        /// <summary>
        /// Key2の項目名を取得します。
        /// </summary>
        /// <returns>見出しの文字列を返します。</returns>
        private string GetKey2KomokuItemName()
        {
            // Maps each listed Key2 item to its name in KomokuColumnList; any Key2 not listed
            // returns an empty string.
            string itemName = string.Empty;

            switch (this.ReportController.CurrentCondition.Key2)
            {
                case KomokuID.UriageDate:
                    itemName = "ShirebiKey";
                    break;

                case KomokuID.Uriagesaki:
                    itemName = "ShiresakiKey";
                    break;

                case KomokuID.Syohin:
                    itemName = "SyohinKey";
                    break;

                case KomokuID.SyukeiBumonGroup:
                    itemName = "BumonGroupKey";
                    break;

                case KomokuID.Bumon:
                    itemName = "BumonKey";
                    break;

                case KomokuID.Tantosya:
                    itemName = "TantousyaKey";
                    break;

                case KomokuID.SyukeiBumon:
                    itemName = "SyuBumonKey";
                    break;

                case KomokuID.SyukeiTantosya:
                    itemName = "SyuTantousyaKey";
                    break;

                case KomokuID.UriageKubunA:
                    itemName = "ShireKubun1Key";
                    break;

                case KomokuID.UriageKubunB:
                    itemName = "ShireKubun2Key";
                    break;

                case KomokuID.UriageKubunC:
                    itemName = "ShireKubun3Key";
                    break;

                case KomokuID.UriageKubunD:
                    itemName = "ShireKubun4Key";
                    break;

                case KomokuID.UriageKubunE:
                    itemName = "ShireKubun5Key";
                    break;

                case KomokuID.KomokuA:
                    itemName = "SyohinKubun1Key";
                    break;

                case KomokuID.KomokuB:
                    itemName = "SyohinKubun2Key";
                    break;

                case KomokuID.KomokuC:
                    itemName = "SyohinKubun3Key";
                    break;

                case KomokuID.KomokuD:
                    itemName = "SyohinKubun4Key";
                    break;

                case KomokuID.KomokuE:
                    itemName = "SyohinKubun5Key";
                    break;

                case KomokuID.Tekiyo:
                    itemName = "TekiyocodeKey";
                    break;

                case KomokuID.Biko:
                    itemName = "BikoKey";
                    break;
            }

            return itemName;
        }

        /// <summary>
        /// 画面上の項目列幅をそれぞれ印刷条件の項目列幅に設定します。
        /// </summary>
        protected override void PutColWidths()
        {
            // 標準以外の場合、とれない
            if (this.ReportController.KomokuColumnList == null)
            {
                return;
            }

            // Key2の名前
            string key2ItemName = this.GetKey2KomokuItemName();

            // The reverse of SetColWidths. Only the head ColKey2 width is read back into the Key2
            // entry, and the splitter distance goes into the TreeView entry. OnEditRecalc calls
            // this before the base recalculation.
            this.ReportController.KomokuColumnList.ForEach(item =>
            {
                if (item.Name == key2ItemName)
                {
                    item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKey2"].TextWidth;
                }
                else if (item.Name == "TreeView")
                {
                    item.ColumnWidth = this.PelrinixInquiryTable.SplitterDistance;
                }
            });
        }

        /// <summary>
        /// 科目の更新を行います。
        /// </summary>
        private void UpdateKamoku()
        {
            // Both Kamoku buttons are disabled first and re-enabled only for the kinds present in
            // AllResult. With no ViewDocument they stay disabled and the selection is left as it
            // was.
            this.MultiRadioButtonKamoku.SetEnabled(0, false);    // 0:仕入
            this.MultiRadioButtonKamoku.SetEnabled(1, false);    // 1:仕入以外
            if (this.ViewDocument == null)
            {
                return;
            }

            // The starting index comes from KmkFlg: Shiire selects index 1, Kwk selects index 0,
            // and any other flag keeps 0.
            int index = 0;

            // 科目状態の初期設定
            if (this.ReportController.CurrentCondition.KmkFlg == KmkFlg.Shiire)
            {
                index = 1;    // 1:仕入以外
            }
            else if (this.ReportController.CurrentCondition.KmkFlg == KmkFlg.Kwk)
            {
                index = 0;    // 0:仕入
            }

            // shireNoCount counts every row not classed as FlId.Shire. Example: 10 rows with 7
            // Shire give counts of 7 and 3, which enables both buttons.
            var shireCount = this.ViewDocument.AllResult.Count(result => result.ShireKamoku == FlId.Shire);
            var shireNoCount = this.ViewDocument.AllResult.Count - shireCount;

            if (shireCount > 0)
            {
                this.MultiRadioButtonKamoku.SetEnabled(0, true);    // 0:仕入
            }

            if (shireNoCount > 0)
            {
                this.MultiRadioButtonKamoku.SetEnabled(1, true);    // 1:仕入以外
            }

            // 科目状態を自動調整する場合
            if (this.ReportController.CurrentCondition.KmkFlg == KmkFlg.Auto)
            {
                // With KmkFlg.Auto, the only kind present wins; when both kinds or neither are
                // present, the starting index is kept. Example: 0 Shire rows and 4 other rows
                // select index 1.
                if (shireCount == 0 && shireNoCount > 0)
                {
                    index = 1;    // 1:仕入以外
                }
                else if (shireNoCount == 0 && shireCount > 0)
                {
                    index = 0;    // 0:仕入
                }
            }

            this.MultiRadioButtonKamoku.SelectedIndex = index;
        }

        /// <summary>
        /// 単位入力ラベルの設定処理を行います。
        /// </summary>
        private void UpdateTaniLabel()
        {
            // Example: OutputTani Ichi with InKomiFlg Komu and Kingaku selected gives 【金額：一円 税込】.
            // Suryo gives an empty label, and any other selection drops the tax part.
            string tani = this.ReportController.CurrentCondition.OutputTani == KingakuOutputTani.Ichi ? @"一" : @"千";
            string kubun = this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.Komu ? @" 税込" : @" 税抜";

            if (this.m_SelectedGyo == BES4D00.GyoKubunType.Suryo)
            {
                this.LabelTani.Text = string.Empty;
                return;
            }

            if (this.m_SelectedGyo != BES4D00.GyoKubunType.Kingaku)
            {
                kubun = string.Empty;
            }

            this.LabelTani.Text = string.Format(@"【金額：{0}円{1}】", tani, kubun);
        }

        /// <summary>
        /// 表示項目の更新を行います
        /// </summary>
        private void UpdateViewKomoku()
        {
            // 今までに貯めた分をクリアする
            this.LabeledComboBoxKomoku.Items.Clear();

            // 取扱いの設定が数量または金額か
            bool isSuryoKingakuError = this.ReportController.CurrentCondition.CheckSyohin(this.ReportController.CurrentCondition.Key2) ||
                this.ReportController.CurrentCondition.CheckSyohin(this.ReportController.CurrentCondition.Key3);

            // 数量 is offered only when Key2 or Key3 passes CheckSyohin and IsSuryo is set; 金額 is
            // offered only when IsShire is set.
            if (isSuryoKingakuError && this.ReportController.CurrentCondition.IsSuryo)
            {
                this.LabeledComboBoxKomoku.Items.Add(@"数量");
            }

            if (this.ReportController.CurrentCondition.IsShire)
            {
                this.LabeledComboBoxKomoku.Items.Add(@"金額");
            }

            string text = string.Empty;
            // The previous m_SelectedGyo item stays selected if it is still offered; otherwise,
            // and for any other value, the first item is selected.
            switch (this.m_SelectedGyo)
            {
                case BES4D00.GyoKubunType.Suryo:
                    if (isSuryoKingakuError && this.ReportController.CurrentCondition.IsSuryo)
                    {
                        text = @"数量";
                    }

                    break;

                case BES4D00.GyoKubunType.Kingaku:
                    if (this.ReportController.CurrentCondition.IsShire)
                    {
                        text = @"金額";
                    }

                    break;

                default:
                    this.LabeledComboBoxKomoku.SelectedIndex = 0;
                    break;
            }

            if (!string.IsNullOrEmpty(text))
            {
                this.LabeledComboBoxKomoku.SelectedItem = text;
            }
            else
            {
                this.LabeledComboBoxKomoku.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// ツリービューを作成する
        /// </summary>
        protected override void UpdateRowCount()
        {
            // The base row-count update runs first. ReportDenkuResult is then rebuilt from
            // ReportResult, and only after that is the tree built from it.
            base.UpdateRowCount();

            // 表示データをセットする
            this.SetViewResult();

            // ツリービューを作成する
            if (this.ReportController.CurrentCondition.Key1 != KomokuID.None)
            {
                // Tree nodes are rebuilt from scratch: one node per distinct Key1Code among the
                // KomokuKei rows, keyed and tagged with that code so that UpdateViewData can
                // filter DisplayEntity by it.
                this.PelrinixInquiryTable.TreeView.Nodes.Clear();

                string key1Mei;

                // key1で抽出
                foreach (var resultGroup in this.ViewDocument.ReportDenkuResult.Where(be => be.DataKubun == BES4D00.DataKubunType.KomokuKei).GroupBy(be => be.Key1Code))
                {
                    // 一意か判定して追加
                    if (!this.PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary(resultGroup.Key))
                    {
                        // Node text depends on the Key1 kind. A date is formatted with the
                        // system's Nengo setting, a SyukeiBumonGroup code with BumonKeta and the
                        // group's first Key1Mei1, and anything else through EditCode with the
                        // first row's Key1Mei1.
                        if (this.ReportController.CurrentCondition.Key1 == KomokuID.Date)
                        {
                            // 日付
                            key1Mei = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, 0, resultGroup.Key);
                        }
                        else if (this.ReportController.CurrentCondition.Key1 == KomokuID.SyukeiBumonGroup)
                        {
                            string bumonName = resultGroup.First().Key1Mei1;
                            key1Mei = KomokuEdit.EditFormBumonGroupCode(this.ReportController.SysInfo.BumonKeta, resultGroup.Key, bumonName);
                        }
                        else
                        {
                            string resultMei = resultGroup.First().Key1Mei1;
                            key1Mei = KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, resultGroup.Key, resultMei);
                        }

                        var node = this.PelrinixInquiryTable.TreeView.Nodes.Add(resultGroup.Key, key1Mei);
                        node.Tag = resultGroup.Key;
                    }
                }

                // 先頭のノードの選択する
                if (0 < this.PelrinixInquiryTable.TreeView.Nodes.Count)
                {
                    // The first node is selected whenever nodes exist; with Key1 set,
                    // UpdateViewData shows nothing without a selected node.
                    this.TreeViewSelectedNode = this.PelrinixInquiryTable.TreeView.Nodes[0];
                }
            }
        }

        /// <summary>
        /// 表示データをセットする
        /// </summary>
        private void SetViewResult()
        {
            // MultiRadioButtonDenkuのイベントを除去する
            this.MultiRadioButtonDenku.SelectedValueChanged -= this.MultiRadioButtonDenku_SelectedValueChanged;

            // ReportDenkuResult is always cleared, so an empty ReportResult leaves it empty.
            this.ViewDocument.ReportDenkuResult.Clear();
            if (this.ViewDocument.ReportResult.Count != 0)
            {
                // With IsDenkuGoto, only rows of the selected Denku are kept; with no selection,
                // the first row's Denku is used. Without the flag, all rows pass. Either way,
                // CreateSyohinMei2Kikaku builds the final list from the rows that pass.
                if (this.ReportController.CurrentCondition.IsDenkuGoto)
                {
                    Denku selectedDenku;
                    if (this.MultiRadioButtonDenku.SelectedIndex == -1)
                    {
                        selectedDenku = this.ViewDocument.ReportResult[0].Key0Denku;
                    }
                    else
                    {
                        selectedDenku = this.GetSelectedDenku(this.MultiRadioButtonDenku.SelectedIndex);
                    }

                    var result = from be in this.ViewDocument.ReportResult
                                 where be.Key0Denku == selectedDenku
                                 select be;

                    this.ViewDocument.ReportDenkuResult.AddRange(this.ReportController.CreateSyohinMei2Kikaku(result.ToList()));
                }
                else
                {
                    this.ViewDocument.ReportDenkuResult.AddRange(this.ReportController.CreateSyohinMei2Kikaku(this.ViewDocument.ReportResult));
                }
            }

            // MultiRadioButtonDenkuにイベントを登録する
            this.MultiRadioButtonDenku.SelectedValueChanged += this.MultiRadioButtonDenku_SelectedValueChanged;
        }

        /// <summary>
        /// フッタの更新
        /// </summary>
        private void UpdateFooter()
        {
            // 総合計を合計エリアの一行目に表示する
            BES4D00 be = this.ViewDocument.ReportDenkuResult.Find(entity => entity.DataKubun == BES4D00.DataKubunType.TotalKei);

            // With a Key1, footer row 0 takes the KomokuKei row of the current DisplayEntity and
            // row 1 takes the overall TotalKei row. Without a Key1, the TotalKei row goes to row
            // 0. TotalKei is read from ReportDenkuResult because UpdateViewData drops it from
            // DisplayEntity when Key1 is set.
            if (this.ReportController.CurrentCondition.Key1 != KomokuID.None)
            {
                // Key1の合計を合計エリアの二行目に表示する
                BES4D00 keyzikeiBe = this.ViewDocument.DisplayEntity.Find(entity => entity.DataKubun == BES4D00.DataKubunType.KomokuKei);
                this.UpdateFootCellValue(keyzikeiBe, 0);
                this.UpdateFootCellValue(be, 1);
            }
            else
            {
                this.UpdateFootCellValue(be, 0);
            }
        }

        /// <summary>
        /// 指定した行のフッタ部のセルに指定したBES4D00の数値を表示する。
        /// </summary>
        /// <param name="target">対象のBES4D00を指定する。</param>
        /// <param name="row">0（一行目） もしくは 1（二行目）を指定する。</param>
        private void UpdateFootCellValue(BES4D00 target, int row)
        {
            // A missing row leaves that footer row untouched.
            if (target == null)
            {
                return;
            }

            // Row 0 cells are named through Cell1Names and row 1 cells through Cell2Names,
            // matching the two footer cells per data column built in InitializeView.
            Func<int, string> cellNamesMethod = row == 0 ? Cell1Names.GetDataName : (Func<int, string>)Cell2Names.GetDataName;

            // Hidden columns are skipped, since InitializeView created no cells for them. Each
            // visible column's value is formatted by GetViewText for the current m_SelectedGyo.
            for (int index = 0; index < this.ReportController.ColumnInfoList.Count; index++)
            {
                var item = this.ReportController.ColumnInfoList[index];

                // 非表示項目は処理を行かない
                if (!item.Visible)
                {
                    continue;
                }

                int retsuNo = item.RestuNo;

                string name = cellNamesMethod.Invoke(retsuNo);

                // 数値をセットする
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue(name, this.ReportController.GetViewText(target, DataHelper.GetData(target, retsuNo), this.m_SelectedGyo));
            }
        }

        /// <summary>
        /// 表示データの更新を行います。
        /// </summary>
        private void UpdateViewData()
        {
            // The grid is emptied first, so any early return below leaves it blank.
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();

            if (this.ViewDocument == null ||
                this.ViewDocument.ReportResult.Count == 0 ||
                this.ReportController.ColumnInfoList.Count(info => info.Visible) == 0)
            {
                return;
            }

            // Without Key1, the whole ReportDenkuResult is displayed. With Key1, only rows whose
            // Key1Code equals the selected node's tag are displayed, and the TotalKei row is
            // excluded because UpdateFooter shows it in the footer.
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
            {
                this.ViewDocument.DisplayEntity = this.ViewDocument.ReportDenkuResult;
                this.PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count;
            }
            else
            {
                // ノード選択がない場合、処理を張らない(ツリービューが非表示なため)
                if (this.TreeViewSelectedNode == null)
                {
                    return;
                }

                // 選択したノードにデータを抽出する
                string text = (string)this.TreeViewSelectedNode.Tag;
                this.ViewDocument.DisplayEntity = this.ViewDocument.ReportDenkuResult.Where(be => be.Key1Code == text && be.DataKubun != BES4D00.DataKubunType.TotalKei).ToList();
            }

            // The body row count is one less than the number of display entities, and the record
            // count counts only Shohin and SyonaiBikou rows. Example: 12 entities, of which 8 are
            // Shohin, 1 is SyonaiBikou and 3 are other kinds, give 11 grid rows and 9件.
            if (this.ViewDocument.DisplayEntity.Count > 0)
            {
                this.PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count - 1;
                this.RecordCount.Text = string.Format(@"{0}件", this.ViewDocument.DisplayEntity.Count(entity => entity.DataKubun == BES4D00.DataKubunType.Shohin || entity.DataKubun == BES4D00.DataKubunType.SyonaiBikou));

                ////UIの更新のためレコード件数を正しい位置に表示するため
                this.StatusBar.Update();
            }

            // Scrolls back to the top row before the view is redrawn, so each new filter starts at
            // its first row.
            this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.RowTop);

            // 画面更新
            this.PelrinixInquiryTable.ViewMain.UpdateView();

            // 合計を表示する
            this.UpdateFooter();

            // フォーカス移動
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
            {
                // Focus goes to the grid when no Key1 is set, and to the tree when one is.
                this.PelrinixInquiryTable.ViewMain.Focus();
            }
            else
            {
                this.PelrinixInquiryTable.TreeView.Select();
            }
        }

        /// <summary>TreeViewのノードが選択された時に発生します。</summary>
        /// <param name="sender">引数固有のオブジェクト。</param>
        /// <param name="args">空の<see cref="EventArgs"/>。</param>
        protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
        {
            // 表示データの更新を行う
            this.UpdateViewData();
        }

        /// <summary>指定されたセルの値を設定します。</summary>
        /// <param name="sender">引数固有のオブジェクト。</param>
        /// <param name="args">指定されたセルの情報。</param>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // Cells can be requested before data exists or for rows beyond DisplayEntity; both
            // cases leave the cell empty.
            if (this.ViewDocument == null ||
                this.ViewDocument.DisplayEntity == null)
            {
                return;
            }

            if (args.RowIndex >= this.ViewDocument.DisplayEntity.Count)
            {
                return;
            }

            BES4D00 be = this.ViewDocument.DisplayEntity[args.RowIndex];

            // KEY2列
            if (args.Name == "Cell1Key2")
            {
                // The Key2 cell text depends on the row kind. Shohin rows show the code and names,
                // SyonaiMei and Kikaku rows show indented text, and SyonaiBikou rows show a fixed
                // label; any other kind leaves the cell empty.
                if (be.DataKubun == BES4D00.DataKubunType.Shohin)
                {
                    // 帳票の商品科目の表示がScd対応になっているため、改修しました。
                    if (this.ReportController.CurrentCondition.Key2 == KomokuID.Syohin)
                    {
                        // For Syohin keys, the code is shown only when IsScd is set; otherwise
                        // only Key2Mei1 is shown.
                        if (this.ReportController.CurrentCondition.IsScd)
                        {
                            args.NewValue = KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, be.Key2Code, be.Key2Mei1, be.Key2Mei2);
                        }
                        else
                        {
                            args.NewValue = be.Key2Mei1;
                        }
                    }
                    else if (this.ReportController.CurrentCondition.Key2 == KomokuID.SyukeiBumonGroup)
                    {
                        args.NewValue = KomokuEdit.EditFormBumonGroupCode(this.ReportController.SysInfo.BumonKeta, be.Key2Code, be.Key2Mei1);
                    }
                    else
                    {
                        args.NewValue = KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, be.Key2Code, be.Key2Mei1, be.Key2Mei2);
                    }
                }
                else if (be.DataKubun == BES4D00.DataKubunType.SyonaiMei)
                {
                    // Indent width is SyohinKeta plus 2 spaces when IsScd is set, and 4 spaces
                    // otherwise. Example: a SyohinKeta of 6 gives 8 spaces before SyohinMei2.
                    string text = string.Empty;
                    if (this.ReportController.CurrentCondition.IsScd)
                    {
                        text = text.PadLeft(this.ReportController.SysInfo.SyohinKeta + 2);
                    }
                    else
                    {
                        text = text.PadLeft(4);
                    }

                    args.NewValue = text + be.SyohinMei2;
                }
                else if (be.DataKubun == BES4D00.DataKubunType.Kikaku)
                {
                    string text = string.Empty;
                    if (this.ReportController.CurrentCondition.IsScd)
                    {
                        text = text.PadLeft(this.ReportController.SysInfo.SyohinKeta + 2);
                    }
                    else
                    {
                        text = text.PadLeft(4);
                    }

                    // Kikaku rows use the same indent, followed by the spec, colour and size text
                    // chosen by the current condition.
                    args.NewValue = text + KomokuEdit.GetDisplayStringKikakuColorSize(be.KikakuKataban, be.Color, be.Size, this.ReportController.CurrentCondition);
                }
                else if (be.DataKubun == BES4D00.DataKubunType.SyonaiBikou)
                {
                    // 帳票の商品科目の表示がScd対応になっているため、改修しました。
                    if (this.ReportController.CurrentCondition.Key2 == KomokuID.Syohin)
                    {
                        // With IsScd, the label for Syohin keys is sized by SyohinKeta; for any
                        // other Key2 it is sized by ShireKeta.
                        if (this.ReportController.CurrentCondition.IsScd)
                        {
                            args.NewValue = KomokuEdit.EditKanrigai(this.ReportController.SysInfo.SyohinKeta);
                        }
                        else
                        {
                            args.NewValue = @"管  理  外";
                        }
                    }
                    else
                    {
                        args.NewValue = KomokuEdit.EditKanrigai(this.ReportController.SysInfo.ShireKeta);
                    }
                }

                // The return keeps the Key2 cell from falling through to the numeric formatting
                // below.
                return;
            }

            // 数量・金額列
            if (!DataHelper.CheckOutput(be, this.m_SelectedGyo) ||
                be.DataKubun == BES4D00.DataKubunType.Kikaku ||
                be.DataKubun == BES4D00.DataKubunType.SyonaiMei)
            {
                return;
            }

            // Numeric cells stay blank when CheckOutput rejects the row for the current
            // m_SelectedGyo, and for Kikaku and SyonaiMei rows. Otherwise, the column number
            // parsed from the cell name selects the data, and GetViewText formats it.
            BES4D00Data data = DataHelper.GetData(be, DataHelper.GetRetsuNo(args.Name));
            args.NewValue = this.ReportController.GetViewText(be, data, this.m_SelectedGyo);
        }

        /// <summary>
        /// 指定数値表示区分の値が更新された時に発生します。
        /// </summary>
        /// <param name="sender">引数固有のオブジェクト。</param>
        /// <param name="e">空のEventArgs。</param>
        private void LabeledComboBoxKomoku_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A null selection, which can occur after Items.Clear, is ignored.
            object item = this.LabeledComboBoxKomoku.SelectedItem;

            if (item == null)
            {
                return;
            }

            // Text other than the two labels leaves m_SelectedGyo unchanged; the unit label and
            // the grid are refreshed either way.
            switch (item.ToString())
            {
                case "数量":
                    this.m_SelectedGyo = BES4D00.GyoKubunType.Suryo;
                    break;

                case "金額":
                    this.m_SelectedGyo = BES4D00.GyoKubunType.Kingaku;
                    break;
            }

            this.UpdateTaniLabel();
            this.UpdateViewData();

            // フォーカスをLabeledComboBoxKomoku以外に移動すること避けるため、
            // フォーカスを強制的にFormBeigの下にある部品に再設定が必要。
            this.LabeledComboBoxKomoku.Focus();
        }

        /// <summary>
        /// 科目のSelectedValueChangedイベントが発生時、データをセットする
        /// </summary>
        /// <param name="sender">引数固有のオブジェクト。</param>
        /// <param name="e">空のEventArgs。</param>
        private void MultiRadioButtonKamoku_SelectedValueChanged(object sender, EventArgs e)
        {
            // Changing Kamoku rebuilds ReportResult from AllResult, recomputes Denku availability
            // for the new Kamoku, rebuilds the tree and redraws. Nodes are cleared here because
            // UpdateRowCount clears them only when Key1 is set.
            if (this.ViewDocument != null)
            {
                // データを作る
                this.ViewDocument.ReportResult.Clear();
                this.ViewDocument.ReportResult.AddRange(this.ReportController.CreateDisplayData(this.ViewDocument.AllResult));

                List<BES4D00> result = this.ViewDocument.AllResult.Where(be => be.ShireKamoku == this.ShireKamoku).ToList();
                this.SetMultiRadioButtonDenkuState(result);

                this.PelrinixInquiryTable.TreeView.Nodes.Clear();

                this.UpdateRowCount();
                this.UpdateViewData();
            }
        }

        /// <summary>
        /// 電区のSelectedValueChangedイベントが発生時、データをセットする
        /// </summary>
        /// <param name="sender">引数固有のオブジェクト。</param>
        /// <param name="e">空のEventArgs。</param>
        private void MultiRadioButtonDenku_SelectedValueChanged(object sender, EventArgs e)
        {
            // Same rebuild as the Kamoku handler, but Denku availability is not recomputed, since
            // it depends only on the Kamoku filter.
            if (this.ViewDocument != null)
            {
                this.ViewDocument.ReportResult.Clear();
                this.ViewDocument.ReportResult.AddRange(this.ReportController.CreateDisplayData(this.ViewDocument.AllResult));

                this.PelrinixInquiryTable.TreeView.Nodes.Clear();

                this.UpdateRowCount();
                this.UpdateViewData();
            }
        }

        /// <summary>再計算項目の値が変更された時に発生します。</summary>
        protected override void OnReCalcValueChanged()
        {
            // After a date change, the Kamoku and Denku buttons stay disabled until a
            // recalculation ends in ViewCompleted, which enables them again.
            base.OnReCalcValueChanged();

            // 科目の水増しデータの中身を空にしておく
            this.MultiRadioButtonKamoku.SetEnabled(0, false);
            this.MultiRadioButtonKamoku.SetEnabled(1, false);

            // 電区グループの水増しデータの中身を空にしておく
            this.MultiRadioButtonDenku.TabStop = false;
            this.MultiRadioButtonDenku.RadioButtons.ForEach(button => button.Enabled = false);
        }

        /// <summary>
        /// <see cref="MainForm" />の表示時に発生します。
        /// </summary>
        /// <param name="e">空の<see cref="EventArgs"/>。</param>
        protected override void OnShown(EventArgs e)
        {
            // 算定日の暦/和暦のスタイル
            this.RangeDate.CalendarStyle = this.ReportController.CurrentCondition.SysInfo.Nengo;

            // 抽出条件で「印刷」ボタンを押した時、最初のフォーカス
            this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

            // 基幹のOnShownを呼ぶ
            base.OnShown(e);
        }

        /// <summary>
        /// 印刷条件ボタンが押された場合に呼ばれます
        /// </summary>
        protected override void OnOutputSettings()
        {
            // 比較のためにクローンしておく
            BES4D00Condition sourceCondition = this.ReportController.CurrentCondition.Clone();

            // 印刷条件を表示する
            if (this.ReportController.ShowItemSelectDialog(this) != DialogResult.OK)
            {
                return;
            }

            // 抽出条件に変更があるかどうかを比較するためのクローン
            BES4D00Condition targetCondition = this.ReportController.CurrentCondition;

            // 商品では、商品名2、商品名規格、商品名規格カラー、商品名規格カラーサイズ
            if (sourceCondition.IsSyohinMei2 != targetCondition.IsSyohinMei2 ||
                sourceCondition.IsKikaku != targetCondition.IsKikaku ||
                sourceCondition.IsColor != targetCondition.IsColor ||
                sourceCondition.IsSize != targetCondition.IsSize)
            {
                // A change in any of the four display flags re-runs SetViewResult, which rebuilds
                // ReportDenkuResult from the existing ReportResult.
                if (this.ViewDocument != null)
                {
                    // 表示データを更新する
                    this.SetViewResult();
                }
            }

            // 抽出条件に変更があるか
            if (!sourceCondition.Equals(targetCondition))
            {
                // Any difference reported by Equals regenerates ReportResult from AllResult and
                // rebuilds the tree. When the flags changed as well, SetViewResult runs twice,
                // once directly above and once inside UpdateRowCount. The combo box, widths, unit
                // label and grid are refreshed even without a document.
                if (this.ViewDocument != null)
                {
                    // データを作る
                    this.ViewDocument.ReportResult.Clear();
                    this.ViewDocument.ReportResult.AddRange(this.ReportController.CreateDisplayData(this.ViewDocument.AllResult));

                    this.PelrinixInquiryTable.TreeView.Nodes.Clear();
                    this.UpdateRowCount();
                }

                // 表示項目データを作る
                this.UpdateViewKomoku();

                // 表示する列の幅を調整する
                this.SetColWidths();

                // 単位を変更する
                this.UpdateTaniLabel();

                // 表示を更新する
                this.UpdateViewData();

                this.PelrinixInquiryTable.ViewMain.Focus();
            }
        }

        /// <summary>
        /// ファンクションバーの[F9:再計算]が押された時に実行します。
        /// </summary>
        protected override void OnEditRecalc()
        {
            // 画面の項目表示幅を印刷条件に設定する
            this.PutColWidths();

            // PutColWidths runs first, so the widths the user set are stored in the condition
            // before the base recalculation.
            base.OnEditRecalc();
        }

        /// <summary>
        /// 指定行行コピー └固有の項目部見出し生成処理 └オーバーライド
        /// </summary>
        /// <returns>List of (String)</returns>
        protected override List<string> GetRowCopyHeaderList()
        {
            List<string> headList = new List<string>();

            foreach (TormetoColumn column in this.PelrinixInquiryTable.ViewMain.HeadColumns)
            {
                // Columns with zero width are left out of the copied header.
                if (column.TextWidth != 0)
                {
                    string buf = column.Cells[0].CellStyle.FixText;

                    if (column.Name == "ColKey2")
                    {
                        buf = column.Cells[0].CellStyle.FixText;
                    }
                    else
                    {
                        // A data column takes DisplayName1/DisplayName2 when the number parsed
                        // from its name is between 1 and 99 and has column info; otherwise the
                        // first header cell's fixed text is kept. Example: display names A and B
                        // give A/B, after which anything matched by SpaceRegex is removed.
                        int headerNumber = DataHelper.GetRetsuNo(column.Name);
                        if (0 < headerNumber && headerNumber < 100)
                        {
                            var columnInfo = this.ReportController.ColumnInfoList.Find(col => col.RestuNo == headerNumber);

                            if (columnInfo != null)
                            {
                                buf = columnInfo.DisplayName1 + "/" + columnInfo.DisplayName2;
                            }
                        }
                    }

                    if (buf != null)
                    {
                        headList.Add(this.SpaceRegex.Replace(buf, string.Empty));
                    }
                }
            }

            return headList;
        }

        /// <summary>
        /// 指定行行コピー └固有のデータ部編集 └オーバーライド
        /// </summary>
        /// <param name="rowIndex">Integer</param>
        /// <param name="targetCellNames">List of (String)</param>
        /// <returns>List of (String)</returns>
        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            // The base builds the row's cell texts. Non-empty data cells are then replaced with
            // GetCopyText output, while the Key2 cell and empty cells keep the base text. rowList
            // and targetCellNames are walked in step through index j.
            List<string> rowList = base.GetRowCopyData(rowIndex, targetCellNames);

            BES4D00 data = new BES4D00();
            data = this.ViewDocument.DisplayEntity[rowIndex];

            // 金額・数量
            int j = 0;
            foreach (string cellName in targetCellNames)
            {
                if (!rowList[j].IsNullOrEmpty() && cellName != "Cell1Key2")
                {
                    rowList[j] = this.ReportController.GetCopyText(data, DataHelper.GetData(data, DataHelper.GetRetsuNo(cellName)), this.m_SelectedGyo);
                }

                j++;
            }

            return rowList;
        }

        /// <summary>
        /// ツールバーの復元ボタンを押下時の処理
        /// </summary>
        protected override void OnRestoreWidth()
        {
            // After the base restore, every data column in head, body and foot is reset to the
            // default Data width; ColKey2 keeps whatever the base set.
            base.OnRestoreWidth();

            // 列の長さを初期の幅にする。
            float defaultWidth = new KomokuDefWidth(this.ReportController.SysInfo).GetDefaultWidth("Data");

            foreach (TormetoColumn column in this.PelrinixInquiryTable.ViewMain.HeadColumns)
            {
                if (column.Name != "ColKey2")
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[column.Name].TextWidth = defaultWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[column.Name].TextWidth = defaultWidth;
                    this.PelrinixInquiryTable.ViewMain.FootColumns[column.Name].TextWidth = defaultWidth;
                }
            }
        }

        /// <summary>
        /// 使用されているリソースに対して、後処理を実施します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合は true。それ以外の場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            // The container created or kept in the constructor, and passed to ReportController, is
            // disposed before the base disposal.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: creates the flow panel, the date range, the Kamoku and Denku radio
        /// groups, the combo box and the unit label, lays them out and wires their change handlers.
        /// The order of the six Denku items has to stay in step with GetSelectedDenku and
        /// SetMultiRadioButtonDenkuState.
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.MultiRadioButtonKamoku = new TORMETO.Controls.TormetoMultiRadioButton();
            this.LabeledComboBoxKomoku = new TORMETO.Controls.TormetoLabeledComboBox();
            this.MultiRadioButtonDenku = new TORMETO.Controls.TormetoMultiRadioButton();
            this.LabelTani = new TORMETO.Controls.TormetoLabel();
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(567, 141);
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Size = new System.Drawing.Size(592, 273);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.panel2.Controls.Add(this.LabelTani);
            this.panel2.Size = new System.Drawing.Size(568, 108);
            this.panel2.TabIndex = 0;
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            this.panel2.Controls.SetChildIndex(this.LabelTani, 0);
            this.panel2.Controls.SetChildIndex(this.tormetoFlowLayoutPanel2, 0);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new System.Drawing.Point(484, 0);
            this.ButtonCalc.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.ButtonCalc.TabIndex = 1;
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Location = new System.Drawing.Point(12, 120);
            this.panelInquiryTable.Margin = new System.Windows.Forms.Padding(0);
            this.panelInquiryTable.Size = new System.Drawing.Size(567, 141);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 344);
            this.FunctionBar.Size = new System.Drawing.Size(592, 24);
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDate);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.MultiRadioButtonKamoku);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabeledComboBoxKomoku);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.MultiRadioButtonDenku);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(404, 95);
            this.tormetoFlowLayoutPanel2.TabIndex = 0;
            // 
            // RangeDate
            // 
            this.RangeDate.AllowEmpty = true;
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDate, true);
            this.RangeDate.Holidays = null;
            this.RangeDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDate.Location = new System.Drawing.Point(0, 0);
            this.RangeDate.MaxLabelLength = 13;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "仕入日(&A)";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(384, 20);
            this.RangeDate.TabIndex = 0;
            // 
            // MultiRadioButtonKamoku
            // 
            this.MultiRadioButtonKamoku.AutoTopMargin = false;
            this.MultiRadioButtonKamoku.BindingEntity = null;
            this.MultiRadioButtonKamoku.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.MultiRadioButtonKamoku, true);
            this.MultiRadioButtonKamoku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", @"仕入", 8, ""));
            this.MultiRadioButtonKamoku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", @"仕入以外", 12, ""));
            this.MultiRadioButtonKamoku.Location = new System.Drawing.Point(0, 25);
            this.MultiRadioButtonKamoku.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.MultiRadioButtonKamoku.MaxLabelLength = 13;
            this.MultiRadioButtonKamoku.Name = "MultiRadioButtonKamoku";
            this.MultiRadioButtonKamoku.Size = new System.Drawing.Size(212, 20);
            this.MultiRadioButtonKamoku.TabIndex = 1;
            this.MultiRadioButtonKamoku.TargetProperty = null;
            this.MultiRadioButtonKamoku.Text = "科目(&K)";
            this.MultiRadioButtonKamoku.SelectedValueChanged += new System.EventHandler(this.MultiRadioButtonKamoku_SelectedValueChanged);
            // 
            // LabeledComboBoxKomoku
            // 
            this.LabeledComboBoxKomoku.ClientProcess = null;
            this.LabeledComboBoxKomoku.DropDownWidth = 72;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.LabeledComboBoxKomoku, true);
            this.LabeledComboBoxKomoku.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxKomoku.Items.AddRange(new object[] {
            "金額"});
            this.LabeledComboBoxKomoku.LabelText = "表示項目(&Q)";
            this.LabeledComboBoxKomoku.Location = new System.Drawing.Point(0, 50);
            this.LabeledComboBoxKomoku.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.LabeledComboBoxKomoku.MaxLabelLength = 13;
            this.LabeledComboBoxKomoku.MaxTextLength = 12;
            this.LabeledComboBoxKomoku.Name = "LabeledComboBoxKomoku";
            this.LabeledComboBoxKomoku.SelectedIndex = 0;
            this.LabeledComboBoxKomoku.SelectedItem = "金額";
            this.LabeledComboBoxKomoku.SelectedText = "";
            this.LabeledComboBoxKomoku.SelectedValue = null;
            this.LabeledComboBoxKomoku.Size = new System.Drawing.Size(150, 20);
            this.LabeledComboBoxKomoku.TabIndex = 2;
            this.LabeledComboBoxKomoku.SelectedIndexChanged += new System.EventHandler(this.LabeledComboBoxKomoku_SelectedIndexChanged);
            // 
            // MultiRadioButtonDenku
            // 
            this.MultiRadioButtonDenku.AutoTopMargin = false;
            this.MultiRadioButtonDenku.BindingEntity = null;
            this.MultiRadioButtonDenku.ClientProcess = null;
            this.MultiRadioButtonDenku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", @"掛買", 8, ""));
            this.MultiRadioButtonDenku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", @"現金", 8, ""));
            this.MultiRadioButtonDenku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", @"カード", 10, ""));
            this.MultiRadioButtonDenku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", @"その他", 10, ""));
            this.MultiRadioButtonDenku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", @"内製", 8, ""));
            this.MultiRadioButtonDenku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", @"契約", 8, ""));
            this.MultiRadioButtonDenku.Location = new System.Drawing.Point(0, 75);
            this.MultiRadioButtonDenku.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.MultiRadioButtonDenku.MaxLabelLength = 13;
            this.MultiRadioButtonDenku.Name = "MultiRadioButtonDenku";
            this.MultiRadioButtonDenku.Size = new System.Drawing.Size(404, 20);
            this.MultiRadioButtonDenku.TabIndex = 3;
            this.MultiRadioButtonDenku.TargetProperty = null;
            this.MultiRadioButtonDenku.Text = "出力対象(&D)";
            this.MultiRadioButtonDenku.SelectedValueChanged += new System.EventHandler(this.MultiRadioButtonDenku_SelectedValueChanged);
            // 
            // LabelTani
            // 
            this.LabelTani.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LabelTani.ForeColor = System.Drawing.Color.Blue;
            this.LabelTani.Location = new System.Drawing.Point(435, 88);
            this.LabelTani.Margin = new System.Windows.Forms.Padding(0, 18, 0, 0);
            this.LabelTani.MaxTextLength = 22;
            this.LabelTani.Name = "LabelTani";
            this.LabelTani.Size = new System.Drawing.Size(132, 20);
            this.LabelTani.TabIndex = 2;
            this.LabelTani.Text = "【金額：一円  税抜】";
            this.LabelTani.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 390);
            this.MinimumSize = new System.Drawing.Size(608, 428);
            this.Name = "MainForm";
            this.OutputSettingsVisible = true;
            this.ProgressBarVisible = true;
            this.ReferVisible = true;
            this.Text = @"仕入行列表";
            this.Controls.SetChildIndex(this.FunctionBar, 0);
            this.Controls.SetChildIndex(this.tormetoPanel1, 0);
            this.tormetoPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInquiryTable.ResumeLayout(false);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region インスタンス

        /// <summary>
        /// Current GyoKubunType selection, Suryo or Kingaku, shared by the combo handler, the unit
        /// label, the footer and cell formatting; it is reset in InitializeFormItemValues.
        /// </summary>
        internal TORMETO.Pelrinix.BusinessEntity.BES4D00.GyoKubunType m_SelectedGyo;

        /// <summary>
        /// Created in the constructor when still null, passed to ReportController, and disposed in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        #region ツールボックス

        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;

        /// <summary>
        /// Date range whose From and To changes trigger the base recalculation handler and whose
        /// values RetrieveFormItemValues copies into the condition.
        /// </summary>
        private TormetoRangeDate RangeDate;

        /// <summary>
        /// Two-button Kamoku group: index 0 maps to FlId.Shire and index 1 to FlId.ShireIgai.
        /// </summary>
        private TormetoMultiRadioButton MultiRadioButtonKamoku;
        private TormetoLabeledComboBox LabeledComboBoxKomoku;
        private TormetoLabel LabelTani;
        /// <summary>
        /// Six-button Denku group, in the order GetSelectedDenku maps.
        /// </summary>
        private TormetoMultiRadioButton MultiRadioButtonDenku;
        #endregion
    }
}
