/*
 * Shows the view document's result rows in a table with two text lines per row and an output check
 * box on each row, then turns the checked rows into the report controller's print data. When the
 * document finishes, ViewCompleted rebuilds ListIsOutput with one true flag per result row and
 * sets the table's row count. The table then pulls each cell's text through
 * ViewMain_DemandCellData by row index. Check-box edits, the all-check commands and UpdateRecord
 * keep ListIsOutput in step with the table, and UpdateMeisaisu shows the selected/total count.
 * Print and preview copy the flagged rows into ReportController.DataList before the base form
 * runs. The resize, width-save and width-restore overrides keep the fixed left column and the
 * split amount cells aligned between header and body.
 */
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Controls.Parts.Selectors;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.UITools;
using TORMETO.ClientTemplates.OutputClients;

namespace TORMETO.Pelrinix.Client.Report.H2300
{
	/// <summary>
	/// メインフォームクラス
	/// </summary>
	public class MainForm : PelrinixReportTableFormBase
	{
		#region デザイナで生成されるコード
		/// <summary>
		/// Container that the constructor creates when InitializeComponent leaves it null; it is
		/// handed to the ReportController and released in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			// Only the container is released here, and only on an explicit dispose; base.Dispose
			// runs on both paths.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナ生成のコードです。
		/// このメソッドの内容を変更しないでください。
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
            this.CommandExecute.Enabled = false;
            this.CommandExecute.Visible = false;
            this.FunctionZoom.Enabled = false;
            this.FunctionZoom.Visible = false;
            this.AllCheckVisible = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ButtonCalcVisible = false;
            this.ClientSize = new System.Drawing.Size(684, 492);
            this.EditCopyPasteVisible = false;
            this.EditTableVisible = false;
            this.MinimumSize = new System.Drawing.Size(534, 330);
            this.Name = "MainForm";
            this.ProgressBarVisible = true;
            this.RecalcVisible = false;
            this.Text = "H2200MainForm";
            this.Controls.SetChildIndex(this.FunctionBar, 0);
            this.Controls.SetChildIndex(this.tormetoPanel1, 0);
            this.tormetoPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInquiryTable.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// クライアントドキュメントの参照を取得します。
		/// </summary>
		internal new ViewDocument ViewDocument
		{
			// Hides the base property and casts it to this report's ViewDocument type, so a
			// different document type throws here; a null base value comes through as null, which
			// UpdateMeisaisu checks for.
			get { return (ViewDocument)base.ViewDocument; }
		}

		/// <summary>
		/// コントロールコアの参照を取得、設定します。
		/// </summary>
		internal new ReportController ReportController
		{
			// Same hiding pattern for the controller: the getter casts and the setter stores into
			// the base, so both views of the property share one instance.
			get { return (ReportController)base.ReportController; }
			set { base.ReportController = value; }
		}

        /// <summary>
        /// 出力フラグリスト
        /// </summary>
        internal List<BEIsOutput> ListIsOutput{get;set;}

        /// <summary>
        /// ビューの表示用エンティティ
        /// </summary>
        private List<BEInputTokuisakiInfo> m_DisplayEntity = new List<BEInputTokuisakiInfo>();

		/// <summary>
		/// パラメータを指定しないコンストラクタ。
		/// Windowsフォーム デザイナでの使用を目的としています。
		/// </summary>
		public MainForm()
		{
			// InitializeComponent here only adjusts inherited controls and never assigns
			// components, so the container is created afterwards if it is still null.
			InitializeComponent();

			if (components == null)
			{
				components = new System.ComponentModel.Container();
			}

			// The controller is built after components exists and receives both this form and the
			// container; every later member reaches it through the typed property above.
			ReportController = new ReportController(this, components);
        }

        #region ビューの初期化


        /// <summary>
        /// メインのビューを初期化します。
        /// </summary>
        protected override void InitializeMainView()
        {
            // Zero rows while the columns are built, so the table asks for no cell data until
            // UpdateViewData sets the real count after a load.
            MainTable.DataRowCount = 0;

            // Builds the header and body columns; the mode flags below are set after it so they
            // apply to the finished layout.
            InitializeView();
            
            // KoteiColumn is the first column added in InitializeView, so it is the column covered
            // by this count of one.
            MainTable.FixBeginColumnCount = 1;
            // Whole rows are selected, one at a time, and the splitter is off; the IsOutput check
            // box is created editable in InitializeView, and the handlers below react to its
            // edits.
            MainTable.SelectRowMode = true;
            MainTable.SelectColumnsMode = false;
            MainTable.InputFrameMode = true;
            MainTable.MultiSelectMode = false;
            MainTable.SplitterEnabled = false;
            MainTable.AutoInputMode = true;
            MainTable.HeadContextMenuStrip = ContextMenuStripHeader;
            MainTable.UpdateView();

            // CellValueChanged is the handler that writes check-box edits back into ListIsOutput;
            // ClickCell only moves focus, and the other two leave the arguments mostly as they
            // are.
            MainTable.ClickCell += new CellEventHandler(MainTable_ClickCell);
            MainTable.ValidatingCell += MainTable_ValidatingCell;
            MainTable.CellValueChanged += MainTable_CellValueChanged;
            MainTable.EnterFirstCellFocus += MainTable_EnterFirstCellFocus;
        }

        /// <summary>
        /// 一行表示用のビューを初期化します。
        /// </summary>
        protected override void InitializeView()
        {
            // The base layout is built first; the rest of this method adds this report's header
            // and body columns on top of it.
            base.InitializeView();

            /* ビューの作成 */
            /*
             * 明細のピクセルでの幅
             */
            float fColumnWidth_CheckBox = 0;
            float fColumnWidth_MitsumoriBi = 0;
            float fColumnWidth_MitsumoriNo = 0;
            float fColumnWidth_CountMitsumoriNo = 0;
            float fColumnWidth_Yokenmei = 0;

            // Reads the saved widths of the five items that share or split a column; an item
            // missing from the list leaves its width at 0, so the cells laid out from it get zero
            // width.
            foreach (KomokuItem oKomoku in ReportController.KomokuColumnList)
            {
                if (oKomoku.Name == "IsOutput")
                {
                    fColumnWidth_CheckBox = oKomoku.ColumnWidth;
                    continue;
                }
                else if (oKomoku.Name == "Mitsumoribi")
                {
                    fColumnWidth_MitsumoriBi = oKomoku.ColumnWidth;
                    continue;
                }
                else if (oKomoku.Name == "GokeiMitsumoriNo")
                {
                    fColumnWidth_MitsumoriNo = oKomoku.ColumnWidth;
                    continue;
                }
                else if (oKomoku.Name == "MitsumoriCount")
                {
                    fColumnWidth_CountMitsumoriNo = oKomoku.ColumnWidth;
                    continue;
                }
                else if (oKomoku.Name == "Yokenmei")
                {
                    fColumnWidth_Yokenmei = oKomoku.ColumnWidth;
                    continue;
                }
            }

            // Each header and body row is two text lines tall; cells placed with TextLocation y of
            // 0 sit on the upper line and those with y of 1 on the lower line.
            MainTable.HeadTextHeight = 2;
            // KoteiColumn packs four items side by side, each starting at the sum of the widths to
            // its left; with widths 20, 80, 70 and 40 the cells start at 0, 20, 100 and 170.
            TormetoColumn col = new TormetoColumn("KoteiColumn");
            TormetoCell cell = CreateCellFixText("IsOutput", "出力");
            cell.TextLocation = new System.Drawing.PointF(0, 0);
            cell.TextWidth = fColumnWidth_CheckBox;
            col.Cells.Add(cell);

            cell = CreateCellFixText("Mitsumoribi", "見積日");
            cell.TextLocation = new System.Drawing.PointF(fColumnWidth_CheckBox, 0);
            cell.TextWidth = fColumnWidth_MitsumoriBi;
            col.Cells.Add(cell);
            
            cell = CreateCellFixText("GokeiMitsumoriNo", "見積No");
            cell.TextLocation = new System.Drawing.PointF(fColumnWidth_CheckBox + fColumnWidth_MitsumoriBi, 0);
            cell.TextWidth = fColumnWidth_MitsumoriNo;
            col.Cells.Add(cell);

            cell = CreateCellFixText("MitsumoriCount", "件数");
            cell.TextLocation = new System.Drawing.PointF(fColumnWidth_CheckBox + fColumnWidth_MitsumoriBi + fColumnWidth_MitsumoriNo, 0);
            cell.TextWidth = fColumnWidth_CountMitsumoriNo;
            col.Cells.Add(cell);

            MainTable.HeadColumns.Add(col);

            // Customer code has a single centred header cell, while most later columns stack two
            // header cells, one per text line.
            col = new TormetoColumn("ColTokuisakiCode");
            cell = new TormetoCell("得意先コード", CellType.TormetoHead);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            col.Cells.Add(cell);
            MainTable.HeadColumns.Add(col);

            // The two customer-name captions sit one above the other, matching the TokuisakiMei1
            // and TokuisakiMei2 body cells.
            col = new TormetoColumn("ColTokuisakiMei1");
            cell = new TormetoCell("得意先名１", CellType.TormetoHead);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top |
                                       CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0, 0);
            cell.TextHeight = 1;
            col.Cells.Add(cell);
            cell = new TormetoCell("得意先名２", CellType.TormetoHead);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top |
                                       CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0, 1);
            cell.TextHeight = 1;
            col.Cells.Add(cell);
            MainTable.HeadColumns.Add(col);

            // This column has 要件 across the full width on the upper line and the two totals side
            // by side on the lower line, each half the saved Yokenmei width; with 160 the
            // tax-excluded cell spans 0 to 80 and the tax-included cell 80 to 160.
            col = new TormetoColumn("ColYokenmei");
            cell = new TormetoCell("要件", CellType.TormetoHead);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top |
                                       CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0, 0);
            cell.TextHeight = 1;
            col.Cells.Add(cell);
            cell = new TormetoCell("税抜合計", CellType.TormetoHead);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top |
                                       CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0, 1);
            cell.TextWidth = fColumnWidth_Yokenmei * 0.5f;
            cell.TextHeight = 1;
            col.Cells.Add(cell);
            cell = new TormetoCell("税込合計", CellType.TormetoHead);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top |
                                       CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(fColumnWidth_Yokenmei*0.5f, 1);
            cell.TextHeight = 1;
            cell.TextWidth = fColumnWidth_Yokenmei * 0.5f;
            col.Cells.Add(cell);
            MainTable.HeadColumns.Add(col);

            // Contact name over honorific, and telephone over fax, follow the same two-line
            // pattern; their body cells are filled by the SenpoTantousyaMei, Keisyo, Tel and Fax
            // branches of ViewMain_DemandCellData.
            col = new TormetoColumn("ColSenpoTantousyaMei");
            cell = new TormetoCell("先方担当者名", CellType.TormetoHead);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top |
                                       CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0, 0);
            cell.TextHeight = 1;
            col.Cells.Add(cell);
            cell = new TormetoCell("敬称", CellType.TormetoHead);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top |
                                       CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0, 1);
            cell.TextHeight = 1;
            col.Cells.Add(cell);
            MainTable.HeadColumns.Add(col);

            col = new TormetoColumn("ColTel");
            cell = new TormetoCell("電話番号", CellType.TormetoHead);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top |
                                       CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0, 0);
            cell.TextHeight = 1;
            col.Cells.Add(cell);
            cell = new TormetoCell("FAX", CellType.TormetoHead);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top |
                                       CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0, 1);
            cell.TextHeight = 1;
            col.Cells.Add(cell);
            MainTable.HeadColumns.Add(col);

            // Postal code has one header cell, while its body column pairs a blank upper cell with
            // the value on the lower line.
            col = new TormetoColumn("ColYubinBango");
            cell = new TormetoCell("郵便番号", CellType.TormetoHead);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            col.Cells.Add(cell);
            MainTable.HeadColumns.Add(col);

            col = new TormetoColumn("ColJyusyo1");
            cell = new TormetoCell("住所１", CellType.TormetoHead);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top |
                                       CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0, 0);
            cell.TextHeight = 1;
            col.Cells.Add(cell);
            cell = new TormetoCell("住所２", CellType.TormetoHead);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top |
                                       CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0, 1);
            cell.TextHeight = 1;
            col.Cells.Add(cell);
            MainTable.HeadColumns.Add(col);

            // Resize settings for all header columns are applied here; the exceptions for the
            // fixed part and the tax-excluded cell are set after the body is built.
            SetUserResize(MainTable.HeadColumns);

            /* ボディー */
            MainTable.BodyTextHeight = 2;
            // The body fixed column repeats the header's horizontal offsets, so each value sits
            // under its own caption; keep both offset sums in step when changing either.
            col = new TormetoColumn("KoteiColumn");
            // The check box is made editable, enabled and a tab stop; CellValueChanged and
            // UpdateRecord cast its value to bool.
            cell = new TormetoCell("IsOutput", CellType.TormetoCheckBox);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom |
                                       CellBorderSide.Left | CellBorderSide.Right;
            cell.CellStyle.BorderColor = System.Drawing.SystemColors.Window;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0, 0);
            cell.TextWidth = fColumnWidth_CheckBox;
            cell.EditMode = true;
            cell.Enabled = true;
            cell.TabStop = true;
            col.Cells.Add(cell);

            cell = CreateCellText("BlankMitsumoribi", System.Drawing.StringAlignment.Near);
            cell.CellStyle.BorderSide = TORMETO.Controls.CellBorderSide.Bottom | TORMETO.Controls.CellBorderSide.Right;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(fColumnWidth_CheckBox, 0);
            cell.TextWidth = fColumnWidth_MitsumoriBi;
            cell.TextHeight = 1;
            col.Cells.Add(cell);
            cell = CreateCellText("Mitsumoribi", System.Drawing.StringAlignment.Near);
            cell.CellStyle.BorderSide = TORMETO.Controls.CellBorderSide.Bottom | TORMETO.Controls.CellBorderSide.Right;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(fColumnWidth_CheckBox, 1);
            cell.TextWidth = fColumnWidth_MitsumoriBi;
            cell.TextHeight = 1;
            col.Cells.Add(cell);
            
            // Estimate number and count are right-aligned, unlike the date, and reuse the same
            // cumulative offsets as their header captions.
            cell = CreateCellText("BlankGokeiMitsumoriNo", System.Drawing.StringAlignment.Far);
            cell.CellStyle.BorderSide = TORMETO.Controls.CellBorderSide.Bottom | TORMETO.Controls.CellBorderSide.Right;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(fColumnWidth_CheckBox+fColumnWidth_MitsumoriBi, 0);
            cell.TextWidth = fColumnWidth_MitsumoriNo;
            cell.TextHeight = 1;
            col.Cells.Add(cell);
            cell = CreateCellText("GokeiMitsumoriNo", System.Drawing.StringAlignment.Far);
            cell.CellStyle.BorderSide = TORMETO.Controls.CellBorderSide.Bottom | TORMETO.Controls.CellBorderSide.Right;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(fColumnWidth_CheckBox + fColumnWidth_MitsumoriBi, 1);
            cell.TextWidth = fColumnWidth_MitsumoriNo;
            cell.TextHeight = 1;
            col.Cells.Add(cell);

            cell = CreateCellText("BlankMitsumoriCount", System.Drawing.StringAlignment.Far);
            cell.CellStyle.BorderSide = TORMETO.Controls.CellBorderSide.Bottom | TORMETO.Controls.CellBorderSide.Right;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(fColumnWidth_CheckBox + fColumnWidth_MitsumoriBi + fColumnWidth_MitsumoriNo, 0);
            cell.TextWidth = fColumnWidth_CountMitsumoriNo;
            cell.TextHeight = 1;
            col.Cells.Add(cell);
            cell = CreateCellText("MitsumoriCount", System.Drawing.StringAlignment.Far);
            cell.CellStyle.BorderSide = TORMETO.Controls.CellBorderSide.Bottom | TORMETO.Controls.CellBorderSide.Right;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(fColumnWidth_CheckBox + fColumnWidth_MitsumoriBi + fColumnWidth_MitsumoriNo, 1);
            cell.TextWidth = fColumnWidth_CountMitsumoriNo;
            cell.TextHeight = 1;
            col.Cells.Add(cell);

            MainTable.BodyColumns.Add(col);

            // Customer code and, further down, postal code use the blank-above-value pattern
            // without the 3D border that the columns with two stacked values get.
            col = new TormetoColumn("ColTokuisakiCode");
            cell = CreateCellText("BlankTokuisakiCode", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Bottom | CellBorderSide.Right;
            cell.TextLocation = new System.Drawing.PointF(0, 0);
            cell.TextHeight = 1;
            col.Cells.Add(cell);
            cell = CreateCellText("TokuisakiCode", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Bottom | CellBorderSide.Right;
            cell.TextLocation = new System.Drawing.PointF(0, 1);
            cell.TextHeight = 1;
            col.Cells.Add(cell);
            MainTable.BodyColumns.Add(col);

            col = new TormetoColumn("ColTokuisakiMei1");
            cell = CreateCellText("TokuisakiMei1", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top |
                                       CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0, 0);
            cell.TextHeight = 1;
            col.Cells.Add(cell);
            cell = CreateCellText("TokuisakiMei2", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top |
                                       CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0, 1);
            cell.TextHeight = 1;
            col.Cells.Add(cell);
            MainTable.BodyColumns.Add(col);

            // Body counterpart of the 要件 header: Yoken on top, with ZeinukiGokei and ZeikomiGokei
            // right-aligned on the lower line at half the Yokenmei width each.
            col = new TormetoColumn("ColYokenmei");
            cell = CreateCellText("Yoken", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top |
                                       CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0, 0);
            cell.TextHeight = 1;
            col.Cells.Add(cell);
            cell = CreateCellText("ZeinukiGokei", StringAlignment.Far);
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top |
                                       CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0, 1);
            cell.TextHeight = 1;
            cell.TextWidth = fColumnWidth_Yokenmei * 0.5f;
            col.Cells.Add(cell);
            cell = CreateCellText("ZeikomiGokei", StringAlignment.Far);
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top |
                                       CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(fColumnWidth_Yokenmei * 0.5f, 1);
            cell.TextHeight = 1;
            cell.TextWidth = fColumnWidth_Yokenmei * 0.5f;
            col.Cells.Add(cell);
            MainTable.BodyColumns.Add(col);

            col = new TormetoColumn("ColSenpoTantousyaMei");
            cell = CreateCellText("SenpoTantousyaMei", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top |
                                       CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0, 0);
            cell.TextHeight = 1;
            col.Cells.Add(cell);
            cell = CreateCellText("Keisyo", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top |
                                       CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0, 1);
            cell.TextHeight = 1;
            col.Cells.Add(cell);
            MainTable.BodyColumns.Add(col);

            col = new TormetoColumn("ColTel");
            cell = CreateCellText("Tel", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top |
                                       CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0, 0);
            cell.TextHeight = 1;
            col.Cells.Add(cell);
            cell = CreateCellText("Fax", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top |
                                       CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0, 1);
            cell.TextHeight = 1;
            col.Cells.Add(cell);
            MainTable.BodyColumns.Add(col);

            col = new TormetoColumn("ColYubinBango");
            cell = CreateCellText("BlankYubinBango", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Bottom | CellBorderSide.Right;
            cell.TextLocation = new System.Drawing.PointF(0, 0);
            cell.TextHeight = 1;
            col.Cells.Add(cell);
            cell = CreateCellText("YubinBango", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Bottom | CellBorderSide.Right;
            cell.TextLocation = new System.Drawing.PointF(0, 1);
            cell.TextHeight = 1;
            col.Cells.Add(cell);
            MainTable.BodyColumns.Add(col);

            col = new TormetoColumn("ColJyusyo1");
            cell = CreateCellText("Jyusyo1", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top |
                                       CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0, 0);
            cell.TextHeight = 1;
            col.Cells.Add(cell);
            cell = CreateCellText("Jyusyo2", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top |
                                       CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0, 1);
            cell.TextHeight = 1;
            col.Cells.Add(cell);
            MainTable.BodyColumns.Add(col);

            // Same resize settings for the body; ViewMain_ColumnUserResized later keeps the header
            // and body widths in step.
            SetUserResize(MainTable.BodyColumns);

            // The fixed column and its four header cells cannot be dragged one by one; a
            // header-cell drag on KoteiColumn is handled in ViewMain_ColumnUserResized by growing
            // only its last cell.
            MainTable.HeadColumns[0].AllowUserResize = false;
            MainTable.HeadColumns[0].Cells[0].AllowUserResize = false;
            MainTable.HeadColumns[0].Cells[1].AllowUserResize = false;
            MainTable.HeadColumns[0].Cells[2].AllowUserResize = false;
            MainTable.HeadColumns[0].Cells[3].AllowUserResize = false;
            // The tax-excluded cell is found by the name string it was created with and is locked,
            // because its width is always derived as half of ColYokenmei whenever that column or
            // 税込合計 is resized.
            MainTable.HeadColumns["ColYokenmei"].Cells["税抜合計"].AllowUserResize = false;
            // Applies the finished column definitions to the table.
            MainTable.UpdateTable();
        }

        /// <summary>
        /// 明細数を更新します。
        /// </summary>
        private void UpdateMeisaisu()
        {
            // Returns without touching the label before ViewCompleted has built the flags, when no
            // document is bound, or when the result is empty.
            if (ListIsOutput == null) return;
            if (ViewDocument == null) return;
            if (ViewDocument.H2300Result.Count() <= 0) return;
            // Counts the flags set to true; with three of five rows checked the label reads 3/5件,
            // and the second number is the document's result count, not the flag count.
            int iSelectRecord = ListIsOutput.FindAll(delegate(BEIsOutput target) { return target.IsOutput; }).Count();
            this.RecordCount.Text = string.Format("{0}/{1}件", iSelectRecord, ViewDocument.H2300Result.Count());
            // Repaints the status bar at once so the count follows each click.
            StatusBar.Update();
        }
        /// <summary>
        /// ビューとドキュメントけを更新します。
        /// </summary>
        private void UpdateViewData()
        {
            // Clears the rows and drops the count to zero before setting the new count, so no row
            // from an earlier result set is kept.
            MainTable.Rows.Clear();
            MainTable.DataRowCount = 0;

            // Stores the inquiry tree's current selection on the form before the table is
            // refilled.
            TreeViewSelectedNode = PelrinixInquiryTable.TreeView.SelectedNode;
            // One table row per result entity; cell text is then pulled by row index through
            // ViewMain_DemandCellData, which is why ListIsOutput must have the same count.
            MainTable.DataRowCount = ViewDocument.H2300Result.Count;

            // Runs after ListIsOutput exists, so right after a load the label shows every row as
            // selected.
            UpdateMeisaisu();

            MainTable.ScrollVertical(false, ScrollChangeType.End);
            MainTable.UpdateView();
        }

        /// <summary>
        /// フォーム項目の初期化を行います。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
        }

        /// <summary>
        /// フォーム項目の値を設定します。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
        }
        #endregion

        #region ビューの更新

        /// <summary>
        /// The base calls this when the row count needs refreshing; here that count is the
        /// selected/total label built by UpdateMeisaisu.
        /// </summary>
        protected override void UpdateRowCount()
        {
            UpdateMeisaisu();
        }

        /// <summary>
        /// The base handles the error first; business errors are shown only when the payload is a
        /// BusinessEntityResult of a BEH2300 list, and any other object ends after the base call.
        /// </summary>
        protected override void DisplayConstraintError(object obj)
        {
            base.DisplayConstraintError(obj);
            BusinessEntityResult<List<BEH2300>> result = obj as BusinessEntityResult<List<BEH2300>>;
            if (result == null)
            {
                return;
            }

            ShowBusinessError(result);
        }

        /// <summary>
        /// 列幅を明細行と一致させます
        /// </summary>
        protected override void SetColWidths()
        {
            // Running total of the widths of the items packed into KoteiColumn, so the column can
            // be sized to hold all of them.
            float fSetWidth = 0;
            //明細行上の各項目の列幅を固定項目上の列と一致させる
            foreach (KomokuItem ko in ReportController.KomokuColumnList)
            {
                // Items that own a whole column through ColumnName take the saved width in both
                // header and body; the fixed-part items have no column of their own and fall
                // through to the name checks below.
                if (MainTable.HeadColumns[ko.ColumnName] != null)
                {
                    MainTable.HeadColumns[ko.ColumnName].TextWidth = ko.ColumnWidth;
                    MainTable.BodyColumns[ko.ColumnName].TextWidth = ko.ColumnWidth;
                    continue;
                }
                
                // The check-box cell is sized in MainTable, while the three estimate cells are
                // sized through PelrinixInquiryTable.ViewMain; each adds its width to the running
                // total.
                if (ko.Name == "IsOutput")
                {
                    fSetWidth += ko.ColumnWidth;
                    MainTable.HeadColumns[0].Cells["IsOutput"].TextWidth = ko.ColumnWidth;
                    MainTable.BodyColumns[0].Cells["IsOutput"].TextWidth = ko.ColumnWidth;
                    continue;
                }
                else if (ko.Name == "Mitsumoribi")
                {
                    fSetWidth += ko.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["Mitsumoribi"].TextWidth = ko.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["Mitsumoribi"].TextWidth = ko.ColumnWidth;
                    continue;
                }
                else if (ko.Name == "GokeiMitsumoriNo")
                {
                    fSetWidth += ko.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["GokeiMitsumoriNo"].TextWidth = ko.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["GokeiMitsumoriNo"].TextWidth = ko.ColumnWidth;
                    continue;
                }
                else if (ko.Name == "MitsumoriCount")
                {
                    fSetWidth += ko.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["MitsumoriCount"].TextWidth = ko.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["MitsumoriCount"].TextWidth = ko.ColumnWidth;
                    continue;
                }
            }

            //固定項目内の各列を足した分だけ固定項目の列を長くしておく
            MainTable.HeadColumns["KoteiColumn"].TextWidth = fSetWidth;
            // With widths 20, 80, 70 and 40 the fixed column becomes 210 wide in header and body;
            // if none of the four items is in the list it becomes 0.
            MainTable.BodyColumns["KoteiColumn"].TextWidth = fSetWidth;

            // The table gets no footer line.
            MainTable.FootTextHeight = 0;
        }

        /// <summary>
        /// 画面で変更された列幅をフィールドに戻す処理を行います。
        /// </summary>
        protected override void PutColWidths()
        {
            // Writes widths back only for items whose ColumnName names a real header column with a
            // non-zero width; the four fixed-part items are not updated by this method.
            foreach (KomokuItem ko in this.ReportController.KomokuColumnList)
            {
                if (MainTable.HeadColumns[ko.ColumnName] != null
                    && MainTable.HeadColumns[ko.ColumnName].TextWidth != 0)
                {
                    ko.ColumnWidth = MainTable.HeadColumns[ko.ColumnName].TextWidth;
                }
            }
        }

        /// <summary>
        /// LoadOnInit is set on the current condition before the base shown handling runs, so the
        /// flag is already in place when the base reacts to the form being shown.
        /// </summary>
        protected override void OnShown(System.EventArgs e)
        {
            this.ReportController.CurrentCondition.LoadOnInit = true;
            base.OnShown(e);
        }

        /// <summary>
        /// 抽出条件入力へ遷移
        /// </summary>
        protected override void OnEditCondition()
        {
            // Commits any pending check-box edit before leaving for the condition screen.
            MainTable.ValidateInputRow();
            base.OnEditCondition();
        }

        /// <summary>
        /// ビューがドキュメントの処理を完了した通知を受けた時の処理を行います。
        /// </summary>
        /// <param name="cancel">処理のキャンセルの有無</param>
        /// <param name="viewDocument">対象のビュードキュメント</param>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // Completions raised for other documents are ignored, so this form reacts only to its
            // own document.
            if (viewDocument != this.ViewDocument)
            {
                //このビューでの処理ではない
                return;
            }

            //出力対象外の得意先コレクションが存在する場合はメッセージを表示する
            if (this.ReportController.TokuisakiCollection.Count > 0)
            {
                // This runs before the cancel and empty checks, so the list of customers left out
                // of the output appears even when the run was cancelled or returned no rows.
                using (PelrinixListBoxDialog dialog = new PelrinixListBoxDialog(ReportController.Caption, TormetoGuideLabel.Icons.Information,
                 "以下の得意先は、対象伝票枚数が99伝票を超えたため\r\n出力しませんでした。", 52, 2, this.ReportController.TokuisakiCollection))
                {
                    // Modal and owned by this form; the using block disposes the dialog after it
                    // closes.
                    dialog.ShowDialog(this);
                }
            }

            // The equality check above makes this the same instance as the typed ViewDocument
            // property, so this as-cast does not give null here.
            var thisDocument = viewDocument as ViewDocument;

            // The progress bar is hidden on every path that gets past the document check,
            // including cancel and empty results.
            ProgressBarVisible = false;
            StatusMessage.Text = ViewDocument.Canceled ? "" : "";

            // A cancelled run leaves the table, the flags and UseMainForm as they were.
            if (thisDocument.Canceled)
            {
                return;
            }

            // With no rows the user gets a notice and UseMainForm is cleared; the table keeps
            // whatever it showed before.
            if (thisDocument.H2300Result.Count == 0)
            {
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", ReportController.Caption);
                ReportController.UseMainForm = false;
                return;
            }

            // Flags are rebuilt before UpdateViewData, because setting the row count makes the
            // table request IsOutput values indexed into ListIsOutput.
            MainTable.TabStop = true;
            InitializeListIsOutput();
            //印刷処理を行うように設定する
            ReportController.UseMainForm = true;
            UpdateViewData();
        }

        /// <summary>
        /// 列の大きさがユーザーによって変更された時の処理を行います。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        protected override void ViewMain_ColumnUserResized(object sender, ColumnUserResizedEventArgs e)
        {
            // The base handling runs first; the branches below then correct the cells that this
            // layout builds by hand.
            base.ViewMain_ColumnUserResized(sender, e);

            TormetoView view = MainTable;

            #region 固定項目の列の処理
            // Only a header-cell drag on KoteiColumn reaches this branch; the change goes to the
            // last cell, MitsumoriCount, in both header and body.
            if (e.ResizedTarget == ResizedTarget.HeadCell && e.TargetName == "KoteiColumn")
            {
                TormetoColumn column = view.HeadColumns[e.TargetName];
                // If the last cell would fall below MinColumnWidth, the change is replaced so the
                // cell ends exactly 5 wide: a 30-wide cell dragged by -40 gets an IncreasedWidth
                // of -25 and ends at 5.
                if (column.Cells[column.Cells.Count - 1].TextWidth + e.IncreasedWidth < MinColumnWidth)
                {
                    e.IncreasedWidth = (column.Cells[column.Cells.Count - 1].TextWidth - 5) * -1f;
                }
                TormetoCell cell = column.Cells[column.Cells.Count - 1];
                cell.TextWidth += e.IncreasedWidth;
                
                // The body's last cell grows by the same, possibly adjusted, IncreasedWidth as the
                // header cell.
                column = view.BodyColumns[e.TargetName];
                cell = column.Cells[column.Cells.Count - 1];
                cell.TextWidth += e.IncreasedWidth;
            }
                #endregion
            #region 要件の列の処理
            else if (e.TargetName == "税込合計" || e.TargetName == "ColYokenmei")
            {
                // Matched by TargetName whatever the resize target type; the totals are re-split
                // around the column's width plus the change, so a 200-wide column grown by 40
                // gives two 120-wide cells with 税込合計 starting at 120.
                TormetoColumn col = view.HeadColumns["ColYokenmei"];
                col.Cells["税抜合計"].TextWidth = ((col.TextWidth + e.IncreasedWidth) * 0.5f);
                col.Cells["税込合計"].TextLocation = new System.Drawing.PointF(((col.TextWidth + e.IncreasedWidth) * 0.5f), 1);
                col.Cells["税込合計"].TextWidth = ((col.TextWidth + e.IncreasedWidth) * 0.5f);
                // Same split for the body cells, computed from the body column's own width.
                col = view.BodyColumns["ColYokenmei"];
                col.Cells["ZeinukiGokei"].TextWidth = ((col.TextWidth + e.IncreasedWidth) * 0.5f);
                col.Cells["ZeikomiGokei"].TextLocation = new System.Drawing.PointF(((col.TextWidth + e.IncreasedWidth) * 0.5f), 1);
                col.Cells["ZeikomiGokei"].TextWidth = ((col.TextWidth + e.IncreasedWidth) * 0.5f);
            }
            #endregion
            #region 固定項目以外の処理
            else if (e.ResizedTarget == ResizedTarget.HeadColumn)
            {
                //全体の列の開始位置を合わせる
                AdjustColumnResize(view.HeadColumns["KoteiColumn"], e);
                // Header and body fixed columns receive the same event arguments, so both are
                // adjusted by the same amount.
                TormetoColumn bodyKoteiColumn = view.BodyColumns["KoteiColumn"];
                AdjustColumnResize(bodyKoteiColumn, e);
            }
            #endregion
        }

        /// <summary>
        /// デマンドを受けた時の処理を行います。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="args">イベントパラメータ</param>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // The row index maps straight into H2300Result; most fields come from the first
            // estimate in InputMITList, so each entity is expected to hold at least one.
            BEH2300 beEntity = this.ViewDocument.H2300Result[args.RowIndex];

            // IsOutput is read from the parallel flag list; for GokeiMitsumoriNo, several
            // estimates give first number, ～, then the last number (FindLast with an always-true
            // predicate) passed through PadLeftSpace with length 6 when DenpyoNoKeta is Six and 8
            // otherwise, while a single estimate shows its number alone.
            if (args.Name == "IsOutput")
            {
                //出力
                args.NewValue = ListIsOutput[args.RowIndex].IsOutput;
            }

            else if (args.Name == "Mitsumoribi")
            {
                //見積日
                args.NewValue = KomokuEdit.EditDate(
                    this.ReportController.SysInfo.Nengo,
                    (short)1,
                    beEntity.InputMITList[0].InputMITH.Mitsumoribi);
            }

            else if (args.Name == "GokeiMitsumoriNo")
            {
                //見積No
                if (beEntity.InputMITList.Count > 1)
                {
                    //見積印刷(複数) → 001～005(見積件数参照)
                    args.NewValue = beEntity.InputMITList[0].InputMITH.MitsumoriNo.ToString()
                        + "～" + StringTool.PadLeftSpace(beEntity.InputMITList.FindLast(delegate(BEInputMIT @record) { return true; }).InputMITH.MitsumoriNo.ToString(), (this.ReportController.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.Six ? 6 : 8));
                }
                else
                {
                    //見積印刷(個別)
                    args.NewValue = beEntity.InputMITList[0].InputMITH.MitsumoriNo;
                }
            }
            else if (args.Name == "MitsumoriCount")
            {
                //見積件数
                args.NewValue = beEntity.InputMITList.Count;
            }

            else if (args.Name == "TokuisakiCode")
            {
                //得意先コード
                args.NewValue = beEntity.TokuisakiCode;
            }
            else if (args.Name == "Tel")
            {
                //TEL
                args.NewValue = beEntity.InputMITList[0].InputMITH.TelNo;
            }
            else if (args.Name == "Fax")
            {
                //FAX
                args.NewValue = beEntity.InputMITList[0].InputMITH.FAXNo;
            }
            else if (args.Name == "YubinBango")
            {
                //郵便番号
                args.NewValue = beEntity.InputMITList[0].InputMITH.YubinBango;
            }
            else if (args.Name == "Jyusyo1")
            {
                //住所１
                args.NewValue = beEntity.InputMITList[0].InputMITH.Jyusyo1;
            }
            else if (args.Name == "Jyusyo2")
            {
                //住所２
                args.NewValue = beEntity.InputMITList[0].InputMITH.Jyusyo2;
            }
            else if (args.Name == "TokuisakiMei1")
            {
                //得意先名1
                args.NewValue = beEntity.InputMITList[0].InputMITH.TokuisakiMei1;
            }
            else if (args.Name == "TokuisakiMei2")
            {
                //得意先名2
                args.NewValue = beEntity.InputMITList[0].InputMITH.TokuisakiMei2;
            }
            else if (args.Name == "Yoken")
            {
                //要件
                args.NewValue = beEntity.InputMITList[0].InputMITH.Yoken;
            }
            else if (args.Name == "ZeinukiGokei")
            {
                //税抜合計
                args.NewValue = ClTool.GetDisplayString(beEntity.H2300Header.MitsumoriGokei,
                    Digit.None, NumericEditType.Integer, false, false);
            }
            else if (args.Name == "ZeikomiGokei")
            {
                //税込合計
                args.NewValue = ClTool.GetDisplayString(beEntity.H2300Header.ZeikomiGokei, 
                    Digit.None, NumericEditType.Integer, false, false);
            }
            else if (args.Name == "Keisyo")
            {
                //敬称
                if (PelrinixStringTool.IsNullOrEmpty(beEntity.InputMITList[0].InputMITH.SenpoTantosyaMei) ==false
                    && ReportController.CurrentCondition.IsSenpoTantosya==true)
                {
                    // Keisyo2 is used only when the contact name is not empty and the condition's
                    // IsSenpoTantosya is true; if either fails, Keisyo is shown.
                    args.NewValue = beEntity.InputMITList[0].InputMITH.Keisyo2;
                }
                else
                {
                    args.NewValue = beEntity.InputMITList[0].InputMITH.Keisyo;
                }
            }
            else if (args.Name == "SenpoTantousyaMei")
            {
                // The contact name is shown as stored, whatever IsSenpoTantosya holds.
                args.NewValue = beEntity.InputMITList[0].InputMITH.SenpoTantosyaMei;
            }
        }
        
        #endregion

        /// <summary>
        /// IsOutputリストを初期化します。
        /// </summary>
        private void InitializeListIsOutput()
        {
            // A new list replaces any earlier one with one true flag per result row, so after each
            // load every row starts selected and the indexes line up with H2300Result.
            ListIsOutput = new List<BEIsOutput>();

            for (int i = 0; i < ViewDocument.H2300Result.Count; i++)
            {
                ListIsOutput.Add(new BEIsOutput() { IsOutput = true });
            }
        }

        /// <summary>
        /// セルがクリックされた時の処理です。
        /// </summary>
        private void MainTable_ClickCell(object sender, CellEventArgs args)
        {
            // A click on a data check-box cell moves input focus to that row's IsOutput cell,
            // using args.Point.Y as the row index; other clicks are left alone.
            if (args.ElementType == ViewElementType.DataCell && args.CellName == "IsOutput")
            {
                MainTable.SetCellFocus(args.Point.Y, args.CellName);
                return;
            }
        }

        /// <summary>
        /// ビューにフォーカスが入った時の処理です。
        /// </summary>
        private void MainTable_EnterFirstCellFocus(object sender, HandleCellEventArgs args)
        {
            // Marks the event handled and moves no focus itself.
            args.Handled = true;
            return;
        }
        private void MainTable_ValidatingCell(object sender, CancelCellEventArgs args)
        {
            //出力のフィルタ処理は特に入れない→空で継続
        }
        /// <summary>
        /// テーブルのセル値が変更された場合に生じます。
        /// </summary>
        private void MainTable_CellValueChanged(object sender, EditingCellEventArgs args)
        {
            //直前の入力値を確定させる
            MainTable.ValidateInputCellValue();

            //前回値として保持されている値を現在編集されている入力値で更新する
            ListIsOutput[args.Point.Y].IsOutput = (bool)args.EditingValue;

            // Refreshes the selected/total label after each toggle; the bool cast above expects
            // the edited cell to be the IsOutput check box.
            UpdateMeisaisu();
        }

        /// <summary>
        /// 全てをチェックする
        /// </summary>
        protected override void OnAllCheck()
        {
            // Does nothing before a load; when there are rows, pending edits are committed first
            // so they are not lost.
            if (MainTable.DataRowCount == 0) return;
            MainTable.ValidateInputRow();
            // Sets every flag, then UpdateView redraws from the flags, so the cells that
            // UpdateRecord reads back carry the new values rather than the old ones.
            foreach (BEIsOutput ent in ListIsOutput)
            {
                ent.IsOutput = true;
            }
            MainTable.UpdateView();
            UpdateRecord();
        }

        /// <summary>
        /// 全てのチェックを解除する
        /// </summary>
        protected override void OnAllUncheck()
        {
            // Mirror of OnAllCheck with every flag cleared; the same order of redraw before
            // UpdateRecord applies.
            if (MainTable.DataRowCount == 0) return;
            MainTable.ValidateInputRow();
            foreach (BEIsOutput ent in ListIsOutput)
            {
                ent.IsOutput = false;
            }
            MainTable.UpdateView();
            UpdateRecord();
        }

        /// <summary>
        /// 印刷ボタンの処理を行います。
        /// </summary>
        protected override void OnFilePrint()
        {
            // Printing needs loaded rows; UpdateRecord syncs the flags from the cells before
            // CreatePrintRecord picks rows, and the base print runs last on that DataList.
            if (MainTable.DataRowCount == 0) return;

            UpdateRecord();

            CreatePrintRecord();

            base.OnFilePrint();
        }
        
        /// <summary>
        /// プレビューボタンの処理を行います。
        /// </summary>
        protected override void OnFilePreview()
        {
            // Preview also calls SetCondition on the controller before the print data is built,
            // which the print path in this form does not do.
            if (MainTable.DataRowCount == 0) return;

            UpdateRecord();
            this.ReportController.SetCondition();


            CreatePrintRecord();

            base.OnFilePreview();
        }

        /// <summary>
        /// ページ設定ボタンの処理を行います。
        /// </summary>
        protected override void OnFilePrintSetting()
        {
            // Page setup refreshes the controller's condition before the base handling, without
            // building print data.
            this.ReportController.SetCondition();
            base.OnFilePrintSetting();
        }

        /// <summary>
        /// フォームが閉じる前の処理を行います。
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Commits a pending check-box edit before the base closing logic runs.
            MainTable.ValidateInputRow();
            base.OnClosing(e);
        }
        /// <summary>
        /// モデルを更新します。
        /// </summary>
        private void UpdateRecord()
        {
            // Reads each row's check box back into ListIsOutput, casting the cell value to bool;
            // the loop expects the flag list to match H2300Result, which InitializeListIsOutput
            // builds with exactly that count.
            MainTable.ValidateInputRow();
            for (int i = 0; i < ViewDocument.H2300Result.Count; i++)
            {
                ListIsOutput[i].IsOutput = (bool)this.MainTable.GetCellValue(i, "IsOutput");
            }
            UpdateMeisaisu();
        }

        /// <summary>
        /// Builds a new DataList holding only the flagged rows, in H2300Result order; with flags
        /// true, false, true it gets rows 0 and 2, and with nothing checked it is empty.
        /// </summary>
        private void CreatePrintRecord()
        {
            this.ReportController.DataList = new List<BEH2300>();

            for (int i = 0; i < this.ViewDocument.H2300Result.Count; i++)
            {
                if (this.ListIsOutput[i].IsOutput)
                {
                    this.ReportController.DataList.Add(this.ViewDocument.H2300Result[i]);
                }
            }
        }
        
        #region 列幅サイズ戻す処理
        /// <summary>
        /// After the base restores saved widths, the two total cells of ColYokenmei are re-split to
        /// half the restored width in header and body; a 180-wide column gives two 90-wide cells,
        /// the second starting at 90.
        /// </summary>
        protected override void OnRestoreWidth()
        {
            base.OnRestoreWidth();

            var ViewMainHeadColumns = this.MainTable.HeadColumns;
            var ViewMainBodyColumns = this.MainTable.BodyColumns;
            var column = ViewMainHeadColumns["ColYokenmei"];
            // Each half is skipped when its ColYokenmei column is not found.
            if (column != null)
            {
                column.Cells["税抜合計"].TextWidth = (column.TextWidth * 0.5f);
                column.Cells["税込合計"].TextLocation = new System.Drawing.PointF((column.TextWidth * 0.5f), 1);
                column.Cells["税込合計"].TextWidth = (column.TextWidth * 0.5f);
            }
            column = ViewMainBodyColumns["ColYokenmei"];
            if (column != null)
            {
                column.Cells["ZeinukiGokei"].TextWidth = (column.TextWidth * 0.5f);
                column.Cells["ZeikomiGokei"].TextLocation = new System.Drawing.PointF((column.TextWidth * 0.5f), 1);
                column.Cells["ZeikomiGokei"].TextWidth = (column.TextWidth * 0.5f);
            }
        }
        #endregion
    }
}
