/*
 * Drives a report screen that lists sales and purchase slip lines filtered by two date ranges, the
 * sales-date and purchase-date range controls placed in InitializeComponent. The constructor
 * creates a ReportController that holds the current condition, the system settings (SysInfo) and
 * the saved column settings. The form copies the ranges into CurrentCondition, and when a run
 * finishes ViewCompleted receives the ViewDocument whose ReportResult list backs the grid. The
 * grid is virtual: UpdateViewData only sets a row count, and ViewMain_DemandCellData formats each
 * cell on request from the BEZ4A00 record at that row index. SetColWidths hides columns by setting
 * their width to zero according to the condition flags, and PutColWidths saves the visible widths
 * back. GetRowCopyData, ExecuteZoom and OnOutputSettings work on the same ReportResult list, for
 * copying rows, opening slips and reshaping the rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.Z4A00
{
	/// <summary>
	/// データ出力リストのクラスです。
	/// </summary>
	public partial class MainForm : PelrinixReportViewFormBase
	{
		#region フィールド

		/// <summary>
		/// Holds components that are disposed with the form. The constructor creates it when
		/// InitializeComponent leaves it null, the ReportController receives it, and Dispose
		/// releases it.
		/// </summary>
		private IContainer components = null;

		#endregion


		#region プロパティ

		/// <summary>
		/// 現在の出力文書を取得します。
		/// </summary>
		internal new ViewDocument ViewDocument
		{
			// Hides the base property with the report-specific type. The cast throws if the base
			// holds another document type, so every use of ReportResult or AllResult below relies
			// on the base holding this ViewDocument type.
			get { return (ViewDocument)base.ViewDocument; }
		}

		/// <summary>
		/// 現在のレポートコントローラを取得します。
		/// </summary>
		internal new ReportController ReportController
		{
			// Uses the same hiding pattern as ViewDocument. The getter casts so that SysInfo,
			// CurrentCondition, KomokuColumnList, CreateDisplayData and CallLaunchClient are
			// reachable. The setter writes to the base so the base logic and this form share one
			// controller instance.
			get { return (ReportController)base.ReportController; }
			set { base.ReportController = value; }
		}

		#endregion


		#region 初期化

		/// <summary>
		/// フォームの初期化を行います。
		/// </summary>
		public MainForm()
		{
			//デザイナの初期化メソッド
			this.InitializeComponent();

			// メンバの初期化
			if (this.components == null)
			{
				// The container must exist before the controller is built, because the next
				// statement hands it to the ReportController constructor.
				this.components = new Container();
			}
			// テンプレートの初期化
			this.ReportController = new ReportController(this, this.components);

			// A change to either end of either date range raises ReCalcValue_Changed. These
			// handlers are attached after InitializeComponent, so the values the designer code
			// sets on the range controls do not reach the handler.
			this.RangeDateUriagebi.DateChangedFrom += new EventHandler(this.ReCalcValue_Changed);
			this.RangeDateUriagebi.DateChangedTo += new EventHandler(this.ReCalcValue_Changed);
			this.RangeDateShirebi.DateChangedFrom += new EventHandler(this.ReCalcValue_Changed);
			this.RangeDateShirebi.DateChangedTo += new EventHandler(this.ReCalcValue_Changed);

		}

		/// <summary>
		/// イベント処理の初期化を行います。
		/// </summary>
		protected override void InitializeMainView()
		{
			// The base setup runs first so that ViewMain exists. The count of fixed leading
			// columns is then set to zero, so the sales/purchase kind column, the first one added
			// in InitializeView, is not pinned.
			base.InitializeMainView();

			this.PelrinixInquiryTable.ViewMain.FixBeginColumnCount = 0;
			// Redraws the main view so the changed fixed-column count takes effect at once.
			this.PelrinixInquiryTable.ViewMain.UpdateView();
		}

		/// <summary>
		/// テーブルの初期化を行います。
		/// </summary>
		protected override void InitializeView()
		{
			// The base builds its part of the table first. After that, each item gets one header
			// column and one body column with the same Col name, and the cell names of each pair
			// match (for example UriagebiCell in both). Keep the two sequences in the same order
			// and keep the names paired. SetColWidths looks every column up by name in both
			// collections, and ViewMain_DemandCellData and GetRowCopyData branch on the cell name.
			base.InitializeView();

			// ヘッダーセルとボディーセルの並びに矛盾が生じないように注意して下さい。
			// 列追加と同時にセルを追加しないと正しく表示されません。
			// ResizableUnitのTextWidthを0にすると非表示、TextWidthが0より大きいと表示となります。

			// ヘッダーセル
			TormetoColumn column = null;
			// column and cell are reused across the whole method. Each item creates a fresh
			// TormetoColumn, so no column object is added to the header or body collection twice.
			TormetoCell cell = null;
			column = new TormetoColumn("ColUriageShireKubun");
			// Header cells hold fixed captions made by CreateCellFixText. This first column shows
			// the sales/purchase kind of a line, and SetColWidths shows it only in detail output
			// with IsUriageShireKubun set.
			cell = this.CreateCellFixText("UriageShireKubunCell", "売仕");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColUriagebi");
			cell = this.CreateCellFixText("UriagebiCell", "売上日");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColShirebi");
			cell = this.CreateCellFixText("ShirebiCell", "仕入日");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColSyoriMei");
			cell = this.CreateCellFixText("SyoriMeiCell", "処理名");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			// The slip number and the sales and purchase slip counts are per-slip values.
			// ViewMain_DemandCellData fills them only on a slip's first detail row
			// (IsFirstMeisai), so later rows of the same slip stay blank.
			column = new TormetoColumn("ColDenpyoNo");
			cell = this.CreateCellFixText("DenpyoNoCell", "伝票No");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColUriageMaisu");
			cell = this.CreateCellFixText("UriageMaisuCell", "売伝数");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColShireMaisu");
			cell = this.CreateCellFixText("ShireMaisuCell", "仕伝数");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColUriageNo");
			cell = this.CreateCellFixText("UriageNoCell", "売伝No");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColShireNo");
			cell = this.CreateCellFixText("ShireNoCell", "仕伝No");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			// The customer, billing, classification, slip kind, direct-delivery and the
			// 売上-prefixed columns are sales-side header items, filled only when
			// Z4A00Tools.IsShowUriageHeaderKomoku allows it. The supplier and 仕入-prefixed header
			// columns use IsShowShireHeaderKomoku instead.
			column = new TormetoColumn("ColDisplayTokuisakiCode");
			cell = this.CreateCellFixText("DisplayTokuisakiCodeCell", "得意先コード");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColTokuisakiMei1");
			cell = this.CreateCellFixText("TokuisakiMei1Cell", "得意先名");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColDisplayShiresakiCode");
			cell = this.CreateCellFixText("DisplayShiresakiCodeCell", "仕入先コード");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColShiresakiMei1");
			cell = this.CreateCellFixText("ShiresakiMei1Cell", "仕入先名");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			// The tax-inclusive totals are also per slip. Like the slip counts, they are filled
			// only on the first detail row and formatted without decimals.
			column = new TormetoColumn("ColUriageZeikomiGokei");
			cell = this.CreateCellFixText("UriageZeikomiGokeiCell", "売上金額(税込)");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColShireZeikomiGokei");
			cell = this.CreateCellFixText("ShireZeikomiGokeiCell", "仕入金額(税込)");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColDisplaySeikyusakiCode");
			cell = this.CreateCellFixText("DisplaySeikyusakiCodeCell", "請求先コード");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColSeikyusakiMei1");
			cell = this.CreateCellFixText("SeikyusakiMei1Cell", "請求先名");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColBunruiCode");
			cell = this.CreateCellFixText("BunruiCodeCell", "分類");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColDenpyoKubun");
			cell = this.CreateCellFixText("DenpyoKubunCell", "伝票区分");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColDisplayChokusousakiCode");
			cell = this.CreateCellFixText("DisplayChokusousakiCodeCell", "直送先コード");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColUriageNo2");
			// Several captions are built from SysInfo names at this point. A name changed in the
			// system settings therefore reaches the header only when InitializeView runs again.
			// Here the caption is 売上, a space, then UriageNo2Mei.
			cell = this.CreateCellFixText("UriageNo2Cell", "売上 " + this.ReportController.SysInfo.UriageNo2Mei);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColUriageTantousyaCode");
			cell = this.CreateCellFixText("UriageTantousyaCodeCell", "売上 担当者");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColUriageBumonCode");
			cell = this.CreateCellFixText("UriageBumonCodeCell", "売上 部門");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColUriageTekiyomei");
			cell = this.CreateCellFixText("UriageTekiyomeiCell", "売上 摘要");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColUriageProjectCode");
			// The project caption combines the side prefix with SysInfo.ProjectMei. The purchase
			// project column below reuses the same name with the 仕入 prefix, so the two columns
			// differ only by prefix.
			cell = this.CreateCellFixText("UriageProjectCodeCell", "売上 " + this.ReportController.SysInfo.ProjectMei);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColShireNo2");
			cell = this.CreateCellFixText("ShireNo2Cell", "仕入 " + this.ReportController.SysInfo.ShireNo2Mei);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColShireTantousyaCode");
			cell = this.CreateCellFixText("ShireTantousyaCodeCell", "仕入 担当者");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColShireBumonCode");
			cell = this.CreateCellFixText("ShireBumonCodeCell", "仕入 部門");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColShireTekiyomei");
			cell = this.CreateCellFixText("ShireTekiyomeiCell", "仕入 摘要");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColShireProjectCode");
			cell = this.CreateCellFixText("ShireProjectCodeCell", "仕入 " + this.ReportController.SysInfo.ProjectMei);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			// The sticky-note text is a per-slip value and is filled only on a slip's first detail
			// row.
			column = new TormetoColumn("ColFusenText");
			cell = this.CreateCellFixText("FusenTextCell", "フセン");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			// From the product code onward the columns are detail items. SetColWidths hides every
			// one of them when IsOutputDetail is false, whatever their own flag says.
			column = new TormetoColumn("ColDisplaySyohinCode");
			cell = this.CreateCellFixText("DisplaySyohinCodeCell", "商品コード");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColSyohinMei");
			cell = this.CreateCellFixText("SyohinMeiCell", "商品名");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColSyohinMei2");
			// The name 2, specification, color and size captions come straight from SysInfo with
			// no side prefix. Their values come from the record's combined MasterKubun and Suryo,
			// not from the sales or purchase fields.
			cell = this.CreateCellFixText("SyohinMei2Cell", this.ReportController.SysInfo.SyohinMei2Mei);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColKikaku");
			cell = this.CreateCellFixText("KikakuCell", this.ReportController.SysInfo.KikakuMei);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColColor");
			cell = this.CreateCellFixText("ColorCell", this.ReportController.SysInfo.ColorMei);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColSize");
			cell = this.CreateCellFixText("SizeCell", this.ReportController.SysInfo.SizeMei);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			// The warehouse column is hidden when SysInfo.ZaikoKanri is Off, even in detail output
			// with IsSokoCode set.
			column = new TormetoColumn("ColSokoCode");
			cell = this.CreateCellFixText("SokoCodeCell", "倉庫");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColUriageTaniKubun");
			cell = this.CreateCellFixText("UriageTaniKubunCell", "売上単位区分");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			// Both lot columns on each side are hidden when SysInfo.LotOption is Off, regardless
			// of the condition flags.
			column = new TormetoColumn("ColUriageLotNo");
			cell = this.CreateCellFixText("UriageLotNoCell", "売上ロットNo");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColUriageLotYukoKigen");
			cell = this.CreateCellFixText("UriageLotYukoKigenCell", "売上ロット期限");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColUriageIrisu");
			// The caption joins the side prefix and a SysInfo name with no space, for example 売上
			// followed by IrisuMei. The purchase columns below repeat the pattern with 仕入.
			cell = this.CreateCellFixText("UriageIrisuCell", "売上" + this.ReportController.SysInfo.IrisuMei);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColUriageHakosu");
			cell = this.CreateCellFixText("UriageHakosuCell", "売上" + this.ReportController.SysInfo.HakosuMei);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColUriageSuryo");
			cell = this.CreateCellFixText("UriageSuryoCell", "売上数量");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColUriageTani");
			cell = this.CreateCellFixText("UriageTaniCell", "売上" + this.ReportController.SysInfo.TaniMei);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColUriageTaniKubun1Suryo");
			// This caption joins 売上, TaniKubun1Mei and 数量, and the next one ends with TaniMei
			// instead. SetColWidths shows or hides these two columns together under
			// IsUriageTaniKubun1SuryoTani.
			cell = this.CreateCellFixText("UriageTaniKubun1SuryoCell", "売上" + this.ReportController.SysInfo.TaniKubun1Mei + "数量");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColUriageTaniKubun1Tani");
			cell = this.CreateCellFixText("UriageTaniKubun1TaniCell", "売上" + this.ReportController.SysInfo.TaniKubun1Mei + this.ReportController.SysInfo.TaniMei);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColUriageTanka");
			cell = this.CreateCellFixText("UriageTankaCell", "売上単価");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColUriageKingaku");
			cell = this.CreateCellFixText("UriageKingakuCell", "売上金額");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			// The unit cost, cost, gross profit and profit rate columns are shown only when
			// SysInfo.IsArariekiUser is true, on top of the detail and per-column flags.
			column = new TormetoColumn("ColGenTanka");
			cell = this.CreateCellFixText("GenTankaCell", "原単価");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColGenka");
			cell = this.CreateCellFixText("GenkaCell", "原価");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColArarieki");
			cell = this.CreateCellFixText("ArariekiCell", "粗利益");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColRiekiritsu");
			cell = this.CreateCellFixText("RiekiritsuCell", "利益率");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			// The sale unit price and sale-price amount need only detail output and their own
			// flags. Unlike the cost columns, they do not depend on IsArariekiUser.
			column = new TormetoColumn("ColBaiTanka");
			cell = this.CreateCellFixText("BaiTankaCell", "売単価");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColBaikaKingaku");
			cell = this.CreateCellFixText("BaikaKingakuCell", "売価金額");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			// The purchase detail columns mirror the sales ones in order and in captions. Their
			// data rules in ViewMain_DemandCellData read the Shire fields and ShireMasterKubun.
			column = new TormetoColumn("ColShireTaniKubun");
			cell = this.CreateCellFixText("ShireTaniKubunCell", "仕入単位区分");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColShireLotNo");
			cell = this.CreateCellFixText("ShireLotNoCell", "仕入ロットNo");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColShireLotYukoKigen");
			cell = this.CreateCellFixText("ShireLotYukoKigenCell", "仕入ロット期限");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColShireIrisu");
			cell = this.CreateCellFixText("ShireIrisuCell", "仕入" + this.ReportController.SysInfo.IrisuMei);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColShireHakosu");
			cell = this.CreateCellFixText("ShireHakosuCell", "仕入" + this.ReportController.SysInfo.HakosuMei);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColShireSuryo");
			cell = this.CreateCellFixText("ShireSuryoCell", "仕入数量");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColShireTani");
			cell = this.CreateCellFixText("ShireTaniCell", "仕入" + this.ReportController.SysInfo.TaniMei);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColShireTaniKubun1Suryo");
			cell = this.CreateCellFixText("ShireTaniKubun1SuryoCell", "仕入" + this.ReportController.SysInfo.TaniKubun1Mei + "数量");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColShireTaniKubun1Tani");
			cell = this.CreateCellFixText("ShireTaniKubun1TaniCell", "仕入" + this.ReportController.SysInfo.TaniKubun1Mei + this.ReportController.SysInfo.TaniMei);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			// The column name ColDojiShireTanka differs from its cell name ShireTankaCell.
			// SetColWidths hides by the column name, while the data callback and the copy code
			// match on the cell name, so a rename must update both sides.
			column = new TormetoColumn("ColDojiShireTanka");
			cell = this.CreateCellFixText("ShireTankaCell", "仕入単価");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColShireKingaku");
			cell = this.CreateCellFixText("ShireKingakuCell", "仕入金額");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			// These captions are the user-defined item names from SysInfo for product, sales and
			// purchase. Their values are numbers formatted with the decimal digits that SysInfo
			// gives for each item.
			column = new TormetoColumn("ColSyohinKomoku1");
			cell = this.CreateCellFixText("SyohinKomoku1Cell", this.ReportController.SysInfo.SyohinKomoku1Mei);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColSyohinKomoku2");
			cell = this.CreateCellFixText("SyohinKomoku2Cell", this.ReportController.SysInfo.SyohinKomoku2Mei);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColSyohinKomoku3");
			cell = this.CreateCellFixText("SyohinKomoku3Cell", this.ReportController.SysInfo.SyohinKomoku3Mei);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColUriageKomoku1");
			cell = this.CreateCellFixText("UriageKomoku1Cell", this.ReportController.SysInfo.UriageKomoku1Mei);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColUriageKomoku2");
			cell = this.CreateCellFixText("UriageKomoku2Cell", this.ReportController.SysInfo.UriageKomoku2Mei);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColUriageKomoku3");
			cell = this.CreateCellFixText("UriageKomoku3Cell", this.ReportController.SysInfo.UriageKomoku3Mei);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColShireKomoku1");
			cell = this.CreateCellFixText("ShireKomoku1Cell", this.ReportController.SysInfo.ShireKomoku1Mei);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColShireKomoku2");
			cell = this.CreateCellFixText("ShireKomoku2Cell", this.ReportController.SysInfo.ShireKomoku2Mei);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColShireKomoku3");
			cell = this.CreateCellFixText("ShireKomoku3Cell", this.ReportController.SysInfo.ShireKomoku3Mei);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			// The last two header columns are the sales and purchase remarks. The callback fills
			// them for every row, with no master or side test.
			column = new TormetoColumn("ColUriageBiko");
			cell = this.CreateCellFixText("UriageBikoCell", "売上備考");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			column = new TormetoColumn("ColShireBiko");
			cell = this.CreateCellFixText("ShireBikoCell", "仕入備考");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

			// Runs once all header columns exist. The body collection gets the same call after its
			// own sequence is complete.
			this.SetUserResize(this.PelrinixInquiryTable.ViewMain.HeadColumns);

			// ボディーセル
			column = new TormetoColumn("ColUriageShireKubun");
			// Body cells start empty and receive their text through ViewMain_DemandCellData.
			// StringAlignment.Far right-aligns the kind, the dates, the numbers and the counts.
			// The overload without an alignment is used for names, codes and free text.
			cell = this.CreateCellText("UriageShireKubunCell", StringAlignment.Far);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColUriagebi");
			cell = this.CreateCellText("UriagebiCell", StringAlignment.Far);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColShirebi");
			cell = this.CreateCellText("ShirebiCell", StringAlignment.Far);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColSyoriMei");
			// The processing name is text, so it keeps the default alignment, unlike the date and
			// number columns around it.
			cell = this.CreateCellText("SyoriMeiCell");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColDenpyoNo");
			cell = this.CreateCellText("DenpyoNoCell", StringAlignment.Far);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColUriageMaisu");
			cell = this.CreateCellText("UriageMaisuCell", StringAlignment.Far);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColShireMaisu");
			cell = this.CreateCellText("ShireMaisuCell", StringAlignment.Far);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColUriageNo");
			cell = this.CreateCellText("UriageNoCell", StringAlignment.Far);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColShireNo");
			cell = this.CreateCellText("ShireNoCell", StringAlignment.Far);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColDisplayTokuisakiCode");
			// The customer, supplier and billing codes keep the default alignment like the names,
			// while the slip numbers above are right-aligned.
			cell = this.CreateCellText("DisplayTokuisakiCodeCell");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColTokuisakiMei1");
			cell = this.CreateCellText("TokuisakiMei1Cell");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColDisplayShiresakiCode");
			cell = this.CreateCellText("DisplayShiresakiCodeCell");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColShiresakiMei1");
			cell = this.CreateCellText("ShiresakiMei1Cell");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColUriageZeikomiGokei");
			cell = this.CreateCellText("UriageZeikomiGokeiCell", StringAlignment.Far);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColShireZeikomiGokei");
			cell = this.CreateCellText("ShireZeikomiGokeiCell", StringAlignment.Far);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColDisplaySeikyusakiCode");
			cell = this.CreateCellText("DisplaySeikyusakiCodeCell");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColSeikyusakiMei1");
			cell = this.CreateCellText("SeikyusakiMei1Cell");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColBunruiCode");
			cell = this.CreateCellText("BunruiCodeCell");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColDenpyoKubun");
			cell = this.CreateCellText("DenpyoKubunCell");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColDisplayChokusousakiCode");
			cell = this.CreateCellText("DisplayChokusousakiCodeCell");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColUriageNo2");
			cell = this.CreateCellText("UriageNo2Cell");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColUriageTantousyaCode");
			cell = this.CreateCellText("UriageTantousyaCodeCell");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColUriageBumonCode");
			cell = this.CreateCellText("UriageBumonCodeCell");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColUriageTekiyomei");
			cell = this.CreateCellText("UriageTekiyomeiCell");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColUriageProjectCode");
			cell = this.CreateCellText("UriageProjectCodeCell");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColShireNo2");
			cell = this.CreateCellText("ShireNo2Cell");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColShireTantousyaCode");
			cell = this.CreateCellText("ShireTantousyaCodeCell");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColShireBumonCode");
			cell = this.CreateCellText("ShireBumonCodeCell");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColShireTekiyomei");
			cell = this.CreateCellText("ShireTekiyomeiCell");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColShireProjectCode");
			cell = this.CreateCellText("ShireProjectCodeCell");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColFusenText");
			cell = this.CreateCellText("FusenTextCell");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColDisplaySyohinCode");
			cell = this.CreateCellText("DisplaySyohinCodeCell");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColSyohinMei");
			cell = this.CreateCellText("SyohinMeiCell");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColSyohinMei2");
			cell = this.CreateCellText("SyohinMei2Cell");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColKikaku");
			cell = this.CreateCellText("KikakuCell");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColColor");
			cell = this.CreateCellText("ColorCell");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColSize");
			cell = this.CreateCellText("SizeCell");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColSokoCode");
			cell = this.CreateCellText("SokoCodeCell");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColUriageTaniKubun");
			cell = this.CreateCellText("UriageTaniKubunCell");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColUriageLotNo");
			cell = this.CreateCellText("UriageLotNoCell");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColUriageLotYukoKigen");
			// The lot expiry date is right-aligned like the other dates. The lot number just above
			// keeps the default alignment.
			cell = this.CreateCellText("UriageLotYukoKigenCell", StringAlignment.Far);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColUriageIrisu");
			cell = this.CreateCellText("UriageIrisuCell", StringAlignment.Far);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColUriageHakosu");
			cell = this.CreateCellText("UriageHakosuCell", StringAlignment.Far);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColUriageSuryo");
			cell = this.CreateCellText("UriageSuryoCell", StringAlignment.Far);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColUriageTani");
			// Unit texts keep the default alignment. The quantity cells beside them are
			// right-aligned.
			cell = this.CreateCellText("UriageTaniCell");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColUriageTaniKubun1Suryo");
			cell = this.CreateCellText("UriageTaniKubun1SuryoCell", StringAlignment.Far);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColUriageTaniKubun1Tani");
			cell = this.CreateCellText("UriageTaniKubun1TaniCell");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColUriageTanka");
			cell = this.CreateCellText("UriageTankaCell", StringAlignment.Far);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColUriageKingaku");
			cell = this.CreateCellText("UriageKingakuCell", StringAlignment.Far);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColGenTanka");
			cell = this.CreateCellText("GenTankaCell", StringAlignment.Far);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColGenka");
			cell = this.CreateCellText("GenkaCell", StringAlignment.Far);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColArarieki");
			cell = this.CreateCellText("ArariekiCell", StringAlignment.Far);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColRiekiritsu");
			cell = this.CreateCellText("RiekiritsuCell", StringAlignment.Far);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColBaiTanka");
			cell = this.CreateCellText("BaiTankaCell", StringAlignment.Far);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColBaikaKingaku");
			cell = this.CreateCellText("BaikaKingakuCell", StringAlignment.Far);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColShireTaniKubun");
			cell = this.CreateCellText("ShireTaniKubunCell");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColShireLotNo");
			cell = this.CreateCellText("ShireLotNoCell");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColShireLotYukoKigen");
			cell = this.CreateCellText("ShireLotYukoKigenCell", StringAlignment.Far);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColShireIrisu");
			cell = this.CreateCellText("ShireIrisuCell", StringAlignment.Far);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColShireHakosu");
			cell = this.CreateCellText("ShireHakosuCell", StringAlignment.Far);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColShireSuryo");
			cell = this.CreateCellText("ShireSuryoCell", StringAlignment.Far);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColShireTani");
			cell = this.CreateCellText("ShireTaniCell");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColShireTaniKubun1Suryo");
			cell = this.CreateCellText("ShireTaniKubun1SuryoCell", StringAlignment.Far);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColShireTaniKubun1Tani");
			cell = this.CreateCellText("ShireTaniKubun1TaniCell");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColDojiShireTanka");
			cell = this.CreateCellText("ShireTankaCell", StringAlignment.Far);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColShireKingaku");
			cell = this.CreateCellText("ShireKingakuCell", StringAlignment.Far);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColSyohinKomoku1");
			// The user-defined item values are numbers, so all nine of them are right-aligned.
			cell = this.CreateCellText("SyohinKomoku1Cell", StringAlignment.Far);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColSyohinKomoku2");
			cell = this.CreateCellText("SyohinKomoku2Cell", StringAlignment.Far);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColSyohinKomoku3");
			cell = this.CreateCellText("SyohinKomoku3Cell", StringAlignment.Far);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColUriageKomoku1");
			cell = this.CreateCellText("UriageKomoku1Cell", StringAlignment.Far);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColUriageKomoku2");
			cell = this.CreateCellText("UriageKomoku2Cell", StringAlignment.Far);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColUriageKomoku3");
			cell = this.CreateCellText("UriageKomoku3Cell", StringAlignment.Far);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColShireKomoku1");
			cell = this.CreateCellText("ShireKomoku1Cell", StringAlignment.Far);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColShireKomoku2");
			cell = this.CreateCellText("ShireKomoku2Cell", StringAlignment.Far);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColShireKomoku3");
			cell = this.CreateCellText("ShireKomoku3Cell", StringAlignment.Far);
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColUriageBiko");
			cell = this.CreateCellText("UriageBikoCell");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			column = new TormetoColumn("ColShireBiko");
			cell = this.CreateCellText("ShireBikoCell");
			column.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

			// Applies the user-resize setting to the body columns, matching the call made for the
			// header collection.
			this.SetUserResize(this.PelrinixInquiryTable.ViewMain.BodyColumns);
		}


		#endregion


		#region 一覧表示

		/// <summary>
		/// Writes the result count as the number followed by 件, so 120 rows show as 120件. The count
		/// is taken from ReportResult, the same list the grid reads. StatusBar.Update repaints the
		/// status bar at once instead of waiting for the message loop.
		/// </summary>
		void UpdateMeisaisu()
		{
			this.RecordCount.Text = string.Format("{0}件", this.ViewDocument.ReportResult.Count());
			this.StatusBar.Update();
		}

		/// <summary>
		/// 出力文書を基に表示を更新します
		/// </summary>
		/// <remarks>
		/// 再出力時に呼び出されます
		/// </remarks>
		private void UpdateViewData()
		{
			// データをクリア
			this.PelrinixInquiryTable.ViewMain.Rows.Clear();

			// データを印刷文書から表示
			this.PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.ReportResult.Count;

			// 明細件数設定
			this.UpdateMeisaisu();

			// スクロールバー調整
			this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.ToBegin);
			// 再描画
			this.PelrinixInquiryTable.ViewMain.UpdateView();
		}

		#endregion


		#region 画面の表示とデータの保存

		/// <summary>
		/// インターフェースに初期値を設定します
		/// </summary>
		protected override void InitializeControls()
		{
			// The base initializes the shared controls first. Both date ranges then take their
			// calendar style from SysInfo.Nengo, the same setting ViewMain_DemandCellData passes
			// to KomokuEdit.EditDate. They also take their first focus item from the controller's
			// InputDateSetting.
			base.InitializeControls();

			this.RangeDateUriagebi.CalendarStyle = this.ReportController.SysInfo.Nengo;
			this.RangeDateUriagebi.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
			this.RangeDateShirebi.CalendarStyle = this.ReportController.SysInfo.Nengo;
			this.RangeDateShirebi.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

		}

		/// <summary>
		/// フォームのインターフェースにメンバの値を設定します。
		/// </summary>
		/// <remarks>
		/// 各項目名以外のメッセージは操作方法表示部分に出力されます。
		/// </remarks>
		protected override void InitializeFormItemValues()
		{
			// Copies the four integer dates from CurrentCondition into the range controls.
			// RetrieveFormItemValues is the exact reverse, so a new condition field needs a line
			// in both methods. ShowCondition calls this method before SetColWidths.
			this.RangeDateUriagebi.FromIntDate = this.ReportController.CurrentCondition.UriagebiFrom;
			this.RangeDateUriagebi.ToIntDate = this.ReportController.CurrentCondition.UriagebiTo;
			this.RangeDateShirebi.FromIntDate = this.ReportController.CurrentCondition.ShirebiFrom;
			this.RangeDateShirebi.ToIntDate = this.ReportController.CurrentCondition.ShirebiTo;
		}

		/// <summary>
		/// フォームのインターフェースの値をメンバに設定します。
		/// </summary>
		/// <remarks>
		/// 各項目名以外のメッセージは操作方法表示部分に出力されます。
		/// </remarks>
		protected override void RetrieveFormItemValues()
		{
			// Reads the controls back into CurrentCondition. InitializeComponent sets AllowEmpty
			// on both ranges, so either end may be left blank, and the value FromIntDate or
			// ToIntDate then returns is decided by the control.
			this.ReportController.CurrentCondition.UriagebiFrom = this.RangeDateUriagebi.FromIntDate;
			this.ReportController.CurrentCondition.UriagebiTo = this.RangeDateUriagebi.ToIntDate;
			this.ReportController.CurrentCondition.ShirebiFrom = this.RangeDateShirebi.FromIntDate;
			this.ReportController.CurrentCondition.ShirebiTo = this.RangeDateShirebi.ToIntDate;
		}

		/// <summary>
		/// インターフェースの入力チェックを行います。
		/// </summary>
		/// <remarks>
		/// 各項目名以外のメッセージは操作方法表示部分に出力されます。
		/// </remarks>
		/// <returns>成功 ： true、失敗 ： false</returns>
		public override bool ValidateFormItemValues()
		{
			// CompleteCurrent and Exchange are called on the sales range and then on the purchase
			// range before the base validation. The base therefore checks the values the controls
			// hold after these calls.
			this.RangeDateUriagebi.CompleteCurrent();
			this.RangeDateUriagebi.Exchange();
			this.RangeDateShirebi.CompleteCurrent();
			this.RangeDateShirebi.Exchange();

			// Returns the base result unchanged. This override adds no checks of its own.
			return base.ValidateFormItemValues();
		}

		/// <summary>
		/// 有効行数を更新します。
		/// </summary>
		protected override void UpdateRowCount()
		{
			// Unlike UpdateMeisaisu, which counts ReportResult, this shows
			// ViewDocument.AddedRecordCount. The two figures come from different sources, and
			// after OnOutputSettings reshapes the rows the status text is set by UpdateMeisaisu
			// through UpdateViewData.
			this.RecordCount.Text = string.Format("{0}件", this.ViewDocument.AddedRecordCount);
			this.StatusBar.Update();
		}

		/// <summary>
		/// 任意選択項目の明細列の表示／非表示を制御します。
		/// </summary>
		protected override void SetColWidths()
		{
			// ツリービュー非表示
			this.PelrinixInquiryTable.TreeViewVisible = false;

			// 任意選択項目
			foreach (var item in this.ReportController.KomokuColumnList)
			{
				// The stored widths from KomokuColumnList are applied first. An entry whose name
				// is missing from the header collection is skipped, and the body lookup assumes
				// the same name exists there. The hiding steps below run afterwards, so a stored
				// width never brings back a column the condition turns off. In this method, a
				// non-zero width comes only from this loop.
				if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
				{
					// 列幅
					this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth = item.ColumnWidth;
					// The body column gets the same width as the header so the header and body
					// columns stay aligned.
					this.PelrinixInquiryTable.ViewMain.BodyColumns[item.ColumnName].TextWidth = item.ColumnWidth;
				}
			}

			// 売上仕入区分
			if (!(this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsUriageShireKubun))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageShireKubun"].TextWidth = 0;
				// A zero TextWidth hides a column. Header and body are always zeroed as a pair.
				// The kind column needs both IsOutputDetail and IsUriageShireKubun, so in summary
				// output it is hidden even when its own flag is set.
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageShireKubun"].TextWidth = 0;
			}

			// 売上日
			if (!this.ReportController.CurrentCondition.IsUriagebi)
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriagebi"].TextWidth = 0;
				// The header-level columns from here through the sticky-note column depend only on
				// their own flag, not on IsOutputDetail, so they can still be shown in summary
				// output.
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriagebi"].TextWidth = 0;

			}
			// 仕入日
			if (!this.ReportController.CurrentCondition.IsShirebi)
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShirebi"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShirebi"].TextWidth = 0;

			}
			// 処理名
			if (!this.ReportController.CurrentCondition.IsSyoriMei)
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyoriMei"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyoriMei"].TextWidth = 0;

			}
			// 伝票NO
			if (!this.ReportController.CurrentCondition.IsDenpyoNo)
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColDenpyoNo"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColDenpyoNo"].TextWidth = 0;

			}
			// 売伝数
			if (!this.ReportController.CurrentCondition.IsUriageMaisu)
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageMaisu"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageMaisu"].TextWidth = 0;

			}
			// 仕伝数
			if (!this.ReportController.CurrentCondition.IsShireMaisu)
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShireMaisu"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShireMaisu"].TextWidth = 0;

			}
			// 売伝番号
			if (!this.ReportController.CurrentCondition.IsUriageNo)
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageNo"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageNo"].TextWidth = 0;

			}
			// 仕伝番号
			if (!this.ReportController.CurrentCondition.IsShireNo)
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShireNo"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShireNo"].TextWidth = 0;

			}
			// 得意先コード
			if (!this.ReportController.CurrentCondition.IsTokuisakiCode)
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColDisplayTokuisakiCode"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColDisplayTokuisakiCode"].TextWidth = 0;

			}
			// 得意先名
			if (!this.ReportController.CurrentCondition.IsTokuisakiMei)
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColTokuisakiMei1"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColTokuisakiMei1"].TextWidth = 0;

			}
			// 仕入先コード
			if (!this.ReportController.CurrentCondition.IsShiresakiCode)
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColDisplayShiresakiCode"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColDisplayShiresakiCode"].TextWidth = 0;

			}
			// 仕入先名
			if (!this.ReportController.CurrentCondition.IsShiresakiMei)
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShiresakiMei1"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShiresakiMei1"].TextWidth = 0;

			}
			// 売上金額(税込)
			if (!this.ReportController.CurrentCondition.IsUriageKingakuZeikomi)
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageZeikomiGokei"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageZeikomiGokei"].TextWidth = 0;

			}
			// 仕入金額(税込)
			if (!this.ReportController.CurrentCondition.IsShireKingakuZeikomi)
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShireZeikomiGokei"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShireZeikomiGokei"].TextWidth = 0;

			}
			// 請求先コード
			if (!this.ReportController.CurrentCondition.IsSeikyusakiCode)
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColDisplaySeikyusakiCode"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColDisplaySeikyusakiCode"].TextWidth = 0;

			}
			// 請求先名
			if (!this.ReportController.CurrentCondition.IsSeikyusakiMei)
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSeikyusakiMei1"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSeikyusakiMei1"].TextWidth = 0;

			}
			// 分類
			if (!this.ReportController.CurrentCondition.IsBunruiCode)
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColBunruiCode"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColBunruiCode"].TextWidth = 0;

			}
			// 伝票区分
			if (!this.ReportController.CurrentCondition.IsDenpyoKubun)
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColDenpyoKubun"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColDenpyoKubun"].TextWidth = 0;

			}
			// 直送先コード
			if (!this.ReportController.CurrentCondition.IsChokusosakiCode)
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColDisplayChokusousakiCode"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColDisplayChokusousakiCode"].TextWidth = 0;

			}
			// 2nd番号
			if (!this.ReportController.CurrentCondition.IsUriageNo2)
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageNo2"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageNo2"].TextWidth = 0;

			}
			// 売上担当者
			if (!this.ReportController.CurrentCondition.IsUriageTantosyaCode)
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageTantousyaCode"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageTantousyaCode"].TextWidth = 0;

			}
			// 売上部門
			if (!this.ReportController.CurrentCondition.IsUriageBumonCode)
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageBumonCode"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageBumonCode"].TextWidth = 0;

			}
			// 売上摘要
			if (!this.ReportController.CurrentCondition.IsUriageTekiyoMei)
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageTekiyomei"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageTekiyomei"].TextWidth = 0;

			}
			// 売上プロジェクト
			if (!this.ReportController.CurrentCondition.IsUriageProCode)
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageProjectCode"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageProjectCode"].TextWidth = 0;

			}
			// 仕入2nd
			if (!this.ReportController.CurrentCondition.IsShireNo2)
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShireNo2"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShireNo2"].TextWidth = 0;

			}
			// 仕入担当者
			if (!this.ReportController.CurrentCondition.IsShireTantosyaCode)
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShireTantousyaCode"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShireTantousyaCode"].TextWidth = 0;

			}
			// 仕入部門
			if (!this.ReportController.CurrentCondition.IsShireBumonCode)
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShireBumonCode"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShireBumonCode"].TextWidth = 0;

			}
			// 仕入摘要
			if (!this.ReportController.CurrentCondition.IsShireTekiyoMei)
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShireTekiyomei"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShireTekiyomei"].TextWidth = 0;

			}
			// 仕入プロジェクト
			if (!this.ReportController.CurrentCondition.IsShireProCode)
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShireProjectCode"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShireProjectCode"].TextWidth = 0;

			}
			// フセン
			if (!this.ReportController.CurrentCondition.IsFusen)
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColFusenText"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColFusenText"].TextWidth = 0;

			}
			// 商品コード
			if (!(this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsSyohinCode))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColDisplaySyohinCode"].TextWidth = 0;
				// From the product code on, each test also requires IsOutputDetail. For example,
				// IsSyohinCode true with IsOutputDetail false still hides the product code.
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColDisplaySyohinCode"].TextWidth = 0;
			}
			// 商品名
			if (!(this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsSyohinMei))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinMei"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinMei"].TextWidth = 0;
			}
			// 商品名2
			if (!(this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsSyohinMei2))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinMei2"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinMei2"].TextWidth = 0;
			}
			// 規格
			if (!(this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsKikakuKataban))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKikaku"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKikaku"].TextWidth = 0;
			}
			// 色
			if (!(this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsColor))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColColor"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColColor"].TextWidth = 0;
			}
			// 寸法
			if (!(this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsSize))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSize"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSize"].TextWidth = 0;
			}
			// 倉庫
			if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off || !(this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsSokoCode))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSokoCode"].TextWidth = 0;
				// The warehouse column has an extra switch: when SysInfo.ZaikoKanri is Off, the
				// column is hidden before the condition flags are even considered.
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSokoCode"].TextWidth = 0;
			}
			// 売上単位区分
			if (!(this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsUriageTaniKubun))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageTaniKubun"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageTaniKubun"].TextWidth = 0;
			}
			// 売上ロットNo
			if (this.ReportController.SysInfo.LotOption == OnOffType.Off || !(this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsUriageLotNo))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageLotNo"].TextWidth = 0;
				// The lot number and lot expiry columns on both sides are hidden whenever
				// SysInfo.LotOption is Off, so the per-column flags matter only with the lot
				// option on.
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageLotNo"].TextWidth = 0;
			}
			// 売上ロット期限
			if (this.ReportController.SysInfo.LotOption == OnOffType.Off || !(this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsUriageLotYukoKigen))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageLotYukoKigen"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageLotYukoKigen"].TextWidth = 0;
			}
			// 売上いり数
			if (!(this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsUriageIrisu))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageIrisu"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageIrisu"].TextWidth = 0;
			}
			// 売上ハコスー
			if (!(this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsUriageHakosu))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageHakosu"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageHakosu"].TextWidth = 0;
			}
			// 売上数量
			if (!(this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsUriageSuryo))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageSuryo"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageSuryo"].TextWidth = 0;
			}
			// 売上単位
			if (!(this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsUriageTani))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageTani"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageTani"].TextWidth = 0;
			}
			// 売上「単位区分１」数量単位
			if (!(this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsUriageTaniKubun1SuryoTani))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageTaniKubun1Suryo"].TextWidth = 0;
				// One flag controls both unit-class-1 columns, the quantity and the unit, so they
				// always appear or disappear together.
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageTaniKubun1Suryo"].TextWidth = 0;
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageTaniKubun1Tani"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageTaniKubun1Tani"].TextWidth = 0;
			}
			// 売上単価
			if (!(this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsUriageTanka))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageTanka"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageTanka"].TextWidth = 0;
			}
			// 売上金額
			if (!(this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsUriageKingaku))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageKingaku"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageKingaku"].TextWidth = 0;
			}
			// 原単価
			if (!(this.ReportController.SysInfo.IsArariekiUser && this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsGenTanka))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColGenTanka"].TextWidth = 0;
				// The cost-related columns need three conditions together: IsArariekiUser in
				// SysInfo, IsOutputDetail, and the column's own flag. If any one is false, the
				// column is hidden.
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColGenTanka"].TextWidth = 0;
			}
			// 原価(粗利益ユーザ以外は表示しない)
			if (!(this.ReportController.SysInfo.IsArariekiUser && this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsGenka))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColGenka"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColGenka"].TextWidth = 0;
			}
			// 粗利益(粗利益ユーザ以外は表示しない)
			if (!(this.ReportController.SysInfo.IsArariekiUser && this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsArarieki))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColArarieki"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColArarieki"].TextWidth = 0;
			}
			// 利益率(粗利益ユーザ以外は表示しない)
			if (!(this.ReportController.SysInfo.IsArariekiUser && this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsRiekiritsu))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColRiekiritsu"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColRiekiritsu"].TextWidth = 0;
			}
			// 売単価
			if (!(this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsBaiTanka))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColBaiTanka"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColBaiTanka"].TextWidth = 0;
			}
			// 売価金額
			if (!(this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsBaikaKingaku))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColBaikaKingaku"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColBaikaKingaku"].TextWidth = 0;
			}
			// 仕入単位区分
			if (!(this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsShireTaniKubun))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShireTaniKubun"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShireTaniKubun"].TextWidth = 0;
			}
			// 仕入ロットNo
			if (this.ReportController.SysInfo.LotOption == OnOffType.Off || !(this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsShireLotNo))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShireLotNo"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShireLotNo"].TextWidth = 0;
			}
			// 仕入ロット期限
			if (this.ReportController.SysInfo.LotOption == OnOffType.Off || !(this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsShireLotYukoKigen))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShireLotYukoKigen"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShireLotYukoKigen"].TextWidth = 0;
			}
			// 仕入いり数
			if (!(this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsShireIrisu))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShireIrisu"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShireIrisu"].TextWidth = 0;
			}
			// 仕入ハコスー
			if (!(this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsShireHakosu))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShireHakosu"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShireHakosu"].TextWidth = 0;
			}
			// 仕入数量
			if (!(this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsShireSuryo))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShireSuryo"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShireSuryo"].TextWidth = 0;
			}
			// 仕入単位
			if (!(this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsShireTani))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShireTani"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShireTani"].TextWidth = 0;
			}
			// 仕入「単位区分１」数量単位
			if (!(this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsShireTaniKubun1SuryoTani))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShireTaniKubun1Suryo"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShireTaniKubun1Suryo"].TextWidth = 0;
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShireTaniKubun1Tani"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShireTaniKubun1Tani"].TextWidth = 0;
			}
			// 仕入単価
			if (!(this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsShireTanka))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColDojiShireTanka"].TextWidth = 0;
				// The hiding uses the column name ColDojiShireTanka, not the ShireTankaCell cell
				// name.
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColDojiShireTanka"].TextWidth = 0;
			}
			// 仕入金額
			if (!(this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsShireKingaku))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShireKingaku"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShireKingaku"].TextWidth = 0;
			}
			// 商品項目１
			if (!(this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsSyohinKomoku1))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinKomoku1"].TextWidth = 0;
				// The user-defined item columns follow the same detail-plus-flag rule as the other
				// detail columns.
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinKomoku1"].TextWidth = 0;
			}
			// 商品項目２
			if (!(this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsSyohinKomoku2))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinKomoku2"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinKomoku2"].TextWidth = 0;
			}
			// 商品項目３
			if (!(this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsSyohinKomoku3))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinKomoku3"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinKomoku3"].TextWidth = 0;
			}
			// 売上項目１
			if (!(this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsUriageKomoku1))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageKomoku1"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageKomoku1"].TextWidth = 0;
			}
			// 売上項目２
			if (!(this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsUriageKomoku2))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageKomoku2"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageKomoku2"].TextWidth = 0;
			}
			// 売上項目３
			if (!(this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsUriageKomoku3))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageKomoku3"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageKomoku3"].TextWidth = 0;
			}
			// 仕入れ項目１
			if (!(this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsShireKomoku1))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShireKomoku1"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShireKomoku1"].TextWidth = 0;
			}
			// 仕入れ項目２
			if (!(this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsShireKomoku2))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShireKomoku2"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShireKomoku2"].TextWidth = 0;
			}
			// 仕入れ項目３
			if (!(this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsShireKomoku3))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShireKomoku3"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShireKomoku3"].TextWidth = 0;
			}
			// 売上備考
			if (!(this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsUriageBiko))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageBiko"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageBiko"].TextWidth = 0;
			}
			// 仕入備考
			if (!(this.ReportController.CurrentCondition.IsOutputDetail && this.ReportController.CurrentCondition.IsShireBiko))
			{
				// 非表示
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShireBiko"].TextWidth = 0;
				// This is the last hiding step. Any column not zeroed in this method keeps the
				// width it had, or the stored width set by the first loop.
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShireBiko"].TextWidth = 0;
			}
		}

		/// <summary>
		/// 列幅を保存用プロパティに格納します。
		/// </summary>
		protected override void PutColWidths()
		{
			// Copies the current header widths back into KomokuColumnList for saving. A zero width
			// is skipped, so a column hidden by SetColWidths keeps its last visible width. For
			// example, a column saved at 80 that is hidden stays 80 in the list and returns at 80
			// once SetColWidths shows it again. Names missing from the header collection are
			// skipped.
			foreach (var item in this.ReportController.KomokuColumnList)
			{
				if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null && this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth != 0)
				{
					item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth;
				}
			}
		}

		#endregion


		#region 出力

		/// <summary>
		/// Records IsOutputDetail before the base runs the output settings, which can change the
		/// condition, and reads it again afterwards.
		/// </summary>
		protected override void OnOutputSettings()
		{
			bool beforeOutputDetail = this.ReportController.CurrentCondition.IsOutputDetail;

			// After this call, CurrentCondition may hold a different detail setting than the rows
			// currently shown.
			base.OnOutputSettings();

			bool afterOutputDetail = this.ReportController.CurrentCondition.IsOutputDetail;

			// When the grid shows no rows there is nothing to reshape, and ReportResult is left as
			// it is.
			if (this.PelrinixInquiryTable.ViewMain.DataRowCount <= 0)
			{
				return;
			}

			// Only a change of the detail flag reshapes the rows. ReportResult is cleared and
			// refilled by CreateDisplayData from AllResult, which is left unchanged.
			// UpdateViewData then resets the row count, the status count and the scroll position.
			// Changes to other settings leave the rows untouched.
			if (beforeOutputDetail != afterOutputDetail)
			{
				this.ViewDocument.ReportResult.Clear();
				this.ViewDocument.ReportResult.AddRange(this.ReportController.CreateDisplayData(this.ViewDocument.AllResult));

				this.UpdateViewData();
			}

		}

		/// <summary>
		/// 指定行のコピー用文字列の作成を行います
		/// </summary>
		/// <param name="rowIndex">行番号</param>
		/// <param name="targetCellNames">対象セル名称</param>
		/// <returns>コピー用文字列のリスト</returns>
		protected override List<string> GetRowCopyData(Int32 rowIndex, List<string> targetCellNames)

		{
			// The base supplies one string per entry of targetCellNames, in the same order. This
			// override replaces the non-blank entries for dates and numbers with values taken from
			// the row's BEZ4A00 record: dates in the yyyy/MM/dd pattern and numbers through
			// ClTool.GetCopyValueString with a digit count, instead of the display formatting.
			List<string> datas = base.GetRowCopyData(rowIndex, targetCellNames);
			BEZ4A00 work = new BEZ4A00();
			// rowIndex indexes ReportResult directly, so grid rows and ReportResult entries must
			// match one to one. UpdateViewData keeps them in step by setting DataRowCount from
			// ReportResult.Count.
			work = this.ViewDocument.ReportResult[rowIndex];

			// cnt walks datas in step with targetCellNames, so datas must have at least as many
			// entries as there are target cells.
			Int32 cnt = 0;
			foreach (String cellName in targetCellNames)
			{
				// Only entries the base left non-blank are rewritten. A cell that the data
				// callback leaves blank, such as a header item on a later detail row or a lot date
				// of zero, therefore stays blank in the copy.
				if (!string.IsNullOrEmpty(datas[cnt].Trim()))
				{
					switch (cellName)
					{
						case "UriagebiCell":	//売上日
							// Copied dates always use the yyyy/MM/dd pattern, not the calendar
							// style from SysInfo.Nengo that the grid uses.
							datas[cnt] = work.Uriagebi.ToString("yyyy/MM/dd");
							break;
						case "ShirebiCell":		//仕入日
							datas[cnt] = work.Shirebi.ToString("yyyy/MM/dd");
							break;
						case "UriageZeikomiGokeiCell":		//売上金額(税込)

							// Amounts are copied with Digit.Zero, that is, no decimals. Quantities
							// and unit prices use the record's own Keta fields, and the
							// user-defined items use the decimal digits from SysInfo.
							datas[cnt] = ClTool.GetCopyValueString(work.UriageKingakuZeikomi, Digit.Zero);
							break;
						case "ShireZeikomiGokeiCell":		//仕入金額(税込)
							datas[cnt] = ClTool.GetCopyValueString(work.ShireKingakuZeikomi, Digit.Zero);
							break;
						case "UriageLotYukoKigenCell":		//売上ロット期限
							datas[cnt] = work.UriageLotLimit.ToString("yyyy/MM/dd");
							break;
						case "UriageIrisuCell":		//売上入数
							datas[cnt] = ClTool.GetCopyValueString(work.UriageIrisu, work.UriageIrisuKeta);
							break;
						case "UriageHakosuCell":		//売上箱数
							datas[cnt] = ClTool.GetCopyValueString(work.UriageHakosu, work.UriageHakosuKeta);
							break;
						case "UriageSuryoCell":		//売上数量
							// Mirrors the display rule for product, Kosu and set rows only. Any
							// other master kind breaks out here and keeps the base string
							// unchanged.
							if (work.UriageMasterKubun != MasterType.Shohin
								&& work.UriageMasterKubun != MasterType.Kosu
								&& work.UriageMasterKubun != MasterType.Set)
							{
								break;
							}
							datas[cnt] = ClTool.GetCopyValueString(work.UriageSuryo, work.UriageSuryoKeta);
							break;
						case "UriageTaniKubun1SuryoCell":		//売上
							// Unit-class-1 quantities are rewritten only for product and set rows.
							// Kosu is excluded here, just as the data callback returns early for
							// Kosu in that column.
							if (work.UriageMasterKubun != MasterType.Shohin
								&& work.UriageMasterKubun != MasterType.Set)
							{
								break;
							}
							datas[cnt] = ClTool.GetCopyValueString(work.UriageTaniKubun1Suryo, work.UriageTaniKubun1SuryoKeta);
							break;
						case "UriageTankaCell":		//売上単価
							datas[cnt] = ClTool.GetCopyValueString(work.UriageTanka, work.UriageTankaKeta);
							break;
						case "UriageKingakuCell":		//売上金額
							datas[cnt] = ClTool.GetCopyValueString(work.UriageKingaku, Digit.Zero);
							break;

						case "GenTankaCell":		//原単価
							// Unit cost and sale unit price are copied with UriageTankaKeta, the
							// sales unit-price digits, just as the grid formats them.
							datas[cnt] = ClTool.GetCopyValueString(work.GenTanka, work.UriageTankaKeta);
							break;

						case "GenkaCell":		//原価
							datas[cnt] = ClTool.GetCopyValueString(work.Genka, Digit.Zero);
							break;

						case "ArariekiCell":		//粗利益
							datas[cnt] = ClTool.GetCopyValueString(work.Ararieki, Digit.Zero);
							break;

						case "RiekiritsuCell":		//利益率
							// The profit rate is copied with one decimal (Digit.One), matching the
							// display format.
							datas[cnt] = ClTool.GetCopyValueString(work.RiekiRitsu, Digit.One);
							break;
						case "BaiTankaCell":		//売単価
							datas[cnt] = ClTool.GetCopyValueString(work.BaiTanka, work.UriageTankaKeta);
							break;

						case "BaikaKingakuCell":		//売価金額
							datas[cnt] = ClTool.GetCopyValueString(work.BaikaKingaku, Digit.Zero);
							break;
						case "ShireLotYukoKigenCell":		//仕入ロット期限
							datas[cnt] = work.ShireLotLimit.ToString("yyyy/MM/dd");
							break;
						case "ShireIrisuCell":		//仕入入数
							datas[cnt] = ClTool.GetCopyValueString(work.ShireIrisu, work.ShireIrisuKeta);
							break;
						case "ShireHakosuCell":		//仕入箱数
							datas[cnt] = ClTool.GetCopyValueString(work.ShireHakosu, work.ShireHakosuKeta);
							break;
						case "ShireSuryoCell":		//仕入数量
							if (work.ShireMasterKubun != MasterType.Shohin
								&& work.ShireMasterKubun != MasterType.Kosu
								&& work.ShireMasterKubun != MasterType.Set)
							{
								break;
							}
							datas[cnt] = ClTool.GetCopyValueString(work.ShireSuryo, work.ShireSuryoKeta);
							break;
						case "ShireTaniKubun1SuryoCell":		//仕入
							if (work.ShireMasterKubun != MasterType.Shohin
								&& work.ShireMasterKubun != MasterType.Set)
							{
								break;
							}
							datas[cnt] = ClTool.GetCopyValueString(work.ShireTaniKubun1Suryo, work.ShireTaniKubun1SuryoKeta);
							break;
						case "ShireTankaCell":		//仕入単価
							datas[cnt] = ClTool.GetCopyValueString(work.ShireTanka, work.ShireTankaKeta);
							break;
						case "ShireKingakuCell":		//仕入金額
							datas[cnt] = ClTool.GetCopyValueString(work.ShireKingaku, Digit.Zero);
							break;

						case "SyohinKomoku1Cell":
							// The user-defined item digits are read from ReportController.SysInfo
							// here. The data callback reads them through CurrentCondition.SysInfo.
							datas[cnt] = ClTool.GetCopyValueString(work.SyohinKomoku1, this.ReportController.SysInfo.SyohinKomoku1SyosuKeta);
							break;
						case "SyohinKomoku2Cell":
							datas[cnt] = ClTool.GetCopyValueString(work.SyohinKomoku2, this.ReportController.SysInfo.SyohinKomoku2SyosuKeta);
							break;
						case "SyohinKomoku3Cell":
							datas[cnt] = ClTool.GetCopyValueString(work.SyohinKomoku3, this.ReportController.SysInfo.SyohinKomoku3SyosuKeta);
							break;
						case "UriageKomoku1Cell":
							datas[cnt] = ClTool.GetCopyValueString(work.UriageKomoku1, this.ReportController.SysInfo.UriageKomoku1SyosuKeta);
							break;
						case "UriageKomoku2Cell":
							datas[cnt] = ClTool.GetCopyValueString(work.UriageKomoku2, this.ReportController.SysInfo.UriageKomoku2SyosuKeta);
							break;
						case "UriageKomoku3Cell":
							datas[cnt] = ClTool.GetCopyValueString(work.UriageKomoku3, this.ReportController.SysInfo.UriageKomoku3SyosuKeta);
							break;
						case "ShireKomoku1Cell":
							datas[cnt] = ClTool.GetCopyValueString(work.ShireKomoku1, this.ReportController.SysInfo.ShireKomoku1SyosuKeta);
							break;
						case "ShireKomoku2Cell":
							datas[cnt] = ClTool.GetCopyValueString(work.ShireKomoku2, this.ReportController.SysInfo.ShireKomoku2SyosuKeta);
							break;
						case "ShireKomoku3Cell":
							datas[cnt] = ClTool.GetCopyValueString(work.ShireKomoku3, this.ReportController.SysInfo.ShireKomoku3SyosuKeta);
							break;
						// Cells not listed above, such as codes, names and text, keep the string
						// the base produced.
						default:
							break;


					}
				}
				else
				{
					// Blank entries are trimmed, so a cell of spaces becomes an empty string in
					// the copy.
					datas[cnt] = datas[cnt].Trim();
				}

				cnt++;

			}



			// The list keeps the order of targetCellNames, with one entry per target cell.
			return datas;

		}

		/// <summary>
		/// 指定行の伝票を開きます。
		/// </summary>
		/// <param name="row">行番号</param>
		protected override void ExecuteZoom(Int32 row)
		{
			// The base runs first. The slip is then opened from the row's ReportResult record, so
			// row must be a valid ReportResult index.
			base.ExecuteZoom(row);
			// DojiId identifies the slip, and SyoriKubun decides which entry screen LaunchClient
			// opens.
			this.LaunchClient(this.ViewDocument.ReportResult[row].DojiId, this.ViewDocument.ReportResult[row].SyoriKubun);
		}

		/// <summary>
		/// 処理区分に応じた入力画面を起動します。
		/// </summary>
		/// <param name="selectedId">伝票ID</param>
		/// <param name="syoriKubun">処理区分</param>
		private void LaunchClient(Int32 selectedId, DojiHeaderSyoriType syoriKubun)
		{
			// Picks the entry screen by processing kind: Shiuri opens Z4100 and Uriage opens
			// Z4200, each given the slip ID and true. Any other kind opens nothing.
			if (syoriKubun == DojiHeaderSyoriType.Shiuri)
			{
				this.ReportController.CallLaunchClient("Z4100", selectedId, true);
			}
			else if (syoriKubun == DojiHeaderSyoriType.Uriage)
			{
				this.ReportController.CallLaunchClient("Z4200", selectedId, true);
			}
		}


		#endregion

		#region メッセージ表示

		/// <summary>
		/// 表示が完了した時の処理
		/// </summary>
		/// <param name="cancel">キャンセルされているか</param>
		/// <param name="viewDocument">表示文書</param>
		protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
		{
			// A completion for a document other than the current one is ignored, so a run that
			// finishes late cannot overwrite the display of a newer one.
			if (viewDocument != this.ViewDocument)
			{
				return;
			}

			// The check above makes document the same object as this.ViewDocument, whose getter
			// has already cast it successfully, so document is not null below.
			var document = viewDocument as ViewDocument;

			// The progress bar is hidden and the status text is set for both canceled and
			// completed runs, before either case returns.
			this.ProgressBarVisible = false;
			this.StatusMessage.Text = this.ViewDocument.Canceled ? DialogMessages.Canceled : DialogMessages.Appreciate;

			// A canceled run stops here and leaves the grid and the count as they were.
			if (document.Canceled)
			{
				return;
			}

			// An empty result clears the count and shows an information message. Focus then
			// returns to the sales date range so the user can change the condition. The grid is
			// not updated in this case.
			if (document.ReportResult.Count == 0)
			{
				// 明細件数設定
				this.RecordCount.Text = string.Empty;

				// メッセージ出力
				TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
				this.RangeDateUriagebi.Focus();
				return;
			}

			// The grid becomes reachable by Tab only once results exist. UpdateViewData loads the
			// row count before focus moves to the grid.
			this.PelrinixInquiryTable.ViewMain.TabStop = true;
			this.UpdateViewData();
			this.PelrinixInquiryTable.ViewMain.Focus();
		}

		#endregion

		#region コールバック

		/// <summary>
		///  ビューメインのデータを要求するコールバック要求します
		/// </summary>
		/// <param name="sender">呼び出しメッセージ</param>
		/// <param name="args">コールバックイベントパラメータ</param>
		protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
		{
			// Called by the virtual grid for each cell it needs. The handler takes the record at
			// args.RowIndex in ReportResult and sets args.NewValue according to args.Name.
			// Returning without assigning NewValue gives the cell no value from this handler. This
			// is how zero values, header items on later detail rows, and items that do not apply
			// to a master kind are left blank.
			BEZ4A00 record = this.ViewDocument.ReportResult[args.RowIndex];

			// The cases are matched in order on the cell name, so each body cell name used in
			// InitializeView needs its own branch here, or it gets no value.
			if (args.Name == "UriageShireKubunCell")
			{
				// The kind is shown as its Int32 code, not as a name.
				args.NewValue = (Int32)record.UriageShireKubun;
			}
			else if (args.Name == "UriagebiCell")
			{
				// A zero date means there is no sales date, so the cell stays blank before the
				// header test is even made.
				if (record.Uriagebi == 0 )
				{
					return;
				}
				if (Z4A00Tools.IsShowUriageHeaderKomoku(record, this.ReportController.CurrentCondition))
				{
					// The stored date is passed as Western calendar (Gengo.Seireki) and rendered
					// in the style from SysInfo.Nengo, the same style the date range controls use.
					args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, Gengo.Seireki, record.Uriagebi);

				}
			}
			else if (args.Name == "ShirebiCell")
			{
				if (record.Shirebi == 0 )
				{
					return;
				}
				if (Z4A00Tools.IsShowShireHeaderKomoku(record, this.ReportController.CurrentCondition))
				{
					args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, Gengo.Seireki, record.Shirebi);
				}
			}
			else if (args.Name == "SyoriMeiCell")
			{
				// Shown only on a slip's first detail row: Shiuri shows 仕入・売上 and Uriage shows
				// 売上・仕入, putting the leading side first. Other kinds stay blank.
				if (record.IsFirstMeisai)
				{
					if (record.SyoriKubun == DojiHeaderSyoriType.Shiuri)
					{
						args.NewValue = "仕入・売上";
					}
					else if (record.SyoriKubun == DojiHeaderSyoriType.Uriage)
					{
						args.NewValue = "売上・仕入";
					}
				}
			}
			else if (args.Name == "DenpyoNoCell")
			{
				// The slip number appears only on the first detail row, and only when it is
				// non-zero.
				if (record.IsFirstMeisai && record.DenpyoNo != 0)
				{
					args.NewValue = record.DenpyoNo;
				}
			}
			else if (args.Name == "UriageMaisuCell")
			{
				// The slip counts appear only on the first detail row, with no zero test, so a
				// count of 0 is still shown there.
				if (record.IsFirstMeisai)
				{
					args.NewValue = record.UriageMaisu;
				}
			}
			else if (args.Name == "ShireMaisuCell")
			{
				if (record.IsFirstMeisai)
				{
					args.NewValue = record.ShireMaisu;
				}
			}
			else if (args.Name == "UriageNoCell")
			{
				// A zero sales slip number leaves the cell blank. Otherwise it is shown only when
				// IsShowUriageHeaderKomoku allows it for this record and condition.
				if (record.UriageNo == 0)
				{
					return;
				}
				if (Z4A00Tools.IsShowUriageHeaderKomoku(record, this.ReportController.CurrentCondition))
				{
					args.NewValue = record.UriageNo;
				}
			}
			else if (args.Name == "ShireNoCell")
			{
				if (record.ShireNo == 0)
				{
					return;
				}
				if (Z4A00Tools.IsShowShireHeaderKomoku(record, this.ReportController.CurrentCondition))
				{
					args.NewValue = record.ShireNo;
				}
			}
			else if (args.Name == "DisplayTokuisakiCodeCell")
			{
				// Sales-side header items show only when IsShowUriageHeaderKomoku is true for the
				// record and the current condition. No zero or empty test is made for these codes
				// and names.
				if (Z4A00Tools.IsShowUriageHeaderKomoku(record, this.ReportController.CurrentCondition))
				{

					args.NewValue = record.TokuisakiCode;
				}
			}
			else if (args.Name == "TokuisakiMei1Cell")
			{
				if (Z4A00Tools.IsShowUriageHeaderKomoku(record, this.ReportController.CurrentCondition))
				{

					args.NewValue = record.TokuisakiMei;
				}
			}
			else if (args.Name == "DisplayShiresakiCodeCell")
			{
				// Supplier items follow the same pattern with IsShowShireHeaderKomoku.
				if (Z4A00Tools.IsShowShireHeaderKomoku(record, this.ReportController.CurrentCondition))
				{

					args.NewValue = record.ShiresakiCode;
				}
			}
			else if (args.Name == "ShiresakiMei1Cell")
			{
				if (Z4A00Tools.IsShowShireHeaderKomoku(record, this.ReportController.CurrentCondition))
				{

					args.NewValue = record.ShiresakiMei;
				}
			}
			else if (args.Name == "UriageZeikomiGokeiCell")
			{
				if (record.IsFirstMeisai)
				{
					// Amounts use Digit.Zero and the ZeikomiKingaku edit type. The two trailing
					// flags are false here, while the quantity cells below pass true for the first
					// flag.
					args.NewValue = ClTool.GetDisplayString(record.UriageKingakuZeikomi
																, Digit.Zero
																, NumericEditType.ZeikomiKingaku
																, false
																, false);
				}
			}
			else if (args.Name == "ShireZeikomiGokeiCell")
			{
				if (record.IsFirstMeisai)
				{
					args.NewValue = ClTool.GetDisplayString(record.ShireKingakuZeikomi
																, Digit.Zero
																, NumericEditType.ZeikomiKingaku
																, false
																, false);
				}
			}
			else if (args.Name == "DisplaySeikyusakiCodeCell")
			{
				// The billing, classification, slip kind, direct-delivery, second-number, staff,
				// department, summary and project cells all repeat the sales header test.
				if (Z4A00Tools.IsShowUriageHeaderKomoku(record, this.ReportController.CurrentCondition))
				{

					args.NewValue = record.SeikyusakiCode;
				}
			}
			else if (args.Name == "SeikyusakiMei1Cell")
			{
				if (Z4A00Tools.IsShowUriageHeaderKomoku(record, this.ReportController.CurrentCondition))
				{

					args.NewValue = record.SeikyusakiMei;
				}
			}
			else if (args.Name == "BunruiCodeCell")
			{
				if (Z4A00Tools.IsShowUriageHeaderKomoku(record, this.ReportController.CurrentCondition))
				{

					args.NewValue = record.BunruiCode;
				}
			}
			else if (args.Name == "DenpyoKubunCell")
			{
				if (Z4A00Tools.IsShowUriageHeaderKomoku(record, this.ReportController.CurrentCondition))
				{

					args.NewValue = record.DenpyoKubun;
				}
			}
			else if (args.Name == "DisplayChokusousakiCodeCell")
			{
				if (Z4A00Tools.IsShowUriageHeaderKomoku(record, this.ReportController.CurrentCondition))
				{

					args.NewValue = record.ChokusosakiCode;
				}
			}
			else if (args.Name == "UriageNo2Cell")
			{
				if (Z4A00Tools.IsShowUriageHeaderKomoku(record, this.ReportController.CurrentCondition))
				{

					args.NewValue = record.UriageNo2;
				}
			}
			else if (args.Name == "UriageTantousyaCodeCell")
			{
				if (Z4A00Tools.IsShowUriageHeaderKomoku(record, this.ReportController.CurrentCondition))
				{

					args.NewValue = record.UriageTantosyaCode;
				}
			}
			else if (args.Name == "UriageBumonCodeCell")
			{
				if (Z4A00Tools.IsShowUriageHeaderKomoku(record, this.ReportController.CurrentCondition))
				{

					args.NewValue = record.UriageBumonCode;
				}
			}
			else if (args.Name == "UriageTekiyomeiCell")
			{
				if (Z4A00Tools.IsShowUriageHeaderKomoku(record, this.ReportController.CurrentCondition))
				{

					args.NewValue = record.UriageTekiyoMei;
				}
			}
			else if (args.Name == "UriageProjectCodeCell")
			{
				if (Z4A00Tools.IsShowUriageHeaderKomoku(record, this.ReportController.CurrentCondition))
				{

					args.NewValue = record.UriageProCode;
				}
			}
			else if (args.Name == "ShireNo2Cell")
			{
				// The purchase header items from here on use IsShowShireHeaderKomoku in the same
				// way.
				if (Z4A00Tools.IsShowShireHeaderKomoku(record, this.ReportController.CurrentCondition))
				{
					args.NewValue = record.ShireNo2;
				}
			}
			else if (args.Name == "ShireTantousyaCodeCell")
			{
				if (Z4A00Tools.IsShowShireHeaderKomoku(record, this.ReportController.CurrentCondition))
				{
					args.NewValue = record.ShireTantosyaCode;
				}
			}
			else if (args.Name == "ShireBumonCodeCell")
			{
				if (Z4A00Tools.IsShowShireHeaderKomoku(record, this.ReportController.CurrentCondition))
				{
					args.NewValue = record.ShireBumonCode;
				}
			}
			else if (args.Name == "ShireTekiyomeiCell")
			{
				if (Z4A00Tools.IsShowShireHeaderKomoku(record, this.ReportController.CurrentCondition))
				{
					args.NewValue = record.ShireTekiyoMei;
				}
			}
			else if (args.Name == "ShireProjectCodeCell")
			{
				if (Z4A00Tools.IsShowShireHeaderKomoku(record, this.ReportController.CurrentCondition))
				{
					args.NewValue = record.ShireProCode;
				}
			}
			else if (args.Name == "FusenTextCell")
			{
				// The sticky note is per slip and appears only on the first detail row.
				if (record.IsFirstMeisai)
				{
					args.NewValue = record.Fusen;
				}
			}
			else if (args.Name == "DisplaySyohinCodeCell")
			{
				// The product code, both names and the remarks are set for every row, with no
				// master or side test. Whether they appear is decided only by the column widths.
				args.NewValue = record.SyohinCode;
			}
			else if (args.Name == "SyohinMeiCell")
			{
				args.NewValue = record.SyohinMei;
			}
			else if (args.Name == "SyohinMei2Cell")
			{
				args.NewValue = record.SyohinMei2;
			}
			else if (args.Name == "KikakuCell")
			{
				// Uses the combined MasterKubun. Classification, classification total and Kosu
				// rows stay blank, and a set row stays blank when Suryo is 0. For example, a set
				// row with Suryo 3 shows its specification. Other kinds fall through to the
				// assignment.
				switch (record.MasterKubun)
				{
					case MasterType.Bunrui:
					case MasterType.BunruiKei:
					case MasterType.Kosu:
						return;
					case MasterType.Set:
						if (record.Suryo == 0)
						{
							return;
						}
						break;
				}
				args.NewValue = record.KikakuKataban;
			}
			else if (args.Name == "ColorCell")
			{
				switch (record.MasterKubun)
				{
					case MasterType.Bunrui:
					case MasterType.BunruiKei:
					case MasterType.Kosu:
						return;
					case MasterType.Set:
						if (record.Suryo == 0)
						{
							return;
						}
						break;
				}

				args.NewValue = record.Color;
			}
			else if (args.Name == "SizeCell")
			{
				switch (record.MasterKubun)
				{
					case MasterType.Bunrui:
					case MasterType.BunruiKei:
					case MasterType.Kosu:
						return;
					case MasterType.Set:
						if (record.Suryo == 0)
						{
							return;
						}
						break;
				}

				args.NewValue = record.Size;
			}
			else if (args.Name == "SokoCodeCell")
			{
				// The warehouse code is shown only for product rows (MasterType.Shohin).
				if (record.MasterKubun == MasterType.Shohin)
				{

					args.NewValue = record.SokoCode;
				}
			}
			else if (args.Name == "UriageTaniKubunCell")
			{
				// A purchase-only line leaves the sales unit class blank. For a product row, the
				// class is turned into its name with GetTaniKubunMei and SysInfo.
				if (record.UriageShireKubun == DojiDetailSyoriType.Shire)
				{
					return;
				}
				if (record.UriageMasterKubun == MasterType.Shohin)
				{
					args.NewValue = KomokuEdit.GetTaniKubunMei(record.UriageTaniKubun, this.ReportController.SysInfo);
				}
			}
			else if (args.Name == "UriageLotNoCell")
			{
				// The lot number is shown only when the sales master kind is product, with no
				// empty test.
				if (record.UriageMasterKubun == MasterType.Shohin)
				{
					args.NewValue = record.UriageLotNo;
				}
			}
			else if (args.Name == "UriageLotYukoKigenCell")      // 未登録の場合は、空白を表示とすること
			{
				// The lot expiry uses the same era formatting as the slip dates. A zero value is
				// skipped together with any non-product row.
				if (record.UriageMasterKubun == MasterType.Shohin && record.UriageLotLimit != 0)
				{
					args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, Gengo.Seireki, record.UriageLotLimit);
				}
			}
			else if (args.Name == "UriageIrisuCell")
			{
				// The sales pieces per case are blank for classification, classification total and
				// Kosu rows, and for set rows with a sales quantity of 0.
				switch (record.UriageMasterKubun)
				{
					case MasterType.Bunrui:
					case MasterType.BunruiKei:
					case MasterType.Kosu:
						return;
					case MasterType.Set:
						if (record.UriageSuryo == 0)
						{
							return;
						}
						break;
				}

				// Pieces per case pass true for both trailing flags, unlike the quantity cells,
				// which pass true and false.
				args.NewValue = ClTool.GetDisplayString(record.UriageIrisu
															, record.UriageIrisuKeta
															, NumericEditType.Iris
															, true
															, true
															);
			}
			else if (args.Name == "UriageHakosuCell")
			{
				switch (record.UriageMasterKubun)
				{
					case MasterType.Bunrui:
					case MasterType.BunruiKei:
					case MasterType.Kosu:
						return;
					case MasterType.Set:
						if (record.UriageSuryo == 0)
						{
							return;
						}
						break;
				}

				args.NewValue = ClTool.GetDisplayString(record.UriageHakosu
															, record.UriageHakosuKeta
															, NumericEditType.HakoSuryo
															, true
															, true
															);
			}
			else if (args.Name == "UriageSuryoCell")
			{
				// Sales quantity is blank for classification and classification total rows, and
				// for set rows with a quantity of 0. Kosu is allowed here, unlike in the case
				// counts.
				switch (record.UriageMasterKubun)
				{
					case MasterType.Bunrui:
					case MasterType.BunruiKei:
						return;
					case MasterType.Set:
						if (record.UriageSuryo == 0)
						{
							return;
						}
						break;
				}


				if (record.UriageMasterKubun == MasterType.Shohin
					|| record.UriageMasterKubun == MasterType.Set)
				{
					args.NewValue = ClTool.GetDisplayString(record.UriageSuryo
																, record.UriageSuryoKeta
																, NumericEditType.Suryo
																, true
																, false
																);
				}
				// Kosu rows use the same formatting as product and set rows. A master kind not
				// named in either test gets no value.
				if (record.UriageMasterKubun == MasterType.Kosu)
				{

					args.NewValue = ClTool.GetDisplayString(record.UriageSuryo
																, record.UriageSuryoKeta
																, NumericEditType.Suryo
																, true
																, false
																);
				}
			}
			else if (args.Name == "UriageTaniCell")
			{
				// The sales unit follows the quantity rules. Product and set rows show UriageTani,
				// and Kosu rows show the fixed text ％ﾚｽ only when the quantity is non-zero, so a
				// Kosu row with quantity 0 stays blank.
				switch (record.UriageMasterKubun)
				{
					case MasterType.Bunrui:
					case MasterType.BunruiKei:
						return;
					case MasterType.Set:
						if (record.UriageSuryo == 0)
						{
							return;
						}
						break;
				}


				if (record.UriageMasterKubun == MasterType.Shohin
					|| record.UriageMasterKubun == MasterType.Set)
				{
					args.NewValue = record.UriageTani;
				}

				// This test runs after the product/set test, but the two kinds never overlap, so
				// at most one of them assigns a value.
				if (record.UriageMasterKubun == MasterType.Kosu && record.UriageSuryo != 0)
				{

					args.NewValue = "％ﾚｽ";
				}
			}
			else if (args.Name == "UriageTaniKubun1SuryoCell")
			{
				// The unit-class-1 quantity and unit exclude Kosu, unlike the plain quantity and
				// unit cells above.
				switch (record.UriageMasterKubun)
				{
					case MasterType.Bunrui:
					case MasterType.BunruiKei:
					case MasterType.Kosu:
						return;
					case MasterType.Set:
						if (record.UriageSuryo == 0)
						{
							return;
						}
						break;
				}

				// Formatted with the record's own unit-class-1 digits and the TaniKubunSuryo edit
				// type.
				args.NewValue = ClTool.GetDisplayString(record.UriageTaniKubun1Suryo
															, record.UriageTaniKubun1SuryoKeta
															, NumericEditType.TaniKubunSuryo
															, true
															, false
															);
			}
			else if (args.Name == "UriageTaniKubun1TaniCell")
			{
				switch (record.UriageMasterKubun)
				{
					case MasterType.Bunrui:
					case MasterType.BunruiKei:
					case MasterType.Kosu:
						return;
					case MasterType.Set:
						if (record.UriageSuryo == 0)
						{
							return;
						}
						break;
				}

				args.NewValue = record.UriageTaniKubun1Tani;
			}
			else if (args.Name == "UriageTankaCell")
			{
				// The sales unit price is shown only for product rows and is formatted with the
				// record's unit-price digits.
				if (record.UriageMasterKubun == MasterType.Shohin)
				{

					args.NewValue = ClTool.GetDisplayString(record.UriageTanka
																, record.UriageTankaKeta
																, NumericEditType.Tanka
																, true
																, false
																);
				}
			}
			else if (args.Name == "UriageKingakuCell")
			{
				// A purchase-only line leaves the sales amount blank. Set rows are blank as well,
				// and every other kind, including classification rows, shows the amount without
				// decimals.
				if (record.UriageShireKubun == DojiDetailSyoriType.Shire)
				{
					return;
				}
				if (record.UriageMasterKubun != MasterType.Set)
				{

					args.NewValue = ClTool.GetDisplayString(record.UriageKingaku
																, Digit.Zero
																, NumericEditType.Kingaku
																, false
																, false
																);
				}
			}
			else if (args.Name == "GenTankaCell")
			{
				// The unit cost uses the sales unit-price digits (UriageTankaKeta) and appears
				// only on product rows.
				if (record.UriageMasterKubun == MasterType.Shohin)
				{
					args.NewValue = ClTool.GetDisplayString(record.GenTanka
																, record.UriageTankaKeta
																, NumericEditType.Tanka
																, true
																, false
																);
				}
			}
			else if (args.Name == "GenkaCell")
			{
				// The cost is blank for purchase-only lines and for classification total, Kosu and
				// set rows. Product and classification rows show it.
				if (record.UriageShireKubun == DojiDetailSyoriType.Shire)
				{
					return;
				}
				switch (record.UriageMasterKubun)
				{
					case MasterType.BunruiKei:
					case MasterType.Kosu:
					case MasterType.Set:
						return;
				}

				args.NewValue = ClTool.GetDisplayString(record.Genka
															, Digit.Zero
															, NumericEditType.Kingaku
															, false
															, false
															);
			}
			else if (args.Name == "ArariekiCell")
			{
				// Gross profit uses the same purchase-only test. Only classification total and set
				// rows are excluded, so Kosu rows show a gross profit but no cost.
				if (record.UriageShireKubun == DojiDetailSyoriType.Shire)
				{
					return;
				}
				switch (record.UriageMasterKubun)
				{
					case MasterType.BunruiKei:
					case MasterType.Set:
						return;
				}

				args.NewValue = ClTool.GetDisplayString(record.Ararieki
															, Digit.Zero
															, NumericEditType.Kingaku
															, false
															, false
															);
			}
			else if (args.Name == "RiekiritsuCell")
			{
				// The profit rate is blank when the net sales amount is 0, since there is nothing
				// to divide by. Product rows with Ku.Aka, and classification total, Kosu and set
				// rows, are also blank. No purchase-only test is made here.
				if (record.JunUriageKingaku == 0 )
				{
					return;
				}

				switch (record.UriageMasterKubun)
				{
					case MasterType.Shohin:
						if (record.Ku == Ku.Aka)
						{
							return;
						}
						break;
					case MasterType.BunruiKei:
					case MasterType.Kosu:
					case MasterType.Set:
						return;
				}

				// A positive gross profit on a negative net sales amount is blanked. For example,
				// Ararieki 500 with JunUriageKingaku -1000 shows nothing, instead of a rate.
				if (record.Ararieki > 0 && record.JunUriageKingaku < 0)
				{
					return;
				}

				// The rate is formatted with one decimal (Digit.One), and GetRowCopyData copies it
				// with the same digit count.
				args.NewValue = ClTool.GetDisplayString(record.RiekiRitsu
															, Digit.One
															, NumericEditType.Riritsu
															, false
															, false
															);
			}
			else if (args.Name == "BaiTankaCell")
			{
				if (record.UriageMasterKubun == MasterType.Shohin)
				{

					args.NewValue = ClTool.GetDisplayString(record.BaiTanka
																, record.UriageTankaKeta
																, NumericEditType.Tanka
																, true
																, false
																);
				}
			}
			else if (args.Name == "BaikaKingakuCell")
			{
				// The sale-price amount is blank for purchase-only lines and for Kosu and set
				// rows. Classification and classification total rows show it.
				if (record.UriageShireKubun == DojiDetailSyoriType.Shire)
				{
					return;
				}
				switch (record.UriageMasterKubun)
				{
					case MasterType.Kosu:
					case MasterType.Set:
						return;
				}

				args.NewValue = ClTool.GetDisplayString(record.BaikaKingaku
															, Digit.Zero
															, NumericEditType.Kingaku
															, false
															, false
															);
			}
			else if (args.Name == "ShireTaniKubunCell")
			{
				// The purchase cells mirror the sales rules: a sales-only line leaves the purchase
				// unit class blank, and product rows show its name.
				if (record.UriageShireKubun == DojiDetailSyoriType.Uriage)
				{
					return;
				}
				if (record.ShireMasterKubun == MasterType.Shohin)
				{
					args.NewValue = KomokuEdit.GetTaniKubunMei(record.ShireTaniKubun, this.ReportController.SysInfo);
				}
			}
			else if (args.Name == "ShireLotNoCell")
			{
				if (record.ShireMasterKubun == MasterType.Shohin)
				{
					args.NewValue = record.ShireLotNo;
				}
			}
			else if (args.Name == "ShireLotYukoKigenCell")
			{
				if (record.ShireMasterKubun == MasterType.Shohin && record.ShireLotLimit != 0)
				{
					args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, Gengo.Seireki, record.ShireLotLimit);
				}
			}
			else if (args.Name == "ShireIrisuCell")
			{
				// The purchase case counts follow the sales rules, using ShireMasterKubun and
				// ShireSuryo.
				switch (record.ShireMasterKubun)
				{
					case MasterType.Bunrui:
					case MasterType.BunruiKei:
					case MasterType.Kosu:
						return;
					case MasterType.Set:
						if (record.ShireSuryo == 0)
						{
							return;
						}
						break;
				}

				args.NewValue = ClTool.GetDisplayString(record.ShireIrisu
															, record.ShireIrisuKeta
															, NumericEditType.Iris
															, true
															, true
															);
			}
			else if (args.Name == "ShireHakosuCell")
			{
				switch (record.ShireMasterKubun)
				{
					case MasterType.Bunrui:
					case MasterType.BunruiKei:
					case MasterType.Kosu:
						return;
					case MasterType.Set:
						if (record.ShireSuryo == 0)
						{
							return;
						}
						break;
				}

				args.NewValue = ClTool.GetDisplayString(record.ShireHakosu
															, record.ShireHakosuKeta
															, NumericEditType.HakoSuryo
															, true
															, true
															);
			}
			else if (args.Name == "ShireSuryoCell")
			{
				// Purchase quantity allows Kosu, exactly like the sales quantity.
				switch (record.ShireMasterKubun)
				{
					case MasterType.Bunrui:
					case MasterType.BunruiKei:
						return;
					case MasterType.Set:
						if (record.ShireSuryo == 0)
						{
							return;
						}
						break;
				}


				if (record.ShireMasterKubun == MasterType.Shohin
					|| record.ShireMasterKubun == MasterType.Set)
				{
					args.NewValue = ClTool.GetDisplayString(record.ShireSuryo
																, record.ShireSuryoKeta
																, NumericEditType.Suryo
																, true
																, false
																);
				}
				if (record.ShireMasterKubun == MasterType.Kosu)
				{

					args.NewValue = ClTool.GetDisplayString(record.ShireSuryo
																, record.ShireSuryoKeta
																, NumericEditType.Suryo
																, true
																, false
																);
				}
			}
			else if (args.Name == "ShireTaniCell")
			{
				// The purchase unit follows the same rules as the sales unit, including the fixed
				// Kosu text.
				switch (record.ShireMasterKubun)
				{
					case MasterType.Bunrui:
					case MasterType.BunruiKei:
						return;
					case MasterType.Set:
						if (record.ShireSuryo == 0)
						{
							return;
						}
						break;
				}


				if (record.ShireMasterKubun == MasterType.Shohin
					|| record.ShireMasterKubun == MasterType.Set)
				{
					args.NewValue = record.ShireTani;
				}

				// ％ﾚｽ is shown for a Kosu purchase row only when ShireSuryo is non-zero.
				if (record.ShireMasterKubun == MasterType.Kosu && record.ShireSuryo != 0)
				{

					args.NewValue = "％ﾚｽ";
				}
			}
			else if (args.Name == "ShireTaniKubun1SuryoCell")
			{
				switch (record.ShireMasterKubun)
				{
					case MasterType.Bunrui:
					case MasterType.BunruiKei:
					case MasterType.Kosu:
						return;
					case MasterType.Set:
						if (record.ShireSuryo == 0)
						{
							return;
						}
						break;
				}

				args.NewValue = ClTool.GetDisplayString(record.ShireTaniKubun1Suryo
															, record.ShireTaniKubun1SuryoKeta
															, NumericEditType.TaniKubunSuryo
															, true
															, false
															);
			}
			else if (args.Name == "ShireTaniKubun1TaniCell")
			{
				switch (record.ShireMasterKubun)
				{
					case MasterType.Bunrui:
					case MasterType.BunruiKei:
					case MasterType.Kosu:
						return;
					case MasterType.Set:
						if (record.ShireSuryo == 0)
						{
							return;
						}
						break;
				}

				args.NewValue = record.ShireTaniKubun1Tani;
			}
			else if (args.Name == "ShireTankaCell")
			{
				if (record.ShireMasterKubun == MasterType.Shohin)
				{

					args.NewValue = ClTool.GetDisplayString(record.ShireTanka
																, record.ShireTankaKeta
																, NumericEditType.Tanka
																, true
																, false
																);
				}
			}
			else if (args.Name == "ShireKingakuCell")
			{
				// A sales-only line leaves the purchase amount blank. Set rows are blank as well,
				// and other kinds show the amount without decimals.
				if (record.UriageShireKubun == DojiDetailSyoriType.Uriage)
				{
					return;
				}
				if (record.ShireMasterKubun != MasterType.Set)
				{

					args.NewValue = ClTool.GetDisplayString(record.ShireKingaku
																, Digit.Zero
																, NumericEditType.Kingaku
																, false
																, false
																);
				}
			}
			else if (args.Name == "SyohinKomoku1Cell")
			{
				// The product items are shown only when the combined MasterKubun is product. Their
				// decimal digits are read through CurrentCondition.SysInfo.
				if (record.MasterKubun == MasterType.Shohin)
				{
					args.NewValue = ClTool.GetDisplayString(record.SyohinKomoku1
																, this.ReportController.CurrentCondition.SysInfo.SyohinKomoku1SyosuKeta
																, NumericEditType.KomokuSuryo
																, false
																, false
																);
				}
			}
			else if (args.Name == "SyohinKomoku2Cell")
			{
				if (record.MasterKubun == MasterType.Shohin)
				{
					args.NewValue = ClTool.GetDisplayString(record.SyohinKomoku2
																, this.ReportController.CurrentCondition.SysInfo.SyohinKomoku2SyosuKeta
																, NumericEditType.KomokuSuryo
																, false
																, false
																);
				}
			}
			else if (args.Name == "SyohinKomoku3Cell")
			{
				if (record.MasterKubun == MasterType.Shohin)
				{
					args.NewValue = ClTool.GetDisplayString(record.SyohinKomoku3
																, this.ReportController.CurrentCondition.SysInfo.SyohinKomoku3SyosuKeta
																, NumericEditType.KomokuSuryo
																, false
																, false
																);
				}
			}
			else if (args.Name == "UriageKomoku1Cell")
			{
				// The sales items are blank on purchase-only lines and appear only when the sales
				// master kind is product.
				if (record.UriageShireKubun == DojiDetailSyoriType.Shire)
				{
					return;
				}
				if (record.UriageMasterKubun == MasterType.Shohin)
				{
					args.NewValue = ClTool.GetDisplayString(record.UriageKomoku1
																, this.ReportController.CurrentCondition.SysInfo.UriageKomoku1SyosuKeta
																, NumericEditType.KomokuSuryo
																, false
																, false
																);
				}
			}
			else if (args.Name == "UriageKomoku2Cell")
			{
				if (record.UriageShireKubun == DojiDetailSyoriType.Shire)
				{
					return;
				}
				if (record.UriageMasterKubun == MasterType.Shohin)
				{
					args.NewValue = ClTool.GetDisplayString(record.UriageKomoku2
																, this.ReportController.CurrentCondition.SysInfo.UriageKomoku2SyosuKeta
																, NumericEditType.KomokuSuryo
																, false
																, false
																);
				}
			}
			else if (args.Name == "UriageKomoku3Cell")
			{
				if (record.UriageShireKubun == DojiDetailSyoriType.Shire)
				{
					return;
				}
				if (record.UriageMasterKubun == MasterType.Shohin)
				{
					args.NewValue = ClTool.GetDisplayString(record.UriageKomoku3
																, this.ReportController.CurrentCondition.SysInfo.UriageKomoku3SyosuKeta
																, NumericEditType.KomokuSuryo
																, false
																, false
																);
				}
			}
			else if (args.Name == "ShireKomoku1Cell")
			{
				// The purchase items are blank on sales-only lines and appear only when the
				// purchase master kind is product.
				if (record.UriageShireKubun == DojiDetailSyoriType.Uriage)
				{
					return;
				}
				if (record.ShireMasterKubun == MasterType.Shohin)
				{
					args.NewValue = ClTool.GetDisplayString(record.ShireKomoku1
																, this.ReportController.CurrentCondition.SysInfo.ShireKomoku1SyosuKeta
																, NumericEditType.KomokuSuryo
																, false
																, false
																);
				}
			}
			else if (args.Name == "ShireKomoku2Cell")
			{
				if (record.UriageShireKubun == DojiDetailSyoriType.Uriage)
				{
					return;
				}
				if (record.ShireMasterKubun == MasterType.Shohin)
				{
					args.NewValue = ClTool.GetDisplayString(record.ShireKomoku2
																, this.ReportController.CurrentCondition.SysInfo.ShireKomoku2SyosuKeta
																, NumericEditType.KomokuSuryo
																, false
																, false
																);
				}
			}
			else if (args.Name == "ShireKomoku3Cell")
			{
				if (record.UriageShireKubun == DojiDetailSyoriType.Uriage)
				{
					return;
				}
				if (record.ShireMasterKubun == MasterType.Shohin)
				{
					args.NewValue = ClTool.GetDisplayString(record.ShireKomoku3
																, this.ReportController.CurrentCondition.SysInfo.ShireKomoku3SyosuKeta
																, NumericEditType.KomokuSuryo
																, false
																, false
																);
				}
			}
			else if (args.Name == "UriageBikoCell")
			{
				// The remarks are set for every row. Whether they show is decided only by
				// SetColWidths.
				args.NewValue = record.UriageBiko;
			}
			else if (args.Name == "ShireBikoCell")
			{
				args.NewValue = record.ShireBiko;
			}
		}

		#endregion

		#region 画面表示

		/// <summary>
		/// 画面を表示します。
		/// </summary>
		public override void ShowCondition()
		{
			// Takes the title from the condition, then loads the date ranges into the controls.
			this.TitleString = this.ReportController.CurrentCondition.Title;
			this.InitializeFormItemValues();

			// The widths are applied after the form values, so the grid matches the flags of the
			// condition just shown.
			SetColWidths();
		}

		#endregion

		#region エラー処理

		/// <summary>
		/// 制約エラーを表示します。
		/// </summary>
		/// <param name="obj">制約エラー情報</param>
		protected override void DisplayConstraintError(Object obj)
		{
			// The base handles the error first. This override then adds display only for a result
			// of this report's entity type.
			base.DisplayConstraintError(obj);

			// Any other object type makes the as-cast return null, and the method stops after the
			// base handling.
			BusinessEntityResult<List<BEZ4A00>> businessEntityResult = obj as BusinessEntityResult<List<BEZ4A00>>;

			if (businessEntityResult == null)
			{
				return;
			}

			this.ShowBusinessError(businessEntityResult);
		}

		#endregion

		#region リソースの解放

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ オブジェクトを破棄する場合は true、破棄しない場合は false。</param>
		protected override void Dispose(bool disposing)
		{
			// Disposes the container built in the constructor, which was also given to the
			// ReportController, when disposing is true.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			// The base is disposed in both cases, after the container.
			base.Dispose(disposing);
		}

		#endregion
	}
}
