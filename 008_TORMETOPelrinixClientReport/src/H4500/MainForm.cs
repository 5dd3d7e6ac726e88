/*
 * Shows report rows in a grid where each record takes two text rows, lets the user tick which rows
 * to output and set a per-row count, and then passes the edited list to the base print, preview
 * and print-setting flow. InitializeMainView sets up the table and calls InitializeView, which
 * lays out header and body columns using widths from ReportController.KomokuColumnList. When
 * loading finishes, ViewCompleted sets DataRowCount, and the table then pulls each cell value
 * through ViewMain_DemandCellData, using the row index into ViewDocument.H4500Result. Edits flow
 * back into those same objects: CellValueChanged writes IsOutput, ValidatingCell writes
 * OutputCount, and UpdateRecord reads both from the grid again before printing.
 * ConditionCollection[0] is the shared state: its SelectedIndex, ChokusoDenpyo and
 * IsSendChokusosaki flags and its stored input direction decide which columns show, their header
 * labels and some cell values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.H4500
{
    /// <summary>
    /// Report form whose grid is MainTable; the ViewDocument and ReportController properties below
    /// hide the base members with the concrete types this form relies on.
    /// </summary>
    public class MainForm : PelrinixReportTableFormBase
    {
        /// <summary>
        /// Container for components; the constructor creates it if the designer code left it null,
        /// hands it to the controller, and Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Hides the base property and casts it to this report's ViewDocument type; a base value of
        /// another type makes the getter throw InvalidCastException.
        /// </summary>
        internal new ViewDocument ViewDocument
        {
            get { return (ViewDocument)base.ViewDocument; }
        }
        /// <summary>
        /// Hides the base property with the concrete controller type; the setter stores straight
        /// into the base property, so both views always refer to the same object.
        /// </summary>
        internal new ReportController ReportController
        {
            get { return (ReportController)base.ReportController; }
            set { base.ReportController = value; }
        }

        /// <summary>
        /// InitializeComponent must run first, so the inherited controls exist before the
        /// controller is built against this form.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            // Ensures the controller always receives a non-null container, even if the designer
            // code created none.
            if (components == null)
            {
                components = new System.ComponentModel.Container();
            }
            this.ReportController = new ReportController(this, components);
        }

        /// <summary>
        /// Order matters here: the row count is zeroed, columns are built, the table options are
        /// set and redrawn, the stored input direction is applied, and only then are the cell event
        /// handlers attached. As a result, no handler runs while the layout is still incomplete.
        /// </summary>
        protected override void InitializeMainView()
        {
            //初期化が完了する前に行が作られるのを防止する
            this.MainTable.DataRowCount = 0;
            // Builds every header and body column; the table options below are applied to the
            // finished layout.
            this.InitializeView();

            //表示頭部カラム固定数
            this.MainTable.FixBeginColumnCount = 1;

            //選択モードプロパティ、通常行選択
            this.MainTable.SelectRowMode = true;//行選択
            // Selection works on whole rows, not columns.
            this.MainTable.SelectColumnsMode = false;
            //入力枠表示
            this.MainTable.InputFrameMode = true;
            //複数選択
            this.MainTable.MultiSelectMode = false;
            //ウィンドウ分割禁止
            this.MainTable.SplitterEnabled = false;
            this.MainTable.AutoInputMode = true;
            //ヘッダーのコンテキストメニュー
            this.MainTable.HeadContextMenuStrip = this.ContextMenuStripHeader;
            // Redraws with the options above before the input direction and event handlers are set
            // up.
            this.MainTable.UpdateView();
            //テーブルの初期化
            this.InitializeInputDirection((InputDirection)ReportController.ConditionCollection[0].InputDirection);
            // イベントの追加
            this.MainTable.ClickCell += new CellEventHandler(this.MainTable_ClickCell);
            // Rejects an empty or non-positive output count and stores an accepted count into the
            // matching result row.
            this.MainTable.ValidatingCell += new CancelCellEventHandler(this.MainTable_ValidatingCell);
            // Writes IsOutput ticks into the data as soon as they change, so the ticked/total
            // counter updates right away.
            this.MainTable.CellValueChanged += new EditingCellEventHandler(this.MainTable_CellValueChanged);
            // The handler attached here is empty.
            this.MainTable.ValidatedCell += new CellEventHandler(this.MainTable_ValidatedCell);
            //一セル目のクリックでフォーカスを当てない
            this.MainTable.EnterFirstCellFocus += new EventHandler<HandleCellEventArgs>(this.MainTable_EnterFirstCellFocus);
        }

        /// <summary>
        /// Only Vertical and Horizontal are handled; any other stored value leaves the table's
        /// input direction unchanged. Each branch also calls the matching cursor-move override,
        /// which stores the direction back into ConditionCollection[0].
        /// </summary>
        private void InitializeInputDirection(InputDirection inputDirection)
        {
            if (inputDirection == InputDirection.Vertical)
            {
                this.MainTable.InputDirection = InputDirection.Vertical;
                OnCursorMoveStateV();
            }
            else if (inputDirection == InputDirection.Horizontal)
            {
                this.MainTable.InputDirection = InputDirection.Horizontal;
                OnCursorMoveStateH();
            }
        }

        /// <summary>
        /// Lays out two text rows per record. The first column, KoteiColumn, packs four sub-cells
        /// side by side, with each X offset equal to the sum of the widths before it. For widths
        /// 20, 30, 60 and 50, the cells start at X 0, 20, 50 and 110. The other columns stack two
        /// cells at Y 0 and Y 1. Cell names here must match the names handled in
        /// ViewMain_DemandCellData and in the resize and width handlers.
        /// </summary>
        protected override void InitializeView()
        {
            base.InitializeView();

            TormetoColumn column;
            TormetoCell cell;

            // Each width stays 0 when no KomokuColumnList item has the matching Name; the
            // dependent sub-cells then get zero width and share an X offset.
            float isOutputWidth = 0f;
            float outputCountWidth = 0f;
            float juchuUriagebiWidth = 0f;
            float juchuDenpyoNoWidth = 0f;
            float tekiyomeiWidth = 0f;

            // Matched by Name, not ColumnName; if two items share a Name, the later one wins.
            foreach (KomokuItem item in ReportController.KomokuColumnList)
            {
                if (item.Name == "IsOutput")
                {
                    isOutputWidth = item.ColumnWidth;
                }
                else if (item.Name == "OutputCount")
                {
                    outputCountWidth = item.ColumnWidth;
                }
                else if (item.Name == "JuchuUriagebi")
                {
                    juchuUriagebiWidth = item.ColumnWidth;
                }
                else if (item.Name == "JuchuDenpyoNo")
                {
                    juchuDenpyoNoWidth = item.ColumnWidth;
                }
                else if (item.Name == "Tekiyomei")
                {
                    tekiyomeiWidth = item.ColumnWidth;
                }
            }

            // Two text rows per header; the split cells below use Y 0 for the upper row and Y 1
            // for the lower row.
            this.MainTable.HeadTextHeight = 2;

            //ヘッダー固定部
            //固定1列目
            column = new TormetoColumn("KoteiColumn");
            cell = this.CreateCellFixText("IsOutput", "出力");
            cell.TextLocation = new PointF(0, 0);
            cell.TextWidth = isOutputWidth;
            column.Cells.Add(cell);
            cell = this.CreateCellFixText("OutputCount", "枚数");
            // Starts right after the IsOutput cell: X = isOutputWidth.
            cell.TextLocation = new PointF(isOutputWidth, 0);
            cell.TextWidth = outputCountWidth;
            column.Cells.Add(cell);
            cell = this.CreateCellFixText("JuchuUriagebi", "売上日");
            // X is the sum of the two widths before it; with 20 and 30 this cell starts at 50.
            cell.TextLocation = new PointF(isOutputWidth + outputCountWidth, 0);
            cell.TextWidth = juchuUriagebiWidth;
            column.Cells.Add(cell);
            cell = this.CreateCellFixText("JuchuDenpyoNo", "伝票No");
            cell.TextLocation = new PointF(isOutputWidth + outputCountWidth + juchuUriagebiWidth, 0);
            cell.TextWidth = juchuDenpyoNoWidth;
            column.Cells.Add(cell);
            // This is head column 0. Its cell order (IsOutput, OutputCount, JuchuUriagebi,
            // JuchuDenpyoNo) is relied on by index later: Cells[0] to [3] are locked against
            // resizing, and Cells[2] and [3] get new labels in UpdateViewTitleName.
            this.MainTable.HeadColumns.Add(column);
            //固定2列目
            column = new TormetoColumn("ColAtesakiSyubetsu");
            // No TextLocation or TextHeight is set on this cell, unlike the stacked pairs in the
            // following columns.
            cell = new TormetoCell("宛先種別", CellType.FixText);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            column.Cells.Add(cell);
            this.MainTable.HeadColumns.Add(column);
            //固定3列目
            column = new TormetoColumn("ColAtesakiCode");
            cell = new TormetoCell("宛先コード", CellType.FixText);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            column.Cells.Add(cell);
            this.MainTable.HeadColumns.Add(column);
            //固定4列目
            column = new TormetoColumn("ColAtesakiMei");
            // This is head column 3, with two stacked label cells at Y 0 and Y 1;
            // UpdateViewTitleName overwrites both by position.
            cell = new TormetoCell("宛先名１", CellType.FixText);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Right | CellBorderSide.Top | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1;
            column.Cells.Add(cell);
            cell = new TormetoCell("宛先名２", CellType.FixText);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Right | CellBorderSide.Top | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;
            column.Cells.Add(cell);
            this.MainTable.HeadColumns.Add(column);
            //固定6列目
            column = new TormetoColumn("ColTekiyomei");
            // The upper label spans the column. The lower row is split into two halves that stay
            // in step with the column width in the resize and restore-width handlers.
            cell = new TormetoCell("摘要名", CellType.FixText);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Right | CellBorderSide.Top | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1;
            column.Cells.Add(cell);
            cell = new TormetoCell("税抜合計", CellType.FixText);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Right | CellBorderSide.Top | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 1);
            // Half of the width saved for the item named Tekiyomei; with 120, this cell is 60 wide
            // at X 0.
            cell.TextWidth = tekiyomeiWidth * 0.5f;
            cell.TextHeight = 1;
            column.Cells.Add(cell);
            cell = new TormetoCell("税込合計", CellType.FixText);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Right | CellBorderSide.Top | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            // The right half starts where the left half ends; with 120, it sits at X 60 and is 60
            // wide.
            cell.TextLocation = new PointF(tekiyomeiWidth * 0.5f, 1);
            cell.TextHeight = 1;
            cell.TextWidth = tekiyomeiWidth * 0.5f;
            column.Cells.Add(cell);
            this.MainTable.HeadColumns.Add(column);
            //固定8列目
            column = new TormetoColumn("ColSenpoTantousyaMei");
            cell = new TormetoCell("先方担当者名", CellType.FixText);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Right | CellBorderSide.Top | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1;
            column.Cells.Add(cell);
            cell = new TormetoCell("敬称", CellType.FixText);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Right | CellBorderSide.Top | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;
            column.Cells.Add(cell);
            this.MainTable.HeadColumns.Add(column);
            //固定9列目
            column = new TormetoColumn("ColTel");
            cell = new TormetoCell("電話番号", CellType.FixText);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Right | CellBorderSide.Top | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1;
            column.Cells.Add(cell);
            cell = new TormetoCell("FAX", CellType.FixText);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Right | CellBorderSide.Top | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;
            column.Cells.Add(cell);
            this.MainTable.HeadColumns.Add(column);
            //固定10列目
            column = new TormetoColumn("ColYubinBango");
            cell = new TormetoCell("郵便番号", CellType.FixText);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            column.Cells.Add(cell);
            this.MainTable.HeadColumns.Add(column);
            //固定11列目
            column = new TormetoColumn("ColJyusyo1");
            cell = new TormetoCell("住所１", CellType.FixText);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Right | CellBorderSide.Top | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1;
            column.Cells.Add(cell);
            cell = new TormetoCell("住所２", CellType.FixText);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Right | CellBorderSide.Top | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;
            column.Cells.Add(cell);
            this.MainTable.HeadColumns.Add(column);

            // Called once every head column has been added; the body columns get the same call
            // further down.
            this.SetUserResize(this.MainTable.HeadColumns);


            // Body rows also use two text rows, matching the header layout cell for cell.
            this.MainTable.BodyTextHeight = 2;
            //明細固定部
            //固定1列目
            column = new TormetoColumn("KoteiColumn");
            // The tick cell is editable and a tab stop. Its value comes from and goes back to
            // BEH4500.IsOutput through DemandCellData and CellValueChanged.
            cell = new TormetoCell("IsOutput", CellType.Enum);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Right | CellBorderSide.Top | CellBorderSide.Bottom;
            cell.CellStyle.BorderColor = SystemColors.Window;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 0);
            cell.TextWidth = isOutputWidth;
            cell.EditMode = true;
            cell.Enabled = true;
            cell.TabStop = true;
            column.Cells.Add(cell);
            // A placeholder in the upper row above the count. Clicking it moves focus to
            // OutputCount in the same row (see MainTable_ClickCell). The resize handlers widen
            // OutputCount, not this cell.
            cell = CreateCellText("BlankOutputCount", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom;
            cell.TextLocation = new PointF(isOutputWidth, 0);
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom;
            cell.TextHeight = 1;
            cell.TextWidth = outputCountWidth;
            column.Cells.Add(cell);
            // Numeric entry from 1 to 999, at most 3 digits, no thousands separator;
            // MainTable_ValidatingCell also rejects empty or non-positive input.
            cell = new TormetoCell("OutputCount", CellType.Numeric);
            cell.MaxLimit = 999;
            cell.MinLimit = 1;
            cell.LimitLength = 3;
            cell.FormatComma = false;
            cell.CellStyle.Alignment = StringAlignment.Far;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom;
            cell.CellStyle.BorderColor = SystemColors.Window;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(isOutputWidth, 1);
            cell.TextHeight = 1;
            cell.TextWidth = outputCountWidth;
            cell.EditMode = true;
            cell.Enabled = true;
            cell.TabStop = true;
            column.Cells.Add(cell);
            // The date and number values sit in the lower row, under empty upper-row cells, at the
            // same cumulative X offsets as the header.
            cell = CreateCellText("BlankJuchuUriagebi", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(isOutputWidth + outputCountWidth, 0);
            cell.TextWidth = juchuUriagebiWidth;
            cell.TextHeight = 1;
            column.Cells.Add(cell);
            cell = CreateCellText("JuchuUriagebi", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(isOutputWidth + outputCountWidth, 1);
            cell.TextWidth = juchuUriagebiWidth;
            cell.TextHeight = 1;
            column.Cells.Add(cell);
            // Both the placeholder and the value are right-aligned, matching the alignment of the
            // number shown below it.
            cell = CreateCellText("BlankJuchuDenpyoNo", StringAlignment.Far);
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(isOutputWidth + outputCountWidth + juchuUriagebiWidth, 0);
            cell.TextWidth = juchuDenpyoNoWidth;
            cell.TextHeight = 1;
            column.Cells.Add(cell);
            cell = CreateCellText("JuchuDenpyoNo", StringAlignment.Far);
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(isOutputWidth + outputCountWidth + juchuUriagebiWidth, 1);
            cell.TextWidth = juchuDenpyoNoWidth;
            cell.TextHeight = 1;
            column.Cells.Add(cell);
            // Uses the same name as the header column, so the resize handler and SetColWidths can
            // look up both by "KoteiColumn".
            this.MainTable.BodyColumns.Add(column);
            //固定2列目
            column = new TormetoColumn("ColAtesakiSyubetsu");
            // The value sits in the lower row under an empty upper cell; SetColWidths can set this
            // column's width to 0 to hide it.
            cell = this.CreateCellText("BlankAtesakiSyubetsu", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom;
            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1;
            column.Cells.Add(cell);
            cell = this.CreateCellText("AtesakiSyubetsu", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom;
            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;
            column.Cells.Add(cell);
            this.MainTable.BodyColumns.Add(column);
            //固定3列目
            column = new TormetoColumn("ColAtesakiCode");
            cell = this.CreateCellText("BlankAtesakiCode", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom;
            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1;
            column.Cells.Add(cell);
            cell = this.CreateCellText("AtesakiCode", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom;
            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;
            column.Cells.Add(cell);
            this.MainTable.BodyColumns.Add(column);
            //固定4列目
            column = new TormetoColumn("ColAtesakiMei");
            // The two name rows are filled from the TokuisakiMei1 and TokuisakiMei2 fields in
            // DemandCellData, whatever the destination settings are.
            cell = this.CreateCellText("AtesakiMei1", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Right | CellBorderSide.Top | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1;
            column.Cells.Add(cell);
            cell = this.CreateCellText("AtesakiMei2", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Right | CellBorderSide.Top | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;
            column.Cells.Add(cell);
            this.MainTable.BodyColumns.Add(column);
            //固定6列目
            column = new TormetoColumn("ColTekiyomei");
            // The cell name here is TekiyoMei, which DemandCellData matches; the width item uses
            // the different Name "Tekiyomei".
            cell = this.CreateCellText("TekiyoMei", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Right | CellBorderSide.Top | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1;
            column.Cells.Add(cell);
            // The two money cells split the lower row in half, mirroring the header cells and
            // using the same width arithmetic.
            cell = this.CreateCellText("ZeinukiGokei", StringAlignment.Far);
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Right | CellBorderSide.Top | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;
            cell.TextWidth = tekiyomeiWidth * 0.5f;
            column.Cells.Add(cell);
            cell = this.CreateCellText("ZeikomiGokei", StringAlignment.Far);
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Right | CellBorderSide.Top | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(tekiyomeiWidth * 0.5f, 1);
            cell.TextHeight = 1;
            cell.TextWidth = tekiyomeiWidth * 0.5f;
            column.Cells.Add(cell);
            this.MainTable.BodyColumns.Add(column);
            //固定8列目
            column = new TormetoColumn("ColSenpoTantousyaMei");
            cell = this.CreateCellText("SenpoTantousyaMei", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Right | CellBorderSide.Top | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1;
            column.Cells.Add(cell);
            cell = this.CreateCellText("Keisyo", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Right | CellBorderSide.Top | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;
            column.Cells.Add(cell);
            this.MainTable.BodyColumns.Add(column);
            //固定9列目
            column = new TormetoColumn("ColTel");
            cell = this.CreateCellText("Tel", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Right | CellBorderSide.Top | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1;
            column.Cells.Add(cell);
            cell = this.CreateCellText("Fax", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Right | CellBorderSide.Top | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;
            column.Cells.Add(cell);
            this.MainTable.BodyColumns.Add(column);
            //固定10列目
            column = new TormetoColumn("ColYubinBango");
            // Placeholder above the postal-code value, the same pattern as the other single-value
            // columns.
            cell = this.CreateCellText("BlankYubinBango", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom;
            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1;
            column.Cells.Add(cell);
            cell = this.CreateCellText("YubinBango", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom;
            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;
            column.Cells.Add(cell);
            this.MainTable.BodyColumns.Add(column);
            //固定11列目
            column = new TormetoColumn("ColJyusyo1");
            // Address lines are stacked in the upper and lower rows without placeholders.
            cell = this.CreateCellText("Jyusyo1", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Right | CellBorderSide.Top | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1;
            column.Cells.Add(cell);
            cell = this.CreateCellText("Jyusyo2", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Right | CellBorderSide.Top | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;
            column.Cells.Add(cell);
            this.MainTable.BodyColumns.Add(column);

            // The body columns get the same user-resize setup as the header columns.
            this.SetUserResize(this.MainTable.BodyColumns);

            // 先頭列のリサイズ禁止
            this.MainTable.HeadColumns[0].AllowUserResize = false;
            // By add order, head cells 0 to 3 are IsOutput, OutputCount, JuchuUriagebi and
            // JuchuDenpyoNo; their widths change only through the KoteiColumn resize paths in
            // ViewMain_ColumnUserResized.
            this.MainTable.HeadColumns[0].Cells[0].AllowUserResize = false;
            this.MainTable.HeadColumns[0].Cells[1].AllowUserResize = false;
            this.MainTable.HeadColumns[0].Cells[2].AllowUserResize = false;
            this.MainTable.HeadColumns[0].Cells[3].AllowUserResize = false;

            // 税抜・税込列のリサイズ禁止
            this.MainTable.HeadColumns["ColTekiyomei"].Cells["税抜合計"].AllowUserResize = false;
            // Applies all the column and cell changes made above to the table.
            MainTable.UpdateTable();
        }

        /// <summary>
        /// Updates the counter to ticked/total; for example, 3 of 10 rows ticked shows "3/10件". It
        /// does nothing when there is no document or no rows, so the previous counter text stays.
        /// </summary>
        private void UpdateMeisaisu()
        {
            if (this.ViewDocument != null && this.ViewDocument.H4500Result.Count() > 0)
            {
                // Counts the rows whose IsOutput is true by building a filtered list and taking
                // its size.
                int okCheckedCount = (this.ViewDocument.H4500Result.FindAll(delegate(BEH4500 target)
                {
                    return target.IsOutput;
                })).Count();

                RecordCount.Text = string.Format("{0}/{1}件", okCheckedCount, this.ViewDocument.H4500Result.Count());
                // Repaints the status bar at once, so the new count shows even while other work is
                // still running.
                StatusBar.Update();
            }
        }

        /// <summary>
        /// Resets the grid to the current result list. Clearing the rows and zeroing DataRowCount
        /// drops cached rows; setting the count again makes the table request the cells through
        /// ViewMain_DemandCellData. It then scrolls to the first row and redraws.
        /// </summary>
        private void UpdateViewData()
        {
            this.MainTable.Rows.Clear();
            this.MainTable.DataRowCount = 0;

            this.TreeViewSelectedNode = PelrinixInquiryTable.TreeView.SelectedNode;

            // One grid row per BEH4500; the grid row index is used directly as the list index in
            // every handler.
            this.MainTable.DataRowCount = this.ViewDocument.H4500Result.Count;

            this.UpdateMeisaisu();

            this.MainTable.ScrollVertical(false, ScrollChangeType.First);
            this.MainTable.UpdateView();
        }

        /// <summary>
        /// Picks header labels from the current condition's SelectedIndex. Indexes 0 and 1 share
        /// the address-label logic and differ only in the date and number labels; 2 and 3 use fixed
        /// labels. Any other index leaves all three strings empty, and they are still written to
        /// the headers.
        /// </summary>
        private void UpdateViewTitleName()
        {
            string anotherCodeName = "";
            string anotherMei1Name = "";
            string anotherMei2Name = "";
            switch (this.ReportController.CurrentCondition.SelectedIndex)
            {
                case 0:	// プレビュー
                case 1:	// 印刷
                    // 直送伝票を出力する場合で直送先を直送出力先にした場合
                    if (this.ReportController.ConditionCollection[0].ChokusoDenpyo == BEH4500.ChokusoDenpyoType.ChokusosakiDenpyo && this.ReportController.CurrentCondition.IsSendChokusosaki)
                    {
                        // Used when ConditionCollection[0].ChokusoDenpyo is ChokusosakiDenpyo and
                        // the current condition's IsSendChokusosaki is true.
                        anotherCodeName = "宛先コード";
                        anotherMei1Name = "宛先名１";
                        anotherMei2Name = "宛先名２";
                    }
                    else if (this.ReportController.ConditionCollection[0].ChokusoDenpyo == BEH4500.ChokusoDenpyoType.ChokusoDenpyo && this.ReportController.CurrentCondition.IsSendChokusosaki)
                    {
                        // Same test with ChokusoDenpyo instead; both branches read ChokusoDenpyo
                        // from ConditionCollection[0] and IsSendChokusosaki from CurrentCondition.
                        anotherCodeName = "直送先コード";
                        anotherMei1Name = "直送先名１";
                        anotherMei2Name = "直送先名２";
                    }
                    else
                    {
                        // Any other combination, including IsSendChokusosaki being false, uses
                        // these labels.
                        anotherCodeName = "得意先コード";
                        anotherMei1Name = "得意先名１";
                        anotherMei2Name = "得意先名２";
                    }
                    // Writes to cells 2 and 3 of the first head column of
                    // PelrinixInquiryTable.ViewMain. In the layout InitializeView builds on
                    // MainTable, those positions hold the JuchuUriagebi and JuchuDenpyoNo header
                    // cells.
                    if (this.ReportController.CurrentCondition.SelectedIndex == 0)
                    {
                        //売上
                        this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells[2].CellStyle.FixText = "売上日";
                        this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells[3].CellStyle.FixText = "伝票No";
                    }
                    else
                    {
                        //受注
                        this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells[2].CellStyle.FixText = "受注日";
                        this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells[3].CellStyle.FixText = "受注No";
                    }
                    break;
                // Index 2 always uses the first label set, whatever the destination flags are.
                case 2:	// 宛名シール
                    // 得意先
                    anotherCodeName = "得意先コード";
                    anotherMei1Name = "得意先名１";
                    anotherMei2Name = "得意先名２";
                    break;
                // Index 3 always uses the second label set.
                case 3:	// 直送先選択リストシール
                    // 直送先
                    anotherCodeName = "直送先コード";
                    anotherMei1Name = "直送先名１";
                    anotherMei2Name = "直送先名２";
                    break;
            }
            // Head columns 2 and 3 are addressed by position; in InitializeView's add order they
            // are ColAtesakiCode and ColAtesakiMei.
            this.PelrinixInquiryTable.ViewMain.HeadColumns[2].Cells[0].CellStyle.FixText = anotherCodeName;
            this.PelrinixInquiryTable.ViewMain.HeadColumns[3].Cells[0].CellStyle.FixText = anotherMei1Name;
            this.PelrinixInquiryTable.ViewMain.HeadColumns[3].Cells[1].CellStyle.FixText = anotherMei2Name;
        }

        /// <summary>
        /// Empty override: this form has no form items to seed from the condition.
        /// </summary>
        protected override void InitializeFormItemValues()
        {

        }

        /// <summary>
        /// Empty override: this form has no form items to read back into the condition.
        /// </summary>
        protected override void RetrieveFormItemValues()
        {

        }

        // 抽出条件表示時の処理
        public override void ShowCondition()
        {
            // 編集中の場合は入力内容を確定
            MainTable.ValidateInputRow();

            // The base condition screen runs first, so the labels set next reflect whatever
            // condition it leaves behind.
            base.ShowCondition();
            this.UpdateViewTitleName();
        }

        /// <summary>
        /// Row-count refreshes requested by the base form go through the same ticked/total counter.
        /// </summary>
        protected override void UpdateRowCount()
        {
            this.UpdateMeisaisu();
        }

        /// <summary>
        /// Clears the status text and counter and hides the progress bar in every case. Only a
        /// BusinessEntityResult&lt;List&lt;BEH4500&gt;&gt; is passed on to ShowBusinessError; null
        /// or any other type returns after the clearing.
        /// </summary>
        protected override void DisplayConstraintError(object obj)
        {
            StatusMessage.Text = string.Empty;
            RecordCount.Text = string.Empty;
            this.ProgressBarVisible = false;
            BusinessEntityResult<List<BEH4500>> busResult = obj as BusinessEntityResult<List<BEH4500>>;
            if (busResult == null)
            {
                return;
            }
            base.ShowBusinessError(busResult);
        }

        /// <summary>
        /// Applies the saved widths. Items whose ColumnName names a head column set that column's
        /// width directly. The other four items are matched by Name as sub-cells of KoteiColumn,
        /// and their widths are added up to give KoteiColumn's width. With SelectedIndex above 1,
        /// the date and number items are skipped, so widths 20, 30, 60 and 50 give 160 for indexes
        /// 0 and 1 but 50 for higher ones.
        /// </summary>
        protected override void SetColWidths()
        {
            float fixedColWidth = 0;
            foreach (KomokuItem item in this.ReportController.KomokuColumnList)
            {
                // This branch is tested first, so an item whose ColumnName matches a head column
                // never adds to the fixed-column total.
                if (MainTable.HeadColumns[item.ColumnName] != null)
                {
                    MainTable.HeadColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    MainTable.BodyColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                }
                else if (item.Name.Equals("IsOutput"))
                {
                    fixedColWidth += item.ColumnWidth;
                    MainTable.HeadColumns[0].Cells["IsOutput"].TextWidth = item.ColumnWidth;
                    MainTable.BodyColumns[0].Cells["IsOutput"].TextWidth = item.ColumnWidth;
                }
                else if (item.Name.Equals("OutputCount"))
                {
                    fixedColWidth += item.ColumnWidth;
                    MainTable.HeadColumns[0].Cells["OutputCount"].TextWidth = item.ColumnWidth;
                    MainTable.BodyColumns[0].Cells["OutputCount"].TextWidth = item.ColumnWidth;
                }
                else if (item.Name.Equals("JuchuUriagebi")
                    && this.ReportController.ConditionCollection[0].SelectedIndex <= 1)
                {
                    fixedColWidth += item.ColumnWidth;
                    MainTable.HeadColumns[0].Cells["JuchuUriagebi"].TextWidth = item.ColumnWidth;
                    MainTable.BodyColumns[0].Cells["JuchuUriagebi"].TextWidth = item.ColumnWidth;
                }
                else if (item.Name.Equals("JuchuDenpyoNo")
                    && this.ReportController.ConditionCollection[0].SelectedIndex <= 1)
                {
                    fixedColWidth += item.ColumnWidth;
                    MainTable.HeadColumns[0].Cells["JuchuDenpyoNo"].TextWidth = item.ColumnWidth;
                    MainTable.BodyColumns[0].Cells["JuchuDenpyoNo"].TextWidth = item.ColumnWidth;
                }
            }
            // The packed first column is exactly as wide as its counted sub-cells.
            MainTable.HeadColumns["KoteiColumn"].TextWidth = fixedColWidth;
            MainTable.BodyColumns["KoteiColumn"].TextWidth = fixedColWidth;

            // シール印出力の場合は、非表示とする
            if (this.ReportController.ConditionCollection[0].SelectedIndex > 1)
            {
                // A width of 0 hides a column; both the header and body must change together so
                // they stay aligned.
                PelrinixInquiryTable.ViewMain.HeadColumns["ColAtesakiSyubetsu"].TextWidth = 0f;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColAtesakiSyubetsu"].TextWidth = 0f;
                PelrinixInquiryTable.ViewMain.HeadColumns["ColTekiyomei"].TextWidth = 0f;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColTekiyomei"].TextWidth = 0f;
            }
            // 伝票出力で宛先コードを得意先に設定した場合は、非表示とする
            else if (!(this.ReportController.ConditionCollection[0].ChokusoDenpyo == BEH4500.ChokusoDenpyoType.ChokusosakiDenpyo
                        && this.ReportController.ConditionCollection[0].IsSendChokusosaki))
            {
                // Reached only when SelectedIndex is 0 or 1. The type column stays visible only
                // when ChokusoDenpyo is ChokusosakiDenpyo and IsSendChokusosaki is true; otherwise
                // it gets width 0.
                PelrinixInquiryTable.ViewMain.HeadColumns["ColAtesakiSyubetsu"].TextWidth = 0f;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColAtesakiSyubetsu"].TextWidth = 0f;
            }

            // Removes the footer rows.
            this.MainTable.FootTextHeight = 0;

        }

        /// <summary>
        /// Copies the current head-column widths back into KomokuColumnList. Zero widths are
        /// skipped, so columns hidden by SetColWidths keep their last saved width. Sub-cells of
        /// KoteiColumn are not matched here, because they are not head columns by ColumnName.
        /// </summary>
        protected override void PutColWidths()
        {
            foreach (KomokuItem item in this.ReportController.KomokuColumnList)
            {
                if (MainTable.HeadColumns[item.ColumnName] != null
                    && MainTable.HeadColumns[item.ColumnName].TextWidth != 0)
                {
                    item.ColumnWidth = MainTable.HeadColumns[item.ColumnName].TextWidth;
                }
            }
        }

        /// <summary>
        /// The flag is set before base.OnShown, so the base show logic sees it.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            this.ReportController.CurrentCondition.LoadOnInit = true;
            base.OnShown(e);
        }

        // メニュー操作、ツールバーボタン操作による絞込み条件画面起動
        protected override void OnEditCondition()
        {
            // 編集中の場合は入力内容を確定
            MainTable.ValidateInputRow();

            // The pending edit is committed above before the base condition screen opens.
            base.OnEditCondition();
        }


        /// <summary>
        /// Runs when loading ends. Callbacks for any document other than the current one are
        /// ignored. An empty result shows a message and marks the main form unused; otherwise the
        /// grid is filled.
        /// </summary>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            if (viewDocument != this.ViewDocument) return;
            // Because of the reference check above, this is the form's current document whenever
            // that document is not null.
            ViewDocument viewDoc = viewDocument as ViewDocument;

            // Loading is over, so the progress bar is hidden in every path below.
            base.ProgressBarVisible = false;

            // スルー印刷の場合、ステータスバー上にメッセージ表示
            StatusMessage.Text = (this.ViewDocument.Canceled ? "" : "");

            // 中止ならばそのまま戻る
            if (viewDoc.Canceled)
                return;

            // With no rows, a message box appears, and UseMainForm is set to false instead of
            // filling the grid.
            if (viewDoc.H4500Result.Count == 0)
            {
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", ((PelrinixOutputControllerBase)ReportController).Caption);
                this.ReportController.UseMainForm = false;
            }
            else
            {
                //ここでTabStopをTrueにしないと次回MainViewの表示に影響がでます。
                this.MainTable.TabStop = true;
                // Marks the form as in use before filling the grid.
                this.ReportController.UseMainForm = true;
                // Sets the row count and the counter from the loaded result.
                this.UpdateViewData();
            }
        }


        /// <summary>
        /// Keeps composite cells in step after the base resize handling. There are three cases.
        /// First, resizing KoteiColumn in the body applies the change to its last head cell, its
        /// last body cell and the body OutputCount cell. Second, resizing 税込合計 or ColTekiyomei
        /// splits the new width into two equal halves. Third, any other head-cell resize goes
        /// through AdjustColumnResize for both the head and body KoteiColumn. The branch order
        /// means the second case wins over the third for those names.
        /// </summary>
        protected override void ViewMain_ColumnUserResized(object sender, ColumnUserResizedEventArgs e)
        {
            base.ViewMain_ColumnUserResized(sender, e);

            TormetoView viewMain = this.MainTable;
            //幅の調整
            if (e.ResizedTarget == ResizedTarget.BodyCell && e.TargetName == "KoteiColumn")
            {
                TormetoColumn headColumn = viewMain.HeadColumns[e.TargetName];
                // If the change would take the last cell below MinColumnWidth, the change is
                // rewritten so the cell ends at 5. For example, with a width of 50, IncreasedWidth
                // becomes -(50 - 5) = -45.
                if (headColumn.Cells[headColumn.Cells.Count - 1].TextWidth + e.IncreasedWidth < MinColumnWidth)
                {
                    e.IncreasedWidth = -1
                        * (headColumn.Cells[headColumn.Cells.Count - 1].TextWidth - 5);
                }
                TormetoCell cell = headColumn.Cells[headColumn.Cells.Count - 1];
                cell.TextWidth = cell.TextWidth + e.IncreasedWidth;
                TormetoColumn bodyColumn = viewMain.BodyColumns[e.TargetName];
                cell = bodyColumn.Cells[bodyColumn.Cells.Count - 1];
                cell.TextWidth = cell.TextWidth + e.IncreasedWidth;
                // The body OutputCount cell takes the same change, because it sits on a different
                // row from the last body cell but has to keep the same width.
                cell = bodyColumn.Cells["OutputCount"];
                cell.TextWidth = cell.TextWidth + e.IncreasedWidth;
            }
            else if (e.TargetName == "税込合計" || e.TargetName == "ColTekiyomei")
            {
                TormetoColumn headColumn = viewMain.HeadColumns["ColTekiyomei"];
                // Halves use the width after the change. For a column width of 120 and an increase
                // of 20, each half is 70 and the right half starts at X 70.
                headColumn.Cells["税抜合計"].TextWidth = (headColumn.TextWidth + e.IncreasedWidth) * 0.5f;
                headColumn.Cells["税込合計"].TextLocation = new PointF((headColumn.TextWidth + e.IncreasedWidth) * 0.5f, 1);
                headColumn.Cells["税込合計"].TextWidth = (headColumn.TextWidth + e.IncreasedWidth) * 0.5f;
                TormetoColumn bodyColumn = viewMain.BodyColumns["ColTekiyomei"];
                bodyColumn.Cells["ZeinukiGokei"].TextWidth = (bodyColumn.TextWidth + e.IncreasedWidth) * 0.5f;
                bodyColumn.Cells["ZeikomiGokei"].TextLocation = new PointF((bodyColumn.TextWidth + e.IncreasedWidth) * 0.5f, 1);
                bodyColumn.Cells["ZeikomiGokei"].TextWidth = (bodyColumn.TextWidth + e.IncreasedWidth) * 0.5f;
            }
            else if (e.ResizedTarget == ResizedTarget.HeadCell)
            {
                this.AdjustColumnResize(viewMain.HeadColumns["KoteiColumn"], e);
                TormetoColumn bodyColumn = viewMain.BodyColumns["KoteiColumn"];
                // The body OutputCount cell is widened directly before AdjustColumnResize handles
                // the rest of the body KoteiColumn.
                TormetoCell cell = bodyColumn.Cells["OutputCount"];
                cell.TextWidth = cell.TextWidth + e.IncreasedWidth;
                this.AdjustColumnResize(bodyColumn, e);
            }
        }

        /// <summary>
        /// Supplies each visible cell's value from the result row at args.RowIndex, matched by cell
        /// name. Names not listed, such as the Blank placeholders, leave NewValue untouched.
        /// </summary>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            BEH4500 beH4500 = new BEH4500();
            // The grid row index is used directly as the list index; it has to be below
            // H4500Result.Count, which UpdateViewData guarantees by setting DataRowCount to that
            // count.
            beH4500 = this.ViewDocument.H4500Result[args.RowIndex];

            if (args.Name == "IsOutput")
            {
                args.NewValue = beH4500.IsOutput;
            }
            else if (args.Name == "OutputCount")
            {
                // A stored count of 0 falls back to the condition's BasePrintCount. For example,
                // with 0 stored and a base of 2, the cell shows 2; a stored 3 shows 3.
                args.NewValue = (int)((beH4500.OutputCount == 0)
                    ? this.ReportController.ConditionCollection[0].BasePrintCount
                    : beH4500.OutputCount);
            }
            else if (args.Name == "JuchuUriagebi")
            {
                // Formats the date number with the system's Nengo setting and the short-day
                // format.
                args.NewValue
                    = KomokuEdit.EditDate(base.ReportController.SysInfo.Nengo,
                                                (short)DispFormat.ShortDay, (int)beH4500.Uriagebi);
            }
            else if (args.Name == "JuchuDenpyoNo")
            {
                args.NewValue = beH4500.DenpyoNo;
            }
            else if (args.Name == "AtesakiSyubetsu")
            {
                // The type depends only on whether ChokusosakiCode is non-empty.
                args.NewValue = (!PelrinixStringTool.IsNullOrEmpty(beH4500.ChokusosakiCode))
                    ? "直送先" : "得意先";
            }
            else if (args.Name == "AtesakiCode")
            {
                // Shows ChokusosakiCode only when the condition's IsSendChokusosaki flag is set
                // and the code is non-empty; in every other case it shows TokuisakiCode.
                args.NewValue = (this.ReportController.ConditionCollection[0].IsSendChokusosaki
                    && !PelrinixStringTool.IsNullOrEmpty(beH4500.ChokusosakiCode))
                    ? beH4500.ChokusosakiCode : beH4500.TokuisakiCode;
            }
            else if (args.Name == "TekiyoMei")
            {
                args.NewValue = beH4500.TekiyoMei;
            }
            else if (args.Name == "ZeinukiGokei")
            {
                // Money values are formatted through ClTool with Digit.Eight and
                // NumericEditType.Money; the two totals use identical settings.
                args.NewValue = ClTool.GetDisplayString(beH4500.ZeinukiKingaku,
                                                        Digit.Eight, NumericEditType.Money, false);
            }
            else if (args.Name == "ZeikomiGokei")
            {
                args.NewValue = ClTool.GetDisplayString(beH4500.ZeikomiKingaku,
                                                        Digit.Eight, NumericEditType.Money, false);
            }
            else if (args.Name == "YubinBango")
            {
                args.NewValue = beH4500.YubinBango;
            }
            else if (args.Name == "Jyusyo1")
            {
                args.NewValue = beH4500.Jyusyo1;
            }
            else if (args.Name == "Jyusyo2")
            {
                args.NewValue = beH4500.Jyusyo2;
            }
            else if (args.Name == "AtesakiMei1")
            {
                // The name rows always come from the Tokuisaki fields, even when the code column
                // shows ChokusosakiCode.
                args.NewValue = beH4500.TokuisakiMei1;
            }
            else if (args.Name == "AtesakiMei2")
            {
                args.NewValue = beH4500.TokuisakiMei2;
            }
            else if (args.Name == "Keisyo")
            {
                // Keisyo2 is used only when SenpoTantosyaMei is non-empty and the condition's
                // IsSenpoTantosya flag is set; otherwise Keisyo is used.
                if (!PelrinixStringTool.IsNullOrEmpty(beH4500.SenpoTantosyaMei)
                    && this.ReportController.ConditionCollection[0].IsSenpoTantosya)
                {
                    args.NewValue = beH4500.Keisyo2;
                }
                else
                {
                    args.NewValue = beH4500.Keisyo;
                }
            }
            else if (args.Name == "Tel")
            {
                args.NewValue = beH4500.TelNo;
            }
            else if (args.Name == "Fax")
            {
                args.NewValue = beH4500.FaxNo;
            }
            else if (args.Name == "SenpoTantousyaMei")
            {
                args.NewValue = beH4500.SenpoTantosyaMei;
            }
        }

        /// <summary>
        /// Handles body clicks only. The tick and count cells take focus where clicked, and a click
        /// on the placeholder above the count moves focus to OutputCount in the same row
        /// (args.Point.Y).
        /// </summary>
        private void MainTable_ClickCell(object sender, CellEventArgs args)
        {
            if (args.ElementType == ViewElementType.Body)
            {
                if (args.CellName == "IsOutput" || args.CellName == "OutputCount")
                {
                    this.MainTable.SetCellFocus(args.Point.Y, args.CellName);
                }
                else if (args.CellName == "BlankOutputCount")
                {
                    this.MainTable.SetCellFocus(args.Point.Y, "OutputCount");
                }
            }
        }

        //一セル目のクリックでフォーカスを当てない
        private void MainTable_EnterFirstCellFocus(object sender, HandleCellEventArgs args)
        {
            // Marking the event handled stops the table's default first-cell focus.
            args.Handled = true;
        }

        /// <summary>
        /// Cancels every validation when no document is loaded. For OutputCount, empty or
        /// non-positive input is cancelled but the cursor still moves on, and an accepted value is
        /// stored as a short in the matching result row.
        /// </summary>
        private void MainTable_ValidatingCell(object sender, CancelCellEventArgs args)
        {
            if (this.ViewDocument == null)
            {
                args.Cancel = true;
                return;
            }
            if (args.CellName == "OutputCount")
            {
                if (PelrinixStringTool.IsNullOrEmpty(args.NewValue.ToString())
                    || int.Parse(args.NewValue.ToString()) <= 0)
                {
                    args.Cancel = true;
                    // With MoveForCancel, a rejected count does not trap the cursor in the cell.
                    args.MoveForCancel = true;	//入力が中止された際にも移動する		
                }
                else
                {
                    // Storing the value in the row object means later redraws through
                    // DemandCellData show it, because that method reads OutputCount back.
                    this.ViewDocument.H4500Result[args.Point.Y].OutputCount = short.Parse(args.NewValue.ToString());
                }
            }
        }

        private void MainTable_ValidatedCell(object sender, CellEventArgs args)
        {
        }

        /// <summary>
        /// Only IsOutput changes are handled; the new tick is stored at once and the counter
        /// refreshed, so it stays current without waiting for validation.
        /// </summary>
        private void MainTable_CellValueChanged(object sender, EditingCellEventArgs args)
        {
            if (args.CellName == "IsOutput")
            {
                this.ViewDocument.H4500Result[args.Point.Y].IsOutput = (bool)args.EditingValue;
                this.UpdateMeisaisu();
            }
        }

        /// <summary>
        /// Does nothing when the grid has no rows. A pending edit is committed first so it is not
        /// applied on top of the bulk change afterwards. The redraw then pulls the new ticks
        /// through DemandCellData.
        /// </summary>
        protected override void OnAllCheck()
        {
            if (this.MainTable.DataRowCount == 0) return;

            // 編集中の場合は入力内容を確定
            MainTable.ValidateInputRow();

            foreach (BEH4500 bEH4500 in this.ViewDocument.H4500Result)
            {
                bEH4500.IsOutput = true;
            }
            this.MainTable.UpdateView();
            this.UpdateMeisaisu();
        }

        /// <summary>
        /// Same steps as OnAllCheck, with every tick cleared.
        /// </summary>
        protected override void OnAllUncheck()
        {
            if (this.MainTable.DataRowCount == 0) return;

            // 編集中の場合は入力内容を確定
            MainTable.ValidateInputRow();

            foreach (BEH4500 bEH4500 in this.ViewDocument.H4500Result)
            {
                bEH4500.IsOutput = false;
            }
            this.MainTable.UpdateView();
            this.UpdateMeisaisu();
        }

        // カーソル下移動オプションメニュー選択時の処理
        protected override void OnCursorMoveStateV()
        {
            // Also stores the direction as a short in ConditionCollection[0], which
            // InitializeMainView reads to restore it the next time the form opens.
            base.OnCursorMoveStateV();
            this.MainTable.InputDirection = InputDirection.Vertical;
            this.ReportController.ConditionCollection[0].InputDirection = (short)InputDirection.Vertical;
        }

        // カーソル右移動オプションメニュー選択時の処理
        protected override void OnCursorMoveStateH()
        {
            // Horizontal counterpart of OnCursorMoveStateV, stored the same way.
            base.OnCursorMoveStateH();
            this.MainTable.InputDirection = InputDirection.Horizontal;
            this.ReportController.ConditionCollection[0].InputDirection = (short)InputDirection.Horizontal;
        }

        /// <summary>
        /// Does nothing when there are no rows. Otherwise it commits the pending edit, syncs ticks
        /// and counts from the grid, replaces ViewDataList with every result row (ticked or not,
        /// with each row's IsOutput flag kept), and then starts the base print. Unlike preview,
        /// this path does not call SetCondition.
        /// </summary>
        protected override void OnFilePrint()
        {
            if (this.MainTable.DataRowCount == 0) return;

            // 編集中の場合は入力内容を確定
            MainTable.ValidateInputRow();

            //印刷レコード更新
            this.UpdateRecord();

            // 印刷レコードを作成
            this.ReportController.ViewDataList.Clear();
            // Adds the same BEH4500 objects that the grid shows, so ViewDataList reflects the
            // values just synced by UpdateRecord.
            this.ReportController.ViewDataList.AddRange((IEnumerable<BEH4500>)this.ViewDocument.H4500Result);

            base.OnFilePrint();

        }
        /// <summary>
        /// Same steps as OnFilePrint, but it saves the condition through SetCondition before
        /// building the list and starts the base preview.
        /// </summary>
        protected override void OnFilePreview()
        {
            if (this.MainTable.DataRowCount == 0) return;

            // 編集中の場合は入力内容を確定
            MainTable.ValidateInputRow();

            // 印刷レコード更新
            this.UpdateRecord();

            // 設定保存
            ReportController.SetCondition();

            // 印刷レコードを作成
            this.ReportController.ViewDataList.Clear();
            this.ReportController.ViewDataList.AddRange((IEnumerable<BEH4500>)this.ViewDocument.H4500Result);

            base.OnFilePreview();
        }

        /// <summary>
        /// Does nothing when there are no rows; otherwise it saves the condition before the base
        /// print-setting dialog runs.
        /// </summary>
        protected override void OnFilePrintSetting()
        {
            if (this.MainTable.DataRowCount == 0) return;
            ReportController.SetCondition();
            base.OnFilePrintSetting();
        }

        /// <summary>
        /// The pending edit is committed before the base closing logic runs.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // 編集中の場合は入力内容を確定
            MainTable.ValidateInputRow();

            base.OnClosing(e);
        }

        /// <summary>
        /// After the base restores the saved widths, the two money halves are re-split from the
        /// Tekiyomei item width. For 100, each half is 50 and the right half starts at X 50.
        /// </summary>
        protected override void OnRestoreWidth()
        {
            base.OnRestoreWidth();

            //税抜・税込きざみの再調整
            foreach (KomokuItem item in this.ReportController.KomokuColumnList)
            {
                if (item.Name == "Tekiyomei")
                {
                    TormetoColumn headColumn = this.MainTable.HeadColumns["ColTekiyomei"];
                    headColumn.Cells["税抜合計"].TextWidth = item.ColumnWidth * 0.5f;
                    headColumn.Cells["税込合計"].TextLocation = new PointF(item.ColumnWidth * 0.5f, 1);
                    headColumn.Cells["税込合計"].TextWidth = item.ColumnWidth * 0.5f;
                    TormetoColumn bodyColumn = this.MainTable.BodyColumns["ColTekiyomei"];
                    bodyColumn.Cells["ZeinukiGokei"].TextWidth = item.ColumnWidth * 0.5f;
                    bodyColumn.Cells["ZeikomiGokei"].TextLocation = new PointF(item.ColumnWidth * 0.5f, 1);
                    bodyColumn.Cells["ZeikomiGokei"].TextWidth = item.ColumnWidth * 0.5f;
                }
            }
        }

        ///********************************************************************************************
        //
        //        処        理        名  レコード更新処理
        //
        //        関  数  名  UpdateRecord
        //
        //        機        能  印刷レコードのテーブルへの更新処理を記述する。
        //
        //********************************************************************************************/
        private void UpdateRecord()
        {
            // Reads the tick and count from each grid row back into the row at the same index, and
            // then refreshes the counter.
            for (int i = 0; i < this.ViewDocument.H4500Result.Count; i++)
            {
                this.ViewDocument.H4500Result[i].IsOutput = (bool)MainTable.GetCellValue(i, "IsOutput");
                // The count cell's value is turned into text and parsed as a short, matching the
                // type ValidatingCell stores.
                this.ViewDocument.H4500Result[i].OutputCount
                    = short.Parse(MainTable.GetCellValue(i, "OutputCount").ToString());
            }
            this.UpdateMeisaisu();
        }

        /// <summary>
        /// Disposes the components container along with the form when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style setup. Layout is suspended around the size changes. The command-execute
        /// button is hidden and disabled, the all-check and move-direction items are shown, and the
        /// edit, copy-paste and recalc items are hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(660, 359);
            this.PelrinixInquiryTable.TreeViewVisible = false;
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Size = new System.Drawing.Size(684, 383);
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Location = new System.Drawing.Point(12, 12);
            this.panelInquiryTable.Size = new System.Drawing.Size(660, 359);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 446);
            // 
            // CommandExecute
            // 
            this.CommandExecute.Enabled = false;
            this.CommandExecute.Visible = false;
            // 
            // _AllCheckVisible
            // 
            this.AllCheckVisible = true;
            // 
            // MainForm
            // 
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
            this.Text = "H4500MainForm";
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
