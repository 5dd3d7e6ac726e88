/*
 * Edits the list of fee classes in a virtual TormetoTable grid. The injected controller owns the
 * list, the row being edited (TargetFeeClass) and its working copy (ModifiedFeeClass). The grid
 * pulls each displayed value through TableEditFeeClass_DemandCellData and pushes each accepted
 * cell change into ModifiedFeeClass through TableEditFeeClass_ValidatingCell. Entering a row opens
 * an edit on the controller. Leaving it checks the name, saves through Create or Modify when
 * something changed, and calls EndEdit. Menus, toolbar, function keys and the context menu all
 * reach the same handlers through CommandManager. Load restores the dialog size from the
 * controller, and OnClosed writes it back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.Acc.Client.Journal.Properties;

namespace TORMETO.Acc.Client.Journal.Common
{
    /// <summary>
    /// 手数料区分ダイアログ
    /// </summary>
    internal class EditFeeClassDialog : ClientBase
    {
        #region プライベートメンバ変数

        /// <summary>
        /// Supplied by the constructor and used by every handler. It is the only link to the data:
        /// the list shown in the grid, the edit state (EditRowSelectMode, TargetFeeClass,
        /// ModifiedFeeClass) and the Create, Modify, Erase and Reload operations.
        /// </summary>
        private IEditFeeClassController m_EditFeeClassController;
        /// <summary>
        /// Becomes true once a validated cell value differs from the value it replaces, or when
        /// OnRegist forces it. It is reset on entering and on leaving a row.
        /// TableEditFeeClass_LeaveInputRow calls Create or Modify only while it is true, so an
        /// untouched row is left without writing anything.
        /// </summary>
        private Boolean m_IsEdited = false;

        #endregion
        #region public処理

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="controller"></param>
        public EditFeeClassDialog(
            IEditFeeClassController controller)
            : base()
        {
            // Builds the controls and wires the grid and command events first. No handler can run
            // before OnLoad, so storing the controller afterwards is enough.
            InitializeComponent();
            m_EditFeeClassController = controller;
        }
        

        #endregion
        #region プロテクト処理

        /// <summary>
        /// OnLoad
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            //テーブルの初期化
            InitializeTable();

            //Load処理
            m_EditFeeClassController.Load();

            //位置とサイズ
            if (m_EditFeeClassController.EditFeeClassDialogSize.IsEmpty == false)
            {
                // Applied only when the controller already holds a size, such as one saved by an
                // earlier OnClosed. An empty size keeps the size set in InitializeComponent.
                this.Size = m_EditFeeClassController.EditFeeClassDialogSize;
            }

            // base.OnLoad raises the Load event, so it comes last: subscribers see a filled grid
            // and the restored size.
            base.OnLoad(e);
        }

        /// <summary>
        /// OnClosing
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            //入力行確定処理
            if (m_EditFeeClassController.EditRowSelectMode == RowSelectMode.Update)
            {
                // Only an existing row in Update mode is checked here. If its values fail, the
                // close is refused and the user stays on the row. A row still being inserted is
                // not validated; OnClosed rolls it back instead.
                if (TableEditFeeClass.ValidateInputRow() == false)
                {
                    e.Cancel = true;
                }
            }

            // Raises the Closing event with the same arguments, so subscribers can see or change
            // e.Cancel.
            base.OnClosing(e);
        }

        /// <summary>
        /// OnClosed
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosed(EventArgs e)
        {
            //追加行の取り消し
            if (TableEditFeeClass.IsInsertingRow)
            {
                // Discards an unsaved new row so it does not remain in the grid once the dialog
                // has closed.
                TableEditFeeClass.RollbackInsertRow();
            }

            //入力枠の解除
            TableEditFeeClass.InputFrame = new Point(-1, -1);

            //位置とサイズ
            m_EditFeeClassController.EditFeeClassDialogSize = this.Size;

            // The size is stored before Closed() so the controller already holds the final window
            // size when it is notified.
            m_EditFeeClassController.Closed();

            base.OnClosed(e);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components holds the CommandManager and the context menu created in
            // InitializeComponent. They are released only on an explicit Dispose, not from a
            // finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        #region プライベート処理

        #region [テーブルコード]

        /// <summary>
        /// InitializeTable
        /// </summary>
        private void InitializeTable()
        {
            //列コレクションの初期化
            TableEditFeeClass.HeadColumns.Clear();
            // Both collections are cleared before rebuilding, so a second call does not append a
            // duplicate set of columns.
            TableEditFeeClass.BodyColumns.Clear();

            //行と列の初期化
            InitializeTableHeader();
            // The header and body columns must be built before DataRowCount is set and UpdateTable
            // runs, because the table lays out rows from these definitions.
            InitializeTableBody();

            //行数の設定
            TableEditFeeClass.DataRowCount = m_EditFeeClassController.BEFeeClassList.Count;
            // The table holds no data itself. It only learns the row count here, and each visible
            // cell later asks TableEditFeeClass_DemandCellData for its value.
            TableEditFeeClass.UpdateTable();

            //基本設定
            TableEditFeeClass.Focus();
            // The table is made the active control so keyboard input goes straight to the grid.
            this.ActiveControl = TableEditFeeClass;
            // Point is (column, row), as in the search handler, so this puts the input frame on
            // the first column of the first row.
            TableEditFeeClass.InputFrame = new Point(0, 0);
        }

        /// <summary>
        /// InitializeTableHeader
        /// </summary>
        private void InitializeTableHeader()
        {
            // The three header columns reuse the body column names and widths (23, 32 and 12) so
            // that the captions line up over the body.
            TormetoColumn column = null;


            TableEditFeeClass.HeadColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableTitleForeColor;
            TableEditFeeClass.HeadColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableTitleBackColor;


            column = new TormetoColumn("ColumnFeeClassName", 23f);
            column.CanResize = true;
            // The name caption is padded with ideographic spaces.
            column.Cells.Add(CreateCaptionCell("名\u3000\u3000称"));
            TableEditFeeClass.HeadColumns.Add(column);

            column = new TormetoColumn("ColumnMoneyRange", 32f);
            column.Cells.Add(CreateCaptionCell("金額範囲"));
            TableEditFeeClass.HeadColumns.Add(column);

            column = new TormetoColumn("ColumnFeeMoney", 12f);
            column.Cells.Add(CreateCaptionCell("手数料金額"));
            TableEditFeeClass.HeadColumns.Add(column);
        }

        /// <summary>
        /// InitializeTableBody
        /// </summary>
        private void InitializeTableBody()
        {
            TormetoColumn column = null;
            TormetoCell cell = null;


            // Normal and alternate styles are both set, so consecutive body rows can be drawn in
            // the two colour pairs.
            TableEditFeeClass.BodyColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableRowForeColor;
            TableEditFeeClass.BodyColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableRowBackColor;
            TableEditFeeClass.BodyColumns.DefaultAltStyle.ForeColor = DefaultLabelStyle.TableRowAltForeColor;
            TableEditFeeClass.BodyColumns.DefaultAltStyle.BackColor = DefaultLabelStyle.TableRowAltBackColor;


            // The name column is the only resizable body column, matching the resizable header
            // column above it.
            column = new TormetoColumn("ColumnFeeClassName", 23f);
            column.CanResize = true;


            // The name cell is the only cell that is three text lines tall (TextHeight 3, with
            // BodyTextHeight 3 set in InitializeComponent). It wraps text, takes at most 20
            // characters and switches the IME to Hiragana. It is what
            // TableEditFeeClass_ValidatingCell copies into ModifiedFeeClass.Name.
            cell = new TormetoCell("CellFeeClassName", CellType.Text);
            cell.CanResize = true;
            cell.CellStyle.Anchor = CellAnchorStyles.Top | CellAnchorStyles.Left;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            cell.EditMode = true;
            cell.ImeMode = ImeMode.Hiragana;
            cell.LimitLength = 20;
            cell.TextWrap = true;
            cell.TextHeight = 3f;
            cell.TextWidth = 23f;
            cell.ToolTipVisible = true;
            cell.ToolTipBehaviour = ToolTipBehaviour.Always;

            column.Cells.Add(cell);
            TableEditFeeClass.BodyColumns.Add(column);


            column = new TormetoColumn("ColumnMoneyRange", 32f);


            cell = new TormetoCell(string.Empty, CellType.Label);
            cell.AltStyle = new TormetoColumnStyle(SystemColors.WindowText, SystemColors.Control, System.Windows.Forms.BorderStyle.FixedSingle);
            cell.Style = new TormetoColumnStyle(SystemColors.WindowText, SystemColors.Control, System.Windows.Forms.BorderStyle.FixedSingle);
            cell.CellStyle.Anchor = CellAnchorStyles.Top | CellAnchorStyles.Left;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.FixedSingle;
            cell.CellStyle.BorderSide = CellBorderSide.BR;
            cell.Enabled = false;
            cell.ImeMode = ImeMode.Disable;
            cell.TextHeight = 1f;
            cell.TextWidth = 16f;
            cell.ToolTipVisible = true;
            cell.ToolTipBehaviour = ToolTipBehaviour.Always;

            column.Cells.Add(cell);


            // The only editable cell for FeeRange1: five characters at most, IME off. Its default
            // comes from a newly constructed BEFeeClass, so a new row starts with the same
            // FeeRange1 that TableEditFeeClass_LeaveInputRow treats as untouched.
            cell = new TormetoCell("CellMoneyRangeUpper", CellType.Currency);
            cell.CellStyle.Alignment = StringAlignment.Far;
            cell.CellStyle.Anchor = CellAnchorStyles.Top | CellAnchorStyles.Left;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.FixedSingle;
            cell.CellStyle.BorderSide = CellBorderSide.BRT;
            cell.EditMode = true;
            cell.ImeMode = ImeMode.Disable;
            cell.LimitLength = 5;
            cell.DefaultValue = new BEFeeClass().FeeRange1;
            cell.TextHeight = 1f;
            cell.TextLocation = new System.Drawing.PointF(16, 0);
            cell.TextWidth = 8f;
            cell.ToolTipVisible = true;
            cell.ToolTipBehaviour = ToolTipBehaviour.Always;

            column.Cells.Add(cell);


            cell = new TormetoCell("円未満", CellType.Label);
            cell.AltStyle = new TormetoColumnStyle(SystemColors.WindowText, SystemColors.Control, System.Windows.Forms.BorderStyle.FixedSingle);
            cell.Style = new TormetoColumnStyle(SystemColors.WindowText, SystemColors.Control, System.Windows.Forms.BorderStyle.FixedSingle);
            cell.CellStyle.Alignment = StringAlignment.Near;
            cell.CellStyle.Anchor = CellAnchorStyles.Top | CellAnchorStyles.Left;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.FixedSingle;
            cell.CellStyle.BorderSide = CellBorderSide.BR;
            cell.Enabled = false;
            cell.ImeMode = ImeMode.Disable;
            cell.TextHeight = 1f;
            cell.TextLocation = new System.Drawing.PointF(24, 0);
            cell.TextWidth = 8f;
            cell.ToolTipVisible = true;
            cell.ToolTipBehaviour = ToolTipBehaviour.Always;

            column.Cells.Add(cell);


            // A read-only copy of FeeRange1. TableEditFeeClass_ValidatingCell copies each accepted
            // Upper value into it, so the two always show the same number.
            cell = new TormetoCell("CellMoneyRangeLeftMiddle", CellType.Currency);
            cell.AltStyle = new TormetoColumnStyle(SystemColors.WindowText, SystemColors.Control, System.Windows.Forms.BorderStyle.FixedSingle);
            cell.Style = new TormetoColumnStyle(SystemColors.WindowText, SystemColors.Control, System.Windows.Forms.BorderStyle.FixedSingle);
            cell.CellStyle.Alignment = StringAlignment.Far;
            cell.CellStyle.Anchor = CellAnchorStyles.Top | CellAnchorStyles.Left;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.FixedSingle;
            cell.CellStyle.BorderSide = CellBorderSide.BR;
            cell.Enabled = false;
            cell.ImeMode = ImeMode.Disable;
            cell.TextWrap = true;
            cell.TextHeight = 1f;
            cell.TextLocation = new System.Drawing.PointF(0, 1);
            cell.TextWidth = 8f;
            cell.ToolTipVisible = true;
            cell.ToolTipBehaviour = ToolTipBehaviour.Always;

            column.Cells.Add(cell);


            cell = new TormetoCell("円以上", CellType.Label);
            cell.AltStyle = new TormetoColumnStyle(SystemColors.WindowText, SystemColors.Control, System.Windows.Forms.BorderStyle.FixedSingle);
            cell.Style = new TormetoColumnStyle(SystemColors.WindowText, SystemColors.Control, System.Windows.Forms.BorderStyle.FixedSingle);
            cell.CellStyle.Alignment = StringAlignment.Near;
            cell.CellStyle.Anchor = CellAnchorStyles.Top | CellAnchorStyles.Left;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.FixedSingle;
            cell.CellStyle.BorderSide = CellBorderSide.BR;
            cell.Enabled = false;
            cell.ImeMode = ImeMode.Disable;
            cell.TextHeight = 1f;
            cell.TextLocation = new System.Drawing.PointF(8, 1);
            cell.TextWidth = 8f;
            cell.ToolTipVisible = true;
            cell.ToolTipBehaviour = ToolTipBehaviour.Always;

            column.Cells.Add(cell);


            // The editable cell for FeeRange2. It has no DefaultValue, so a new row starts empty.
            // Leaving it empty makes FeeRange2 zero, which the handlers treat as no second range:
            // captions are blank and the FeeMoney3 cell is disabled.
            cell = new TormetoCell("CellMoneyRangeRightMiddle", CellType.Currency);
            cell.CellStyle.Anchor = CellAnchorStyles.Top | CellAnchorStyles.Left;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.FixedSingle;
            cell.CellStyle.BorderSide = CellBorderSide.BRT;
            cell.EditMode = true;
            cell.ImeMode = ImeMode.Disable;
            cell.LimitLength = 5;
            cell.TextHeight = 1f;
            cell.TextLocation = new System.Drawing.PointF(16, 1);
            cell.TextWidth = 8f;
            cell.ToolTipVisible = true;
            cell.ToolTipBehaviour = ToolTipBehaviour.Always;

            column.Cells.Add(cell);


            // A Text cell, not a label, so TableEditFeeClass_DemandCellData and
            // TableEditFeeClass_ValidatingCell can switch its text between "円未満" and empty as
            // FeeRange2 is set or cleared.
            cell = new TormetoCell("CellMoneyRangeRightMiddleCaption", CellType.Text);
            cell.AltStyle = new TormetoColumnStyle(SystemColors.WindowText, SystemColors.Control, System.Windows.Forms.BorderStyle.FixedSingle);
            cell.Style = new TormetoColumnStyle(SystemColors.WindowText, SystemColors.Control, System.Windows.Forms.BorderStyle.FixedSingle);
            cell.CellStyle.Anchor = CellAnchorStyles.Top | CellAnchorStyles.Left;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.FixedSingle;
            cell.CellStyle.BorderSide = CellBorderSide.BR;
            cell.Enabled = false;
            cell.ImeMode = ImeMode.Disable;
            cell.TextHeight = 1f;
            cell.TextLocation = new System.Drawing.PointF(24, 1);
            cell.TextWidth = 8f;
            cell.ToolTipVisible = true;
            cell.ToolTipBehaviour = ToolTipBehaviour.Always;

            column.Cells.Add(cell);


            // A read-only copy of FeeRange2, kept in step with CellMoneyRangeRightMiddle by
            // TableEditFeeClass_ValidatingCell.
            cell = new TormetoCell("CellMoneyRangeLower", CellType.Currency);
            cell.AltStyle = new TormetoColumnStyle(SystemColors.WindowText, SystemColors.Control, System.Windows.Forms.BorderStyle.FixedSingle);
            cell.Style = new TormetoColumnStyle(SystemColors.WindowText, SystemColors.Control, System.Windows.Forms.BorderStyle.FixedSingle);
            cell.CellStyle.Alignment = StringAlignment.Far;
            cell.CellStyle.Anchor = CellAnchorStyles.Top | CellAnchorStyles.Left;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.FixedSingle;
            cell.CellStyle.BorderSide = CellBorderSide.BR;
            cell.Enabled = false;
            cell.ImeMode = ImeMode.Disable;
            cell.TextHeight = 1f;
            cell.TextLocation = new System.Drawing.PointF(0, 2);
            cell.TextWidth = 8f;
            cell.ToolTipVisible = true;
            cell.ToolTipBehaviour = ToolTipBehaviour.Always;

            column.Cells.Add(cell);


            // Shows "円以上" only while FeeRange2 is non-zero. Both TableEditFeeClass_DemandCellData
            // and TableEditFeeClass_ValidatingCell set it to empty when FeeRange2 is zero.
            cell = new TormetoCell("CellMoneyRangeLowerCaption", CellType.Text);
            cell.AltStyle = new TormetoColumnStyle(SystemColors.WindowText, SystemColors.Control, System.Windows.Forms.BorderStyle.FixedSingle);
            cell.Style = new TormetoColumnStyle(SystemColors.WindowText, SystemColors.Control, System.Windows.Forms.BorderStyle.FixedSingle);
            cell.CellStyle.Anchor = CellAnchorStyles.Top | CellAnchorStyles.Left;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.FixedSingle;
            cell.CellStyle.BorderSide = CellBorderSide.BR;
            cell.Enabled = false;
            cell.ImeMode = ImeMode.Disable;
            cell.TextHeight = 1f;
            cell.TextLocation = new System.Drawing.PointF(8, 2);
            cell.TextWidth = 8f;
            cell.ToolTipVisible = true;
            cell.ToolTipBehaviour = ToolTipBehaviour.Always;

            column.Cells.Add(cell);


            cell = new TormetoCell(string.Empty, CellType.Label);
            cell.AltStyle = new TormetoColumnStyle(SystemColors.WindowText, SystemColors.Control, System.Windows.Forms.BorderStyle.FixedSingle);
            cell.Style = new TormetoColumnStyle(SystemColors.WindowText, SystemColors.Control, System.Windows.Forms.BorderStyle.FixedSingle);
            cell.CellStyle.Anchor = CellAnchorStyles.Top | CellAnchorStyles.Left;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.FixedSingle;
            cell.CellStyle.BorderSide = CellBorderSide.BR;
            cell.Enabled = false;
            cell.ImeMode = ImeMode.Disable;
            cell.TextHeight = 1f;
            cell.TextLocation = new System.Drawing.PointF(16, 2);
            cell.TextWidth = 16f;
            cell.ToolTipVisible = true;
            cell.ToolTipBehaviour = ToolTipBehaviour.Always;

            column.Cells.Add(cell);

            TableEditFeeClass.BodyColumns.Add(column);


            // Fee column, 12 wide: an 8-wide amount and a 4-wide caption on each of the three
            // lines. FeeMoney1, FeeMoney2 and FeeMoney3 are stacked beside the three lines of the
            // money range column.
            column = new TormetoColumn("ColumnFeeMoney", 12f);


            cell = new TormetoCell("CellFeeMoneyUpper", CellType.Currency);
            cell.CellStyle.Anchor = CellAnchorStyles.Top | CellAnchorStyles.Left;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.FixedSingle;
            cell.CellStyle.BorderSide = CellBorderSide.BRT;
            cell.DefaultValue = 0;
            cell.EditMode = true;
            cell.ImeMode = ImeMode.Disable;
            cell.LimitLength = 5;
            cell.TextHeight = 1f;
            cell.TextWidth = 8f;
            cell.ToolTipVisible = true;
            cell.ToolTipBehaviour = ToolTipBehaviour.Always;

            column.Cells.Add(cell);


            cell = new TormetoCell("円", CellType.Label);
            cell.AltStyle = new TormetoColumnStyle(SystemColors.WindowText, SystemColors.Control, System.Windows.Forms.BorderStyle.FixedSingle);
            cell.Style = new TormetoColumnStyle(SystemColors.WindowText, SystemColors.Control, System.Windows.Forms.BorderStyle.FixedSingle);
            cell.CellStyle.Anchor = CellAnchorStyles.Top | CellAnchorStyles.Left;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.FixedSingle;
            cell.CellStyle.BorderSide = CellBorderSide.BR;
            cell.Enabled = false;
            cell.ImeMode = ImeMode.Disable;
            cell.TextHeight = 1f;
            cell.TextLocation = new System.Drawing.PointF(8, 0);
            cell.TextWidth = 4f;
            cell.ToolTipVisible = true;
            cell.ToolTipBehaviour = ToolTipBehaviour.Always;


            column.Cells.Add(cell);


            cell = new TormetoCell("CellFeeMoneyMiddle", CellType.Currency);
            cell.CellStyle.Anchor = CellAnchorStyles.Top | CellAnchorStyles.Left;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.FixedSingle;
            cell.CellStyle.BorderSide = CellBorderSide.BRT;
            cell.DefaultValue = 0;
            cell.EditMode = true;
            cell.ImeMode = ImeMode.Disable;
            cell.LimitLength = 5;
            cell.TextHeight = 1f;
            cell.TextLocation = new System.Drawing.PointF(0, 1);
            cell.TextWidth = 8f;
            cell.ToolTipVisible = true;
            cell.ToolTipBehaviour = ToolTipBehaviour.Always;


            column.Cells.Add(cell);


            cell = new TormetoCell("円", CellType.Label);
            cell.AltStyle = new TormetoColumnStyle(SystemColors.WindowText, SystemColors.Control, System.Windows.Forms.BorderStyle.FixedSingle);
            cell.Style = new TormetoColumnStyle(SystemColors.WindowText, SystemColors.Control, System.Windows.Forms.BorderStyle.FixedSingle);
            cell.CellStyle.Anchor = CellAnchorStyles.Top | CellAnchorStyles.Left;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.FixedSingle;
            cell.CellStyle.BorderSide = CellBorderSide.BR;
            cell.Enabled = false;
            cell.ImeMode = ImeMode.Disable;
            cell.TextHeight = 1f;
            cell.TextLocation = new System.Drawing.PointF(8, 1);
            cell.TextWidth = 4f;
            cell.ToolTipVisible = true;
            cell.ToolTipBehaviour = ToolTipBehaviour.Always;


            column.Cells.Add(cell);


            cell = new TormetoCell("CellFeeMoneyLower", CellType.Currency);
            cell.CellStyle.Anchor = CellAnchorStyles.Top | CellAnchorStyles.Left;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.FixedSingle;
            cell.CellStyle.BorderSide = CellBorderSide.BRT;
            cell.DefaultValue = 0;
            cell.EditMode = true;
            cell.ImeMode = ImeMode.Disable;
            cell.LimitLength = 5;
            cell.TextHeight = 1f;
            cell.TextLocation = new System.Drawing.PointF(0, 2);
            cell.TextWidth = 8f;
            cell.ToolTipVisible = true;
            cell.ToolTipBehaviour = ToolTipBehaviour.Always;


            column.Cells.Add(cell);


            // The "円" caption for FeeMoney3. It is left empty when FeeRange2 is zero, so an unused
            // third amount shows no unit.
            cell = new TormetoCell("CellFeeMoneyLowerCaption", CellType.Text);
            cell.AltStyle = new TormetoColumnStyle(SystemColors.WindowText, SystemColors.Control, System.Windows.Forms.BorderStyle.FixedSingle);
            cell.Style = new TormetoColumnStyle(SystemColors.WindowText, SystemColors.Control, System.Windows.Forms.BorderStyle.FixedSingle);
            cell.CellStyle.Anchor = CellAnchorStyles.Top | CellAnchorStyles.Left;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.FixedSingle;
            cell.CellStyle.BorderSide = CellBorderSide.BR;
            cell.Enabled = false;
            cell.ImeMode = ImeMode.Disable;
            cell.TextHeight = 1f;
            cell.TextLocation = new System.Drawing.PointF(8, 2);
            cell.TextWidth = 4f;
            cell.ToolTipVisible = true;
            cell.ToolTipBehaviour = ToolTipBehaviour.Always;

            column.Cells.Add(cell);

            TableEditFeeClass.BodyColumns.Add(column);
        }

        /// <summary>
        /// キャプション設定用ヘッダーセルを生成します。
        /// </summary>
        /// <param name="caption">キャプション</param>
        /// <returns>TormetoCell</returns>
        private TormetoCell CreateCaptionCell(string caption)
        {
            // The cell is created with an empty name, and the caption is drawn through
            // CellStyle.FixText. Header cells therefore never reach the name switches in
            // TableEditFeeClass_DemandCellData.
            TormetoCell cell = new TormetoCell(string.Empty, CellType.Label);

            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.FixText = caption;
            cell.TextHeight = 1f;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;

            return cell;
        }

        /// <summary>
        /// TableEditFeeClass_DemandCellData
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void TableEditFeeClass_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // The row index is used directly as an index into the controller's list. Rows and list
            // entries must stay in the same order, which OnErase and OnReload keep by resetting
            // DataRowCount from the list.
            BEFeeClass beFeeClass = m_EditFeeClassController.BEFeeClassList[args.RowIndex];
            switch (args.Name)
            {
                case "CellFeeClassName":
                    args.NewValue = beFeeClass.Name;
                    break;

                case "CellMoneyRangeUpper":
                    args.NewValue = beFeeClass.FeeRange1;
                    break;

                case "CellMoneyRangeLeftMiddle":
                    args.NewValue = beFeeClass.FeeRange1;
                    break;

                case "CellMoneyRangeRightMiddle":
                    // When FeeRange2 is zero, NewValue is left as the event supplied it, so the
                    // cell does not show a literal 0.
                    if (beFeeClass.FeeRange2 != 0)
                    {
                        args.NewValue = beFeeClass.FeeRange2;
                    }
                    break;

                case "CellMoneyRangeRightMiddleCaption":
                    if (beFeeClass.FeeRange2 != 0)
                    {
                        args.NewValue = "円未満";
                    }
                    break;

                case "CellMoneyRangeLower":
                    if (beFeeClass.FeeRange2 != 0)
                    {
                        args.NewValue = beFeeClass.FeeRange2;
                    }
                    break;

                case "CellMoneyRangeLowerCaption":
                    if (beFeeClass.FeeRange2 == 0)
                    {
                        args.NewValue = string.Empty;
                    }
                    else
                    {
                        args.NewValue = "円以上";
                    }
                    break;

                case "CellFeeMoneyUpper":
                    args.NewValue = beFeeClass.FeeMoney1;
                    break;

                case "CellFeeMoneyMiddle":
                    args.NewValue = beFeeClass.FeeMoney2;
                    break;

                case "CellFeeMoneyLower":
                    if (beFeeClass.FeeRange2 == 0)
                    {
                        // Each fetch returns a row-cell override that disables FeeMoney3 for this
                        // row only, so the enabled state follows the stored FeeRange2 whenever the
                        // row is redrawn.
                        args.NewValue = null;
                        args.RowCell = new TormetoRowCell("CellFeeMoneyLower");
                        args.RowCell.Enabled = false;
                    }
                    else
                    {
                        args.NewValue = beFeeClass.FeeMoney3;
                        args.RowCell = new TormetoRowCell("CellFeeMoneyLower");
                        args.RowCell.Enabled = true;
                    }
                    break;

                case "CellFeeMoneyLowerCaption":
                    if (beFeeClass.FeeRange2 == 0)
                    {
                        args.NewValue = string.Empty;
                    }
                    else
                    {
                        args.NewValue = "円";
                    }
                    break;
            }
        }

        /// <summary>
        /// TableEditFeeClass_EnterInputRow
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void TableEditFeeClass_EnterInputRow(object sender, InputRowEventArgs args)
        {
            // Each row starts unchanged. Only values changed after this point can make
            // TableEditFeeClass_LeaveInputRow save.
            m_IsEdited = false;

            if (args.RowState == TableRowState.Inserting)
            {
                // Opens a new edit on the controller for the row being inserted. The handlers
                // below then fill ModifiedFeeClass.
                m_EditFeeClassController.BeginInsertEdit();

                // A new row starts with its FeeMoney3 cell disabled. Entering a FeeRange2 in
                // TableEditFeeClass_ValidatingCell enables it.
                ChangeFeeTableLowerRow(args.RowIndex, false, true);
            }
            else if (args.RowState == TableRowState.Editing)
            {
                // The controller may refuse to edit this row. Cancelling keeps the input frame out
                // of it, and ModifiedFeeClass is not prepared for it.
                if (m_EditFeeClassController.BeginEdit(args.RowIndex) == false)
                {
                    args.Cancel = true;
                    return;
                }

                // Sets FeeMoney3 editable when the stored row already has a second range, for
                // example FeeRange2 50000 gives true and FeeRange2 0 gives false.
                ChangeFeeTableLowerRow(args.RowIndex, m_EditFeeClassController.BEFeeClassList[args.RowIndex].FeeRange2 != 0, false);
            }
        }

        /// <summary>
        /// TableEditFeeClass_LostCellFocus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void TableEditFeeClass_LostCellFocus(object sender, CellEventArgs args)
        {
            // Clears the status text whenever a cell loses focus.
            this.StatusLabel.Text = " ";
        }

        /// <summary>
        /// TableEditFeeClass_LeaveInputRow
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void TableEditFeeClass_LeaveInputRow(object sender, InputRowEventArgs args)
        {
            // A blank name is rejected if the row has any content. && binds tighter than ||, so
            // FeeRange1 counts as content only when it is non-zero and also differs from a new
            // BEFeeClass's default. In Update mode a blank name is always rejected.
            if (string.IsNullOrEmpty(m_EditFeeClassController.ModifiedFeeClass.Name))
            {
                if (m_EditFeeClassController.EditRowSelectMode == RowSelectMode.Update ||
                    m_EditFeeClassController.ModifiedFeeClass.FeeRange1 != 0 && m_EditFeeClassController.ModifiedFeeClass.FeeRange1 != new BEFeeClass().FeeRange1 ||
                    m_EditFeeClassController.ModifiedFeeClass.FeeRange2 != 0 ||
                    m_EditFeeClassController.ModifiedFeeClass.FeeMoney1 != 0 ||
                    m_EditFeeClassController.ModifiedFeeClass.FeeMoney2 != 0 ||
                    m_EditFeeClassController.ModifiedFeeClass.FeeMoney3 != 0)
                {
                    TormetoMessageBox.ShowExclamation(this, "名称を入力してください。", m_EditFeeClassController.Caption);
                    if (m_EditFeeClassController.EditRowSelectMode == RowSelectMode.Update)
                    {
                        // Puts the stored name back into the cell, so a rejected blank name does
                        // not stay on screen for an existing row.
                        TableEditFeeClass.SetCellValue(args.RowIndex, "CellFeeClassName", m_EditFeeClassController.TargetFeeClass.Name);
                    }

                    TableEditFeeClass.SetCellFocus(args.RowIndex, "CellFeeClassName");
                    // Cancelling keeps the input frame on this row. The controller edit stays
                    // open, because EndEdit is not called on this path.
                    args.Cancel = true;
                    return;
                }

                // A new row that is still blank and untouched is left without saving and without
                // any message.
                m_EditFeeClassController.EndEdit();
                m_IsEdited = false;
                return;
            }

            // Checks for a duplicate name among all other rows. Other rows are found by Id, so an
            // edited row may keep its own name. Names are compared with StringTool.Equals under
            // the controller's Collation.
            if (m_EditFeeClassController.BEFeeClassList.ToList().
                Exists(beFeeClass => beFeeClass.Id != m_EditFeeClassController.TargetFeeClass.Id &&
                StringTool.Equals(beFeeClass.Name, m_EditFeeClassController.ModifiedFeeClass.Name, m_EditFeeClassController.Collation)))
            {
                TormetoMessageBox.ShowExclamation(this, "指定した名称は既に使用されています。", this.Text);
                TableEditFeeClass.SetCellFocus(args.RowIndex, "CellFeeClassName");
                args.Cancel = true;
                return;
            }

            // The save runs under WaitCursorScope. A failed Create or Modify returns from the
            // lambda before EndEdit, so the row stays in edit with args.Cancel set.
            this.WaitCursorScope(() =>
            {
                if (m_IsEdited)
                {
                    if (args.RowState == TableRowState.Inserting)
                    {
                        //手数料区分情報の追加
                        if (m_EditFeeClassController.Create(args.RowIndex) == false)
                        {
                            args.Cancel = true;
                            return;
                        }

                        // The inserted grid row is committed only after the controller reports a
                        // successful Create, so a failed save leaves the row still pending.
                        TableEditFeeClass.CommitInsertRow();
                    }
                    else if (args.RowState == TableRowState.Editing)
                    {
                        //手数料区分情報の変更
                        if (m_EditFeeClassController.Modify(args.RowIndex) == false)
                        {
                            args.Cancel = true;
                            return;
                        }
                    }
                }
                // Refreshes the displayed cells after the save or no-op, then closes the
                // controller edit and clears the flag for the next row.
                TableEditFeeClass.RefreshCellValues();
                m_EditFeeClassController.EndEdit();
                m_IsEdited = false;
            });
        }

        /// <summary>
        /// TableEditFeeClass_ValidatingCell
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void TableEditFeeClass_ValidatingCell(object sender, CancelCellEventArgs args)
        {
            // Stays zero when CellMoneyRangeUpper is cleared, and the range check below then uses
            // zero.
            decimal feeRange = new decimal();

            switch (args.CellName)
            {
                case "CellFeeClassName":
                    m_EditFeeClassController.ModifiedFeeClass.Name = (string)args.NewValue;
                    break;

                case "CellMoneyRangeUpper":
                    if (args.NewValue != null)
                        feeRange = (decimal)args.NewValue;

                    // FeeRange1 must be less than a non-zero FeeRange2. With FeeRange2 10000,
                    // entering 10000 or 12000 is rejected and 9999 is accepted. With FeeRange2 0
                    // any value passes.
                    if (feeRange >= m_EditFeeClassController.ModifiedFeeClass.FeeRange2 && m_EditFeeClassController.ModifiedFeeClass.FeeRange2 != 0)
                    {
                        TormetoMessageBox.ShowExclamation(this, "指定できない範囲です。", m_EditFeeClassController.Caption);
                        args.Cancel = true;
                        args.MoveForCancel = false;
                        // Returning early skips the m_IsEdited update at the end, so a rejected
                        // value never counts as a change.
                        return;
                    }

                    // A cleared FeeRange1 is shown as 0 in both the editable cell and its
                    // read-only copy, and stored as 0, instead of staying empty.
                    if (args.NewValue == null)
                    {
                        // An insert row is not yet a data row, so it is written with
                        // SetInsertCellValue. Existing rows are written by row index, taken from
                        // args.Point.Y.
                        if (TableEditFeeClass.IsInsertingRow)
                        {
                            TableEditFeeClass.SetInsertCellValue("CellMoneyRangeUpper", 0m);
                            TableEditFeeClass.SetInsertCellValue("CellMoneyRangeLeftMiddle", 0m);
                        }
                        else
                        {
                            TableEditFeeClass.SetCellValue(args.Point.Y, "CellMoneyRangeUpper", 0m);
                            TableEditFeeClass.SetCellValue(args.Point.Y, "CellMoneyRangeLeftMiddle", 0m);
                        }

                        m_EditFeeClassController.ModifiedFeeClass.FeeRange1 = 0;
                    }
                    else
                    {
                        if (TableEditFeeClass.IsInsertingRow)
                        {
                            TableEditFeeClass.SetInsertCellValue("CellMoneyRangeLeftMiddle", args.NewValue);
                        }
                        else
                        {
                            TableEditFeeClass.SetCellValue(args.Point.Y, "CellMoneyRangeLeftMiddle", args.NewValue);
                        }

                        // The model gets the same value that was mirrored into
                        // CellMoneyRangeLeftMiddle, so the two cannot drift apart.
                        m_EditFeeClassController.ModifiedFeeClass.FeeRange1 = (decimal)args.NewValue;
                    }
                    break;

                case "CellMoneyRangeRightMiddle":
                    // Clearing FeeRange2 removes the second range. The three captions are blanked,
                    // the read-only copy is cleared, and the FeeMoney3 cell is reset to 0 and
                    // disabled. The model gets FeeRange2 = 0 and FeeMoney3 = 0, so no hidden third
                    // amount is saved.
                    if (args.NewValue == null)
                    {
                        if (TableEditFeeClass.IsInsertingRow)
                        {
                            TableEditFeeClass.SetInsertCellValue("CellMoneyRangeRightMiddleCaption", string.Empty);
                            TableEditFeeClass.SetInsertCellValue("CellMoneyRangeLowerCaption", string.Empty);
                            TableEditFeeClass.SetInsertCellValue("CellMoneyRangeLower", args.NewValue);
                            TableEditFeeClass.SetInsertCellValue("CellFeeMoneyLowerCaption", string.Empty);
                            TableEditFeeClass.SetInsertCellValue("CellFeeMoneyLower", 0);
                        }
                        else
                        {
                            TableEditFeeClass.SetCellValue(args.Point.Y, "CellMoneyRangeRightMiddleCaption", string.Empty);
                            TableEditFeeClass.SetCellValue(args.Point.Y, "CellMoneyRangeLowerCaption", string.Empty);
                            TableEditFeeClass.SetCellValue(args.Point.Y, "CellMoneyRangeLower", args.NewValue);
                            TableEditFeeClass.SetCellValue(args.Point.Y, "CellFeeMoneyLowerCaption", string.Empty);
                            TableEditFeeClass.SetCellValue(args.Point.Y, "CellFeeMoneyLower", 0);
                        }

                        m_EditFeeClassController.ModifiedFeeClass.FeeRange2 = 0;
                        m_EditFeeClassController.ModifiedFeeClass.FeeMoney3 = 0;

                        ChangeFeeTableLowerRow(args.Point.Y, false, TableEditFeeClass.IsInsertingRow);
                    }
                    else
                    {
                        feeRange = (decimal)args.NewValue;

                        // FeeRange2 must be greater than FeeRange1. With FeeRange1 3000, entering
                        // 3000 is rejected and 3001 is accepted.
                        if (feeRange <= m_EditFeeClassController.ModifiedFeeClass.FeeRange1)
                        {
                            TormetoMessageBox.ShowExclamation(this, "指定できない範囲です。", m_EditFeeClassController.Caption);
                            args.Cancel = true;
                            args.MoveForCancel = false;
                            return;
                        }

                        // An accepted FeeRange2 shows all three captions and the read-only copy,
                        // then enables FeeMoney3 through ChangeFeeTableLowerRow below.
                        if (TableEditFeeClass.IsInsertingRow)
                        {
                            TableEditFeeClass.SetInsertCellValue("CellMoneyRangeRightMiddleCaption", "円未満");
                            TableEditFeeClass.SetInsertCellValue("CellMoneyRangeLowerCaption", "円以上");
                            TableEditFeeClass.SetInsertCellValue("CellFeeMoneyLowerCaption", "円");
                            TableEditFeeClass.SetInsertCellValue("CellMoneyRangeLower", args.NewValue);
                        }
                        else
                        {
                            TableEditFeeClass.SetCellValue(args.Point.Y, "CellMoneyRangeRightMiddleCaption", "円未満");
                            TableEditFeeClass.SetCellValue(args.Point.Y, "CellMoneyRangeLowerCaption", "円以上");
                            TableEditFeeClass.SetCellValue(args.Point.Y, "CellFeeMoneyLowerCaption", "円");
                            TableEditFeeClass.SetCellValue(args.Point.Y, "CellMoneyRangeLower", args.NewValue);
                        }

                        m_EditFeeClassController.ModifiedFeeClass.FeeRange2 = (decimal)args.NewValue;

                        ChangeFeeTableLowerRow(args.Point.Y, true, TableEditFeeClass.IsInsertingRow);
                    }
                    break;

                case "CellFeeMoneyUpper":
                    // The three amounts have no range check. An empty cell is stored as 0.
                    m_EditFeeClassController.ModifiedFeeClass.FeeMoney1 = args.NewValue == null ? 0 : (decimal)args.NewValue;
                    break;

                case "CellFeeMoneyMiddle":
                    m_EditFeeClassController.ModifiedFeeClass.FeeMoney2 = args.NewValue == null ? 0 : (decimal)args.NewValue;
                    break;

                case "CellFeeMoneyLower":
                    m_EditFeeClassController.ModifiedFeeClass.FeeMoney3 = args.NewValue == null ? 0 : (decimal)args.NewValue;
                    break;
            }

            // Once set, the flag stays true until the row is left. For example, changing 5000 to
            // 6000 sets it, re-entering 5000 over 5000 does not, clearing 5000 sets it, and
            // clearing an already empty cell does not.
            if (m_IsEdited == false)
            {
                if (args.NewValue != null)
                {
                    m_IsEdited = args.NewValue.Equals(args.CurValue) == false;
                }
                else if (args.CurValue != null)
                {
                    m_IsEdited = true;
                }
            }
        }

        /// <summary>
        /// 手数料区分最下行の表示を変更する
        /// </summary>
        /// <param name="rowIndex">バインドの行のID</param>
        /// <param name="editable">編集を有効にするかどうかを指定</param>
        /// <param name="isInsertRow">追加行かどうか</param>
        private void ChangeFeeTableLowerRow(int rowIndex, bool editable, bool isInsertRow)
        {
            // Replaces the row's per-row settings with a fresh TormetoRow that holds only the fee
            // column. Any earlier override for this row is discarded.
            TormetoRow row = new TormetoRow();
            TormetoRowColumn rowColumn = new TormetoRowColumn("ColumnFeeMoney");
            row.Columns.Add(rowColumn);

            if (isInsertRow)
            {
                // The insert row follows the shared template cell, so the template's Enabled is
                // set to the wanted state here.
                TableEditFeeClass.BodyColumns.GetCell("CellFeeMoneyLower").Enabled = editable;
                TableEditFeeClass.InsertRow = row;
            }
            else
            {
                // For existing rows the template cell is kept enabled, and the per-row cell added
                // below does the disabling. Other existing rows therefore stay editable.
                TableEditFeeClass.BodyColumns.GetCell("CellFeeMoneyLower").Enabled = true;
                TableEditFeeClass.Rows[rowIndex] = row;
            }

            TormetoRowColumn moneyCell = new TormetoRowColumn("ColumnFeeMoney");
            if (isInsertRow)
                moneyCell = TableEditFeeClass.InsertRow.FindColumn("ColumnFeeMoney");
            else
                moneyCell = TableEditFeeClass.Rows[rowIndex].FindColumn("ColumnFeeMoney");

            // A per-row override for FeeMoney3 that carries the enabled state and the top border.
            TormetoRowCell lastRowCell = new TormetoRowCell("CellFeeMoneyLower");
            lastRowCell.Enabled = editable;

            if (editable)
            {
                // An editable FeeMoney3 gets the top border (T) added, to match the other editable
                // currency cells drawn with BRT.
                lastRowCell.CellStyle.BorderSide |= CellBorderSide.T;
            }
            else
            {
                // Exclusive-or flips the T bit in the new cell's border sides rather than clearing
                // it outright.
                lastRowCell.CellStyle.BorderSide ^= CellBorderSide.T;
            }

            // The override is added to the column object now attached to the row (the insert row
            // or Rows[rowIndex]), so the row is redrawn with it.
            moneyCell.Cells.Add(lastRowCell);

            //行の再描画
            TableEditFeeClass.Rows.DrawRow(rowIndex);
        }

        #endregion
        #region [メニュー＆ツールボタンコード]

        /// <summary>
        /// CommandManager_Command
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandManager_Command(object sender, CommandItemEventArgs e)
        {
            //登録
            if (e.CommandItem == this.CommandItemRegist)
            {
                // OnRegist, OnReload and OnQuickSearch all validate the current row first. Each
                // command is blocked while that row holds values that are rejected.
                OnRegist();
            }
            //閉じる
            else if (e.CommandItem == this.CommandItemClose)
            {
                // Close goes through OnClosing, so a row in Update mode with invalid values stops
                // the close.
                this.Close();
            }
            //最新の情報に更新
            else if (e.CommandItem == this.CommandItemReload)
            {
                OnReload();
            }
            //挿入
            else if (e.CommandItem == this.CommandItemInsert)
            {
                OnInsert();
            }
            //削除
            else if (e.CommandItem == this.CommandItemErase)
            {
                OnErase();
            }
            //クイック検索
            else if (e.CommandItem == this.CommandItemQuickSearch)
            {
                OnQuickSearch();
            }
        }

        /// <summary>
        /// CommandManager_UpdateCommandUI
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandManager_UpdateCommandUI(object sender, CommandItemEventArgs e)
        {
            //登録
            if (e.CommandItem == this.CommandItemRegist)
            {
                // Register is available only while the table reports input as enabled.
                e.CommandItem.Enabled = TableEditFeeClass.IsInputEnabled;
            }
            //挿入、削除
            else if (e.CommandItem == this.CommandItemInsert ||
                e.CommandItem == this.CommandItemErase)
            {
                // Insert and Erase need a real data row under the input frame and no insert in
                // progress. With DataRowCount 5, Y from 0 to 4 enables them, while Y 5 (the
                // trailing insert row) or -1 (no frame) disables them.
                e.CommandItem.Enabled =
                    m_EditFeeClassController.EditRowSelectMode != RowSelectMode.Insert &&
                    TableEditFeeClass.InputFrame.Y >= 0 && TableEditFeeClass.InputFrame.Y < TableEditFeeClass.DataRowCount;
            }
        }

        /// <summary>
        /// 登録
        /// </summary>
        private void OnRegist()
        {
            // Setting the flag first makes TableEditFeeClass_LeaveInputRow call Create or Modify
            // even when no cell value changed, whenever validation reaches that save step.
            m_IsEdited = true;
            TableEditFeeClass.ValidateInputRow();
        }

        /// <summary>
        /// 最新の情報に更新
        /// </summary>
        private void OnReload()
        {
            // An invalid current row blocks the reload, so the user's pending edit is not silently
            // replaced.
            if (TableEditFeeClass.ValidateInputRow() == false)
            {
                return;
            }

            this.WaitCursorScope(() =>
            {
                return m_EditFeeClassController.Reload();
            });

            // The row count is taken from the reloaded list and the view is redrawn. The input
            // frame goes back to the top because the old position may no longer exist.
            TableEditFeeClass.DataRowCount = m_EditFeeClassController.BEFeeClassList.Count;
            TableEditFeeClass.UpdateView();
            TableEditFeeClass.InputFrame = new Point(0, 0);
        }

        /// <summary>
        /// 挿入
        /// </summary>
        private void OnInsert()
        {
            // Starts a new row at the input frame's row. TableEditFeeClass_EnterInputRow then sees
            // it as Inserting and calls BeginInsertEdit.
            TableEditFeeClass.BeginInsertRow(TableEditFeeClass.InputFrame.Y);
        }

        /// <summary>
        /// 削除
        /// </summary>
        private void OnErase()
        {
            // Stores the frame before the row is removed, so it can be put back at the same
            // position afterwards.
            Point selectedFrame = TableEditFeeClass.InputFrame;

            // The controller performs the delete and may refuse. On failure the grid is left
            // untouched.
            if (m_EditFeeClassController.Erase(TableEditFeeClass.InputFrame.Y) == false)
            {
                return;
            }

            TableEditFeeClass.RemoveRow(TableEditFeeClass.InputFrame.Y);
            TableEditFeeClass.DataRowCount = m_EditFeeClassController.BEFeeClassList.Count;
            // The frame returns to the same row index. Deleting row 2 of 5 leaves it on row 2,
            // which now shows the former row 3.
            TableEditFeeClass.InputFrame = selectedFrame;

            if (TableEditFeeClass.IsInputEnabled == false)
            {
                // If input is no longer enabled after the delete, the status text is cleared.
                this.StatusLabel.Text = " ";
            }
        }

        /// <summary>
        /// クイック検索
        /// </summary>
        private void OnQuickSearch()
        {
            if (TableEditFeeClass.ValidateInputRow() == false)
            {
                return;
            }

            // The search dialog is modal. The using block disposes it after ShowDialog returns.
            using (TextSearchDialog textSearchDialog = new TextSearchDialog())
            {
                // The search starts from the row under the input frame.
                TextSearchContext context = new TextSearchContext(TableEditFeeClass.InputFrame.Y);

                // Only the name column is searched. The amounts and captions are not searched.
                context.Cells.Add(new TormetoCell("CellFeeClassName", CellType.Text));

                textSearchDialog.SearchState = context;
                // The handler is attached only while the dialog is shown and detached afterwards,
                // so the form holds no subscription to a disposed dialog.
                textSearchDialog.ClickSearchButton += this.TextSearchDialog_ClickSearchButton;
                textSearchDialog.ShowDialog(this);
                textSearchDialog.ClickSearchButton -= this.TextSearchDialog_ClickSearchButton;
            }
        }

        /// <summary>
        /// TextSearchDialog_ClickSearchButton
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextSearchDialog_ClickSearchButton(object sender, EventArgs e)
        {
            // The search position is kept in the dialog's SearchState rather than on the form, so
            // it carries over between clicks of the same dialog.
            TextSearchDialog textSearchDialog = (TextSearchDialog)sender;
            TextSearchContext context = (TextSearchContext)textSearchDialog.SearchState;

            int rowIndex = context.RowIndex;
            // Both comparisons are ordinal, and ignoring case only changes letter case. Strings
            // are not compared by culture.
            StringComparison mode = textSearchDialog.IgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            textSearchDialog.StatusMessage = string.Empty;

            if (textSearchDialog.Direction == TextSearchDirection.Forward)
            {
                // After a hit, ContainCurrent is false, so the next forward search starts at the
                // row after the last match. After wrapping around, it is true, so row 0 itself is
                // checked too.
                if (context.ContainCurrent == false)
                {
                    rowIndex++;
                }

                while (rowIndex < TableEditFeeClass.DataRowCount)
                {
                    foreach (TormetoCell cell in context.Cells)
                    {
                        string cellString = TableEditFeeClass.GetFormatCellString(rowIndex, cell.Name);

                        // Matches when the search text occurs anywhere in the formatted display
                        // string of the cell. An empty search text matches at index 0, so the
                        // first row checked is a hit.
                        if (cellString.IndexOf(textSearchDialog.SearchText, mode) >= 0)
                        {
                            // Moves the input frame to the first column of the matching row.
                            // RowIndex and ContainCurrent are saved so the next click continues
                            // past it.
                            TableEditFeeClass.InputFrame = new Point(0, rowIndex);
                            context.RowIndex = rowIndex;
                            context.ContainCurrent = false;
                            return;
                        }
                    }
                    rowIndex++;
                }

                context.RowIndex = 0; //先頭行に戻す
                context.ContainCurrent = true;

                // For example, with 5 rows, RowIndex 2 and ContainCurrent false, rows 3 and 4 are
                // checked. With no match, RowIndex becomes 0 and ContainCurrent true, so the next
                // click checks rows 0 to 4.
                textSearchDialog.SetStandardStatusMessage();
            }
            else
            {
                if (context.ContainCurrent == false)
                {
                    // For a backward search, ContainCurrent false starts one row above the last
                    // match, mirroring the forward case.
                    rowIndex--;
                }

                while (0 <= rowIndex)
                {
                    foreach (TormetoCell cell in context.Cells)
                    {
                        string cellString = TableEditFeeClass.GetFormatCellString(rowIndex, cell.Name);

                        if (cellString.IndexOf(textSearchDialog.SearchText, mode) >= 0)
                        {
                            TableEditFeeClass.InputFrame = new Point(0, rowIndex);
                            context.RowIndex = rowIndex;
                            context.ContainCurrent = false;
                            return;
                        }
                    }
                    rowIndex--;
                }

                // Wraps to the last row for the next backward search. With zero rows this is -1,
                // and the loop above then checks nothing.
                context.RowIndex = TableEditFeeClass.DataRowCount - 1; //最終行に戻す
                context.ContainCurrent = true;
                textSearchDialog.SetStandardStatusMessage();
            }
        }

        #endregion

        #endregion
        #region デザイナ

        /// <summary>
        /// Created first in InitializeComponent and passed to CommandManager and
        /// ContextMenuEditFeeClass. Dispose releases them through it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip MenuBar;
        private System.Windows.Forms.ToolStripMenuItem FileMenu;
        private System.Windows.Forms.ToolStripMenuItem FileMenuItemRegist;
        private System.Windows.Forms.ToolStripSeparator FileMenuItemRegistSeparator;
        private System.Windows.Forms.ToolStripMenuItem FileMenuItemClose;
        private System.Windows.Forms.ToolStripMenuItem EditMenu;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemReload;
        private System.Windows.Forms.ToolStripSeparator EditMenuItemReloadSeparator;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemInsert;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemErase;
        private System.Windows.Forms.ToolStripSeparator EditMenuItemEraseSeparator;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemCut;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemCopy;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemPaste;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemQuickSearch;
        private System.Windows.Forms.ToolStripMenuItem HelpMenu;
        private System.Windows.Forms.ToolStripMenuItem HelpMenuItemContents;
        private System.Windows.Forms.ToolStripMenuItem HelpMenuItemSearch;
        private System.Windows.Forms.ToolStripMenuItem HelpMenuItemKeyWord;
        private System.Windows.Forms.ToolStrip ToolBar;
        private System.Windows.Forms.ToolStripButton ToolStripButtonClose;
        private System.Windows.Forms.ToolStripSeparator ToolStripButtonCloseSeparator;
        private System.Windows.Forms.ToolStripButton ToolStripButtonRegist;
        private System.Windows.Forms.ToolStripSeparator ToolStripButtonRegistSeparator;
        private System.Windows.Forms.ToolStripButton ToolStripButtonReload;
        private System.Windows.Forms.ToolStripSeparator ToolStripButtonReloadSeparator;
        private System.Windows.Forms.ToolStripButton ToolStripButtonInsert;
        private System.Windows.Forms.ToolStripButton ToolStripButtonErase;
        private System.Windows.Forms.ToolStripSeparator ToolStripButtonEraseSeparator;
        private System.Windows.Forms.ToolStripButton ToolStripButtonQuickSearch;
        private System.Windows.Forms.ToolStripSeparator ToolStripButtonQuickSearchSeparator;
        private System.Windows.Forms.ToolStripButton ToolStripButtonHelp;
        private System.Windows.Forms.StatusStrip StatusBar;
        /// <summary>
        /// Its text is cleared to a single space when a cell loses focus and after an erase.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel;
        private TormetoFunctionBar FunctionBar;
        private TormetoFunctionCommand FunctionCommandHelp;
        private TormetoFunctionCommand FunctionCommandReload;
        private TormetoFunctionCommand FunctionCommandInsert;
        private TormetoFunctionCommand FunctionCommandErase;
        private TormetoFunctionCommand FunctionCommandRegist;
        /// <summary>
        /// Shares F12 with FunctionCommandRegist on the function bar and is given ZOrder 1.
        /// </summary>
        private TormetoFunctionCommand FunctionCommandClose;
        /// <summary>
        /// Every menu item, toolbar button, function command and context menu item is linked to a
        /// TormetoCommandItem through SetCommandItem. Clicks arrive in CommandManager_Command, and
        /// enabled states are set in CommandManager_UpdateCommandUI.
        /// </summary>
        private TormetoCommandManager CommandManager;
        private TormetoCommandItem CommandItemRegist;
        private TormetoCommandItem CommandItemClose;
        private TormetoCommandItem CommandItemReload;
        private TormetoCommandItem CommandItemInsert;
        private TormetoCommandItem CommandItemErase;
        /// <summary>
        /// Cut, Copy and Paste have clipboard CommandItemType values and are created disabled in
        /// InitializeComponent. CommandManager_Command has no branch for them.
        /// </summary>
        private TormetoCommandItem CommandItemCut;
        private TormetoCommandItem CommandItemCopy;
        private TormetoCommandItem CommandItemPaste;
        private TormetoCommandItem CommandItemQuickSearch;
        private TormetoCommandItem CommandItemHelpContents;
        private TormetoCommandItem CommandItemHelpSearch;
        private TormetoCommandItem CommandItemHelpKeyWord;
        private TormetoPanel PanelEditFeeClass;
        /// <summary>
        /// The grid fills the panel, uses the input frame mode, keeps a trailing insert row
        /// (LastRowInsertMode) and shows ContextMenuEditFeeClass. Its five events (ValidatingCell,
        /// LostCellFocus, EnterInputRow, LeaveInputRow, DemandCellData) are wired to the handlers
        /// above.
        /// </summary>
        private TormetoTable TableEditFeeClass;
        private System.Windows.Forms.ContextMenuStrip ContextMenuEditFeeClass;
        private System.Windows.Forms.ToolStripMenuItem ContextMenuItemReload;
        private System.Windows.Forms.ToolStripSeparator ContextMenuItemReloadSeparator;
        private System.Windows.Forms.ToolStripMenuItem ContextMenuItemInsert;
        private System.Windows.Forms.ToolStripMenuItem ContextMenuItemErase;
        private System.Windows.Forms.ToolStripSeparator EditMenuItemQuickSearchSeparator;
        /// <summary>
        /// The Refer command is created disabled and has no branch in CommandManager_Command. F8 on
        /// the menu and the function bar is bound to it.
        /// </summary>
        private TormetoCommandItem CommandItemRefer;
        private TormetoFunctionCommand FunctionCommandRefer;
        private System.Windows.Forms.ToolStripSeparator EditMenuItemReferSeparator;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemRefer;

        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.MenuBar = new System.Windows.Forms.MenuStrip();
            this.FileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.FileMenuItemRegist = new System.Windows.Forms.ToolStripMenuItem();
            this.FileMenuItemRegistSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.FileMenuItemClose = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemReload = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemReloadSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.EditMenuItemQuickSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemQuickSearchSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.EditMenuItemInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemErase = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemEraseSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.EditMenuItemCut = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemReferSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.EditMenuItemRefer = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenuItemContents = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenuItemSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenuItemKeyWord = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolBar = new System.Windows.Forms.ToolStrip();
            this.ToolStripButtonClose = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonCloseSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButtonRegist = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonRegistSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButtonReload = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonReloadSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButtonInsert = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonErase = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonEraseSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButtonQuickSearch = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonQuickSearchSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButtonHelp = new System.Windows.Forms.ToolStripButton();
            this.StatusBar = new System.Windows.Forms.StatusStrip();
            this.StatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.FunctionBar = new TormetoFunctionBar();
            this.FunctionCommandHelp = new TormetoFunctionCommand();
            this.FunctionCommandReload = new TormetoFunctionCommand();
            this.FunctionCommandInsert = new TormetoFunctionCommand();
            this.FunctionCommandErase = new TormetoFunctionCommand();
            this.FunctionCommandRegist = new TormetoFunctionCommand();
            this.FunctionCommandClose = new TormetoFunctionCommand();
            this.FunctionCommandRefer = new TormetoFunctionCommand();
            this.CommandManager = new TormetoCommandManager(this.components);
            this.CommandItemRegist = new TormetoCommandItem();
            this.CommandItemClose = new TormetoCommandItem();
            this.CommandItemReload = new TormetoCommandItem();
            this.CommandItemQuickSearch = new TormetoCommandItem();
            this.CommandItemInsert = new TormetoCommandItem();
            this.CommandItemErase = new TormetoCommandItem();
            this.CommandItemCut = new TormetoCommandItem();
            this.CommandItemCopy = new TormetoCommandItem();
            this.CommandItemPaste = new TormetoCommandItem();
            this.CommandItemRefer = new TormetoCommandItem();
            this.CommandItemHelpContents = new TormetoCommandItem();
            this.CommandItemHelpSearch = new TormetoCommandItem();
            this.CommandItemHelpKeyWord = new TormetoCommandItem();
            this.ContextMenuItemReload = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemReloadSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuItemInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemErase = new System.Windows.Forms.ToolStripMenuItem();
            this.PanelEditFeeClass = new TormetoPanel();
            this.TableEditFeeClass = new TormetoTable();
            this.ContextMenuEditFeeClass = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuBar.SuspendLayout();
            this.ToolBar.SuspendLayout();
            this.StatusBar.SuspendLayout();
            this.PanelEditFeeClass.SuspendLayout();
            this.ContextMenuEditFeeClass.SuspendLayout();
            this.SuspendLayout();
            // 
            // MenuBar
            // 
            this.MenuBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenu,
            this.EditMenu,
            this.HelpMenu});
            this.MenuBar.Location = new System.Drawing.Point(0, 0);
            this.MenuBar.Name = "MenuBar";
            this.MenuBar.Size = new System.Drawing.Size(457, 26);
            this.MenuBar.TabIndex = 0;
            this.MenuBar.Text = "menuStrip1";
            // 
            // FileMenu
            // 
            this.CommandManager.SetCommandItem(this.FileMenu, null);
            this.FileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenuItemRegist,
            this.FileMenuItemRegistSeparator,
            this.FileMenuItemClose});
            this.FileMenu.Name = "FileMenu";
            this.FileMenu.Size = new System.Drawing.Size(85, 22);
            this.FileMenu.Text = "ファイル(&F)";
            // 
            // FileMenuItemRegist
            // 
            this.CommandManager.SetCommandItem(this.FileMenuItemRegist, this.CommandItemRegist);
            this.FileMenuItemRegist.Name = "FileMenuItemRegist";
            this.FileMenuItemRegist.ShortcutKeys = System.Windows.Forms.Keys.F12;
            this.FileMenuItemRegist.Size = new System.Drawing.Size(147, 22);
            this.FileMenuItemRegist.Text = "登録(&S)";
            // 
            // FileMenuItemRegistSeparator
            // 
            this.CommandManager.SetCommandItem(this.FileMenuItemRegistSeparator, null);
            this.FileMenuItemRegistSeparator.Name = "FileMenuItemRegistSeparator";
            this.FileMenuItemRegistSeparator.Size = new System.Drawing.Size(144, 6);
            // 
            // FileMenuItemClose
            // 
            this.CommandManager.SetCommandItem(this.FileMenuItemClose, this.CommandItemClose);
            this.FileMenuItemClose.Name = "FileMenuItemClose";
            this.FileMenuItemClose.Size = new System.Drawing.Size(147, 22);
            this.FileMenuItemClose.Text = "閉じる(&X)";
            // 
            // EditMenu
            // 
            this.CommandManager.SetCommandItem(this.EditMenu, null);
            this.EditMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.EditMenuItemReload,
            this.EditMenuItemReloadSeparator,
            this.EditMenuItemQuickSearch,
            this.EditMenuItemQuickSearchSeparator,
            this.EditMenuItemInsert,
            this.EditMenuItemErase,
            this.EditMenuItemEraseSeparator,
            this.EditMenuItemCut,
            this.EditMenuItemCopy,
            this.EditMenuItemPaste,
            this.EditMenuItemReferSeparator,
            this.EditMenuItemRefer});
            this.EditMenu.Name = "EditMenu";
            this.EditMenu.Size = new System.Drawing.Size(61, 22);
            this.EditMenu.Text = "編集(&E)";
            // 
            // EditMenuItemReload
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemReload, this.CommandItemReload);
            this.EditMenuItemReload.Name = "EditMenuItemReload";
            this.EditMenuItemReload.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.EditMenuItemReload.Size = new System.Drawing.Size(225, 22);
            this.EditMenuItemReload.Text = "最新の情報に更新(&R)";
            // 
            // EditMenuItemReloadSeparator
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemReloadSeparator, null);
            this.EditMenuItemReloadSeparator.Name = "EditMenuItemReloadSeparator";
            this.EditMenuItemReloadSeparator.Size = new System.Drawing.Size(222, 6);
            // 
            // EditMenuItemQuickSearch
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemQuickSearch, this.CommandItemQuickSearch);
            this.EditMenuItemQuickSearch.Name = "EditMenuItemQuickSearch";
            this.EditMenuItemQuickSearch.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F;
            this.EditMenuItemQuickSearch.Size = new System.Drawing.Size(225, 22);
            this.EditMenuItemQuickSearch.Text = "クイック検索(&Q)...";
            // 
            // EditMenuItemQuickSearchSeparator
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemQuickSearchSeparator, null);
            this.EditMenuItemQuickSearchSeparator.Name = "EditMenuItemQuickSearchSeparator";
            this.EditMenuItemQuickSearchSeparator.Size = new System.Drawing.Size(222, 6);
            // 
            // EditMenuItemInsert
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemInsert, this.CommandItemInsert);
            this.EditMenuItemInsert.Name = "EditMenuItemInsert";
            this.EditMenuItemInsert.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.EditMenuItemInsert.Size = new System.Drawing.Size(225, 22);
            this.EditMenuItemInsert.Text = "挿入(&I)";
            // 
            // EditMenuItemErase
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemErase, this.CommandItemErase);
            this.EditMenuItemErase.Name = "EditMenuItemErase";
            this.EditMenuItemErase.ShortcutKeys = System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F6;
            this.EditMenuItemErase.Size = new System.Drawing.Size(225, 22);
            this.EditMenuItemErase.Text = "削除(&D)";
            // 
            // EditMenuItemEraseSeparator
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemEraseSeparator, null);
            this.EditMenuItemEraseSeparator.Name = "EditMenuItemEraseSeparator";
            this.EditMenuItemEraseSeparator.Size = new System.Drawing.Size(222, 6);
            // 
            // EditMenuItemCut
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemCut, this.CommandItemCut);
            this.EditMenuItemCut.Enabled = false;
            this.EditMenuItemCut.Name = "EditMenuItemCut";
            this.EditMenuItemCut.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X;
            this.EditMenuItemCut.Size = new System.Drawing.Size(225, 22);
            this.EditMenuItemCut.Text = "切り取り(&T)";
            // 
            // EditMenuItemCopy
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemCopy, this.CommandItemCopy);
            this.EditMenuItemCopy.Enabled = false;
            this.EditMenuItemCopy.Name = "EditMenuItemCopy";
            this.EditMenuItemCopy.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C;
            this.EditMenuItemCopy.Size = new System.Drawing.Size(225, 22);
            this.EditMenuItemCopy.Text = "コピー(&C)";
            // 
            // EditMenuItemPaste
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemPaste, this.CommandItemPaste);
            this.EditMenuItemPaste.Enabled = false;
            this.EditMenuItemPaste.Name = "EditMenuItemPaste";
            this.EditMenuItemPaste.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V;
            this.EditMenuItemPaste.Size = new System.Drawing.Size(225, 22);
            this.EditMenuItemPaste.Text = "貼り付け(&P)";
            // 
            // EditMenuItemReferSeparator
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemReferSeparator, null);
            this.EditMenuItemReferSeparator.Name = "EditMenuItemReferSeparator";
            this.EditMenuItemReferSeparator.Size = new System.Drawing.Size(222, 6);
            // 
            // EditMenuItemRefer
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemRefer, this.CommandItemRefer);
            this.EditMenuItemRefer.Enabled = false;
            this.EditMenuItemRefer.Name = "EditMenuItemRefer";
            this.EditMenuItemRefer.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.EditMenuItemRefer.Size = new System.Drawing.Size(225, 22);
            this.EditMenuItemRefer.Text = "参照(&U)...";
            // 
            // HelpMenu
            // 
            this.CommandManager.SetCommandItem(this.HelpMenu, null);
            this.HelpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HelpMenuItemContents,
            this.HelpMenuItemSearch,
            this.HelpMenuItemKeyWord});
            this.HelpMenu.Name = "HelpMenu";
            this.HelpMenu.Size = new System.Drawing.Size(75, 22);
            this.HelpMenu.Text = "ヘルプ(&H)";
            // 
            // HelpMenuItemContents
            // 
            this.CommandManager.SetCommandItem(this.HelpMenuItemContents, this.CommandItemHelpContents);
            this.HelpMenuItemContents.Name = "HelpMenuItemContents";
            this.HelpMenuItemContents.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.HelpMenuItemContents.Size = new System.Drawing.Size(163, 22);
            this.HelpMenuItemContents.Text = "目次(&C)...";
            // 
            // HelpMenuItemSearch
            // 
            this.CommandManager.SetCommandItem(this.HelpMenuItemSearch, this.CommandItemHelpSearch);
            this.HelpMenuItemSearch.Name = "HelpMenuItemSearch";
            this.HelpMenuItemSearch.Size = new System.Drawing.Size(163, 22);
            this.HelpMenuItemSearch.Text = "検索(&S)...";
            // 
            // HelpMenuItemKeyWord
            // 
            this.CommandManager.SetCommandItem(this.HelpMenuItemKeyWord, this.CommandItemHelpKeyWord);
            this.HelpMenuItemKeyWord.Name = "HelpMenuItemKeyWord";
            this.HelpMenuItemKeyWord.Size = new System.Drawing.Size(163, 22);
            this.HelpMenuItemKeyWord.Text = "キーワード(&I)...";
            // 
            // ToolBar
            // 
            this.ToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripButtonClose,
            this.ToolStripButtonCloseSeparator,
            this.ToolStripButtonRegist,
            this.ToolStripButtonRegistSeparator,
            this.ToolStripButtonReload,
            this.ToolStripButtonReloadSeparator,
            this.ToolStripButtonInsert,
            this.ToolStripButtonErase,
            this.ToolStripButtonEraseSeparator,
            this.ToolStripButtonQuickSearch,
            this.ToolStripButtonQuickSearchSeparator,
            this.ToolStripButtonHelp});
            this.ToolBar.Location = new System.Drawing.Point(0, 26);
            this.ToolBar.Name = "ToolBar";
            this.ToolBar.Size = new System.Drawing.Size(457, 45);
            this.ToolBar.TabIndex = 1;
            this.ToolBar.Text = "toolStrip1";
            // 
            // ToolStripButtonClose
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonClose, this.CommandItemClose);
            this.ToolStripButtonClose.Image = Resources.File_閉じる;
            this.ToolStripButtonClose.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonClose.Name = "ToolStripButtonClose";
            this.ToolStripButtonClose.Size = new System.Drawing.Size(48, 42);
            this.ToolStripButtonClose.Text = "閉じる";
            this.ToolStripButtonClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripButtonCloseSeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonCloseSeparator, null);
            this.ToolStripButtonCloseSeparator.Name = "ToolStripButtonCloseSeparator";
            this.ToolStripButtonCloseSeparator.Size = new System.Drawing.Size(6, 45);
            // 
            // ToolStripButtonRegist
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonRegist, this.CommandItemRegist);
            this.ToolStripButtonRegist.Image = Resources.File_登録;
            this.ToolStripButtonRegist.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonRegist.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonRegist.Name = "ToolStripButtonRegist";
            this.ToolStripButtonRegist.Size = new System.Drawing.Size(36, 42);
            this.ToolStripButtonRegist.Text = "登録";
            this.ToolStripButtonRegist.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripButtonRegistSeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonRegistSeparator, null);
            this.ToolStripButtonRegistSeparator.Name = "ToolStripButtonRegistSeparator";
            this.ToolStripButtonRegistSeparator.Size = new System.Drawing.Size(6, 45);
            // 
            // ToolStripButtonReload
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonReload, this.CommandItemReload);
            this.ToolStripButtonReload.Image = Resources.Edit_最新;
            this.ToolStripButtonReload.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonReload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonReload.Name = "ToolStripButtonReload";
            this.ToolStripButtonReload.Size = new System.Drawing.Size(36, 42);
            this.ToolStripButtonReload.Text = "最新";
            this.ToolStripButtonReload.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripButtonReloadSeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonReloadSeparator, null);
            this.ToolStripButtonReloadSeparator.Name = "ToolStripButtonReloadSeparator";
            this.ToolStripButtonReloadSeparator.Size = new System.Drawing.Size(6, 45);
            // 
            // ToolStripButtonInsert
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonInsert, this.CommandItemInsert);
            this.ToolStripButtonInsert.Image = Resources.Edit_行挿入;
            this.ToolStripButtonInsert.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonInsert.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonInsert.Name = "ToolStripButtonInsert";
            this.ToolStripButtonInsert.Size = new System.Drawing.Size(36, 42);
            this.ToolStripButtonInsert.Text = "挿入";
            this.ToolStripButtonInsert.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripButtonErase
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonErase, this.CommandItemErase);
            this.ToolStripButtonErase.Image = Resources.File_削除;
            this.ToolStripButtonErase.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonErase.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonErase.Name = "ToolStripButtonErase";
            this.ToolStripButtonErase.Size = new System.Drawing.Size(36, 42);
            this.ToolStripButtonErase.Text = "削除";
            this.ToolStripButtonErase.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripButtonEraseSeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonEraseSeparator, null);
            this.ToolStripButtonEraseSeparator.Name = "ToolStripButtonEraseSeparator";
            this.ToolStripButtonEraseSeparator.Size = new System.Drawing.Size(6, 45);
            // 
            // ToolStripButtonQuickSearch
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonQuickSearch, this.CommandItemQuickSearch);
            this.ToolStripButtonQuickSearch.Image = Resources.Edit_検索;
            this.ToolStripButtonQuickSearch.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonQuickSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonQuickSearch.Name = "ToolStripButtonQuickSearch";
            this.ToolStripButtonQuickSearch.Size = new System.Drawing.Size(36, 42);
            this.ToolStripButtonQuickSearch.Text = "検索";
            this.ToolStripButtonQuickSearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripButtonQuickSearchSeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonQuickSearchSeparator, null);
            this.ToolStripButtonQuickSearchSeparator.Name = "ToolStripButtonQuickSearchSeparator";
            this.ToolStripButtonQuickSearchSeparator.Size = new System.Drawing.Size(6, 45);
            // 
            // ToolStripButtonHelp
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonHelp, this.CommandItemHelpContents);
            this.ToolStripButtonHelp.Image = Resources.Help_ヘルプ;
            this.ToolStripButtonHelp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonHelp.Name = "ToolStripButtonHelp";
            this.ToolStripButtonHelp.Size = new System.Drawing.Size(48, 42);
            this.ToolStripButtonHelp.Text = "ヘルプ";
            this.ToolStripButtonHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // StatusBar
            // 
            this.StatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabel});
            this.StatusBar.Location = new System.Drawing.Point(0, 343);
            this.StatusBar.Name = "StatusBar";
            this.StatusBar.Size = new System.Drawing.Size(457, 22);
            this.StatusBar.TabIndex = 2;
            this.StatusBar.Text = "statusStrip1";
            // 
            // StatusLabel
            // 
            this.CommandManager.SetCommandItem(this.StatusLabel, null);
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Commands.AddRange(new TormetoFunctionCommand[] {
            this.FunctionCommandHelp,
            this.FunctionCommandReload,
            this.FunctionCommandInsert,
            this.FunctionCommandErase,
            this.FunctionCommandRegist,
            this.FunctionCommandClose,
            this.FunctionCommandRefer});
            this.FunctionBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.FunctionBar.Location = new System.Drawing.Point(0, 319);
            this.FunctionBar.Name = "FunctionBar";
            this.FunctionBar.Size = new System.Drawing.Size(457, 24);
            this.FunctionBar.TabIndex = 3;
            this.FunctionBar.TabStop = false;
            // 
            // FunctionCommandHelp
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandHelp, this.CommandItemHelpContents);
            this.FunctionCommandHelp.Tag = null;
            this.FunctionCommandHelp.Text = "ﾍﾙﾌﾟ";
            // 
            // FunctionCommandReload
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandReload, this.CommandItemReload);
            this.FunctionCommandReload.FunctionKey = FunctionKey.F5;
            this.FunctionCommandReload.Tag = null;
            this.FunctionCommandReload.Text = "最新";
            // 
            // FunctionCommandInsert
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandInsert, this.CommandItemInsert);
            this.FunctionCommandInsert.FunctionKey = FunctionKey.F6;
            this.FunctionCommandInsert.Tag = null;
            this.FunctionCommandInsert.Text = "挿入";
            // 
            // FunctionCommandErase
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandErase, this.CommandItemErase);
            this.FunctionCommandErase.FunctionKey = FunctionKey.F6;
            this.FunctionCommandErase.ModifierKeys = FunctionModifierKeys.Shift;
            this.FunctionCommandErase.Tag = null;
            this.FunctionCommandErase.Text = "削除";
            // 
            // FunctionCommandRegist
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandRegist, this.CommandItemRegist);
            this.FunctionCommandRegist.FunctionKey = FunctionKey.F12;
            this.FunctionCommandRegist.Tag = null;
            this.FunctionCommandRegist.Text = "登録";
            // 
            // FunctionCommandClose
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandClose, this.CommandItemClose);
            this.FunctionCommandClose.FunctionKey = FunctionKey.F12;
            this.FunctionCommandClose.Tag = null;
            this.FunctionCommandClose.Text = "閉じる";
            this.FunctionCommandClose.ZOrder = 1;
            // 
            // FunctionCommandRefer
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandRefer, this.CommandItemRefer);
            this.FunctionCommandRefer.Enabled = false;
            this.FunctionCommandRefer.FunctionKey = FunctionKey.F8;
            this.FunctionCommandRefer.Tag = null;
            this.FunctionCommandRefer.Text = "参照";
            // 
            // CommandManager
            // 
            this.CommandManager.CommandItems.AddRange(new TormetoCommandItem[] {
            this.CommandItemRegist,
            this.CommandItemClose,
            this.CommandItemReload,
            this.CommandItemInsert,
            this.CommandItemErase,
            this.CommandItemCut,
            this.CommandItemCopy,
            this.CommandItemPaste,
            this.CommandItemQuickSearch,
            this.CommandItemHelpContents,
            this.CommandItemHelpSearch,
            this.CommandItemHelpKeyWord,
            this.CommandItemRefer});
            this.CommandManager.Parent = this;
            this.CommandManager.Command += new System.EventHandler<CommandItemEventArgs>(this.CommandManager_Command);
            this.CommandManager.UpdateCommandUI += new System.EventHandler<CommandItemEventArgs>(this.CommandManager_UpdateCommandUI);
            // 
            // CommandItemCut
            // 
            this.CommandItemCut.CommandItemType = CommandItemType.Cut;
            this.CommandItemCut.Enabled = false;
            // 
            // CommandItemCopy
            // 
            this.CommandItemCopy.CommandItemType = CommandItemType.Copy;
            this.CommandItemCopy.Enabled = false;
            // 
            // CommandItemPaste
            // 
            this.CommandItemPaste.CommandItemType = CommandItemType.Paste;
            this.CommandItemPaste.Enabled = false;
            // 
            // CommandItemRefer
            // 
            this.CommandItemRefer.CommandItemType = CommandItemType.Refer;
            this.CommandItemRefer.Enabled = false;
            // 
            // CommandItemHelpContents
            // 
            this.CommandItemHelpContents.CommandItemType = CommandItemType.HelpContents;
            // 
            // CommandItemHelpSearch
            // 
            this.CommandItemHelpSearch.CommandItemType = CommandItemType.HelpSearch;
            // 
            // CommandItemHelpKeyWord
            // 
            this.CommandItemHelpKeyWord.CommandItemType = CommandItemType.HelpKeyWord;
            // 
            // ContextMenuItemReload
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemReload, this.CommandItemReload);
            this.ContextMenuItemReload.Name = "ContextMenuItemReload";
            this.ContextMenuItemReload.Size = new System.Drawing.Size(190, 22);
            this.ContextMenuItemReload.Text = "最新の情報に更新(&R)";
            // 
            // ContextMenuItemReloadSeparator
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemReloadSeparator, null);
            this.ContextMenuItemReloadSeparator.Name = "ContextMenuItemReloadSeparator";
            this.ContextMenuItemReloadSeparator.Size = new System.Drawing.Size(187, 6);
            // 
            // ContextMenuItemInsert
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemInsert, this.CommandItemInsert);
            this.ContextMenuItemInsert.Name = "ContextMenuItemInsert";
            this.ContextMenuItemInsert.Size = new System.Drawing.Size(190, 22);
            this.ContextMenuItemInsert.Text = "挿入(&I)";
            // 
            // ContextMenuItemErase
            // 
            this.CommandManager.SetCommandItem(this.ContextMenuItemErase, this.CommandItemErase);
            this.ContextMenuItemErase.Name = "ContextMenuItemErase";
            this.ContextMenuItemErase.Size = new System.Drawing.Size(190, 22);
            this.ContextMenuItemErase.Text = "削除(&D)";
            // 
            // PanelEditFeeClass
            // 
            this.PanelEditFeeClass.Controls.Add(this.TableEditFeeClass);
            this.PanelEditFeeClass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelEditFeeClass.Location = new System.Drawing.Point(0, 71);
            this.PanelEditFeeClass.Name = "PanelEditFeeClass";
            this.PanelEditFeeClass.Size = new System.Drawing.Size(457, 248);
            this.PanelEditFeeClass.TabIndex = 4;
            // 
            // TableEditFeeClass
            // 
            this.TableEditFeeClass.BodyTextHeight = 3f;
            this.TableEditFeeClass.ContextMenu = null;
            this.TableEditFeeClass.ContextMenuStrip = this.ContextMenuEditFeeClass;
            this.TableEditFeeClass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableEditFeeClass.HeadContextMenu = null;
            this.TableEditFeeClass.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.TableEditFeeClass.InputFrameMode = true;
            this.TableEditFeeClass.LastRowInsertMode = true;
            this.TableEditFeeClass.Location = new System.Drawing.Point(12, 12);
            this.TableEditFeeClass.Name = "TableEditFeeClass";
            this.TableEditFeeClass.SelectedMultiArea = new System.Drawing.Rectangle[0];
            this.TableEditFeeClass.Size = new System.Drawing.Size(433, 224);
            this.TableEditFeeClass.TabIndex = 0;
            this.TableEditFeeClass.ValidatingCell += new CancelCellEventHandler(this.TableEditFeeClass_ValidatingCell);
            this.TableEditFeeClass.LostCellFocus += new CellEventHandler(this.TableEditFeeClass_LostCellFocus);
            this.TableEditFeeClass.EnterInputRow += new InputRowEventHandler(this.TableEditFeeClass_EnterInputRow);
            this.TableEditFeeClass.LeaveInputRow += new InputRowEventHandler(this.TableEditFeeClass_LeaveInputRow);
            this.TableEditFeeClass.DemandCellData += new DemandCellDataEventHandler(this.TableEditFeeClass_DemandCellData);
            // 
            // ContextMenuEditFeeClass
            // 
            this.ContextMenuEditFeeClass.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextMenuItemReload,
            this.ContextMenuItemReloadSeparator,
            this.ContextMenuItemInsert,
            this.ContextMenuItemErase});
            this.ContextMenuEditFeeClass.Name = "ContextMenuEditFeeClass";
            this.ContextMenuEditFeeClass.Size = new System.Drawing.Size(191, 76);
            // 
            // EditFeeClassDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(457, 365);
            this.Controls.Add(this.PanelEditFeeClass);
            this.Controls.Add(this.FunctionBar);
            this.Controls.Add(this.StatusBar);
            this.Controls.Add(this.ToolBar);
            this.Controls.Add(this.MenuBar);
            this.MainMenuStrip = this.MenuBar;
            this.MinimumSize = new System.Drawing.Size(465, 395);
            this.Name = "EditFeeClassDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "手数料区分の編集";
            this.MenuBar.ResumeLayout(false);
            this.MenuBar.PerformLayout();
            this.ToolBar.ResumeLayout(false);
            this.ToolBar.PerformLayout();
            this.StatusBar.ResumeLayout(false);
            this.StatusBar.PerformLayout();
            this.PanelEditFeeClass.ResumeLayout(false);
            this.ContextMenuEditFeeClass.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
