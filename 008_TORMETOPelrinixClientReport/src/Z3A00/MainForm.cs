/*
 * Shows a read-only grid of paired Juchu and Hachu slip rows, filtered by two date ranges, using
 * the base report-view form and a ReportController created in the constructor. InitializeView
 * declares one header column and one body column under the same name for each field. SetColWidths
 * restores saved widths and zeroes the columns switched off by CurrentCondition or SysInfo, and
 * PutColWidths saves the widths back. After retrieval, ViewCompleted sets only the row count; the
 * grid then pulls each visible value through ViewMain_DemandCellData by indexing
 * ViewDocument.ReportResult. Row copying, output-setting changes and zoom reuse those same
 * ReportResult rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using TORMETO.Pelrinix.Common;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Tools;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.Z3A00
{
	/// <summary>
	/// 受注・発注伝票の帳票画面です。
	/// </summary>
	public class MainForm : PelrinixReportViewFormBase
	{
        /// <summary>
        /// Container handed to the ReportController in the constructor and disposed in Dispose. It
        /// is private to this class and assigned only in the constructor, so the designer method
        /// never fills it.
        /// </summary>
        private System.ComponentModel.IContainer components;

		#region constructor/destructor

		/// <summary>
		/// new演算子で生成された場合のコンストラクタです。
		/// </summary>
		public MainForm()
		{
			// Runs first because it creates RangeDateJuchubi and RangeDateHachubi. The event
			// subscriptions at the end of the constructor would throw a NullReferenceException on
			// those fields if they were still unassigned.
			InitializeComponent();

			// InitializeComponent as shown never assigns components, so this check creates the
			// container that the controller receives next. Without it the controller would be
			// handed null.
			if(null == components)
			{
				components = new System.ComponentModel.Container();
			}

			// コントローラを生成します。
			this.ReportController = new ReportController( this, this.components);

            // 全ての項目に再計算を適用
            this.RangeDateJuchubi.DateChangedFrom += new EventHandler( ReCalcValue_Changed );
            // The To side is wired to the same handler as the From side, so a change at either end
            // of the Juchubi range reaches ReCalcValue_Changed.
            this.RangeDateJuchubi.DateChangedTo += new EventHandler( ReCalcValue_Changed );

            // The Hachubi range gets the same two subscriptions, so all four date bounds on the
            // form share one recalculation handler.
            this.RangeDateHachubi.DateChangedFrom += new EventHandler( ReCalcValue_Changed );
            this.RangeDateHachubi.DateChangedTo += new EventHandler( ReCalcValue_Changed );
		}
		#endregion

		#region properties

		/// <summary>
		/// Hides the base property with a cast to this module's ViewDocument, which exposes
		/// ReportResult, AllResult and AddedRecordCount. The cast throws InvalidCastException if
		/// the base holds any other document type.
		/// </summary>
		internal new ViewDocument ViewDocument
		{
			get { return (ViewDocument)base.ViewDocument; }
		}

		/// <summary>
		/// Typed view of the base controller. The setter stores through the base property, so
		/// base-class code and this form share the one instance assigned in the constructor.
		/// </summary>
		internal new ReportController ReportController
		{
			get { return (ReportController)base.ReportController; }
			set { base.ReportController = value; }
		}

		#endregion

		#region display method

		/// <summary>
		/// Sets zero frozen leading columns, so every column scrolls horizontally, then repaints
		/// the grid.
		/// </summary>
		protected override void InitializeMainView()
		{
			// The base setup runs first, so the fixed-column count assigned next is the value in
			// effect once this method returns.
			base.InitializeMainView();
			//固定部の列数
			this.PelrinixInquiryTable.ViewMain.FixBeginColumnCount = 0;
			//ビューを更新します。
			this.PelrinixInquiryTable.ViewMain.UpdateView();
		}

		/// <summary>
		/// Declares two parallel column sets on ViewMain: HeadColumns holds fixed caption cells and
		/// BodyColumns holds data cells. Both get 72 columns, added in the same order under the
		/// same column and cell names. SetColWidths and PutColWidths look columns up by those
		/// names, and ViewMain_DemandCellData and GetRowCopyData switch on the body cell names.
		/// Renaming a column here therefore means renaming it in each of those methods.
		/// </summary>
		protected override void InitializeView()
		{
			base.InitializeView();
			//ヘッダ部
			TormetoColumn col;
			// Both locals are reassigned for each column. Every block builds a new TormetoColumn,
			// adds one cell and appends the column, so no cell object is shared between columns.
			TormetoCell cell;

			// First of the 72 head columns. Each head cell carries the same cell name as the body
			// cell declared for that column later, which pairs every caption with its data cell.
			col = new TormetoColumn("ColJuchuHachuKubun");
			cell = CreateCellFixText("JuchuHachuKubunCell", "受発");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColJuchubi");
			cell = CreateCellFixText("JuchubiCell", "受注日");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColHachubi");
			cell = CreateCellFixText("HachubiCell", "発注日");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColSyoriMei");
			cell = CreateCellFixText("SyoriMeiCell", "処理名");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColDenpyoNo");
			cell = CreateCellFixText("DenpyoNoCell", "伝票No");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColJuchuMaisu");
			cell = CreateCellFixText("JuchuMaisuCell", "受伝数");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColHachuMaisu");
			cell = CreateCellFixText("HachuMaisuCell", "発伝数");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColJuchuNo");
			cell = CreateCellFixText("JuchuNoCell", "受伝No");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColChumonNo");
			cell = CreateCellFixText("ChumonNoCell", "発伝No");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColDisplayTokuisakiCode");
			cell = CreateCellFixText("DisplayTokuisakiCodeCell", "得意先コード");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColTokuisakiMei1");
			cell = CreateCellFixText("TokuisakiMei1Cell", "得意先名");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColDisplayHachusakiCode");
			cell = CreateCellFixText("DisplayHachusakiCodeCell", "発注先コード");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColHachusakiMei1");
			cell = CreateCellFixText("HachusakiMei1Cell", "発注先名");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColJuchuZeikomiGokei");
			cell = CreateCellFixText("JuchuZeikomiGokeiCell", "受注金額(税込)");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColHachuZeikomiGokei");
			cell = CreateCellFixText("HachuZeikomiGokeiCell", "発注金額(税込)");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColJuchuChokusousakiCode");
			cell = CreateCellFixText("JuchuChokusousakiCodeCell", "受注 直送先コード");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColJuchuNo2");
			// The caption is built from a SysInfo label, so the ReportController and its SysInfo
			// must already exist when InitializeView runs. The header reads the fixed prefix, a
			// space, then the configured name.
			cell = CreateCellFixText("JuchuNo2Cell", "受注 " + this.ReportController.SysInfo.JuchuNo2Mei);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColJuchuTantousyaCode");
			cell = CreateCellFixText("JuchuTantousyaCodeCell", "受注 担当者");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColJuchuBumonCode");
			cell = CreateCellFixText("JuchuBumonCodeCell", "受注 部門");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColJuchuTekiyomei");
			cell = CreateCellFixText("JuchuTekiyomeiCell", "受注 摘要");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColJuchuProjectCode");
			cell = CreateCellFixText("JuchuProjectCodeCell", "受注 " + this.ReportController.SysInfo.ProjectMei);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColHachuChokusousakiCode");
			cell = CreateCellFixText("HachuChokusousakiCodeCell", "発注 直送先コード");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColChumonNo2");
			cell = CreateCellFixText("ChumonNo2Cell", "発注 " + this.ReportController.SysInfo.ChumonNo2Mei);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColHachuTantousyaCode");
			cell = CreateCellFixText("HachuTantousyaCodeCell", "発注 担当者");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColHachuBumonCode");
			cell = CreateCellFixText("HachuBumonCodeCell", "発注 部門");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColHachuTekiyomei");
			cell = CreateCellFixText("HachuTekiyomeiCell", "発注 摘要");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColHachuProjectCode");
			cell = CreateCellFixText("HachuProjectCodeCell", "発注 " + this.ReportController.SysInfo.ProjectMei);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColFusenText");
			cell = CreateCellFixText("FusenTextCell", "フセン");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColDisplaySyohinCode");
			cell = CreateCellFixText("DisplaySyohinCodeCell", "商品コード");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColSyohinMei");
			cell = CreateCellFixText("SyohinMeiCell", "商品名");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColSyohinMei2");
			// This caption is taken from SysInfo as is, with no prefix. The same holds for the
			// Kikaku, Color and Size captions and the nine Komoku captions below, so their header
			// text depends on system settings alone.
			cell = CreateCellFixText("SyohinMei2Cell", this.ReportController.SysInfo.SyohinMei2Mei);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColKikaku");
			cell = CreateCellFixText("KikakuCell", this.ReportController.SysInfo.KikakuMei);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColColor");
			cell = CreateCellFixText("ColorCell", this.ReportController.SysInfo.ColorMei);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColSize");
			cell = CreateCellFixText("SizeCell", this.ReportController.SysInfo.SizeMei);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColSokoCode");
			cell = CreateCellFixText("SokoCodeCell", "倉庫");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColJuchuTaniKubun");
			cell = CreateCellFixText("JuchuTaniKubunCell", "受注単位区分");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColJuchuLotNo");
			cell = CreateCellFixText("JuchuLotNoCell", "受注ロットNo");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColJuchuLotYukoKigen");
			cell = CreateCellFixText("JuchuLotYukoKigenCell", "受注ロット期限");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColJuchuIrisu");
			// Quantity-related captions join a fixed prefix to SysInfo labels with no space,
			// unlike the spaced captions of the header fields above.
			cell = CreateCellFixText("JuchuIrisuCell", "受注" + this.ReportController.SysInfo.IrisuMei);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColJuchuHakosu");
			cell = CreateCellFixText("JuchuHakosuCell", "受注" + this.ReportController.SysInfo.HakosuMei);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColJuchuSuryo");
			cell = CreateCellFixText("JuchuSuryoCell", "受注数量");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColJuchuTani");
			cell = CreateCellFixText("JuchuTaniCell", "受注" + this.ReportController.SysInfo.TaniMei);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColJuchuTaniKubun1Suryo");
			cell = CreateCellFixText("JuchuTaniKubun1SuryoCell", "受注" + this.ReportController.SysInfo.TaniKubun1Mei + "数量");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColJuchuTaniKubun1Tani");
			// Two SysInfo labels are joined here, prefix first, then TaniKubun1Mei, then TaniMei.
			// With labels A and B the header reads prefix + A + B with no separators.
			cell = CreateCellFixText("JuchuTaniKubun1TaniCell", "受注" + this.ReportController.SysInfo.TaniKubun1Mei + this.ReportController.SysInfo.TaniMei);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColJuchuTanka");
			cell = CreateCellFixText("JuchuTankaCell", "受注単価");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColJuchuKingaku");
			cell = CreateCellFixText("JuchuKingakuCell", "受注金額");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColGenTanka");
			cell = CreateCellFixText("GenTankaCell", "原単価");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColGenka");
			cell = CreateCellFixText("GenkaCell", "原価");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColArarieki");
			cell = CreateCellFixText("ArariekiCell", "粗利益");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColRiekiritsu");
			cell = CreateCellFixText("RiekiritsuCell", "利益率");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColBaiTanka");
			cell = CreateCellFixText("BaiTankaCell", "売単価");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColBaikaKingaku");
			cell = CreateCellFixText("BaikaKingakuCell", "売価金額");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColHachuTaniKubun");
			cell = CreateCellFixText("HachuTaniKubunCell", "発注単位区分");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColHachuIrisu");
			cell = CreateCellFixText("HachuIrisuCell", "発注" + this.ReportController.SysInfo.IrisuMei);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColHachuHakosu");
			cell = CreateCellFixText("HachuHakosuCell", "発注" + this.ReportController.SysInfo.HakosuMei);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColHachuSuryo");
			cell = CreateCellFixText("HachuSuryoCell", "発注数量");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColHachuTani");
			cell = CreateCellFixText("HachuTaniCell", "発注" + this.ReportController.SysInfo.TaniMei);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColHachuTaniKubun1Suryo");
			cell = CreateCellFixText("HachuTaniKubun1SuryoCell", "発注" + this.ReportController.SysInfo.TaniKubun1Mei + "数量");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColHachuTaniKubun1Tani");
			cell = CreateCellFixText("HachuTaniKubun1TaniCell", "発注" + this.ReportController.SysInfo.TaniKubun1Mei + this.ReportController.SysInfo.TaniMei);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColHachuTanka");
			cell = CreateCellFixText("HachuTankaCell", "発注単価");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColHachuKingaku");
			cell = CreateCellFixText("HachuKingakuCell", "発注金額");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColSyohinKomoku1");
			cell = CreateCellFixText("SyohinKomoku1Cell", this.ReportController.SysInfo.SyohinKomoku1Mei);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColSyohinKomoku2");
			cell = CreateCellFixText("SyohinKomoku2Cell", this.ReportController.SysInfo.SyohinKomoku2Mei);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColSyohinKomoku3");
			cell = CreateCellFixText("SyohinKomoku3Cell", this.ReportController.SysInfo.SyohinKomoku3Mei);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColUriageKomoku1");
			cell = CreateCellFixText("UriageKomoku1Cell", this.ReportController.SysInfo.UriageKomoku1Mei);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColUriageKomoku2");
			cell = CreateCellFixText("UriageKomoku2Cell", this.ReportController.SysInfo.UriageKomoku2Mei);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColUriageKomoku3");
			cell = CreateCellFixText("UriageKomoku3Cell", this.ReportController.SysInfo.UriageKomoku3Mei);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColShireKomoku1");
			cell = CreateCellFixText("ShireKomoku1Cell", this.ReportController.SysInfo.ShireKomoku1Mei);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColShireKomoku2");
			cell = CreateCellFixText("ShireKomoku2Cell", this.ReportController.SysInfo.ShireKomoku2Mei);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColShireKomoku3");
			cell = CreateCellFixText("ShireKomoku3Cell", this.ReportController.SysInfo.ShireKomoku3Mei);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColJuchuBiko");
			cell = CreateCellFixText("JuchuBikoCell", "受注備考");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColHachuBiko");
			cell = CreateCellFixText("HachuBikoCell", "発注備考");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			// Called once, after all 72 head columns exist, so the resize setting covers each of
			// them.
			this.SetUserResize(this.PelrinixInquiryTable.ViewMain.HeadColumns);

			// Body columns start here, in the same sequence as the head columns. Their cell names
			// are the keys that ViewMain_DemandCellData answers.
			col = new TormetoColumn("ColJuchuHachuKubun");
			// StringAlignment.Far right-aligns text in left-to-right layout. It is used for dates,
			// numbers and counts, while code and name columns call the overload without an
			// alignment.
			cell = CreateCellText("JuchuHachuKubunCell", StringAlignment.Far);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColJuchubi");
			cell = CreateCellText("JuchubiCell", StringAlignment.Far);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColHachubi");
			cell = CreateCellText("HachubiCell", StringAlignment.Far);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColSyoriMei");
			// No alignment argument, so this column takes whatever default CreateCellText applies.
			cell = CreateCellText("SyoriMeiCell");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColDenpyoNo");
			cell = CreateCellText("DenpyoNoCell", StringAlignment.Far);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColJuchuMaisu");
			cell = CreateCellText("JuchuMaisuCell", StringAlignment.Far);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColHachuMaisu");
			cell = CreateCellText("HachuMaisuCell", StringAlignment.Far);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColJuchuNo");
			cell = CreateCellText("JuchuNoCell", StringAlignment.Far);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColChumonNo");
			cell = CreateCellText("ChumonNoCell", StringAlignment.Far);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColDisplayTokuisakiCode");
			cell = CreateCellText("DisplayTokuisakiCodeCell");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColTokuisakiMei1");
			cell = CreateCellText("TokuisakiMei1Cell");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColDisplayHachusakiCode");
			cell = CreateCellText("DisplayHachusakiCodeCell");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColHachusakiMei1");
			cell = CreateCellText("HachusakiMei1Cell");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColJuchuZeikomiGokei");
			cell = CreateCellText("JuchuZeikomiGokeiCell", StringAlignment.Far);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColHachuZeikomiGokei");
			cell = CreateCellText("HachuZeikomiGokeiCell", StringAlignment.Far);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColJuchuChokusousakiCode");
			cell = CreateCellText("JuchuChokusousakiCodeCell");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColJuchuNo2");
			cell = CreateCellText("JuchuNo2Cell");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColJuchuTantousyaCode");
			cell = CreateCellText("JuchuTantousyaCodeCell");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColJuchuBumonCode");
			cell = CreateCellText("JuchuBumonCodeCell");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColJuchuTekiyomei");
			cell = CreateCellText("JuchuTekiyomeiCell");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColJuchuProjectCode");
			cell = CreateCellText("JuchuProjectCodeCell");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColHachuChokusousakiCode");
			cell = CreateCellText("HachuChokusousakiCodeCell");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColChumonNo2");
			cell = CreateCellText("ChumonNo2Cell");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColHachuTantousyaCode");
			cell = CreateCellText("HachuTantousyaCodeCell");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColHachuBumonCode");
			cell = CreateCellText("HachuBumonCodeCell");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColHachuTekiyomei");
			cell = CreateCellText("HachuTekiyomeiCell");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColHachuProjectCode");
			cell = CreateCellText("HachuProjectCodeCell");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColFusenText");
			cell = CreateCellText("FusenTextCell");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColDisplaySyohinCode");
			cell = CreateCellText("DisplaySyohinCodeCell");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColSyohinMei");
			cell = CreateCellText("SyohinMeiCell");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColSyohinMei2");
			cell = CreateCellText("SyohinMei2Cell");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColKikaku");
			cell = CreateCellText("KikakuCell");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColColor");
			cell = CreateCellText("ColorCell");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColSize");
			cell = CreateCellText("SizeCell");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColSokoCode");
			cell = CreateCellText("SokoCodeCell");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColJuchuTaniKubun");
			cell = CreateCellText("JuchuTaniKubunCell");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColJuchuLotNo");
			cell = CreateCellText("JuchuLotNoCell");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColJuchuLotYukoKigen");
			// The lot limit is a date, so it is right-aligned like the two slip dates at the start
			// of the body.
			cell = CreateCellText("JuchuLotYukoKigenCell", StringAlignment.Far);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColJuchuIrisu");
			cell = CreateCellText("JuchuIrisuCell", StringAlignment.Far);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColJuchuHakosu");
			cell = CreateCellText("JuchuHakosuCell", StringAlignment.Far);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColJuchuSuryo");
			cell = CreateCellText("JuchuSuryoCell", StringAlignment.Far);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColJuchuTani");
			cell = CreateCellText("JuchuTaniCell");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColJuchuTaniKubun1Suryo");
			cell = CreateCellText("JuchuTaniKubun1SuryoCell", StringAlignment.Far);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColJuchuTaniKubun1Tani");
			cell = CreateCellText("JuchuTaniKubun1TaniCell");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColJuchuTanka");
			cell = CreateCellText("JuchuTankaCell", StringAlignment.Far);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColJuchuKingaku");
			cell = CreateCellText("JuchuKingakuCell", StringAlignment.Far);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColGenTanka");
			cell = CreateCellText("GenTankaCell", StringAlignment.Far);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColGenka");
			cell = CreateCellText("GenkaCell", StringAlignment.Far);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColArarieki");
			cell = CreateCellText("ArariekiCell", StringAlignment.Far);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColRiekiritsu");
			cell = CreateCellText("RiekiritsuCell", StringAlignment.Far);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColBaiTanka");
			cell = CreateCellText("BaiTankaCell", StringAlignment.Far);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColBaikaKingaku");
			cell = CreateCellText("BaikaKingakuCell", StringAlignment.Far);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColHachuTaniKubun");
			cell = CreateCellText("HachuTaniKubunCell");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColHachuIrisu");
			cell = CreateCellText("HachuIrisuCell", StringAlignment.Far);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColHachuHakosu");
			cell = CreateCellText("HachuHakosuCell", StringAlignment.Far);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColHachuSuryo");
			cell = CreateCellText("HachuSuryoCell", StringAlignment.Far);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColHachuTani");
			cell = CreateCellText("HachuTaniCell");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColHachuTaniKubun1Suryo");
			cell = CreateCellText("HachuTaniKubun1SuryoCell", StringAlignment.Far);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColHachuTaniKubun1Tani");
			cell = CreateCellText("HachuTaniKubun1TaniCell");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColHachuTanka");
			cell = CreateCellText("HachuTankaCell", StringAlignment.Far);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColHachuKingaku");
			cell = CreateCellText("HachuKingakuCell", StringAlignment.Far);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			// The nine Komoku columns are right-aligned because ViewMain_DemandCellData formats
			// them as numbers, using a digit setting configured for each item.
			col = new TormetoColumn("ColSyohinKomoku1");
			cell = CreateCellText("SyohinKomoku1Cell", StringAlignment.Far);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColSyohinKomoku2");
			cell = CreateCellText("SyohinKomoku2Cell", StringAlignment.Far);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColSyohinKomoku3");
			cell = CreateCellText("SyohinKomoku3Cell", StringAlignment.Far);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColUriageKomoku1");
			cell = CreateCellText("UriageKomoku1Cell", StringAlignment.Far);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColUriageKomoku2");
			cell = CreateCellText("UriageKomoku2Cell", StringAlignment.Far);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColUriageKomoku3");
			cell = CreateCellText("UriageKomoku3Cell", StringAlignment.Far);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColShireKomoku1");
			cell = CreateCellText("ShireKomoku1Cell", StringAlignment.Far);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColShireKomoku2");
			cell = CreateCellText("ShireKomoku2Cell", StringAlignment.Far);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColShireKomoku3");
			cell = CreateCellText("ShireKomoku3Cell", StringAlignment.Far);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			// The two Biko columns are plain text with default alignment, and their values are
			// passed through without any condition.
			col = new TormetoColumn("ColJuchuBiko");
			cell = CreateCellText("JuchuBikoCell");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn("ColHachuBiko");
			cell = CreateCellText("HachuBikoCell");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			// Same resize setup for the body set, applied after its last column is added.
			this.SetUserResize(this.PelrinixInquiryTable.ViewMain.BodyColumns);
		}

		/// <summary>
		/// 明細数を更新します。
		/// </summary>
		private void UpdateMeisaisu()
		{
            // Writes the number of rows in ReportResult with the 件 suffix. For 120 rows the label
            // shows 120件; with 0 rows it would show 0件.
            this.RecordCount.Text = string.Format("{0}件", this.ViewDocument.ReportResult.Count());

            // Redraws any invalidated part of the status bar now, so the new count appears at
            // once.
            this.StatusBar.Update();
		}

		/// <summary>
		/// 画面の表示内容を一括更新します。
		/// </summary>
		private void UpdateViewData()
		{
            // The grid is virtual: existing rows are cleared and only DataRowCount is set from
            // ReportResult. Cell contents are requested later through ViewMain_DemandCellData with
            // indexes from 0 to the count minus one, so ReportResult must be filled before this
            // runs.
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();
            this.PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.ReportResult.Count();
            // The label is taken from the same ReportResult count, so here it matches the number
            // of grid rows just set.
            this.UpdateMeisaisu();

            //ビューを更新します。
            this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.FirstRow);
            // The scroll call before this puts the first row at the top, so each reload starts at
            // the top before the view is repainted.
            this.PelrinixInquiryTable.ViewMain.UpdateView();
		}

		/// <summary>
		/// Configures both date ranges the same way. The calendar style comes from SysInfo.Nengo,
		/// and the bound that receives focus first comes from the controller's InputDateSetting.
		/// </summary>
		protected override void InitializeControls()
		{
			base.InitializeControls();
			//日付範囲の設定
			this.RangeDateJuchubi.CalendarStyle = this.ReportController.SysInfo.Nengo;
			// The first-focus setting comes from InputDateSetting rather than SysInfo and is
			// applied identically to the Hachubi range next.
			this.RangeDateJuchubi.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
			this.RangeDateHachubi.CalendarStyle = this.ReportController.SysInfo.Nengo;
			this.RangeDateHachubi.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
		}

		/// <summary>
		/// Copies the four integer dates of CurrentCondition into the range controls.
		/// RetrieveFormItemValues does the reverse mapping, so the two methods must change together
		/// when a condition field is added.
		/// </summary>
		protected override void InitializeFormItemValues()
		{
			// 条件値を各コントロールに表示
            RangeDateJuchubi.FromIntDate = this.ReportController.CurrentCondition.JuchubiFrom;
            RangeDateJuchubi.ToIntDate = this.ReportController.CurrentCondition.JuchubiTo;

            RangeDateHachubi.FromIntDate = this.ReportController.CurrentCondition.HachubiFrom;
            RangeDateHachubi.ToIntDate = this.ReportController.CurrentCondition.HachubiTo;
		}

        /// <summary>
        /// Reads each bound back into CurrentCondition, field for field, as the inverse of
        /// InitializeFormItemValues.
        /// </summary>
        protected override void RetrieveFormItemValues()
		{
			// 条件値を各コントロールから取得
            this.ReportController.CurrentCondition.JuchubiFrom = this.RangeDateJuchubi.FromIntDate;
            this.ReportController.CurrentCondition.JuchubiTo = this.RangeDateJuchubi.ToIntDate;

            this.ReportController.CurrentCondition.HachubiFrom = this.RangeDateHachubi.FromIntDate;
            this.ReportController.CurrentCondition.HachubiTo = this.RangeDateHachubi.ToIntDate;
		}

		/// <summary>
		/// Before base validation, each range completes the value being typed and then runs
		/// Exchange. Exchange follows CompleteCurrent so that it acts on the finished entry. Both
		/// ranges are processed before the base method checks the form.
		/// </summary>
		public override bool ValidateFormItemValues()
		{
			// 期間自大小チェック
            this.RangeDateJuchubi.CompleteCurrent();
            this.RangeDateJuchubi.Exchange();

            this.RangeDateHachubi.CompleteCurrent();
            this.RangeDateHachubi.Exchange();

			// The result of the base check is returned unchanged; this override adds no failure of
			// its own.
			return base.ValidateFormItemValues();
		}

		/// <summary>
		/// Shows ViewDocument.AddedRecordCount rather than the ReportResult size used by
		/// UpdateMeisaisu. Both write the same RecordCount label, so whichever runs last decides
		/// what is shown.
		/// </summary>
		protected override void UpdateRowCount()
		{
            this.RecordCount.Text = string.Format("{0}件", this.ViewDocument.AddedRecordCount);
            this.StatusBar.Update();
		}
		
        /// <summary>
        /// Works in two passes and also turns off the tree view. The first pass applies saved
        /// widths from KomokuColumnList to head and body alike. The second pass sets width 0 on
        /// each column whose flag is off, and because it runs later, a hidden column stays hidden
        /// whatever width was saved for it. Example: a saved width of 80 for ColSyohinMei becomes 0
        /// when IsOutputDetail is false.
        /// </summary>
        protected override void SetColWidths()
        {
            //設定ファイル記憶オプションを参照して列を表示したり非表示にしたりします。
            this.PelrinixInquiryTable.TreeViewVisible = false;

            // Only names found among the head columns are applied. The body lookup takes the same
            // name for granted, which holds because InitializeView declares every name in both
            // sets.
            foreach (KomokuItem item in this.ReportController.KomokuColumnList)
            {
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
                {
                    // Head and body receive the same width, so each caption stays over its data.
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                }
            }

            //受発区分
            if (!this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsJuchuHachuKubun)
            {
                // The Kubun column needs both IsOutputDetail and IsJuchuHachuKubun. If either is
                // false, both halves get width 0.
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColJuchuHachuKubun"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColJuchuHachuKubun"].TextWidth = 0;
            }
            //受注日
            if (!this.ReportController.CurrentCondition.IsJuchubi)
            {
                // The slip-level columns from here through ColFusenText depend only on their own
                // flag, not on IsOutputDetail, so they stay visible when detail output is off.
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColJuchubi"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColJuchubi"].TextWidth = 0;
            }
            //発注日
            if (!this.ReportController.CurrentCondition.IsHachubi)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHachubi"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHachubi"].TextWidth = 0;
            }
            //処理名
            if (!this.ReportController.CurrentCondition.IsSyoriMei)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyoriMei"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyoriMei"].TextWidth = 0;
            }
            //伝票No
            if (!this.ReportController.CurrentCondition.IsDenpyoNo)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColDenpyoNo"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColDenpyoNo"].TextWidth = 0;
            }
            //受伝数
            if (!this.ReportController.CurrentCondition.IsJuchuMaisu)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColJuchuMaisu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColJuchuMaisu"].TextWidth = 0;
            }
            //発伝数
            if (!this.ReportController.CurrentCondition.IsHachuMaisu)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHachuMaisu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHachuMaisu"].TextWidth = 0;
            }
            //受伝No
            if (!this.ReportController.CurrentCondition.IsJuchuNo)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColJuchuNo"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColJuchuNo"].TextWidth = 0;
            }
            //発伝No
            if (!this.ReportController.CurrentCondition.IsChumonNo)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColChumonNo"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColChumonNo"].TextWidth = 0;
            }
            //得意先コード
            if (!this.ReportController.CurrentCondition.IsTokuisakiCode)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColDisplayTokuisakiCode"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColDisplayTokuisakiCode"].TextWidth = 0;
            }
            //得意先名
            if (!this.ReportController.CurrentCondition.IsTokuisakiMei)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColTokuisakiMei1"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColTokuisakiMei1"].TextWidth = 0;
            }
            //発注先コード
            if (!this.ReportController.CurrentCondition.IsHachusakiCode)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColDisplayHachusakiCode"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColDisplayHachusakiCode"].TextWidth = 0;
            }
            //発注先名
            if (!this.ReportController.CurrentCondition.IsHachusakiMei)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHachusakiMei1"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHachusakiMei1"].TextWidth = 0;
            }
            //受注金額(税込)
            if (!this.ReportController.CurrentCondition.IsJuchuKingakuZeikomi)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColJuchuZeikomiGokei"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColJuchuZeikomiGokei"].TextWidth = 0;
            }
            //発注金額(税込)
            if (!this.ReportController.CurrentCondition.IsHachuKingakuZeikomi)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHachuZeikomiGokei"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHachuZeikomiGokei"].TextWidth = 0;
            }
            //受注直送先コード
            if (!this.ReportController.CurrentCondition.IsJuchuChokusosakiCode)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColJuchuChokusousakiCode"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColJuchuChokusousakiCode"].TextWidth = 0;
            }
            //受注(注文No2)
            if (!this.ReportController.CurrentCondition.IsJuchuNo2)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColJuchuNo2"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColJuchuNo2"].TextWidth = 0;
            }
            //受注(担当者)
            if (!this.ReportController.CurrentCondition.IsJuchuTantosyaCode)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColJuchuTantousyaCode"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColJuchuTantousyaCode"].TextWidth = 0;
            }
            //受注(部門)
            if (!this.ReportController.CurrentCondition.IsJuchuBumonCode)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColJuchuBumonCode"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColJuchuBumonCode"].TextWidth = 0;
            }
            //受注(摘要名)
            if (!this.ReportController.CurrentCondition.IsJuchuTekiyoMei)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColJuchuTekiyomei"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColJuchuTekiyomei"].TextWidth = 0;
            }
            //受注(プロジェクト)
            if (!this.ReportController.CurrentCondition.IsJuchuProCode)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColJuchuProjectCode"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColJuchuProjectCode"].TextWidth = 0;
            }
            //発注直送先コード
            if (!this.ReportController.CurrentCondition.IsHachuChokusosakiCode)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHachuChokusousakiCode"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHachuChokusousakiCode"].TextWidth = 0;
            }
            //発注(注文No2)
            if (!this.ReportController.CurrentCondition.IsChumonNo2)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColChumonNo2"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColChumonNo2"].TextWidth = 0;
            }
            //発注(担当者)
            if (!this.ReportController.CurrentCondition.IsHachuTantosyaCode)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHachuTantousyaCode"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHachuTantousyaCode"].TextWidth = 0;
            }
            //発注(部門)
            if (!this.ReportController.CurrentCondition.IsHachuBumonCode)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHachuBumonCode"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHachuBumonCode"].TextWidth = 0;
            }
            //発注(摘要名)
            if (!this.ReportController.CurrentCondition.IsHachuTekiyoMei)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHachuTekiyomei"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHachuTekiyomei"].TextWidth = 0;
            }
            //発注(プロジェクト)
            if (!this.ReportController.CurrentCondition.IsHachuProCode)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHachuProjectCode"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHachuProjectCode"].TextWidth = 0;
            }
            //フセン見出しテキスト
            if (!this.ReportController.CurrentCondition.IsFusen)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColFusenText"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColFusenText"].TextWidth = 0;
            }
            // 出力オプション
            if (!this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsSyohinCode)
            {   //商品コード
                // From here on, every column also needs IsOutputDetail. Turning detail output off
                // therefore hides the whole product and line block in one step, whatever the
                // individual flags say.
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColDisplaySyohinCode"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColDisplaySyohinCode"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsSyohinMei)
            {   //商品名
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinMei"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinMei"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsSyohinMei2)
            {   //商品名2
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinMei2"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinMei2"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsKikakuKataban)
            {   //規格型番
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKikaku"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKikaku"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsColor)
            {   //色
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColColor"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColColor"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsSize)
            {   //サイズ
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSize"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSize"].TextWidth = 0;
            }
            // The Soko column has an extra system-level condition: it is hidden whenever
            // SysInfo.ZaikoKanri is Off, even if its condition flag is on.
            if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off || !this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsSokoCode)
            {   //倉庫コード
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSokoCode"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSokoCode"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsJuchuTaniKubun)
            {   //受注)単位区分
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColJuchuTaniKubun"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColJuchuTaniKubun"].TextWidth = 0;
            }
            // Both lot columns also depend on SysInfo.LotOption. When it is Off, they are hidden
            // regardless of the condition flags.
            if (this.ReportController.SysInfo.LotOption == OnOffType.Off || !this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsJuchuLotNo)
            {   //受注)ロットNo
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColJuchuLotNo"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColJuchuLotNo"].TextWidth = 0;
            }
            if (this.ReportController.SysInfo.LotOption == OnOffType.Off || !this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsJuchuLotYukoKigen)
            {   //受注)ロット有効期限
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColJuchuLotYukoKigen"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColJuchuLotYukoKigen"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsJuchuIrisu)
            {   //受注)入数
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColJuchuIrisu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColJuchuIrisu"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsJuchuHakosu)
            {   //受注)箱数
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColJuchuHakosu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColJuchuHakosu"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsJuchuSuryo)
            {   //受注)数量
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColJuchuSuryo"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColJuchuSuryo"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsJuchuTani)
            {   //受注)単位
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColJuchuTani"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColJuchuTani"].TextWidth = 0;
            }
            // One flag covers two columns: the Juchu TaniKubun1 quantity and unit are hidden or
            // shown together.
            if (!this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsJuchuTaniKubun1SuryoTani)
            {   //受注)単位区分別数量
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColJuchuTaniKubun1Suryo"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColJuchuTaniKubun1Suryo"].TextWidth = 0;
                //受注)単位区分単位
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColJuchuTaniKubun1Tani"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColJuchuTaniKubun1Tani"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsJuchuTanka)
            {   //受注)単価
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColJuchuTanka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColJuchuTanka"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsJuchuKingaku)
            {   //受注)金額
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColJuchuKingaku"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColJuchuKingaku"].TextWidth = 0;
            }
            // The four columns GenTanka, Genka, Ararieki and Riekiritsu also require
            // SysInfo.IsArariekiUser. If it is false, they are hidden however the condition is
            // set.
            if (!this.ReportController.SysInfo.IsArariekiUser || !this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsGenTanka)
            {   //原単価
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColGenTanka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColGenTanka"].TextWidth = 0;
            }
            if (!this.ReportController.SysInfo.IsArariekiUser || !this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsGenka)
            {   //原価
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColGenka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColGenka"].TextWidth = 0;
            }
            if (!this.ReportController.SysInfo.IsArariekiUser || !this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsArarieki)
            {   //粗利益
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColArarieki"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColArarieki"].TextWidth = 0;
            }
            if (!this.ReportController.SysInfo.IsArariekiUser || !this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsRiekiritsu)
            {   //利益率
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColRiekiritsu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColRiekiritsu"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsBaiTanka)
            {   //売単価
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColBaiTanka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColBaiTanka"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsBaikaKingaku)
            {   //売価金額
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColBaikaKingaku"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColBaikaKingaku"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsHachuTaniKubun)
            {   //発注)単位区分
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHachuTaniKubun"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHachuTaniKubun"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsHachuIrisu)
            {   //発注)入数
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHachuIrisu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHachuIrisu"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsHachuHakosu)
            {   //発注)箱数
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHachuHakosu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHachuHakosu"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsHachuSuryo)
            {   //発注)数量
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHachuSuryo"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHachuSuryo"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsHachuTani)
            {   //発注)単位
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHachuTani"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHachuTani"].TextWidth = 0;
            }
            // The Hachu side follows the same rule: one flag hides the Hachu TaniKubun1 quantity
            // and unit together.
            if (!this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsHachuTaniKubun1SuryoTani)
            {   //発注)単位区分別数量
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHachuTaniKubun1Suryo"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHachuTaniKubun1Suryo"].TextWidth = 0;
                //発注)単位区分単位
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHachuTaniKubun1Tani"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHachuTaniKubun1Tani"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsHachuTanka)
            {   //発注)単価
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHachuTanka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHachuTanka"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsHachuKingaku)
            {   //発注)金額
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHachuKingaku"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHachuKingaku"].TextWidth = 0;
            }
            // The nine Komoku columns follow the same two-flag rule, with no extra system
            // condition.
            if (!this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsSyohinKomoku1)
            {   // 商品項目1
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinKomoku1"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinKomoku1"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsSyohinKomoku2)
            {   // 商品項目2
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinKomoku2"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinKomoku2"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsSyohinKomoku3)
            {   // 商品項目3
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinKomoku3"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinKomoku3"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsUriageKomoku1)
            {   // 売上項目1
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageKomoku1"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageKomoku1"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsUriageKomoku2)
            {   // 売上項目2
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageKomoku2"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageKomoku2"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsUriageKomoku3)
            {   // 売上項目3
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageKomoku3"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageKomoku3"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsShireKomoku1)
            {   // 仕入項目1
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShireKomoku1"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShireKomoku1"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsShireKomoku2)
            {   // 仕入項目2
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShireKomoku2"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShireKomoku2"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsShireKomoku3)
            {   // 仕入項目3
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShireKomoku3"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShireKomoku3"].TextWidth = 0;
            }
            // The Biko columns are also detail-only, even though their values are passed through
            // unfiltered when shown.
            if (!this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsJuchuBiko)
            {   // 受注備考
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColJuchuBiko"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColJuchuBiko"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsOutputDetail || !this.ReportController.CurrentCondition.IsHachuBiko)
            {   // 発注備考
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHachuBiko"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHachuBiko"].TextWidth = 0;
            }
        }

        /// <summary>
        /// Copies the current head widths back into KomokuColumnList, the inverse of the first pass
        /// of SetColWidths. Only head widths are read. Width 0 is skipped, so a column hidden by a
        /// condition keeps its last saved width. For example, ColGenka saved at 90 and then hidden
        /// stays 90, and comes back at 90 when shown again.
        /// </summary>
        protected override void PutColWidths()
        {
            foreach (KomokuItem item in this.ReportController.KomokuColumnList)
            {   //各列サイズをコンフィグシステムパラメータに格納する
                // The null test skips names absent from the grid, and the nonzero test keeps
                // hidden columns from overwriting their saved width.
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null && this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth != 0)    //列選択ビューを表示する仕様のため
                    item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth;
            }
        }

		/// <summary>
		/// Called when a retrieval finishes or is cancelled. It ignores notifications for any
		/// document other than the current one, hides the progress bar and stops on cancel.
		/// Otherwise it either reports that no rows were found or loads the grid.
		/// </summary>
		protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
		{
			//設定データのアンロード後に通知されることがあるのでその対策
			if (this.ViewDocument != viewDocument)
			{
				// A late notification for a document that is no longer current is dropped here,
				// before anything on the form is touched.
				return;
			}

			//自分が保持する帳票情報を取得します。
            ViewDocument viewResult = viewDocument as ViewDocument;

			//ビューアはプログレスバー非表示としてメッセージもクリア
			this.ProgressBarVisible = false;
            // The progress bar is hidden before the cancel check, and the status message is
            // emptied on both outcomes, so neither path leaves progress text behind.
            this.StatusMessage.Text = (this.ViewDocument.Canceled) ? "" : "";

			//処理中断中なら抜けます
			if (viewResult.Canceled)
			{
				// On cancel, the grid and row count are left as they were and no rows are
				// reloaded.
				return;
			}

			// With zero rows, the label is blanked rather than showing 0件, and a message is shown
			// with the controller's caption.
			if (0 == viewResult.ReportResult.Count)
			{
				this.RecordCount.Text = string.Empty;

				//ビューアで参照する、印刷用データはないので、明細数をクリアして終わります。
				TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
				// Focus moves to the Juchubi range, the first condition control in tab order.
				this.RangeDateJuchubi.Focus();
			}
			else
			{
				//検索結果あり
				//ビューを表示する
                PelrinixInquiryTable.ViewMain.TabStop = true;

				//ビューの更新を行います。
				UpdateViewData();
				// TabStop was turned on just before this, so the grid can take focus once
				// UpdateViewData has set the row count.
				this.PelrinixInquiryTable.ViewMain.Focus();
			}
		}

        /// <summary>
        /// Supplies the value of one body cell when the grid asks for it. The row comes from
        /// ReportResult at args.RowIndex, and args.Name picks the field. Each early return leaves
        /// args.NewValue unset, so nothing is supplied for that cell. Slip-level fields appear only
        /// on rows flagged IsFirstMeisai or rows that pass the Z3A00Tools header tests, and line
        /// fields are filtered by the row's master kind.
        /// </summary>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // RowIndex stays below ReportResult.Count as long as DataRowCount was last set from
            // that list by UpdateViewData. OnOutputSettings also calls UpdateViewData after
            // rebuilding the list.
            BEZ3A00 be = this.ViewDocument.ReportResult[args.RowIndex];

            // 受発区分
            if (args.Name == "JuchuHachuKubunCell")
                args.NewValue = (int)be.JuchuHachuKubun;
            // 受注日
            else if (args.Name == "JuchubiCell")
            {
                // A zero Juchubi means the row carries no Juchu date, so the cell stays blank
                // before the header test is even made.
                if (be.Juchubi == 0) return;
                // Each Juchu header field below is gated by this same IsShowJuchuHeaderKomoku
                // test, so those fields appear or stay blank together on a given row.
                if (Z3A00Tools.IsShowJuchuHeaderKomoku(be, this.ReportController.CurrentCondition))
                    args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, (short)ClTool.DateFormatType.FormatF, (int)be.Juchubi);
            }
            // 発注日
            else if (args.Name == "HachubiCell")
            {
                if (be.Hachubi == 0) return;
                // The Hachu header fields share IsShowHachuHeaderKomoku in the same way,
                // separately from the Juchu test, so a row can show one side's header fields and
                // not the other's.
                if (Z3A00Tools.IsShowHachuHeaderKomoku(be, this.ReportController.CurrentCondition))
                    args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, (short)ClTool.DateFormatType.FormatF, (int)be.Hachubi);
            }
            // 処理名
            else if (args.Name == "SyoriMeiCell")
            {
                // SyoriMei, DenpyoNo, the two Maisu counts, the two ZeikomiGokei totals and Fusen
                // appear only on the row flagged IsFirstMeisai. Other rows of the same slip stay
                // blank.
                if (be.IsFirstMeisai)
                {
                    // Only Hachucyumon and Juchucyumon map to a caption. Any other SyoriKubun
                    // leaves the cell blank, even on a first row.
                    if (be.SyoriKubun == DojiHeaderSyoriType.Hachucyumon)
                        args.NewValue = "発注・受注";
                    else if (be.SyoriKubun == DojiHeaderSyoriType.Juchucyumon)
                        args.NewValue = "受注・発注";
                }
            }
            // 伝票No
            else if (args.Name == "DenpyoNoCell")
            {
                // A DenpyoNo of 0 is treated as absent and left blank, even on the first row.
                if (be.IsFirstMeisai && be.DenpyoNo != 0)
                    args.NewValue = be.DenpyoNo;
            }
            // 受伝数
            else if (args.Name == "JuchuMaisuCell")
            {
                if (be.IsFirstMeisai)
                    args.NewValue = be.JuchuMaisu;
            }
            // 発伝数
            else if (args.Name == "HachuMaisuCell")
            {
                if (be.IsFirstMeisai)
                    args.NewValue = be.HachuMaisu;
            }
            // 受注No
            else if (args.Name == "JuchuNoCell")
            {
                // Zero slip numbers are left blank, the same rule as the Juchu date.
                if (be.JuchuNo == 0) return;
                if (Z3A00Tools.IsShowJuchuHeaderKomoku(be, this.ReportController.CurrentCondition))
                    args.NewValue = be.JuchuNo;
            }
            // 発注No
            else if (args.Name == "ChumonNoCell")
            {
                if (be.ChumonNo == 0) return;
                if (Z3A00Tools.IsShowHachuHeaderKomoku(be, this.ReportController.CurrentCondition))
                    args.NewValue = be.ChumonNo;
            }
            // 得意先コード
            else if (args.Name == "DisplayTokuisakiCodeCell")
            {
                if (Z3A00Tools.IsShowJuchuHeaderKomoku(be, this.ReportController.CurrentCondition))
                    args.NewValue = be.TokuisakiCode;
            }
            // 得意先名
            else if (args.Name == "TokuisakiMei1Cell")
            {
                if (Z3A00Tools.IsShowJuchuHeaderKomoku(be, this.ReportController.CurrentCondition))
                    args.NewValue = be.TokuisakiMei;
            }
            // 発注先コード
            else if (args.Name == "DisplayHachusakiCodeCell")
            {
                if (Z3A00Tools.IsShowHachuHeaderKomoku(be, this.ReportController.CurrentCondition))
                    args.NewValue = be.HachusakiCode;
            }
            // 発注先名
            else if (args.Name == "HachusakiMei1Cell")
            {
                if (Z3A00Tools.IsShowHachuHeaderKomoku(be, this.ReportController.CurrentCondition))
                    args.NewValue = be.HachusakiMei;
            }
            // 受注金額(税込)
            else if (args.Name == "JuchuZeikomiGokeiCell")
            {
                // The tax-included total is formatted with Digit.Yen and NumericEditType.Zeigaku,
                // and appears only on the first row of the slip.
                if (be.IsFirstMeisai)
                    args.NewValue = ClTool.GetDisplayString(be.JuchuKingakuZeikomi, Digit.Yen, NumericEditType.Zeigaku, false, false);
            }
            // 発注金額(税込)
            else if (args.Name == "HachuZeikomiGokeiCell")
            {
                if (be.IsFirstMeisai)
                    args.NewValue = ClTool.GetDisplayString(be.HachuKingakuZeikomi, Digit.Yen, NumericEditType.Zeigaku, false, false);
            }
            // 直送先コード
            else if (args.Name == "JuchuChokusousakiCodeCell")
            {
                // Chokusosaki, No2, Tantosya, Bumon, Tekiyo and project code on the Juchu side all
                // use the Juchu header test and have no zero check of their own.
                if (Z3A00Tools.IsShowJuchuHeaderKomoku(be, this.ReportController.CurrentCondition))
                    args.NewValue = be.JuchuChokusosakiCode;
            }
            // 受注(注文No2)
            else if (args.Name == "JuchuNo2Cell")
            {
                if (Z3A00Tools.IsShowJuchuHeaderKomoku(be, this.ReportController.CurrentCondition))
                    args.NewValue = be.JuchuNo2;
            }
            // 受注(担当者)
            else if (args.Name == "JuchuTantousyaCodeCell")
            {
                if (Z3A00Tools.IsShowJuchuHeaderKomoku(be, this.ReportController.CurrentCondition))
                    args.NewValue = be.JuchuTantosyaCode;
            }
            // 受注(部門)
            else if (args.Name == "JuchuBumonCodeCell")
            {
                if (Z3A00Tools.IsShowJuchuHeaderKomoku(be, this.ReportController.CurrentCondition))
                    args.NewValue = be.JuchuBumonCode;
            }
            // 受注(摘要名)
            else if (args.Name == "JuchuTekiyomeiCell")
            {
                if (Z3A00Tools.IsShowJuchuHeaderKomoku(be, this.ReportController.CurrentCondition))
                    args.NewValue = be.JuchuTekiyoMei;
            }
            // 受注(プロジェクト)
            else if (args.Name == "JuchuProjectCodeCell")
            {
                if (Z3A00Tools.IsShowJuchuHeaderKomoku(be, this.ReportController.CurrentCondition))
                    args.NewValue = be.JuchuProCode;
            }
            // 直送先コード
            else if (args.Name == "HachuChokusousakiCodeCell")
            {
                // The Hachu counterparts use the Hachu header test in the same way.
                if (Z3A00Tools.IsShowHachuHeaderKomoku(be, this.ReportController.CurrentCondition))
                    args.NewValue = be.HachuChokusosakiCode;
            }
            // 発注(注文No2)
            else if (args.Name == "ChumonNo2Cell")
            {
                if (Z3A00Tools.IsShowHachuHeaderKomoku(be, this.ReportController.CurrentCondition))
                    args.NewValue = be.ChumonNo2;
            }
            // 発注(担当者)
            else if (args.Name == "HachuTantousyaCodeCell")
            {
                if (Z3A00Tools.IsShowHachuHeaderKomoku(be, this.ReportController.CurrentCondition))
                    args.NewValue = be.HachuTantosyaCode;
            }
            // 発注(部門)
            else if (args.Name == "HachuBumonCodeCell")
            {
                if (Z3A00Tools.IsShowHachuHeaderKomoku(be, this.ReportController.CurrentCondition))
                    args.NewValue = be.HachuBumonCode;
            }
            // 発注(摘要名)
            else if (args.Name == "HachuTekiyomeiCell")
            {
                if (Z3A00Tools.IsShowHachuHeaderKomoku(be, this.ReportController.CurrentCondition))
                    args.NewValue = be.HachuTekiyoMei;
            }
            // 発注(プロジェクト)
            else if (args.Name == "HachuProjectCodeCell")
            {
                if (Z3A00Tools.IsShowHachuHeaderKomoku(be, this.ReportController.CurrentCondition))
                    args.NewValue = be.HachuProCode;
            }
            // フセン見出しテキスト
            else if (args.Name == "FusenTextCell")
            {
                // Fusen is a slip-level value and, like the counts, is shown only on the first
                // row.
                if (be.IsFirstMeisai)
                    args.NewValue = be.Fusen;
            }
            // 商品コード
            else if (args.Name == "DisplaySyohinCodeCell")
                args.NewValue = be.SyohinCode;

            // 商品名
            else if (args.Name == "SyohinMeiCell")
                args.NewValue = be.SyohinMei;

            // 商品名2
            else if (args.Name == "SyohinMei2Cell")
                args.NewValue = be.SyohinMei2;

            // 規格型番
            else if (args.Name == "KikakuCell")
            {
                // MasterKubun decides whether Kikaku is shown. Material, Tawara and Service rows
                // stay blank, and Torihikimei rows show it only when Suryo is non-zero. Any other
                // kind, such as Master, falls through to the assignment.
                switch (be.MasterKubun)
                {
                    case MasterType.Material:
                    case MasterType.Tawara:
                    case MasterType.Service:
                        return;
                    case MasterType.Torihikimei:
                        if (be.Suryo == 0)
                            return;
                        break;
                }
                args.NewValue = be.KikakuKataban;
            }
            // 色
            else if (args.Name == "ColorCell")
            {
                // Color uses the same MasterKubun rule as Kikaku.
                switch (be.MasterKubun)
                {
                    case MasterType.Material:
                    case MasterType.Tawara:
                    case MasterType.Service:
                        return;
                    case MasterType.Torihikimei:
                        if (be.Suryo == 0)
                            return;
                        break;
                }
                args.NewValue = be.Color;
            }
            // サイズ
            else if (args.Name == "SizeCell")
            {
                // Size uses the same MasterKubun rule as Kikaku.
                switch (be.MasterKubun)
                {
                    case MasterType.Material:
                    case MasterType.Tawara:
                    case MasterType.Service:
                        return;
                    case MasterType.Torihikimei:
                        if (be.Suryo == 0)
                            return;
                        break;
                }
                args.NewValue = be.Size;
            }
            // 倉庫コード
            else if (args.Name == "SokoCodeCell")
            {
                // Soko is shown only for rows whose overall MasterKubun is Master.
                if (be.MasterKubun == MasterType.Master)
                    args.NewValue = be.SokoCode;
            }
            // 受注)単位区分
            else if (args.Name == "JuchuTaniKubunCell")
            {
                // Juchu-side columns are blank on rows whose JuchuHachuKubun is Hachu and are
                // further restricted by JuchuMasterKubun. Here, only a Master row shows the unit
                // category name.
                if (be.JuchuHachuKubun == DojiDetailSyoriType.Hachu)
                    return;
                if (be.JuchuMasterKubun == MasterType.Master)
                    args.NewValue = KomokuEdit.GetTaniKubunMei(be.JuchuTaniKubun, this.ReportController.SysInfo);
            }
            // 受注)ロットNo
            else if (args.Name == "JuchuLotNoCell")
            {
                // Only Master rows on the Juchu side show a lot number.
                if (be.JuchuMasterKubun == MasterType.Master)
                    args.NewValue = be.JuchuLotNo;
            }
            // 受注)ロット有効期限
            else if (args.Name == "JuchuLotYukoKigenCell")
            {
                // A lot limit of 0 is treated as no date and left blank; otherwise it is formatted
                // like the slip dates.
                if (be.JuchuMasterKubun == MasterType.Master && 0 != be.JuchuLotLimit)
                    args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, (short)ClTool.DateFormatType.FormatF, (int)be.JuchuLotLimit);
            }
            // 受注)入数
            else if (args.Name == "JuchuIrisuCell")
            {
                // From here, the Juchu columns switch on JuchuMasterKubun instead of MasterKubun.
                // For Irisu, Service, Material and Tawara rows stay blank, and Torihikimei rows
                // need a non-zero JuchuSuryo. Master and any other kind get a value.
                switch (be.JuchuMasterKubun)
                {
                    case MasterType.Service:
                    case MasterType.Material:
                    case MasterType.Tawara:
                        return;
                    case MasterType.Torihikimei:
                        if (be.JuchuSuryo == 0)
                            return;
                        break;
                }
                // The digit setting comes from the row's own JuchuIrisuKeta, so it can vary from
                // row to row.
                args.NewValue = ClTool.GetDisplayString(be.JuchuIrisu, be.JuchuIrisuKeta, NumericEditType.Irisu, true, true);
            }
            // 受注)箱数
            else if (args.Name == "JuchuHakosuCell")
            {
                switch (be.JuchuMasterKubun)
                {
                    case MasterType.Service:
                    case MasterType.Material:
                    case MasterType.Tawara:
                        return;
                    case MasterType.Torihikimei:
                        if (be.JuchuSuryo == 0)
                            return;
                        break;
                }
                // Same rule and formatting pattern as Irisu, using JuchuHakosuKeta.
                args.NewValue = ClTool.GetDisplayString(be.JuchuHakosu, be.JuchuHakosuKeta, NumericEditType.Hakosu, true, true);
            }
            // 受注)数量
            else if (args.Name == "JuchuSuryoCell")
            {
                // Unlike Irisu, Service rows are not excluded for quantity, so they reach the
                // assignment below.
                switch (be.JuchuMasterKubun)
                {
                    case MasterType.Material:
                    case MasterType.Tawara:
                        return;
                    case MasterType.Torihikimei:
                        if (be.JuchuSuryo == 0)
                            return;
                        break;
                }
                // After the switch, Master, Torihikimei and Service rows get the formatted
                // quantity; a kind named in neither the switch nor this test gets nothing.
                // Example: a Torihikimei row with JuchuSuryo 0 has already returned, while one
                // with 5 reaches this point.
                if (be.JuchuMasterKubun == MasterType.Master || be.JuchuMasterKubun == MasterType.Torihikimei)
                    args.NewValue = ClTool.GetDisplayString(be.JuchuSuryo, be.JuchuSuryoKeta, NumericEditType.Suryo, true, false);
                else if (be.JuchuMasterKubun == MasterType.Service)
                    args.NewValue = ClTool.GetDisplayString(be.JuchuSuryo, be.JuchuSuryoKeta, NumericEditType.Suryo, true, false);
            }
            // 受注)単位
            else if (args.Name == "JuchuTaniCell")
            {
                // The unit follows the quantity's exclusions. Service rows pass the switch and are
                // handled by the second test below.
                switch (be.JuchuMasterKubun)
                {
                    case MasterType.Material:
                    case MasterType.Tawara:
                        return;
                    case MasterType.Torihikimei:
                        if (be.JuchuSuryo == 0)
                            return;
                        break;
                }
                // Master and Torihikimei rows show the stored unit. A Service row shows a fixed
                // label instead, and only when its JuchuSuryo is non-zero.
                if (be.JuchuMasterKubun == MasterType.Master || be.JuchuMasterKubun == MasterType.Torihikimei)
                    args.NewValue = be.JuchuTani;
                else if (be.JuchuMasterKubun == MasterType.Service && be.JuchuSuryo != 0)
                    args.NewValue = "％ﾚｽ";
            }
            // 受注)単位区分別数量
            else if (args.Name == "JuchuTaniKubun1SuryoCell")
            {
                // The TaniKubun1 quantity and unit follow the Irisu rule, so Service rows are
                // blank here too.
                switch (be.JuchuMasterKubun)
                {
                    case MasterType.Service:
                    case MasterType.Material:
                    case MasterType.Tawara:
                        return;
                    case MasterType.Torihikimei:
                        if (be.JuchuSuryo == 0)
                            return;
                        break;
                }
                args.NewValue = ClTool.GetDisplayString(be.JuchuTaniKubun1Suryo, be.JuchuTaniKubun1SuryoKeta, NumericEditType.Taniyo1Suryo, true, false);
            }
            // 受注)単位区分単位
            else if (args.Name == "JuchuTaniKubun1TaniCell")
            {
                switch (be.JuchuMasterKubun)
                {
                    case MasterType.Service:
                    case MasterType.Material:
                    case MasterType.Tawara:
                        return;
                    case MasterType.Torihikimei:
                        if (be.JuchuSuryo == 0)
                            return;
                        break;
                }
                args.NewValue = be.JuchuTaniKubun1Tani;
            }
            // 受注)単価
            else if (args.Name == "JuchuTankaCell")
            {
                // Only Master rows show a unit price. Its digits come from JuchuTankaKeta, which
                // GenTanka and BaiTanka below reuse.
                if (be.JuchuMasterKubun == MasterType.Master)
                    args.NewValue = ClTool.GetDisplayString(be.JuchuTanka, be.JuchuTankaKeta, NumericEditType.Tanka, true, false);
            }
            // 受注)金額
            else if (args.Name == "JuchuKingakuCell")
            {
                // Blank on Hachu rows and on Torihikimei rows. Every other Juchu master kind,
                // Service included, shows the amount in yen.
                if (be.JuchuHachuKubun == DojiDetailSyoriType.Hachu)
                    return;
                if (be.JuchuMasterKubun != MasterType.Torihikimei)
                    args.NewValue = ClTool.GetDisplayString(be.JuchuKingaku, Digit.Yen, NumericEditType.Kingaku, false, false);
            }
            // 原単価
            else if (args.Name == "GenTankaCell")
            {
                // GenTanka is shown only for Master rows and borrows JuchuTankaKeta from the Juchu
                // unit price.
                if (be.JuchuMasterKubun == MasterType.Master)
                    args.NewValue = ClTool.GetDisplayString(be.GenTanka, be.JuchuTankaKeta, NumericEditType.Tanka, true, false);
            }
            // 原価
            else if (args.Name == "GenkaCell")
            {
                // Genka is blank on Hachu rows and for Service, Torihikimei and Tawara. Other
                // kinds, Master and Material among them, show it.
                if (be.JuchuHachuKubun == DojiDetailSyoriType.Hachu)
                    return;
                switch (be.JuchuMasterKubun)
                {
                    case MasterType.Service:
                    case MasterType.Torihikimei:
                    case MasterType.Tawara:
                        return;
                }
                args.NewValue = ClTool.GetDisplayString(be.Genka, Digit.Yen, NumericEditType.Kingaku, false, false);
            }
            // 粗利益
            else if (args.Name == "ArariekiCell")
            {
                // Ararieki differs from Genka: Service rows do show it, and only Torihikimei and
                // Tawara are excluded besides Hachu rows.
                if (be.JuchuHachuKubun == DojiDetailSyoriType.Hachu)
                    return;
                switch (be.JuchuMasterKubun)
                {
                    case MasterType.Torihikimei:
                    case MasterType.Tawara:
                        return;
                }
                args.NewValue = ClTool.GetDisplayString(be.Ararieki, Digit.Yen, NumericEditType.Kingaku, false, false);
            }
            // 利益率
            else if (args.Name == "RiekiritsuCell")
            {
                // The profit rate is shown only when several checks pass. JunJuchuKingaku must be
                // non-zero. The row must be Master without Ku.Nebiki, or a kind not listed in the
                // switch. A positive Ararieki with a negative JunJuchuKingaku is suppressed.
                // Example: Ararieki 300 with JunJuchuKingaku -1000 stays blank, while -300 with
                // -1000 is shown.
                if (be.JunJuchuKingaku == 0)
                    return;
                switch (be.JuchuMasterKubun)
                {
                    case MasterType.Master:
                        if (be.Ku == Ku.Nebiki)
                            return;
                        break;
                    case MasterType.Service:
                    case MasterType.Torihikimei:
                    case MasterType.Tawara:
                        return;
                }
                if (be.Ararieki > 0 && be.JunJuchuKingaku < 0)
                    return;
                args.NewValue = ClTool.GetDisplayString(be.RiekiRitsu, Digit.OneDecimal, NumericEditType.Generic, false, false);
            }
            // 売単価
            else if (args.Name == "BaiTankaCell")
            {
                // BaiTanka uses the same Master-only rule and the same JuchuTankaKeta digits.
                if (be.JuchuMasterKubun == MasterType.Master)
                    args.NewValue = ClTool.GetDisplayString(be.BaiTanka, be.JuchuTankaKeta, NumericEditType.Tanka, true, false);
            }
            // 売価金額
            else if (args.Name == "BaikaKingakuCell")
            {
                // Blank on Hachu rows and for Service and Torihikimei. Tawara rows do show a
                // BaikaKingaku, unlike Genka.
                if (be.JuchuHachuKubun == DojiDetailSyoriType.Hachu)
                    return;
                switch (be.JuchuMasterKubun)
                {
                    case MasterType.Service:
                    case MasterType.Torihikimei:
                        return;
                }
                args.NewValue = ClTool.GetDisplayString(be.BaikaKingaku, Digit.Yen, NumericEditType.Kingaku, false, false);
            }
            // 発注)単位区分
            else if (args.Name == "HachuTaniKubunCell")
            {
                // Hachu-side columns use HachuMasterKubun. This column and the Hachu amount also
                // skip rows whose JuchuHachuKubun is Juchu.
                if (be.JuchuHachuKubun == DojiDetailSyoriType.Juchu)
                    return;
                if (be.HachuMasterKubun == MasterType.Master)
                    args.NewValue = KomokuEdit.GetTaniKubunMei(be.HachuTaniKubun, this.ReportController.SysInfo);
            }
            // 発注)入数
            else if (args.Name == "HachuIrisuCell")
            {
                // Same exclusions as the Juchu Irisu column, tested against HachuMasterKubun and
                // HachuSuryo.
                switch (be.HachuMasterKubun)
                {
                    case MasterType.Service:
                    case MasterType.Material:
                    case MasterType.Tawara:
                        return;
                    case MasterType.Torihikimei:
                        if (be.HachuSuryo == 0)
                            return;
                        break;
                }
                args.NewValue = ClTool.GetDisplayString(be.HachuIrisu, be.HachuIrisuKeta, NumericEditType.Irisu, true, true);
            }
            // 発注)箱数
            else if (args.Name == "HachuHakosuCell")
            {
                switch (be.HachuMasterKubun)
                {
                    case MasterType.Service:
                    case MasterType.Material:
                    case MasterType.Tawara:
                        return;
                    case MasterType.Torihikimei:
                        if (be.HachuSuryo == 0)
                            return;
                        break;
                }
                args.NewValue = ClTool.GetDisplayString(be.HachuHakosu, be.HachuHakosuKeta, NumericEditType.Hakosu, true, true);
            }
            // 発注)数量
            else if (args.Name == "HachuSuryoCell")
            {
                switch (be.HachuMasterKubun)
                {
                    case MasterType.Material:
                    case MasterType.Tawara:
                        return;
                    case MasterType.Torihikimei:
                        if (be.HachuSuryo == 0)
                            return;
                        break;
                }
                // As on the Juchu side, Service rows reach this point and get a quantity, while
                // Material and Tawara rows returned in the switch.
                if (be.HachuMasterKubun == MasterType.Master || be.HachuMasterKubun == MasterType.Torihikimei)
                    args.NewValue = ClTool.GetDisplayString(be.HachuSuryo, be.HachuSuryoKeta, NumericEditType.Suryo, true, false);
                else if (be.HachuMasterKubun == MasterType.Service)
                    args.NewValue = ClTool.GetDisplayString(be.HachuSuryo, be.HachuSuryoKeta, NumericEditType.Suryo, true, false);
            }
            // 発注)単位
            else if (args.Name == "HachuTaniCell")
            {
                switch (be.HachuMasterKubun)
                {
                    case MasterType.Material:
                    case MasterType.Tawara:
                        return;
                    case MasterType.Torihikimei:
                        if (be.HachuSuryo == 0)
                            return;
                        break;
                }
                // The fixed label replaces the unit for Service rows only when HachuSuryo is
                // non-zero.
                if (be.HachuMasterKubun == MasterType.Master || be.HachuMasterKubun == MasterType.Torihikimei)
                    args.NewValue = be.HachuTani;
                else if (be.HachuMasterKubun == MasterType.Service && be.HachuSuryo != 0)
                    args.NewValue = "％ﾚｽ";
            }
            // 発注)単位区分別数量
            else if (args.Name == "HachuTaniKubun1SuryoCell")
            {
                // Service rows are blank for the Hachu TaniKubun1 quantity, as on the Juchu side.
                switch (be.HachuMasterKubun)
                {
                    case MasterType.Service:
                    case MasterType.Material:
                    case MasterType.Tawara:
                        return;
                    case MasterType.Torihikimei:
                        if (be.HachuSuryo == 0)
                            return;
                        break;
                }
                args.NewValue = ClTool.GetDisplayString(be.HachuTaniKubun1Suryo, be.HachuTaniKubun1SuryoKeta, NumericEditType.Taniyo1Suryo, true, false);
            }
            // 発注)単位区分単位
            else if (args.Name == "HachuTaniKubun1TaniCell")
            {
                switch (be.HachuMasterKubun)
                {
                    case MasterType.Service:
                    case MasterType.Material:
                    case MasterType.Tawara:
                        return;
                    case MasterType.Torihikimei:
                        if (be.HachuSuryo == 0)
                            return;
                        break;
                }
                args.NewValue = be.HachuTaniKubun1Tani;
            }
            // 発注)単価
            else if (args.Name == "HachuTankaCell")
            {
                if (be.HachuMasterKubun == MasterType.Master)
                    args.NewValue = ClTool.GetDisplayString(be.HachuTanka, be.HachuTankaKeta, NumericEditType.Tanka, true, false);
            }
            // 発注)金額
            else if (args.Name == "HachuKingakuCell")
            {
                // Blank for Juchu rows and Torihikimei rows; otherwise the Hachu amount is shown
                // in yen.
                if (be.JuchuHachuKubun == DojiDetailSyoriType.Juchu)
                    return;
                if (be.HachuMasterKubun != MasterType.Torihikimei)
                    args.NewValue = ClTool.GetDisplayString(be.HachuKingaku, Digit.Yen, NumericEditType.Kingaku, false, false);
            }
            // 商品項目
            else if (args.Name == "SyohinKomoku1Cell")
            {
                // Product items depend on the overall MasterKubun rather than one side, and take
                // their digit setting per item from CurrentCondition.SysInfo.
                if (be.MasterKubun == MasterType.Master)
                    args.NewValue = ClTool.GetDisplayString(be.SyohinKomoku1, this.ReportController.CurrentCondition.SysInfo.SyohinKomoku1SyosuKeta, NumericEditType.SyohinKomoku, false, false);
            }
            else if (args.Name == "SyohinKomoku2Cell")
            {
                if (be.MasterKubun == MasterType.Master)
                    args.NewValue = ClTool.GetDisplayString(be.SyohinKomoku2, this.ReportController.CurrentCondition.SysInfo.SyohinKomoku2SyosuKeta, NumericEditType.SyohinKomoku, false, false);
            }
            else if (args.Name == "SyohinKomoku3Cell")
            {
                if (be.MasterKubun == MasterType.Master)
                    args.NewValue = ClTool.GetDisplayString(be.SyohinKomoku3, this.ReportController.CurrentCondition.SysInfo.SyohinKomoku3SyosuKeta, NumericEditType.SyohinKomoku, false, false);
            }
            // 売上項目
            else if (args.Name == "UriageKomoku1Cell")
            {
                // Uriage items belong to the Juchu side: they are blank on Hachu rows and shown
                // only when JuchuMasterKubun is Master.
                if (be.JuchuHachuKubun == DojiDetailSyoriType.Hachu)
                    return;
                if (be.JuchuMasterKubun == MasterType.Master)
                    args.NewValue = ClTool.GetDisplayString(be.UriageKomoku1, this.ReportController.CurrentCondition.SysInfo.UriageKomoku1SyosuKeta, NumericEditType.SyohinKomoku, false, false);
            }
            else if (args.Name == "UriageKomoku2Cell")
            {
                if (be.JuchuHachuKubun == DojiDetailSyoriType.Hachu)
                    return;
                if (be.JuchuMasterKubun == MasterType.Master)
                    args.NewValue = ClTool.GetDisplayString(be.UriageKomoku2, this.ReportController.CurrentCondition.SysInfo.UriageKomoku2SyosuKeta, NumericEditType.SyohinKomoku, false, false);
            }
            else if (args.Name == "UriageKomoku3Cell")
            {
                if (be.JuchuHachuKubun == DojiDetailSyoriType.Hachu)
                    return;
                if (be.JuchuMasterKubun == MasterType.Master)
                    args.NewValue = ClTool.GetDisplayString(be.UriageKomoku3, this.ReportController.CurrentCondition.SysInfo.UriageKomoku3SyosuKeta, NumericEditType.SyohinKomoku, false, false);
            }
            // 仕入項目
            else if (args.Name == "ShireKomoku1Cell")
            {
                // Shire items are the Hachu counterpart: they are blank on Juchu rows and shown
                // only when HachuMasterKubun is Master.
                if (be.JuchuHachuKubun == DojiDetailSyoriType.Juchu)
                    return;
                if (be.HachuMasterKubun == MasterType.Master)
                    args.NewValue = ClTool.GetDisplayString(be.ShireKomoku1, this.ReportController.CurrentCondition.SysInfo.ShireKomoku1SyosuKeta, NumericEditType.SyohinKomoku, false, false);
            }
            else if (args.Name == "ShireKomoku2Cell")
            {
                if (be.JuchuHachuKubun == DojiDetailSyoriType.Juchu)
                    return;
                if (be.HachuMasterKubun == MasterType.Master)
                    args.NewValue = ClTool.GetDisplayString(be.ShireKomoku2, this.ReportController.CurrentCondition.SysInfo.ShireKomoku2SyosuKeta, NumericEditType.SyohinKomoku, false, false);
            }
            else if (args.Name == "ShireKomoku3Cell")
            {
                if (be.JuchuHachuKubun == DojiDetailSyoriType.Juchu)
                    return;
                if (be.HachuMasterKubun == MasterType.Master)
                    args.NewValue = ClTool.GetDisplayString(be.ShireKomoku3, this.ReportController.CurrentCondition.SysInfo.ShireKomoku3SyosuKeta, NumericEditType.SyohinKomoku, false, false);
            }
                // 受注備考
            else if (args.Name == "JuchuBikoCell")
                args.NewValue = be.JuchuBiko;
                // 発注備考
            else if (args.Name == "HachuBikoCell")
                args.NewValue = be.HachuBiko;
        }

		/// <summary>
		/// 現在の条件をフォームのコントロールに表示する
		/// </summary>
		public override void ShowCondition()
		{
            // Sets the title first, then the condition values, then the column widths.
            // SetColWidths reads the same CurrentCondition flags, so the visible columns match the
            // condition just displayed.
            this.TitleString = this.ReportController.CurrentCondition.Title;             //タイトル

			//画面項目に条件([CurrentCondition])を表示する
			InitializeFormItemValues();
            SetColWidths();
		}

		/// <summary>
		/// 入力画面に制約エラーを表示する
		/// </summary>
		/// <param name="obj">制約エラー情報</param>
		protected override void DisplayConstraintError(object obj)
		{
			// The base displays the constraint error first. A business error is shown in addition
			// only when obj is a BusinessEntityResult of a BEZ3A00 list.
			base.DisplayConstraintError(obj);

			// PelrinixUpdComponentのエラー表示の標準化を解除するために
			// ビジネスエラー（制約エラー以外）が発生した場合は、
			// ShowBusinessErrorメソッドを呼び出す必要があります。
			var result = obj as BusinessEntityResult<List<BEZ3A00>>;
			// Any other object type, or null, ends here after the base display.
			if (null == result)
			{
				return;
			}

			base.ShowBusinessError(result);
		}

		/// <summary>
		/// Detects whether the output settings changed IsOutputDetail by comparing the flag before
		/// and after the base method. Only that flag triggers a rebuild here, and only when the
		/// grid already has rows. Other setting changes do not reload ReportResult in this method.
		/// </summary>
		protected override void OnOutputSettings()
		{
			bool isOutputDetailOld = (this.ReportController as ReportController).CurrentCondition.IsOutputDetail;

			// The flag is read again after the base method, so any change it made to
			// CurrentCondition.IsOutputDetail is seen.
			base.OnOutputSettings();

			bool isOutputDetailNew = (this.ReportController as ReportController).CurrentCondition.IsOutputDetail;

			if (this.PelrinixInquiryTable.ViewMain.DataRowCount <= 0)  //ビューの表示を確認するため
				return;
			// A changed detail flag changes which rows CreateDisplayData produces, so the display
			// list is rebuilt; an unchanged flag keeps the current rows.
			if (isOutputDetailOld != isOutputDetailNew)
			{
                // 出力オプションによってレイアウトが変わるので再表示する
				// Viewを再表示用データを作成する
                this.ViewDocument.ReportResult.Clear();
                // ReportResult is cleared and refilled from AllResult, so AllResult must still
                // hold the full retrieved set. UpdateViewData then resets the grid's row count to
                // the new list.
                this.ViewDocument.ReportResult.AddRange(this.ReportController.CreateDisplayData(this.ViewDocument.AllResult));
                this.UpdateViewData();
			}
		}

		/// <summary>
		/// 行コピーで使用するリストを取得する
		/// </summary>
		/// <param name="rowIndex">コピー対象の行</param>
		/// <param name="targetCellNames">コピー対象のセル名</param>
		/// <returns>コピーデータ</returns>
		protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
		{
			// The base supplies the displayed text for each requested cell, in the same order as
			// targetCellNames, and index walks both lists together.
			List<string> rowCopyData = base.GetRowCopyData(rowIndex, targetCellNames);
            BEZ3A00 be = new BEZ3A00();
            // Takes the row entity for the copied row from the same ReportResult the grid
            // displays.
            be = this.ViewDocument.ReportResult[rowIndex];

			int index = 0;
			foreach (string name in targetCellNames)
			{
				// 値がある場合はUpdateViewで表示した値になるよう再編集して渡し、
				// 空白のみの場合は空白を取り除いて渡す。
				if (!string.IsNullOrEmpty(rowCopyData[index].Trim()))
				{
					// Non-blank cells listed in the switch are replaced by values rebuilt from the
					// entity through GetCopyValueString, using the digit setting the display uses.
					// Copied numbers therefore follow the copy format instead of the grid format.
					// Cells not listed keep the displayed text. Blank cells are never refilled, so
					// a value the grid left empty stays empty in the copy.
					switch (name)
					{
						case "JuchubiCell":
							rowCopyData[index] = be.Juchubi.ToString("yyyy/MM/dd");
							break;
						case "HachubiCell":
                            rowCopyData[index] = be.Hachubi.ToString("yyyy/MM/dd");
							break;
                        case "JuchuZeikomiGokeiCell":
                            // Tax-included totals are rebuilt with Digit.Yen, the digit setting
                            // the grid uses for them.
                            rowCopyData[index] = ClTool.GetCopyValueString(be.JuchuKingakuZeikomi, Digit.Yen);
							break;
                        case "HachuZeikomiGokeiCell":
                            rowCopyData[index] = ClTool.GetCopyValueString(be.HachuKingakuZeikomi, Digit.Yen);
							break;
						case "JuchuLotYukoKigenCell":
							rowCopyData[index] = be.JuchuLotLimit.ToString("yyyy/MM/dd");
							break;
						case "JuchuIrisuCell":
                            // Irisu and Hakosu are rebuilt without the grid's master-kind checks.
                            // A blank grid cell already skipped the switch, so only rows that
                            // showed a value reach here.
                            rowCopyData[index] = ClTool.GetCopyValueString(be.JuchuIrisu, be.JuchuIrisuKeta);
							break;
						case "JuchuHakosuCell":
                            rowCopyData[index] = ClTool.GetCopyValueString(be.JuchuHakosu, be.JuchuHakosuKeta);
							break;
						case "JuchuSuryoCell":
                            // Quantity is rebuilt only for Master, Torihikimei and Service rows;
                            // for other kinds, the displayed text is kept.
                            if (be.JuchuMasterKubun == MasterType.Master || be.JuchuMasterKubun == MasterType.Torihikimei || be.JuchuMasterKubun == MasterType.Service)
                                rowCopyData[index] = ClTool.GetCopyValueString(be.JuchuSuryo, be.JuchuSuryoKeta);
							break;
                        case "JuchuTaniKubun1SuryoCell":
                            // The TaniKubun1 quantity is rebuilt only for Master and Torihikimei
                            // rows; otherwise, the displayed text is kept.
                            if (be.JuchuMasterKubun == MasterType.Master || be.JuchuMasterKubun == MasterType.Torihikimei)
                                rowCopyData[index] = ClTool.GetCopyValueString(be.JuchuTaniKubun1Suryo, be.JuchuTaniKubun1SuryoKeta);
                            break;
						case "JuchuTankaCell":
                            rowCopyData[index] = ClTool.GetCopyValueString(be.JuchuTanka, be.JuchuTankaKeta);
							break;
						case "JuchuKingakuCell":
                            rowCopyData[index] = ClTool.GetCopyValueString(be.JuchuKingaku, Digit.Yen);
							break;
						case "GenTankaCell":
                            rowCopyData[index] = ClTool.GetCopyValueString(be.GenTanka, be.JuchuTankaKeta);
							break;
						case "GenkaCell":
                            rowCopyData[index] = ClTool.GetCopyValueString(be.Genka, Digit.Yen);
							break;
						case "ArariekiCell":
                            rowCopyData[index] = ClTool.GetCopyValueString(be.Ararieki, Digit.Yen);
							break;
						case "RiekiritsuCell":
                            rowCopyData[index] = ClTool.GetCopyValueString(be.RiekiRitsu, Digit.OneDecimal);
							break;
						case "BaiTankaCell":
                            rowCopyData[index] = ClTool.GetCopyValueString(be.BaiTanka, be.JuchuTankaKeta);
							break;
						case "BaikaKingakuCell":
                            rowCopyData[index] = ClTool.GetCopyValueString(be.BaikaKingaku, Digit.Yen);
							break;
						case "HachuIrisuCell":
                            rowCopyData[index] = ClTool.GetCopyValueString(be.HachuIrisu, be.HachuIrisuKeta);
							break;
						case "HachuHakosuCell":
                            rowCopyData[index] = ClTool.GetCopyValueString(be.HachuHakosu, be.HachuHakosuKeta);
							break;
						case "HachuSuryoCell":
                            if (be.HachuMasterKubun == MasterType.Master || be.HachuMasterKubun == MasterType.Torihikimei || be.HachuMasterKubun == MasterType.Service)
                                rowCopyData[index] = ClTool.GetCopyValueString(be.HachuSuryo, be.HachuSuryoKeta);
							break;
                        case "HachuTaniKubun1SuryoCell":
                            if (be.HachuMasterKubun == MasterType.Master || be.HachuMasterKubun == MasterType.Torihikimei)
                                rowCopyData[index] = ClTool.GetCopyValueString(be.HachuTaniKubun1Suryo, be.HachuTaniKubun1SuryoKeta);
                            break;
						case "HachuTankaCell":
                            rowCopyData[index] = ClTool.GetCopyValueString(be.HachuTanka, be.HachuTankaKeta);
							break;
						case "HachuKingakuCell":
                            rowCopyData[index] = ClTool.GetCopyValueString(be.HachuKingaku, Digit.Yen);
							break;
						case "SyohinKomoku1Cell":
                            rowCopyData[index] = ClTool.GetCopyValueString(be.SyohinKomoku1, this.ReportController.SysInfo.SyohinKomoku1SyosuKeta);
							break;
						case "SyohinKomoku2Cell":
                            rowCopyData[index] = ClTool.GetCopyValueString(be.SyohinKomoku2, this.ReportController.SysInfo.SyohinKomoku2SyosuKeta);
							break;
						case "SyohinKomoku3Cell":
                            rowCopyData[index] = ClTool.GetCopyValueString(be.SyohinKomoku3, this.ReportController.SysInfo.SyohinKomoku3SyosuKeta);
							break;
                        case "UriageKomoku1Cell":
                            rowCopyData[index] = ClTool.GetCopyValueString(be.UriageKomoku1, this.ReportController.SysInfo.UriageKomoku1SyosuKeta);
                            break;
                        case "UriageKomoku2Cell":
                            rowCopyData[index] = ClTool.GetCopyValueString(be.UriageKomoku2, this.ReportController.SysInfo.UriageKomoku2SyosuKeta);
                            break;
                        case "UriageKomoku3Cell":
                            rowCopyData[index] = ClTool.GetCopyValueString(be.UriageKomoku3, this.ReportController.SysInfo.UriageKomoku3SyosuKeta);
                            break;
                        case "ShireKomoku1Cell":
                            rowCopyData[index] = ClTool.GetCopyValueString(be.ShireKomoku1, this.ReportController.SysInfo.ShireKomoku1SyosuKeta);
                            break;
                        case "ShireKomoku2Cell":
                            rowCopyData[index] = ClTool.GetCopyValueString(be.ShireKomoku2, this.ReportController.SysInfo.ShireKomoku2SyosuKeta);
                            break;
                        case "ShireKomoku3Cell":
                            rowCopyData[index] = ClTool.GetCopyValueString(be.ShireKomoku3, this.ReportController.SysInfo.ShireKomoku3SyosuKeta);
                            break;
					}
				}
				else
				{
					// Cells that are empty or contain only spaces are passed on as an empty
					// string.
					rowCopyData[index] = rowCopyData[index].Trim();
				}
				index++;
			}

			return rowCopyData;
		}

		#endregion

		#region cell command

		/// <summary>
		/// Runs the base zoom, then opens the entry process for the slip behind the selected row.
		/// </summary>
		protected override void ExecuteZoom(int row)
		{
		    base.ExecuteZoom(row);
			var selectRow = this.ViewDocument.ReportResult[row];
		    // The row's DojiId and SyoriKubun decide which process starts and which record it
		    // opens.
		    LaunchClient(selectRow.DojiId, selectRow.SyoriKubun);
		}
		
		/// <summary>
		/// クライアントプロセスを生成します。
		/// </summary>
		/// <param name="selectedId">起動対象のID</param>
		/// <param name="syoriKubun">処理区分</param>
		private void LaunchClient(int selectedId, DojiHeaderSyoriType syoriKubun)
		{
            // Hachucyumon starts Z3100 and Juchucyumon starts Z3200, each with the slip id and
            // true. Any other SyoriKubun starts nothing.
            switch (syoriKubun)
            {
                case DojiHeaderSyoriType.Hachucyumon:
                    // 発注・受注の場合は、発注プロセスを起動する
                    this.ReportController.CallLaunchClient("Z3100", (int)selectedId, true);
                    break;
                case DojiHeaderSyoriType.Juchucyumon:
                    // 受注・発注の場合は、受注プロセスを起動する
                    this.ReportController.CallLaunchClient("Z3200", (int)selectedId, true);
                    break;
            }
		}
		
		#endregion
		
		#region IDisposable メンバ

		/// <summary>
		/// Disposes the container only when called through Dispose rather than from a finalizer.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			// The base Dispose runs in both the disposing and finalizer cases, after the container
			// is handled.
			base.Dispose(disposing);
		}

		#endregion
		
		/// <summary>
		/// Designer layout. It creates the flow panel holding the two date ranges and stacks them
		/// with a flow break after the Juchubi range. It allows empty bounds on both ranges, turns
		/// on output settings, refer and zoom, and sizes the form. Layout is suspended on each
		/// container touched and resumed at the end, so the changes apply in one pass.
		/// </summary>
		private void InitializeComponent()
		{
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.RangeDateJuchubi = new TORMETO.Controls.TormetoRangeDate();
            this.RangeDateHachubi = new TORMETO.Controls.TormetoRangeDate();
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(560, 381);
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.tormetoPanel1.Size = new System.Drawing.Size(584, 461);
            this.tormetoPanel1.Controls.SetChildIndex(this.panelInquiryTable, 0);
            this.tormetoPanel1.Controls.SetChildIndex(this.panel2, 0);
            this.tormetoPanel1.Controls.SetChildIndex(this.tormetoFlowLayoutPanel2, 0);
            // 
            // panel2
            // 
            this.panel2.Size = new System.Drawing.Size(560, 52);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new System.Drawing.Point(476, 0);
            this.ButtonCalc.TabIndex = 0;
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Location = new System.Drawing.Point(12, 68);
            this.panelInquiryTable.Size = new System.Drawing.Size(560, 381);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 532);
            this.FunctionBar.Size = new System.Drawing.Size(584, 24);
            // 
            // FunctionZoom
            // 
            this.FunctionZoom.Visible = true;
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDateJuchubi);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDateHachubi);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(12, 12);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(442, 45);
            this.tormetoFlowLayoutPanel2.TabIndex = 1;
            // 
            // RangeDateJuchubi
            // 
            this.RangeDateJuchubi.AllowEmpty = true;
            this.RangeDateJuchubi.AutoTopMargin = false;
            this.RangeDateJuchubi.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDateJuchubi, true);
            this.RangeDateJuchubi.Holidays = null;
            this.RangeDateJuchubi.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDateJuchubi.Location = new System.Drawing.Point(0, 0);
            this.RangeDateJuchubi.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.RangeDateJuchubi.MaxLabelLength = 10;
            this.RangeDateJuchubi.Name = "RangeDateJuchubi";
            this.RangeDateJuchubi.RangeGroupBoxText = "受注日(&A)";
            this.RangeDateJuchubi.RangeGroupBoxVisible = false;
            this.RangeDateJuchubi.Size = new System.Drawing.Size(366, 20);
            this.RangeDateJuchubi.TabIndex = 1;
            // 
            // RangeDateHachubi
            // 
            this.RangeDateHachubi.AllowEmpty = true;
            this.RangeDateHachubi.AutoTopMargin = false;
            this.RangeDateHachubi.ClientProcess = null;
            this.RangeDateHachubi.Holidays = null;
            this.RangeDateHachubi.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDateHachubi.Location = new System.Drawing.Point(0, 25);
            this.RangeDateHachubi.MaxLabelLength = 10;
            this.RangeDateHachubi.Name = "RangeDateHachubi";
            this.RangeDateHachubi.RangeGroupBoxText = "発注日(&B)";
            this.RangeDateHachubi.RangeGroupBoxVisible = false;
            this.RangeDateHachubi.Size = new System.Drawing.Size(366, 20);
            this.RangeDateHachubi.TabIndex = 2;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 578);
            this.MinimumSize = new System.Drawing.Size(600, 350);
            this.Name = "MainForm";
            this.OutputSettingsVisible = true;
            this.ProgressBarVisible = true;
            this.ReferVisible = true;
            this.Text = "受注・発注伝票一覧表";
            this.TitleString = "売上・仕入伝票一覧表";
            this.ZoomVisible = true;
            this.Controls.SetChildIndex(this.FunctionBar, 0);
            this.Controls.SetChildIndex(this.tormetoPanel1, 0);
            this.tormetoPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInquiryTable.ResumeLayout(false);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        /// <summary>
        /// Juchubi date range, created in InitializeComponent and used by InitializeControls, the
        /// form-value methods, validation, and ViewCompleted for refocusing.
        /// </summary>
        private TormetoRangeDate RangeDateJuchubi;
        /// <summary>
        /// Hachubi date range, handled the same way as the Juchubi range but second in the tab
        /// order.
        /// </summary>
        private TormetoRangeDate RangeDateHachubi;
        /// <summary>
        /// Flow panel holding both ranges, added to the base panel in InitializeComponent.
        /// </summary>
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
    }
}
