/*
 * Builds and drives a Windows Forms report screen over a list of BES6800 entries: the user picks a
 * record request date and a from/to company account code range, and the results are shown in a
 * virtual grid with a tree of accounts beside it. InitializeView builds the head, body and foot
 * columns from the widths in ReportController.KomokuColumnList. SetColWidths and PutColWidths copy
 * widths between that list and the grid in both directions. When a view finishes, UpdateRowCount
 * adds one tree node per account ID found on 明細 entries. Selecting a node rebuilds
 * m_DisplayEntity, and DemandCellData and the clipboard methods read rows from it by index. The
 * IsValidate flag, set by key handling and the code validating handlers, decides whether an
 * unknown account code shows a message and blocks focus.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.EBTool;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts.Code;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.S6800
{
    /// <summary>
    /// メイン画面クラス。
    /// </summary>
    public partial class MainForm : PelrinixReportViewFormBase
    {
        #region フィールド
        /// <summary>一覧表示データ。ツリー選択によるフィルタ適応可</summary>
        private List<BES6800> m_DisplayEntity;

        #endregion

        #region プロパティ
        /// <summary> ReportController を取得、設定するためのメソッドです。 </summary>
        internal new ReportController ReportController
        {
            // Casts the base controller to this screen's ReportController, so the form must only
            // ever be given that type; the constructor assigns one.
            get { return (ReportController)base.ReportController; }
            set { base.ReportController = value; }
        }
        /// <summary> ViewDocumentを取得するためのメソッドです。 </summary>
        internal new ViewDocument ViewDocument
        {
            // Same narrowing cast for the view document; members such as S6800Result and Canceled
            // are reached through this cast.
            get { return (ViewDocument)base.ViewDocument; }
        }

        /// <summary>
        /// Validateイベント発生中はtrue、Validateイベント終了時にはfalseにセットされる。
        /// </summary>
        public bool IsValidate
        {
            // Set true by forward moves in ProcessDialogKey and by an OnValidating trigger;
            // ValidateKozaCode shows its message only while it is true, and the validating
            // handlers set it back to false before they return.
            get;
            set;
        }
        #endregion

        #region メインフォーム フィールドイベント

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainForm()
        {
            // Created before InitializeComponent so the list is never null, even if a grid
            // callback arrives before the first UpdateViewData.
            this.m_DisplayEntity = new List<BES6800>();
            this.InitializeComponent();

            // InitializeComponent assigns no container here, so one is made to give the controller
            // a place to register its components, which Dispose then releases.
            if (this.components == null)
            {
                this.components = new System.ComponentModel.Container();
            }

            this.ReportController = new ReportController(this, this.components);

            // Changing the date or either end of the code range all route to the same base handler
            // ReCalcValue_Changed.
            this.LabeledDateSeikyubi.DateChanged += new EventHandler(this.ReCalcValue_Changed);
            this.RangeCodeSetKoza.FromCodeTextChanged += new EventHandler(this.ReCalcValue_Changed);
            this.RangeCodeSetKoza.ToCodeTextChanged += new EventHandler(this.ReCalcValue_Changed);

        }

        #endregion

        #region PelrinixReportViewFormBase 抽象プロパティ(Override)

        /// <summary>
        /// 初期処理が通過した後で画面の初期表示を行います。
        /// </summary>
        protected override void InitializeView()
        {
            // The base setup runs first; the columns built below are added to the grid's
            // HeadColumns, BodyColumns and FootColumns.
            base.InitializeView();

            TormetoColumn column;
            TormetoCell cell;

            // Widths start at 0, so any item missing from KomokuColumnList yields a zero-width
            // cell, and the cells after it move left by that amount.
            float checkWit = 0f;
            float kinkikanCodeWit = 0f;
            float kinkikanMeiWit = 0f;
            float kinkikyKozaWit = 0f;
            float userNoWit = 0f;
            float shiharaiWit = 0f;

            // Only six item names are matched here; other items, such as TreeView or whole-column
            // entries, are left for SetColWidths.
            foreach (KomokuItem item in ReportController.KomokuColumnList)
            {
                if (item.Name == "Check")
                {
                    checkWit = item.ColumnWidth;
                }
                else if (item.Name == "KinyuKikanCode")
                {
                    kinkikanCodeWit = item.ColumnWidth;
                }
                else if (item.Name == "KinyuKikanMei")
                {
                    kinkikanMeiWit = item.ColumnWidth;
                }
                else if (item.Name == "YokinSyumoku")
                {
                    kinkikyKozaWit = item.ColumnWidth;
                }
                else if (item.Name == "UserNo")
                {
                    userNoWit = item.ColumnWidth;
                }
                else if (item.Name == "ShiharaisakiMei")
                {
                    shiharaiWit = item.ColumnWidth;
                }
            }

            // Running x offset for the head cells of the fixed column; each cell starts where the
            // previous one ended. Example: Check 20 and KinyuKikanCode 60 put the code cell at 20
            // and the name cells at 80.
            float textWidth = 0f;

            #region 列1
            // ヘッダー
            column = new TormetoColumn("KoteiColumn");

            //1段見出し
            cell = CreateCellFixText("CheckCell", string.Empty);
            // The check header spans both header lines (TextHeight 2) and has no text.
            cell.TextLocation = new PointF(0, 0);
            cell.TextWidth = checkWit;
            cell.TextHeight = 2;
            column.Cells.Add(cell);

            textWidth += checkWit;

            cell = CreateCellFixText("KinyuKikanCodeCell", "金融機関コード");
            cell.TextLocation = new PointF(textWidth, 0);
            cell.TextWidth = kinkikanCodeWit;
            column.Cells.Add(cell);

            textWidth += kinkikanCodeWit;

            // Three head cells share the name KinyuKikanMeiCell: this blank full-height one at
            // index 2, then the upper and lower labels at indexes 3 and 4, which take its x and
            // width. OnRestoreWidth and AdjustColumnResizeHeader depend on this index order.
            cell = CreateCellFixText("KinyuKikanMeiCell", string.Empty);
            cell.TextLocation = new PointF(textWidth, 0);
            cell.TextWidth = kinkikanMeiWit;
            column.Cells.Add(cell);

            //2段目見出し
            cell = CreateCellFixText("KinyuKikanMeiCell", "金融機関名");
            // The y value of the location is a line index within the two-line header: 0 is the
            // upper line and 1 is the lower.
            cell.TextLocation = new PointF(textWidth, 0);
            cell.TextHeight = 1;
            cell.TextWidth = kinkikanMeiWit;
            column.Cells.Add(cell);

            cell = CreateCellFixText("KinyuKikanMeiCell", "支店名");
            cell.TextLocation = new PointF(textWidth, 1);
            cell.TextHeight = 1;
            cell.TextWidth = kinkikanMeiWit;
            column.Cells.Add(cell);

            // textWidth moves on only once for the three name cells, because they stack vertically
            // in the same slot.
            textWidth += kinkikanMeiWit;

            // The same three-cell pattern repeats at indexes 5, 6 and 7 for deposit type over
            // account number, which is why 3/6 and 4/7 are treated as pairs in the resize code.
            cell = CreateCellFixText("YokinSyumokuCell", string.Empty);
            cell.TextLocation = new PointF(textWidth, 0);
            cell.TextWidth = kinkikyKozaWit;
            column.Cells.Add(cell);

            //2段目見出し
            cell = CreateCellFixText("YokinSyumokuCell", "預金種目");
            cell.TextLocation = new PointF(textWidth, 0);
            cell.TextHeight = 1;
            cell.TextWidth = kinkikyKozaWit;
            column.Cells.Add(cell);

            cell = CreateCellFixText("YokinSyumokuCell", "口座番号");
            cell.TextLocation = new PointF(textWidth, 1);
            cell.TextHeight = 1;
            cell.TextWidth = kinkikyKozaWit;
            column.Cells.Add(cell);

            textWidth += kinkikyKozaWit;

            cell = CreateCellFixText("UserNoCell", "利用者番号");
            cell.TextLocation = new PointF(textWidth, 0);
            cell.TextWidth = userNoWit;
            column.Cells.Add(cell);

            textWidth += userNoWit;

            cell = CreateCellFixText("ShiharaisakiMeiCell", "支払先名");
            cell.TextLocation = new PointF(textWidth, 0);
            cell.TextWidth = shiharaiWit;
            column.Cells.Add(cell);

            // The head fixed column ends with ten cells, index 0 CheckCell through index 9
            // ShiharaisakiMeiCell.
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            // 列2
            column = new TormetoColumn("ColSaikenKingaku");
            // The amount and due date columns each hold a single cell, so their own column width
            // sizes them directly.
            cell = CreateCellFixText("SaikenKingakuCell", "債権金額");
            column.Cells.Add(cell);

            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            // 列3
            column = new TormetoColumn("ColShiharaiKijitsu");
            cell = CreateCellFixText("ShiharaiKijitsuCell", "支払期日");
            column.Cells.Add(cell);

            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            // Enables user resizing on the head columns; the foot columns get the same call at the
            // end.
            SetUserResize(PelrinixInquiryTable.ViewMain.HeadColumns);

            // 列1
            column = new TormetoColumn("KoteiColumn");

            // The body fixed column has one cell per slot, six cells on a single line, placed at
            // the same cumulative x sums as the header.
            cell = CreateCellText("CheckCell");
            cell.TextLocation = new PointF(0, 0);
            cell.TextWidth = checkWit;
            column.Cells.Add(cell);

            cell = CreateCellText("KinyuKikanCodeCell");
            cell.TextLocation = new PointF(checkWit, 0);
            cell.TextWidth = kinkikanCodeWit;
            column.Cells.Add(cell);

            cell = CreateCellText("KinyuKikanMeiCell");
            // Example: Check 20 and code 60 give x = 80 here, which matches the header's name
            // slot.
            cell.TextLocation = new PointF(checkWit + kinkikanCodeWit, 0);
            cell.TextWidth = kinkikanMeiWit;
            column.Cells.Add(cell);

            // The deposit type and account number values are centred, unlike the other text cells
            // in this column.
            cell = CreateCellText("YokinSyumokuCell", StringAlignment.Center);
            cell.TextLocation = new PointF(checkWit + kinkikanCodeWit + kinkikanMeiWit, 0);
            cell.TextWidth = kinkikyKozaWit;
            column.Cells.Add(cell);

            cell = CreateCellText("UserNoCell");
            cell.TextLocation = new PointF(checkWit + kinkikanCodeWit + kinkikanMeiWit + kinkikyKozaWit, 0);
            cell.TextWidth = userNoWit;
            column.Cells.Add(cell);

            cell = CreateCellText("ShiharaisakiMeiCell");
            cell.TextLocation = new PointF(checkWit + kinkikanCodeWit + kinkikanMeiWit + kinkikyKozaWit + userNoWit, 0);
            cell.TextWidth = shiharaiWit;
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            // 債権金額
            column = new TormetoColumn("ColSaikenKingaku");
            // The amount body cell is numeric; DemandCellData supplies its text already formatted
            // without sign.
            cell = CreateCellNumber("SaikenKingakuCell");
            column.Cells.Add(cell);

            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            //支払期日
            column = new TormetoColumn("ColShiharaiKijitsu");
            // Due dates are right-aligned text, not a date cell type; DemandCellData fills them as
            // edited date strings.
            cell = CreateCellText("ShiharaiKijitsuCell", StringAlignment.Far);
            column.Cells.Add(cell);

            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            //--------------------------
            //フッターの初期化
            //--------------------------
            column = new TormetoColumn("KoteiColumn");
            // The foot fixed column is one bordered title cell in the report title colours; its
            // label text is set later in InitializeFormItemValues.
            column.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor
                                                            , DefaultLabelStyle.ReportTitleBackColor);
            cell = new TormetoCell("KoteiFootCell", CellType.Text);
            cell.CellStyle.FixText = "";
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            // All four borders with a Fixed3D style make the title cell look raised against the
            // window colour.
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Right | CellBorderSide.Top | CellBorderSide.Bottom;
            cell.CellStyle.BorderColor = SystemColors.Window;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            column.Cells.Add(cell);

            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            //列2 債権金額
            column = new TormetoColumn("ColSaikenKingaku");
            // The cell factory is passed as a method group, so the amount foot cell is numeric and
            // the due date foot cell is text, and both are one line high.
            AddTypeFootCell(column, "SaikenKingakuFootCell", this.CreateCellNumber);

            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            //列3 支払期日
            column = new TormetoColumn("ColShiharaiKijitsu");
            AddTypeFootCell(column, "ShiharaiKijitsuFootCell", this.CreateCellText);

            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);



            SetUserResize(PelrinixInquiryTable.ViewMain.FootColumns);
            #endregion
        }

        /// <summary>
        /// フッターの種類別に列に追加
        /// </summary>
        /// <param name="column"></param>
        /// <param name="cellName"></param>
        /// <param name="func"></param>
        private void AddTypeFootCell(TormetoColumn column, string cellName, Func<string, TormetoCell> func)
        {
            // func receives the cell name and must return a new cell; this method adds only the
            // one-line height.
            TormetoCell targetCell = func.Invoke(cellName);
            targetCell.TextHeight = 1;	//フッターを1行
            column.Cells.Add(targetCell);
        }

        /// <summary>
        /// コントロールの初期化を行います。
        /// </summary>
        protected override void InitializeControls()
        {
            base.InitializeControls();

            //条件
            this.RangeCodeSetKoza.LimitLength = 3;
            // Together with LimitLength 3 just above, these values replace the designer's 2 and 5
            // at run time.
            this.RangeCodeSetKoza.MaxCodeLength = 4;
            // The date control follows the system era setting for its calendar display.
            this.LabeledDateSeikyubi.CalendarStyle = ReportController.SysInfo.Nengo;

            //初回フォーカス合わせは、条件指定の先頭項目へ
            this.LabeledDateSeikyubi.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;

            // A zero date means no request date is held yet, so the condition defaults to today
            // before InitializeFormItemValues copies it into the control.
            if (this.ReportController.CurrentCondition.Seikyubi == 0)
            {
                this.ReportController.CurrentCondition.Seikyubi = IntDate.Today;
            }
        }

        /// <summary>
        /// 保持している値を画面コントロールに設定します。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // Labels the tree pane; its nodes are company accounts added in UpdateRowCount.
            this.PelrinixInquiryTable.TreeViewTitle = "会社口座";
            this.LabeledDateSeikyubi.IntDate = this.ReportController.CurrentCondition.Seikyubi;

            // A saved from-code is looked up again through ValidateKozaCode, which refills the
            // code, the name and the controller's local copies; the message inside it appears only
            // if IsValidate is true at this time.
            if (!string.IsNullOrEmpty(this.ReportController.CurrentCondition.KaisyaKozaCodeFrom))
            {
                this.ValidateKozaCode(this.ReportController.CurrentCondition.KaisyaKozaCodeFrom, false, true);
            }
            else
            {
                // With no saved code, the control text and the controller's last-accepted code and
                // name are cleared together so the validating handlers compare against an empty
                // value.
                this.RangeCodeSetKoza.FromCodeText = string.Empty;
                this.RangeCodeSetKoza.FromNameText = string.Empty;
                this.ReportController.LocalKozaCodeFrom = string.Empty;
                this.ReportController.LocalKozaMeiFrom = string.Empty;
            }

            if (!string.IsNullOrEmpty(this.ReportController.CurrentCondition.KaisyaKozaCodeTo))
            {
                this.ValidateKozaCode(this.ReportController.CurrentCondition.KaisyaKozaCodeTo, false, false);
            }
            else
            {
                this.RangeCodeSetKoza.ToCodeText = string.Empty;
                this.RangeCodeSetKoza.ToNameText = string.Empty;
                this.ReportController.LocalKozaCodeTo = string.Empty;
                this.ReportController.LocalKozaMeiTo = string.Empty;
            }

            //初期列表示
            this.PelrinixInquiryTable.ViewMain.HeadTextHeight = 2;
            // The header is two lines high to fit the stacked name and account labels; the footer
            // holds one line.
            this.PelrinixInquiryTable.ViewMain.FootTextHeight = 1;

            // Fills the title of the single foot cell created in InitializeView; the lookup relies
            // on those column and cell names.
            PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].Cells["KoteiFootCell"].CellStyle.FixText = "【会社口座  計】";
        }

        /// <summary>
        /// 画面コントロールの値を変数に保存します。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // Copies the control values back into the held condition; the preview and print paths
            // call this only after validation passes.
            this.ReportController.CurrentCondition.Seikyubi = this.LabeledDateSeikyubi.IntDate;
            this.ReportController.CurrentCondition.KaisyaKozaCodeFrom = this.RangeCodeSetKoza.FromCodeText;
            this.ReportController.CurrentCondition.KaisyaKozaCodeTo = this.RangeCodeSetKoza.ToCodeText;
        }

        /// <summary>
        /// サブクラスで入力チェックを行うとき、オーバーライドメソッド(Override)
        /// </summary>
        /// <returns></returns>
        public override bool ValidateFormItemValues()
        {
            // 記録請求日
            LabeledDateSeikyubi.Complete();
            // Completes the date entry, then moves focus to the date control before the base
            // checks run.
            this.LabeledDateSeikyubi.Select();
            return base.ValidateFormItemValues();
        }

        /// <summary>
        /// 列サイズをセット
        /// </summary>
        protected override void SetColWidths()
        {
            // Sums the six cell widths of the fixed column so that the column's own width equals
            // the total of its cells.
            float width = 0;
            foreach (KomokuItem column in ReportController.KomokuColumnList)
            {
                // Items whose ColumnName is an actual grid column (the amount and due date
                // columns) set the head, body and foot widths at once; only the other items fall
                // through to the name checks.
                if (PelrinixInquiryTable.ViewMain.HeadColumns[column.ColumnName] != null)
                {
                    PelrinixInquiryTable.ViewMain.HeadColumns[column.ColumnName].TextWidth = column.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.BodyColumns[column.ColumnName].TextWidth = column.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.FootColumns[column.ColumnName].TextWidth = column.ColumnWidth;
                }
                else if (column.Name == "Check")
                {
                    // Index 0 is the fixed column in both head and body; the foot column has only
                    // its title cell and takes the summed width below.
                    width += column.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["CheckCell"].TextWidth = column.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["CheckCell"].TextWidth = column.ColumnWidth;
                }
                else if (column.Name == "KinyuKikanCode")
                {
                    width += column.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["KinyuKikanCodeCell"].TextWidth = column.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["KinyuKikanCodeCell"].TextWidth = column.ColumnWidth;
                }
                else if (column.Name == "KinyuKikanMei")
                {
                    width += column.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["KinyuKikanMeiCell"].TextWidth = column.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["KinyuKikanMeiCell"].TextWidth = column.ColumnWidth;
                }
                else if (column.Name == "YokinSyumoku")
                {
                    width += column.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["YokinSyumokuCell"].TextWidth = column.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["YokinSyumokuCell"].TextWidth = column.ColumnWidth;
                }
                else if (column.Name == "UserNo")
                {
                    width += column.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["UserNoCell"].TextWidth = column.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["UserNoCell"].TextWidth = column.ColumnWidth;
                }
                else if (column.Name == "ShiharaisakiMei")
                {
                    width += column.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["ShiharaisakiMeiCell"].TextWidth = column.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["ShiharaisakiMeiCell"].TextWidth = column.ColumnWidth;
                }
                else if (column.Name == "TreeView")
                {
                    // The TreeView item holds the splitter position, truncated from float to int.
                    PelrinixInquiryTable.SplitterDistance = (int)column.ColumnWidth;
                }
            }
            // Example: Check 20, code 60, name 120, deposit 80, user number 70 and payee 150 give
            // a fixed column width of 500 in head, body and foot.
            PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"].TextWidth = width;
            PelrinixInquiryTable.ViewMain.BodyColumns["KoteiColumn"].TextWidth = width;
            PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].TextWidth = width;
        }

        /// <summary>
        /// 設定されている幅を表示用リストにセットします。
        /// </summary>
        protected override void PutColWidths()
        {
            // The reverse of SetColWidths: current grid widths are written back into
            // KomokuColumnList so they can be stored.
            foreach (KomokuItem column in ReportController.KomokuColumnList)
            {
                if (PelrinixInquiryTable.ViewMain.HeadColumns[column.ColumnName] != null)
                {
                    // A zero-width column keeps the width already held in the item instead of
                    // saving 0.
                    if (PelrinixInquiryTable.ViewMain.HeadColumns[column.ColumnName].TextWidth != 0)
                    {
                        column.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns[column.ColumnName].TextWidth;
                    }
                }
                else if (column.Name == "Check")
                {
                    // Cell widths are copied without a zero check, unlike whole columns.
                    column.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["CheckCell"].TextWidth;
                }
                else if (column.Name == "KinyuKikanCode")
                {
                    column.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["KinyuKikanCodeCell"].TextWidth;
                }
                else if (column.Name == "KinyuKikanMei")
                {
                    column.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["KinyuKikanMeiCell"].TextWidth;
                }
                else if (column.Name == "YokinSyumoku")
                {
                    column.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["YokinSyumokuCell"].TextWidth;
                }
                else if (column.Name == "UserNo")
                {
                    column.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["UserNoCell"].TextWidth;
                }
                else if (column.Name == "ShiharaisakiMei")
                {
                    column.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["ShiharaisakiMeiCell"].TextWidth;
                }
                else if (column.Name == "TreeView")
                {
                    // The splitter distance is saved as the width of the TreeView item.
                    column.ColumnWidth = PelrinixInquiryTable.SplitterDistance;
                }
            }
        }


        /// <summary>
        /// 総件数情報を画面コントロールにセットします。
        /// </summary>
        protected override void UpdateRowCount()
        {
            // Shows the added record total first; ViewCompleted later replaces this with the
            // parent row count from UpdateMeisaisu.
            this.RecordCount.Text = string.Format("{0}件", ViewDocument.AddedRecordCount);
            this.StatusBar.Update();

            string nodeName = string.Empty;
            // Only 明細 entries decide which accounts get a node; grouping by the account ID string
            // gives one group per account, in order of first appearance.
            foreach (var resultGroup in ViewDocument.S6800Result.Where(be => be.DataKubun == BES6800.DataKubunType.明細)
                                                                .GroupBy(be => be.KaisyaKozaId.ToString()))
            {
                // A node already keyed by this account ID is left alone, so repeated calls add no
                // duplicates.
                if (this.PelrinixInquiryTable.TreeView.Nodes[resultGroup.Key] == null)
                {//データ区分「明細」以下のデータを連結したものの先頭行のKey値(会社口座ID)がツリーにないならばツリー追加
                 // ツリーのノードラベルに金融機関名と支店名を連結して表示します。その際スペース1個を挟みます。
                    string kinyukikanMei = resultGroup.First().KinyukikanMei;
                    string shitenMei = resultGroup.First().ShitenMei;

                    // The label is the bank name and branch name with one space between them, both
                    // taken from the group's first entry.
                    nodeName = kinyukikanMei + " " + shitenMei;
                    // A label of only the joining space trims to empty, so a run of spaces is used
                    // as the label instead.
                    if (string.IsNullOrEmpty(nodeName.Trim()))
                    {
                        nodeName = "          ";
                    }
                    // The node key and the Tag both hold the account ID string; UpdateViewData
                    // filters on Tag.
                    this.PelrinixInquiryTable.TreeView.Nodes.Add(resultGroup.Key, nodeName).Tag = resultGroup.Key;
                }
            }

            // With at least one node, the first one is selected; an empty tree leaves the
            // selection as it is.
            if (0 < this.PelrinixInquiryTable.TreeView.Nodes.Count)
            {
                this.TreeViewSelectedNode = PelrinixInquiryTable.TreeView.Nodes[0];
            }
        }

        /// <summary>
        /// 仮想モード中にViewDocument表示操作完了時の処理。
        /// </summary>
        /// <param name="cancel"></param>
        /// <param name="viewDocument"></param>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // 自オンラインのViewDocumentで呼び出される
            if (viewDocument != this.ViewDocument)
            {
                // Completion events for other view documents are ignored.
                return;
            }

            var vdoc = viewDocument as ViewDocument;

            // The progress bar is hidden on every completion of this document, including a
            // cancelled one.
            this.ProgressBarVisible = false;
            StatusMessage.Text = this.ViewDocument.Canceled ? string.Empty : string.Empty;

            if (vdoc.Canceled)
            {
                return;
            }
            // An empty result clears the count, tells the user, and sends focus back to the date
            // condition.
            if (vdoc.S6800Result.Count == 0)
            {
                RecordCount.Text = string.Empty;
                //0件ならば
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
                this.LabeledDateSeikyubi.Focus();
                return;
            }

            // The grid becomes reachable by Tab only once data exists.
            this.PelrinixInquiryTable.ViewMain.TabStop = true;
            this.UpdateMeisaisu();

            // Focus goes to the tree so the user can choose an account; the rows are built by
            // UpdateViewData when a node is selected.
            this.PelrinixInquiryTable.TreeView.Focus();

        }

        /// <summary>
        /// ツリーで選択を変えたときに続けて呼びだしが起こってしまうので、間で同期を採る
        /// </summary>
        /// <remarks>
        /// 選択グループのKeyを明細に引っ掛ける
        /// フィルタはSelectNode
        /// </remarks>
        protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
        {
            // Every tree selection rebuilds the displayed rows for the newly selected account.
            this.UpdateViewData();
        }

        /// <summary>
        /// 画面の表示を更新します。
        /// </summary>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // RowIndex indexes m_DisplayEntity directly, so the list must stay aligned with the
            // grid rows that UpdateViewData sets up.
            var entity = m_DisplayEntity[args.RowIndex];
            TormetoRowCell cell = new TormetoRowCell(args.Name);

            // Only parent rows (記録請求親) and their numbered data rows (記録請求データ通番) get cell values;
            // other kinds, such as the grand total, show blank.
            if (entity.DataKubun != BES6800.DataKubunType.記録請求親
                                    && entity.DataKubun != BES6800.DataKubunType.記録請求データ通番)
            {//明細でないならばreturn
                return;
            }

            // Each cell shows parent data on the parent row and detail data on the numbered row; a
            // cell with no entry for the current kind stays blank.
            if (args.Name == "CheckCell")
            {
                if (entity.DataKubun == BES6800.DataKubunType.記録請求親)
                {
                    args.NewValue = entity.CheckMark;
                }
            }
            else if (args.Name == "KinyuKikanCodeCell")
            {
                if (entity.DataKubun == BES6800.DataKubunType.記録請求親)
                {
                    // A missing bank code is shown as four spaces, so the shop number after the
                    // hyphen stays in the same position.
                    args.NewValue = (string.IsNullOrEmpty(entity.KinyukikanCode) ? "    " : entity.KinyukikanCode) + "-" + entity.MiseBango;
                }
            }
            else if (args.Name == "KinyuKikanMeiCell")
            {
                if (entity.DataKubun == BES6800.DataKubunType.記録請求親)
                {
                    args.NewValue = entity.KinyukikanMei;
                }
                else if (entity.DataKubun == BES6800.DataKubunType.記録請求データ通番)
                {
                    // On numbered rows the name slot shows the branch name, matching the lower
                    // header label 支店名.
                    args.NewValue = entity.ShitenMei;
                }
            }
            else if (args.Name == "YokinSyumokuCell")
            {
                if (entity.DataKubun == BES6800.DataKubunType.記録請求親)
                {
                    args.NewValue = entity.YokinSyumokuMei;
                }
                else if (entity.DataKubun == BES6800.DataKubunType.記録請求データ通番)
                {
                    args.NewValue = entity.KozaBango;
                }
            }
            else if (args.Name == "UserNoCell")
            {
                if (entity.DataKubun == BES6800.DataKubunType.記録請求データ通番)
                {
                    args.NewValue = entity.DensaiNetUserNo;
                }
            }
            else if (args.Name == "ShiharaisakiMeiCell")
            {
                if (entity.DataKubun == BES6800.DataKubunType.記録請求親)
                {
                    // The parent row shows the payee code edited for display; the numbered row
                    // shows the payee name.
                    args.NewValue = KomokuEdit.EditCode(KomokuID.Shiharaisaki, this.ReportController.SysInfo, entity.ShiharaisakiCode);
                }
                else if (entity.DataKubun == BES6800.DataKubunType.記録請求データ通番)
                {
                    args.NewValue = entity.ShiharaisakiMei1;
                }
            }
            else if (args.Name == "SaikenKingakuCell")
            {
                if (entity.DataKubun == BES6800.DataKubunType.記録請求データ通番)
                {
                    // Amounts use no fixed digit setting and the WithoutNegative edit type.
                    args.NewValue = ClTool.GetDisplayString(entity.Saiken, Digit.Null, NumericEditType.WithoutNegative, false, false);
                }
            }
            else if (args.Name == "ShiharaiKijitsuCell")
            {
                // A zero due date leaves the cell blank rather than printing an empty date.
                if (entity.ShiharaiKijitsu != 0 && entity.DataKubun == BES6800.DataKubunType.記録請求データ通番)
                {
                    args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo,
                                                KomokuEdit.FormatNendoType.YYYY,
                                                entity.ShiharaiKijitsu);
                }
            }
        }

        /// <summary>
        /// 列サイズ変更時の処理
        /// </summary>
        protected override void ViewMain_ColumnUserResized(object sender, ColumnUserResizedEventArgs e)
        {
            // The base class handles the general resize first; the code below adjusts the
            // multi-cell fixed column.
            base.ViewMain_ColumnUserResized(sender, e);

            //見出しの幅を一番右の列と同じ幅にあわせる。
            TormetoView view = this.PelrinixInquiryTable.ViewMain;
            // A Cell target on the fixed column changes only its last cell, the payee name, in
            // both head and body, so the cells to its left keep their positions.
            if (e.ResizedTarget == ResizedTarget.Cell && e.TargetName == "KoteiColumn")
            {
                #region ヘッダー

                TormetoColumn headColumn = view.HeadColumns[e.TargetName];
                // If the shrink would go below MinColumnWidth, the change is clamped so the cell
                // ends at width 5. Example: width 40 with a change of -50 becomes a change of -35.
                if (headColumn.Cells[headColumn.Cells.Count - 1].TextWidth + e.IncreasedWidth < MinColumnWidth)
                {
                    e.IncreasedWidth = -1 * (headColumn.Cells[headColumn.Cells.Count - 1].TextWidth - 5f);        //最小値制限
                }

                // The clamped change from above is applied; e.IncreasedWidth is also the value
                // used for the body cell below.
                TormetoCell headCell = headColumn.Cells[headColumn.Cells.Count - 1];
                headCell.TextWidth += e.IncreasedWidth;

                #endregion

                #region 明細・フッター
                // The body's last fixed cell is the same payee name slot, so both stay the same
                // width.
                TormetoColumn bodyColumn = view.BodyColumns[e.TargetName];
                TormetoCell bodyCell = bodyColumn.Cells[bodyColumn.Cells.Count - 1];
                bodyCell.TextWidth += e.IncreasedWidth;

                #endregion
            }
            else if (e.ResizedTarget == ResizedTarget.Column)
            {
                //ヘッダ
                this.AdjustColumnResizeHeader(view.HeadColumns["KoteiColumn"], e);

                //明細
                TormetoColumn column = view.BodyColumns["KoteiColumn"];
                // A whole-column resize is passed to separate helpers for head, body and foot,
                // because each holds a different number of cells.
                this.AdjustColumnResize(column, e);

                //フッター
                this.AdjustColumnResizeForFoot(view.FootColumns["KoteiColumn"], e);
            }
        }

        /// <summary>
        /// 保持している条件を画面に表示します。
        /// </summary>
        public override void ShowCondition()
        {
            // Reloads the held condition into the controls, then applies the saved widths to the
            // grid.
            this.InitializeFormItemValues();
            this.SetColWidths();
        }

        /// <summary>
        /// 仮想モードでのビジネス実行中に検証エラーが発生した場合の処理。
        /// </summary>
        /// <param name="obj">検証エラーの内容。業務SPから返却された値</param>
        protected override void DisplayConstraintError(object obj)
        {
            // Base handling runs first; only a result that carries a BES6800 list is passed on to
            // ShowBusinessError.
            base.DisplayConstraintError(obj);

            var be = obj as BusinessEntityResult<List<BES6800>>;
            if (be == null)
            {
                return;
            }

            // 検証エラーを処理する
            this.ShowBusinessError(be);

        }

        #region クリップボードコピー
        /// <summary>
        /// クリップボードコピー用のヘッダー情報を取得
        /// </summary>
        /// <returns></returns>
        protected override List<string> GetRowCopyHeaderList()
        {

            // Builds one header label per copied column; the flags make each stacked pair appear
            // only once.
            List<string> retList = new List<string>();
            bool bKinyukikanMei = false;
            bool bYokinSyumoku = false;

            // Columns of width 0 are left out of the copied header.
            foreach (TormetoColumn head in PelrinixInquiryTable.ViewMain.HeadColumns)
            {
                if (head.TextWidth != 0)
                {
                    foreach (TormetoCell cell in head.Cells)
                    {
                        // Cells whose FixText is null are skipped; an empty string still counts,
                        // so the blank check header adds an empty label.
                        if (cell.CellStyle.FixText != null)
                        {
                            if (cell.Name == "CheckCell")
                            {
                                retList.Add(SpaceRegex.Replace(cell.CellStyle.FixText, string.Empty));
                            }
                            else if (cell.Name == "KinyuKikanMeiCell")
                            {
                                // The first of the three KinyuKikanMeiCell cells adds the combined
                                // label, and the other two add nothing.
                                if (!bKinyukikanMei)
                                {
                                    retList.Add("金融機関名／支店名");
                                    bKinyukikanMei = true;
                                }
                            }
                            else if (cell.Name == "YokinSyumokuCell")
                            {
                                if (!bYokinSyumoku)
                                {
                                    retList.Add("預金種目／口座番号");
                                    bYokinSyumoku = true;
                                }
                            }
                            else
                            {
                                // Other labels are added with SpaceRegex matches removed. Example
                                // of the full list: blank, 金融機関コード, 金融機関名／支店名, 預金種目／口座番号, 利用者番号,
                                // 支払先名, 債権金額, 支払期日.
                                retList.Add(SpaceRegex.Replace(cell.CellStyle.FixText, string.Empty));
                            }
                        }
                    }
                }
            }
            return retList;
        }
        /// <summary>
        /// クリップボードコピー用のセル情報を取得
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="targetCellNames"></param>
        /// <returns></returns>
        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            // Starts from the base values; retList and targetCellNames are walked in step through
            // cnt, so both must have the same order and count.
            List<string> retList = base.GetRowCopyData(rowIndex, targetCellNames);
            var entity = m_DisplayEntity[rowIndex];

            // cnt is advanced on every path, including skips, so each value stays beside its cell
            // name.
            int cnt = 0;
            foreach (var cellName in targetCellNames)
            {
                // A value the base left blank is left as it is, so cells that show nothing on
                // screen also copy as blank.
                if (string.IsNullOrEmpty(retList[cnt].Trim()))
                {
                    cnt++;
                    continue;
                }

                switch (cellName)
                {
                    case "CheckCell":
                        if (entity.DataKubun != BES6800.DataKubunType.記録請求親)
                        {
                            break;
                        }
                        retList[cnt] = entity.CheckMark;
                        break;
                    case "KinyuKikanCodeCell":
                        if (entity.DataKubun != BES6800.DataKubunType.記録請求親)
                        {
                            break;
                        }
                        // Both parts are padded when missing, four spaces for the code and three
                        // for the shop number, so the hyphen stays in the same place.
                        string code = string.IsNullOrEmpty(entity.KinyukikanCode) ? "    " : entity.KinyukikanCode;
                        string mise = string.IsNullOrEmpty(entity.MiseBango) ? "   " : entity.MiseBango;
                        retList[cnt] = code + "-" + mise;
                        break;
                    case "KinyuKikanMeiCell":
                        if (entity.DataKubun == BES6800.DataKubunType.記録請求親)
                        {
                            retList[cnt] = entity.KinyukikanMei;
                        }
                        else if (entity.DataKubun == BES6800.DataKubunType.記録請求データ通番)
                        {
                            retList[cnt] = entity.ShitenMei;
                        }
                        break;
                    case "YokinSyumokuCell":
                        if (entity.DataKubun == BES6800.DataKubunType.記録請求親)
                        {
                            retList[cnt] = entity.YokinSyumokuMei;
                        }
                        else if (entity.DataKubun == BES6800.DataKubunType.記録請求データ通番)
                        {
                            retList[cnt] = entity.KozaBango;
                        }
                        break;
                    case "ShiharaisakiMeiCell":
                        if (entity.DataKubun == BES6800.DataKubunType.記録請求親)
                        {
                            retList[cnt] = KomokuEdit.EditCode(KomokuID.Shiharaisaki, this.ReportController.SysInfo, entity.ShiharaisakiCode);
                        }
                        else if (entity.DataKubun == BES6800.DataKubunType.記録請求データ通番)
                        {
                            retList[cnt] = entity.ShiharaisakiMei1;
                        }
                        break;
                    case "SaikenKingakuCell":
                        if (entity.DataKubun != BES6800.DataKubunType.記録請求データ通番)
                        {
                            break;
                        }
                        // The copy form of the amount comes from GetCopyValueString, not the
                        // screen formatting.
                        retList[cnt] = ClTool.GetCopyValueString(entity.Saiken, Digit.Null);
                        break;
                    case "ShiharaiKijitsuCell":
                        if (entity.DataKubun == BES6800.DataKubunType.記録請求データ通番)
                        {
                            // Due dates copy as year/month/day text from numbered rows only.
                            retList[cnt] = entity.ShiharaiKijitsu.ToString("yyyy/MM/dd");
                        }
                        break;
                }

                cnt++;
            }

            return retList;
        }
        #endregion


        /// <summary>
        /// キーを処理します。
        /// </summary>
        /// <param name="keyData"> 処理するキーを表す 1 つの値の System.Windows.Forms.Keys です。</param>
        /// <returns> キーが入力されたときにコントロールが、ダイアログボックスのコントロールをフォーカスを移す場合は true。それ以外の場合は false</returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Splits the key into its key code and its modifier bits so Shift can be tested on its
            // own.
            Keys key = keyData & Keys.KeyCode;
            Keys mod = keyData & Keys.Modifiers;

            //TabKey/方向キー(下・右)/Enterキーで確定する判断
            if ((mod != Keys.Shift
                    && (key == Keys.Tab || key == Keys.Return))
                || (key == Keys.Right || key == Keys.Down))
            {
                // Tab or Enter without Shift, or Right or Down with any modifiers, counts as
                // moving forward, so a following validation may show the unknown-code message.
                IsValidate = true;
            }
            else if ((mod == Keys.Shift
                    && (key == Keys.Tab || key == Keys.Return))
                || (key == Keys.Left || key == Keys.Up))
            {
                // Shift+Tab, Shift+Enter, Left or Up count as moving back; any other key leaves
                // IsValidate as it was.
                IsValidate = false;
            }

            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// ツールバーの印刷プレビューが押下された場合の処理を行います。
        /// </summary>
        protected override void OnFilePreview()
        {
            // Preview needs the Ins permission; without it the command does nothing.
            if (!this.ReportController.HasPermission(PelrinixPermTypes.Ins))
            {
                return;
            }
            // The order is fixed: validate, copy the controls into the condition, build the output
            // condition, then open the dialog.
            if (!this.ValidateFormItemValues())
            {
                return;
            }
            this.RetrieveFormItemValues();
            this.ReportController.SetOutputConditionProperty();
            this.ReportController.ShowPreviewDialog(this);

        }

        /// <summary>
        /// ツールバーの印刷が押下された場合の処理を行います。
        /// </summary>
        protected override void OnFilePrint()
        {
            // Print follows the same permission and validation order as preview but opens the
            // output condition dialog.
            if (!this.ReportController.HasPermission(PelrinixPermTypes.Ins))
            {
                return;
            }
            if (!this.ValidateFormItemValues())
            {
                return;
            }
            this.RetrieveFormItemValues();
            this.ReportController.SetOutputConditionProperty();
            this.ReportController.ShowOutputConditionDialog(this);
        }

        /// <summary>
        /// 列幅を初期状態に戻したときの見出し位置の調整
        /// </summary>
        protected override void OnRestoreWidth()
        {
            // After the base restores the widths, the head cells of the fixed column are placed
            // again from left to right.
            base.OnRestoreWidth();
            TormetoColumn headColumn = PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"];

            // Layout starts from the x of the first cell, so any offset it has is kept.
            float left = headColumn.Cells[0].TextLocation.X;

            for (int i = 0; i < headColumn.Cells.Count; i++)
            {
                if (i == 3 || i == 6)   //上段が重複している
                {
                    headColumn.Cells[i].TextWidth = headColumn.Cells[i - 1].TextWidth;
                    headColumn.Cells[i].TextLocation = new PointF(headColumn.Cells[i - 1].TextLocation.X, 0);
                }
                else if (i == 4 || i == 7)
                {
                    headColumn.Cells[i].TextWidth = headColumn.Cells[i - 2].TextWidth;
                    headColumn.Cells[i].TextLocation = new PointF(headColumn.Cells[i - 2].TextLocation.X, 1);
                }
                else
                {
                    // Only the other cells advance left. Example: Check 20 and code 60 starting at
                    // 0 put cell 2 at 80, and cells 3 and 4 reuse 80.
                    headColumn.Cells[i].TextLocation = new PointF(left, 0);
                    left += headColumn.Cells[i].TextWidth;
                }
            }
        }

        /// <summary>
        /// ツリー選択後のイベント
        /// </summary>
        private void MainForm_TreeViewAfterSelect_1(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 会社口座参照機能の実装
        /// </summary>
        private void RangeCodeSetKoza_ClickFromReferButton2(object sender, CancelEventArgs e)
        {
            // Opens the bank account lookup anchored at the from reference button.
            PelrinixRefController refController = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo);
            PelrinixRefResult<BESakuinBank> result = refController.ShowBank(this, this.RangeCodeSetKoza.FromReferButton);

            // A cancelled dialog or an empty selection cancels the button event.
            if (result.DialogStatus != DialogResult.Cancel && result.Target != null)
            {
                // Picking the account already held returns without any lookup and without
                // cancelling.
                if (this.ReportController.LocalKozaCodeFrom == result.Target.KozaCode)
                {
                    return;
                }
                // A new code goes through ValidateKozaCode, which fills the controls; failure
                // cancels the event.
                if (!this.ValidateKozaCode(result.Target.KozaCode, true, true))
                {
                    e.Cancel = true;
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 会社口座参照機能の実装
        /// </summary>
        private void RangeCodeSetKoza_ClickToReferButton2(object sender, CancelEventArgs e)
        {
            // Same flow as the from button, for the to side of the range.
            PelrinixRefController refController = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo);
            PelrinixRefResult<BESakuinBank> result = refController.ShowBank(this, this.RangeCodeSetKoza.ToReferButton);

            if (result.DialogStatus != DialogResult.Cancel && result.Target != null)
            {
                if (this.ReportController.LocalKozaCodeTo == result.Target.KozaCode)
                {
                    return;
                }
                // isFrom is false, so the to code, name and local copies are the ones updated.
                if (!this.ValidateKozaCode(result.Target.KozaCode, true, false))
                {
                    e.Cancel = true;
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 会社口座コードチェック処理
        /// </summary>
        private void RangeCodeSetKoza_FromCodeTextValidating2(object sender, ValidatingEventArgs e)
        {
            // Trailing spaces are removed before comparing, so a padded code matches the stored
            // one.
            string newValue = this.RangeCodeSetKoza.FromCodeText.TrimEnd();
            // Only a validating triggered by leaving the field allows the message and the cancel;
            // any other trigger looks the code up silently.
            this.IsValidate = (e.Trigger == ValidatingTrigger.OnValidating);
            // An empty code clears the name and the controller's from copies and is always
            // accepted.
            if (newValue == string.Empty)
            {
                this.ReportController.LocalKozaCodeFrom = string.Empty;
                this.RangeCodeSetKoza.FromNameText = string.Empty;
                this.ReportController.LocalKozaMeiFrom = string.Empty;
                this.IsValidate = false;
                return;
            }

            // コード直接入力判断の同コードによる入力判断
            if (this.ReportController.LocalKozaCodeFrom == newValue)
            {
                // The same code as last accepted just restores its stored name without a second
                // lookup.
                this.RangeCodeSetKoza.FromNameText = this.ReportController.LocalKozaMeiFrom;
                this.IsValidate = false;
                return;
            }

            // マスタチェックする
            if (!this.ValidateKozaCode(newValue, false, true) && this.IsValidate == true)
            {
                // Focus is held in the field only when the lookup fails and the trigger was a real
                // validating.
                e.Cancel = true;
            }

            // Reset here so a later lookup from another path does not show a message by mistake.
            this.IsValidate = false;
        }

        /// <summary>
        /// 会社口座コードチェック処理
        /// </summary>
        private void RangeCodeSetKoza_ToCodeTextValidating2(object sender, ValidatingEventArgs e)
        {
            // The to side repeats the from rules against LocalKozaCodeTo and LocalKozaMeiTo.
            string newValue = this.RangeCodeSetKoza.ToCodeText.TrimEnd();
            this.IsValidate = (e.Trigger == ValidatingTrigger.OnValidating);
            if (newValue == string.Empty)
            {
                this.ReportController.LocalKozaCodeTo = string.Empty;
                this.RangeCodeSetKoza.ToNameText = string.Empty;
                this.ReportController.LocalKozaMeiTo = string.Empty;
                this.IsValidate = false;
                return;
            }

            // コード直接入力判断の同コードによる入力判断
            if (this.ReportController.LocalKozaCodeTo == newValue)
            {
                // Restores the stored to name for an unchanged code.
                this.RangeCodeSetKoza.ToNameText = this.ReportController.LocalKozaMeiTo;
                this.IsValidate = false;
                return;
            }

            // マスタチェックする
            if (!this.ValidateKozaCode(newValue, false, false) && this.IsValidate == true)
            {
                // Cancel needs both a failed lookup and IsValidate true.
                e.Cancel = true;
            }

            // The flag is cleared on every path that leaves this handler.
            this.IsValidate = false;
        }

        private void SetFooterTitle()
        {
            // Looks for the grand total entry (記録請求総合計) among the rows of the selected account;
            // the first match is used.
            var entity = m_DisplayEntity.Find(delegate (BES6800 be) { return be.DataKubun == BES6800.DataKubunType.記録請求総合計; });

            UpdateFootCellValue(entity);
        }

        private void UpdateFootCellValue(BES6800 target)
        {
            // No total entry leaves the amount foot cell blank.
            if (target == null)
            {
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue("SaikenKingakuFootCell", string.Empty);
                return;
            }
            // The total uses the same formatting as the amount body cells.
            string value = ClTool.GetDisplayString(target.Saiken, Digit.Null, NumericEditType.WithoutNegative, false, false);
            this.PelrinixInquiryTable.ViewMain.SetFootCellValue("SaikenKingakuFootCell", value);
        }

        /// <summary>
        /// データ区分が「記録請求親」となる件数をRecordCountに渡すために集計
        /// </summary>
        private void UpdateMeisaisu()
        {
            // Counts only parent rows, so each request is counted once however many numbered rows
            // follow it.
            this.RecordCount.Text = string.Format("{0}件", m_DisplayEntity.Count(entity => entity.DataKubun == BES6800.DataKubunType.記録請求親));
            this.StatusBar.Update();
        }

        /// <summary>
        /// 表示用データを更新
        /// </summary>
        private void UpdateViewData()
        {
            // The list, the grid rows and the row count are cleared together so no stale index
            // reaches DemandCellData.
            this.m_DisplayEntity.Clear();
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;


            // Keeps entries whose account ID matches the selected node's Tag, and leaves out the
            // 明細 and 通番16以前のデータ累計 kinds; this needs a selected node.
            this.m_DisplayEntity.AddRange(
                this.ViewDocument.S6800Result.Where(be => be.KaisyaKozaId.ToString() == this.TreeViewSelectedNode.Tag.ToString()
                                                            && be.DataKubun != BES6800.DataKubunType.通番16以前のデータ累計
                                                            && be.DataKubun != BES6800.DataKubunType.明細));

            if (this.m_DisplayEntity.Count > 0)
            {
                int rowCount = m_DisplayEntity.Count;
                // The grid row count is set to one fewer than the filtered entries; the footer
                // separately takes its total from the 記録請求総合計 entry.
                this.PelrinixInquiryTable.ViewMain.DataRowCount = rowCount - 1;
            }

            // The count is taken from the filtered list, so it reflects only the selected account.
            this.UpdateMeisaisu();

            // The view scrolls to the end and redraws before the footer total is filled.
            this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.ToEnd);
            this.PelrinixInquiryTable.ViewMain.UpdateView();

            this.SetFooterTitle();

        }

        /// <summary>
        /// 会社口座コードのチェック処理
        /// </summary>
        /// <param name="newValue">入力値</param>
        /// <param name="isSakuin">索引かどうか</param>
        /// <param name="isFrom">「開始」から呼ばれたかどうか</param>
        /// <returns>入力チェック結果</returns>
        private bool ValidateKozaCode(string newValue, bool isSakuin, bool isFrom)
        {
            // Looks up one account by the entered code; null means no match, and the last accepted
            // code is put back.
            BEBankAccount targetData = this.ReportController.GetKaisyaKoza(GetKinyukikanType.GetOne, newValue, this.Text, isFrom);

            // 入力に誤りがあり、自動取得できなかった場合
            if (targetData == null)
            {
                // Reverting the code text to the stored value keeps the control and the controller
                // in step after a failed lookup.
                if (isFrom)
                {
                    this.RangeCodeSetKoza.FromCodeText = this.ReportController.LocalKozaCodeFrom;
                }
                else
                {
                    this.RangeCodeSetKoza.ToCodeText = this.ReportController.LocalKozaCodeTo;
                }

                // The message appears only while IsValidate is true; a silent lookup fails without
                // it.
                if (this.IsValidate)
                {
                    TormetoMessageBox.ShowExclamation(this,
                                                    string.Format("{0}が未登録です。", "会社口座コード"),
                                                    this.ReportController.Caption);
                }
                return false;
            }
            if (isFrom)
            {
                // The code is taken from the found record, so the control holds the code as the
                // record stores it and not as it was typed.
                this.RangeCodeSetKoza.FromCodeText = targetData.Code;	//コードは可変桁数なのでここで入力されていると思われる桁数で渡す
                // The name is cut by StringTool.GetSubString with length MaxNameLength - 1, which
                // is 32 with the designer value of 33.
                this.RangeCodeSetKoza.FromNameText = StringTool.GetSubString(targetData.Name, 0, this.RangeCodeSetKoza.MaxNameLength - 1);
                this.ReportController.LocalKozaCodeFrom = targetData.Code;
                // The trimmed name is stored as the local name, so the same-code check in the
                // validating handlers restores exactly what was shown.
                this.ReportController.LocalKozaMeiFrom = this.RangeCodeSetKoza.FromNameText;
            }
            else
            {
                this.RangeCodeSetKoza.ToCodeText = targetData.Code;	//コードは可変桁数なのでここで入力されていると思われる桁数で渡す
                this.RangeCodeSetKoza.ToNameText = StringTool.GetSubString(targetData.Name, 0, this.RangeCodeSetKoza.MaxNameLength - 1);
                this.ReportController.LocalKozaCodeTo = targetData.Code;
                this.ReportController.LocalKozaMeiTo = this.RangeCodeSetKoza.ToNameText;
            }

            return true;

        }

        /// <summary>
        /// 見出し用
        /// 文字表示位置をリサイズ幅を足してずらしていく
        /// </summary>
        private void AdjustColumnResizeHeader(TormetoColumn column, ColumnUserResizedEventArgs e)
        {
            // Finds the resized cell and its position; only the cells after it are moved.
            TormetoCell resizedCell = column.Cells[e.TargetName];
            int index = column.Cells.IndexOf(resizedCell);

            // A shrink below MinColumnWidth is clamped so the cell ends exactly at MinColumnWidth.
            if (resizedCell.TextWidth + e.IncreasedWidth < MinColumnWidth)
            {
                e.IncreasedWidth = -1 * (resizedCell.TextWidth - MinColumnWidth);
            }
            // The column and the cell grow by the same amount, so the column stays equal to the
            // sum of its cells.
            column.TextWidth += e.IncreasedWidth;
            resizedCell.TextWidth += e.IncreasedWidth;
            // left is the right edge of the resized cell, where the next cell starts.
            float left = resizedCell.TextLocation.X + resizedCell.TextWidth;

            // The fixed column uses the stacked index pairs; other columns place their cells in a
            // simple row.
            if (column.Name == "KoteiColumn")
            {
                for (int i = index + 1; i < column.Cells.Count; i++)
                {
                    // Upper labels follow the blank cell just placed before them. Example: growing
                    // the code cell from 60 to 80 at x 20 moves cell 2 to 100, and cell 3 also to
                    // 100.
                    if (i == 3 || i == 6)   //上段が重複している
                    {
                        column.Cells[i].TextLocation = new PointF(column.Cells[i - 1].TextLocation.X, 0);
                        column.Cells[i].TextWidth = column.Cells[i - 1].TextWidth;
                    }
                    else if (i == 4 || i == 7)
                    {
                        column.Cells[i].TextLocation = new PointF(column.Cells[i - 2].TextLocation.X, 1);
                        column.Cells[i].TextWidth = column.Cells[i - 2].TextWidth;
                    }
                    else
                    {
                        // Only cells that start a slot move left forward, so stacked labels add no
                        // extra width.
                        column.Cells[i].TextLocation = new PointF(left, 0);
                        left += column.Cells[i].TextWidth;
                    }
                }
            }
            else
            {
                for (int i = index + 1; i < column.Cells.Count; i++)
                {
                    column.Cells[i].TextLocation = new PointF(left, 0);
                    left += column.Cells[i].TextWidth;
                }
            }
        }

        #endregion


    }
}
