/*
 * Drives a report screen that lists stock transfers as a tree of first-level keys beside a virtual
 * grid. Query rows arrive as BESF200 entities in ViewDocument.SF200Result; UpdateRowCount adds one
 * tree node per Key1Code that has a DataKubunType.全体 row, and selecting a node makes
 * UpdateViewData copy that key's rows into m_DisplayEntity. The grid never stores data: it asks
 * ViewMain_DemandCellData for each cell by row index into m_DisplayEntity, and the footer shows
 * that key's 全体 row. Column widths travel between the KomokuColumnList items and the grid through
 * PutColWidths and SetColWidths, which OnOutputSettings calls around the item-selection dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.BaseFramework;
using TORMETO.ClientProxy;
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.Pelrinix.Tools;

namespace TORMETO.Pelrinix.Client.Report.SF200
{
    public partial class MainForm : PelrinixReportViewFormBase
    {
        #region フィールド

        /// <summary>
        /// Rows for the tree node selected now, in SF200Result order. Grid row indexes, row copy,
        /// zoom and the footer all index or search this list, so it must be rebuilt before the grid
        /// is redrawn.
        /// </summary>
        private List<BESF200> m_DisplayEntity = new List<BESF200>();

        #endregion


        #region プロパティ

        /// <summary>
        /// Exposes the base document as this report's ViewDocument type so SF200Result can be read;
        /// the cast throws if the base holds another document type.
        /// </summary>
        internal ViewDocument ViewDocument
        {
            get { return (ViewDocument)base.ViewDocument; }
        }

        /// <summary>
        /// Hides the base property with the report-specific controller type; the setter stores into
        /// the base so both views share one instance.
        /// </summary>
        internal new ReportController ReportController
        {
            get { return (ReportController)base.ReportController; }
            set { base.ReportController = value; }
        }

        #endregion

        /// <summary>
        /// The designer may leave components null when no designer component needs it, yet
        /// ReportController is handed this container, so one is created here before the controller.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            // リソースの初期化
            if (this.components == null)
            {
                // The controller is built with this container, so it must exist before the next
                // step.
                this.components = new System.ComponentModel.Container();
            }

            // リポートコントローラを作成する
            this.ReportController = new ReportController(this, this.components);

            // 振替日From To の変更時にコールドを実行する。
            this.RangeDate.DateChangedFrom += new System.EventHandler(this.ReCalcValue_Changed);
            // Both ends of the transfer-date range call the same handler, so changing either date
            // takes the same path.
            this.RangeDate.DateChangedTo += new System.EventHandler(this.ReCalcValue_Changed);
        }

        #region 初期化

        /// <summary>
        /// Copies the saved condition into the date range control and sets the labels that depend
        /// on Key1. It reads the KoteiColumn head and foot cells, so it expects InitializeView to
        /// have built them already.
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // Dates are held as IntDate values on both sides, so no conversion is needed here or
            // in RetrieveFormItemValues.
            this.RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            this.RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;
            // The calendar era style comes from system settings, the same Nengo value used when
            // formatting dates in ViewMain_DemandCellData.
            this.RangeDate.CalendarStyle = this.ReportController.SysInfo.Nengo;
            
            // 初期フォーカス項目の設定
            this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

            // コード表示を画面に合わせて入れ替える
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.SokoCode)
            {
                // The header of the counterpart warehouse cell is chosen to match Key1, just as
                // ViewMain_DemandCellData picks SyukaSoko or NyukaSoko for the value by the same
                // test.
                PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"].Cells["AiteSokoCodeCell"].CellStyle.FixText = this.ReportController.SysInfo.GetName(KomokuID.NyukaSokoCode);
            }
            else
            {
                // Any Key1 other than SokoCode labels this cell with the SokoCode item name.
                PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"].Cells["AiteSokoCodeCell"].CellStyle.FixText = this.ReportController.SysInfo.GetName(KomokuID.SokoCode);
            }
            // The tree title is the display name of whatever item Key1 is.
            PelrinixInquiryTable.TreeViewTitle = this.ReportController.SysInfo.GetName(this.ReportController.CurrentCondition.Key1);

            // The foot label is the edited Key1 name followed by a fixed suffix; SetFooterTitle
            // writes the same text again on each data refresh.
            PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].Cells["KoteiCell1"].CellStyle.FixText = KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, true) + "計";

            // ビューの合計部高さ
            PelrinixInquiryTable.ViewMain.FootTextHeight = 1f;

        }

        /// <summary>
        /// Inverse of InitializeFormItemValues for the dates only: the control's current range is
        /// written back into the condition the query uses.
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
            this.ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;
        }

        /// <summary>
        /// Builds the three column sets (head, body, foot) of the grid. Each optional column has a
        /// same-named column in all three sets, which lets SetColWidths and PutColWidths address
        /// them by KomokuItem.ColumnName.
        /// </summary>
        protected override void InitializeView()
        {
            base.InitializeView();

            // The four leading items share one grid column, KoteiColumn, so their widths are
            // gathered here to place cells side by side inside it.
            float FurikaebiWidth = 0;
            float DenpyoNoWidth = 0;
            float AiteSokoCodeWidth = 0;
            // An item missing from KomokuColumnList leaves its width at 0, so its cell is laid out
            // with no width.
            float SyohinMeiWidth = 0;

            //今回ビューの列幅を保持しておくこと
            foreach (KomokuItem item in this.ReportController.KomokuColumnList)
            {
                if (item.Name == "Furikaebi")
                {
                    FurikaebiWidth = item.ColumnWidth;
                }
                else if (item.Name == "DenpyoNo")
                {
                    DenpyoNoWidth = item.ColumnWidth;
                }
                else if (item.Name == "AiteSokoCode")
                {
                    AiteSokoCodeWidth = item.ColumnWidth;
                }
                else if (item.Name == "SyohinMei")
                {
                    SyohinMeiWidth = item.ColumnWidth;
                }
            }
            
            // Reused for every column and cell below; each Add stores the current object before
            // the variable is reassigned.
            TormetoColumn column;
            TormetoCell cell;

            // Cells are placed at running offsets. With widths 80, 60, 100 and 200 the X positions
            // are 0, 80, 140 and 240.
            column = new TormetoColumn("KoteiColumn");
            cell = CreateCellFixText("FurikaebiCell", "振替日");
            cell.TextLocation = new PointF(0, 0);
            cell.TextWidth = FurikaebiWidth;
            column.Cells.Add(cell);
            cell = CreateCellFixText("DenpyoNoCell", "伝票No");
            cell.TextLocation = new PointF(FurikaebiWidth, 0);
            cell.TextWidth = DenpyoNoWidth;
            column.Cells.Add(cell);
            // Header text is left empty here because InitializeFormItemValues fills it in
            // according to Key1.
            cell = CreateCellFixText("AiteSokoCodeCell", "");
            cell.TextLocation = new PointF(FurikaebiWidth + DenpyoNoWidth, 0);
            cell.TextWidth = AiteSokoCodeWidth;
            column.Cells.Add(cell);
            cell = CreateCellFixText("SyohinCell", "商品");
            cell.TextLocation = new PointF(FurikaebiWidth + DenpyoNoWidth + AiteSokoCodeWidth, 0);
            cell.TextWidth = SyohinMeiWidth;
            column.Cells.Add(cell);
            // The head and body KoteiColumn keep SyohinCell as their last cell, which
            // ViewMain_ColumnUserResized relies on when it widens the last cell.
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColLotNo");
            cell = CreateCellFixText("LotNoCell", "ロットNo");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColLotYukoKigen");
            cell = CreateCellFixText("LotNoCell", "ロット期限");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColIrisu");
            // Several header texts come from system settings rather than fixed strings, so their
            // captions follow the configured item names.
            cell = CreateCellFixText("IriCell", this.ReportController.SysInfo.IrisuMei);
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColHakosu");
            cell = CreateCellFixText("HakoCell", this.ReportController.SysInfo.HakosuMei);
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColSuryo");
            cell = CreateCellFixText("SuryoCell", "数量");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColTani");
            cell = CreateCellFixText("TaniCell", this.ReportController.SysInfo.TaniMei);
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColTanka");
            cell = CreateCellFixText("TankaCell", "単価");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColKingaku");
            cell = CreateCellFixText("KingakuCell", "金額");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColBiko");
            cell = CreateCellFixText("BikoCell", "備考");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColSyohinMei2");
            cell = CreateCellFixText("SyohinMei2Cell", this.ReportController.SysInfo.SyohinMei2Mei);
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColKikaku");
            cell = CreateCellFixText("KikakuCell", this.ReportController.SysInfo.KikakuMei);
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColColor");
            cell = CreateCellFixText("ColorCell", this.ReportController.SysInfo.ColorMei);
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColSize");
            cell = CreateCellFixText("SizeCell", this.ReportController.SysInfo.SizeMei);
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            // ユーザーによる列幅を可変とするか決定します
            base.SetUserResize(PelrinixInquiryTable.ViewMain.HeadColumns);

            //明細連続
            column = new TormetoColumn("KoteiColumn");
            // Spans the whole KoteiColumn over the four cells below it. ViewMain_DemandCellData
            // gives it a value only on 振替日 rows, where the four cells return borderless and empty.
            cell = CreateCellText("Key2MeiCell_KOTEI");
            cell.TextLocation = new PointF(0, 0);
            // With the example widths above this cell is 80 + 60 + 100 + 200 = 440 wide.
            cell.TextWidth = FurikaebiWidth + DenpyoNoWidth + AiteSokoCodeWidth + SyohinMeiWidth;
            column.Cells.Add(cell);
            // Transfer date and slip number are right-aligned; the other KoteiColumn cells use the
            // default alignment.
            cell = CreateCellText("FurikaebiCell", StringAlignment.Far);
            cell.TextLocation = new PointF(0, 0);
            cell.TextWidth = FurikaebiWidth;
            column.Cells.Add(cell);
            cell = CreateCellText("DenpyoNoCell", StringAlignment.Far);
            cell.TextLocation = new PointF(FurikaebiWidth, 0);
            cell.TextWidth = DenpyoNoWidth;
            column.Cells.Add(cell);
            cell = CreateCellText("AiteSokoCodeCell");
            cell.TextLocation = new PointF(FurikaebiWidth + DenpyoNoWidth, 0);
            cell.TextWidth = AiteSokoCodeWidth;
            column.Cells.Add(cell);
            cell = CreateCellText("SyohinCell");
            cell.TextLocation = new PointF(FurikaebiWidth + DenpyoNoWidth + AiteSokoCodeWidth, 0);
            cell.TextWidth = SyohinMeiWidth;
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColLotNo");
            cell = CreateCellText("LotNoCell");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColLotYukoKigen");
            // Created with the number-cell helper, so the lot date string from
            // ViewMain_DemandCellData is shown with numeric alignment.
            cell = CreateCellNumber("LotYukoKigenCell");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColIrisu");
            cell = CreateCellNumber("IriCell");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColHakosu");
            cell = CreateCellNumber("HakoCell");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColSuryo");
            cell = CreateCellNumber("SuryoCell");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColTani");
            cell = CreateCellText("TaniCell");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColTanka");
            cell = CreateCellNumber("TankaCell");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColKingaku");
            cell = CreateCellNumber("KingakuCell");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColBiko");
            cell = CreateCellText("BikoCell");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColSyohinMei2");
            cell = CreateCellText("SyohinMei2Cell");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColKikaku");
            cell = CreateCellText("KikakuCell");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColColor");
            cell = CreateCellText("ColorCell");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColSize");
            cell = CreateCellText("SizeCell");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            // ユーザーによる列幅を可変とするか決定します
            base.SetUserResize(PelrinixInquiryTable.ViewMain.BodyColumns);

            //フッター用
            column = new TormetoColumn("KoteiColumn");

            // Uses the report-title colours so the total row looks different from body rows.
            column.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.ReportTitleBackColor);

            cell = new TormetoCell("KoteiCell1", CellType.Text);
            cell.DefaultValue = "";
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.BorderColor = SystemColors.Window;
            // Borders on all four sides with a window-coloured 3D border, built directly rather
            // than through a helper because this cell needs its own style.
            cell.CellStyle.Border = BorderStyle.Fixed3D;


            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            column = new TormetoColumn("ColLotNo");
            // Foot cell names add a 1 suffix; only SuryoCell1 and KingakuCell1 are written, by
            // SetFooterValue.
            cell = CreateCellText("LotNoCell1");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);
            column = new TormetoColumn("ColLotYukoKigen");
            cell = CreateCellNumber("LotYukoKigenCell1");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);
            column = new TormetoColumn("ColIrisu");
            cell = CreateCellNumber("IriCell1");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);
            column = new TormetoColumn("ColHakosu");
            cell = CreateCellNumber("HakoCell1");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);
            column = new TormetoColumn("ColSuryo");
            cell = CreateCellNumber("SuryoCell1");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);
            column = new TormetoColumn("ColTani");
            cell = CreateCellText("TaniCell1");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);
            column = new TormetoColumn("ColTanka");
            cell = CreateCellNumber("TankaCell1");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);
            column = new TormetoColumn("ColKingaku");
            cell = CreateCellNumber("KingakuCell1");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);
            column = new TormetoColumn("ColBiko");
            cell = CreateCellText("BikoCell1");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);
            column = new TormetoColumn("ColSyohinMei2");
            cell = CreateCellText("SyohinMei2Cell1");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);
            column = new TormetoColumn("ColKikaku");
            cell = CreateCellText("KikakuCell1");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);
            column = new TormetoColumn("ColColor");
            cell = CreateCellText("ColorCell1");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);
            column = new TormetoColumn("ColSize");
            cell = CreateCellText("SizeCell1");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            // ユーザーによる列幅を可変とするか決定します
            base.SetUserResize(PelrinixInquiryTable.ViewMain.FootColumns);
        }


        #endregion


        #region イベント処理

        /// <summary>
        /// Keeps the four KoteiColumn cells, the spanning Key2MeiCell_KOTEI and the three column
        /// sets at matching widths after the user drags a border. The base handler runs first.
        /// </summary>
        protected override void ViewMain_ColumnUserResized(object sender, ColumnUserResizedEventArgs e)
        {
            base.ViewMain_ColumnUserResized(sender, e);
            TormetoView view = PelrinixInquiryTable.ViewMain;

            // Dragging the outer edge of KoteiColumn changes only its last cell, SyohinCell.
            if (e.ResizedTarget == ResizedTarget.Column && e.TargetName == "KoteiColumn")
            {
                //Header
                TormetoColumn headColumn = view.HeadColumns[e.TargetName];
                // Clamps shrinking so the last cell never drops below MinColumnWidth. With a last
                // cell of 100, MinColumnWidth 20 and a change of -90, the result 10 is too small,
                // so the change becomes -(100 - 20) = -80 and the cell ends at 20.
                if (headColumn.Cells[headColumn.Cells.Count - 1].TextWidth + e.IncreasedWidth < MinColumnWidth)
                {
                    e.IncreasedWidth = (-1) * (headColumn.Cells[headColumn.Cells.Count - 1].TextWidth - MinColumnWidth);
                }
                // The adjusted change is applied to head and body alike, keeping their last cells
                // the same width.
                headColumn.Cells[headColumn.Cells.Count - 1].TextWidth += e.IncreasedWidth;
                //Body
                TormetoColumn bodyColumn = view.BodyColumns[e.TargetName];
                bodyColumn.Cells[bodyColumn.Cells.Count - 1].TextWidth += e.IncreasedWidth;
                // The spanning cell must grow by the same amount to keep covering all four cells.
                bodyColumn.Cells["Key2MeiCell_KOTEI"].TextWidth += e.IncreasedWidth;
                // Returns so the cell-resize path below is not also applied to the same event.
                return;
            }

            // A drag on a border inside KoteiColumn is passed on to the head, body and foot
            // columns by the base helpers.
            if (e.ResizedTarget == ResizedTarget.Cell)
            {
                AdjustColumnResize(view.HeadColumns["KoteiColumn"], e);
                TormetoColumn bodyColumn = view.BodyColumns["KoteiColumn"];
                // The spanning body cell is widened by the event's change as it stands after the
                // head adjustment.
                bodyColumn.Cells["Key2MeiCell_KOTEI"].TextWidth += e.IncreasedWidth;
                AdjustColumnResize(bodyColumn, e);
                AdjustColumnResizeForFoot(view.FootColumns["KoteiColumn"], e);
            }
        }

        /// <summary>
        /// Copies the grid's current widths into KomokuColumnList so they can be saved or shown in
        /// the settings dialog; SetColWidths applies them back.
        /// </summary>
        protected override void PutColWidths()
        {
            foreach (KomokuItem item in this.ReportController.KomokuColumnList)
            {
                if (PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
                {
                    // A width of 0 means SetColWidths hid the column, so the stored width is kept
                    // and the column comes back at its former size when shown again.
                    if (PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth != 0)
                    {
                        item.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth;
                    }
                }
                else
                {
                    // Items with no column of their own are either a cell inside KoteiColumn or
                    // the tree pane, found by item name.
                    if (item.Name == "Furikaebi")
                    {
                        item.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"].Cells["FurikaebiCell"].TextWidth;
                    }
                    else if (item.Name == "DenpyoNo")
                    {
                        item.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"].Cells["DenpyoNoCell"].TextWidth;
                    }
                    else if (item.Name == "AiteSokoCode")
                    {
                        item.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"].Cells["AiteSokoCodeCell"].TextWidth;
                    }
                    else if (item.Name == "SyohinMei")
                    {
                        item.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"].Cells["SyohinCell"].TextWidth;
                    }
                    else if (item.Name == "TreeView")
                    {
                        // The tree pane width is saved as the splitter distance through the same
                        // item list.
                        item.ColumnWidth = PelrinixInquiryTable.SplitterDistance;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the stored widths to all three column sets, rebuilds the KoteiColumn width from
        /// its four cells, then hides columns the current condition turns off by setting their
        /// width to 0.
        /// </summary>
        protected override void SetColWidths()
        {
            // Only the four KoteiColumn items add to this sum; the tree item and standalone
            // columns do not.
            float pelrinixTotalWidth = 0;

            foreach (KomokuItem item in this.ReportController.KomokuColumnList)
            {
                if (PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
                {
                    PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    // Head, body and foot columns get the same width so the three sections stay
                    // aligned.
                    PelrinixInquiryTable.ViewMain.BodyColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.FootColumns[item.ColumnName].TextWidth = item.ColumnWidth;

                }
                else
                {
                    if (item.Name == "Furikaebi")
                    {
                        pelrinixTotalWidth += item.ColumnWidth;
                        PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"].Cells["FurikaebiCell"].TextWidth = item.ColumnWidth;
                        // Only head and body are set: the foot KoteiColumn has one cell and takes
                        // its width from the total below.
                        PelrinixInquiryTable.ViewMain.BodyColumns["KoteiColumn"].Cells["FurikaebiCell"].TextWidth = item.ColumnWidth;
                    }
                    else if (item.Name == "DenpyoNo")
                    {
                        pelrinixTotalWidth += item.ColumnWidth;
                        PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"].Cells["DenpyoNoCell"].TextWidth = item.ColumnWidth;
                        PelrinixInquiryTable.ViewMain.BodyColumns["KoteiColumn"].Cells["DenpyoNoCell"].TextWidth = item.ColumnWidth;
                    }
                    else if (item.Name == "AiteSokoCode")
                    {
                        pelrinixTotalWidth += item.ColumnWidth;
                        PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"].Cells["AiteSokoCodeCell"].TextWidth = item.ColumnWidth;
                        PelrinixInquiryTable.ViewMain.BodyColumns["KoteiColumn"].Cells["AiteSokoCodeCell"].TextWidth = item.ColumnWidth;
                    }
                    else if (item.Name == "SyohinMei")
                    {
                        pelrinixTotalWidth += item.ColumnWidth;
                        PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"].Cells["SyohinCell"].TextWidth = item.ColumnWidth;
                        PelrinixInquiryTable.ViewMain.BodyColumns["KoteiColumn"].Cells["SyohinCell"].TextWidth = item.ColumnWidth;
                    }
                    else if (item.Name == "TreeView")
                    {
                        // The stored width is a float and is truncated to set the splitter
                        // distance.
                        PelrinixInquiryTable.SplitterDistance = (int)item.ColumnWidth;
                    }
                }
            }

            // With stored widths 80, 60, 100 and 200 the KoteiColumn and the spanning body cell
            // both become 440.
            PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"].TextWidth = pelrinixTotalWidth;
            PelrinixInquiryTable.ViewMain.BodyColumns["KoteiColumn"].TextWidth = pelrinixTotalWidth;
            PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].TextWidth = pelrinixTotalWidth;
            PelrinixInquiryTable.ViewMain.BodyColumns["KoteiColumn"].Cells["Key2MeiCell_KOTEI"].TextWidth = pelrinixTotalWidth;
            // The tree pane is always shown again after widths are applied.
            PelrinixInquiryTable.TreeViewVisible = true;

            // Lot columns are hidden when either the condition turns them off or the system lot
            // option is Off, whatever the condition says.
            if (!this.ReportController.CurrentCondition.IsLotNo || this.ReportController.SysInfo.LotOption == OnOffType.Off)
            {
                PelrinixInquiryTable.ViewMain.HeadColumns["ColLotNo"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColLotNo"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColLotNo"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsLotYukoKigen || this.ReportController.SysInfo.LotOption == OnOffType.Off)
            {
                PelrinixInquiryTable.ViewMain.HeadColumns["ColLotYukoKigen"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColLotYukoKigen"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColLotYukoKigen"].TextWidth = 0;
            }

            // One flag controls both the Irisu and Hakosu columns.
            if (!this.ReportController.CurrentCondition.IsIriHako)
            {

                PelrinixInquiryTable.ViewMain.HeadColumns["ColIrisu"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColIrisu"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColIrisu"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.HeadColumns["ColHakosu"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColHakosu"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColHakosu"].TextWidth = 0;
            }

            if (!this.ReportController.CurrentCondition.IsTani)
            {
                PelrinixInquiryTable.ViewMain.HeadColumns["ColTani"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColTani"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColTani"].TextWidth = 0;
            }

            // One flag controls both unit price and amount.
            if (!this.ReportController.CurrentCondition.IsTankaKingaku)
            {
                PelrinixInquiryTable.ViewMain.HeadColumns["ColTanka"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColTanka"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColTanka"].TextWidth = 0;

                PelrinixInquiryTable.ViewMain.HeadColumns["ColKingaku"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColKingaku"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColKingaku"].TextWidth = 0;
            }

            if (!this.ReportController.CurrentCondition.IsBiko)
            {
                PelrinixInquiryTable.ViewMain.HeadColumns["ColBiko"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColBiko"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColBiko"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsSyohinMei2)
            {
                PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinMei2"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinMei2"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColSyohinMei2"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsKikaku)
            {
                PelrinixInquiryTable.ViewMain.HeadColumns["ColKikaku"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColKikaku"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColKikaku"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsColor)
            {
                PelrinixInquiryTable.ViewMain.HeadColumns["ColColor"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColColor"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColColor"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsSize)
            {
                PelrinixInquiryTable.ViewMain.HeadColumns["ColSize"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColSize"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColSize"].TextWidth = 0;
            }
        }

        /// <summary>
        /// フッター全合計の項目名を設定する
        /// </summary>
        void SetFooterTitle()
        {
            // Refreshes the foot label, then shows the totals from the selected key's 全体 row.
            PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].Cells["KoteiCell1"].CellStyle.FixText = KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, true) + "計";

            // Find returns the first match or null; null reaches SetFooterValue, which then writes
            // nothing.
            BESF200 total = m_DisplayEntity.Find(entity => entity.DataKubun == BESF200.DataKubunType.全体);
            this.SetFooterValue(total);
        }

        /// <summary>
        /// フッター全合計を指定する
        /// </summary>
        void SetFooterValue(BESF200 entity)
        {
            // Returns without writing when no 全体 row exists.
            if (entity == null)
            {
                return;
            }

            // Quantity uses the row's own decimal digit count; amount is formatted with 0 digits.
            string Suryo = ClTool.GetDisplayString(entity.Suryo, entity.SuryoKeta, NumericEditType.商品数量, false, false);
            string Kingaku = ClTool.GetDisplayString(entity.Kingaku, 0, NumericEditType.金額, false, false);
            PelrinixInquiryTable.ViewMain.SetFootCellValue("SuryoCell1", Suryo);
            PelrinixInquiryTable.ViewMain.SetFootCellValue("KingakuCell1", Kingaku);
        }

        /// <summary>
        /// ビューをデータで更新する。
        /// </summary>
        void UpdateViewData()
        {
            // Rebuilds the grid for the selected tree node. The list and grid rows are cleared
            // first so no stale row is fetched while the list is refilled.
            m_DisplayEntity.Clear();

            PelrinixInquiryTable.ViewMain.Rows.Clear();
            PelrinixInquiryTable.ViewMain.DataRowCount = 0;

            // Node tags are set to the Key1Code string in UpdateRowCount, which the cast relies
            // on.
            string treeKeyCode = (string)TreeViewSelectedNode.Tag;
            m_DisplayEntity.AddRange(ViewDocument.SF200Result.Where(be => be.Key1Code == treeKeyCode).ToList());

            if (m_DisplayEntity.Count > 0)
            {
                // The grid shows one fewer row than the list holds, leaving one entry out for the
                // footer. Rows are drawn from index 0, so the last list entry is the one not
                // shown; with 5 entries, rows 0 to 3 appear.
                PelrinixInquiryTable.ViewMain.DataRowCount = m_DisplayEntity.Count - 1;
            }

            // The record count shows only 明細 rows of this node, replacing the total written in
            // UpdateRowCount.
            UpdateMeisaisu();

            PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.None);
            PelrinixInquiryTable.ViewMain.UpdateView();

            // Runs after the grid update so the footer reflects the list just built.
            SetFooterTitle();
        }

        /// <summary>
        /// Supplies a cell's value and style on demand from m_DisplayEntity[RowIndex]. Leaving
        /// NewValue unset shows the cell blank, which is how empty dates, zero numbers and cells
        /// that do not apply to a row's DataKubun are handled.
        /// </summary>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            BESF200 data = new BESF200();
            TormetoRowCell rowCell = new TormetoRowCell(args.Name);

            data = m_DisplayEntity[args.RowIndex];
            // 全体 rows belong to the footer and give no cell values.
            if (data.DataKubun == BESF200.DataKubunType.全体)
            {
                return;
            }

            if (args.Name == "FurikaebiCell")
            {
                args.RowCell = rowCell;
                // On 振替日 rows the four KoteiColumn cells drop their borders and stay empty so the
                // spanning Key2MeiCell_KOTEI text reads as one line across them.
                if (data.DataKubun == BESF200.DataKubunType.振替日)
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                    return;
                }
                args.RowCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
                // IntDate.Empty shows as a blank cell rather than a formatted date.
                if (data.Furikaebi != IntDate.Empty)
                {
                    args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, 1, data.Furikaebi);
                }
            }
            else if (args.Name == "DenpyoNoCell")
            {
                args.RowCell = rowCell;
                if (data.DataKubun == BESF200.DataKubunType.振替日)
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                    return;
                }
                args.RowCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
                // Slip number 0 shows as blank.
                if (data.DenpyoNo != 0)
                {
                    args.NewValue = data.DenpyoNo;
                }
            }
            else if (args.Name == "AiteSokoCodeCell")
            {
                args.RowCell = rowCell;
                if (data.DataKubun == BESF200.DataKubunType.振替日)
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                    return;
                }
                args.RowCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
                //コードの相手側を出す
                if (this.ReportController.CurrentCondition.Key1 == KomokuID.SokoCode)
                {
                    args.NewValue = data.SyukaSoko;
                }
                else
                {
                    args.NewValue = data.NyukaSoko;
                }
            }
            else if (args.Name == "SyohinCell")
            {
                args.RowCell = rowCell;

                if (data.DataKubun == BESF200.DataKubunType.振替日)
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                }
                else
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
                }
                // 計 rows centre a label built from Key2; other rows align to the left.
                if (data.DataKubun == BESF200.DataKubunType.計)
                {
                    args.RowCell.CellStyle.Alignment = StringAlignment.Center;
                }
                else
                {
                    args.RowCell.CellStyle.Alignment = StringAlignment.Near;
                }
                if (data.DataKubun == BESF200.DataKubunType.明細)
                {
                    // With IsScd the product code is edited together with the name; otherwise only
                    // the name appears.
                    if (this.ReportController.CurrentCondition.IsScd)
                    {
                        args.NewValue = KomokuEdit.EditCode(KomokuID.SyohinCode, this.ReportController.SysInfo, data.SyohinCode, data.SyohinMei);
                    }
                    else
                    {
                        args.NewValue = data.SyohinMei;
                    }
                }
                else if (data.DataKubun == BESF200.DataKubunType.計)
                {
                    args.NewValue = "【" + KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, true) + "計】";
                }
            }
            else if (args.Name == "Key2MeiCell_KOTEI")
            {
                args.RowCell = rowCell;
                // Only 振替日 rows fill the spanning cell, with the Key2 code and first name edited
                // together after a marker.
                if (data.DataKubun == BESF200.DataKubunType.振替日)
                {
                    args.NewValue = "■" + KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, data.Key2Code, data.Key2Mei1);
                }
            }
            else if (data.DataKubun == BESF200.DataKubunType.振替日)
            {
                return;
            }

            // From here on, each cell sets a value only for the DataKubun cases it names; the four
            // KoteiColumn cells and the spanning cell match none of these names and pass through
            // unchanged.
            if (args.Name == "LotNoCell")
            {
                if (data.DataKubun == BESF200.DataKubunType.明細)
                {
                    args.NewValue = data.LotNo;
                }
            }
            else if (args.Name == "LotYukoKigenCell")
            {
                // The lot date is shown for any row kind reaching this point when it is not
                // IntDate.Empty, unlike the other value cells, which test DataKubun.
                if (data.LotLimit != IntDate.Empty)
                {
                    args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, 1, data.LotLimit);
                }
            }
            else if (args.Name == "IriCell")
            {
                // Zero Irisu stays blank, and only 明細 rows show it.
                if (data.Irisu != 0)
                {
                    if (data.DataKubun == BESF200.DataKubunType.明細)
                    {
                        args.NewValue = ClTool.GetDisplayString(data.Irisu, data.IrisuKeta, NumericEditType.商品入数, false, false);
                    }
                }
            }
            else if (args.Name == "HakoCell")
            {
                if (data.Hakosu != 0)
                {
                    if (data.DataKubun == BESF200.DataKubunType.明細)
                    {
                        args.NewValue = ClTool.GetDisplayString(data.Hakosu, data.HakosuKeta, NumericEditType.商品箱数, false, false);
                    }
                }
            }
            else if (args.Name == "SuryoCell")
            {
                // 明細 and 計 rows format the quantity with different edit types, both using the
                // row's digit count.
                if (data.DataKubun == BESF200.DataKubunType.明細)
                {
                    args.NewValue = ClTool.GetDisplayString(data.Suryo, data.SuryoKeta, NumericEditType.売上数量, false, false);
                }
                else if (data.DataKubun == BESF200.DataKubunType.計)
                {
                    args.NewValue = ClTool.GetDisplayString(data.Suryo, data.SuryoKeta, NumericEditType.商品数量, false, false);
                }
            }
            else if (args.Name == "TaniCell")
            {
                if (data.DataKubun == BESF200.DataKubunType.明細)
                {
                    args.NewValue = data.Tani;
                }
            }
            else if (args.Name == "TankaCell")
            {
                if (data.DataKubun == BESF200.DataKubunType.明細)
                {
                    args.NewValue = ClTool.GetDisplayString(data.Tanka, data.TankaKeta, NumericEditType.売上単価, false, false);
                }
            }
            else if (args.Name == "KingakuCell")
            {
                // 明細 and 計 rows format the amount with different edit types and 0 digits.
                if (data.DataKubun == BESF200.DataKubunType.明細)
                {
                    args.NewValue = ClTool.GetDisplayString(data.Kingaku, 0, NumericEditType.売上金額, false, false);
                }
                else if (data.DataKubun == BESF200.DataKubunType.計)
                {
                    args.NewValue = ClTool.GetDisplayString(data.Kingaku, 0, NumericEditType.金額, false, false);
                }
            }
            else if (args.Name == "BikoCell")
            {
                if (data.DataKubun == BESF200.DataKubunType.明細)
                {
                    args.NewValue = data.Biko;
                }
            }
            else if (args.Name == "SyohinMei2Cell")
            {
                if (data.DataKubun == BESF200.DataKubunType.明細)
                {
                    args.NewValue = data.SyohinMei2;
                }
            }
            else if (args.Name == "KikakuCell")
            {
                if (data.DataKubun == BESF200.DataKubunType.明細)
                {
                    args.NewValue = data.KikakuKataban;
                }
            }
            else if (args.Name == "ColorCell")
            {
                if (data.DataKubun == BESF200.DataKubunType.明細)
                {
                    args.NewValue = data.Color;
                }
            }
            else if (args.Name == "SizeCell")
            {
                if (data.DataKubun == BESF200.DataKubunType.明細)
                {
                    args.NewValue = data.Size;
                }
            }
        }


        /// <summary>
        /// Completes the date range control's pending input and calls its Exchange before base
        /// validation, so validation sees the control's final values.
        /// </summary>
        public override bool ValidateFormItemValues()
        {
            this.RangeDate.CompleteCurrent();
            this.RangeDate.Exchange();

            return base.ValidateFormItemValues();
        }

        /// <summary>
        /// Shows the document's added-record total, then adds a tree node for every Key1Code that
        /// has a 全体 row. The existence check means repeated calls add only keys not yet in the
        /// tree.
        /// </summary>
        protected override void UpdateRowCount()
        {
            this.RecordCount.Text = string.Format("{0}件", ViewDocument.AddedRecordCount);
            this.StatusBar.Update();

            //更新後件数が1件以上あったら、ツリーに表示する。
            string code = String.Empty;
            // Grouping by Key1Code gives one candidate node per key even if several 全体 rows share
            // it.
            foreach (var linqKeyGroup in this.ViewDocument.SF200Result.Where(be=>be.DataKubun == BESF200.DataKubunType.全体).GroupBy(be => be.Key1Code))
            {
                if (!this.PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary(linqKeyGroup.Key))
                {
                    string name = linqKeyGroup.First().Key1Mei1;
                    code = KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, linqKeyGroup.Key, name);
                    // Each node's key and Tag both hold the raw code, while its text is the edited
                    // code and name; UpdateViewData filters by the Tag.
                    this.PelrinixInquiryTable.TreeView.Nodes.Add(linqKeyGroup.Key, code).Tag = linqKeyGroup.Key;
                }
            }
            
            // The first node is selected whenever the tree has any nodes;
            // MainForm_TreeViewAfterSelect rebuilds the grid for the selected node.
            if (0 < this.PelrinixInquiryTable.TreeView.Nodes.Count)
            {
                //0件でなければ先頭を選択状態にする
                TreeViewSelectedNode = this.PelrinixInquiryTable.TreeView.Nodes[0];
            }
        }

        /// <summary>
        /// Every tree selection rebuilds m_DisplayEntity and the grid for the chosen Key1Code.
        /// </summary>
        protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
        {
            UpdateViewData();
        }

        /// <summary>
        /// Finishes a query: results for any document other than the current one are ignored, then
        /// status, progress bar and focus are set by outcome.
        /// </summary>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            if (viewDocument != this.ViewDocument)
            {
                return;
            }

            ViewDocument ctrlViewDocument = viewDocument as ViewDocument;

            this.ProgressBarVisible = false;
            // The status message is set before the cancel check, so a cancelled query still
            // reports that state.
            this.StatusMessage.Text = ctrlViewDocument.Canceled ? Messages.OperationCanceled : Messages.InquiryCompleted;

            if (ctrlViewDocument.Canceled)
            {
                return;
            }

            // An empty result clears the count, tells the user and sends focus back to the date
            // range for a new query.
            if (ctrlViewDocument.SF200Result.Count == 0)
            {
                this.RecordCount.Text = string.Empty;
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
                RangeDate.Focus();
                return;
            }

            // The grid becomes a tab stop only after data has arrived.
            this.PelrinixInquiryTable.ViewMain.TabStop = true;

            this.UpdateMeisaisu();

            //ツリーにフォーカスを設定する
            this.PelrinixInquiryTable.TreeView.Focus();
        }


        /// <summary>
        /// Shows the item selection dialog. Current widths are saved into the item list first so
        /// the dialog sees them; a cancelled dialog leaves the grid untouched.
        /// </summary>
        protected override void OnOutputSettings()
        {
            // A copy of the condition taken before the dialog is the baseline for the change
            // checks below.
            BESF200Condition preSettingInfo = this.ReportController.CurrentCondition.Clone();
            this.PutColWidths();
            if (this.ReportController.ShowItemSelectDialog(this) != DialogResult.OK)
            {
                return;
            }

            BESF200Condition currSettingInfo = this.ReportController.CurrentCondition;

            this.SetColWidths();

            //連続の場合はツリーを非表示とし、ビューの左端から表示します
            if (preSettingInfo.IsScd != currSettingInfo.IsScd)
            {
                PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.None);
                PelrinixInquiryTable.ViewMain.Rows.Clear();
                PelrinixInquiryTable.ViewMain.UpdateView();

                SetFooterTitle();
            }

            // Focus moves to the grid only when some setting changed and a document exists.
            if (!preSettingInfo.Equals(currSettingInfo) && ViewDocument != null)
            {
                //設定値が一つでも変更された場合はフォーカスをビューに設定する
                PelrinixInquiryTable.ViewMain.Focus();
            }
        }


        /// <summary>
        /// 行コピー時のデータ
        /// </summary>
        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            // Starts from the displayed text and replaces non-blank cells with raw values, so
            // copies keep full dates and unformatted numbers; blank cells stay blank.
            List<string> rowData = base.GetRowCopyData(rowIndex, targetCellNames);
            BESF200 data = new BESF200();

            data = m_DisplayEntity[rowIndex];
            for (int i = 0; i < targetCellNames.Count; i++)
            {
                if (String.IsNullOrEmpty(rowData[i].Trim()))
                {
                    continue;
                }

                switch (targetCellNames[i])
                {
                    // The transfer date is replaced only on 明細 rows; other rows keep their
                    // displayed text. Dates use a fixed year/month/day pattern.
                    case "FurikaebiCell": if (data.DataKubun != BESF200.DataKubunType.明細) { continue; } rowData[i] = data.Furikaebi.ToString("yyyy/MM/dd"); break;
                    case "LotYukoKigenCell": rowData[i] = data.LotLimit.ToString("yyyy/MM/dd"); break;
                    // Numeric cells are rewritten from the entity values with their digit counts;
                    // amounts use 0 digits.
                    case "IriCell": rowData[i] = TORMETO.Pelrinix.ClTools.ClTool.GetCopyValueString(data.Irisu, data.IrisuKeta); break;
                    case "HakoCell": rowData[i] = TORMETO.Pelrinix.ClTools.ClTool.GetCopyValueString(data.Hakosu, data.HakosuKeta); break;
                    case "SuryoCell": rowData[i] = TORMETO.Pelrinix.ClTools.ClTool.GetCopyValueString(data.Suryo, data.SuryoKeta); break;
                    case "TankaCell": rowData[i] = TORMETO.Pelrinix.ClTools.ClTool.GetCopyValueString(data.Tanka, data.TankaKeta); break;
                    case "KingakuCell": rowData[i] = TORMETO.Pelrinix.ClTools.ClTool.GetCopyValueString(data.Kingaku, 0); break;
                }
            }
            return rowData;
        }

        /// <summary>
        /// ズーム可能かを返します
        /// </summary>
        protected override bool GetZoomEnabled()
        {
            // Zoom needs the base conditions and a 明細 row under the selection; other row kinds
            // have nothing to open.
            if (!base.GetZoomEnabled())
            {
                return false;
            }

            if (m_DisplayEntity[this.PelrinixInquiryTable.ViewMain.SelectedArea.Y].DataKubun == BESF200.DataKubunType.明細)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// ズームを実行します
        /// </summary>
        protected override void ExecuteZoom(int row)
        {
            // Opens the SF100 client for the row's HeaderId; only rows passed by GetZoomEnabled
            // are expected here.
            this.ReportController.CallLaunchClient("SF100", m_DisplayEntity[row].HeaderId, true);
        }

        /// <summary>
        /// Runs the base error display first, then shows business errors only when the object is a
        /// result for a BESF200 list; any other type stops after the base call.
        /// </summary>
        protected override void DisplayConstraintError(object obj)
        {
            base.DisplayConstraintError(obj);

            BusinessEntityResult<List<BESF200>> businessResult = obj as BusinessEntityResult<List<BESF200>>;
            if (businessResult == null)
            {
                return;
            }

            this.ShowBusinessError(businessResult);
        }

        private void UpdateMeisaisu()
        {
            // Counts only 明細 rows, so 振替日, 計 and 全体 rows are excluded. For example, 3 明細 rows with
            // 1 振替日, 1 計 and 1 全体 row show 3.
            RecordCount.Text = string.Format("{0}件", m_DisplayEntity.Count(entity => entity.DataKubun == BESF200.DataKubunType.明細));
            StatusBar.Update();
        }
        #endregion
    }
}
