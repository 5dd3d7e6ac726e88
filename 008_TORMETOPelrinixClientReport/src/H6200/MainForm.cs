/*
 * Shows the H6200 result rows in a two-line grid where each row has an output checkbox, and hands
 * only the checked rows to the report controller for printing or preview. InitializeView builds
 * matching header and body columns, and ViewCompleted fills ListIsOutput with one flag per result
 * row, all set to true, before setting the grid's row count. The grid then asks for each value
 * through ViewMain_DemandCellData by cell name. Checkbox edits and the all-check and all-uncheck
 * commands change ListIsOutput and refresh the "checked/total" counter. Print and preview read the
 * checkboxes back into ListIsOutput and build DataList from the checked rows. Column widths are
 * kept in step with ReportController.KomokuColumnList, a width of zero hides columns depending on
 * PrintType, and the lower line of ColSyuTantousyaMei is split into two equal halves that are
 * recalculated whenever that column is resized or restored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.UITools;
using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.ClientProxy;

namespace TORMETO.Pelrinix.Client.Report.H6200
{
	/// <summary>
	/// Report form that joins the grid (MainTable), the loaded document (ViewDocument) and the
	/// report controller; the flags in ListIsOutput line up with H6200Result by row index.
	/// </summary>
	public class MainForm : PelrinixReportTableFormBase
	{
		/// <summary>
		/// Container handed to the ReportController and disposed in Dispose; the constructor
		/// creates it when the designer code leaves it null.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Casts the base document to this report's ViewDocument type so that H6200Result and
		/// Canceled can be read; the cast throws if the base holds a document of another type.
		/// </summary>
		internal ViewDocument ViewDocument
		{
			get
			{
				return (ViewDocument)base.ViewDocument;
			}
		}

		/// <summary>
		/// Casts the base controller to this report's ReportController type; the setter stores the
		/// value on the base, so both views always refer to the same controller.
		/// </summary>
		internal ReportController ReportController
		{
			get
			{
				return (ReportController)base.ReportController;
			}
			set
			{
				base.ReportController = value;
			}
		}
		/// <summary>
		/// One output flag per result row, where index i belongs to ViewDocument.H6200Result[i]; it
		/// stays null until the first non-empty load, and UpdateMeisaisu checks for that null.
		/// </summary>
		internal List<BEIsOutput> ListIsOutput { get; set; }

		private List<BEInputTokuisakiInfo> m_DisplayEntity = new List<BEInputTokuisakiInfo>();

		///******************************************************************************
		/// <summary>
		/// メインフォーム(H6200)のデフォルトコンストラクタです
		/// </summary>
		/// <remarks>
		/// <para>Notes</para>
		/// メインフォーム(H6200)のデフォルトコンストラクタです
		/// </remarks>
		///******************************************************************************
		public MainForm()
		{
			// Runs the designer setup first so that components, if the designer created it, exists
			// before the null check below.
			InitializeComponent();
			// A container is needed in any case, because the controller below takes it and Dispose
			// disposes it.
			if ( components == null )
			{
				components = new Container();		
			}
			// The controller is created with this form and the container, and every later step
			// that uses ReportController depends on it.
			this.ReportController = new ReportController(this, components);
		}

		/// <summary>
		/// Prepares the grid with no data rows, builds the columns, sets the table modes, and only
		/// then attaches the cell event handlers, so that none of them fire while the layout is
		/// being built.
		/// </summary>
		protected override void InitializeMainView()
		{
			// Sets the row count to zero before the columns are built, so that no cell data is
			// requested for rows before a result has loaded.
			this.MainTable.DataRowCount = 0;
			this.InitializeView();	

			// Pins the first three columns in the order InitializeView adds them (ColIsOutput,
			// ColNyukinbi, ColDenpyoNo), which are also the three header columns that
			// InitializeView locks against resizing.
			this.MainTable.FixBeginColumnCount = 3;
            this.MainTable.SelectRowMode = true;
            this.MainTable.SelectColumnsMode = false;
			this.MainTable.InputFrameMode = true;	// 枠形式にする
			this.MainTable.MultiSelectMode = false;
			this.MainTable.SplitterEnabled = false;	// スプリッターは使用しない
			this.MainTable.AutoInputMode = true;

            //ヘッダのコンテキストメニュー
            this.MainTable.HeadContextMenuStrip = this.ContextMenuStripHeader;

			// Applies the settings above before the handlers are attached, so this refresh does
			// not trigger the form's own handlers.
			this.MainTable.UpdateView();

			// Clicking a cell, validating it, and changing a checkbox value all go through the
			// handlers further below; the checkbox handler writes to ListIsOutput.
			this.MainTable.ClickCell += new CellEventHandler(this.MainTable_ClickCell);
			this.MainTable.ValidatingCell += new CancelCellEventHandler(this.MainTable_ValidatingCell);
			this.MainTable.CellValueChanged += new EditingCellEventHandler(this.MainTable_CellValueChanged);
			this.MainTable.EnterFirstCellFocus += new EventHandler<HandleCellEventArgs>(MainTable_EnterFirstCellFocus);
		}

		///******************************************************************************
		/// <summary>
		/// ビューの初期化処理を行います
		/// </summary>
		/// <remarks>
		/// <para>Notes</para>
		/// ビューの初期化処理を行います
		/// </remarks>
		///******************************************************************************
		protected override void InitializeView()
		{
			base.InitializeView();

			TormetoColumn col;
			TormetoCell cell;
			// 幅
			float kingakuWidth = 0;
			// Takes the stored width of the SyuTantousyaMei item, which is later split into two
			// halves. If more than one item has that name, the last one wins; if none has it, the
			// width stays 0 and both half cells become zero width.
			foreach (KomokuItem item in this.ReportController.KomokuColumnList)
			{
				if (item.Name == "SyuTantousyaMei")
					kingakuWidth = item.ColumnWidth;
			}

			// Two header lines let each header column stack two captions, one above the other.
			this.MainTable.HeadTextHeight = 2;
            		// ヘッダー領域
			// ヘッダー固定列：出力

			col = new TormetoColumn("ColIsOutput");
			// The first three header columns use CreateCellFixText with a name and a caption,
			// while the columns after them build their TormetoCell directly and set alignment and
			// borders here.
			cell = this.CreateCellFixText("IsOutput", "出力");
            cell.TextLocation = new PointF(0, 0);
			col.Cells.Add(cell);
			this.MainTable.HeadColumns.Add(col);
			// --------------------------------------------
			// ヘッダー列：入金日
			// --------------------------------------------
			col = new TormetoColumn("ColNyukinbi");
			cell = this.CreateCellFixText("Nyukinbi", "入金日");
			col.Cells.Add(cell);
			this.MainTable.HeadColumns.Add(col);
			// --------------------------------------------
			// ヘッダー列：伝票No
			// --------------------------------------------
			col = new TormetoColumn("ColDenpyoNo");
			cell = this.CreateCellFixText("DenpyoNo", "伝票No");
			col.Cells.Add(cell);
			this.MainTable.HeadColumns.Add(col);
			// --------------------------------------------
			// ヘッダー列：得意先コード
			// --------------------------------------------
			col = new TormetoColumn("ColTokuisakiCode");
			// A single header cell with no TextLocation or TextHeight, unlike the paired captions
			// below, which each take one line.
			cell = new TormetoCell("得意先コード", CellType.FixText);
			cell.CellStyle.Alignment = StringAlignment.Center;
			cell.CellStyle.LineAlignment = StringAlignment.Center;
			col.Cells.Add(cell);
			this.MainTable.HeadColumns.Add(col);
			// --------------------------------------------
			// ヘッダー列：得意先名１
			// --------------------------------------------
			col = new TormetoColumn("ColTokuisakiMei1");
			cell = new TormetoCell("得意先名１", CellType.FixText);
			cell.CellStyle.Alignment = StringAlignment.Center;
			cell.CellStyle.LineAlignment = StringAlignment.Center;
			cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
			cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 0);
			cell.TextHeight = 1;
			col.Cells.Add(cell);
			// --------------------------------------------
			// ヘッダー列：得意先名２
			// --------------------------------------------
			cell = new TormetoCell("得意先名２", CellType.FixText);
			cell.CellStyle.Alignment = StringAlignment.Center;
			cell.CellStyle.LineAlignment = StringAlignment.Center;
			cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
			cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 1);
			cell.TextHeight = 1;
			col.Cells.Add(cell);
            // The column is added only after both captions are in it, so the pair moves and
            // resizes as one column.
            this.MainTable.HeadColumns.Add(col);
			// --------------------------------------------
			// ヘッダー列：摘要名
			// --------------------------------------------
			col = new TormetoColumn("ColTekiyomei");
			cell = new TormetoCell("摘要名", CellType.FixText);
			cell.CellStyle.Alignment = StringAlignment.Center;
			cell.CellStyle.LineAlignment = StringAlignment.Center;
			cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
			cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 0);
			cell.TextHeight = 1;
			col.Cells.Add(cell);

			// --------------------------------------------
			// ヘッダー列：入金額合計
			// --------------------------------------------
			cell = new TormetoCell("金額", CellType.FixText);
			cell.CellStyle.Alignment = StringAlignment.Center;
			cell.CellStyle.LineAlignment = StringAlignment.Center;
			cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
			cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 1);
			cell.TextHeight = 1;
			col.Cells.Add(cell);
			this.MainTable.HeadColumns.Add(col);
			// --------------------------------------------
			// ヘッダー列：主担当者名
			// --------------------------------------------
			col = new TormetoColumn("ColSyuTantousyaMei");
			cell = new TormetoCell("主担当者名", CellType.FixText);
			cell.CellStyle.Alignment = StringAlignment.Center;
			cell.CellStyle.LineAlignment = StringAlignment.Center;
			cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
			cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 0);
			cell.TextHeight = 1;
			col.Cells.Add(cell);

			// --------------------------------------------
			// ヘッダー列：回収予定日
			// --------------------------------------------
			cell = new TormetoCell("回収予定日", CellType.FixText);
			cell.CellStyle.Alignment = StringAlignment.Center;
			cell.CellStyle.LineAlignment = StringAlignment.Center;
			cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
			cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 1);
            cell.TextWidth = kingakuWidth * 0.5f;
			cell.TextHeight = 1;
			col.Cells.Add(cell);

			// --------------------------------------------
			// ヘッダー列：請求残高
			// --------------------------------------------
			cell = new TormetoCell("Kingaku", CellType.FixText);
			cell.CellStyle.Alignment = StringAlignment.Center;
			cell.CellStyle.LineAlignment = StringAlignment.Center;
			cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
			cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(kingakuWidth * 0.5f, 1);
			cell.TextHeight = 1;
            cell.TextWidth = kingakuWidth * 0.5f;
			col.Cells.Add(cell);

			// As the seventh header column added (index 6), its third cell (index 2) is the one
			// whose caption SetColWidths replaces.
			this.MainTable.HeadColumns.Add(col);
			// --------------------------------------------
			// ヘッダー列：先方担当者名
			// --------------------------------------------
			col = new TormetoColumn("ColSenpoTantousyaMei");
			cell = new TormetoCell("先方担当者名", CellType.FixText);
			cell.CellStyle.Alignment = StringAlignment.Center;
			cell.CellStyle.LineAlignment = StringAlignment.Center;
			cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
			cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 0);
			cell.TextHeight = 1;
			col.Cells.Add(cell);

			// --------------------------------------------
			// ヘッダー列：敬称
			// --------------------------------------------
			cell = new TormetoCell("敬称", CellType.FixText);
			cell.CellStyle.Alignment = StringAlignment.Center;
			cell.CellStyle.LineAlignment = StringAlignment.Center;
			cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
			cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 1);
			cell.TextHeight = 1;
			col.Cells.Add(cell);

			this.MainTable.HeadColumns.Add(col);
			// --------------------------------------------
			// ヘッダー列：電話番号
			// --------------------------------------------
			col = new TormetoColumn("ColTel");
			cell = new TormetoCell("電話番号", CellType.FixText);
			cell.CellStyle.Alignment = StringAlignment.Center;
			cell.CellStyle.LineAlignment = StringAlignment.Center;
			cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
			cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 0);
			cell.TextHeight = 1;
			col.Cells.Add(cell);

			// --------------------------------------------
			// ヘッダー列：ＦＡＸ
			// --------------------------------------------
			cell = new TormetoCell("FAX", CellType.FixText);
			cell.CellStyle.Alignment = StringAlignment.Center;
			cell.CellStyle.LineAlignment = StringAlignment.Center;
			cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
			cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 1);
			cell.TextHeight = 1;
			col.Cells.Add(cell);

			this.MainTable.HeadColumns.Add(col);
			// --------------------------------------------
			// ヘッダー列：郵便番号
			// --------------------------------------------
			col = new TormetoColumn("ColYubinBango");
			cell = new TormetoCell("郵便番号", CellType.FixText);
			cell.CellStyle.Alignment = StringAlignment.Center;
			cell.CellStyle.LineAlignment = StringAlignment.Center;
			col.Cells.Add(cell);

			this.MainTable.HeadColumns.Add(col);
			// --------------------------------------------
			// ヘッダー列：住所１
			// --------------------------------------------
			col = new TormetoColumn("ColJyusyo1");
			cell = new TormetoCell("住所１", CellType.FixText);
			cell.CellStyle.Alignment = StringAlignment.Center;
			cell.CellStyle.LineAlignment = StringAlignment.Center;
			cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
			cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 0);
			cell.TextHeight = 1;
			col.Cells.Add(cell);

			// --------------------------------------------
			// ヘッダー列：住所２
			// --------------------------------------------
			cell = new TormetoCell("住所２", CellType.FixText);
			cell.CellStyle.Alignment = StringAlignment.Center;
			cell.CellStyle.LineAlignment = StringAlignment.Center;
			cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
			cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 1);
			cell.TextHeight = 1;
			col.Cells.Add(cell);

			this.MainTable.HeadColumns.Add(col);

			// Lets the user resize the header columns; some of them are locked again further
			// below.
			base.SetUserResize(this.MainTable.HeadColumns);

            // 明細領域
			this.MainTable.BodyTextHeight = 2;

			// チェックボックス
			col = new TormetoColumn("ColIsOutput");
			// The only body cell that this form makes editable. Its value comes from ListIsOutput
			// and is written back in MainTable_CellValueChanged and UpdateRecord.
			cell = new TormetoCell("IsOutput", CellType.CheckBox);
			cell.CellStyle.Alignment = StringAlignment.Center;
			cell.CellStyle.LineAlignment = StringAlignment.Center;
			cell.CellStyle.BorderSide = CellBorderSide.Bottom | CellBorderSide.Top;
			cell.CellStyle.BorderColor = SystemColors.Window;
			cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 0);
			// Without EditMode the checkbox could not be toggled, and CellValueChanged would never
			// update ListIsOutput.
			cell.EditMode = true;
			cell.Enabled = true;
			cell.TabStop = true;
			col.Cells.Add(cell);
			this.MainTable.BodyColumns.Add(col);

			// ---------------------------------------------
			// 入金日
			// ---------------------------------------------
			col = new TormetoColumn("ColNyukinbi");
			cell = this.CreateCellText("BlankNyukinbi", StringAlignment.Near);
			cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom;
			cell.CellStyle.Border = BorderStyle.Fixed3D;
			cell.TextHeight = 1;
			col.Cells.Add(cell);
			cell = this.CreateCellText("Nyukinbi", StringAlignment.Near);
			cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom;
			cell.CellStyle.Border = BorderStyle.Fixed3D;
			cell.TextLocation = new PointF(0, 1);
			cell.TextHeight = 1;
			col.Cells.Add(cell);
			this.MainTable.BodyColumns.Add(col);

			// --------------------------------------------
			// 伝票番号
			// --------------------------------------------
			col = new TormetoColumn("ColDenpyoNo");
			cell = this.CreateCellText("BlankDenpyoNo", StringAlignment.Far);
			cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom;
			cell.CellStyle.Border = BorderStyle.Fixed3D;
			cell.TextLocation = new PointF(0, 0);
			cell.TextHeight = 1;
			col.Cells.Add(cell);

			cell = this.CreateCellText("DenpyoNo", StringAlignment.Far);
			cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom;
			cell.CellStyle.Border = BorderStyle.Fixed3D;
			cell.TextLocation = new PointF(0, 1);
			cell.TextHeight = 1;
			col.Cells.Add(cell);
			this.MainTable.BodyColumns.Add(col);

			// ---------------------------------------------
			// 得意先コード
			// ---------------------------------------------
			col = new TormetoColumn("ColTokuisakiCode");
			// Unlike most cells, the code columns set no Fixed3D border and keep only top and
			// bottom border sides.
			cell = this.CreateCellText("BlankTokuisakiCode", StringAlignment.Near);
			cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom;
			cell.TextLocation = new PointF(0, 0);
			cell.TextHeight = 1;
			col.Cells.Add(cell);

			cell = this.CreateCellText("TokuisakiCode", StringAlignment.Near);
			cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom;
			cell.TextLocation = new PointF(0, 1);
			cell.TextHeight = 1;
			col.Cells.Add(cell);
			this.MainTable.BodyColumns.Add(col);

			// --------------------------------------------
			// 得意先名１
			// --------------------------------------------
			col = new TormetoColumn("ColTokuisakiMei1");
			cell = this.CreateCellText("TokuisakiMei1", StringAlignment.Near);
			cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
			cell.CellStyle.Border = BorderStyle.Fixed3D;
			cell.TextLocation = new PointF(0, 0);
			cell.TextHeight = 1;
			col.Cells.Add(cell);

			// --------------------------------------------
			// 得意先名２
			// --------------------------------------------
			cell = this.CreateCellText("TokuisakiMei2", StringAlignment.Near);
			cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
			cell.CellStyle.Border = BorderStyle.Fixed3D;
			cell.TextLocation = new PointF(0, 1);
			cell.TextHeight = 1;
			col.Cells.Add(cell);
			this.MainTable.BodyColumns.Add(col);

			// --------------------------------------------
			// 摘要名
			// --------------------------------------------
			col = new TormetoColumn("ColTekiyomei");
			cell = this.CreateCellText("NyukinGokei", StringAlignment.Far);
			cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
			cell.CellStyle.Border = BorderStyle.Fixed3D;
			cell.TextLocation = new PointF(0, 1);
			cell.TextHeight = 1;
			col.Cells.Add(cell);

			cell = this.CreateCellText("TekiyoMei", StringAlignment.Near);
			cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
			cell.CellStyle.Border = BorderStyle.Fixed3D;
			cell.TextLocation = new PointF(0, 0);
			cell.TextHeight = 1;
			col.Cells.Add(cell);
			this.MainTable.BodyColumns.Add(col);

			// --------------------------------------------
			// 主担当者名
			// --------------------------------------------
			col = new TormetoColumn("ColSyuTantousyaMei");
			cell = this.CreateCellText("SyuTantousyaMei", StringAlignment.Near);
			cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
			cell.CellStyle.Border = BorderStyle.Fixed3D;
			cell.TextLocation = new PointF(0, 0);
			cell.TextHeight = 1;
			col.Cells.Add(cell);

			// --------------------------------------------
			// 回収予定日
			// --------------------------------------------
			cell = this.CreateCellText("KaisyuYoteibi", StringAlignment.Far);
			cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
			cell.CellStyle.Border = BorderStyle.Fixed3D;
			cell.TextLocation = new PointF(0, 1);
			cell.TextHeight = 1;
            // Same half width as the 回収予定日 header cell, so the header and body edges line up.
            cell.TextWidth = kingakuWidth * 0.5f;
			col.Cells.Add(cell);

			// --------------------------------------------
			// 回収予定額
			// --------------------------------------------
			cell = this.CreateCellText("Kingaku", StringAlignment.Far);
			cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
			cell.CellStyle.Border = BorderStyle.Fixed3D;
			// The amount starts where the date half ends. ViewMain_ColumnUserResized and
			// OnRestoreWidth keep this split in step with the column width.
			cell.TextLocation = new PointF(kingakuWidth * 0.5f, 1);
			cell.TextHeight = 1;
            cell.TextWidth = kingakuWidth * 0.5f; 
			col.Cells.Add(cell);
			this.MainTable.BodyColumns.Add(col);

			// --------------------------------------------
			// 先方担当者名
			// --------------------------------------------
			col = new TormetoColumn("ColSenpoTantousyaMei");
			cell = this.CreateCellText("SenpoTantousyaMei", StringAlignment.Near);
			cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
			cell.CellStyle.Border = BorderStyle.Fixed3D;
			cell.TextLocation = new PointF(0, 0);
			cell.TextHeight = 1;
			col.Cells.Add(cell);

			// --------------------------------------------
			// 敬称
			// --------------------------------------------
			cell = this.CreateCellText("Keisyo", StringAlignment.Near);
			cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
			cell.CellStyle.Border = BorderStyle.Fixed3D;
			cell.TextLocation = new PointF(0, 1);
			cell.TextHeight = 1;
			col.Cells.Add(cell);
			this.MainTable.BodyColumns.Add(col);

			// ---------------------------------------------
			// 電話番号
			// ---------------------------------------------
			col = new TormetoColumn("ColTel");
			cell = this.CreateCellText("Tel", StringAlignment.Near);
			cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
			cell.CellStyle.Border = BorderStyle.Fixed3D;
			cell.TextLocation = new PointF(0, 0);
			cell.TextHeight = 1;
			col.Cells.Add(cell);

			// ---------------------------------------------
			// ＦＡＸ
			// ---------------------------------------------
			cell = this.CreateCellText("Fax", StringAlignment.Near);
			cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
			cell.CellStyle.Border = BorderStyle.Fixed3D;
			cell.TextLocation = new PointF(0, 1);
			cell.TextHeight = 1;
			col.Cells.Add(cell);
			this.MainTable.BodyColumns.Add(col);

			// ---------------------------------------------
			// 郵便番号
			// ---------------------------------------------
			col = new TormetoColumn("ColYubinBango");
			cell = this.CreateCellText("BlankYubinBango", StringAlignment.Near);
			cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom;
			cell.TextLocation = new PointF(0, 0);
			cell.TextHeight = 1;
			col.Cells.Add(cell);

			cell = this.CreateCellText("YubinBango", StringAlignment.Near);
			cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom;
			cell.TextLocation = new PointF(0, 1);
			cell.TextHeight = 1;
			col.Cells.Add(cell);
			this.MainTable.BodyColumns.Add(col);

			// --------------------------------------------
			// 住所１
			// --------------------------------------------
			col = new TormetoColumn("ColJyusyo1");
			// The two address lines share one column.
			cell = this.CreateCellText("Jyusyo1", StringAlignment.Near);
			cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
			cell.CellStyle.Border = BorderStyle.Fixed3D;
			cell.TextLocation = new PointF(0, 0);
			cell.TextHeight = 1;
			col.Cells.Add(cell);

			// --------------------------------------------
			// 住所２
			// --------------------------------------------
			cell = this.CreateCellText("Jyusyo2", StringAlignment.Near);
			cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
			cell.CellStyle.Border = BorderStyle.Fixed3D;
			cell.TextLocation = new PointF(0, 1);
			cell.TextHeight = 1;
			col.Cells.Add(cell);

			this.MainTable.BodyColumns.Add(col);
			// Allows resizing on the body columns as well, so that body widths can follow header
			// resizes.
			base.SetUserResize(this.MainTable.BodyColumns);

			// ヘッダ出力列のユーザによるサイズ変更を禁止する。
			this.MainTable.HeadColumns[0].AllowUserResize = false;
			// Locks the three pinned columns in both the column and its first cell, which is the
			// only cell these header columns have.
			this.MainTable.HeadColumns[0].Cells[0].AllowUserResize = false;
			this.MainTable.HeadColumns[1].AllowUserResize = false;
			this.MainTable.HeadColumns[1].Cells[0].AllowUserResize = false;
			this.MainTable.HeadColumns[2].AllowUserResize = false;
			this.MainTable.HeadColumns[2].Cells[0].AllowUserResize = false;

			// Uses the first condition only. Meisai locks the first cell of ColTekiyomei, and
			// Jyuchu looks up the date caption cell by its text. Any other PrintType leaves both
			// resizable.
			if (this.ReportController.ConditionCollection[0].PrintType == BEReceipt.PrintType.Meisai)
			{
				// 明細マークは、サイズ変更を禁止する。
				this.MainTable.HeadColumns["ColTekiyomei"].Cells[0].AllowUserResize = false;
			}
			else if (this.ReportController.ConditionCollection[0].PrintType == BEReceipt.PrintType.Jyuchu)
			{
				// 集中マークは、サイズ変更を禁止する。
                this.MainTable.HeadColumns["ColSyuTantousyaMei"].Cells["回収予定日"].AllowUserResize = false;
			}

			// Applies all column definitions to the table after the resize flags are final.
			this.MainTable.UpdateTable();
		}

		/// <summary>
		/// ビュー行数を更新します。
		/// </summary>
		private void UpdateMeisaisu()
		{
			// Leaves the counter untouched before any flags exist, when no document is set, or
			// when the result is empty, so ViewCompleted's empty-result path keeps the old text.
			if (ListIsOutput != null && this.ViewDocument != null && this.ViewDocument.H6200Result.Count() != 0)
			{
				//件数セット
				int count = ListIsOutput.FindAll(target => target.IsOutput).Count();
				this.RecordCount.Text = string.Format("{0}/{1}件", count, this.ViewDocument.H6200Result.Count());
				// Forces the status bar to repaint now, so the counter changes while a checkbox is
				// being clicked.
				this.StatusBar.Update();
			}
		}

		private void InitializeListIsOutput()
		{
			// Replaces any earlier flags, so every load starts with a list exactly as long as
			// H6200Result.
			ListIsOutput = new List<BEIsOutput>();

			for (int i = 0; i < this.ViewDocument.H6200Result.Count; i++)
			{
				// New rows start checked, so a print with no changes outputs every row.
				ListIsOutput.Add(new BEIsOutput() { IsOutput = true });
			}
		}

		/// <summary>
		/// ビューを更新します。
		/// </summary>
		private void UpdateViewData()
		{
			// Clears rows and sets the count to zero before applying the new count, so no row of
			// an earlier result stays in the grid.
			this.MainTable.Rows.Clear();
			this.MainTable.DataRowCount = 0;
			// Copies the inquiry table's selected tree node to the base before the rows are
			// loaded.
			base.TreeViewSelectedNode = this.PelrinixInquiryTable.TreeView.SelectedNode;
			// Setting the row count makes the grid request values through ViewMain_DemandCellData,
			// which reads H6200Result and ListIsOutput by row index.
			this.MainTable.DataRowCount = this.ViewDocument.H6200Result.Count;
			this.UpdateMeisaisu();
			// Scrolls back to the top, so a new result does not open at the previous scroll
			// position.
			this.MainTable.ScrollVertical(false, ScrollChangeType.LargeUp);
			this.MainTable.UpdateView();
		}

		/// <summary>
		/// No form item values are loaded here; the grid gets its data only through ViewCompleted.
		/// </summary>
		protected override void InitializeFormItemValues()
		{
		}

		/// <summary>
		/// Nothing is read back from form items; output choices come from ListIsOutput.
		/// </summary>
		protected override void RetrieveFormItemValues()
		{
		}

		/// <summary>
		/// The base's row-count refresh is routed to the same "checked/total" counter.
		/// </summary>
		protected override void UpdateRowCount()
		{
			this.UpdateMeisaisu();
		}

		/// <summary>
		/// Clears the status text, the counter and the progress bar first, so they are reset even
		/// when no business error can be shown.
		/// </summary>
		protected override void DisplayConstraintError(object obj)
		{
			this.StatusMessage.Text = string.Empty;
			this.RecordCount.Text = string.Empty;
			this.ProgressBarVisible = false;

			// タスク処理が異常終了した場合は処理を終了する
			BusinessEntityResult<List<BEH6200>> result = obj as BusinessEntityResult<List<BEH6200>>;
			// Any object other than a result for a list of BEH6200 returns here, after the status
			// has already been cleared.
			if (result == null) { return; }

			base.ShowBusinessError(result);
		}

		/// <summary>
		/// Applies stored widths by column name to both head and body, then sets the width to zero
		/// for columns that do not apply to the current PrintType. PutColWidths skips those zero
		/// widths.
		/// </summary>
		protected override void SetColWidths()
		{
			// 全アイテムの列幅をセットする。
			foreach (KomokuItem item in this.ReportController.KomokuColumnList)
			{
				// Items with no head column of that name are skipped. The body lookup below has no
				// check, because InitializeView gives head and body the same column names.
				if (this.MainTable.HeadColumns[item.ColumnName] != null)
				{
					this.MainTable.HeadColumns[item.ColumnName].TextWidth = item.ColumnWidth;
					this.MainTable.BodyColumns[item.ColumnName].TextWidth = item.ColumnWidth;
				}
			}

			// Meisai hides ColSyuTantousyaMei, which includes the date and amount halves on its
			// second line.
			if (this.ReportController.ConditionCollection[0].PrintType == BEReceipt.PrintType.Meisai)
			{
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyuTantousyaMei"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyuTantousyaMei"].TextWidth = 0;
			}
			else if (this.ReportController.ConditionCollection[0].PrintType == BEReceipt.PrintType.Jyuchu)
			{
				// Jyuchu hides the slip number, the description with total, and the date columns,
				// leaving the name, amount and contact columns.
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColDenpyoNo"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColDenpyoNo"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColTekiyomei"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColTekiyomei"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColNyukinbi"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColNyukinbi"].TextWidth = 0;

				// Renames the Kingaku header cell (ColSyuTantousyaMei, third cell) to 請求残高 when
				// the output amount type is Kingaku, and to 回収予定額 for any other type.
				this.PelrinixInquiryTable.ViewMain.HeadColumns[6].Cells[2].CellStyle.FixText = this.ReportController.CurrentCondition.OutputKingaku == BEReceipt.OutputKingakuType.Kingaku ? "請求残高" : "回収予定額";
			}

			// A footer height of zero shows no footer lines.
			this.MainTable.FootTextHeight = 0;
		}

		/// <summary>
		/// コントロールのサイズを格納する
		/// </summary>
		protected override void PutColWidths()
		{
			// Copies current header widths back into the stored column list so they can be
			// reapplied later.
			foreach (KomokuItem item in this.ReportController.KomokuColumnList)
			{
				if (this.MainTable.HeadColumns[item.ColumnName] != null)
				{
					// Skips columns that SetColWidths hid with width 0. Otherwise the stored width
					// would become 0, and the column would stay hidden under a PrintType that
					// shows it.
					if (this.MainTable.HeadColumns[item.ColumnName].TextWidth != 0)
					{
						item.ColumnWidth = this.MainTable.HeadColumns[item.ColumnName].TextWidth;
					}
				}
			}
		}

		/// <summary>
		/// Sets LoadOnInit before the base OnShown runs, so the flag is already in place when the
		/// base handling uses the condition.
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
			this.ReportController.CurrentCondition.LoadOnInit = true;
			base.OnShown(e);
		}
		/// <summary>
		/// Validates the row being edited before the condition editor opens, so a pending checkbox
		/// edit is handled first.
		/// </summary>
		protected override void OnEditCondition()
		{
			this.MainTable.ValidateInputRow();
			base.OnEditCondition();
		}

		/// <summary>
		/// Runs when a load finishes. It rebuilds the output flags and the grid only for a
		/// completed, non-empty result of the current document.
		/// </summary>
		protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
		{
			// A finished load of any document other than the current one is ignored.
			if (viewDocument != this.ViewDocument) { return; }
			ViewDocument doc = viewDocument as ViewDocument;

			this.ProgressBarVisible = false;
			this.StatusMessage.Text = this.ViewDocument.Canceled ? "" : ""; //帳票出力設定をクリアした場合にステータスバーに表示する文字列
			// A cancelled load leaves the grid and the flags as they were.
			if (doc.Canceled) { return; }

			// An empty result shows a message and returns before the flags are rebuilt, so
			// ListIsOutput and the grid keep their earlier contents.
			if (doc.H6200Result.Count == 0)
			{
				TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
				return;
			}

			this.MainTable.TabStop = true;
			// Builds the flags before UpdateViewData sets the row count, because value requests
			// and the counter index ListIsOutput by row.
			this.InitializeListIsOutput();

			// Tells the controller that the main form is now in use, once a non-empty result has
			// loaded.
			this.ReportController.UseMainForm = true;
			this.UpdateViewData();			
		}

		protected override void ViewMain_ColumnUserResized(object sender, ColumnUserResizedEventArgs e)
		{
			base.ViewMain_ColumnUserResized(sender, e);

			TormetoView view = this.MainTable;

			// Reacts to a resize of ColSyuTantousyaMei, or of a target whose name equals the
			// current OutputKingaku value as text.
			if (e.TargetName == this.ReportController.CurrentCondition.OutputKingaku.ToString() ||
				e.TargetName == "ColSyuTantousyaMei")
			{
				TormetoColumn col;
				col = view.HeadColumns["ColSyuTantousyaMei"];
				// Example: a width of 120 with IncreasedWidth 20 gives (120 + 20) × 0.5 = 70, so
				// the date takes 0 to 70 and the amount starts at 70 and is 70 wide.
				col.Cells["回収予定日"].TextWidth = (col.TextWidth + e.IncreasedWidth) * 0.5f;
				col.Cells["Kingaku"].TextLocation = new PointF((col.TextWidth + e.IncreasedWidth) * 0.5f, 1);
				col.Cells["Kingaku"].TextWidth = (col.TextWidth + e.IncreasedWidth) * 0.5f;
				// The body column is recalculated from its own TextWidth, so head and body each
				// split their own width.
				col = view.BodyColumns["ColSyuTantousyaMei"];
				col.Cells["KaisyuYoteibi"].TextWidth = (col.TextWidth + e.IncreasedWidth) * 0.5f;
				col.Cells["Kingaku"].TextLocation = new PointF((col.TextWidth + e.IncreasedWidth) * 0.5f, 1);
				col.Cells["Kingaku"].TextWidth = (col.TextWidth + e.IncreasedWidth) * 0.5f;
			}			
		}

		/// <summary>
		/// Supplies each cell value on request, picking by cell name from the result row of the
		/// same index. Names with no branch, such as the Blank… cells, get no value set here.
		/// </summary>
		protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
		{
			BEH6200 d = this.ViewDocument.H6200Result[args.RowIndex];

			if (args.Name == "IsOutput")
			{
				// The checkbox shows the row's flag from ListIsOutput, not a field of the result
				// row.
				args.NewValue = ListIsOutput[args.RowIndex].IsOutput;
			}
			else if (args.Name == "Nyukinbi")
			{
				// The stored date value is cast to int and formatted with the system's Nengo
				// setting through KomokuEdit.EditDate; KaisyuYoteibi below uses the same
				// formatting.
				args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, 1, (int)d.Nyukinbi);
			}
			else if (args.Name == "DenpyoNo")
			{
				args.NewValue = d.DenpyoNo;
			}
			else if (args.Name == "TokuisakiCode")
			{
				args.NewValue = d.TokuisakiCode;
			}
			else if (args.Name == "Tel")
			{
				args.NewValue = d.TelNo;
			}
			else if (args.Name == "Fax")
			{
				args.NewValue = d.FaxNo;
			}
			else if (args.Name == "YubinBango")
			{
				args.NewValue = d.YubinBango;
			}
			else if (args.Name == "Jyusyo1")
			{
				args.NewValue = d.Jyusyo1;
			}
			else if (args.Name == "Jyusyo2")
			{
				args.NewValue = d.Jyusyo2;
			}
			else if (args.Name == "TokuisakiMei1")
			{
				args.NewValue = d.TokuisakiMei1;
			}
			else if (args.Name == "TokuisakiMei2")
			{
				args.NewValue = d.TokuisakiMei2;
			}
			else if (args.Name == "TekiyoMei")
			{
				args.NewValue = d.Tekiyo;
			}
			else if (args.Name == "NyukinGokei")
			{
				// Amounts are turned into display strings by ClTool.GetDisplayString with
				// Digit.None and NumericEditType.留保; Kingaku below uses the same settings.
				args.NewValue = ClTool.GetDisplayString(d.NyukinGokei, Digit.None, NumericEditType.留保, false);
			}
			else if (args.Name == "KaisyuYoteibi")
			{
				args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, 1, (int)d.KaisyuYoteibi);
			}
			else if (args.Name == "Kingaku")
			{
				args.NewValue = ClTool.GetDisplayString(d.Kingaku, Digit.None, NumericEditType.留保, false);
			}
			else if (args.Name == "SyuTantousyaMei")
			{
				args.NewValue = d.SyuTantosya;
			}
			else if (args.Name == "Keisyo")
			{
				// Keisyo2 is used only when the row has a counterpart contact name and the receipt
				// condition has IsSenpoTantosya set; in every other case Keisyo is shown.
				if (!PelrinixStringTool.IsNullOrEmpty(d.SenpoTantosyaMei) && this.ReportController.ReceiptCondition.IsSenpoTantosya)
				{
					args.NewValue = d.Keisyo2;
				}
				else
				{
					args.NewValue = d.Keisyo;
				}
			}
			else if (args.Name == "SenpoTantousyaMei")
			{
				args.NewValue = d.SenpoTantosyaMei;
			}
		}

		/// <summary>
		/// 各コントロールの標準のサイズをセットする
		/// </summary>
		protected override void OnRestoreWidth()
		{
			// After the base restores default widths, redoes the half split of
			// ColSyuTantousyaMei's second line from the stored width.
			base.OnRestoreWidth();

			// Reads the width of entry 7 in KomokuColumnList; for example, a width of 100 puts the
			// date at 0 to 50 and the amount at 50 to 100.
			float width = this.ReportController.KomokuColumnList[7].ColumnWidth;
			TormetoColumn col;
			col = this.MainTable.HeadColumns["ColSyuTantousyaMei"];
			col.Cells["回収予定日"].TextWidth = width * 0.5f;
			col.Cells["Kingaku"].TextLocation = new PointF(width * 0.5f, 1);
			col.Cells["Kingaku"].TextWidth = width * 0.5f;
			col = this.MainTable.BodyColumns["ColSyuTantousyaMei"];
			col.Cells["KaisyuYoteibi"].TextWidth = width * 0.5f;
			col.Cells["Kingaku"].TextLocation = new PointF(width * 0.5f, 1);
			col.Cells["Kingaku"].TextWidth = width * 0.5f;
		}

		/// <summary>
		/// ビューのクリック時のイベントです
		/// </summary>
		private void MainTable_ClickCell(object sender, CellEventArgs args)
		{
			// A click on a body checkbox moves cell focus to that row's IsOutput cell; clicks on
			// other cells are left to the table.
			if (args.ElementType == ViewElementType.Body && args.CellName == "IsOutput")
			{
				this.MainTable.SetCellFocus(args.Point.Y, args.CellName);
			}
		}

		/// <summary>
		/// タブでセルへ移動する時のイベントです
		/// </summary>
		private void MainTable_EnterFirstCellFocus(object sender, HandleCellEventArgs args)
		{
			// Marks the first-cell focus event as handled here when the user tabs into the grid.
			args.Handled = true;
		}

		/// <summary>
		/// Every cell value is accepted; no validation is done here.
		/// </summary>
		private void MainTable_ValidatingCell(object sender, CancelCellEventArgs args)
		{
		}

		/// <summary>
		/// ビューのセルの値が変更された時の処理です
		/// <param name="sender">呼出し元オブジェクトを指定します</param>
		/// <param name="args">イベントのパラメータを指定します。</param>
		/// </summary>
		private void MainTable_CellValueChanged(object sender, EditingCellEventArgs args)
		{
			// Validates the edited value first, then copies it into the flag of the edited row.
			// The cast to bool relies on IsOutput being the cell this form makes editable.
			this.MainTable.ValidateInputCellValue();
			ListIsOutput[args.Point.Y].IsOutput = (bool)args.EditingValue;
			
			// Refreshes the "checked/total" counter after each toggle.
			UpdateMeisaisu();	
		}

		/// <summary>
		/// Does nothing when no rows are loaded. Otherwise it validates the pending edit, sets
		/// every flag to true, and repaints so the checkboxes show the new values.
		/// </summary>
		protected override void OnAllCheck()
		{
			if (this.MainTable.DataRowCount == 0) return;
			this.MainTable.ValidateInputRow();
			foreach (BEIsOutput item in ListIsOutput)
			{
				item.IsOutput = true;
			}
			this.MainTable.UpdateView();
			this.UpdateMeisaisu();
		}

		/// <summary>
		/// Same as OnAllCheck, but sets every flag to false, so the counter shows "0/n件".
		/// </summary>
		protected override void OnAllUncheck()
		{
			if (this.MainTable.DataRowCount == 0) return;
			this.MainTable.ValidateInputRow();
			foreach (BEIsOutput item in ListIsOutput)
			{
				item.IsOutput = false;
			}
			this.MainTable.UpdateView();
			this.UpdateMeisaisu();
		}
		/// <summary>
		/// Reads the checkboxes back into ListIsOutput, builds DataList from the checked rows, and
		/// then lets the base print.
		/// </summary>
		protected override void OnFilePrint()
		{
			if (this.MainTable.DataRowCount == 0) return;
			this.MainTable.ValidateInputRow();
			// Must run before CreatePrintRecord so that the flags match what the grid shows.
			this.UpdateRecord();

			this.CreatePrintRecord();
			base.OnFilePrint();
		}
		protected override void OnFilePreview()
		{
			// Same steps as printing, but also calls SetCondition before DataList is built and
			// before the base opens the preview.
			if (this.MainTable.DataRowCount == 0) return;

			this.MainTable.ValidateInputRow();
			this.UpdateRecord();

			this.ReportController.SetCondition();
			this.CreatePrintRecord();

			base.OnFilePreview();
		}

		protected override void OnFilePrintSetting()
		{
			// With no rows loaded the command does nothing. Otherwise only the controller's
			// condition is set before the base print settings run; DataList is not rebuilt here.
			if (this.MainTable.DataRowCount == 0) return;
			this.ReportController.SetCondition();
			base.OnFilePrintSetting();
		}

		/// <summary>
		/// レコード情報を更新します。
		/// </summary>
		private void UpdateRecord()
		{
			
			// Reads each row's checkbox from the grid into ListIsOutput. This assumes the grid has
			// as many rows as H6200Result and that each IsOutput value is a bool.
			for (int i = 0; i < this.ViewDocument.H6200Result.Count; i++)
			{
				ListIsOutput[i].IsOutput = (bool)this.MainTable.GetCellValue(i, "IsOutput");
			}
			UpdateMeisaisu();
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// Validates the row being edited before the base closing logic runs.
			this.MainTable.ValidateInputRow();
			base.OnClosing(e);
		}

		private void CreatePrintRecord()
		{
			// Starts a new list on each call, so a print reflects only the current checks. For
			// example, flags true, false, true, true over rows 0 to 3 give a DataList of rows 0, 2
			// and 3, in the same order.
			this.ReportController.DataList = new List<BEH6200>();
			for (int i = 0; i < this.ViewDocument.H6200Result.Count; i++)
			{
				if (ListIsOutput[i].IsOutput == true)
				{
					this.ReportController.DataList.Add(this.ViewDocument.H6200Result[i]);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Disposes the container that the constructor made sure exists, and with it what the
			// controller registered there.
			if ( disposing && (this.components != null) )
			{
				this.components.Dispose();
			}
			base.Dispose(disposing); 
		}

        #region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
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
			this.PelrinixInquiryTable.Size = new System.Drawing.Size(660, 363);
			this.PelrinixInquiryTable.TreeViewVisible = false;
			// 
			// tormetoPanel1
			// 
			this.tormetoPanel1.Size = new System.Drawing.Size(684, 387);
			// 
			// panelInquiryTable
			// 
			this.panelInquiryTable.Location = new System.Drawing.Point(12, 12);
			this.panelInquiryTable.Size = new System.Drawing.Size(660, 363);
			// 
			// FunctionBar
			// 
			this.FunctionBar.Location = new System.Drawing.Point(0, 446);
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
			this.MinimumSize = new System.Drawing.Size(534,330);
			this.Name = "MainForm";
			this.ProgressBarVisible = true;
			this.RecalcVisible = false;
			this.Text = "H6200MainForm";
			this.tormetoPanel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panelInquiryTable.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
