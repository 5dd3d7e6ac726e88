/*
 * Shows the rows of the view document's C2B00Result in a grid, two text lines per record, lets the
 * user tick which rows to output and edit each row's count, and builds the print list from the
 * ticked rows. The constructor creates the ReportController. InitializeMainView lays out the
 * header and body columns through InitializeView, then registers the cell event handlers. When a
 * load finishes, ViewCompleted rebuilds ListIsOutput with one flag per result row, all true, and
 * UpdateViewData sets the grid's row count. After that the grid pulls each cell's value through
 * ViewMain_DemandCellData. Flag edits go into ListIsOutput, count edits go straight into each
 * row's OutputCount, and print or preview copies only the flagged rows into
 * ReportController.ViewDataList. ListIsOutput is matched to C2B00Result by index, so it must be
 * rebuilt whenever the result changes, and before any cell is drawn.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Client.Report;
using TORMETO.Pelrinix.Client.Report.C2B00;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.C2B00
{
    /// <summary>
    /// メイン画面
    /// </summary>
    public class MainForm : PelrinixReportTableFormBase, TORMETO.ClientTemplates.OutputClients.IOutputMainForm
    {
        #region フィールド
        /// <summary>
        /// コンポーネント
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        #region プロパティ
        /// <summary>
        /// 伝票情報
        /// </summary>
        internal ViewDocument ViewDocument
        {
            // The explicit cast throws InvalidCastException if the base holds a document of
            // another type, so this form only works with its own ViewDocument class.
            get { return (ViewDocument)base.ViewDocument; }
        }

        /// <summary>
        /// 売上伝票別印刷システム情報
        /// </summary>
        internal new ReportController ReportController
        {
            // The getter hides the base property with the concrete controller type. The setter
            // stores into the base property, so the base class and this form share the same
            // controller instance.
            get { return (ReportController)base.ReportController; }
            set { base.ReportController = value; }
        }

        /// <summary>
        /// 出力フラグのリスト
        /// </summary>
        internal List<BEIsOutput> ListIsOutput { get; set; }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            // InitializeComponent below never assigns components. The container is therefore
            // created here, so that the controller gets a non-null container and Dispose has
            // something to release.
            if (components == null)
            {
                this.components = new System.ComponentModel.Container();
            }
            // This must run after InitializeComponent. The controller receives this form and the
            // container, and InitializeMainView and InitializeView read its KomokuColumnList and
            // ConditionCollection.
            this.ReportController = new ReportController(this, this.components);
        }
        #endregion

        #region 画面初期化
        /// <summary>
        /// 画面初期化
        /// </summary>
        protected override void InitializeMainView()
        {
            // The grid starts with no data rows. The real count is set only in UpdateViewData,
            // after a load has filled C2B00Result and ListIsOutput, because DemandCellData indexes
            // both lists by row.
            this.MainTable.DataRowCount = 0;

            // The columns must exist before the fixed-column count and the selection modes are
            // applied. InitializeView adds ColKotei as the first head and body column, so the
            // single fixed column is that one.
            this.InitializeView();
            this.MainTable.FixBeginColumnCount = 1;

            // The grid selects whole rows, one at a time, with an input frame and automatic input
            // mode; column selection and the splitter are turned off.
            this.MainTable.SelectRowMode = true;

            this.MainTable.SelectColumnsMode = false;
            this.MainTable.InputFrameMode = true;
            this.MainTable.MultiSelectMode = false;
            this.MainTable.SplitterEnabled = false;
            this.MainTable.AutoInputMode = true;

            this.MainTable.HeadContextMenuStrip = ContextMenuStripHeader;

            this.MainTable.UpdateView();
            // The stored direction is a short in the first condition and is cast back to the enum.
            // The OnCursorMoveState overrides write the same value back into that condition.
            InitializeInputDirection((InputDirection)this.ReportController.ConditionCollection[0].InputDirection);
           
            // イベントハンドラの登録
            this.MainTable.ClickCell += new CellEventHandler(MainTable_ClickCell);
            // The handlers are attached only after the layout exists, so none of them runs while
            // columns are still being built.
            this.MainTable.ValidatingCell += new CancelCellEventHandler(MainTable_ValidatingCell);
            this.MainTable.CellValueChanged += new EditingCellEventHandler(MainTable_CellValueChanged);
            this.MainTable.EnterFirstCellFocus += new EventHandler<HandleCellEventArgs>(MainTable_EnterFirstCellFocus);
        }

        /// <summary>
        /// 縦横カーソルボタンの状態初期化
        /// </summary>
        private void InitializeInputDirection(InputDirection inputDirection)
        {
            // カーソル移動キー移動方向の反映
            if (inputDirection == InputDirection.Vertical)
            {
                // A value other than Vertical or Horizontal matches neither branch, and the grid
                // keeps whatever direction it already has.
                this.OnCursorMoveStateV();
            }
            else if (inputDirection == InputDirection.Horizontal)
            {
                this.OnCursorMoveStateH();
            }
        }

        /// <summary>
        /// ビュー初期化
        /// </summary>
        protected override void InitializeView()
        {
            // The base layout runs first; everything below adds this report's columns on top of
            // it.
            base.InitializeView();

            // Each width stays 0 if KomokuColumnList has no item with that name. The dependent
            // cells then collapse, or shift left to the next offset.
            float isOutputWidth = 0;
            float busuWidth = 0;
            float syohinCodeWidth = 0;
            float kikakuKatabanWidth = 0;

            // 振分列情報の取得
             ReportController.KomokuColumnList.ForEach((item) =>
            {
                // Only these four names are read here. The widths feed the x offsets of the cells
                // packed into the fixed column.
                if (item.Name == "IsOutput")
                {
                    isOutputWidth = item.ColumnWidth;
                }
                else if (item.Name == "OutputCount")
                {
                    // The count width is fixed at 12 whatever ColumnWidth the item holds.
                    // SetColWidths uses the same constant, so the two stay in step.
                    busuWidth = 12;
                }
                else if (item.Name == "SyohinCode")
                {
                    syohinCodeWidth = item.ColumnWidth;
                }
                else if (item.Name == "Kikaku")
                {
                    kikakuKatabanWidth = item.ColumnWidth;
                }
            });

            #region ヘッダ

            // 高さを2にする
            this.MainTable.HeadTextHeight = 2;

            #region 列：固定
            TormetoColumn colFix = new TormetoColumn("ColKotei");

            // 「出力」行
            TormetoCell cell = CreateCellFixText("CellIsOutput", "出力");
            // Cell positions are in grid text units: x is the offset inside the column and y is
            // the line (0 or 1) within the two-line row.
            cell.TextLocation = new PointF(0, 0);
            cell.TextWidth = isOutputWidth;
            colFix.Cells.Add(cell);

            // 「部数」行
            cell = CreateCellFixText("CellBusu", "部数");
            // The count label starts right after the output flag. For example, with an output
            // width of 4 it starts at x=4.
            cell.TextLocation = new PointF(isOutputWidth, 0);
            cell.TextWidth = busuWidth;
            colFix.Cells.Add(cell);

            // 「商品コード」行
            cell = CreateCellFixText("CellSyohinCode", "商品コード");
            // With an output width of 4 and the fixed count width of 12, the product code label
            // starts at x=16.
            cell.TextLocation = new PointF(isOutputWidth + busuWidth, 0);
            cell.TextWidth = syohinCodeWidth;
            cell.TextHeight = 1;
            colFix.Cells.Add(cell);

            // 「商品名」行
            cell = CreateCellFixText("CellSyohinMei", "商品名");
            cell.TextLocation = new PointF(isOutputWidth + busuWidth, 1);
            cell.TextWidth = syohinCodeWidth;
            cell.TextHeight = 1;
            colFix.Cells.Add(cell);

            // This is head column 0. SetColWidths and the resize lock near the end address it by
            // index, and also address its cells in the order they were added here: flag, count,
            // code, name.
            this.MainTable.HeadColumns.Add(colFix);
            #endregion

            #region 列：商品コード2
            // The label texts for this column come from the controller's SysInfo, not from
            // literals. That is why ReportController is cast to PelrinixOutputControllerBase.
            TormetoColumn syohinCode2Col = new TormetoColumn("ColSyohinCode2");
            syohinCode2Col.AllowUserResize = true;

            // 「商品コード2」行
            cell = CreateCellFixText("CellSyohinCode2"
                                , ((PelrinixOutputControllerBase)ReportController).SysInfo.SyohinCode2Mei);
            cell.AllowUserResize = true;
            cell.TextLocation = new PointF(0, 0);
            // Both header lines are centred horizontally and vertically.
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.TextHeight = 1;
            syohinCode2Col.Cells.Add(cell);

            // 「商品コード3」行
            cell = CreateCellFixText("CellSyohinCode3"
                                , ((PelrinixOutputControllerBase)ReportController).SysInfo.SyohinCode3Mei);
            cell.AllowUserResize = true;
            cell.TextLocation = new PointF(0, 1);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.TextHeight = 1;
            syohinCode2Col.Cells.Add(cell);

            // Added as the second head column, after ColKotei.
            this.MainTable.HeadColumns.Add(syohinCode2Col);
            #endregion

            #region 列：規格

            TormetoColumn kikakuCol = new TormetoColumn("ColKikaku");
            kikakuCol.AllowUserResize = true;

            //「片幅」行
            cell = CreateCellFixText("CellKikakuKataban"
                                , ((PelrinixOutputControllerBase)ReportController).SysInfo.KikakuMei);
            cell.AllowUserResize = true;
            // No width is set here for the top cell. SetColWidths later sizes the whole ColKikaku
            // column from the Kikaku item.
            cell.TextLocation = new PointF(0, 0);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.LeftTopRight;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextHeight = 1;
            kikakuCol.Cells.Add(cell);

            //「色」行
            cell = CreateCellFixText("CellColor"
                                , ((PelrinixOutputControllerBase)ReportController).SysInfo.ColorMei);
            cell.TextLocation = new PointF(0, 1);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.LeftTopRight;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextWidth = kikakuKatabanWidth * 0.5F;
            cell.TextHeight = 1;
            kikakuCol.Cells.Add(cell);

            //「サイズ」行
            cell = CreateCellFixText("CellSize"
                                , ((PelrinixOutputControllerBase)ReportController).SysInfo.SizeMei);
            cell.AllowUserResize = true;
            // The right half starts where Color ends. With a width of 20, Size starts at x=10 and
            // is 10 wide. ViewMain_ColumnUserResized and OnRestoreWidth redo this split when the
            // width changes.
            cell.TextLocation = new PointF(kikakuKatabanWidth * 0.5F, 1);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.LeftTopRight;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextWidth = kikakuKatabanWidth * 0.5F;
            cell.TextHeight = 1;
            kikakuCol.Cells.Add(cell);

            // Added as the third head column.
            this.MainTable.HeadColumns.Add(kikakuCol);

            #endregion

            #region 列：単位/入数
            // 「単位」行
            TormetoColumn taniCol = new TormetoColumn("ColTani");
            // The unit and the entry count are stacked in one resizable column.
            taniCol.AllowUserResize = true;

            //「単位」行
            cell = CreateCellFixText("CellTani"
                                , ((PelrinixOutputControllerBase)ReportController).SysInfo.TaniMei);
            cell.AllowUserResize = true;
            cell.TextLocation = new PointF(0, 0);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.LeftTopRight;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextHeight = 1;
            // The unit label goes in as the first cell of ColTani.
            taniCol.Cells.Add(cell);

            //「入数」列
            cell = CreateCellFixText("CellIrisu"
                                , ((PelrinixOutputControllerBase)ReportController).SysInfo.IrisuMei);
            cell.AllowUserResize = true;
            cell.TextLocation = new PointF(0, 1);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.LeftTopRight;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextHeight = 1;
            taniCol.Cells.Add(cell);

            // Added as the fourth and last head column.
            this.MainTable.HeadColumns.Add(taniCol);
            #endregion

            #endregion

            #region 明細
            // 高さを2にする
            this.MainTable.BodyTextHeight = 2;

            #region 列：固定
            // 保持列
            colFix = new TormetoColumn("ColKotei");

            // 「出力」列
            cell = new TormetoCell("CellIsOutput", CellType.Flag);
            // This is the body's checkbox cell. It reads its value from ListIsOutput through
            // DemandCellData, and a toggle comes back through MainTable_CellValueChanged. Its
            // width matches the header flag cell.
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.LeftTopRight;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 0);
            cell.TextWidth = isOutputWidth;
            // Editable, enabled and reached by Tab, so the flag can be toggled from the keyboard
            // as well as by clicking.
            cell.EditMode = true;
            cell.Enabled = true;
            cell.TabStop = true;
            colFix.Cells.Add(cell);

            // 「部数」列（ダミー）
            cell = CreateCellText("CellBusuDummy", StringAlignment.Far);
            cell.CellStyle.BorderSide = CellBorderSide.LeftTopBottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(isOutputWidth, 0);
            cell.TextWidth = busuWidth;
            cell.TextHeight = 1;
            colFix.Cells.Add(cell);

            // 「部数」列
            cell = CreateCellNumber("CellBusu"
                                 , StringAlignment.Far);
            cell.CellStyle.BorderSide = CellBorderSide.LeftRightBottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(isOutputWidth, 1);
            cell.TextWidth = busuWidth;
            cell.TextHeight = 1;
            // Input is limited to 1 through 9999999 and at most 7 characters.
            // MainTable_ValidatingCell also rejects blank or non-positive values.
            cell.MinLimit = 1;
            cell.MaxLimit = 9999999;
            cell.LimitLength = (short)7;
            // The cell starts editable. ViewCompleted disables it after each load when the output
            // type is Nohinsyo.
            cell.EditMode = true;
            cell.Enabled = true;
            cell.TabStop = true;
            // The count is shown with thousands separators, which is why MainTable_ValidatingCell
            // parses it with NumberStyles.AllowThousands.
            cell.FormatComma = true;
            colFix.Cells.Add(cell);


            // 「商品コード」
            cell = CreateCellText("CellSyohinCode"
                                , StringAlignment.Near);
            // No width is set here. SetColWidths sizes this cell and the name cell from the
            // SyohinMei item.
            cell.CellStyle.BorderSide = CellBorderSide.LeftTopRight;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(isOutputWidth + busuWidth, 0);
            cell.TextHeight = 1;
            colFix.Cells.Add(cell);

            // 「商品名」列
            cell = CreateCellText("CellSyohinMei"
                                , StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.LeftTopRight;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(isOutputWidth + busuWidth, 1);
            cell.TextHeight = 1;
            colFix.Cells.Add(cell);

            // This is body column 0. Its cells match the head column's layout so the header and
            // the data line up.
            this.MainTable.BodyColumns.Add(colFix);
            #endregion

            #region 列：商品コード2
            // 「商品コード2」列
            syohinCode2Col = new TormetoColumn("ColSyohinCode2");

            // 行：商品コード2
            cell = CreateCellText("CellSyohinCode2"
                                , StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.LeftTopRight;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1;
            syohinCode2Col.Cells.Add(cell);

            // 行：商品コード3
            cell = CreateCellText("CellSyohinCode3"
                                , StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.LeftTopRight;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;
            syohinCode2Col.Cells.Add(cell);

            // Added as the second body column, after ColKotei.
            this.MainTable.BodyColumns.Add(syohinCode2Col);
            #endregion

            #region 列：規格
            // 「規格」列
            kikakuCol = new TormetoColumn("ColKikaku");

            // 行：片幅
            cell = CreateCellText("CellKikakuKataban"
                                , StringAlignment.Near);
            // The full-width top line of the body ColKikaku column.
            cell.CellStyle.BorderSide = CellBorderSide.LeftTopRight;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1;
            kikakuCol.Cells.Add(cell);

            // 行：色
            cell = CreateCellText("CellColor"
                                , StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.LeftTopRight;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;
            // It takes half the Kikaku width, like the header's Color cell, so both split at the
            // same point.
            cell.TextWidth = kikakuKatabanWidth * 0.5F;
            kikakuCol.Cells.Add(cell);

            // 行：サイズ
            cell = CreateCellText("CellSize"
                                , StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.LeftTopRight;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            // It starts at the half-way point. With a width of 20 it starts at x=10 and is 10
            // wide.
            cell.TextLocation = new PointF(kikakuKatabanWidth * 0.5F, 1);
            cell.TextHeight = 1;
            cell.TextWidth = kikakuKatabanWidth * 0.5F;
            kikakuCol.Cells.Add(cell);

            // Added as the third body column.
            this.MainTable.BodyColumns.Add(kikakuCol);
            #endregion

            #region 列：単位/入数
            // 「単位」列
            taniCol = new TormetoColumn("ColTani");

            // 行：単位
            cell = CreateCellText("CellTani"
                                , StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.LeftTopRight;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1;
            taniCol.Cells.Add(cell);

            // 行：入数
            cell = CreateCellText("CellIrisu"
                                , StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.LeftTopRight;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            // Alignment is first set to Near by CreateCellText and then overridden, so the entry
            // count is right-aligned like a number.
            cell.CellStyle.Alignment = StringAlignment.Far;
            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;
            taniCol.Cells.Add(cell);

            // Added as the fourth and last body column.
            this.MainTable.BodyColumns.Add(taniCol);
            #endregion

            #endregion

            //ユーザー列幅変更可
            SetUserResize(this.MainTable.BodyColumns);

            // SetUserResize has just made the body columns resizable. Here the fixed header column
            // and its four label cells (flag, count, code, name, by index) are locked against user
            // resizing.
            this.MainTable.HeadColumns[0].AllowUserResize = false;
            this.MainTable.HeadColumns[0].Cells[0].AllowUserResize = false;
            this.MainTable.HeadColumns[0].Cells[1].AllowUserResize = false;
            this.MainTable.HeadColumns[0].Cells[2].AllowUserResize = false;
            this.MainTable.HeadColumns[0].Cells[3].AllowUserResize = false;

            // The new head and body column definitions take effect here.
            this.MainTable.UpdateTable();
        }

        #endregion

        #region 画面表示
        /// <summary>
        /// ナビフレームに出力、未出力を表示する
        /// </summary>
        private void UpdateMeisaisu()
        {
            // Before the first successful load ListIsOutput is null, so the record count is left
            // as it is.
            if (ListIsOutput != null && this.ViewDocument != null)
            {
                // The text shows flagged rows over total rows. For example, 10 rows with 3
                // unticked gives "7/10件".
                int total = this.ViewDocument.C2B00Result.Count();      // データの総行数
                int check = ListIsOutput.Count(target => target.IsOutput);  // データの総行数から出力物以外を引いたもの

                // With zero rows the text is not rewritten and keeps its earlier value.
                if (total > 0)
                {
                    RecordCount.Text = string.Format("{0}/{1}件", check, total);
                    // The status bar is repainted at once, so the count follows each checkbox
                    // toggle without waiting for the next paint.
                    StatusBar.Update();
                }
            }
        }

        /// <summary>
        /// DNを画面に反映
        /// </summary>
        private void UpdateViewData()
        {
            // Old rows are cleared and the count is dropped to 0 before the real count is set, so
            // no stale row survives a reload.
            this.MainTable.Rows.Clear();

            // テーブルに件数セット
            this.MainTable.DataRowCount = 0;

            // The tree's current selection is kept in TreeViewSelectedNode.
            this.TreeViewSelectedNode = PelrinixInquiryTable.TreeView.SelectedNode;

            // テーブルに件数セット
            this.MainTable.DataRowCount = this.ViewDocument.C2B00Result.Count;

            // Once the new data is bound, the status count is refreshed.
            this.UpdateMeisaisu();
            // The grid scrolls as a data-source refresh, and UpdateView then repaints, which pulls
            // the cell values through DemandCellData.
            this.MainTable.ScrollVertical(false, ScrollChangeType.DataSourceRefresh);
            this.MainTable.UpdateView();
        }
        #endregion

        #region 抽象メソッドのオーバーライド

        /// <summary>
        /// ラップ済みの抽象メソッドのオーバーライド: 通常のエラーのダイアログ表示ののち、
        /// 特殊なエラー条件（データ変更エラー、業務エラー）について処理します。
        /// </summary>
        /// <param name="obj">処理結果オブジェクト</param>
        protected override void DisplayConstraintError(object obj)
        {
            // The base shows the usual error dialog first.
            base.DisplayConstraintError(obj);

            // The result is then handed to the controller's business-error display. An obj of
            // another type reaches it as null because of the as cast.
            ReportController.ShowBusinessError(obj as BusinessEntityResult<List<BEC2B00>>);
        }
        #endregion

        #region メソッドのオーバーライド
        /// <summary>
        /// ラップ済みの仮想メソッドのオーバーライド：
        /// 列幅の設定を行います。
        /// </summary>
        protected override void SetColWidths()
        {
            // totalWidth adds up the widths of the parts packed into ColKotei (IsOutput, SyohinMei
            // and the fixed 12 for the count) and becomes that column's width. For example, 4 + 30
            // + 12 gives 46.
            float totalWidth = 0;
            foreach (KomokuItem item in this.ReportController.KomokuColumnList)
            {
                // An item whose ColumnName names a head column sets that column directly and is
                // checked first, so it never reaches the name-based branches below.
                if (this.MainTable.HeadColumns[item.ColumnName] != null)
                {
                    this.MainTable.HeadColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    // The body column with the same name is assumed to exist whenever the head
                    // column does.
                    this.MainTable.BodyColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                }
                else if (item.Name == "IsOutput") //「出力」列
                {
                    // The flag width sizes the flag cell in both the header and the body, and is
                    // added to the fixed column's width.
                    totalWidth += (float)(item.ColumnWidth);
                    this.MainTable.HeadColumns[0].Cells["CellIsOutput"].TextWidth = item.ColumnWidth;
                    this.MainTable.BodyColumns[0].Cells["CellIsOutput"].TextWidth = item.ColumnWidth;
                }
                else if (item.Name == "SyohinMei")  //「商品コード」列 「商品名」列
                {
                    totalWidth += (float)(item.ColumnWidth);
                    // A single width, from the SyohinMei item, sizes both the code cell and the
                    // name cell, because they share one slot on two lines.
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["CellSyohinCode"].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["CellSyohinCode"].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["CellSyohinMei"].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["CellSyohinMei"].TextWidth = item.ColumnWidth;
                }
                else if (item.Name == "OutputCount")//「部数」列
                {
                    // The count always adds 12, the same constant InitializeView uses.
                    totalWidth += 12;
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["CellBusu"].TextWidth = 12;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["CellBusu"].TextWidth = 12;
                }
                else if (item.Name == "Kikaku") //「規格」列
                {
                    // Only the ColKikaku column width is set here; its Color and Size cells keep
                    // their existing split.
                    this.MainTable.HeadColumns["ColKikaku"].TextWidth = item.ColumnWidth;
                    this.MainTable.BodyColumns["ColKikaku"].TextWidth = item.ColumnWidth;
                }
            }

            // 固定列の幅を変更
            this.MainTable.HeadColumns["ColKotei"].TextWidth = totalWidth;
            this.MainTable.BodyColumns["ColKotei"].TextWidth = totalWidth;

            // A footer height of 0 gives this form no footer row.
            this.MainTable.FootTextHeight = 0;
        }

        /// <summary>
        /// ラップ済みの仮想メソッドのオーバーライド：
        /// 現在のビューの表示状態の情報を帳票コントローラの保持情報に反映します。
        /// </summary>
        protected override void PutColWidths()
        {
            // Each item whose ColumnName matches a head column takes that column's current width
            // back.
            this.ReportController.KomokuColumnList.ForEach(item =>
            {
                TormetoColumn headColumn = this.MainTable.HeadColumns[item.ColumnName];
                // Missing columns and zero widths are skipped, so the saved width is kept. Items
                // inside ColKotei have no column of their own and are never written back here.
                if (headColumn != null && headColumn.TextWidth != 0)
                {
                    item.ColumnWidth = headColumn.TextWidth;
                }
            });
        }
        #endregion

        #region ファンクション

        #region ファンクション共通処理
        /// <summary>
        /// イベント(Shown)
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnShown(EventArgs e)
        {
            // 初期表示時はデーターを自動で取得する
            this.ReportController.CurrentCondition.LoadOnInit = true;

            // The flag is set before the base handler runs, so base.OnShown already sees
            // LoadOnInit as true.
            base.OnShown(e);
        }

        #endregion

        #region ファンクション共通処理
            /// <summary>
            /// ファンクション(条件指定解除)
            /// </summary>
            protected override void OnEditCondition()
            {
                // 条件設定を押した際にロックで固まるため（ F間で遷移する時はValidatingCellを呼び出さないため）
                base.MainTable.ValidateInputRow();
                // The pending row is validated first, so an edited count is handled before the
                // condition screen opens.
                base.OnEditCondition();
            }

            /// <summary>
            /// ドキュメント処理終了時の処理
            /// </summary>
            /// <param name="cancel">キャンセルの有無</param>
            /// <param name="viewDocument">表示対象ドキュメント</param>
            protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
            {
                // 受領したドキュメントがメイン画面の表示ドキュメントではない場合は、何もしない
                if (viewDocument != this.ViewDocument) return;

                // 処理の終了通知
                ViewDocument doc = viewDocument as ViewDocument;

                //処理中のバーを隠す
                this.ProgressBarVisible = false;

                // Both branches give an empty string, so the status message is cleared either way.
                this.StatusMessage.Text = ViewDocument.Canceled ? "" : "";
                // A canceled load returns before ListIsOutput or the grid is touched, so the
                // previous rows and flags stay on screen.
                if (doc.Canceled) return;

                // 何も取得できなかったとき
                if (doc.C2B00Result.Count == 0)
                {
                    // メッセージを表示
                    TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);

                    // メインフォーム使用フラグを設定
                    this.ReportController.UseMainForm = false;
                    // With an empty result the user is told, UseMainForm is cleared, and the
                    // method returns before ListIsOutput or the rows are rebuilt.
                    return;
                }
                else
                {
                    // 表のTABを有効にする
                    this.MainTable.TabStop = true;
                }

                // 出力フラグリストの初期化
                this.InitializeListIsOutput();
                
                //メインフォーム使用フラグを設定
                this.ReportController.UseMainForm = true;
                
                // 初期化(売上伝票、納品書)
                bool isNohinho = (this.ReportController.CurrentCondition.OutputDataType == BEC2B00Condition.OutputType.Nohinsyo);
                // The count is editable only when the output type is not Nohinsyo.
                // MainTable_ClickCell uses the same test before redirecting a click to CellBusu.
                this.MainTable.BodyColumns.GetCell("CellBusu").Enabled = !isNohinho;

                // 画面にデータを反映
                this.UpdateViewData();
            }

            /// <summary>
            /// 列サイズ変更イベント
            /// </summary>
            /// <param name="sender">イベント発生元</param>
            /// <param name="e">イベントデータ</param>
            protected override void ViewMain_ColumnUserResized(object sender, ColumnUserResizedEventArgs e)
            {
                // The base handles the resize first.
                base.ViewMain_ColumnUserResized(sender, e);

                TormetoView targetView = base.MainTable;

                //　「規格」列の変更を、「片幅」、「色」、「サイズ」列に反映させる。
                if (e.TargetName == "ColKikaku")
                {
                    // The new ColKikaku width is taken as the current TextWidth plus
                    // IncreasedWidth and split in half for Color and Size. For example, 20 + 6
                    // gives each half 13, with Size starting at x=13.
                    TormetoColumn tmpHeadCol = targetView.HeadColumns["ColKikaku"];
                    tmpHeadCol.Cells["CellColor"].TextWidth = (tmpHeadCol.TextWidth + e.IncreasedWidth) * 0.5F;
                    tmpHeadCol.Cells["CellSize"].TextLocation = new PointF((tmpHeadCol.TextWidth + e.IncreasedWidth) * 0.5F, 1);
                    tmpHeadCol.Cells["CellSize"].TextWidth = (tmpHeadCol.TextWidth + e.IncreasedWidth) * 0.5F;

                    // The body column gets the same split, so the data cells stay under their
                    // header halves.
                    TormetoColumn tmpBodyCol = targetView.BodyColumns["ColKikaku"];
                    tmpBodyCol.Cells["CellColor"].TextWidth = (tmpBodyCol.TextWidth + e.IncreasedWidth) * 0.5F;
                    tmpBodyCol.Cells["CellSize"].TextLocation = new PointF((tmpBodyCol.TextWidth + e.IncreasedWidth) * 0.5F, 1);
                    tmpBodyCol.Cells["CellSize"].TextWidth = (tmpBodyCol.TextWidth + e.IncreasedWidth) * 0.5F;
                }
            }

            /// <summary>
            /// データ要求イベント
            /// </summary>
            /// <param name="sender">イベント発生元</param>
            /// <param name="args">イベントデータ</param>
            protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
            {
                // 「行データ
                BEC2B00 currentData = this.ViewDocument.C2B00Result[args.RowIndex];
                // The row index selects both the data row and its flag. It is valid only while
                // ListIsOutput and C2B00Result have the same length, which InitializeListIsOutput
                // guarantees for each load.
                int rowIndex = args.RowIndex;
                string cellName = args.Name;

                // Cells are matched by name. A name with no branch, such as CellBusuDummy, leaves
                // args.NewValue as it came.
                if (cellName == "CellIsOutput")             // 「出力」列
                {
                    // The checkbox value comes from ListIsOutput, not from the data row, so
                    // ticking a row never changes the row itself.
                    args.NewValue = ListIsOutput[rowIndex].IsOutput;
                }
                else if (cellName == "CellBusu")            // 「部数」列
                {
                    // OutputCount is converted to decimal and formatted through ClTool with
                    // Digit.ZERO and IsDisplayZero false.
                    args.NewValue = ClTool.GetDisplayString((decimal)currentData.OutputCount, Digit.ZERO, NumericEditType.SuryoTanka, IsDisplayZero: false);
                }
                else if (cellName == "CellSyohinCode")      // 「商品コード」列
                {
                    args.NewValue = currentData.SyohinCode;
                }
                else if (cellName == "CellSyohinMei")       // 「商品名」列
                {
                    args.NewValue = currentData.SyohinMei;
                }
                else if (cellName == "CellSyohinMei2")      // 「商品名」列
                {
                    args.NewValue = currentData.SyohinMei2;
                }
                else if (cellName == "CellSyohinCode2")     // 「商品コード２」列
                {
                    args.NewValue = currentData.SyohinCode2;
                }
                else if (cellName == "CellSyohinCode3")     // 「商品コード３」列
                {
                    args.NewValue = currentData.SyohinCode3;
                }
                else if (cellName == "CellKikakuKataban")   // 「規格」列（片幅）
                {
                    args.NewValue = currentData.KikakuKataban;
                }
                else if (cellName == "CellColor")           // 「規格」列（色）
                {
                    args.NewValue = currentData.Color;
                }
                else if (cellName == "CellSize")            // 「規格」列（サイズ）
                {
                    args.NewValue = currentData.Size;
                }
                else if (cellName == "CellTani")            // 「単位」列
                {
                    args.NewValue = currentData.Tani;
                }
                else if (cellName == "CellIrisu")           // 「入数」列
                {
                    // The entry count is formatted with the row's own IrisuKeta and IsDisplayZero
                    // true.
                    args.NewValue = ClTool.GetDisplayString(currentData.Irisu, currentData.IrisuKeta, NumericEditType.UriageTanka, IsDisplayZero: true);
                }
            }

            /// <summary>
            /// 出力フラグリストの初期化
            /// </summary>
            private void InitializeListIsOutput()
            {
                // The list is replaced rather than reused, one flag per result row and all true.
                // For example, 5 rows give 5 ticked flags and a status of "5/5件".
                this.ListIsOutput = new List<BEIsOutput>();
                for (int i = 0; i < this.ViewDocument.C2B00Result.Count; i ++)
                {
                    // Index i here lines up with C2B00Result[i]. DemandCellData, UpdateRecord and
                    // CreatePrintRecord all rely on that.
                    this.ListIsOutput.Add(new BEIsOutput() { IsOutput = true });
                }
            }
            #endregion

        #region ファンクション個別処理

        /// <summary>
        /// 自社明細のマウスクリックイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="args">イベント引数</param>
        private void MainTable_ClickCell(object sender, CellEventArgs args)
        {
            // Clicks on the header or anywhere outside the body are ignored.
            if (args.ElementType != ViewElementType.Body)  return;  // 明細セル以外の場合

            if (args.CellName == "CellIsOutput")           // 「出力」列
            {
                // args.Point.Y is the clicked row, so the click moves focus onto that row's
                // checkbox.
                this.MainTable.SetCellFocus(args.Point.Y, args.CellName);
            }
            else if((args.CellName == "CellBusuDummy" && this.ReportController.CurrentCondition.OutputDataType != BEC2B00Condition.OutputType.Nohinsyo))
            {
                // A click on the filler above the count moves focus to the count in the same row.
                // This happens only when the count is editable, which is the same Nohinsyo test as
                // in ViewCompleted.
                this.MainTable.SetCellFocus(args.Point.Y, "CellBusu");
                return;
            }
        }

        /// <summary>
        /// フォーカスが最初のセルに入った直前
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="args">HandleCellEventArgs</param>
        private void MainTable_EnterFirstCellFocus(object sender, HandleCellEventArgs args)
        {
            // 処理不可（行増減ボタンによって行のサイズが縮小される）
            args.Handled = true;
        }

        /// <summary>
        /// 自社明細のセル入力検証成功後のイベント（数値型）
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="args">セルイベント引数</param>
        private void MainTable_ValidatingCell(object sender, CancelCellEventArgs args)
        {
            // Without a document there is no row to write into, so every edit is refused.
            if (this.ViewDocument == null)
            {
                args.Cancel = true;
                return;
            }

            // Only the count column is validated here; all other cells pass.
            if (args.CellName == "CellBusu")   //「部数」列
            {
                // 値が未入力の場合、または0以下の数値が入力された場合
                if (PelrinixStringTool.IsNullOrEmpty(args.NewValue as string) || int.Parse(args.NewValue.ToString(), NumberStyles.AllowThousands) <= 0)
                {
                    // A blank or non-positive count is refused, and MoveForCancel is set along
                    // with Cancel.
                    args.Cancel = true;
                    args.MoveForCancel = true;
                    return;
                }
                else
                {
                    // A valid count is written straight into the document row, so
                    // CreatePrintRecord later prints the edited value. For example, "1,500" is
                    // stored as 1500.
                    this.ViewDocument.C2B00Result[args.Point.Y].OutputCount = int.Parse(args.NewValue.ToString(), NumberStyles.AllowThousands);
                }
            }
        }

        /// <summary>
        /// セルの内容が変更された直後(チェックボックス-数値型)
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="args">編集中セルイベント引数</param>
        private void MainTable_CellValueChanged(object sender, EditingCellEventArgs args)
        {
            // 表全体の入力チェック
            this.MainTable.ValidateInputCellValue();

            // Only checkbox changes touch the flag list.
            if (args.CellName == "CellIsOutput")   //「出力」列
            {
                // The new checkbox state is unboxed to bool and stored against the edited row's
                // index.
                this.ListIsOutput[args.Point.Y].IsOutput = (bool)args.EditingValue;
                // The status count updates immediately. For example, unticking one of 10 rows
                // shows "9/10件".
                this.UpdateMeisaisu();
            }
        }

        /// <summary>
        /// 全選択
        /// </summary>
        protected override void OnAllCheck()
        {
            //データが無いとき処理を中止する
            if (this.MainTable.DataRowCount == 0) return;

            // 後処理
            this.MainTable.ValidateInputRow();

            // 全て
            this.ListIsOutput.ForEach(row =>
            {
                // Every flag is set to true. UpdateView then repaints from the list, and
                // UpdateRecord reads the checkbox cells back into the list and refreshes the
                // count.
                row.IsOutput = true;
            });

            // 表示更新
            this.MainTable.UpdateView();

            // レコード更新
            this.UpdateRecord();
        }

        /// <summary>
        /// 全解除
        /// </summary>
        protected override void OnAllUncheck()
        {
            //データが無いとき処理を中止する
            if (this.MainTable.DataRowCount == 0) return;

            // 後処理
            this.MainTable.ValidateInputRow();

            // 全て解除
            this.ListIsOutput.ForEach(row =>
            {
                // Every flag is cleared, so after the repaint and UpdateRecord the status shows 0
                // over the row total, for example "0/10件".
                row.IsOutput = false;
            });

            // 表示更新
            this.MainTable.UpdateView();
            // レコード更新
            this.UpdateRecord();
        }

        /// <summary>
        /// ファンクション(印刷)
        /// </summary>
        protected override void OnFilePrint()
        {
            // 明細データが無いとき処理を中止する
            if (this.MainTable.DataRowCount == 0) return;

            // 後処理
            this.MainTable.ValidateInputRow();

            // レコード更新
            this.UpdateRecord();

            // 印刷レコードの作成
            this.CreatePrintRecord();

            // ファンクション(印刷)
            base.OnFilePrint();
        }

        /// <summary>
        /// ファンクション(印刷プレビュー)
        /// </summary>
        protected override void OnFilePreview()
        {
            // 明細データが無いとき処理を中止する
            if (this.MainTable.DataRowCount == 0) return;

            // 後処理
            this.MainTable.ValidateInputRow();

            // レコード更新
            this.UpdateRecord();

            // 印刷条件の設定
            this.ReportController.SetPrintCondition();

            // 印刷レコードの作成
            this.CreatePrintRecord();

            // ファンクション(印刷プレビュー)
            base.OnFilePreview();
        }

        /// <summary>
        /// ファンクション(印刷設定)
        /// </summary>
        protected override void OnFilePrintSetting()
        {
            // 明細データが無いとき処理を中止する
            if (this.MainTable.DataRowCount == 0) return;

            // 印刷条件の設定
            this.ReportController.SetPrintCondition();

            // ファンクション(印刷設定)
            base.OnFilePrintSetting();
        }

        /// <summary>
        /// ファンクション(F12閉じる)
        /// </summary>
        /// <param name="e">CancelEventArgs</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // 後処理
            this.MainTable.ValidateInputRow();

            // ファンクション(F12閉じる)
            base.OnClosing(e);
        }

        /// <summary>
        /// ファンクション(横移動)の処理
        /// </summary>
        protected override void OnCursorMoveStateH()
        {
            // The base runs first, then the direction is applied to the grid and stored in the
            // first condition as a short, the field InitializeMainView reads back.
            base.OnCursorMoveStateH();

            // 横移動プロパティを設定する。
            this.MainTable.InputDirection = InputDirection.Horizontal;

            // 判定条件に横移動を設定する。
            this.ReportController.ConditionCollection[0].InputDirection = (short)InputDirection.Horizontal;
        }

        /// <summary>
        /// ファンクション(縦移動)の処理
        /// </summary>
        protected override void OnCursorMoveStateV()
        {
            // Same order as the horizontal case, with Vertical stored in the grid and the
            // condition.
            base.OnCursorMoveStateV();

            // 縦移動プロパティを設定する。
            this.MainTable.InputDirection = InputDirection.Vertical;

            // 判定条件に縦移動を設定する
            this.ReportController.ConditionCollection[0].InputDirection = (short)InputDirection.Vertical;
        }

        /// <summary>
        /// ファンクション(列幅を元に戻す)の処理
        /// </summary>
        protected override void OnRestoreWidth()
        {
            // After the base restores the widths, the Color and Size cells of ColKikaku are split
            // again from the restored width. For example, a width of 24 gives two halves of 12,
            // with Size at x=12.
            base.OnRestoreWidth();
            TormetoColumn col = this.MainTable.HeadColumns["ColKikaku"];
            // If the column is missing, the split is skipped.
            if (col != null)
            {
                col.Cells["CellColor"].TextWidth = col.TextWidth * 0.5F;
                col.Cells["CellSize"].TextLocation = new PointF(col.TextWidth * 0.5F, 1);
                col.Cells["CellSize"].TextWidth = col.TextWidth * 0.5F;
            }

            // The body column gets the same split, so it matches the header.
            col = this.MainTable.BodyColumns["ColKikaku"];
            if (col != null)
            {
                col.Cells["CellColor"].TextWidth = col.TextWidth * 0.5F;
                col.Cells["CellSize"].TextLocation = new PointF(col.TextWidth * 0.5F, 1);
                col.Cells["CellSize"].TextWidth = col.TextWidth * 0.5F;
            }
        }

        #endregion

        #region その他処理
        /// <summary>
        /// レコード更新
        /// </summary>
        private void UpdateRecord()
        {
            // リスト保持分
            for (int i = 0; i < this.ViewDocument.C2B00Result.Count; i++)
            {
                // Each flag is read back from the grid's checkbox cell for row i and unboxed to
                // bool. This assumes ListIsOutput has one entry per result row.
                ListIsOutput[i].IsOutput = (bool)this.MainTable.GetCellValue(i, "CellIsOutput");
            }

            // 状態バー
            UpdateMeisaisu();
        }

        /// <summary>
        /// 印刷レコードの作成
        /// </summary>
        private void CreatePrintRecord()
        {
            // 印刷用レコードの初期化
            this.ReportController.ViewDataList.Clear();

            // 印刷用レコードに格納
            for (int i = 0; i < this.ViewDocument.C2B00Result.Count; i++)
            {
                // 出力フラグがFalseの場合は以降の処理をする必要がない
                if (ListIsOutput[i].IsOutput == false)
                    continue;

                // 印刷用リストにレコードを格納
                this.ReportController.ViewDataList.Add(this.ViewDocument.C2B00Result[i]);
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// メインフォームのコンポーネントを破棄します。
        /// </summary>
        /// <param name="disposing">
        /// マネージド リソースが破棄される場合 true、破棄されない場合は false。
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // components is the container passed to ReportController in the constructor. Disposing
            // it releases whatever was added to it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base disposal runs last, whatever the value of disposing.
            base.Dispose(disposing);
        }

        /// <summary>
        /// コンポーネント設計ツールで使われます。
        /// この表示の内容を変更する場合はコード エディタを使わずにフォーム デザイナを使って行ってください。
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Size = new System.Drawing.Size(684, 375);
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Location = new System.Drawing.Point(12, 12);
            this.panelInquiryTable.Size = new System.Drawing.Size(660, 351);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 446);
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(660, 351);
            this.PelrinixInquiryTable.TreeViewVisible = false;
            // 
            // MainForm
            // 
            this.AllCheckVisible = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ButtonCalcVisible = false;
            this.ClientSize = new System.Drawing.Size(684, 492);
            this.EditCopyPasteVisible = false;
            this.EditTableVisible = false;
            this.MinimumSize = new System.Drawing.Size(534, 330);
            this.MoveDirectionVisible = true;
            this.Name = "MainForm";
            this.ProgressBarVisible = true;
            this.RecalcVisible = false;
            this.Text = "C2B00MainForm";
            this.Controls.SetChildIndex(this.FunctionBar, 0);
            this.Controls.SetChildIndex(this.tormetoPanel1, 0);
            this.tormetoPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInquiryTable.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
