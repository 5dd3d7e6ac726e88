/*
 * Shows an estimate detail report in a virtual grid, optionally split into first-key groups listed
 * in a tree, with a foot of month and period totals. The overrides below are hooks of the base
 * form: InitializeControls and InitializeFormItemValues fill the condition inputs,
 * RetrieveFormItemValues writes them back to ReportController.CurrentCondition, InitializeView
 * builds the head, body and foot columns, and ViewCompleted receives the loaded document.
 * FindDisplayEntities picks the rows for the selected group, UpdateViewData stores them in
 * ViewDocument.DisplayEntity, and ViewMain_DemandCellData formats each cell from that list. Column
 * widths move between the grid and ReportController.KomokuColumnList through SetColWidths and
 * PutColWidths.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.H2500 {
	public partial class MainForm : PelrinixReportViewFormBase {
		/// <summary>
		/// Typed view of the base document. The as cast yields null when the base holds a document
		/// of another type, which is why several methods below test ViewDocument for null before
		/// using it.
		/// </summary>
		internal ViewDocument ViewDocument {
			get {
				return base.ViewDocument as ViewDocument;
			}
		}

		/// <summary>
		/// Hides the base property with the report-specific controller type. The getter casts with
		/// as, so it returns null until the constructor assigns a controller. The setter stores
		/// into the base property, so base-class code and this form share one controller instance.
		/// </summary>
		internal new ReportController ReportController {
			get {
				return base.ReportController as ReportController;
			}
			set {
				base.ReportController = value;
			}
		}

		public MainForm() {
			this.InitializeComponent();
			// InitializeComponent does not assign components, so it is still null at this point.
			// The controller is handed this container, so a container is created before the
			// controller is built.
			if ( this.components == null ) {
				this.components = new System.ComponentModel.Container();
			}
			this.ReportController = new ReportController( this, this.components );
			// An edit to either end of the estimate-number range or of the date range goes to
			// ReCalcValue_Changed, so all four inputs share one handler.
			this.RangeNumberBoxMitNo.FromNumTextChanged += ReCalcValue_Changed;
			this.RangeNumberBoxMitNo.ToNumTextChanged += ReCalcValue_Changed;
			this.RangeDate.DateChangedFrom += ReCalcValue_Changed;
			this.RangeDate.DateChangedTo += ReCalcValue_Changed;
		}

		protected override void InitializeControls() {
			base.InitializeControls();
			int maxLimit = 0;
			int maxLength = 0;
			// Narrows the estimate-number box to the slip-number digit setting. With
			// DenpyoNoKetaType.ZeroOneSanShift the box takes at most 6 digits up to 999999.
			// Otherwise it takes 8 digits up to 99999999, the same as the designer default. Both
			// limits fit in an int, which RetrieveFormItemValues relies on when it parses the
			// text.
			if ( ( this.ReportController.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.ZeroOneSanShift ) ) {
				maxLength = 6;
				maxLimit = 999999;
			} else {
				maxLength = 8;
				maxLimit = 99999999;
			}

			this.RangeNumberBoxMitNo.MaxLength = maxLength;
			this.RangeNumberBoxMitNo.MaxLimit = new decimal( maxLimit );
		}

		protected override void InitializeFormItemValues() {
			// Copies the stored condition into the inputs. The calendar style is cast straight
			// from the system Nengo value, so the mapping depends on the two enums sharing numeric
			// values.
			this.RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
			this.RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;
			this.RangeDate.CalendarStyle = ( CalendarStyle )this.ReportController.SysInfo.Nengo;
			this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

			// A number of 0 in the condition marks an open end of the range and is shown as empty
			// text. For example, CalcNoFrom 0 and CalcNoTo 1200 display as blank to 1200.
			this.RangeNumberBoxMitNo.TextFrom = this.ReportController.CurrentCondition.CalcNoFrom == 0 ? string.Empty : this.ReportController.CurrentCondition.CalcNoFrom.ToString( );
			this.RangeNumberBoxMitNo.TextTo = this.ReportController.CurrentCondition.CalcNoTo == 0 ? string.Empty : this.ReportController.CurrentCondition.CalcNoTo.ToString( );

			// With Key1 equal to KomokuID.KONG there is no first-key grouping, so the tree title
			// is cleared. Otherwise the title is the system's name for the Key1 item, taken from
			// SysInfo.GetName.
			if ( this.ReportController.CurrentCondition.Key1 == KomokuID.KONG ) {
				this.PelrinixInquiryTable.TreeViewTitle = string.Empty;
			} else {
				this.PelrinixInquiryTable.TreeViewTitle = this.ReportController.SysInfo.GetName( this.ReportController.CurrentCondition.Key1 );
			}
		}

		protected override void RetrieveFormItemValues() {
			// The date control runs CompleteCurrent and then Exchange before its From and To
			// values are read, so the condition receives the values as they stand after both
			// calls.
			this.RangeDate.CompleteCurrent();
			this.RangeDate.Exchange();
			this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
			this.ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;

			string rangeNumberBoxMitNoFrom = this.RangeNumberBoxMitNo.TextFrom;
			// Reverse of InitializeFormItemValues: empty text becomes 0, the open-range marker.
			// int.Parse reads the box text, whose length and limit InitializeControls caps at 8
			// digits or fewer. Even 99999999 is well below int.MaxValue.
			this.ReportController.CurrentCondition.CalcNoFrom = string.IsNullOrEmpty( rangeNumberBoxMitNoFrom ) ? 0 : int.Parse( rangeNumberBoxMitNoFrom );
			string rangeNumberBoxMitNoTo = this.RangeNumberBoxMitNo.TextTo;
			this.ReportController.CurrentCondition.CalcNoTo = string.IsNullOrEmpty( rangeNumberBoxMitNoTo ) ? 0 : int.Parse( rangeNumberBoxMitNoTo );
		}

		protected override void InitializeView() {
			base.InitializeView();

			float mitsumoribiWidth = 0;
			float mitsumoriNoWidth = 0;
			float meisyoWidth = 0;

			// Looks up the saved widths of the three parts of the fixed column in
			// KomokuColumnList. The name part takes the TokuisakiKey width when Key2 is
			// KomokuID.SYOC and the SyohinKey width when Key2 is KomokuID.TOKS. With any other
			// Key2 neither branch matches, so meisyoWidth stays 0. If an item name occurs more
			// than once, the last match wins.
			this.ReportController.KomokuColumnList.ForEach( delegate( KomokuItem item ) {
				if ( item.Name == "TokuisakiKey" && this.ReportController.CurrentCondition.Key2 == KomokuID.SYOC ) {
					meisyoWidth = item.ColumnWidth;
				} else if ( item.Name == "SyohinKey" && this.ReportController.CurrentCondition.Key2 == KomokuID.TOKS ) {
					meisyoWidth = item.ColumnWidth;
				} else if ( item.Name == "Mitsumoribi" ) {
					mitsumoribiWidth = item.ColumnWidth;
				} else if ( item.Name == "MitsumoriNo" ) {
					mitsumoriNoWidth = item.ColumnWidth;
				}
			} );
			// Head and body receive the same three widths so their cells line up. The foot starts
			// with one row without first-key grouping and two rows with it, matching the title
			// rows InitializeFootText writes. UpdateFooter later rebuilds the foot with the actual
			// number of total rows.
			this.InitializeHeadColumn( mitsumoribiWidth, mitsumoriNoWidth, meisyoWidth );
			this.InitializeBodyColumn( mitsumoribiWidth, mitsumoriNoWidth, meisyoWidth );
			this.InitializeFootColumn( this.ReportController.CurrentCondition.Key1 == KomokuID.KONG ? 1 : 2 );
			this.InitializeFootText( );
		}

		/// <summary>
		/// 明細ヘッダの初期化
		/// </summary>
		/// <param name="mitsumoribiWidth"></param>
		/// <param name="mitsumoriNoWidth"></param>
		/// <param name="meisyoWidth"></param>
		private void InitializeHeadColumn( float mitsumoribiWidth, float mitsumoriNoWidth, float meisyoWidth ) {

			// The head columns are cleared and rebuilt, so a second call replaces them instead of
			// appending. SetUserResize then runs over the finished collection.
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Clear();
			foreach ( var column in this.CreateHeadColumns( mitsumoribiWidth, mitsumoriNoWidth, meisyoWidth ) ) {
				this.PelrinixInquiryTable.ViewMain.HeadColumns.Add( column );
			}

			this.SetUserResize( this.PelrinixInquiryTable.ViewMain.HeadColumns );
		}

		/// <summary>
		/// ヘッダカラム群の作成
		/// </summary>
		private IEnumerable<TormetoColumn> CreateHeadColumns( float mitsumoribiWidth, float mitsumoriNoWidth, float meisyoWidth ) {
			// 固定列
			var koteiCol = new TormetoColumn( "KoteiColumn" );

			// 見積日
			var mitsumoribiHCell = this.CreateCellFixText( "MitsumoribiCell", "見積日" );
			// The fixed column holds three cells side by side, and each cell's X position is the
			// sum of the widths to its left.
			mitsumoribiHCell.TextWidth = mitsumoribiWidth;
			mitsumoribiHCell.TextLocation = new PointF( 0, 0 );
			koteiCol.Cells.Add( mitsumoribiHCell );

			// 見積No
			var mitsumoriNoHCell = this.CreateCellFixText( "MitsumoriNoCell", "見積No" );
			mitsumoriNoHCell.TextWidth = mitsumoriNoWidth;
			// Example: mitsumoribiWidth 80 and mitsumoriNoWidth 60 put this number cell at X 80
			// and the name cell below at X 140.
			mitsumoriNoHCell.TextLocation = new PointF( mitsumoribiWidth, 0 );
			koteiCol.Cells.Add( mitsumoriNoHCell );

			// 得意先名
			var meishoHCell = this.CreateCellFixText( "MeishoCell", "得意先名" );
			meishoHCell.TextWidth = meisyoWidth;
			meishoHCell.TextLocation = new PointF( mitsumoribiWidth + mitsumoriNoWidth, 0 );
			koteiCol.Cells.Add( meishoHCell );

			// The yield returns hand out columns one at a time as InitializeHeadColumn enumerates
			// them, and this order is the on-screen column order. CreateBodyColumns,
			// CreateFootColumns and SetColWidths use the same column names to address each column
			// in all three sections.
			yield return koteiCol;

			// 決定日
			var colKeteibi = new TormetoColumn( "ColKeteibi" );
			var keteibiHCell = this.CreateCellFixText( "KeteibiCell", "決定日" );
			colKeteibi.Cells.Add( keteibiHCell );
			yield return colKeteibi;

			// 見積番号２
			var colMitsumoriNo2 = new TormetoColumn( "ColMitsumoriNo2" );
			// Several captions come from SysInfo names rather than fixed text, so these headers
			// follow the item names configured for the system.
			var mitsumoriNo2HCell = this.CreateCellFixText( "MitsumoriNo2Cell", this.ReportController.SysInfo.MitsumoriNo2Mei );
			colMitsumoriNo2.Cells.Add( mitsumoriNo2HCell );
			yield return colMitsumoriNo2;

			// 部門
			var colBumonCode = new TormetoColumn( "ColBumonCode" );
			var bumonCodeHCell = this.CreateCellFixText( "BumonCodeCell", "部門" );
			colBumonCode.Cells.Add( bumonCodeHCell );
			yield return colBumonCode;

			// 担当者
			var colTantousyaCode = new TormetoColumn( "ColTantousyaCode" );
			var tantousyaCodeHCell = this.CreateCellFixText( "TantousyaCodeCell", "担当" );
			colTantousyaCode.Cells.Add( tantousyaCodeHCell );
			yield return colTantousyaCode;

			// 単位区分
			var colTaniKubun = new TormetoColumn( "ColTaniKubun" );
			var taniKubunHCell = this.CreateCellFixText( "TaniKubunCell", "単位区分" );
			colTaniKubun.Cells.Add( taniKubunHCell );
			yield return colTaniKubun;

			// 倉庫
			var colSokoCode = new TormetoColumn( "ColSokoCode" );
			var sokoCodeHCell = this.CreateCellFixText( "SokoCodeCell", "倉庫" );
			colSokoCode.Cells.Add( sokoCodeHCell );
			yield return colSokoCode;

			// 入数
			var colIrisu = new TormetoColumn( "ColIrisu" );
			var irisuHCell = this.CreateCellFixText( "IrisuCell", this.ReportController.SysInfo.IrisuMei );
			colIrisu.Cells.Add( irisuHCell );
			yield return colIrisu;

			// 箱数
			var colHakosu = new TormetoColumn( "ColHakosu" );
			var hakosuHCell = this.CreateCellFixText( "HakosuCell", this.ReportController.SysInfo.HakosuMei );
			colHakosu.Cells.Add( hakosuHCell );
			yield return colHakosu;

			// 数量
			var colSuryo = new TormetoColumn( "ColSuryo" );
			var suryoHCell = this.CreateCellFixText( "SuryoCell", "数量" );
			colSuryo.Cells.Add( suryoHCell );
			yield return colSuryo;

			// 単位
			var colTani = new TormetoColumn( "ColTani" );
			var taniHCell = this.CreateCellFixText( "TaniCell", this.ReportController.SysInfo.TaniMei );
			colTani.Cells.Add( taniHCell );
			yield return colTani;

			// 単位区分数量
			var colTaniKubun1Suryo = new TormetoColumn( "ColTaniKubun1Suryo" );
			// The caption joins the configured unit-division name with fixed text. The next column
			// joins the same name with the configured unit name.
			var taniKubun1SuryoHCell = this.CreateCellFixText( "TaniKubun1SuryoCell", this.ReportController.SysInfo.TaniKubun1Mei + "数量" );
			colTaniKubun1Suryo.Cells.Add( taniKubun1SuryoHCell );
			yield return colTaniKubun1Suryo;

			// 単位区分単位
			var colTaniKubun1Tani = new TormetoColumn( "ColTaniKubun1Tani" );
			var taniKubun1TaniHCell = this.CreateCellFixText( "TaniKubun1TaniCell", this.ReportController.SysInfo.TaniKubun1Mei + this.ReportController.SysInfo.TaniMei );
			colTaniKubun1Tani.Cells.Add( taniKubun1TaniHCell );
			yield return colTaniKubun1Tani;

			// 単価
			var colTanka = new TormetoColumn( "ColTanka" );
			var tankaHCell = this.CreateCellFixText( "TankaCell", "単価" );
			colTanka.Cells.Add( tankaHCell );
			yield return colTanka;

			// 見積金額
			var colMitsumoriKingaku = new TormetoColumn( "ColMitsumoriKingaku_ZeikomiMark" );
			var mitsumoriKingakuHCell = this.CreateCellFixText( "MitsumoriKingakuCell", "見積金額" );
			colMitsumoriKingaku.Cells.Add( mitsumoriKingakuHCell );
			yield return colMitsumoriKingaku;

			// 税率
			var colZeiRitsu = new TormetoColumn( "ColZeiRitsu_KeigenZeiRitsuMark" );
			var zeiRitsuHCell = this.CreateCellFixText( "ZeiRitsuCell", "税率" );
			colZeiRitsu.Cells.Add( zeiRitsuHCell );
			yield return colZeiRitsu;

			// 消費税
			var colSyohizei = new TormetoColumn( "ColSyohizei" );
			var syohizeiHCell = this.CreateCellFixText( "SyohizeiCell", "消費税" );
			colSyohizei.Cells.Add( syohizeiHCell );
			yield return colSyohizei;

			// 標準価格
			var colHyojunKakaku = new TormetoColumn( "ColHyojunKakaku" );
			var hyojunKakakuHCell = this.CreateCellFixText( "HyojunKakakuCell", "標準価格" );
			colHyojunKakaku.Cells.Add( hyojunKakakuHCell );
			yield return colHyojunKakaku;

			// 原価
			var colGenka = new TormetoColumn( "ColGenka_ZeikomiMark" );
			var genkaHCell = this.CreateCellFixText( "GenkaCell", "原価" );
			colGenka.Cells.Add( genkaHCell );
			yield return colGenka;

			// 原価税率
			var colGenkaZeiRitsu = new TormetoColumn( "ColGenkaZeiRitsu_KeigenZeiRitsuMark" );
			var genkaZeiRitsuHCell = this.CreateCellFixText( "GenkaZeiRitsuCell", "原価税率" );
			colGenkaZeiRitsu.Cells.Add( genkaZeiRitsuHCell );
			yield return colGenkaZeiRitsu;

			// 粗利益
			var colArarieki = new TormetoColumn( "ColArarieki" );
			var arariekiHCell = this.CreateCellFixText( "ArariekiCell", "粗利益" );
			colArarieki.Cells.Add( arariekiHCell );
			yield return colArarieki;

			// 利益％
			var colRiekiritsu = new TormetoColumn( "ColRiekiritsu" );
			var riekiritsuHCell = this.CreateCellFixText( "RiekiritsuCell", "利益%" );
			colRiekiritsu.Cells.Add( riekiritsuHCell );
			yield return colRiekiritsu;

			// 売単価
			var colBaiTanka = new TormetoColumn( "ColBaiTanka" );
			var baiTankaHCell = this.CreateCellFixText( "BaiTankaCell", "売単価" );
			colBaiTanka.Cells.Add( baiTankaHCell );
			yield return colBaiTanka;

			// 売価金額
			var colBaikaKingaku = new TormetoColumn( "ColBaikaKingaku" );
			var baidaKingakuHCell = this.CreateCellFixText( "BaikaKingakuCell", "売価金額" );
			colBaikaKingaku.Cells.Add( baidaKingakuHCell );
			yield return colBaikaKingaku;

			// 商品項目１
			var colSyohinKomoku1 = new TormetoColumn( "ColSyohinKomoku1" );
			var syohinKomoku1HCell = this.CreateCellFixText( "SyohinKomoku1Cell", this.ReportController.SysInfo.SyohinKomoku1Mei );
			colSyohinKomoku1.Cells.Add( syohinKomoku1HCell );
			yield return colSyohinKomoku1;

			// 商品項目２
			var colSyohinKomoku2 = new TormetoColumn( "ColSyohinKomoku2" );
			var syohinKomoku2HCell = this.CreateCellFixText( "SyohinKomoku2Cell", this.ReportController.SysInfo.SyohinKomoku2Mei );
			colSyohinKomoku2.Cells.Add( syohinKomoku2HCell );
			yield return colSyohinKomoku2;

			// 商品項目３
			var colSyohinKomoku3 = new TormetoColumn( "ColSyohinKomoku3" );
			var syohinKomoku3HCell = this.CreateCellFixText( "SyohinKomoku3Cell", this.ReportController.SysInfo.SyohinKomoku3Mei );
			colSyohinKomoku3.Cells.Add( syohinKomoku3HCell );
			yield return colSyohinKomoku3;

			// 売上項目１
			var colUriageKomoku1 = new TormetoColumn( "ColUriageKomoku1" );
			var uriageKomoku1HCell = this.CreateCellFixText( "UriageKomoku1Cell", this.ReportController.SysInfo.UriageKomoku1Mei );
			colUriageKomoku1.Cells.Add( uriageKomoku1HCell );
			yield return colUriageKomoku1;

			// 売上項目２
			var colUriageKomoku2 = new TormetoColumn( "ColUriageKomoku2" );
			var uriageKomoku2HCell = this.CreateCellFixText( "UriageKomoku2Cell", this.ReportController.SysInfo.UriageKomoku2Mei );
			colUriageKomoku2.Cells.Add( uriageKomoku2HCell );
			yield return colUriageKomoku2;

			// 売上項目３
			var colUriageKomoku3 = new TormetoColumn( "ColUriageKomoku3" );
			var uriageKomoku3HCell = this.CreateCellFixText( "UriageKomoku3Cell", this.ReportController.SysInfo.UriageKomoku3Mei );
			colUriageKomoku3.Cells.Add( uriageKomoku3HCell );
			yield return colUriageKomoku3;

			// 備考
			var colBiko = new TormetoColumn( "ColBiko" );
			var bikoHCell = this.CreateCellFixText( "BikoCell", "備考" );
			colBiko.Cells.Add( bikoHCell );
			yield return colBiko;

			// 商品名２
			var colSyohinMei2 = new TormetoColumn( "ColSyohinMei2" );
			var syohinMei2HCell = this.CreateCellFixText( "SyohinMei2Cell", this.ReportController.SysInfo.SyohinMei2Mei );
			colSyohinMei2.Cells.Add( syohinMei2HCell );
			yield return colSyohinMei2;

			// 規格
			var colKikaku = new TormetoColumn( "ColKikaku" );
			var kikakuHCell = this.CreateCellFixText( "KikakuCell", this.ReportController.SysInfo.KikakuMei );
			colKikaku.Cells.Add( kikakuHCell );
			yield return colKikaku;

			// カラー
			var colColor = new TormetoColumn( "ColColor" );
			var colorHCell = this.CreateCellFixText( "ColorCell", this.ReportController.SysInfo.ColorMei );
			colColor.Cells.Add( colorHCell );
			yield return colColor;

			// サイズ
			var colSize = new TormetoColumn( "ColSize" );
			var sizeHCell = this.CreateCellFixText( "SizeCell", this.ReportController.SysInfo.SizeMei );
			colSize.Cells.Add( sizeHCell );
			yield return colSize;
		}

		/// <summary>
		/// 明細ボディの初期化
		/// </summary>
		/// <param name="mitsumoribiWidth"></param>
		/// <param name="mitsumoriNoWidth"></param>
		/// <param name="meisyoWidth"></param>
		private void InitializeBodyColumn( float mitsumoribiWidth, float mitsumoriNoWidth, float meisyoWidth ) {

			this.PelrinixInquiryTable.ViewMain.BodyColumns.Clear();
			foreach ( var column in this.CreateBodyColumns( mitsumoribiWidth, mitsumoriNoWidth, meisyoWidth ) ) {
				this.PelrinixInquiryTable.ViewMain.BodyColumns.Add( column );
			}

			this.SetUserResize( this.PelrinixInquiryTable.ViewMain.BodyColumns );
		}

		/// <summary>
		/// ボディカラム群の作成
		/// </summary>
		private IEnumerable<TormetoColumn> CreateBodyColumns( float mitsumoribiWidth, float mitsumoriNoWidth, float meisyoWidth ) {
			// 固定列
			var koteiCol = new TormetoColumn( "KoteiColumn" );

			// キー2名
			var key2MeiCell = this.CreateCellText( "Key2MeiCell_KOTEI" );
			// Key2MeiCell_KOTEI starts at X 0 and is as wide as the three cells after it together,
			// so it overlaps them and spans the whole fixed column. DemandCellData fills it only
			// for Refer rows. On those rows the three overlapped cells get no borders.
			key2MeiCell.TextLocation = new PointF( 0, 0 );
			key2MeiCell.TextWidth = mitsumoribiWidth + mitsumoriNoWidth + meisyoWidth;
			koteiCol.Cells.Add( key2MeiCell );

			// 見積日
			var mitsumoribiCell = this.CreateCellText( "MitsumoribiCell", StringAlignment.Far );
			// Date and number are right-aligned with StringAlignment.Far. The name cell is created
			// with the one-argument overload.
			mitsumoribiCell.TextLocation = new PointF( 0, 0 );
			mitsumoribiCell.TextWidth = mitsumoribiWidth;
			koteiCol.Cells.Add( mitsumoribiCell );

			// 見積No
			var mitsumoriNoCell = this.CreateCellText( "MitsumoriNoCell", StringAlignment.Far );
			mitsumoriNoCell.TextLocation = new PointF( mitsumoribiWidth, 0 );
			mitsumoriNoCell.TextWidth = mitsumoriNoWidth;
			koteiCol.Cells.Add( mitsumoriNoCell );

			// 明細CD&名
			var meishoCell = this.CreateCellText( "MeishoCell" );
			meishoCell.TextLocation = new PointF( mitsumoribiWidth + mitsumoriNoWidth, 0 );
			meishoCell.TextWidth = meisyoWidth;
			koteiCol.Cells.Add( meishoCell );

			yield return koteiCol;

			// 決定日
			var colKeteibi = new TormetoColumn( "ColKeteibi" );
			var keteibiCell = this.CreateCellText( "KeteibiCell", StringAlignment.Far );
			colKeteibi.Cells.Add( keteibiCell );
			yield return colKeteibi;

			// 見積番号２
			var colMitsumoriNo2 = new TormetoColumn( "ColMitsumoriNo2" );
			var mitsumoriNo2Cell = this.CreateCellText( "MitsumoriNo2Cell" );
			colMitsumoriNo2.Cells.Add( mitsumoriNo2Cell );
			yield return colMitsumoriNo2;

			// 部門
			var colBumonCode = new TormetoColumn( "ColBumonCode" );
			var bumonCodeCell = this.CreateCellText( "BumonCodeCell" );
			colBumonCode.Cells.Add( bumonCodeCell );
			yield return colBumonCode;

			// 担当者
			var colTantousyaCode = new TormetoColumn( "ColTantousyaCode" );
			var tantousyaCodeCell = this.CreateCellText( "TantousyaCodeCell" );
			colTantousyaCode.Cells.Add( tantousyaCodeCell );
			yield return colTantousyaCode;

			// 単位区分
			var colTaniKubun = new TormetoColumn( "ColTaniKubun" );
			var taniKubunCell = this.CreateCellText( "TaniKubunCell" );
			colTaniKubun.Cells.Add( taniKubunCell );
			yield return colTaniKubun;

			// 倉庫
			var colSokoCode = new TormetoColumn( "ColSokoCode" );
			var sokoCodeCell = this.CreateCellText( "SokoCodeCell" );
			colSokoCode.Cells.Add( sokoCodeCell );
			yield return colSokoCode;

			// 入数
			var colIrisu = new TormetoColumn( "ColIrisu" );
			var irisuCell = this.CreateCellNumber( "IrisuCell" );
			// Quantity-per-case and case-count are number cells typed as decimal with comma
			// grouping switched off. DemandCellData fills them with strings from
			// ClTool.GetDisplayString.
			irisuCell.TableType = typeof( decimal );
			irisuCell.FormatComma = false;
			colIrisu.Cells.Add( irisuCell );
			yield return colIrisu;

			// 箱数
			var colHakosu = new TormetoColumn( "ColHakosu" );
			var hakosuCell = this.CreateCellNumber( "HakosuCell" );
			hakosuCell.TableType = typeof( decimal );
			hakosuCell.FormatComma = false;
			colHakosu.Cells.Add( hakosuCell );
			yield return colHakosu;

			// 数量
			var colSuryo = new TormetoColumn( "ColSuryo" );
			var suryoCell = this.CreateCellText( "SuryoCell", StringAlignment.Far );
			colSuryo.Cells.Add( suryoCell );
			yield return colSuryo;

			// 単位
			var colTani = new TormetoColumn( "ColTani" );
			var taniCell = this.CreateCellText( "TaniCell" );
			colTani.Cells.Add( taniCell );
			yield return colTani;

			// 単位区分数量
			var colTaniKubun1Suryo = new TormetoColumn( "ColTaniKubun1Suryo" );
			var taniKubun1SuryoCell = this.CreateCellText( "TaniKubun1SuryoCell", StringAlignment.Far );
			colTaniKubun1Suryo.Cells.Add( taniKubun1SuryoCell );
			yield return colTaniKubun1Suryo;

			// 単位区分単位
			var colTaniKubun1Tani = new TormetoColumn( "ColTaniKubun1Tani" );
			var taniKubun1TaniCell = this.CreateCellText( "TaniKubun1TaniCell" );
			colTaniKubun1Tani.Cells.Add( taniKubun1TaniCell );
			yield return colTaniKubun1Tani;

			// 単価
			var colTanka = new TormetoColumn( "ColTanka" );
			var tankaCell = this.CreateCellText( "TankaCell", StringAlignment.Far );
			colTanka.Cells.Add( tankaCell );
			yield return colTanka;

			// 見積金額
			var colMitsumoriKingaku = new TormetoColumn( "ColMitsumoriKingaku_ZeikomiMark" );
			var mitsumoriKingakuCell = this.CreateCellText( "MitsumoriKingakuCell", StringAlignment.Far );
			colMitsumoriKingaku.Cells.Add( mitsumoriKingakuCell );
			yield return colMitsumoriKingaku;

			// 税率
			var colZeiRitsu = new TormetoColumn( "ColZeiRitsu_KeigenZeiRitsuMark" );
			var zeiRitsuCell = this.CreateCellNumber( "ZeiRitsuCell" );
			// Unlike the two cells above, the tax-rate number cell gets no TableType here. Its
			// value comes from ReportController.GetZeiRitsuDisplayText.
			colZeiRitsu.Cells.Add( zeiRitsuCell );
			yield return colZeiRitsu;

			// 消費税
			var colSyohizei = new TormetoColumn( "ColSyohizei" );
			var syohizeiCell = this.CreateCellText( "SyohizeiCell", StringAlignment.Far );
			colSyohizei.Cells.Add( syohizeiCell );
			yield return colSyohizei;

			// 標準価格
			var colHyojunKakaku = new TormetoColumn( "ColHyojunKakaku" );
			var hyojunKakakuCell = this.CreateCellText( "HyojunKakakuCell", StringAlignment.Far );
			colHyojunKakaku.Cells.Add( hyojunKakakuCell );
			yield return colHyojunKakaku;

			// 原価
			var colGenka = new TormetoColumn( "ColGenka_ZeikomiMark" );
			var genkaCell = this.CreateCellText( "GenkaCell", StringAlignment.Far );
			colGenka.Cells.Add( genkaCell );
			yield return colGenka;

			// 原価税率
			var colGenkaZeiRitsu = new TormetoColumn( "ColGenkaZeiRitsu_KeigenZeiRitsuMark" );
			var genkaZeiRitsuCell = this.CreateCellText( "GenkaZeiRitsuCell", StringAlignment.Far );
			colGenkaZeiRitsu.Cells.Add( genkaZeiRitsuCell );
			yield return colGenkaZeiRitsu;

			// 粗利益
			var colArarieki = new TormetoColumn( "ColArarieki" );
			var arariekiCell = this.CreateCellText( "ArariekiCell", StringAlignment.Far );
			colArarieki.Cells.Add( arariekiCell );
			yield return colArarieki;

			// 利益％
			var colRiekiritsu = new TormetoColumn( "ColRiekiritsu" );
			var riekiritsuCell = this.CreateCellNumber( "RiekiritsuCell" );
			riekiritsuCell.TableType = typeof( decimal );
			// The profit-rate cell is a decimal cell with a one-decimal format string.
			// DemandCellData supplies it text formatted with Digit.One.
			riekiritsuCell.CellStyle.FormatStyle = "{0:f1}";
			colRiekiritsu.Cells.Add( riekiritsuCell );
			yield return colRiekiritsu;

			// 売単価
			var colBaiTanka = new TormetoColumn( "ColBaiTanka" );
			var baiTankaCell = this.CreateCellText( "BaiTankaCell", StringAlignment.Far );
			colBaiTanka.Cells.Add( baiTankaCell );
			yield return colBaiTanka;

			// 売価金額
			var colBaikaKingaku = new TormetoColumn( "ColBaikaKingaku" );
			var baidaKingakuCell = this.CreateCellText( "BaikaKingakuCell", StringAlignment.Far );
			colBaikaKingaku.Cells.Add( baidaKingakuCell );
			yield return colBaikaKingaku;

			// 商品項目１
			var colSyohinKomoku1 = new TormetoColumn( "ColSyohinKomoku1" );
			var syohinKomoku1Cell = this.CreateCellText( "SyohinKomoku1Cell", StringAlignment.Far );
			colSyohinKomoku1.Cells.Add( syohinKomoku1Cell );
			yield return colSyohinKomoku1;

			// 商品項目２
			var colSyohinKomoku2 = new TormetoColumn( "ColSyohinKomoku2" );
			var syohinKomoku2Cell = this.CreateCellText( "SyohinKomoku2Cell", StringAlignment.Far );
			colSyohinKomoku2.Cells.Add( syohinKomoku2Cell );
			yield return colSyohinKomoku2;

			// 商品項目３
			var colSyohinKomoku3 = new TormetoColumn( "ColSyohinKomoku3" );
			var syohinKomoku3Cell = this.CreateCellText( "SyohinKomoku3Cell", StringAlignment.Far );
			colSyohinKomoku3.Cells.Add( syohinKomoku3Cell );
			yield return colSyohinKomoku3;

			// 売上項目１
			var colUriageKomoku1 = new TormetoColumn( "ColUriageKomoku1" );
			var uriageKomoku1Cell = this.CreateCellText( "UriageKomoku1Cell", StringAlignment.Far );
			colUriageKomoku1.Cells.Add( uriageKomoku1Cell );
			yield return colUriageKomoku1;

			// 売上項目２
			var colUriageKomoku2 = new TormetoColumn( "ColUriageKomoku2" );
			var uriageKomoku2Cell = this.CreateCellText( "UriageKomoku2Cell", StringAlignment.Far );
			colUriageKomoku2.Cells.Add( uriageKomoku2Cell );
			yield return colUriageKomoku2;

			// 売上項目３
			var colUriageKomoku3 = new TormetoColumn( "ColUriageKomoku3" );
			var uriageKomoku3Cell = this.CreateCellText( "UriageKomoku3Cell", StringAlignment.Far );
			colUriageKomoku3.Cells.Add( uriageKomoku3Cell );
			yield return colUriageKomoku3;

			// 備考
			var colBiko = new TormetoColumn( "ColBiko" );
			var bikoCell = this.CreateCellText( "BikoCell" );
			colBiko.Cells.Add( bikoCell );
			yield return colBiko;

			// 商品名２
			var colSyohinMei2 = new TormetoColumn( "ColSyohinMei2" );
			var syohinMei2Cell = this.CreateCellText( "SyohinMei2Cell" );
			colSyohinMei2.Cells.Add( syohinMei2Cell );
			yield return colSyohinMei2;

			// 規格
			var colKikaku = new TormetoColumn( "ColKikaku" );
			var kikakuCell = this.CreateCellText( "KikakuCell" );
			colKikaku.Cells.Add( kikakuCell );
			yield return colKikaku;

			// カラー
			var colColor = new TormetoColumn( "ColColor" );
			var colorCell = this.CreateCellText( "ColorCell" );
			colColor.Cells.Add( colorCell );
			yield return colColor;

			// サイズ
			var colSize = new TormetoColumn( "ColSize" );
			var sizeCell = this.CreateCellText( "SizeCell" );
			colSize.Cells.Add( sizeCell );
			yield return colSize;
		}

		private void InitializeFootColumn( int rowCount ) {

			// Rebuilds the foot for a given row count. UpdateFooter calls this again with the
			// number of footer entities, so the foot grid is resized to the data each time rows
			// are shown.
			this.PelrinixInquiryTable.ViewMain.FootColumns.Clear();
			foreach ( var column in this.CreateFootColumns( rowCount ) ) {
				this.PelrinixInquiryTable.ViewMain.FootColumns.Add( column );
			}

			this.SetUserResize( this.PelrinixInquiryTable.ViewMain.FootColumns );
		}

		/// <summary>
		/// Each foot column carries the same name as its head and body column, so SetColWidths can
		/// size or hide all three by one name. The alignment passed here applies to every row of
		/// that foot column.
		/// </summary>
		private IEnumerable<TormetoColumn> CreateFootColumns( int rowCount ) {
			// 固定列
			yield return this.CreateFootKoteiColumn( rowCount );
			// 決定日
			yield return this.CreateFootColumn( "ColKeteibi", "KeteibiCell", rowCount, StringAlignment.Near );
			// 見積番号２
			yield return this.CreateFootColumn( "ColMitsumoriNo2", "MitsumoriNo2Cell", rowCount, StringAlignment.Near );
			// 部門
			yield return this.CreateFootColumn( "ColBumonCode", "BumonCodeCell", rowCount, StringAlignment.Far );
			// 担当者
			yield return this.CreateFootColumn( "ColTantousyaCode", "TantousyaCodeCell", rowCount, StringAlignment.Far );
			// 単位区分
			yield return this.CreateFootColumn( "ColTaniKubun", "TaniKubunCell", rowCount, StringAlignment.Far );
			// 倉庫
			yield return this.CreateFootColumn( "ColSokoCode", "SokoCodeCell", rowCount, StringAlignment.Far );
			// 入数
			yield return this.CreateFootColumn( "ColIrisu", "IrisuCell", rowCount, StringAlignment.Far );
			// 箱数
			yield return this.CreateFootColumn( "ColHakosu", "HakosuCell", rowCount, StringAlignment.Far );
			// 数量
			yield return this.CreateFootColumn( "ColSuryo", "SuryoCell", rowCount, StringAlignment.Far );
			// 単位
			yield return this.CreateFootColumn( "ColTani", "TaniCell", rowCount, StringAlignment.Near );
			// 単位区分数量
			yield return this.CreateFootColumn( "ColTaniKubun1Suryo", "TaniKubun1SuryoCell", rowCount, StringAlignment.Far );
			// 単位区分単位
			yield return this.CreateFootColumn( "ColTaniKubun1Tani", "TaniKubun1TaniCell", rowCount, StringAlignment.Near );
			// 単価
			yield return this.CreateFootColumn( "ColTanka", "TankaCell", rowCount, StringAlignment.Far );
			// 見積金額
			yield return this.CreateFootColumn( "ColMitsumoriKingaku_ZeikomiMark", "MitsumoriKingakuCell", rowCount, StringAlignment.Far );
			// 税率
			yield return this.CreateFootColumn( "ColZeiRitsu_KeigenZeiRitsuMark", "ZeiRitsuCell", rowCount, StringAlignment.Far );
			// 消費税
			yield return this.CreateFootColumn( "ColSyohizei", "SyohizeiCell", rowCount, StringAlignment.Far );
			// 標準価格
			yield return this.CreateFootColumn( "ColHyojunKakaku", "HyojunKakakuCell", rowCount, StringAlignment.Far );
			// 原価
			yield return this.CreateFootColumn( "ColGenka_ZeikomiMark", "GenkaCell", rowCount, StringAlignment.Far );
			// 原価税率
			yield return this.CreateFootColumn( "ColGenkaZeiRitsu_KeigenZeiRitsuMark", "GenkaZeiRitsuCell", rowCount, StringAlignment.Far );
			// 粗利益
			yield return this.CreateFootColumn( "ColArarieki", "ArariekiCell", rowCount, StringAlignment.Far );
			// 利益％
			yield return this.CreateFootColumn( "ColRiekiritsu", "RiekiritsuCell", rowCount, StringAlignment.Far );
			// 売単価
			yield return this.CreateFootColumn( "ColBaiTanka", "BaiTankaCell", rowCount, StringAlignment.Far );
			// 売価金額
			yield return this.CreateFootColumn( "ColBaikaKingaku", "BaikaKingakuCell", rowCount, StringAlignment.Far );
			// 商品項目１
			yield return this.CreateFootColumn( "ColSyohinKomoku1", "SyohinKomoku1Cell", rowCount, StringAlignment.Far );
			// 商品項目２
			yield return this.CreateFootColumn( "ColSyohinKomoku2", "SyohinKomoku2Cell", rowCount, StringAlignment.Far );
			// 商品項目３
			yield return this.CreateFootColumn( "ColSyohinKomoku3", "SyohinKomoku3Cell", rowCount, StringAlignment.Far );
			// 売上項目１
			yield return this.CreateFootColumn( "ColUriageKomoku1", "UriageKomoku1Cell", rowCount, StringAlignment.Far );
			// 売上項目２
			yield return this.CreateFootColumn( "ColUriageKomoku2", "UriageKomoku2Cell", rowCount, StringAlignment.Far );
			// 売上項目３
			yield return this.CreateFootColumn( "ColUriageKomoku3", "UriageKomoku3Cell", rowCount, StringAlignment.Far );
			// 備考
			yield return this.CreateFootColumn( "ColBiko", "BikoCell", rowCount, StringAlignment.Near );
			// 商品名２
			yield return this.CreateFootColumn( "ColSyohinMei2", "SyohinMei2Cell", rowCount, StringAlignment.Near );
			// 規格
			yield return this.CreateFootColumn( "ColKikaku", "KikakuCell", rowCount, StringAlignment.Near );
			// カラー
			yield return this.CreateFootColumn( "ColColor", "ColorCell", rowCount, StringAlignment.Near );
			// サイズ
			yield return this.CreateFootColumn( "ColSize", "SizeCell", rowCount, StringAlignment.Near );
		}

		private TormetoColumn CreateFootKoteiColumn( int rowCount ) {
			TormetoColumn footKoteiColumn = new TormetoColumn( "KoteiColumn" );
			footKoteiColumn.Style = new TormetoColumnStyle( DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.ReportTitleBackColor );

			// Makes one cell per footer row, named KoteiCell1, KoteiCell2 and so on, matching the
			// 1-based rowNumber used by UpdateFootCellValue and the names InitializeFootText looks
			// up. Each cell sits one row below the previous one and is one row high. For rowCount
			// 3 the cells lie at Y 0, 1 and 2.
			for ( var i = 0; i < rowCount; i++ ) {
				var cell = new TormetoCell( "KoteiCell" + ( i + 1 ).ToString( ), CellType.Cell );
				// The title starts empty and is later written into FixText, not set as a cell
				// value.
				cell.CellStyle.FixText = string.Empty;
				cell.CellStyle.Alignment = StringAlignment.Center;
				cell.CellStyle.LineAlignment = StringAlignment.Center;
				cell.CellStyle.BorderSide = CellBorderSide.Border3D;
				cell.CellStyle.BorderColor = SystemColors.Window;
				cell.CellStyle.Border = BorderStyle.Fixed3D;
				cell.TextLocation = new PointF( 0, i * 1 );
				cell.TextHeight = 1;
				footKoteiColumn.Cells.Add( cell );
			}

			return footKoteiColumn;
		}

		private TormetoColumn CreateFootColumn( string columnName, string cellName, int rowCount, StringAlignment alignment ) {
			TormetoColumn footColumn = new TormetoColumn( columnName );

			// Makes one cell per footer row, named by appending the 1-based row number, for
			// example SuryoCell1 and SuryoCell2 for rowCount 2. SetFootCellValue in
			// UpdateFootCellValue finds the cells by exactly these names.
			for ( var i = 0; i < rowCount; i++ ) {
				var cell = this.CreateCellText( cellName + ( i + 1 ).ToString( ), alignment );
				cell.TextLocation = new PointF( 0, i * 1 );
				cell.TextHeight = 1;
				footColumn.Cells.Add( cell );
			}

			return footColumn;
		}

		private void InitializeFootText( ) {
			// Decides how many title rows the foot shows. The foot is hidden with height 0 when
			// IsGokei is off and the tax-rate breakdown is not fully on, meaning
			// IsZeiRitsuBetsuUchiwake or IsZeiRitsu is false. Otherwise Key1 KONG gives one row
			// titled as the period total. A Key1 grouping gives two rows: the Key1 total, then the
			// period total. Example: IsGokei true with a Key1 set gives height 2.
			if ( !this.ReportController.CurrentCondition.IsGokei
				&& ( !this.ReportController.CurrentCondition.IsZeiRitsuBetsuUchiwake || !this.ReportController.CurrentCondition.IsZeiRitsu ) ) {
				this.PelrinixInquiryTable.ViewMain.FootTextHeight = 0;
			} else if ( this.ReportController.CurrentCondition.Key1 == KomokuID.KONG ) {
				this.PelrinixInquiryTable.ViewMain.FootTextHeight = 1;
				this.PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].Cells["KoteiCell1"].CellStyle.FixText = "期 間  合 計";
			} else {
				this.PelrinixInquiryTable.ViewMain.FootTextHeight = 2;
				// The first-row title is the edited Key1 item name with 計 appended.
				// UpdateFootCellValue builds the same text for month total rows.
				string keyName = KomokuEdit.EditBunruiId( this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, true ) + "計";
				this.PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].Cells["KoteiCell1"].CellStyle.FixText = keyName;
				this.PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].Cells["KoteiCell2"].CellStyle.FixText = "期 間  合 計";
			}
		}


		protected override void ViewMain_ColumnUserResized( object sender, ColumnUserResizedEventArgs e ) {
			base.ViewMain_ColumnUserResized( sender, e );
			var view = PelrinixInquiryTable.ViewMain;
			// A drag on the fixed head column resizes its last cell, which is MeishoCell as built
			// in CreateHeadColumns and CreateBodyColumns. The delta is clamped when it would take
			// that cell below MinColumnWidth. It is then applied to the head and body name cells
			// and to the spanning Key2MeiCell_KOTEI, so the body heading still covers the whole
			// fixed area.
			if ( e.ResizedTarget == ResizedTarget.HeadCell && e.TargetName == "KoteiColumn" ) {
				var column = view.HeadColumns[e.TargetName];
				if ( ( column.Cells[column.Cells.Count - 1].TextWidth + e.IncreasedWidth ) < MinColumnWidth ) {
					e.IncreasedWidth = -1 * ( column.Cells[column.Cells.Count - 1].TextWidth - 5 );
				}
				column.Cells[column.Cells.Count - 1].TextWidth = column.Cells[column.Cells.Count - 1].TextWidth + e.IncreasedWidth;
				column = view.BodyColumns[e.TargetName];
				column.Cells[column.Cells.Count - 1].TextWidth = column.Cells[column.Cells.Count - 1].TextWidth + e.IncreasedWidth;
				column.Cells["Key2MeiCell_KOTEI"].TextWidth = column.Cells["Key2MeiCell_KOTEI"].TextWidth + e.IncreasedWidth;
			} else if ( e.ResizedTarget == ResizedTarget.TreeView ) {
				this.AdjustColumnResize( view.HeadColumns["KoteiColumn"], e );
				var column = view.BodyColumns["KoteiColumn"];
				column.Cells["Key2MeiCell_KOTEI"].TextWidth = column.Cells["Key2MeiCell_KOTEI"].TextWidth + e.IncreasedWidth;
				this.AdjustColumnResize( column, e );
				this.AdjustColumnResizeForFoot( view.FootColumns["KoteiColumn"], e );
			}
		}

		/// <summary>
		/// Widens one cell of a fixed column and moves every later cell right by the same amount.
		/// Example: cells 80, 60 and 100 wide sit at X 0, 80 and 140. A +20 change to the middle
		/// cell makes it 80 wide, moves the last cell to X 160 and grows the column by 20.
		/// </summary>
		protected override void AdjustColumnResize( TormetoColumn column, ColumnUserResizedEventArgs e ) {
			TormetoCell cell = column.Cells[e.TargetName];
			int index = column.Cells.IndexOf( cell );

			// A change that would take the cell below MinColumnWidth is cut so the cell ends
			// exactly at MinColumnWidth. The cut is written back into e.IncreasedWidth, so callers
			// that reuse e see the reduced delta. Example: if MinColumnWidth were 30, a cell 40
			// wide dragged by -25 would get a delta of -10.
			if ( ( cell.TextWidth + e.IncreasedWidth ) < MinColumnWidth ) {
				e.IncreasedWidth = -1 * ( cell.TextWidth - MinColumnWidth );
			}

			column.TextWidth += e.IncreasedWidth;
			cell.TextWidth += e.IncreasedWidth;

			float posX = cell.TextLocation.X + cell.TextWidth;

			for ( int i = index + 1; i < column.Cells.Count; i++ ) {
				column.Cells[i].TextLocation = new PointF( posX, 0 );
				posX += column.Cells[i].TextWidth;
			}
		}

		protected override void AdjustColumnResizeForFoot( TormetoColumn column, ColumnUserResizedEventArgs e ) {
			// The foot keeps only the column's total width, with the same MinColumnWidth clamp.
			// Foot rows have no side-by-side cells to move.
			if ( ( column.TextWidth + e.IncreasedWidth ) < MinColumnWidth ) {
				e.IncreasedWidth = -1 * ( column.TextWidth - MinColumnWidth );
			}

			column.TextWidth += e.IncreasedWidth;
		}

		protected override void SetColWidths() {
			float mitMeisyoWidth = 0;
			// Applies the widths saved in KomokuColumnList to the grid. An item whose ColumnName
			// names a head column sets that column in head, body and foot alike. The other items
			// feed the three fixed-column cells or the tree splitter. mitMeisyoWidth adds up the
			// fixed parts that apply to the current Key2: date 80 plus number 60 plus name 150
			// gives a fixed column 290 wide.
			foreach ( KomokuItem item in this.ReportController.KomokuColumnList ) {
				// The name lookup on the head returns null for items with no column of that name.
				// Body and foot are looked up only after the head test passes, since all three
				// sections use the same column names.
				if ( this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null ) {
					this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth = item.ColumnWidth;
					this.PelrinixInquiryTable.ViewMain.BodyColumns[item.ColumnName].TextWidth = item.ColumnWidth;
					this.PelrinixInquiryTable.ViewMain.FootColumns[item.ColumnName].TextWidth = item.ColumnWidth;
				} else if ( item.Name == "TokuisakiKey" ) {
					if ( this.ReportController.CurrentCondition.Key2 == KomokuID.SYOC ) {
						mitMeisyoWidth = mitMeisyoWidth + item.ColumnWidth;
						this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["MeishoCell"].TextWidth = item.ColumnWidth;
						this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["MeishoCell"].TextWidth = item.ColumnWidth;
					}
				} else if ( item.Name == "SyohinKey" ) {
					if ( this.ReportController.CurrentCondition.Key2 == KomokuID.TOKS ) {
						mitMeisyoWidth = mitMeisyoWidth + item.ColumnWidth;
						this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["MeishoCell"].TextWidth = item.ColumnWidth;
						this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["MeishoCell"].TextWidth = item.ColumnWidth;
					}
				} else if ( item.Name == "Mitsumoribi" ) {
					mitMeisyoWidth = mitMeisyoWidth + item.ColumnWidth;
					this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["MitsumoribiCell"].TextWidth = item.ColumnWidth;
					this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["MitsumoribiCell"].TextWidth = item.ColumnWidth;
				} else if ( item.Name == "MitsumoriNo" ) {
					mitMeisyoWidth = mitMeisyoWidth + item.ColumnWidth;
					this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["MitsumoriNoCell"].TextWidth = item.ColumnWidth;
					this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["MitsumoriNoCell"].TextWidth = item.ColumnWidth;
				} else if ( item.Name == "TreeView" ) {
					// The splitter distance is stored as a float width and cast to int here. The
					// tree is visible only when a Key1 grouping is in effect.
					this.PelrinixInquiryTable.SplitterDistance = ( int )item.ColumnWidth;
					this.PelrinixInquiryTable.TreeViewVisible = this.ReportController.CurrentCondition.Key1 != KomokuID.KONG;
				}
			}

			// All three fixed columns and the spanning Key2MeiCell_KOTEI get the summed width, so
			// the heading cell stays as wide as the three cells it overlaps.
			this.PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"].TextWidth = mitMeisyoWidth;
			this.PelrinixInquiryTable.ViewMain.BodyColumns["KoteiColumn"].TextWidth = mitMeisyoWidth;
			this.PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].TextWidth = mitMeisyoWidth;
			this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["Key2MeiCell_KOTEI"].TextWidth = mitMeisyoWidth;

			// A column the current condition turns off is hidden by giving it width 0 in head,
			// body and foot. PutColWidths skips zero widths, so a hidden column keeps its last
			// saved width and gets it back once the option is switched on again.
			if ( !this.ReportController.CurrentCondition.IsKeteibi ) {
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKeteibi"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKeteibi"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColKeteibi"].TextWidth = 0;
			}

			if ( !this.ReportController.CurrentCondition.IsMitNo2 ) {
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColMitsumoriNo2"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColMitsumoriNo2"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColMitsumoriNo2"].TextWidth = 0;
			}
			if ( !this.ReportController.CurrentCondition.IsBmnTan ) {
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColBumonCode"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColBumonCode"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColBumonCode"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColTantousyaCode"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColTantousyaCode"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColTantousyaCode"].TextWidth = 0;
			}
			if ( !this.ReportController.CurrentCondition.IsTaniKubun ) {
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColTaniKubun"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColTaniKubun"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColTaniKubun"].TextWidth = 0;
			}
			// The warehouse column needs both inventory management on in SysInfo and IsSoko in the
			// condition. Either one being off hides it.
			if ( this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off || !this.ReportController.CurrentCondition.IsSoko ) {
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSokoCode"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSokoCode"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColSokoCode"].TextWidth = 0;
			}
			if ( !this.ReportController.CurrentCondition.IsIriHako ) {
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColIrisu"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColIrisu"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColIrisu"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHakosu"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHakosu"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColHakosu"].TextWidth = 0;
			}
			if ( !this.ReportController.CurrentCondition.IsTani ) {
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColTani"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColTani"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColTani"].TextWidth = 0;
			}
			if ( !this.ReportController.CurrentCondition.IsTaniKubun1SuryoTani ) {
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColTaniKubun1Suryo"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColTaniKubun1Suryo"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColTaniKubun1Suryo"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColTaniKubun1Tani"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColTaniKubun1Tani"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColTaniKubun1Tani"].TextWidth = 0;
			}
			if ( !this.ReportController.CurrentCondition.IsZeiRitsu ) {
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColZeiRitsu_KeigenZeiRitsuMark"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColZeiRitsu_KeigenZeiRitsuMark"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColZeiRitsu_KeigenZeiRitsuMark"].TextWidth = 0;
			}
			if ( !this.ReportController.CurrentCondition.IsZei ) {
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohizei"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohizei"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyohizei"].TextWidth = 0;
			}
			if ( !this.ReportController.CurrentCondition.IsHyo ) {
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHyojunKakaku"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHyojunKakaku"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColHyojunKakaku"].TextWidth = 0;
			}
			// Cost, cost tax rate, gross profit and profit rate stay hidden for a user without
			// IsArariekiUser, whatever the condition flags say.
			if ( !this.ReportController.SysInfo.IsArariekiUser || !this.ReportController.CurrentCondition.IsGenka ) {
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColGenka_ZeikomiMark"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColGenka_ZeikomiMark"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColGenka_ZeikomiMark"].TextWidth = 0;
			}
			if ( !this.ReportController.SysInfo.IsArariekiUser || !this.ReportController.CurrentCondition.IsGenkaZeiRitsu ) {
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColGenkaZeiRitsu_KeigenZeiRitsuMark"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColGenkaZeiRitsu_KeigenZeiRitsuMark"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColGenkaZeiRitsu_KeigenZeiRitsuMark"].TextWidth = 0;
			}
			if ( !this.ReportController.SysInfo.IsArariekiUser || !this.ReportController.CurrentCondition.IsArari ) {
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColArarieki"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColArarieki"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColArarieki"].TextWidth = 0;
			}
			if ( !this.ReportController.SysInfo.IsArariekiUser || !this.ReportController.CurrentCondition.IsRitsu ) {
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColRiekiritsu"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColRiekiritsu"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColRiekiritsu"].TextWidth = 0;
			}
			if ( !this.ReportController.CurrentCondition.IsBaitan ) {
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColBaiTanka"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColBaiTanka"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColBaiTanka"].TextWidth = 0;
			}
			if ( !this.ReportController.CurrentCondition.IsBaika ) {
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColBaikaKingaku"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColBaikaKingaku"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColBaikaKingaku"].TextWidth = 0;
			}
			if ( !this.ReportController.CurrentCondition.IsSKomoku1 ) {
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinKomoku1"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinKomoku1"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyohinKomoku1"].TextWidth = 0;
			}
			if ( !this.ReportController.CurrentCondition.IsSKomoku2 ) {
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinKomoku2"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinKomoku2"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyohinKomoku2"].TextWidth = 0;
			}
			if ( !this.ReportController.CurrentCondition.IsSKomoku3 ) {
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinKomoku3"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinKomoku3"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyohinKomoku3"].TextWidth = 0;
			}
			if ( !this.ReportController.CurrentCondition.IsUKomoku1 ) {
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageKomoku1"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageKomoku1"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColUriageKomoku1"].TextWidth = 0;
			}
			if ( !this.ReportController.CurrentCondition.IsUKomoku2 ) {
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageKomoku2"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageKomoku2"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColUriageKomoku2"].TextWidth = 0;
			}
			if ( !this.ReportController.CurrentCondition.IsUKomoku3 ) {
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageKomoku3"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageKomoku3"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColUriageKomoku3"].TextWidth = 0;
			}
			if ( !this.ReportController.CurrentCondition.IsBiko ) {
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColBiko"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColBiko"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColBiko"].TextWidth = 0;
			}
			if ( !this.ReportController.CurrentCondition.IsSyohinMei2 ) {
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinMei2"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinMei2"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyohinMei2"].TextWidth = 0;
			}
			if ( !this.ReportController.CurrentCondition.IsKikaku ) {
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKikaku"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKikaku"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColKikaku"].TextWidth = 0;
			}
			if ( !this.ReportController.CurrentCondition.IsColor ) {
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColColor"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColColor"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColColor"].TextWidth = 0;
			}
			if ( !this.ReportController.CurrentCondition.IsSize ) {
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSize"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSize"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColSize"].TextWidth = 0;
			}
		}

		protected override void PutColWidths() {
			// Inverse of SetColWidths: reads the current grid widths back into KomokuColumnList so
			// they survive a rebuild of the columns or the item-selection dialog. A null list
			// leaves nothing to update.
			if ( this.ReportController.KomokuColumnList == null ) {
				return;
			}

			this.ReportController.KomokuColumnList.ForEach( delegate( KomokuItem item ) {
				if ( this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null ) {
					// A width of 0 means SetColWidths hid the column. The stored width is then
					// left alone rather than overwritten with 0.
					if ( this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth != 0 ) {
						item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth;
					}
				} else if ( item.Name == "TokuisakiKey" ) {
					// The name-cell width goes back only into the item SetColWidths took it from
					// for the current Key2. The item for the other Key2 setting keeps its own
					// width.
					if ( this.ReportController.CurrentCondition.Key2 == KomokuID.SYOC ) {
						item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["MeishoCell"].TextWidth;
					}
				} else if ( item.Name == "SyohinKey" ) {
					if ( this.ReportController.CurrentCondition.Key2 == KomokuID.TOKS ) {
						item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["MeishoCell"].TextWidth;
					}
				} else if ( item.Name == "Mitsumoribi" ) {
					item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["MitsumoribiCell"].TextWidth;
				} else if ( item.Name == "MitsumoriNo" ) {
					item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["MitsumoriNoCell"].TextWidth;
				} else if ( item.Name == "TreeView" ) {
					// SplitterDistance is an int and is stored directly into the float width.
					item.ColumnWidth = this.PelrinixInquiryTable.SplitterDistance;
				}
			} );
		}

		protected override void UpdateRowCount( ) {
			base.UpdateRowCount( );
			// Builds one tree node per distinct Key1Code among Header rows, in order of first
			// appearance, since GroupBy keeps that order. Groups whose key already has a node are
			// skipped.
			if ( this.ReportController.CurrentCondition.Key1 != KomokuID.KONG ) {
				string text = string.Empty;
				// Keyグループ単位で集計
				var groups = this.ViewDocument.ReportResult.Where( target => target.DataKubun == BEH2500.DataKubunType.Header ).GroupBy( target => target.Key1Code );
				foreach ( var target in groups ) {
					// key単位で作成するツリービューデータを探す
					if ( !this.PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary( target.Key ) ) {
						// The node text depends on Key1. For KomokuID.MITD the key is edited with
						// EditDate. The Key1 value tested below uses the department-group
						// formatter. Any other key uses the code plus the names carried by the
						// group's first row.
						if ( this.ReportController.CurrentCondition.Key1 == KomokuID.MITD ) {
							text = KomokuEdit.EditDate( this.ReportController.SysInfo.Nengo, 0, target.Key );
						} else {
							var entity = target.First( );
							string key1Name1 = entity.Key1Mei1;
							string key1Name2 = entity.Key1Mei2;
							if ( ( int )this.ReportController.CurrentCondition.Key1 == 148 ) {// 書式印刷条件の場合の部門グループは特殊な編集を伴う(TreeViewに表示するのはグループ名ではない為)
								text = KomokuEdit.EditFormBumonGroupCode( this.ReportController.SysInfo.BumonKeta, target.Key, key1Name1 );
							} else {
								text = KomokuEdit.EditCode( this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, target.Key, key1Name1, key1Name2 );
							}
						}

						// The key code serves both as the node key, which ContainsKeyOnBinary
						// checks above, and as the Tag that TreeViewBeforeSelect later passes to
						// FindDisplayEntities.
						this.PelrinixInquiryTable.TreeView.Nodes.Add( target.Key, text ).Tag = target.Key;
					}
				}

				// Once the nodes exist the first one is selected. Its key is the first group in
				// appearance order, the same group FindDisplayEntities returns when it gets no key
				// code.
				if ( 0 < this.PelrinixInquiryTable.TreeView.Nodes.Count ) {
					this.TreeViewSelectedNode = this.PelrinixInquiryTable.TreeView.Nodes[0];
				}
			}
		}

		/// <summary>
		/// 集計行の更新を行います
		/// </summary>
		private void UpdateFooter( ) {
			// Footer rows come from the current DisplayEntity, so nothing happens until
			// UpdateViewData has stored one.
			if ( this.ViewDocument == null || this.ViewDocument.DisplayEntity == null ) {
				return;
			}

			var footerBEH2500List = this.FindFooterDisplayEntities( this.ViewDocument.DisplayEntity ).ToList( );
			int footerCount = footerBEH2500List.Count;
			// Rebuilding the foot columns discards their widths. So the current widths are first
			// saved with PutColWidths. The foot is then rebuilt with one row per footer entity and
			// the view refreshed. Finally SetColWidths restores the widths and the zero-width
			// hiding. FootTextHeight is set to the same count, overriding the height
			// InitializeFootText chose.
			this.PutColWidths( );
			this.InitializeFootColumn( footerCount );
			this.PelrinixInquiryTable.ViewMain.UpdateView( );
			this.SetColWidths( );
			this.PelrinixInquiryTable.ViewMain.FootTextHeight = footerCount;

			// 会計月計件数
			int monthCount = footerBEH2500List.Count( target => target.DataKubun == BEH2500.DataKubunType.KaikeiGetsuSyukei || target.DataKubun == BEH2500.DataKubunType.KaikeiGetsuZeiRitsuBetsuSyukei );
			// 期間計件数
			int timeCount = footerBEH2500List.Count( target => target.DataKubun == BEH2500.DataKubunType.KikanSyukei || target.DataKubun == BEH2500.DataKubunType.KikanZeiRitsuBetsuSyukei );

			// monthCount and timeCount count the month and period total rows, plain and tax-rate
			// breakdown together. When exactly one row of a kind exists, UpdateFootCellValue is
			// told to show its title on it. The row number passed is 1-based to match the
			// KoteiCell and value cell names.
			for ( int index = 0; index < footerBEH2500List.Count; index++ ) {
				this.UpdateFootCellValue( footerBEH2500List[index], index + 1, monthCount == 1, timeCount == 1 );
			}
		}

		private IEnumerable<BEH2500> FindFooterDisplayEntities( IEnumerable<BEH2500> displayEntitie ) {
			// 表示対象
			var displayFooterBEH2500List = displayEntitie.Where( entity =>
				( this.ReportController.CurrentCondition.IsGokei && entity.DataKubun == BEH2500.DataKubunType.KaikeiGetsuSyukei )
				|| ( this.ReportController.CurrentCondition.IsGokei && this.ReportController.CurrentCondition.IsZei && entity.DataKubun == BEH2500.DataKubunType.KaikeiGetsuZei )
				|| ( this.ReportController.CurrentCondition.IsZeiRitsu && this.ReportController.CurrentCondition.IsZeiRitsuBetsuUchiwake && entity.DataKubun == BEH2500.DataKubunType.KaikeiGetsuZeiRitsuBetsuSyukei )
				|| ( this.ReportController.CurrentCondition.IsZeiRitsu && this.ReportController.CurrentCondition.IsZeiRitsuBetsuUchiwake && this.ReportController.CurrentCondition.IsZei && entity.DataKubun == BEH2500.DataKubunType.KaikeiGetsuZeiRitsuBetsuZei ) )
				?? new List<BEH2500>( );

			// 期間合計データ
			var timeFooterBEH2500List = this.ViewDocument.ReportResult.Where( entity =>
				( this.ReportController.CurrentCondition.IsGokei && entity.DataKubun == BEH2500.DataKubunType.KikanSyukei )
				|| ( this.ReportController.CurrentCondition.IsGokei && this.ReportController.CurrentCondition.IsZei && entity.DataKubun == BEH2500.DataKubunType.KikanZei )
				|| ( this.ReportController.CurrentCondition.IsZeiRitsu && this.ReportController.CurrentCondition.IsZeiRitsuBetsuUchiwake && entity.DataKubun == BEH2500.DataKubunType.KikanZeiRitsuBetsuSyukei )
				|| ( this.ReportController.CurrentCondition.IsZeiRitsu && this.ReportController.CurrentCondition.IsZeiRitsuBetsuUchiwake && this.ReportController.CurrentCondition.IsZei && entity.DataKubun == BEH2500.DataKubunType.KikanZeiRitsuBetsuZei ) )
				?? new List<BEH2500>( );
			// Month-level rows come from the displayed entities, which belong to the selected
			// group. Period rows come from the whole ReportResult, because FindDisplayEntities
			// drops every Kikan row. Month rows come first, so they fill the upper foot rows and
			// period totals the lower ones. Example: with only IsGokei on, one KaikeiGetsuSyukei
			// and one KikanSyukei row give two footer rows.
			return displayFooterBEH2500List.Concat( timeFooterBEH2500List );
		}

		private void UpdateFootCellValue( BEH2500 target, int rowNumber, bool isShowKeyTitle, bool isShowKikanTitle ) {
			if ( target == null ) {
				return;
			}

			// Decides the title for this footer row. A month total row gets the Key1 total title
			// when it is the only month total or when the tax-rate breakdown is off. With the
			// breakdown on, only the breakdown row marked IsTopTotal gets it. Period rows follow
			// the same rule with the period-total title. Any other row gets an empty title.
			bool isShowKaikeiMonthTitle = ( isShowKeyTitle && target.DataKubun == BEH2500.DataKubunType.KaikeiGetsuSyukei )
				|| ( target.DataKubun == BEH2500.DataKubunType.KaikeiGetsuSyukei && !( this.ReportController.CurrentCondition.IsZeiRitsu && this.ReportController.CurrentCondition.IsZeiRitsuBetsuUchiwake ) )
				|| ( target.DataKubun == BEH2500.DataKubunType.KaikeiGetsuZeiRitsuBetsuSyukei && target.IsTopTotal );
			bool isShowKikannTitle = ( isShowKikanTitle && target.DataKubun == BEH2500.DataKubunType.KikanSyukei )
				|| ( target.DataKubun == BEH2500.DataKubunType.KikanSyukei && !( this.ReportController.CurrentCondition.IsZeiRitsuBetsuUchiwake && this.ReportController.CurrentCondition.IsZeiRitsu ) )
				|| ( target.DataKubun == BEH2500.DataKubunType.KikanZeiRitsuBetsuSyukei && target.IsTopTotal );
			string keyCodeText = isShowKaikeiMonthTitle ? KomokuEdit.EditBunruiId( this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, true ) + "計" : ( isShowKikannTitle ? "期 間  合 計" : string.Empty );

			// Every value is formatted up front. Which ones reach the foot depends on the row kind
			// checked below.
			string suryoText = ClTool.GetDisplayString( target.Suryo, target.SuryoKeta, NumericEditType.Number, false, false );
			string mitsumoriKingakuText = ClTool.GetDisplayString( target.MitsumoriKingaku, Digit.None, NumericEditType.Kingaku, false, false );
			if ( this.ReportController.CurrentCondition.IsZeikomiKingakuMark ) {
				mitsumoriKingakuText = KomokuEdit.EditZeikomiMark( mitsumoriKingakuText, false );
			}
			string syohizeiText = this.ReportController.GetShohizeiDisplayText( target );
			string genkaText = ClTool.GetDisplayString( target.Genka, Digit.None, NumericEditType.Kingaku, false, false );
			if ( this.ReportController.CurrentCondition.IsZeikomiGenkaMark ) {
				genkaText = KomokuEdit.EditZeikomiMark( genkaText, false );
			}
			string arariekiText = ClTool.GetDisplayString( target.Ararieki, Digit.None, NumericEditType.Kingaku, false, false );
			string riekiritsuText = ClTool.GetDisplayString( target.Riekiritsu, Digit.None, NumericEditType.Keisan1Keta, false, false );
			string baikaKingakuText = ClTool.GetDisplayString( target.BaikaKingaku, Digit.None, NumericEditType.Kingaku, false, false );

			string syohinKomoku1 = ClTool.GetDisplayString( target.SyohinKomoku1, this.ReportController.SysInfo.SyohinKomoku1SyosuKeta, NumericEditType.KeisanSosuKeta, false, false );
			string syohinKomoku2 = ClTool.GetDisplayString( target.SyohinKomoku2, this.ReportController.SysInfo.SyohinKomoku2SyosuKeta, NumericEditType.KeisanSosuKeta, false, false );
			string syohinKomoku3 = ClTool.GetDisplayString( target.SyohinKomoku3, this.ReportController.SysInfo.SyohinKomoku3SyosuKeta, NumericEditType.KeisanSosuKeta, false, false );
			string uriageKomoku1 = ClTool.GetDisplayString( target.UriageKomoku1, this.ReportController.SysInfo.UriageKomoku1SyosuKeta, NumericEditType.KeisanSosuKeta, false, false );
			string uriageKomoku2 = ClTool.GetDisplayString( target.UriageKomoku2, this.ReportController.SysInfo.UriageKomoku2SyosuKeta, NumericEditType.KeisanSosuKeta, false, false );
			string uriageKomoku3 = ClTool.GetDisplayString( target.UriageKomoku3, this.ReportController.SysInfo.UriageKomoku3SyosuKeta, NumericEditType.KeisanSosuKeta, false, false );

			// Uses a .NET numeric format whose decimal count is the numeric value of
			// TaniKubun1SuryoKeta. If that value is 2, the format becomes {0:n2} and turns 1234.5
			// into 1,234.50, with group separators from the current culture.
			string taniKubun1Suryo = string.Format( "{0:n" + ( ( int )target.TaniKubun1SuryoKeta ).ToString( ) + "}", target.TaniKubun1Suryo );
			string zeiritsuText = this.ReportController.GetZeiRitsuDisplayText( target );

			// The title goes into the fixed cell's FixText, found by the same 1-based number as
			// this row's value cells.
			this.PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].Cells["KoteiCell" + rowNumber.ToString( )].CellStyle.FixText = keyCodeText;

			// Consumption tax is written for every footer row. The other amounts are written only
			// for rows that are not one of the four tax-only kinds, so a tax row shows just its
			// title and tax.
			this.PelrinixInquiryTable.ViewMain.SetFootCellValue( "SyohizeiCell" + rowNumber.ToString( ), syohizeiText );

			if ( target.DataKubun != BEH2500.DataKubunType.KaikeiGetsuZei && target.DataKubun != BEH2500.DataKubunType.KaikeiGetsuZeiRitsuBetsuZei && target.DataKubun != BEH2500.DataKubunType.KikanZei && target.DataKubun != BEH2500.DataKubunType.KikanZeiRitsuBetsuZei ) {
				this.PelrinixInquiryTable.ViewMain.SetFootCellValue( "MitsumoriKingakuCell" + rowNumber.ToString( ), mitsumoriKingakuText );
				this.PelrinixInquiryTable.ViewMain.SetFootCellValue( "GenkaCell" + rowNumber.ToString( ), genkaText );
				this.PelrinixInquiryTable.ViewMain.SetFootCellValue( "ArariekiCell" + rowNumber.ToString( ), arariekiText );
				this.PelrinixInquiryTable.ViewMain.SetFootCellValue( "BaikaKingakuCell" + rowNumber.ToString( ), baikaKingakuText );
				this.PelrinixInquiryTable.ViewMain.SetFootCellValue( "ZeiRitsuCell" + rowNumber.ToString( ), zeiritsuText );
				// The profit rate is shown only when JunMitsumoriKingaku is non-zero, and never
				// when JunMitsumoriKingaku is negative while gross profit is positive. The body's
				// RiekiritsuCell applies the same rule. Example: -500 with Ararieki 100 leaves the
				// cell empty, while 1000 with Ararieki 100 shows it.
				if ( target.JunMitsumoriKingaku != 0 ) {
					if ( target.Ararieki <= 0 || target.JunMitsumoriKingaku >= 0 ) {
						this.PelrinixInquiryTable.ViewMain.SetFootCellValue( "RiekiritsuCell" + rowNumber.ToString( ), riekiritsuText );
					}
				}
				// Each configurable product or sales item appears in the foot only when SysInfo
				// switches on its total.
				if ( this.ReportController.SysInfo.SyohinKomoku1Gokei == OnOffType.On ) {
					this.PelrinixInquiryTable.ViewMain.SetFootCellValue( "SyohinKomoku1Cell" + rowNumber.ToString( ), syohinKomoku1 );
				}

				if ( this.ReportController.SysInfo.SyohinKomoku2Gokei == OnOffType.On ) {
					this.PelrinixInquiryTable.ViewMain.SetFootCellValue( "SyohinKomoku2Cell" + rowNumber.ToString( ), syohinKomoku2 );
				}
				if ( this.ReportController.SysInfo.SyohinKomoku3Gokei == OnOffType.On ) {
					this.PelrinixInquiryTable.ViewMain.SetFootCellValue( "SyohinKomoku3Cell" + rowNumber.ToString( ), syohinKomoku3 );
				}
				if ( this.ReportController.SysInfo.UriageKomoku1Gokei == OnOffType.On ) {
					this.PelrinixInquiryTable.ViewMain.SetFootCellValue( "UriageKomoku1Cell" + rowNumber.ToString( ), uriageKomoku1 );
				}
				if ( this.ReportController.SysInfo.UriageKomoku2Gokei == OnOffType.On ) {
					this.PelrinixInquiryTable.ViewMain.SetFootCellValue( "UriageKomoku2Cell" + rowNumber.ToString( ), uriageKomoku2 );
				}
				if ( this.ReportController.SysInfo.UriageKomoku3Gokei == OnOffType.On ) {
					this.PelrinixInquiryTable.ViewMain.SetFootCellValue( "UriageKomoku3Cell" + rowNumber.ToString( ), uriageKomoku3 );
				}
				// Quantities are written into the foot only when InjiTypeSyohin is set in the
				// condition.
				if ( this.ReportController.CurrentCondition.InjiTypeSyohin ) {
					this.PelrinixInquiryTable.ViewMain.SetFootCellValue( "SuryoCell" + rowNumber.ToString( ), suryoText );
					this.PelrinixInquiryTable.ViewMain.SetFootCellValue( "TaniKubun1SuryoCell" + rowNumber.ToString( ), taniKubun1Suryo );
				}
			}
		}

		/// <summary>
		/// 画面データの取得
		/// </summary>
		private IEnumerable<BEH2500> FindDisplayEntities( string key1Code = null ) {
			// 期間集計以外のレコードが対象
			var list = this.ViewDocument.ReportResult.FindAll(
				entity =>
					entity.DataKubun != BEH2500.DataKubunType.KikanSyukei
					&& entity.DataKubun != BEH2500.DataKubunType.KikanZei
					&& entity.DataKubun != BEH2500.DataKubunType.KikanZeiRitsuBetsuSyukei
					&& entity.DataKubun != BEH2500.DataKubunType.KikanZeiRitsuBetsuZei );

			// キー1の指定がない場合は全データ
			if ( this.ReportController.CurrentCondition.Key1 == KomokuID.KONG ) {
				// Without grouping, every non-period row is returned, month totals included.
				// Period rows are left out here and reach the foot through
				// FindFooterDisplayEntities instead.
				return list;
			}

			// Without a key code, the first Key1 group in appearance order is returned, matching
			// the first tree node that UpdateRowCount selects. An empty list gives an empty
			// result. With a key code, only rows of that Key1Code are kept, so an unknown code
			// gives an empty list.
			if ( string.IsNullOrEmpty( key1Code ) ) {
				// Keyグループ単位で集計
				var groups = list.GroupBy( entity => entity.Key1Code );
				if ( groups.Any( ) == false ) {
					return new List<BEH2500>( );
				}
				return groups.First( ).ToList( );
			} else {
				// キー行で選択した行のみ
				return list.FindAll( entity => entity.Key1Code == key1Code );
			}
		}

		/// <summary>
		/// 画面データを保持するモデルを更新します
		/// </summary>
		/// <param name="displayEntities"></param>
		private void UpdateViewData( IEnumerable<BEH2500> displayEntities ) {
			// ViewMain_DemandCellData reads DisplayEntity by row index. The old rows are therefore
			// cleared and the count set to 0 before the list is replaced.
			this.PelrinixInquiryTable.ViewMain.Rows.Clear( );
			this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;

			// ToList copies the sequence into a list. Indexing by row in DemandCellData,
			// ExecuteZoom, GetZoomEnabled and GetRowCopyData then works on this fixed list.
			this.ViewDocument.DisplayEntity = displayEntities.ToList( );
			// The grid's row count leaves out the four month-total kinds, which the foot shows
			// instead, although the list still holds them. Example: 10 entities, 2 of them
			// KaikeiGetsuSyukei and KaikeiGetsuZei, give 8 data rows.
			this.PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count( entity => entity.DataKubun != BEH2500.DataKubunType.KaikeiGetsuSyukei && entity.DataKubun != BEH2500.DataKubunType.KaikeiGetsuZei && entity.DataKubun != BEH2500.DataKubunType.KaikeiGetsuZeiRitsuBetsuSyukei && entity.DataKubun != BEH2500.DataKubunType.KaikeiGetsuZeiRitsuBetsuZei );

			this.PelrinixInquiryTable.ViewMain.TabStop = true;
			// Order matters here. The record count and the scroll to top come before UpdateView.
			// UpdateFooter runs after it because it reads the new DisplayEntity and rebuilds the
			// foot. Focus then goes to the grid without grouping, or to the tree with it.
			this.UpdateKensu( );
			this.PelrinixInquiryTable.ViewMain.ScrollVertical( false, ScrollChangeType.Top );
			this.PelrinixInquiryTable.ViewMain.UpdateView( );
			this.UpdateFooter( );
			if ( this.ReportController.CurrentCondition.Key1 == KomokuID.KONG ) {
				this.PelrinixInquiryTable.ViewMain.Focus( );
			} else {
				this.PelrinixInquiryTable.TreeView.Select( );
			}
			this.SetMinimumSize( );
		}

		private void UpdateKensu( ) {
			if ( this.ViewDocument.DisplayEntity != null ) {
				// The count shown includes only Header rows, so heading, subtotal and computed
				// rows do not add to it. StatusBar.Update repaints the status bar at once.
				this.RecordCount.Text = string.Format( "{0}件", this.ViewDocument.DisplayEntity.Count( entity => entity.DataKubun == BEH2500.DataKubunType.Header ) );
				this.StatusBar.Update( );
			}
		}



		private void MainForm_TreeViewBeforeSelect( object sender, TreeViewCancelEventArgs e ) {
			// Nothing is loaded while no node is selected or no result exists; the first display
			// comes from ViewCompleted. Otherwise the rows are fetched for the node about to be
			// selected, using its Tag, which holds the Key1 code set in UpdateRowCount.
			if ( this.PelrinixInquiryTable.TreeView.SelectedNode == null || this.ViewDocument?.ReportResult == null ) {
				return;
			}
			// 表示値取得
			var displayEntities = this.FindDisplayEntities( e.Node?.Tag?.ToString( ) );
			// If that node's footer rows would not fit, the selection is cancelled. The tree stays
			// on the previous node and the grid keeps its current data.
			if ( !this.CanDisplay( displayEntities ) ) {
				//税率別内訳への遷移を阻止してエラー表示
				TormetoMessageBox.ShowExclamation( this, "照会画面の行数が足りないため、税率別内訳を表示できません。\r\n照会画面の行数を増やしてから、実行してください。", this.ReportController.Caption );
				e.Cancel = true;
				return;
			}
			// 表示
			this.UpdateViewData( displayEntities );
		}

		protected override void ViewMain_DemandCellData( object sender, DemandCellEventArgs args ) {
			if ( this.ViewDocument == null || this.ViewDocument.DisplayEntity == null ) {
				return;
			}

			// Called for each cell with a row index into DisplayEntity. An index past the end of
			// the list returns at once. Each branch below blanks a cell simply by leaving
			// args.NewValue unset.
			if ( args.RowIndex >= this.ViewDocument.DisplayEntity.Count ) {
				return;
			}

			var report = this.ViewDocument.DisplayEntity[args.RowIndex];

			//奇数行、偶数行関係なく罫線表示をつける為にCell表示部に対し処理を行う。
			var reRowCell = new TormetoRowCell( args.Name );
			// A fresh row cell is made for each request. The fixed-column cells assign it to
			// args.RowCell so their border can be chosen per row. On Refer rows the border is
			// removed so the spanning heading is drawn without lines across it.
			if ( args.Name == "MitsumoribiCell" ) {
				args.RowCell = reRowCell;
				if ( report.DataKubun == BEH2500.DataKubunType.Refer ) {
					args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
				} else {
					args.RowCell.CellStyle.BorderSide = CellBorderSide.Border3D;
					// The date appears only on the first detail row of an estimate and only when
					// non-zero, so later rows of that estimate stay blank. It is edited in the
					// Nengo style from SysInfo.
					if ( report.IsFirstMeisai && report.Mitsumoribi != 0 ) {
						args.NewValue = KomokuEdit.EditDate( this.ReportController.SysInfo.Nengo, 1, ( int )report.Mitsumoribi );
					}
				}
			} else if ( args.Name == "MitsumoriNoCell" ) {
				args.RowCell = reRowCell;
				if ( report.DataKubun == BEH2500.DataKubunType.Refer ) {
					args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
				} else {
					args.RowCell.CellStyle.BorderSide = CellBorderSide.Border3D;
					// The number appears only on Header rows that are the first detail of their
					// estimate and only when non-zero.
					if ( report.DataKubun == BEH2500.DataKubunType.Header && report.IsFirstMeisai && report.MitsumoriNo != 0 ) {
						args.NewValue = report.MitsumoriNo;
					}
				}
			} else if ( args.Name == "MeishoCell" ) {
				args.RowCell = reRowCell;
				if ( report.DataKubun == BEH2500.DataKubunType.Refer ) {
					args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
				} else {
					args.RowCell.CellStyle.BorderSide = CellBorderSide.Border3D;
					switch ( report.DataKubun ) {
						case BEH2500.DataKubunType.Header:
							// On Header rows the name cell shows the customer code and names. When
							// Key2 is KomokuID.TOKS it shows the product instead: code plus name
							// when IsScd is set, otherwise the name alone.
							if ( this.ReportController.CurrentCondition.Key2 != KomokuID.TOKS ) {
								args.NewValue = KomokuEdit.EditCode( KomokuID.TOKS, this.ReportController.SysInfo, report.TokuisakiCode, report.TokuisakiMei1, report.TokuisakiMei2 );
							} else {
								if ( this.ReportController.CurrentCondition.IsScd ) {
									args.NewValue = KomokuEdit.EditCode( KomokuID.SYOC, this.ReportController.SysInfo, report.SyohinCode, report.SyohinMei );
								} else {
									args.NewValue = report.SyohinMei;
								}
							}
							break;
						case BEH2500.DataKubunType.Keisan:
						case BEH2500.DataKubunType.KosuTanka:
						case BEH2500.DataKubunType.Kosu:
						case BEH2500.DataKubunType.Total:
						case BEH2500.DataKubunType.KosuTotal:
							args.NewValue = report.SyohinMei;
							break;
						case BEH2500.DataKubunType.Key2Syukei:
							// A Key2 subtotal gets the centred total label only when it is the top
							// total row. It does not get it when the tax-rate breakdown is on and
							// a Key2ZeiRitsuBetsuSyukei row with the same Key2Code exists; that
							// breakdown row then carries the label. Exists scans the whole list on
							// each such request.
							if ( !report.IsTopTotal
								|| ( ( this.ReportController.CurrentCondition.IsZeiRitsu && this.ReportController.CurrentCondition.IsZeiRitsuBetsuUchiwake && this.ViewDocument.DisplayEntity.Exists( target => report.Key2Code == target.Key2Code && target.DataKubun == BEH2500.DataKubunType.Key2ZeiRitsuBetsuSyukei ) ) ) ) {
								break;
							}
							args.RowCell.CellStyle.Alignment = StringAlignment.Center;
							args.NewValue = "【" + KomokuEdit.EditBunruiId( this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, true ) + "計】";
							break;
						case BEH2500.DataKubunType.Key2ZeiRitsuBetsuSyukei:
							if ( !report.IsTopTotal ) {
								break;
							}
							args.RowCell.CellStyle.Alignment = StringAlignment.Center;
							args.NewValue = "【" + KomokuEdit.EditBunruiId( this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, true ) + "計】";
							break;
					}
				}
			} else if ( args.Name == "Key2MeiCell_KOTEI" ) {
				// On Refer rows the spanning cell shows a ■ mark followed by the Key2 code and
				// names. All other cells on these rows stay empty because of the early return
				// below.
				if ( report.DataKubun == BEH2500.DataKubunType.Refer ) {
					args.NewValue = "■" + KomokuEdit.EditCode( this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, report.Key2Code, report.Key2Mei1, report.Key2Mei2 );
				}
			} else {
				if ( report.DataKubun == BEH2500.DataKubunType.Refer ) {
					return;
				}

				switch ( args.Name ) {
					case "KeteibiCell":
						// The decision date appears once per estimate, on its first detail row,
						// followed by the text GetKeteiMark returns for the row's decision mark.
						if ( report.IsFirstMeisai && report.Keteibi != 0 ) {
							args.NewValue = KomokuEdit.EditDate( this.ReportController.SysInfo.Nengo, 1, ( int )report.Keteibi ) + this.ReportController.GetKeteiMark( report.KeteiMark );
						}
						break;
					case "MitsumoriNo2Cell":
						if ( report.DataKubun == BEH2500.DataKubunType.Header && report.IsFirstMeisai ) {
							args.NewValue = report.DenpyoNo2;
						}
						break;
					case "BumonCodeCell":
						if ( report.IsFirstMeisai ) {
							args.NewValue = report.BumonCode;
						}
						break;
					case "TantousyaCodeCell":
						if ( report.IsFirstMeisai ) {
							args.NewValue = report.TantosyaCode;
						}
						break;
					case "TaniKubunCell":
						// The unit division is shown only on Header rows of master items, and the
						// warehouse on any master row.
						if ( report.MasterKubun == MasterType.Master && report.DataKubun == BEH2500.DataKubunType.Header ) {
							args.NewValue = KomokuEdit.GetTaniKubunMei( report.TaniKubun, this.ReportController.SysInfo );
						}
						break;
					case "SokoCodeCell":
						if ( report.MasterKubun == MasterType.Master ) {
							args.NewValue = report.SokoCode;
						}
						break;
					case "SyohinMei2Cell":
						args.NewValue = report.SyohinMei2;
						break;
					default:
						// For a Kibo master row with zero quantity, all the cells handled below
						// stay empty.
						if ( report.MasterKubun == MasterType.Kibo && report.Suryo == 0 ) {
							break;
						}

						switch ( args.Name ) {
							case "IrisuCell":
								if ( report.Irisu != 0 ) {
									args.NewValue = ClTool.GetDisplayString( report.Irisu, report.IrisuKeta, NumericEditType.Irisu, true, false );
								}
								break;
							case "HakosuCell":
								if ( report.Hakosu != 0 ) {
									args.NewValue = ClTool.GetDisplayString( report.Hakosu, report.HakosuKeta, NumericEditType.Hakosu, true, false );
								}
								break;
							case "SuryoCell":
								switch ( report.DataKubun ) {
									case BEH2500.DataKubunType.Header:
										// On Header rows the quantity shows for Master, Kibo and
										// Keisan items when non-zero. On Key2 subtotals it shows
										// only when InjiTypeSyohin is set and the subtotal's
										// product master kind is not Total, Kosu or Keisan.
										if ( report.Suryo != 0 && ( report.MasterKubun == MasterType.Master || report.MasterKubun == MasterType.Kibo || report.MasterKubun == MasterType.Keisan ) ) {
											args.NewValue = ClTool.GetDisplayString( report.Suryo, report.SuryoKeta, NumericEditType.Suryo, true, false );
										}
										break;
									case BEH2500.DataKubunType.Key2Syukei:
									case BEH2500.DataKubunType.Key2ZeiRitsuBetsuSyukei:
										if ( this.ReportController.CurrentCondition.InjiTypeSyohin && report.MasterKubunSyohin != MasterType.Total && report.MasterKubunSyohin != MasterType.Kosu && report.MasterKubunSyohin != MasterType.Keisan ) {
											args.NewValue = ClTool.GetDisplayString( report.Suryo, report.SuryoKeta, NumericEditType.KeisanSyosuKeta, false, false );
										}
										break;
								}
								break;
							case "TaniKubun1SuryoCell":
								switch ( report.DataKubun ) {
									case BEH2500.DataKubunType.Header:
										if ( report.TaniKubun1Suryo != 0 && ( report.MasterKubun == MasterType.Master || report.MasterKubun == MasterType.Kibo ) ) {
											args.NewValue = ClTool.GetDisplayString( report.TaniKubun1Suryo, report.TaniKubun1SuryoKeta, NumericEditType.Suryo, true, false );
										}
										break;
									case BEH2500.DataKubunType.Key2Syukei:
									case BEH2500.DataKubunType.Key2ZeiRitsuBetsuSyukei:
										if ( this.ReportController.CurrentCondition.InjiTypeSyohin && report.MasterKubunSyohin != MasterType.Total && report.MasterKubunSyohin != MasterType.Kosu && report.MasterKubunSyohin != MasterType.Keisan ) {
											args.NewValue = ClTool.GetDisplayString( report.TaniKubun1Suryo, report.TaniKubun1SuryoKeta, NumericEditType.KeisanSyosuKeta, false, false );
										}
										break;
								}
								break;
							case "TaniCell":
								if ( report.MasterKubun == MasterType.Master || report.MasterKubun == MasterType.Keisan || report.MasterKubun == MasterType.Kibo ) {
									args.NewValue = report.Tani;
								}
								break;
							case "TaniKubun1TaniCell":
								if ( report.MasterKubun == MasterType.Master || report.MasterKubun == MasterType.Kibo ) {
									args.NewValue = report.TaniKubun1Tani;
								}
								break;
							case "TankaCell":
								if ( report.Tanka != 0 ) {
									if ( report.MasterKubun == MasterType.Master ) {
										args.NewValue = ClTool.GetDisplayString( report.Tanka, report.TankaKeta, NumericEditType.Tanka, true, false );
									}
								}
								break;
							case "KikakuCell":
								args.NewValue = report.KikakuKataban;
								break;
							case "ColorCell":
								args.NewValue = report.Color;
								break;
							case "SizeCell":
								args.NewValue = report.Size;
								break;
							default:
								// Kibo master rows never show the money and item cells handled in
								// this branch.
								if ( report.MasterKubun == MasterType.Kibo ) {
									break;
								}

								switch ( args.Name ) {
									case "MitsumoriKingakuCell":
										switch ( report.DataKubun ) {
											case BEH2500.DataKubunType.Header:
												args.NewValue = ClTool.GetDisplayString( report.MitsumoriKingaku, Digit.None, NumericEditType.Kingaku, false, false );
												break;
											case BEH2500.DataKubunType.Keisan:
											case BEH2500.DataKubunType.Kosu:
											case BEH2500.DataKubunType.Key2Syukei:
											case BEH2500.DataKubunType.Key2ZeiRitsuBetsuSyukei:
												// For Keisan and Kosu rows and for Key2 subtotals,
												// the amount is Gokei when CanUseDenkei is set and
												// MitsumoriKingaku otherwise. KosuTanka rows leave
												// the cell empty.
												if ( this.ReportController.CurrentCondition.CanUseDenkei ) {
													args.NewValue = ClTool.GetDisplayString( report.Gokei, Digit.None, NumericEditType.Kingaku, false, false );
												} else {
													args.NewValue = ClTool.GetDisplayString( report.MitsumoriKingaku, Digit.None, NumericEditType.Kingaku, false, false );
												}
												break;
											case BEH2500.DataKubunType.KosuTanka:
												break;
										}
										// The tax-included mark is added only when some amount
										// text was produced. The flag passed to EditZeikomiMark is
										// true only for Header rows whose ZeikomiKubun is Zeikomi.
										if ( this.ReportController.CurrentCondition.IsZeikomiKingakuMark && args.NewValue != null ) {
											args.NewValue = KomokuEdit.EditZeikomiMark( args.NewValue.ToString( ), ( report.ZeikomiKubun == TaxType.Zeikomi && report.DataKubun == BEH2500.DataKubunType.Header ) );
										}
										break;
									case "ZeiRitsuCell":
										args.NewValue = this.ReportController.GetZeiRitsuDisplayText( report );
										break;
									case "SyohizeiCell":
										// Tax text is produced only for the listed kinds. Other
										// kinds, such as KosuTotal, leave the cell empty.
										switch ( report.DataKubun ) {
											case BEH2500.DataKubunType.Header:
											case BEH2500.DataKubunType.Keisan:
											case BEH2500.DataKubunType.KosuTanka:
											case BEH2500.DataKubunType.Kosu:
											case BEH2500.DataKubunType.Total:
											case BEH2500.DataKubunType.Key2Syukei:
											case BEH2500.DataKubunType.Key2Zei:
											case BEH2500.DataKubunType.Key2ZeiRitsuBetsuSyukei:
											case BEH2500.DataKubunType.Key2ZeiRitsuBetsuZei:
												args.NewValue = this.ReportController.GetShohizeiDisplayText( report );
												break;
										}
										break;
									case "HyojunKakakuCell":
										if ( report.HyojunKakaku != 0 ) {
											args.NewValue = ClTool.GetDisplayString( report.HyojunKakaku, report.TankaKeta, NumericEditType.Tanka, false, false );
										}
										break;
									case "GenkaCell":
										switch ( report.DataKubun ) {
											case BEH2500.DataKubunType.Header:
											case BEH2500.DataKubunType.Keisan:
											case BEH2500.DataKubunType.Kosu:
												// Cost is hidden on detail rows of Total or Keisan
												// master items but shown on every Key2 subtotal.
												if ( report.MasterKubun == MasterType.Total || report.MasterKubun == MasterType.Keisan ) {
													break;
												}

												args.NewValue = ClTool.GetDisplayString( report.Genka, Digit.None, NumericEditType.Kingaku, false, false );
												break;
											case BEH2500.DataKubunType.Key2Syukei:
											case BEH2500.DataKubunType.Key2ZeiRitsuBetsuSyukei:
												args.NewValue = ClTool.GetDisplayString( report.Genka, Digit.None, NumericEditType.Kingaku, false, false );
												break;
										}
										if ( this.ReportController.CurrentCondition.IsZeikomiGenkaMark && args.NewValue != null ) {
											args.NewValue = KomokuEdit.EditZeikomiMark( args.NewValue.ToString( ), ( report.GenkaZeikomiKubun == TaxType.Zeikomi && report.DataKubun == BEH2500.DataKubunType.Header ) );
										}
										break;
									case "GenkaZeiRitsuCell":
										// The cost tax rate is shown only on Header rows with a
										// non-zero rate, without the percent sign.
										if ( report.DataKubun != BEH2500.DataKubunType.Header || report.GenkaZeiRitsu == 0 ) {
											break;
										}

										args.NewValue = KomokuEdit.EditZeiSyubetsuWithoutPercent( report.GenkaZeiRitsu, report.GenkaZeiSyubetsu, this.ReportController.SysInfo.KeigenZeiritsuMark );
										break;
									case "ArariekiCell":
										switch ( report.DataKubun ) {
											case BEH2500.DataKubunType.Header:
											case BEH2500.DataKubunType.Keisan:
											case BEH2500.DataKubunType.Kosu:
												if ( report.MasterKubun == MasterType.Total ) {
													break;
												}

												args.NewValue = ClTool.GetDisplayString( report.Ararieki, Digit.None, NumericEditType.Kingaku, false, false );
												break;
											case BEH2500.DataKubunType.Key2Syukei:
											case BEH2500.DataKubunType.Key2ZeiRitsuBetsuSyukei:
												args.NewValue = ClTool.GetDisplayString( report.Ararieki, Digit.None, NumericEditType.Kingaku, false, false );
												break;
										}
										break;
									case "RiekiritsuCell":
										// Profit rate is skipped when JunMitsumoriKingaku is 0, or
										// when it is negative while gross profit is positive; the
										// footer uses the same test. When Key2 is KomokuID.SYOC, a
										// subtotal is also skipped when its product master kind is
										// Total or Keisan.
										if ( report.JunMitsumoriKingaku == 0 || ( report.JunMitsumoriKingaku < 0 && report.Ararieki > 0 ) ) {
											break;
										}
										switch ( report.DataKubun ) {
											case BEH2500.DataKubunType.Header:
											case BEH2500.DataKubunType.Keisan:
											case BEH2500.DataKubunType.Kosu:
												if ( report.MasterKubun == MasterType.Total || report.MasterKubun == MasterType.Keisan ) {
													break;
												}

												args.NewValue = ClTool.GetDisplayString( report.Riekiritsu, Digit.One, NumericEditType.Keisan1Keta, false, false );
												break;
											case BEH2500.DataKubunType.Key2Syukei:
											case BEH2500.DataKubunType.Key2ZeiRitsuBetsuSyukei:
												if ( this.ReportController.CurrentCondition.Key2 == KomokuID.SYOC ) {
													if ( report.MasterKubunSyohin == MasterType.Total || report.MasterKubunSyohin == MasterType.Keisan ) {
														break;
													}
												}
												args.NewValue = ClTool.GetDisplayString( report.Riekiritsu, Digit.One, NumericEditType.Keisan1Keta, false, false );
												break;
										}
										break;
									case "BaiTankaCell":
										// The selling unit price shows only when non-zero, on
										// Header rows of master items.
										if ( report.BaiTanka != 0 && ( report.MasterKubun == MasterType.Master && report.DataKubun == BEH2500.DataKubunType.Header ) ) {
											args.NewValue = ClTool.GetDisplayString( report.BaiTanka, report.TankaKeta, NumericEditType.Tanka, false, false );
										}
										break;
									case "BaikaKingakuCell":
										switch ( report.DataKubun ) {
											case BEH2500.DataKubunType.Header:
											case BEH2500.DataKubunType.Keisan:
											case BEH2500.DataKubunType.Kosu:
											case BEH2500.DataKubunType.Key2Syukei:
											case BEH2500.DataKubunType.Key2ZeiRitsuBetsuSyukei:
												// For the listed row kinds, the selling amount
												// appears only when the master kind is Master, Total
												// or Kosu.
												if ( report.MasterKubun == MasterType.Master || report.MasterKubun == MasterType.Total || report.MasterKubun == MasterType.Kosu ) {
													args.NewValue = ClTool.GetDisplayString( report.BaikaKingaku, Digit.None, NumericEditType.Kingaku, false, false );
												}
												break;
										}
										break;
									case "SyohinKomoku1Cell":
										// Each configurable product or sales item follows the same
										// rule. KosuTanka rows show nothing. Header rows show the
										// value for master items. Computed and subtotal rows show
										// it only when SysInfo enables that item's total. Decimals
										// follow the digit setting for that item.
										switch ( report.DataKubun ) {
											case BEH2500.DataKubunType.KosuTanka:
												break;
											case BEH2500.DataKubunType.Header:
												if ( report.MasterKubun == MasterType.Master ) {
													args.NewValue = ClTool.GetDisplayString( report.SyohinKomoku1, this.ReportController.CurrentCondition.SysInfo.SyohinKomoku1SyosuKeta, NumericEditType.KeisanSosuKeta, false, false );
												}
												break;
											case BEH2500.DataKubunType.Keisan:
											case BEH2500.DataKubunType.Kosu:
											case BEH2500.DataKubunType.Key2Syukei:
											case BEH2500.DataKubunType.Key2ZeiRitsuBetsuSyukei:
												if ( this.ReportController.SysInfo.SyohinKomoku1Gokei == OnOffType.On ) {
													args.NewValue = ClTool.GetDisplayString( report.SyohinKomoku1, this.ReportController.CurrentCondition.SysInfo.SyohinKomoku1SyosuKeta, NumericEditType.KeisanSosuKeta, false, false );
												}
												break;
										}
										break;
									case "SyohinKomoku2Cell":
										switch ( report.DataKubun ) {
											case BEH2500.DataKubunType.KosuTanka:
												break;
											case BEH2500.DataKubunType.Header:
												if ( report.MasterKubun == MasterType.Master ) {
													args.NewValue = ClTool.GetDisplayString( report.SyohinKomoku2, this.ReportController.CurrentCondition.SysInfo.SyohinKomoku2SyosuKeta, NumericEditType.KeisanSosuKeta, false, false );
												}
												break;
											case BEH2500.DataKubunType.Keisan:
											case BEH2500.DataKubunType.Kosu:
											case BEH2500.DataKubunType.Key2Syukei:
											case BEH2500.DataKubunType.Key2ZeiRitsuBetsuSyukei:
												if ( this.ReportController.SysInfo.SyohinKomoku2Gokei == OnOffType.On ) {
													args.NewValue = ClTool.GetDisplayString( report.SyohinKomoku2, this.ReportController.CurrentCondition.SysInfo.SyohinKomoku2SyosuKeta, NumericEditType.KeisanSosuKeta, false, false );
												}
												break;
										}
										break;
									case "SyohinKomoku3Cell":
										switch ( report.DataKubun ) {
											case BEH2500.DataKubunType.KosuTanka:
												break;
											case BEH2500.DataKubunType.Header:
												if ( report.MasterKubun == MasterType.Master ) {
													args.NewValue = ClTool.GetDisplayString( report.SyohinKomoku3, this.ReportController.CurrentCondition.SysInfo.SyohinKomoku3SyosuKeta, NumericEditType.KeisanSosuKeta, false, false );
												}
												break;
											case BEH2500.DataKubunType.Keisan:
											case BEH2500.DataKubunType.Kosu:
											case BEH2500.DataKubunType.Key2Syukei:
											case BEH2500.DataKubunType.Key2ZeiRitsuBetsuSyukei:
												if ( this.ReportController.SysInfo.SyohinKomoku3Gokei == OnOffType.On ) {
													args.NewValue = ClTool.GetDisplayString( report.SyohinKomoku3, this.ReportController.CurrentCondition.SysInfo.SyohinKomoku3SyosuKeta, NumericEditType.KeisanSosuKeta, false, false );
												}
												break;
										}
										break;
									case "UriageKomoku1Cell":
										switch ( report.DataKubun ) {
											case BEH2500.DataKubunType.KosuTanka:
												break;
											case BEH2500.DataKubunType.Header:
												if ( report.MasterKubun == MasterType.Master ) {
													args.NewValue = ClTool.GetDisplayString( report.UriageKomoku1, this.ReportController.CurrentCondition.SysInfo.UriageKomoku1SyosuKeta, NumericEditType.KeisanSosuKeta, false, false );
												}
												break;
											case BEH2500.DataKubunType.Keisan:
											case BEH2500.DataKubunType.Kosu:
											case BEH2500.DataKubunType.Key2Syukei:
											case BEH2500.DataKubunType.Key2ZeiRitsuBetsuSyukei:
												if ( this.ReportController.SysInfo.UriageKomoku1Gokei == OnOffType.On ) {
													args.NewValue = ClTool.GetDisplayString( report.UriageKomoku1, this.ReportController.CurrentCondition.SysInfo.UriageKomoku1SyosuKeta, NumericEditType.KeisanSosuKeta, false, false );
												}
												break;
										}
										break;
									case "UriageKomoku2Cell":
										switch ( report.DataKubun ) {
											case BEH2500.DataKubunType.KosuTanka:
												break;
											case BEH2500.DataKubunType.Header:
												if ( report.MasterKubun == MasterType.Master ) {
													args.NewValue = ClTool.GetDisplayString( report.UriageKomoku2, this.ReportController.CurrentCondition.SysInfo.UriageKomoku2SyosuKeta, NumericEditType.KeisanSosuKeta, false, false );
												}
												break;
											case BEH2500.DataKubunType.Keisan:
											case BEH2500.DataKubunType.Kosu:
											case BEH2500.DataKubunType.Key2Syukei:
											case BEH2500.DataKubunType.Key2ZeiRitsuBetsuSyukei:
												if ( this.ReportController.SysInfo.UriageKomoku2Gokei == OnOffType.On ) {
													args.NewValue = ClTool.GetDisplayString( report.UriageKomoku2, this.ReportController.CurrentCondition.SysInfo.UriageKomoku2SyosuKeta, NumericEditType.KeisanSosuKeta, false, false );
												}
												break;
										}
										break;
									case "UriageKomoku3Cell":
										switch ( report.DataKubun ) {
											case BEH2500.DataKubunType.KosuTanka:
												break;
											case BEH2500.DataKubunType.Header:
												if ( report.MasterKubun == MasterType.Master ) {
													args.NewValue = ClTool.GetDisplayString( report.UriageKomoku3, this.ReportController.CurrentCondition.SysInfo.UriageKomoku3SyosuKeta, NumericEditType.KeisanSosuKeta, false, false );
												}
												break;
											case BEH2500.DataKubunType.Keisan:
											case BEH2500.DataKubunType.Kosu:
											case BEH2500.DataKubunType.Key2Syukei:
											case BEH2500.DataKubunType.Key2ZeiRitsuBetsuSyukei:
												if ( this.ReportController.SysInfo.UriageKomoku3Gokei == OnOffType.On ) {
													args.NewValue = ClTool.GetDisplayString( report.UriageKomoku3, this.ReportController.CurrentCondition.SysInfo.UriageKomoku3SyosuKeta, NumericEditType.KeisanSosuKeta, false, false );
												}
												break;
										}
										break;
									case "BikoCell":
										args.NewValue = report.Biko;
										break;
								}
								break;
						}
						break;
				}
			}
		}

		/// <summary>
		/// 検索条件照会
		/// </summary>
		public override void ShowCondition() {

			// Refreshes the screen from the condition: the title, the inputs, the name caption,
			// and the column widths and visibility. The caption reads 商品 when Key2 is
			// KomokuID.TOKS and 得意先名 otherwise.
			this.TitleString = this.ReportController.CurrentCondition.Title;
			this.InitializeFormItemValues();
			this.PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"].Cells["MeishoCell"].CellStyle.FixText = this.ReportController.CurrentCondition.Key2 == KomokuID.TOKS ? "商品" : "得意先名";
			this.SetColWidths();
		}

		protected override void DisplayConstraintError( object obj ) {
			base.DisplayConstraintError( obj );
			// The error object goes to ShowBusinessError only when it is a BEH2500 list result.
			// Any other object gets only the base handling called above.
			var entityResult = obj as BusinessEntityResult<List<BEH2500>>;
			if ( entityResult == null ) {
				return;
			}

			ShowBusinessError( entityResult );
		}

		protected override void ViewCompleted( bool cancel, IViewDocument viewDocument ) {

			// A completion callback for a document other than the current one is ignored, so its
			// results are not shown.
			if ( viewDocument != this.ViewDocument ) {
				return;
			}

			var document = viewDocument as ViewDocument;

			this.ProgressBarVisible = false;

			// A cancelled load shows the cancel message and stops. A finished load clears the
			// message.
			this.StatusMessage.Text = document.Canceled ? ReportController.MessageCanceled : string.Empty;
			if ( document.Canceled ) {
				return;
			}

			// An empty result shows an information box and moves focus back to the date range,
			// where the period can be changed.
			if ( document.ReportResult.Count == 0 ) {
				TormetoMessageBox.ShowInformation( this, "対象データがありません。", this.ReportController.Caption );
				this.RangeDate.Focus( );
				return;
			}

			// 帳票データから表示データ抽出(初期表示)
			var displayEntities = this.FindDisplayEntities( );

			// 帳票データ内で合計計算出来ない場合はエラー
			if ( !this.CanDisplay( displayEntities ) ) {
				TormetoMessageBox.ShowExclamation( this, "照会画面の行数が足りないため、税率別内訳を表示できません。\r\n照会画面の行数を増やしてから、実行してください。", this.ReportController.Caption );
				return;
			}

			// 表示
			this.UpdateViewData( displayEntities );

		}

		private bool CanDisplay( IEnumerable<BEH2500> displayEntitie ) {
			var footerEntitie = this.FindFooterDisplayEntities( displayEntitie );
			// The rows the grid can show plus the current foot height must be at least one more
			// than the number of footer entities. Example: ViewRowCount 10 and FootTextHeight 2
			// allow up to 11 footer rows. ViewRowCount 3, FootTextHeight 0 and 4 footer rows give
			// 3, which is below 5, so display is refused.
			return PelrinixInquiryTable.ViewMain.ViewRowCount + PelrinixInquiryTable.ViewMain.FootTextHeight >= footerEntitie.Count( ) + 1;
		}

		protected override void OnOutputSettings( ) {
			// The condition is cloned before the dialog so old and new settings can be compared
			// afterwards. Current widths are saved first so the dialog and the later SetColWidths
			// work from them.
			BEH2500Condition condition = this.ReportController.CurrentCondition.Clone( );

			this.PutColWidths( );
			if ( this.ReportController.ShowItemSelectDialog( this ) != DialogResult.OK ) {
				return;
			}

			// Only a change to one of the listed flags rebuilds ReportResult from AllResult
			// through CreateDisplayData. Other changes reach the screen only through SetColWidths
			// and the redisplay below.
			BEH2500Condition conditionTos = this.ReportController.CurrentCondition;
			if ( !conditionTos.Equals( condition ) ) {
				// 帳票データ（Dataプロパティ）指定
				if ( condition.IsZei != conditionTos.IsZei
					|| condition.IsYoken != conditionTos.IsYoken
					|| condition.IsMitNo2 != conditionTos.IsMitNo2
					|| condition.IsProject != conditionTos.IsProject
					|| condition.IsZeiRitsuBetsuUchiwake != conditionTos.IsZeiRitsuBetsuUchiwake
					|| condition.IsZeiRitsu != conditionTos.IsZeiRitsu
					|| condition.IsGokei != conditionTos.IsGokei ) {
					if ( this.ViewDocument != null ) {
						this.ViewDocument.ReportResult.Clear( );
						this.ViewDocument.ReportResult.AddRange( this.ReportController.CreateDisplayData( this.ViewDocument.AllResult ) );
					}
				}
			}

			// Widths and visibility are reapplied even when nothing changed in the dialog. The
			// rows for the currently selected node are then fetched again and shown, subject to
			// the same CanDisplay test as the other display paths.
			this.SetColWidths( );

			// 表示
			if ( this.ViewDocument != null ) {
				// 表示値取得
				var displayEntities = this.FindDisplayEntities( this.TreeViewSelectedNode?.Tag?.ToString( ) );
				// 明細表示データより集計行が多い場合はエラー
				if ( !this.CanDisplay( displayEntities ) ) {
					TormetoMessageBox.ShowExclamation( this, "照会画面の行数が足りないため、税率別内訳を表示できません。\r\n照会画面の行数を増やしてから、実行してください。", this.ReportController.Caption );
					return;
				}
				// 表示
				this.UpdateViewData( displayEntities );
			}
		}

		protected override void ExecuteZoom( int row ) {
			base.ExecuteZoom( row );
			// Opens the H2100 client for the estimate header of the chosen display row.
			// GetZoomEnabled limits zoom to detail row kinds.
			BEH2500 viewData = this.ViewDocument.DisplayEntity[row];
			this.ReportController.CallLaunchClient( "H2100", viewData.HeaderId, true );
		}

		/// <summary>
		/// ズームボタン活性化の判定
		/// </summary>
		/// <returns></returns>
		protected override bool GetZoomEnabled( ) {
			if ( !base.GetZoomEnabled( ) ) {
				return false;
			}

			// Zoom is allowed only when the selected row, taken from the Y of SelectedArea, is one
			// of the detail kinds listed. Refer rows and all total rows make it return false.
			Rectangle rowColumnIndexes = this.PelrinixInquiryTable.ViewMain.SelectedArea;
			int rowIndex = rowColumnIndexes.Y;
			BEH2500.DataKubunType dataKubun = this.ViewDocument.DisplayEntity[rowIndex].DataKubun;

			switch ( dataKubun ) {
				case BEH2500.DataKubunType.Header:
				case BEH2500.DataKubunType.Keisan:
				case BEH2500.DataKubunType.KosuTanka:
				case BEH2500.DataKubunType.Kosu:
				case BEH2500.DataKubunType.Total:
				case BEH2500.DataKubunType.KosuTotal:
					break;
				default:
					return false;
			}
			return true;
		}

		protected override List<string> GetRowCopyData( int rowIndex, List<string> targetCellNames ) {
			// Starts from the base copy text of each target cell and replaces it with unformatted
			// values from the entity. Cells whose text is empty are skipped, so cells
			// DemandCellData left blank stay blank in the copy. index walks currentRecord in step
			// with targetCellNames.
			var currentRecord = base.GetRowCopyData( rowIndex, targetCellNames );

			var report = new BEH2500( );
			report = this.ViewDocument.DisplayEntity[rowIndex];

			var index = 0;
			foreach ( var cellName in targetCellNames ) {
				if ( PelrinixStringTool.IsNullOrEmpty( currentRecord[index] ) ) {
					index++;
					continue;
				}

				switch ( cellName ) {
					case "MitsumoribiCell":
						if ( report.DataKubun != BEH2500.DataKubunType.Header ) {
							break;
						}
						// Dates are copied in yyyy/MM/dd form rather than the era style shown on
						// screen. The estimate date is replaced only on Header rows; other rows
						// keep the base text.
						currentRecord[index] = report.Mitsumoribi.ToString( "yyyy/MM/dd" );
						break;
					case "KeteibiCell":
						currentRecord[index] = report.Keteibi.ToString( "yyyy/MM/dd" ) + this.ReportController.GetKeteiMark( report.KeteiMark );
						break;
					case "IrisuCell":
						currentRecord[index] = ClTool.GetCopyValueString( report.Irisu, report.IrisuKeta );
						break;
					case "HakosuCell":
						currentRecord[index] = ClTool.GetCopyValueString( report.Hakosu, report.HakosuKeta );
						break;
					case "SuryoCell":
						switch ( report.DataKubun ) {
							case BEH2500.DataKubunType.Header:
								if ( report.MasterKubun != MasterType.Master && report.MasterKubun != MasterType.Kibo && report.MasterKubun != MasterType.Keisan ) {
									break;
								}
								currentRecord[index] = ClTool.GetCopyValueString( report.Suryo, report.SuryoKeta );
								break;
							case BEH2500.DataKubunType.Key2Syukei:
							case BEH2500.DataKubunType.Key2ZeiRitsuBetsuSyukei:
								currentRecord[index] = ClTool.GetCopyValueString( report.Suryo, report.SuryoKeta );
								break;
						}
						break;
					case "TaniKubun1SuryoCell":
						switch ( report.DataKubun ) {
							case BEH2500.DataKubunType.Header:
								if ( report.MasterKubun != MasterType.Master && report.MasterKubun != MasterType.Kibo ) {
									break;
								}
								currentRecord[index] = ClTool.GetCopyValueString( report.TaniKubun1Suryo, report.TaniKubun1SuryoKeta );
								break;
							case BEH2500.DataKubunType.Key2Syukei:
							case BEH2500.DataKubunType.Key2ZeiRitsuBetsuSyukei:
								currentRecord[index] = ClTool.GetCopyValueString( report.TaniKubun1Suryo, report.TaniKubun1SuryoKeta );
								break;
						}
						break;
					case "TankaCell":
						currentRecord[index] = ClTool.GetCopyValueString( report.Tanka, report.TankaKeta );
						break;
					case "MitsumoriKingakuCell":
						switch ( report.DataKubun ) {
							case BEH2500.DataKubunType.Header:
								currentRecord[index] = ClTool.GetCopyValueString( report.MitsumoriKingaku, Digit.None );
								break;
							case BEH2500.DataKubunType.Keisan:
							case BEH2500.DataKubunType.Kosu:
							case BEH2500.DataKubunType.Key2Syukei:
							case BEH2500.DataKubunType.Key2ZeiRitsuBetsuSyukei:
								if ( this.ReportController.CurrentCondition.CanUseDenkei ) {
									currentRecord[index] = ClTool.GetCopyValueString( report.Gokei, Digit.None );
								} else {
									currentRecord[index] = ClTool.GetCopyValueString( report.MitsumoriKingaku, Digit.None );
								}
								break;
							case BEH2500.DataKubunType.KosuTanka:
								break;
						}
						// The tax-included mark is added to the replaced amount only when the
						// condition asks for it, and trailing spaces are then trimmed.
						if ( !this.ReportController.CurrentCondition.IsZeikomiKingakuMark ) {
							break;
						}
						currentRecord[index] = KomokuEdit.EditZeikomiMark( currentRecord[index], report.ZeikomiKubun == TaxType.Zeikomi && report.DataKubun == BEH2500.DataKubunType.Header ).TrimEnd( );
						break;
					case "ZeiRitsuCell":
						// Tax rates are copied without the percent sign. The sales rate uses the
						// sales tax kind and the cost rate below uses the cost tax kind.
						currentRecord[index] = KomokuEdit.EditZeiSyubetsuWithoutPercent( report.ZeiRitsu, report.UriageZeiSyubetsu, this.ReportController.SysInfo.KeigenZeiritsuMark );
						break;
					case "SyohizeiCell":
						// The tax text for copying comes from the controller's copy formatter
						// rather than the display formatter used on screen.
						currentRecord[index] = this.ReportController.GetShohizeiRowCopyText( report );
						break;
					case "HyojunKakakuCell":
						currentRecord[index] = ClTool.GetCopyValueString( report.HyojunKakaku, report.TankaKeta );
						break;
					case "GenkaCell":
						currentRecord[index] = ClTool.GetCopyValueString( report.Genka, Digit.None );
						if ( !this.ReportController.CurrentCondition.IsZeikomiGenkaMark ) {
							break;
						}
						currentRecord[index] = KomokuEdit.EditZeikomiMark( currentRecord[index], report.GenkaZeikomiKubun == TaxType.Zeikomi && report.DataKubun == BEH2500.DataKubunType.Header );
						break;
					case "GenkaZeiRitsuCell":
						currentRecord[index] = KomokuEdit.EditZeiSyubetsuWithoutPercent( report.GenkaZeiRitsu, report.GenkaZeiSyubetsu, this.ReportController.SysInfo.KeigenZeiritsuMark );
						break;
					case "ArariekiCell":
						currentRecord[index] = ClTool.GetCopyValueString( report.Ararieki, Digit.None );
						break;
					case "RiekiritsuCell":
						// The profit rate is copied with one decimal place, the same digit setting
						// as on screen.
						currentRecord[index] = ClTool.GetCopyValueString( report.Riekiritsu, Digit.One );
						break;
					case "BaiTankaCell":
						currentRecord[index] = ClTool.GetCopyValueString( report.BaiTanka, report.TankaKeta );
						break;
					case "BaikaKingakuCell":
						currentRecord[index] = ClTool.GetCopyValueString( report.BaikaKingaku, Digit.None );
						break;
					case "SyohinKomoku1Cell":
						currentRecord[index] = ClTool.GetCopyValueString( report.SyohinKomoku1, this.ReportController.SysInfo.SyohinKomoku1SyosuKeta );
						break;
					case "SyohinKomoku2Cell":
						currentRecord[index] = ClTool.GetCopyValueString( report.SyohinKomoku2, this.ReportController.SysInfo.SyohinKomoku2SyosuKeta );
						break;
					case "SyohinKomoku3Cell":
						currentRecord[index] = ClTool.GetCopyValueString( report.SyohinKomoku3, this.ReportController.SysInfo.SyohinKomoku3SyosuKeta );
						break;
					case "UriageKomoku1Cell":
						currentRecord[index] = ClTool.GetCopyValueString( report.UriageKomoku1, this.ReportController.SysInfo.UriageKomoku1SyosuKeta );
						break;
					case "UriageKomoku2Cell":
						currentRecord[index] = ClTool.GetCopyValueString( report.UriageKomoku2, this.ReportController.SysInfo.UriageKomoku2SyosuKeta );
						break;
					case "UriageKomoku3Cell":
						currentRecord[index] = ClTool.GetCopyValueString( report.UriageKomoku3, this.ReportController.SysInfo.UriageKomoku3SyosuKeta );
						break;
				}

				index++;
			}

			// Returns the list the base produced, with its entries replaced in place.
			return currentRecord;
		}
	}
}
