/*
 * Shows a list of order records (BEOrder) as a table with two text lines per row and a checkbox on
 * each row, and hands the checked rows to the report controller for printing or preview. When a
 * fetch completes, ViewCompleted builds ListIsOutput with one true flag per result row and sets
 * the table's row count. The table then asks for each cell's value through
 * ViewMain_DemandCellData, which reads S3800Result and ListIsOutput at the same row index.
 * Checkbox edits and the all-check and all-uncheck buttons write into ListIsOutput and refresh the
 * "checked/total" count. Before print or preview, UpdateRecord rereads the checkboxes and
 * CreatePrintRecord copies the checked orders into ReportController.DataList. Column widths are
 * read from and written back to ReportController.KomokuColumnList, and the two total cells under
 * the tekiyo name are kept at half the column width each.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using TORMETO.Controls;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Tools;
using TORMETO.BaseFramework;
using TORMETO.ClientProxy;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.UITools;
using TORMETO.Controls.Controls;

namespace TORMETO.Pelrinix.Client.Report.S3800
{
    public partial class MainForm : PelrinixReportTableFormBase
    {
        /// <summary>
        /// Gives the base document as this screen's ViewDocument type. The explicit cast throws if
        /// the base holds another document type, so the base must hold an S3800 ViewDocument.
        /// </summary>
        internal new ViewDocument ViewDocument
        {
            get { return (ViewDocument)base.ViewDocument; }
        }

        /// <summary>
        /// Typed view of the base controller. The setter passes straight through, so the base class
        /// and this form work on one controller instance.
        /// </summary>
        internal new ReportController ReportController
        {
            get { return (ReportController)base.ReportController; }
            set { base.ReportController = value; }
        }

        /// <summary>
        /// One checkbox flag per row of ViewDocument.S3800Result, matched by index. It stays null
        /// until the first non-empty fetch completes, which UpdateMeisaisu checks for.
        /// </summary>
        internal List<BEIsOutput> ListIsOutput { get; set; }

        public MainForm()
        {
            InitializeComponent();

            // InitializeComponent in the designer part never creates the container. One is made
            // here so the controller receives a non-null container, and Dispose then disposes it
            // with the form.
            if (this.components == null)
            {
                components = new System.ComponentModel.Container();
            }
            this.ReportController = new ReportController(this, this.components);
        }

        protected override void InitializeMainView()
        {
            // The row count stays zero while the columns are rebuilt. ViewCompleted sets the real
            // count later through UpdateViewData.
            MainTable.DataRowCount = 0;
            InitializeView();
            // KoteiColumn (checkbox, order date and order number) is the one column fixed at the
            // start of the table.
            MainTable.FixBeginColumnCount = 1;
            // Rows are selected as a whole, one at a time, with no column selection and no
            // splitter.
            MainTable.SelectRowMode = true;
            MainTable.SelectColumnsMode = false;
            MainTable.InputFrameMode = true;
            MainTable.MultiSelectMode = false;
            MainTable.SplitterEnabled = false;
            MainTable.AutoInputMode = true;
            MainTable.HeadContextMenuStrip = ContextMenuStripHeader;
            MainTable.UpdateView();

            // Handlers are attached after the layout is built. CellValueChanged is what keeps
            // ListIsOutput in step with checkbox edits in the table.
            MainTable.ClickCell += new CellEventHandler(MainTable_ClickCell);
            MainTable.ValidatingCell += new CancelCellEventHandler(MainTable_ValidatingCell);
            MainTable.CellValueChanged += new EditingCellEventHandler(MainTable_CellValueChanged);
            MainTable.EnterFirstCellFocus += new EventHandler<TORMETO.Controls.HandleCellEventArgs>(MainTable_EnterFirstCellFocus);
        }

        protected override void InitializeView()
        {
            base.InitializeView();

            TormetoColumn _col;
            TormetoCell _cell;

            #region 固定列の幅
            // Widths of the four fixed-part items as stored in KomokuColumnList, matched by item
            // Name. A name missing from the list leaves its width at 0.
            float _colWidthKotei1 = 0;
            float _colWidthKotei2 = 0;
            float _colWidthKotei3 = 0;
            float _colWidthKotei4 = 0;

            foreach (KomokuItem _item in this.ReportController.KomokuColumnList)
            {
                switch (_item.Name)
                {
                    case "IsOutput": _colWidthKotei1 = _item.ColumnWidth; break;
                    case "Hachubi": _colWidthKotei2 = _item.ColumnWidth; break;
                    case "ChumonNo": _colWidthKotei3 = _item.ColumnWidth; break;
                    case "Tekiyomei": _colWidthKotei4 = _item.ColumnWidth; break;
                }
            }
            #endregion


            #region ヘッダ行の作成
            // The header is two text lines tall, so each column can stack an upper cell
            // (TextLocation y 0) and a lower cell (y 1).
            MainTable.HeadTextHeight = 2.0f;

            //固定列
            _col = new TormetoColumn("KoteiColumn");
            // The three fixed header cells sit side by side, each starting where the previous one
            // ends. With stored widths 30, 80 and 70, they start at x 0, 30 and 110.
            _cell = CreateCellFixText("IsOutput", "出力");
            _cell.TextLocation = new PointF(0, 0);
            _cell.TextWidth = _colWidthKotei1;
            _col.Cells.Add(_cell);

            _cell = CreateCellFixText("Hachubi", "発注日");
            _cell.TextLocation = new PointF(_colWidthKotei1, 0);
            _cell.TextWidth = _colWidthKotei2;
            _col.Cells.Add(_cell);

            _cell = CreateCellFixText("ChumonNo", "注文No");
            _cell.TextLocation = new PointF(_colWidthKotei1+ _colWidthKotei2, 0);
            _cell.TextWidth = _colWidthKotei3;
            _col.Cells.Add(_cell);

            MainTable.HeadColumns.Add(_col);

            //発注先コード
            _col = new TormetoColumn("ColHachusakiCode");
            // This single header cell has no location or height set. The matching body column
            // instead stacks a blank cell over the value.
            _cell = new TormetoCell("発注先コード", CellType.Text);
            _cell.CellStyle.Alignment = StringAlignment.Center;
            _cell.CellStyle.LineAlignment = StringAlignment.Center;
            _col.Cells.Add(_cell);
            MainTable.HeadColumns.Add(_col);

            //発注先名
            _col = new TormetoColumn("ColHachusakiMei1");
            // Two stacked header cells, each one line tall, label the two name lines of the body
            // column below.
            _cell = new TormetoCell("発注先名１", CellType.Text);
            _cell.CellStyle.Alignment = StringAlignment.Center;
            _cell.CellStyle.LineAlignment = StringAlignment.Center;
            _cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            _cell.CellStyle.Border = BorderStyle.Fixed3D;
            _cell.TextLocation = new PointF(0, 0);
            _cell.TextHeight = 1.0f;
            _col.Cells.Add(_cell);
            
            _cell = new TormetoCell("発注先名２", CellType.Text);
            _cell.CellStyle.Alignment = StringAlignment.Center;
            _cell.CellStyle.LineAlignment = StringAlignment.Center;
            _cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            _cell.CellStyle.Border = BorderStyle.Fixed3D;
            _cell.TextLocation = new PointF(0,1.0f);
            _cell.TextHeight = 1.0f;
            _col.Cells.Add(_cell);
            MainTable.HeadColumns.Add(_col);
            
            //摘要
            _col = new TormetoColumn("ColTekiyomei");
            // The upper cell spans the whole column for the tekiyo name. The lower line is split
            // between the two totals.
            _cell = new TormetoCell("摘要名", CellType.Text);
            _cell.CellStyle.Alignment = StringAlignment.Center;
            _cell.CellStyle.LineAlignment = StringAlignment.Center;
            _cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            _cell.CellStyle.Border = BorderStyle.Fixed3D;
            _cell.TextLocation = new PointF(0,0);
            _cell.TextHeight = 1.0f;
            _col.Cells.Add(_cell);
            //合計金額
            _cell = new TormetoCell("税抜合計", CellType.Text);
            _cell.CellStyle.Alignment = StringAlignment.Center;
            _cell.CellStyle.LineAlignment = StringAlignment.Center;
            _cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            _cell.CellStyle.Border = BorderStyle.Fixed3D;
            _cell.TextLocation = new PointF(0,1.0f);
            // The lower line is halved from the stored Tekiyomei width. With a width of 200, 税抜合計
            // covers x 0 to 100 and 税込合計 starts at x 100 with a width of 100.
            // ViewMain_ColumnUserResized and OnRestoreWidth recompute this split whenever the
            // width changes.
            _cell.TextWidth = _colWidthKotei4 * 0.5f;
            _cell.TextHeight = 1.0f;
            _col.Cells.Add(_cell);

            _cell = new TormetoCell("税込合計", CellType.Text);
            _cell.CellStyle.Alignment = StringAlignment.Center;
            _cell.CellStyle.LineAlignment = StringAlignment.Center;
            _cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            _cell.CellStyle.Border = BorderStyle.Fixed3D;
            _cell.TextLocation = new PointF(_colWidthKotei4 * 0.5f, 1.0f);
            _cell.TextHeight = 1.0f;
            _cell.TextWidth = _colWidthKotei4 * 0.5f;
            _col.Cells.Add(_cell);
            MainTable.HeadColumns.Add(_col);

            //先方担当者
            _col = new TormetoColumn("ColSenpoTantousyaMei");
            _cell = new TormetoCell("先方担当者名", CellType.Text);
            _cell.CellStyle.Alignment = StringAlignment.Center;
            _cell.CellStyle.LineAlignment = StringAlignment.Center;
            _cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            _cell.CellStyle.Border = BorderStyle.Fixed3D;
            _cell.TextLocation = new PointF(0, 0);
            _cell.TextHeight = 1.0f;
            _col.Cells.Add(_cell);
            //敬称
            _cell = new TormetoCell("敬称", CellType.Text);
            _cell.CellStyle.Alignment = StringAlignment.Center;
            _cell.CellStyle.LineAlignment = StringAlignment.Center;
            _cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            _cell.CellStyle.Border = BorderStyle.Fixed3D;
            _cell.TextLocation = new PointF(0, 1.0f);
            _cell.TextHeight = 1.0f;
            _col.Cells.Add(_cell);
            MainTable.HeadColumns.Add(_col);

            //TEL
            _col = new TormetoColumn("ColTel");
            _cell = new TormetoCell("電話番号", CellType.Text);
            _cell.CellStyle.Alignment = StringAlignment.Center;
            _cell.CellStyle.LineAlignment = StringAlignment.Center;
            _cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            _cell.CellStyle.Border = BorderStyle.Fixed3D;
            _cell.TextLocation = new PointF(0, 0);
            _cell.TextHeight = 1.0f;
            _col.Cells.Add(_cell);
            //FAX
            _cell = new TormetoCell("FAX", CellType.Text);
            _cell.CellStyle.Alignment = StringAlignment.Center;
            _cell.CellStyle.LineAlignment = StringAlignment.Center;
            _cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            _cell.CellStyle.Border = BorderStyle.Fixed3D;
            _cell.TextLocation = new PointF(0, 1.0f);
            _cell.TextHeight = 1.0f;
            _col.Cells.Add(_cell);
            MainTable.HeadColumns.Add(_col);

            //郵便番号
            _col = new TormetoColumn("ColYubinBango");
            _cell = new TormetoCell("郵便番号", CellType.Text);
            _cell.CellStyle.Alignment = StringAlignment.Center;
            _cell.CellStyle.LineAlignment = StringAlignment.Center;
            _col.Cells.Add(_cell);
            MainTable.HeadColumns.Add(_col);

            //住所
            _col = new TormetoColumn("ColJyusyo1");
            _cell = new TormetoCell("住所１", CellType.Text);
            _cell.CellStyle.Alignment = StringAlignment.Center;
            _cell.CellStyle.LineAlignment = StringAlignment.Center;
            _cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            _cell.CellStyle.Border = BorderStyle.Fixed3D;
            _cell.TextLocation = new PointF(0, 0);
            _cell.TextHeight = 1.0f;
            _col.Cells.Add(_cell);
            _cell = new TormetoCell("住所２", CellType.Text);
            _cell.CellStyle.Alignment = StringAlignment.Center;
            _cell.CellStyle.LineAlignment = StringAlignment.Center;
            _cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            _cell.CellStyle.Border = BorderStyle.Fixed3D;
            _cell.TextLocation = new PointF(0, 1.0f);
            _cell.TextHeight = 1.0f;
            _col.Cells.Add(_cell);
            MainTable.HeadColumns.Add(_col);

            // Runs after every header column is added. The AllowUserResize = false settings near
            // the end of InitializeView come later, so they win for the fixed cells.
            SetUserResize(MainTable.HeadColumns);

            #endregion

            #region 明細行の作成
            
            // Each data row is also two lines tall, to match the header's stacked cells.
            MainTable.BodyTextHeight = 2.0f;

            //固定列
            _col = new TormetoColumn("KoteiColumn");
            // The only editable cell in the table, a checkbox. Its value comes from ListIsOutput
            // through DemandCellData, and edits go back through MainTable_CellValueChanged.
            _cell = new TormetoCell("IsOutput", TORMETO.Controls.CellType.CheckBox);
            _cell.CellStyle.Alignment = StringAlignment.Center;
            _cell.CellStyle.LineAlignment = StringAlignment.Center;
            _cell.CellStyle.BorderSide = CellBorderSide.Right | CellBorderSide.Bottom;
            _cell.CellStyle.BorderColor = System.Drawing.SystemColors.Window;
            _cell.CellStyle.Border = BorderStyle.Fixed3D;
            _cell.TextLocation = new PointF(0, 0);
            _cell.TextWidth = _colWidthKotei1;
            _cell.EditMode = true;
            _cell.Enabled = true;
            _cell.TabStop = true;
            _col.Cells.Add(_cell);

            // DemandCellData has no branch for the Blank cells, so they receive no value. This
            // puts the date and the order number on the row's lower line.
            _cell = CreateCellText("BlankHachubi", System.Drawing.StringAlignment.Near);
            _cell.CellStyle.BorderSide = CellBorderSide.Right | CellBorderSide.Bottom;
            _cell.CellStyle.Border = BorderStyle.Fixed3D;

            _cell.TextLocation = new PointF(_colWidthKotei1, 0);
            _cell.TextWidth = _colWidthKotei2;
            _cell.TextHeight = 1.0f;
            _col.Cells.Add(_cell);

            _cell = CreateCellText("Hachubi", System.Drawing.StringAlignment.Near);
            _cell.CellStyle.BorderSide = CellBorderSide.Right | CellBorderSide.Bottom;
            _cell.CellStyle.Border = BorderStyle.Fixed3D;
            _cell.TextLocation = new PointF(_colWidthKotei1, 1);
            _cell.TextWidth = _colWidthKotei2;
            _cell.TextHeight = 1.0f;
            _col.Cells.Add(_cell);

            // The order number is right-aligned (Far), both in its blank upper cell and in the
            // value cell.
            _cell = CreateCellText("BlankChumonNo", System.Drawing.StringAlignment.Far);
            _cell.CellStyle.BorderSide = CellBorderSide.Right | CellBorderSide.Bottom;
            _cell.CellStyle.Border = BorderStyle.Fixed3D;

            _cell.TextLocation = new PointF(_colWidthKotei1 + _colWidthKotei2, 0);
            _cell.TextWidth = _colWidthKotei3;
            _cell.TextHeight = 1.0f;
            _col.Cells.Add(_cell);

            _cell = CreateCellText("ChumonNo", System.Drawing.StringAlignment.Far);
            _cell.CellStyle.BorderSide = CellBorderSide.Right | CellBorderSide.Bottom;
            _cell.CellStyle.Border = BorderStyle.Fixed3D;
            _cell.TextLocation = new PointF(_colWidthKotei1 + _colWidthKotei2, 1);
            _cell.TextWidth = _colWidthKotei3;
            _cell.TextHeight = 1.0f;
            _col.Cells.Add(_cell);
            MainTable.BodyColumns.Add(_col);

            //発注先コード
            _col = new TormetoColumn("ColHachusakiCode");
            // Same blank-over-value stacking as the fixed column. The code cell sits on the lower
            // line.
            _cell = CreateCellText("BlankHachusakiCode", System.Drawing.StringAlignment.Near);
            _cell.CellStyle.BorderSide = CellBorderSide.Right | CellBorderSide.Bottom;
            _cell.TextLocation = new PointF(0, 0);
            _cell.TextHeight = 1.0f;
            _col.Cells.Add(_cell);
            _cell = CreateCellText("HachusakiCode", System.Drawing.StringAlignment.Near);
            _cell.CellStyle.BorderSide = CellBorderSide.Right | CellBorderSide.Bottom;
            _cell.TextLocation = new PointF(0, 1);
            _cell.TextHeight = 1.0f;
            _col.Cells.Add(_cell);
            MainTable.BodyColumns.Add(_col);

            //発注先名
            _col = new TormetoColumn("ColHachusakiMei1");
            // The two name lines fill the upper and lower halves of the row.
            _cell = CreateCellText("HachusakiMei1", System.Drawing.StringAlignment.Near);
            _cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            _cell.CellStyle.Border = BorderStyle.Fixed3D;

            _cell.TextLocation = new PointF(0, 0);
            _cell.TextHeight = 1.0f;
            _col.Cells.Add(_cell);
            _cell = CreateCellText("HachusakiMei2", System.Drawing.StringAlignment.Near);
            _cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            _cell.CellStyle.Border = BorderStyle.Fixed3D;
            _cell.TextLocation = new PointF(0, 1);
            _cell.TextHeight = 1.0f;
            _col.Cells.Add(_cell);
            MainTable.BodyColumns.Add(_col);

            //摘要名
            _col = new TormetoColumn("ColTekiyomei");
            // The upper line holds the tekiyo text (OrderHeader.Tekiyo). The two totals share the
            // lower line.
            _cell = CreateCellText("TekiyoMei", System.Drawing.StringAlignment.Near);
            _cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            _cell.CellStyle.Border = BorderStyle.Fixed3D;

            _cell.TextLocation = new PointF(0, 0);
            _cell.TextHeight = 1.0f;
            _col.Cells.Add(_cell);

            // The totals are right-aligned and use the same half-width split as the header. The 税込
            // total starts at half the stored width.
            _cell = CreateCellText("ZeinukiGokei", System.Drawing.StringAlignment.Far);
            _cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            _cell.CellStyle.Border = BorderStyle.Fixed3D;
            _cell.TextLocation = new PointF(0, 1);
            _cell.TextHeight = 1.0f;
            _cell.TextWidth = _colWidthKotei4 * 0.5f;
            _col.Cells.Add(_cell);
            _cell = CreateCellText("ZeikomiGokei", System.Drawing.StringAlignment.Far);
            _cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            _cell.CellStyle.Border = BorderStyle.Fixed3D;
            _cell.TextLocation = new PointF(_colWidthKotei4 * 0.5f, 1);
            _cell.TextHeight = 1.0f;
            _cell.TextWidth = _colWidthKotei4 * 0.5f;
            _col.Cells.Add(_cell);
            MainTable.BodyColumns.Add(_col);

            //先方担当者
            _col = new TormetoColumn("ColSenpoTantousyaMei");
            _cell = CreateCellText("SenpoTantousyaMei", System.Drawing.StringAlignment.Near);
            _cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            _cell.CellStyle.Border = BorderStyle.Fixed3D;
            _cell.TextLocation = new PointF(0, 0);
            _cell.TextHeight = 1.0f;
            _col.Cells.Add(_cell);
            // The honorific under the contact name. DemandCellData chooses between Keisyo and
            // Keisyo2 for this cell.
            _cell = CreateCellText("Keisyo", System.Drawing.StringAlignment.Near);
            _cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            _cell.CellStyle.Border = BorderStyle.Fixed3D;
            _cell.TextLocation = new PointF(0, 1);
            _cell.TextHeight = 1.0f;
            _col.Cells.Add(_cell);
            MainTable.BodyColumns.Add(_col);

            //電話・FAX
            _col = new TormetoColumn("ColTel");
            _cell = CreateCellText("Tel", System.Drawing.StringAlignment.Near);
            _cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            _cell.CellStyle.Border = BorderStyle.Fixed3D;
            _cell.TextLocation = new PointF(0, 0);
            _cell.TextHeight = 1.0f;
            _col.Cells.Add(_cell);
            _cell = CreateCellText("Fax", System.Drawing.StringAlignment.Near);
            _cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            _cell.CellStyle.Border = BorderStyle.Fixed3D;
            _cell.TextLocation = new PointF(0, 1);
            _cell.TextHeight = 1.0f;
            _col.Cells.Add(_cell);
            MainTable.BodyColumns.Add(_col);

            //郵便番号
            _col = new TormetoColumn("ColYubinBango");
            // The blank upper cell drops the postal code onto the lower line, as in the code
            // column.
            _cell = CreateCellText("BlankYubinBango", System.Drawing.StringAlignment.Near);
            _cell.CellStyle.BorderSide = CellBorderSide.Right | CellBorderSide.Bottom;
            _cell.TextLocation = new PointF(0, 0);
            _cell.TextHeight = 1.0f;
            _col.Cells.Add(_cell);
            _cell = CreateCellText("YubinBango", System.Drawing.StringAlignment.Near);
            _cell.CellStyle.BorderSide = CellBorderSide.Right | CellBorderSide.Bottom;
            _cell.TextLocation = new PointF(0, 1);
            _cell.TextHeight = 1.0f;
            _col.Cells.Add(_cell);
            MainTable.BodyColumns.Add(_col);

            //住所
            _col = new TormetoColumn("ColJyusyo1");
            // The two address lines are stacked in one column.
            _cell = CreateCellText("Jyusyo1", System.Drawing.StringAlignment.Near);
            _cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            _cell.CellStyle.Border = BorderStyle.Fixed3D;
            _cell.TextLocation = new PointF(0, 0);
            _cell.TextHeight = 1.0f;
            _col.Cells.Add(_cell);
            _cell = CreateCellText("Jyusyo2", System.Drawing.StringAlignment.Near);
            _cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            _cell.CellStyle.Border = BorderStyle.Fixed3D;
            _cell.TextLocation = new PointF(0, 1);
            _cell.TextHeight = 1.0f;
            _col.Cells.Add(_cell);
            MainTable.BodyColumns.Add(_col);

            // Applied after all body columns exist, so it covers every body column.
            SetUserResize(MainTable.BodyColumns);
            #endregion

            //固定列のリサイズ不可
            MainTable.HeadColumns[0].AllowUserResize = false;
            // Only the fixed column's first three header cells are locked, matching the three
            // header cells added above. A drag on the fixed column is instead handled in
            // ViewMain_ColumnUserResized through its last cell.
            MainTable.HeadColumns[0].Cells[0].AllowUserResize = false;
            MainTable.HeadColumns[0].Cells[1].AllowUserResize = false;
            MainTable.HeadColumns[0].Cells[2].AllowUserResize = false;
            //摘要のセルは結合しているのでリサイズ不可
            MainTable.HeadColumns["ColTekiyomei"].Cells["税抜合計"].AllowUserResize = false;

            // Applies the rebuilt header and body layout to the table.
            MainTable.UpdateTable();
        }

        /// <summary>
        /// Shows "checked/total件" in the status bar; for example, 3 checked rows out of 5 give
        /// "3/5件". If no fetch has filled ListIsOutput or the result is empty, it does nothing and
        /// leaves the previous text.
        /// </summary>
        private void UpdateMeisaisu()
        {
            if (this.ListIsOutput != null && this.ViewDocument != null && this.ViewDocument.S3800Result.Count() != 0)
            {
                // Counts the rows whose flag is true. The total is the result count, not the
                // number of rows shown.
                int _count = this.ListIsOutput.FindAll(target => target.IsOutput).Count();
                this.RecordCount.Text = string.Format("{0}/{1}件", _count, this.ViewDocument.S3800Result.Count());

                this.StatusBar.Update();
            }
        }

        private void UpdateViewData()
        {
            // Rows are cleared and the count is reset to 0 before the new count is set, so the
            // table is rebuilt for the new result.
            this.MainTable.Rows.Clear();
            this.MainTable.DataRowCount = 0;
            // Stores the inquiry tree view's current selection in the base-class property.
            TreeViewSelectedNode = this.PelrinixInquiryTable.TreeView.SelectedNode;
            // Setting the count is what makes the table demand cell data for rows 0 to Count − 1.
            this.MainTable.DataRowCount = this.ViewDocument.S3800Result.Count;

            UpdateMeisaisu();

            // Scrolls back to the first row before redrawing.
            this.MainTable.ScrollVertical(false, ScrollChangeType.Begin);
            this.MainTable.UpdateView();
        }

        /// <summary>
        /// This screen has no form item values to load.
        /// </summary>
        protected override void InitializeFormItemValues()
        {
        }
        
        /// <summary>
        /// This screen has no form item values to collect.
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
        }

        /// <summary>
        /// The base class's row-count refresh goes to the checked/total display.
        /// </summary>
        protected override void UpdateRowCount() 
        {
            this.UpdateMeisaisu();
        }
        
        /// <summary>
		/// 制約エラー時処理一般化
		/// </summary>
		/// <param name="obj"></param>
		protected override void DisplayConstraintError( object obj )
		{
			// Status text, count and progress bar are reset before the type check, so they are
			// cleared even when obj is not an order result.
			this.StatusMessage.Text = string.Empty;
			this.RecordCount.Text = string.Empty;
			this.ProgressBarVisible = false;

			// Only an order-list result is shown as a business error. Anything else stops after
			// the reset.
			BusinessEntityResult<List<BEOrder>> _ret = obj as BusinessEntityResult<List<BEOrder>>;

			if ( _ret == null )
			{
				return;
			}

			this.ShowBusinessError( _ret );
		}

        /// <summary>
        /// 勘定科目幅保持値の反映
        /// </summary>
        protected override void SetColWidths()
        {
            // Adds up the widths of the fixed-part items that are shown, to give the total width
            // of KoteiColumn.
            float _width1 = 0;
            foreach (KomokuItem _item in this.ReportController.KomokuColumnList)
            {
                // An item whose ColumnName names a header column sets that column's width in both
                // header and body. The other items are the fixed-part cells, matched by Name.
                if (this.MainTable.HeadColumns[_item.ColumnName] != null)
                {
                    this.MainTable.HeadColumns[_item.ColumnName].TextWidth = _item.ColumnWidth;
                    this.MainTable.BodyColumns[_item.ColumnName].TextWidth = _item.ColumnWidth;
                }
                else
                {
                    switch (_item.Name)
                    {
                        case "IsOutput":
                            _width1 += _item.ColumnWidth;
                            this.MainTable.HeadColumns[0].Cells["IsOutput"].TextWidth = _item.ColumnWidth;
                            this.MainTable.BodyColumns[0].Cells["IsOutput"].TextWidth = _item.ColumnWidth;
                            break;
                        case "Hachubi":
                            _width1 += _item.ColumnWidth;
                            // The date and order-number widths are set on
                            // PelrinixInquiryTable.ViewMain. The checkbox width is set on
                            // MainTable.
                            this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["Hachubi"].TextWidth = _item.ColumnWidth;
                            this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["Hachubi"].TextWidth = _item.ColumnWidth;
                            break;
                        case "ChumonNo":
                            // With automatic numbering, the order-number cell gets width 0 and
                            // adds nothing to the fixed width; otherwise it counts like the other
                            // fixed cells. For example, widths 30, 80 and 70 give a fixed column
                            // of 110 under Auto and 180 otherwise.
                            if (this.ReportController.OrderCondition.DenpyoNoType == BEOrder.DenpyoNoType.Auto)
                            {
                                this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["ChumonNo"].TextWidth = 0;
                                this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["ChumonNo"].TextWidth = 0;
                            }
                            else
                            {
                                _width1 += _item.ColumnWidth;
                                this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["ChumonNo"].TextWidth = _item.ColumnWidth;
                                this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["ChumonNo"].TextWidth = _item.ColumnWidth;
                            }
                            break;
                    }
                }

                // This is set on every pass through the loop, so the fixed column ends up with the
                // total reached after the last item.
                this.MainTable.HeadColumns["KoteiColumn"].TextWidth = _width1;
                this.MainTable.BodyColumns["KoteiColumn"].TextWidth = _width1;
            }

            // Sets the footer height to zero.
            this.MainTable.FootTextHeight = 0;
        }

        /// <summary>
        /// 科目幅の出力
        /// </summary>
        protected override void PutColWidths()
        {
            // Copies the current header widths back into KomokuColumnList. Items without a
            // matching header column (the fixed-part cells) and columns at width 0 keep their
            // stored value.
            foreach (KomokuItem _item in this.ReportController.KomokuColumnList)
            {
                if (this.MainTable.HeadColumns[_item.ColumnName] != null && this.MainTable.HeadColumns[_item.ColumnName].TextWidth != 0)
                {
                    _item.ColumnWidth = this.MainTable.HeadColumns[_item.ColumnName].TextWidth;
                }
            }
        }

        /// <summary>
        /// （テーブル型帳票の項目用）前回保存値のロード処理
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            // Set before base.OnShown runs, so the flag is already on when the base class handles
            // the first show.
            this.ReportController.CurrentCondition.LoadOnInit = true;
            base.OnShown(e);
        }

        /// <summary>
        /// （テーブル型帳票の項目用）日付有効性チェック付き起動処理
        /// </summary>
        protected override void OnEditCondition()
        {
            // Validates the row being edited before the condition editing in the base class
            // starts.
            this.MainTable.ValidateInputRow();
            base.OnEditCondition();
        }

        /// <summary>
        /// 画面呼出し完了通知
        /// </summary>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // Ignores completion notices that belong to any other document instance.
            if (viewDocument != this.ViewDocument)
            {
                return;
            }

            ViewDocument _viewDocument = viewDocument as ViewDocument;

            //ＵＩの入力制御
            this.ProgressBarVisible = false;
            // A cancelled fetch leaves a message in the status text; a completed fetch clears it.
            this.StatusMessage.Text = ((ViewDocument)this.ViewDocument).Canceled ? "データ取得processを中断しました。" : "";

            //データ取得処理がキャンセルだった場合はメッセージの設定だけして処理を抜ける
            if (_viewDocument.Canceled)
            {
                return;
            }

            // An empty result shows a notice and sets UseMainForm to false. The table's existing
            // rows and ListIsOutput are left as they were.
            if (_viewDocument.S3800Result.Count == 0)
            {
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
                this.ReportController.UseMainForm = false;
                return;
            }

            this.MainTable.TabStop = true;

            //チェックボックスリストの初期化
            this.InitializeListIsOutput();

            // ListIsOutput has just been rebuilt for the new result. UpdateViewData must run after
            // that, because the new row count makes the table read IsOutput values from the list
            // by index.
            this.ReportController.UseMainForm = true;
            this.UpdateViewData();
        }
        
        /// <summary>
        /// カラム境界クリック時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void ViewMain_ColumnUserResized(object sender, ColumnUserResizedEventArgs e)
        {
            // The base class's resize handling runs first. The fixed column and the split totals
            // are then adjusted here.
            base.ViewMain_ColumnUserResized(sender, e);

            TormetoView _View = this.MainTable;

            //固定部
            if (e.ResizedTarget == ResizedTarget.Cell && e.TargetName == "KoteiColumn")
            {
                // A width change on the fixed column is applied to its last cell, the order
                // number, in both the header and the body, so the two stay aligned.
                TormetoColumn _col = _View.HeadColumns[e.TargetName];

                //カラム（科目名）幅がＭＩＮ値より小さくなる場合は減少幅を補正
                if (_col.Cells[_col.Cells.Count - 1].TextWidth + e.IncreasedWidth < this.MinColumnWidth)
                {
                    // If the cell would fall below MinColumnWidth, the change is replaced so the
                    // cell ends at width 5. For example, a width of 70 with IncreasedWidth −80
                    // becomes IncreasedWidth −65, giving a new width of 5.
                    e.IncreasedWidth = -1.0F * (_col.Cells[_col.Cells.Count - 1].TextWidth - 5);
                }

                _col.Cells[_col.Cells.Count - 1].TextWidth = _col.Cells[_col.Cells.Count - 1].TextWidth + e.IncreasedWidth;
                
                _col = _View.BodyColumns[e.TargetName];
                _col.Cells[_col.Cells.Count - 1].TextWidth = _col.Cells[_col.Cells.Count - 1].TextWidth + e.IncreasedWidth;
            }
                //税込・摘要部
            else if (e.TargetName == "税込合計" || e.TargetName == "ColTekiyomei")
            {
                // Both halves use the width the column will have after the change (TextWidth +
                // IncreasedWidth). For example, 200 grown by 40 gives two totals of width 120, the
                // second starting at x 120.
                TormetoColumn _col = _View.HeadColumns["ColTekiyomei"];

                _col.Cells["税抜合計"].TextWidth = (_col.TextWidth + e.IncreasedWidth) * 0.5f;

                _col.Cells["税込合計"].TextLocation = new PointF((_col.TextWidth + e.IncreasedWidth) * 0.5f, 1.0f);
                _col.Cells["税込合計"].TextWidth = (_col.TextWidth + e.IncreasedWidth) * 0.5f;

                _col = _View.BodyColumns["ColTekiyomei"];

                _col.Cells["ZeinukiGokei"].TextWidth = (_col.TextWidth + e.IncreasedWidth) * 0.5f;

                _col.Cells["ZeikomiGokei"].TextLocation = new PointF((_col.TextWidth + e.IncreasedWidth) * 0.5f, 1.0f);
                _col.Cells["ZeikomiGokei"].TextWidth = (_col.TextWidth + e.IncreasedWidth) * 0.5f;
            }
            else if (e.ResizedTarget == ResizedTarget.Column)
            {
                // For other column resizes, the fixed column in header and body is passed to
                // AdjustColumnResize with the same event data.
                this.AdjustColumnResize(_View.HeadColumns["KoteiColumn"], e);

                TormetoColumn _col = _View.BodyColumns["KoteiColumn"];
                this.AdjustColumnResize(_col, e);
            }
        }

        /// <summary>
        /// TormetoViewオンデマンドデータ要求処理
        /// </summary>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // The row index reads straight into S3800Result and ListIsOutput;
            // InitializeListIsOutput gives both the same length.
            BEOrder data = this.ViewDocument.S3800Result[args.RowIndex];

            if (args.Name == "IsOutput")
            {
                args.NewValue = this.ListIsOutput[args.RowIndex].IsOutput;
            }
            else if (args.Name == "Hachubi")
            {
                // Formats the order date with KomokuEdit.EditDate, using SysInfo.Nengo from the
                // controller.
                args.NewValue = KomokuEdit.EditDate(((PelrinixOutputControllerBase)this.ReportController).SysInfo.Nengo, 1, data.OrderHeader.Hachubi);
            }
            else if (args.Name == "ChumonNo")
            {
                args.NewValue = data.OrderHeader.ChumonNo;
            }
            else if (args.Name == "HachusakiCode")
            {
                args.NewValue = data.OrderHeader.HachusakiCode;
            }
            else if (args.Name == "Tel")
            {
                args.NewValue = data.OrderHeader.TelNo;
            }
            else if (args.Name == "Fax")
            {
                args.NewValue = data.OrderHeader.FAXNo;
            }
            else if (args.Name == "YubinBango")
            {
                args.NewValue = data.OrderHeader.YubinBango;
            }
            else if (args.Name == "Jyusyo1")
            {
                args.NewValue = data.OrderHeader.Jyusyo1;
            }
            else if (args.Name == "Jyusyo2")
            {
                args.NewValue = data.OrderHeader.Jyusyo2;
            }
            else if (args.Name == "HachusakiMei1")
            {
                args.NewValue = data.OrderHeader.HachusakiMei1;
            }
            else if (args.Name == "HachusakiMei2")
            {
                args.NewValue = data.OrderHeader.HachusakiMei2;
            }
            else if (args.Name == "TekiyoMei")
            {
                args.NewValue = data.OrderHeader.Tekiyo;
            }
            else if (args.Name == "ZeinukiGokei")
            {
                // 税抜 total is KingakuGokei minus UchiZeiGokei, for example 1100 − 100 = 1000,
                // formatted for display without a digit limit.
                args.NewValue = ClTool.GetDisplayString(data.OrderTotal.KingakuGokei - data.OrderTotal.UchiZeiGokei, Digit.Max, NumericEditType.Normal, false);
            }
            else if (args.Name == "ZeikomiGokei")
            {
                // 税込 total is KingakuGokei plus SotoZeiGokei, for example 1000 + 100 = 1100.
                args.NewValue = ClTool.GetDisplayString(data.OrderTotal.KingakuGokei + data.OrderTotal.SotoZeiGokei, Digit.Max, NumericEditType.Normal, false);
            }
            else if (args.Name == "Keisyo")
            {
                // Keisyo2 is used only when a contact name exists and the condition's
                // IsSenpoTantosya is on. In every other case Keisyo is shown.
                if (!PelrinixStringTool.IsNullOrEmpty(data.OrderHeader.SenpoTantosyaMei) && this.ReportController.OrderCondition.IsSenpoTantosya)
                {
                    args.NewValue = data.OrderHeader.Keisyo2;
                }
                else
                {
                    args.NewValue = data.OrderHeader.Keisyo;
                }
            }
            else if (args.Name == "SenpoTantousyaMei")
            {
                args.NewValue = data.OrderHeader.SenpoTantosyaMei;
            }
        }

        /// <summary>
        /// After the base class restores the widths, the two totals are split again into halves of
        /// the restored column width.
        /// </summary>
        protected override void OnRestoreWidth()
        {
            base.OnRestoreWidth();

            TormetoColumn _col = MainTable.HeadColumns["ColTekiyomei"];
            // The header and body columns are checked for null separately, so a missing one does
            // not stop the other from being split.
            if (_col != null)
            {
                _col.Cells["税抜合計"].TextWidth = _col.TextWidth * 0.5f;

                _col.Cells["税込合計"].TextLocation = new PointF(_col.TextWidth * 0.5f, 1.0f);
                _col.Cells["税込合計"].TextWidth = _col.TextWidth * 0.5f;
            }

            _col = MainTable.BodyColumns["ColTekiyomei"];
            if (_col != null)
            {
                _col.Cells["ZeinukiGokei"].TextWidth = _col.TextWidth * 0.5f;

                _col.Cells["ZeikomiGokei"].TextLocation = new PointF(_col.TextWidth * 0.5f, 1.0f);
                _col.Cells["ZeikomiGokei"].TextWidth = _col.TextWidth * 0.5f;

            }
        }

        /// <summary>
        /// Creates one entry per result row, all checked by default, so that a new fetch starts
        /// with every row selected for output.
        /// </summary>
        private void InitializeListIsOutput()
        {
            this.ListIsOutput = new List<BEIsOutput>();
            for (int i = 0; i < this.ViewDocument.S3800Result.Count; i++)
            {
                this.ListIsOutput.Add(new BEIsOutput() { IsOutput = true });
            }
        }

        #region ビューのイベント処理
        /// <summary>
        /// Clicking a checkbox cell in the body moves focus to that row's checkbox; args.Point.Y is
        /// the row index.
        /// </summary>
        private void MainTable_ClickCell(object sender, CellEventArgs args)
        {
            if (args.ElementType == ViewElementType.BodyCell)
            {
                if (args.CellName == "IsOutput")
                {
                    this.MainTable.SetCellFocus(args.Point.Y, args.CellName);
                }
            }
        }

        private void MainTable_EnterFirstCellFocus(object sender, HandleCellEventArgs args)
        {
            // Marks the event as handled, so the table does not do its own first-cell focus step.
            args.Handled = true;
        }

        /// <summary>
        /// No per-cell validation is done for this screen.
        /// </summary>
        private void MainTable_ValidatingCell(object sender, CancelCellEventArgs args)
        {
        }

        private void MainTable_CellValueChanged(object sender, EditingCellEventArgs args)
        {
            // The edit is validated first, and then the new value is stored for that row.
            // EditingValue is cast to bool, which fits because the IsOutput checkbox is the only
            // editable cell.
            this.MainTable.ValidateInputCellValue();

            this.ListIsOutput[args.Point.Y].IsOutput = (bool)args.EditingValue;

            this.UpdateMeisaisu();
        }

        #endregion

        #region ツールボタン押下イベント

        /// <summary>
        /// 全選択クリック時のイベント
        /// </summary>
        protected override void OnAllCheck()
        {
            //件数０の場合は処理を抜ける
            if (this.MainTable.DataRowCount == 0)
            {
                // With no rows, ListIsOutput may still be null. DataRowCount is 0 before any data
                // has been loaded, so this exit also covers that case.
                return;
            }

            // The row being edited is validated first, so that editing state is settled before
            // every flag is overwritten.
            this.MainTable.ValidateInputRow();

            for (int i = 0; i < this.ListIsOutput.Count; i++)
            {
                this.ListIsOutput[i].IsOutput = true;
            }
            // The redraw lets the checkboxes pick up the new flags through DemandCellData.
            this.MainTable.UpdateView();
            this.UpdateMeisaisu();
        }

        /// <summary>
        /// 全解除クリック時のイベント
        /// </summary>
        protected override void OnAllUncheck()
        {
            //件数０の場合は処理を抜ける
            if (this.MainTable.DataRowCount == 0)
            {
                // Same zero-row exit as OnAllCheck, which also keeps the loop away from a null
                // list.
                return;
            }
            this.MainTable.ValidateInputRow();

            for (int i = 0; i < this.ListIsOutput.Count; i++)
            {
                this.ListIsOutput[i].IsOutput = false;
            }

            this.MainTable.UpdateView();
            this.UpdateMeisaisu();
        }

        protected override void OnFilePrint()
        {
            //件数０の場合は処理を抜ける
            if (this.MainTable.DataRowCount == 0)
            {
                // Printing with no rows is skipped.
                return;
            }

            this.MainTable.ValidateInputRow();

            // UpdateRecord must run before CreatePrintRecord, because the print list is filtered
            // by ListIsOutput.
            this.UpdateRecord();

            this.CreatePrintRecord();

            base.OnFilePrint();
        }

        protected override void OnFilePreview()
        {
            //件数０の場合は処理を抜ける
            if (this.MainTable.DataRowCount == 0)
            {
                // Preview with no rows is skipped.
                return;
            }

            this.MainTable.ValidateInputRow();

            this.UpdateRecord();
            // Preview also sends the current condition to the controller before the data list is
            // built.
            this.ReportController.SetCondition();
            this.CreatePrintRecord();

            base.OnFilePreview();
        }

        protected override void OnFilePrintSetting()
        {
            //件数０の場合は処理を抜ける
            if (this.MainTable.DataRowCount == 0)
            {
                // Print settings open only when there is data.
                return;
            }

            this.ReportController.SetCondition();
            base.OnFilePrintSetting();
        }

        /// <summary>
        /// 画面クローズ直前の処理（ヘッダ部）
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            // The row being edited is validated before the base class closes the form.
            this.MainTable.ValidateInputRow();
            base.OnClosing(e);
        }

        /// <summary>
        /// データリストのチェックボックスの値の更新
        /// </summary>
        private void UpdateRecord()
        {
            // Reads each row's checkbox from the table back into ListIsOutput by index. This
            // relies on ListIsOutput having one entry per result row, as InitializeListIsOutput
            // sets up.
            for (int i = 0; i < this.ViewDocument.S3800Result.Count; i++)
            {
                this.ListIsOutput[i].IsOutput = (bool)MainTable.GetCellValue(i, "IsOutput");
            }
            this.UpdateMeisaisu();
        }

        /// <summary>
        /// 印刷・確認データの作成
        /// </summary>
        private void CreatePrintRecord()
        {
            // A new list is built each time, holding the checked orders in table order. With
            // nothing checked the list is empty.
            this.ReportController.DataList = new List<BEOrder>();
            for (int i = 0; i < this.ViewDocument.S3800Result.Count; i++)
            {
                if (ListIsOutput[i].IsOutput)
                {
                    this.ReportController.DataList.Add(this.ViewDocument.S3800Result[i]);
                }
            }
        }

        #endregion


    }
}
