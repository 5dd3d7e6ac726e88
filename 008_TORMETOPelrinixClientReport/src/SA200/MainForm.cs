/*
 * Runs an inventory summary report screen. It reads ReportController's current condition and the
 * results in ViewDocument, and shows them in a grid whose cells are filled on demand from the list
 * m_DisplayEntity. When CheckGoto is true, UpdateRowCount builds a tree of Key1Code groups, and
 * selecting a node makes UpdateViewData filter ViewDocument.ReportResult down to that node.
 * Otherwise ViewCompleted loads the whole ReportResult directly. Total rows (DataKubun Gokeikei
 * and, in one mode, Bunrui2Goukei) live in the same list but are left out of DataRowCount and
 * shown through the footer instead. Columns are hidden by setting their width to 0: PutColWidths
 * saves widths before the output-settings dialog, and SetColWidths restores them and zeroes the
 * columns the condition turns off.
 */
using TORMETO.ClientTemplates.OutputClients;

using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.EDocIntegration;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;
using TORMETO.UITools;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TORMETO.Pelrinix.Client.Report.SA200
{
	/// <summary>
	/// 部署別・在庫集計表画面クラス
	/// </summary>
	public class MainForm : PelrinixReportViewFormBase
	{
		/// <summary>
		/// 表示用データ元リスト
		/// </summary>
		private List<BESA200> m_DisplayEntity;

        /// <summary>
        /// ツリービューに格納するノードの「商品別」用の情報を保持するクラス
        /// </summary>
        private class TreeViewItemType
        {
            #region プロパティ

            /// <summary>
            /// 商品コード（資材群、品番コードの連結コードを想定）
            /// </summary>
            public string SyohinCode { get; set; }
            /// <summary>
            /// 集計区分が「商品別」の場合は品番コードを格納する
            /// </summary>
            public string LotNo { get; set; }

            /// <summary>
            /// ツリービューに格納するノードの情報を保持するクラスのインスタンスを生成する
            /// </summary>
            public TreeViewItemType( string syohinCode, string lotNo )
            {
                // Instances are stored in TreeNode.Tag only in the unmanaged Buhin/HinbanShimei
                // tree; UpdateViewData casts the Tag back to this type and filters rows on both
                // values.
                SyohinCode = syohinCode;
                LotNo = lotNo;
            }

            #endregion
        }

		#region プロパティ

		/// <summary>
		/// ビュードキュメントを取得する
		/// </summary>
		[SuppressMessage( "Microsoft.Design", "CA1062:外部から呼び出し可能なメソッドのパラメータを検証します" )]
        internal new ViewDocument ViewDocument
		{
            get
            {
                // The direct cast throws InvalidCastException if the base document is some other
                // document type; a null base value passes through as null.
                return (ViewDocument)base.ViewDocument;
            }
        }

		/// <summary>
		/// レポートコントローラを取得または設定する
		/// </summary>
		[SuppressMessage( "Microsoft.Design", "CA1062:外部から呼び出し可能なメソッドのパラメータを検証します" )]
        internal new ReportController ReportController
		{
			// Both accessors go through the base property, so the controller created in the
			// constructor is what the base class sees as well.
			get { return (ReportController)base.ReportController; }
			set { base.ReportController = value; }
		}

		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MainForm()
		{
            // Created before anything else so that UpdateMeisaisu, SetFooterRecord and
            // ViewMain_DemandCellData never see a null list, even before the first calculation.
            m_DisplayEntity = new List<BESA200>();

			InitializeComponent();

			// InitializeComponent here never creates a container, so one is made before it is
			// handed to the ReportController constructor.
			if ( this.components == null ) this.components = new System.ComponentModel.Container();
			this.ReportController = new ReportController( this, this.components );

			// 在庫計算日のイベントハンドラ登録
			this.tormetoRangeDate1.DateChangedFrom += new EventHandler( this.ReCalcValue_Changed );
			// Changing either end of the calculation date range calls the same handler, so both
			// dates are treated as one input.
			this.tormetoRangeDate1.DateChangedTo += new EventHandler( this.ReCalcValue_Changed );
		}

		#endregion

		#region フォーム項目入出力制御処理

		/// <summary>
		/// フォーム項目内容の初期化処理
		/// </summary>
		protected override void InitializeFormItemValues()
		{
			// The condition keeps dates as int values, and FromIntDate/ToIntDate take that form
			// directly; RetrieveFormItemValues copies them back the other way.
			this.tormetoRangeDate1.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
			this.tormetoRangeDate1.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;
			this.tormetoRangeDate1.CalendarStyle = this.ReportController.SysInfo.Nengo;

			// 開始フォーカス設定
			tormetoRangeDate1.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

			// All three titles depend on ZaikoKanri, Order, CalcType, Key1 and Key3, so they are
			// set only after the condition has been loaded into the controller.
			SetHeaderTitle();
            SetTreeViewTitle();
            SetFooterTitle();
            // Forces a one-row footer at start-up, overriding the value SetFooterTitle just set;
            // SetFooterRecord sets the footer height again each time data is shown.
            this.PelrinixInquiryTable.ViewMain.FootTextHeight = 1;
		}

		/// <summary>
		/// フォーム項目内容の取得処理
		/// </summary>
		protected override void RetrieveFormItemValues()
		{
			// Writes the edited range back into the condition so the next calculation and
			// ValidateFormItemValues use what is on screen.
			this.ReportController.CurrentCondition.CalcDateFrom = this.tormetoRangeDate1.FromIntDate;
			this.ReportController.CurrentCondition.CalcDateTo = this.tormetoRangeDate1.ToIntDate;
		}

		#endregion

		#region データグリッドビューの座標操作の処理

		/// <summary>
		/// ビューの初期生成処理
		/// </summary>
		protected override void InitializeView()
		{
			// The base setup runs first; the column definitions below are then appended to
			// ViewMain.
			base.InitializeView();

			TormetoColumn col;
			TormetoCell cell;

			#region ヘッダカラム

			// Each column name (ColKey3 … ColLocationNo) is used again in the body and footer
			// sections, so PutColWidths and SetColWidths can index all three collections with the
			// same KomokuItem.ColumnName. The header text of ColKey3 is left empty here and filled
			// in by SetHeaderTitle.
			col = new TormetoColumn( "ColKey3" );
			cell = this.CreateCellFixText( "Key3", string.Empty );
			col.Cells.Add( cell );
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add( col );

			col = new TormetoColumn( "ColKurikoshiZaiko" );
			cell = this.CreateCellFixText( "KurikoshiZaiko", "繰越在庫" );
			col.Cells.Add( cell );
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add( col );

			col = new TormetoColumn( "ColNyukasu" );
			cell = this.CreateCellFixText( "Nyukasu", "入荷数" );
			col.Cells.Add( cell );
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add( col );

			col = new TormetoColumn( "ColSyukasu" );
			cell = this.CreateCellFixText( "Syukasu", "出荷数" );
			col.Cells.Add( cell );
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add( col );

			col = new TormetoColumn( "ColGenpinsu" );
			cell = this.CreateCellFixText( "Genpinsu", "現品数" );
			col.Cells.Add( cell );
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add( col );

			col = new TormetoColumn( "ColKariSyukaZansu" );
			cell = this.CreateCellFixText( "KariSyukaZansu", "仮出荷残" );
			col.Cells.Add( cell );
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add( col );

			col = new TormetoColumn( "ColZaikosu" );
			cell = this.CreateCellFixText( "Zaikosu", "在庫数" );
			col.Cells.Add( cell );
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add( col );

			col = new TormetoColumn( "ColZaikoTanka" );
			cell = this.CreateCellFixText( "ZaikoTanka", "在庫単価" );
			col.Cells.Add( cell );
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add( col );

			col = new TormetoColumn( "ColZaikoKingaku" );
			cell = this.CreateCellFixText( "ZaikoKingaku", "在庫金額" );
			col.Cells.Add( cell );
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add( col );

			col = new TormetoColumn( "ColHachuZansu" );
			cell = this.CreateCellFixText( "HachuZansu", "発注残数" );
			col.Cells.Add( cell );
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add( col );

			col = new TormetoColumn( "ColJuchuZansu" );
			cell = this.CreateCellFixText( "JuchuZansu", "受注残数" );
			col.Cells.Add( cell );
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add( col );

			col = new TormetoColumn( "ColZaikoTsukisu" );
			cell = this.CreateCellFixText( "ZaikoTsukisu", "月数" );
			col.Cells.Add( cell );
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add( col );

            // The thirteenth and last header column; it is hidden again in SetColWidths unless
            // both LocationNo flags are on.
            col = new TormetoColumn("ColLocationNo");
            cell = this.CreateCellFixText("LocationNo", "ﾛｹｰｼｮﾝNo");
            col.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

            // Called once after all thirteen header columns exist, so it covers the full set.
            SetUserResize(this.PelrinixInquiryTable.ViewMain.HeadColumns);

			#endregion

            #region ボディカラム

			// The cell names here (Key3, KurikoshiZaiko, …) are the args.Name values that
			// ViewMain_DemandCellData and GetRowCopyData branch on. Key3 and LocationNo are text
			// cells; the rest are number cells.
			col = new TormetoColumn( "ColKey3" );
			cell = this.CreateCellText( "Key3" );
			col.Cells.Add( cell );
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add( col );

			col = new TormetoColumn( "ColKurikoshiZaiko" );
			cell = this.CreateCellNumber( "KurikoshiZaiko" );
            col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add( col );

			col = new TormetoColumn( "ColNyukasu" );
			cell = this.CreateCellNumber( "Nyukasu" );
			col.Cells.Add( cell );
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add( col );

			col = new TormetoColumn( "ColSyukasu" );
			cell = this.CreateCellNumber( "Syukasu" );
			col.Cells.Add( cell );
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add( col );

			col = new TormetoColumn( "ColGenpinsu" );
			cell = this.CreateCellNumber( "Genpinsu" );
			col.Cells.Add( cell );
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add( col );

			col = new TormetoColumn( "ColKariSyukaZansu" );
			cell = this.CreateCellNumber( "KariSyukaZansu" );
			col.Cells.Add( cell );
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add( col );

			col = new TormetoColumn( "ColZaikosu" );
			cell = this.CreateCellNumber( "Zaikosu" );
			col.Cells.Add( cell );
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			col = new TormetoColumn( "ColZaikoTanka" );
			cell = this.CreateCellNumber( "ZaikoTanka" );
			col.Cells.Add( cell );
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add( col );

			col = new TormetoColumn( "ColZaikoKingaku" );
			cell = this.CreateCellNumber( "ZaikoKingaku" );
			col.Cells.Add( cell );
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add( col );

			col = new TormetoColumn( "ColHachuZansu" );
			cell = this.CreateCellNumber( "HachuZansu" );
			col.Cells.Add( cell );
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add( col );

			col = new TormetoColumn( "ColJuchuZansu" );
			cell = this.CreateCellNumber( "JuchuZansu" );
			col.Cells.Add( cell );
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add( col );

			col = new TormetoColumn( "ColZaikoTsukisu" );
			cell = this.CreateCellNumber( "ZaikoTsukisu" );
			col.Cells.Add( cell );
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add( col );

            col = new TormetoColumn("ColLocationNo");
            cell = this.CreateCellText("LocationNo");
            col.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            // As with the header, this runs after all body columns have been added.
            SetUserResize(this.PelrinixInquiryTable.ViewMain.BodyColumns);
			#endregion

            #region フッターカラム

			// Every footer column holds two cells stacked one text row apart: "Foot…" at y 0 and
			// "Foot2…" at y 1. SetFooterValue fills the first or the second set, and
			// FootTextHeight (1 or 2) is set by SetFooterTitle.
			col = new TormetoColumn( "ColKey3" );
            // フォント色、背景色をテンプレートデフォルト値に
            col.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.ReportTitleBackColor);
			// The caption text starts empty; SetFooterTitle writes FootCaption and, for two-row
			// footers, Foot2Caption.
			cell = this.CreateCellFixText( "FootCaption", string.Empty, StringAlignment.Center );
			cell.TextHeight = 1;
			col.Cells.Add( cell );
			cell = this.CreateCellFixText( "Foot2Caption", string.Empty, StringAlignment.Center );
			// The offset of one text row places the second total line directly under the first.
			cell.TextLocation = new PointF( 0, 1 );
			cell.TextHeight = 1;
			col.Cells.Add( cell );
			this.PelrinixInquiryTable.ViewMain.FootColumns.Add( col );

			col = new TormetoColumn( "ColKurikoshiZaiko" );
			cell = this.CreateCellNumber( "FootKurikoshiZaiko" );
			cell.TextHeight = 1;
			col.Cells.Add( cell );
			cell = this.CreateCellNumber( "Foot2KurikoshiZaiko" );
			cell.TextLocation = new PointF( 0, 1 );
			cell.TextHeight = 1;
			col.Cells.Add( cell );
			this.PelrinixInquiryTable.ViewMain.FootColumns.Add( col );

			col = new TormetoColumn( "ColNyukasu" );
			cell = this.CreateCellNumber( "FootNyukasu" );
			cell.TextHeight = 1;
			col.Cells.Add( cell );
			cell = this.CreateCellNumber( "Foot2Nyukasu" );
			cell.TextLocation = new PointF( 0, 1 );
			cell.TextHeight = 1;
			col.Cells.Add( cell );
			this.PelrinixInquiryTable.ViewMain.FootColumns.Add( col );

			col = new TormetoColumn( "ColSyukasu" );
			cell = this.CreateCellNumber( "FootSyukasu" );
			cell.TextHeight = 1;
			col.Cells.Add( cell );
			cell = this.CreateCellNumber( "Foot2Syukasu" );
			cell.TextLocation = new PointF( 0, 1 );
			cell.TextHeight = 1;
			col.Cells.Add( cell );
			this.PelrinixInquiryTable.ViewMain.FootColumns.Add( col );

			col = new TormetoColumn( "ColGenpinsu" );
			cell = this.CreateCellNumber( "FootGenpinsu" );
			cell.TextHeight = 1;
			col.Cells.Add( cell );
			cell = this.CreateCellNumber( "Foot2Genpinsu" );
			cell.TextLocation = new PointF( 0, 1 );
			cell.TextHeight = 1;
			col.Cells.Add( cell );
			this.PelrinixInquiryTable.ViewMain.FootColumns.Add( col );

			col = new TormetoColumn( "ColKariSyukaZansu" );
			cell = this.CreateCellNumber( "FootKariSyukaZansu" );
			cell.TextHeight = 1;
			col.Cells.Add( cell );
			cell = this.CreateCellNumber( "Foot2KariSyukaZansu" );
			cell.TextLocation = new PointF( 0, 1 );
			cell.TextHeight = 1;
			col.Cells.Add( cell );
			this.PelrinixInquiryTable.ViewMain.FootColumns.Add( col );

			col = new TormetoColumn( "ColZaikosu" );
			cell = this.CreateCellNumber( "FootZaikosu" );
			cell.TextHeight = 1;
			col.Cells.Add( cell );
			cell = this.CreateCellNumber( "Foot2Zaikosu" );
			cell.TextLocation = new PointF( 0, 1 );
			cell.TextHeight = 1;
			col.Cells.Add( cell );
			this.PelrinixInquiryTable.ViewMain.FootColumns.Add( col );

			col = new TormetoColumn( "ColZaikoTanka" );
			cell = this.CreateCellNumber( "FootZaikoTanka" );
			cell.TextHeight = 1;
			col.Cells.Add( cell );
			cell = this.CreateCellNumber( "Foot2ZaikoTanka" );
			cell.TextLocation = new PointF( 0, 1 );
			cell.TextHeight = 1;
			col.Cells.Add( cell );
			this.PelrinixInquiryTable.ViewMain.FootColumns.Add( col );

			col = new TormetoColumn( "ColZaikoKingaku" );
			cell = this.CreateCellNumber( "FootZaikoKingaku" );
			cell.TextHeight = 1;
			col.Cells.Add( cell );
			cell = this.CreateCellNumber( "Foot2ZaikoKingaku" );
			cell.TextLocation = new PointF( 0, 1 );
			cell.TextHeight = 1;
			col.Cells.Add( cell );
			this.PelrinixInquiryTable.ViewMain.FootColumns.Add( col );

			col = new TormetoColumn( "ColHachuZansu" );
			cell = this.CreateCellNumber( "FootHachuZansu" );
			cell.TextHeight = 1;
			col.Cells.Add( cell );
			cell = this.CreateCellNumber( "Foot2HachuZansu" );
			cell.TextLocation = new PointF( 0, 1 );
			cell.TextHeight = 1;
			col.Cells.Add( cell );
			this.PelrinixInquiryTable.ViewMain.FootColumns.Add( col );

			col = new TormetoColumn( "ColJuchuZansu" );
			cell = this.CreateCellNumber( "FootJuchuZansu" );
			cell.TextHeight = 1;
			col.Cells.Add( cell );
			cell = this.CreateCellNumber( "Foot2JuchuZansu" );
			cell.TextLocation = new PointF( 0, 1 );
			cell.TextHeight = 1;
			col.Cells.Add( cell );
			this.PelrinixInquiryTable.ViewMain.FootColumns.Add( col );

			col = new TormetoColumn( "ColZaikoTsukisu" );
			cell = this.CreateCellNumber( "FootZaikoTsukisu" );
			cell.TextHeight = 1;
			col.Cells.Add( cell );
			cell = this.CreateCellNumber( "Foot2ZaikoTsukisu" );
			cell.TextLocation = new PointF( 0, 1 );
			cell.TextHeight = 1;
			col.Cells.Add( cell );
			this.PelrinixInquiryTable.ViewMain.FootColumns.Add( col );

            col = new TormetoColumn("ColLocationNo");
            // Text cells for the location column follow the same two-row layout as the number
            // columns, so the footer grid stays rectangular.
            cell = this.CreateCellText("FootLocationNo");
            cell.TextHeight = 1;
            col.Cells.Add(cell);
            cell = this.CreateCellText("Foot2LocationNo");
            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;
            col.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(col);

            // Applied after every footer column has been added, as for the other two sections.
            SetUserResize(this.PelrinixInquiryTable.ViewMain.FootColumns);
			#endregion
        }

		/// <summary>
		/// 列幅の退避処理
		/// </summary>
		protected override void PutColWidths()
		{
			// Copies the current grid widths into KomokuColumnList so they survive a condition
			// change. Items that match a real column take that column's header width. The shared
			// ColKey3 width is stored under the item for the current Key3 (Shohin order) or under
			// "SokoKey" (Buhin order), and the "TreeView" item stores the splitter position.
			foreach ( KomokuItem item in this.ReportController.KomokuColumnList )
			{
				if ( this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null )
				{
					// A zero width means SetColWidths hid the column, so the stored width is kept.
					// For example, if ColZaikoTanka is at 0 and its item holds 80, the item keeps
					// 80 and the column comes back at 80 when it is shown again.
					if ( this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth != 0 )
					{
						item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth;
					}
				}
				else if ( item.Name == KomokuEdit.GetKeyName( this.ReportController.CurrentCondition.Key3 ) &&
                    this.ReportController.CurrentCondition.Order == SA200OrderType.ShohinBetsuZaikoSyukeihyo )
				{
					// ColKey3 shows different data per order type, so its width is saved under
					// whichever item matches the current key, and each layout keeps its own width.
					item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKey3"].TextWidth;
				}
				else if ( item.Name == "SokoKey" && this.ReportController.CurrentCondition.Order == SA200OrderType.BuhinBetsuZaikoSyukeihyo )
				{
					item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKey3"].TextWidth;
				}
				else if ( item.Name == "TreeView" )
				{
					// The tree pane width is kept as the splitter distance in the same list,
					// alongside the column widths.
					item.ColumnWidth = this.PelrinixInquiryTable.SplitterDistance;
				} 
			}
		}
        
        /// <summary>
        /// 列幅の再度設定
        /// </summary>
        protected override void SetColWidths()
        {
            // Mirror of PutColWidths: it restores the saved widths, then zeroes the columns that
            // the condition switches off.
            foreach ( KomokuItem item in this.ReportController.KomokuColumnList )
            {
                if ( this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null )
                {
                    // The same width goes to the header, body and footer so the three sections
                    // stay aligned.
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.FootColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                }
                else if ( item.Name == KomokuEdit.GetKeyName( this.ReportController.CurrentCondition.Key3 ) &&
                    this.ReportController.CurrentCondition.Order == SA200OrderType.ShohinBetsuZaikoSyukeihyo )
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKey3"].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKey3"].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColKey3"].TextWidth = item.ColumnWidth;
                }
                else if ( item.Name == "SokoKey" && this.ReportController.CurrentCondition.Order == SA200OrderType.BuhinBetsuZaikoSyukeihyo )
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKey3"].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKey3"].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColKey3"].TextWidth = item.ColumnWidth;
                }
                else if ( item.Name == "TreeView" )
                {
                    // SplitterDistance is an int, so the stored width is truncated by the cast.
                    this.PelrinixInquiryTable.SplitterDistance = (int)item.ColumnWidth;
                }
            }

            // The tree pane is shown only in the modes where UpdateRowCount fills it.
            this.PelrinixInquiryTable.TreeViewVisible = CheckGoto();

            // These width-0 overrides must run after the restore loop; if they ran first, the
            // saved widths would make hidden columns visible again.
            if ( this.ReportController.CurrentCondition.IsKariSyukaZansu == false )
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKariSyukaZansu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKariSyukaZansu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColKariSyukaZansu"].TextWidth = 0;
            }

            // 「在庫単価」列は、在庫金額を出力する設定が前提
            if ( this.ReportController.CurrentCondition.InjiZaikoTanka == false || this.ReportController.CurrentCondition.IsZaikoTanka == false )
            {
                // Unit price is shown only when both InjiZaikoTanka and IsZaikoTanka are true;
                // either one false hides it.
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColZaikoTanka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColZaikoTanka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColZaikoTanka"].TextWidth = 0;
            }

            if ( this.ReportController.CurrentCondition.IsZaikoKingaku == false )
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColZaikoKingaku"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColZaikoKingaku"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColZaikoKingaku"].TextWidth = 0;
            }
        
            if(this.ReportController.CurrentCondition.IsHachuZansu == false )
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHachuZansu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHachuZansu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColHachuZansu"].TextWidth = 0;
            }

            if( this.ReportController.CurrentCondition.IsJuchuZansu == false )
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColJuchuZansu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColJuchuZansu"].TextWidth = 0;                     
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColJuchuZansu"].TextWidth = 0;
            }

            if( this.ReportController.CurrentCondition.IsZaikoTsukisu == false )
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColZaikoTsukisu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColZaikoTsukisu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColZaikoTsukisu"].TextWidth = 0;
            }

            // As with unit price, the location column needs both InjiLocationNo and IsLocationNo
            // set.
            if ( this.ReportController.CurrentCondition.InjiLocationNo == false ||
                 this.ReportController.CurrentCondition.IsLocationNo == false )
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColLocationNo"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColLocationNo"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColLocationNo"].TextWidth = 0;
            }
        }

        /// <summary>
        /// ヘッダカラムの項目名称を設定
        /// </summary>
        private void SetHeaderTitle()
        {
            // The ColKey3 header reads "商品" when Key3 is Shohin in managed mode or in Shohin
            // order. In those modes it otherwise uses the SysInfo name for Key3. In unmanaged
            // Buhin order it uses the warehouse (Soko) name. Any other combination leaves it
            // empty.
            string key3Mei = string.Empty;

            if ( this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On || this.ReportController.CurrentCondition.Order == SA200OrderType.ShohinBetsuZaikoSyukeihyo )
            {
                if ( this.ReportController.CurrentCondition.Key3 == KomokuID.Shohin )
                {
                    key3Mei = "商品";
                }
                else
                {
                    key3Mei = this.ReportController.SysInfo.GetName( this.ReportController.CurrentCondition.Key3, false );
                }
            }
            else if ( this.ReportController.CurrentCondition.Order == SA200OrderType.BuhinBetsuZaikoSyukeihyo )
            {
                key3Mei = this.ReportController.SysInfo.GetName( KomokuID.Soko, false );
            }

            // Only the FixText of the existing header cell is replaced, so this can be called
            // again after OnOutputSettings without rebuilding columns.
            this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKey3"].Cells["Key3"].CellStyle.FixText = key3Mei;
        }

        /// <summary>
        /// TreeViewの項目名称を設定
        /// </summary>
        private void SetTreeViewTitle()
        {
            // 管理ありの商品別の場合は、TreeView欄は表示しない。
            string key1Mei = string.Empty;

            // In managed mode the title stays empty; CheckGoto is false there too, so the tree
            // pane is hidden anyway.
            if ( this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off )
            {
                if ( this.ReportController.CurrentCondition.Order == SA200OrderType.ShohinBetsuZaikoSyukeihyo )
                {
                    key1Mei = this.ReportController.SysInfo.GetName( KomokuID.Soko, false );
                }
                else
                {
                    if ( this.ReportController.CurrentCondition.Key1 == KomokuID.HinbanShimei )
                    {
                        // HinbanShimei gets a combined title, the Shohin name and the Key1 name
                        // joined by "－", because its tree has product nodes with lot child nodes.
                        key1Mei = this.ReportController.SysInfo.GetName( KomokuID.Shohin, false ) + "－" + this.ReportController.SysInfo.GetName( this.ReportController.CurrentCondition.Key1, false );
                    }
                    else
                    {
                        key1Mei = this.ReportController.SysInfo.GetName( this.ReportController.CurrentCondition.Key1, false );
                    }
                }
            }

            PelrinixInquiryTable.TreeViewTitle = key1Mei;
        }

        /// <summary>
        /// フッターカラムの項目名称を設定
        /// </summary>
        private void SetFooterRecord()
        {
            // Captions and FootTextHeight are set first, so the number of footer rows matches the
            // number of total rows written below.
            SetFooterTitle();

            // This same three-part test (unmanaged, Buhin order, Key1 HinbanShimei) appears in
            // UpdateViewData, UpdateRowCount and OnOutputSettings; all four must stay in step.
            if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off && 
                this.ReportController.CurrentCondition.Order == SA200OrderType.BuhinBetsuZaikoSyukeihyo && 
                this.ReportController.CurrentCondition.Key1 == KomokuID.HinbanShimei)
            {
                //部品別在庫集計表かつ管理なし場合は、2種類の合計行を出力する
                BESA200 footKeikei = this.m_DisplayEntity.Find( entity => entity.DataKubun == BESA200.DataKubunType.Bunrui2Goukei );
                // Find returns the first matching row or null. A null result makes SetFooterValue
                // return early, leaving those footer cells as they were.
                BESA200 footGokeikei = this.m_DisplayEntity.Find( entity => entity.DataKubun == BESA200.DataKubunType.Gokeikei );

                // Row 1 gets the Bunrui2Goukei totals and row 2 the Gokeikei totals. This matches
                // SetFooterTitle, which puts the HinbanShimei label in FootCaption and the Shohin
                // label in Foot2Caption.
                SetFooterValue( footKeikei, 1 );
                SetFooterValue( footGokeikei, 2 );
            }
            else 
            {
                BESA200 footGokeikei = this.m_DisplayEntity.Find( entity => entity.DataKubun == BESA200.DataKubunType.Gokeikei );

                // Every other mode has a single footer line, fed from the Gokeikei row of the
                // current selection or of the whole result.
                SetFooterValue( footGokeikei, 1 );
            }
        }

        /// <summary>
        /// フッターカラムの項目名称を設定
        /// </summary>
        private void SetFooterTitle()
        {
            // footRowCount starts at 1 and becomes 2 only in the unmanaged Buhin order with Key1
            // HinbanShimei, the same case in which SetFooterRecord fills two rows.
            string key3Mei = string.Empty;
            int footRowCount = 1;

            if ( this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off )
            {
                if ( this.ReportController.CurrentCondition.Order == SA200OrderType.ShohinBetsuZaikoSyukeihyo )
                {
                    // In unmanaged Shohin order the caption depends on CalcType: JikkouAri gives a
                    // warehouse total label, anything else a grand total label.
                    if ( this.ReportController.CurrentCondition.CalcType == SokoCalcType.JikkouAri )
                    {
                        key3Mei = "倉  庫    計";
                    }
                    else
                    {
                        key3Mei = "合        計";
                    }
                }
                else if ( this.ReportController.CurrentCondition.Order == SA200OrderType.BuhinBetsuZaikoSyukeihyo )
                {
                    key3Mei = KomokuEdit.EditBunruiId( KomokuID.Shohin, this.ReportController.SysInfo, true ) + "計";

                    if ( this.ReportController.CurrentCondition.Key1 == KomokuID.HinbanShimei )
                    {
                        // Foot2Caption gets the Shohin classification label and FootCaption
                        // (written at the end) gets the HinbanShimei label, so row 1 is the
                        // per-lot total and row 2 the product total.
                        key3Mei = KomokuEdit.EditBunruiId( KomokuID.Shohin, this.ReportController.SysInfo, true ) + "計";
                        this.PelrinixInquiryTable.ViewMain.FootColumns["ColKey3"].Cells["Foot2Caption"].CellStyle.FixText = key3Mei;
                        key3Mei = KomokuEdit.EditBunruiId( KomokuID.HinbanShimei, this.ReportController.SysInfo, true ) + "計";
                        footRowCount = 2;
                    }
                    else
                    {
                        // With any other Key1, the single caption is built from that key's
                        // classification label plus "計".
                        key3Mei = KomokuEdit.EditBunruiId( this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, true ) + "計";
                    }
                }
            }
            else
            {
                key3Mei = "合        計";
            }

            // This must agree with the rows SetFooterRecord fills; a height of 1 with two filled
            // rows would show only the first.
            this.PelrinixInquiryTable.ViewMain.FootTextHeight = footRowCount;
            this.PelrinixInquiryTable.ViewMain.FootColumns["ColKey3"].Cells["FootCaption"].CellStyle.FixText = key3Mei;
        }

        /// <summary>
        /// フッターカラムの項目の値を設定
        /// </summary>
        private void SetFooterValue( BESA200 entity, int row )
        {
            // A missing total row (Find returned null) leaves the footer unchanged instead of
            // failing.
            if ( entity == null ) return;

            // Quantities use the row's MaxSuryoKeta and FixedMasterDecimal, the same formatting as
            // the body cells in ViewMain_DemandCellData, so body and footer line up digit for
            // digit.
            string footKurikoshiZaiko = entity.KurikoshiZaiko.GetDisplayString( entity.MaxSuryoKeta, NumericEditType.FixedMasterDecimal, false, false );
            string footNyukasu = entity.Nyukasu.GetDisplayString( entity.MaxSuryoKeta, NumericEditType.FixedMasterDecimal, false, false );
            string footSyukasu = entity.Syukasu.GetDisplayString( entity.MaxSuryoKeta, NumericEditType.FixedMasterDecimal, false, false );
            string footGenpinsu = entity.Genpinsu.GetDisplayString( entity.MaxSuryoKeta, NumericEditType.FixedMasterDecimal, false, false );
            string footKariSyukaZansu = entity.KariSyukasu.GetDisplayString( entity.MaxSuryoKeta, NumericEditType.FixedMasterDecimal, false, false );
            string footZaikosu = entity.Zaikosu.GetDisplayString( entity.MaxSuryoKeta, NumericEditType.FixedMasterDecimal, false, false );
            // The amount ignores MaxSuryoKeta and uses Digit.Flow with CalcMoney, as the body's
            // ZaikoKingaku cell does.
            string footZaikoKingaku = entity.ZaikoKingaku.GetDisplayString( Digit.Flow, NumericEditType.CalcMoney, false, false );
            string footHachuZansu = entity.HachuZansu.GetDisplayString( entity.MaxSuryoKeta, NumericEditType.FixedMasterDecimal, false, false );
            string footJuchuZansu = entity.JuchuZansu.GetDisplayString( entity.MaxSuryoKeta, NumericEditType.FixedMasterDecimal, false, false );
            // Months are formatted by EditTsuki, not GetDisplayString, matching the body cell.
            string footZaikoTsukisu = EditTsuki( entity.ZaikoTsukisu );

            // The row number only chooses between the "Foot…" and "Foot2…" cell names; any value
            // other than 1 or 2 computes the strings and writes nothing.
            if ( row == 1 )
            {
                PelrinixInquiryTable.ViewMain.SetFootCellValue( "FootKurikoshiZaiko", footKurikoshiZaiko );
                PelrinixInquiryTable.ViewMain.SetFootCellValue( "FootNyukasu", footNyukasu );
                PelrinixInquiryTable.ViewMain.SetFootCellValue( "FootSyukasu", footSyukasu );
                PelrinixInquiryTable.ViewMain.SetFootCellValue( "FootGenpinsu", footGenpinsu );
                PelrinixInquiryTable.ViewMain.SetFootCellValue( "FootKariSyukaZansu", footKariSyukaZansu );
                PelrinixInquiryTable.ViewMain.SetFootCellValue( "FootZaikosu", footZaikosu );
                PelrinixInquiryTable.ViewMain.SetFootCellValue( "FootZaikoKingaku", footZaikoKingaku );
                PelrinixInquiryTable.ViewMain.SetFootCellValue( "FootHachuZansu", footHachuZansu );
                PelrinixInquiryTable.ViewMain.SetFootCellValue( "FootJuchuZansu", footJuchuZansu );
                PelrinixInquiryTable.ViewMain.SetFootCellValue( "FootZaikoTsukisu", footZaikoTsukisu );
            }
            else if ( row == 2 )
            {
                PelrinixInquiryTable.ViewMain.SetFootCellValue( "Foot2KurikoshiZaiko", footKurikoshiZaiko );
                PelrinixInquiryTable.ViewMain.SetFootCellValue( "Foot2Nyukasu", footNyukasu );
                PelrinixInquiryTable.ViewMain.SetFootCellValue( "Foot2Syukasu", footSyukasu );
                PelrinixInquiryTable.ViewMain.SetFootCellValue( "Foot2Genpinsu", footGenpinsu );
                PelrinixInquiryTable.ViewMain.SetFootCellValue( "Foot2KariSyukaZansu", footKariSyukaZansu );
                PelrinixInquiryTable.ViewMain.SetFootCellValue( "Foot2Zaikosu", footZaikosu );
                PelrinixInquiryTable.ViewMain.SetFootCellValue( "Foot2ZaikoKingaku", footZaikoKingaku );
                PelrinixInquiryTable.ViewMain.SetFootCellValue( "Foot2HachuZansu", footHachuZansu );
                PelrinixInquiryTable.ViewMain.SetFootCellValue( "Foot2JuchuZansu", footJuchuZansu );
                PelrinixInquiryTable.ViewMain.SetFootCellValue( "Foot2ZaikoTsukisu", footZaikoTsukisu );
            }
        }

        /// <summary>
        /// DataGridView表示用データ元リストの初期化及びDataGridViewの表示の更新
        /// </summary>
        private void UpdateViewData()
        {
            // The old display list and grid rows are dropped first, so a new node selection or a
            // recalculation never mixes with earlier rows.
            m_DisplayEntity.Clear();
            
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;

            // In tree mode only the rows for the selected node are shown; otherwise the whole
            // ReportResult is shown.
            if ( this.CheckGoto() == true )
            {
                if ( this.ReportController.CurrentCondition.Order == SA200OrderType.BuhinBetsuZaikoSyukeihyo
                    && this.ReportController.CurrentCondition.Key1 == KomokuID.HinbanShimei )
                {
                    // The Tag is a TreeViewItemType only in this mode. CheckGoto being true
                    // already implies ZaikoKanri Off, which makes this test match the one
                    // UpdateRowCount used when it built the nodes; in the other mode the Tag is a
                    // plain string.
                    var selectedItem = (TreeViewItemType)TreeViewSelectedNode.Tag;

                    // Keeps the selected product's rows whose Key2Code equals the node's lot, plus
                    // that product's Gokeikei row. Example: node ("A", "L1") gives A's L1 rows
                    // plus A's grand total. A parent node carries the Key2Code of its product's
                    // first Shohin row, so selecting it shows that first lot.
                    this.m_DisplayEntity.AddRange(
                    this.ViewDocument.ReportResult.Where( be =>
                    (be.Key1Code == selectedItem.SyohinCode && be.Key2Code == selectedItem.LotNo) ||
                    (be.Key1Code == selectedItem.SyohinCode && be.DataKubun == BESA200.DataKubunType.Gokeikei) ).ToList() );
                }
                else
                {
                    // Here the Tag is the Key1Code string set in UpdateRowCount, so every row of
                    // that key, total rows included, is shown.
                    this.m_DisplayEntity.AddRange(this.ViewDocument.ReportResult.Where(be => be.Key1Code == (string)TreeViewSelectedNode.Tag).ToList());
                }
            }
            else
            {
                this.m_DisplayEntity.AddRange( this.ViewDocument.ReportResult );
            }

            // With an empty list DataRowCount stays 0 from the reset above, so no subtraction can
            // go negative.
            if ( this.m_DisplayEntity.Count > 0 )
            {
                if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off &&
                    this.ReportController.CurrentCondition.Order == SA200OrderType.BuhinBetsuZaikoSyukeihyo &&
                    this.ReportController.CurrentCondition.Key1 == KomokuID.HinbanShimei )
                {
                    //部品別在庫集計表かつ管理なし場合は、2種類の合計行を出力する
                    PelrinixInquiryTable.ViewMain.DataRowCount = this.m_DisplayEntity.Count - 2;
                }
                else
                {
                    // Only the single Gokeikei row is excluded; for example, 5 entries give 4 data
                    // rows.
                    PelrinixInquiryTable.ViewMain.DataRowCount = this.m_DisplayEntity.Count - 1;
                }
            }

            // The status count counts only Shohin rows, so description and total rows do not
            // inflate it.
            this.UpdateMeisaisu();

            // Scrolls to the top before redrawing, so a new selection always starts at its first
            // row.
            PelrinixInquiryTable.ViewMain.ScrollVertical( false, ScrollChangeType.PageTop );

            PelrinixInquiryTable.ViewMain.UpdateView();
            // The footer is refreshed last, from the m_DisplayEntity just built, so its totals
            // match the rows on screen.
            this.SetFooterRecord();
        }

		/// <summary>
		/// ビューのセルのデータを要求する
		/// </summary>
		protected override void ViewMain_DemandCellData( object sender, DemandCellEventArgs args )
		{
			BESA200 entity = new BESA200();
			// A new row cell is created per request; it is attached to args only for Key3, where
			// the Bunrui2Goukei case changes its alignment.
			TormetoRowCell rowCell = new TormetoRowCell( args.Name );

            //表示用データ元リストより該当行のデータを取得
            entity = this.m_DisplayEntity[args.RowIndex];

            //集計区分が「3」の場合は何もしない
            if( entity.DataKubun == BESA200.DataKubunType.Gokeikei )
            {
                // Grand total rows get no cell values at all; their figures appear only in the
                // footer through SetFooterRecord.
                return; 
            }

			// The Key3 text column depends on DataKubun, and this branch returns in every case, so
			// Key3 never reaches the numeric branches below.
			if ( args.Name == "Key3" )
			{
				args.RowCell = rowCell;
				string tubuSpace = string.Empty;

				switch ( entity.DataKubun )
				{
				case BESA200.DataKubunType.Bunrui2: // 分類２＋品番
					// A Bunrui2 row is a group heading: "■" followed by the formatted Key2 code
					// and both Key2 names.
					args.NewValue = "■" + KomokuEdit.EditCode( this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, entity.Key2Code, entity.Key2Mei1, entity.Key2Mei2 );
					break;
				case BESA200.DataKubunType.Bunrui2Goukei: // 分類２＋品番計
					args.RowCell.CellStyle.Alignment = StringAlignment.Center;
					// A Bunrui2Goukei row is labelled with the Key2 classification name plus "計"
					// in 【】 and is centred; its numbers still come from the branches below.
					args.NewValue = "【" + KomokuEdit.EditBunruiId( this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, true ) + "計】";
					break;
				case BESA200.DataKubunType.Shohin: // 品番
					// Shohin rows show the Key3 item in managed mode or in Shohin order; in
					// unmanaged Buhin order they show the warehouse code and name instead.
					if ( this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On || this.ReportController.CurrentCondition.Order == SA200OrderType.ShohinBetsuZaikoSyukeihyo )
					{
						// The code is shown with the name when IsScd is on or Key3 is not Shohin;
						// otherwise only the name, Key3Mei, is shown.
						if ( this.ReportController.CurrentCondition.IsScd == true ||
                            this.ReportController.CurrentCondition.Key3 != KomokuID.Shohin )
						{
                            // A blank HinbanShimei code is labelled "管理外", the same label
                            // CreateTreeViewNodesCore gives blank lots in the tree.
                            if (this.ReportController.CurrentCondition.Key3 == KomokuID.HinbanShimei &&
                                string.IsNullOrEmpty(entity.Key3Code.Trim()))
                            {
                                args.NewValue = "管理外";
                            }
                            else
                            {
                                args.NewValue = KomokuEdit.EditCode(
                                    this.ReportController.CurrentCondition.Key3, 
                                    this.ReportController.SysInfo, 
                                    entity.Key3Code, 
                                    entity.Key3Mei);
                            }
                        }
						else
						{
							args.NewValue = entity.Key3Mei;
						}
					}
					else
					{
						args.NewValue = KomokuEdit.EditCode( KomokuID.Soko, this.ReportController.SysInfo, entity.Key3Code, entity.Key3Mei );
					}
					break;
				case BESA200.DataKubunType.Shohin_Key2: // 品番＋品番名２
					// Continuation lines are indented under the product: SyohinKeta + 2 spaces
					// when codes are shown (for example 10 spaces for SyohinKeta 8), or a fixed 4
					// when they are not.
					tubuSpace = this.ReportController.CurrentCondition.IsScd ? string.Empty.PadLeft( this.ReportController.CurrentCondition.SysInfo.SyohinKeta + 2 ) : string.Empty.PadLeft( 4 );
					args.NewValue = tubuSpace + entity.SyohinMei2;
					break;
				case BESA200.DataKubunType.Kikaku_Tousuryo_Nousyukukankabi: // 規格＋登録数量＋納期
					tubuSpace = this.ReportController.CurrentCondition.IsScd ? string.Empty.PadLeft( this.ReportController.CurrentCondition.SysInfo.SyohinKeta + 2 ) : string.Empty.PadLeft( 4 );
					args.NewValue = tubuSpace + KomokuEdit.GetDisplayStringKikakuColorSize( entity.KikakuKataban, entity.Color, entity.Size, this.ReportController.CurrentCondition );
					break;
				default:
					break;
				}
				// Ends the Key3 request; the numeric columns are handled only by the code below.
				return;
			}

            //分類２＋品番、品番＋品番名２、規格＋登録数量＋納期は何もしない
            //注意！エンティティのDataToMlCellの処理。ここが集計区分が「3」の場合はできない

            if ( entity.DataKubun == BESA200.DataKubunType.Bunrui2 || 
                entity.DataKubun == BESA200.DataKubunType.Shohin_Key2 || 
                entity.DataKubun == BESA200.DataKubunType.Kikaku_Tousuryo_Nousyukukankabi )
            {
                // Description rows carry no figures, so every numeric cell on them stays blank.
                return;
            }

			//表示用データをそのままのせる。DataToMlCellの処理。
			if ( args.Name == "KurikoshiZaiko" )
			{
				// Each number column uses the same formatting as the matching footer value in
				// SetFooterValue.
				args.NewValue = entity.KurikoshiZaiko.GetDisplayString( entity.MaxSuryoKeta, NumericEditType.FixedMasterDecimal, false, false );
			}
			else if ( args.Name == "Nyukasu" )
			{
				args.NewValue = entity.Nyukasu.GetDisplayString( entity.MaxSuryoKeta, NumericEditType.FixedMasterDecimal, false, false );
			}
			else if ( args.Name == "Syukasu" )
			{
				args.NewValue = entity.Syukasu.GetDisplayString( entity.MaxSuryoKeta, NumericEditType.FixedMasterDecimal, false, false );
			}
			else if ( args.Name == "Genpinsu" )
			{
				args.NewValue = entity.Genpinsu.GetDisplayString( entity.MaxSuryoKeta, NumericEditType.FixedMasterDecimal, false, false );
			}
			else if ( args.Name == "KariSyukaZansu" )
			{
				args.NewValue = entity.KariSyukasu.GetDisplayString( entity.MaxSuryoKeta, NumericEditType.FixedMasterDecimal, false, false );
			}
			else if ( args.Name == "Zaikosu" )
			{
				args.NewValue = entity.Zaikosu.GetDisplayString( entity.MaxSuryoKeta, NumericEditType.FixedMasterDecimal, false, false );
			}
			else if ( args.Name == "ZaikoTanka" )
			{
                //在庫単価の設定は「品番行」のみ
                if(entity.DataKubun == BESA200.DataKubunType.Shohin)
                {
                    // Unit price is filled only for Shohin rows; on Bunrui2Goukei total rows the
                    // cell stays blank.
                    args.NewValue = entity.ZaikoTanka.GetDisplayString( entity.TankaKeta, NumericEditType.FixedTankaDecimal, false, false );
                }
			}
			else if ( args.Name == "ZaikoKingaku" )
			{
                args.NewValue = entity.ZaikoKingaku.GetDisplayString( Digit.Flow, NumericEditType.CalcMoney, false, false );
			}
			else if ( args.Name == "HachuZansu" )
			{
				args.NewValue = entity.HachuZansu.GetDisplayString( entity.MaxSuryoKeta, NumericEditType.FixedMasterDecimal, false, false );
			}
			else if ( args.Name == "JuchuZansu" )
			{
				args.NewValue = entity.JuchuZansu.GetDisplayString( entity.MaxSuryoKeta, NumericEditType.FixedMasterDecimal, false, false );
			}
			else if ( args.Name == "ZaikoTsukisu" )
			{
				// Months use EditTsuki, one decimal padded to width 6, the same as the footer.
				args.NewValue = EditTsuki( entity.ZaikoTsukisu );
			}
            else if ( args.Name == "LocationNo" && entity.DataKubun == BESA200.DataKubunType.Shohin )
            {
                // Location is shown only on Shohin rows, since it belongs to a single item.
                args.NewValue = entity.LocationNo;
            }
		}

		/// <summary>
        /// フォーム項目の入力チェック
		/// </summary>
        public override bool ValidateFormItemValues()
		{
			// 最後に入れた値を引数の値と入れ替える
			this.tormetoRangeDate1.CompleteCurrent();
			// 入れ換え動作をする
			this.tormetoRangeDate1.Exchange();

			// Dates are compared as ints after the range has been finalised and put in order
			// above. A date equal to DelYMD is also rejected, because the test is <=.
			if ( this.tormetoRangeDate1.FromIntDate <= this.ReportController.SysInfo.DelYMD )
			{
				TormetoMessageBox.ShowExclamation( this, "「データ削除日」以前の日付は指示できません。", Text );
				this.tormetoRangeDate1.FocusFrom();
				return false;
			}
			// The end date is checked separately so that focus moves to whichever field is at
			// fault.
			if ( this.tormetoRangeDate1.ToIntDate <= this.ReportController.SysInfo.DelYMD )
			{
				TormetoMessageBox.ShowExclamation( this, "「データ削除日」以前の日付は指示できません。", Text );
				this.tormetoRangeDate1.FocusTo();
				return false;
			}

			// The base checks run only after both dates have passed.
			return base.ValidateFormItemValues();
		}

		/// <summary>
		/// （出力件数が表示されている）レコード数欄の内容を更新する
		/// </summary>
		protected override void UpdateRowCount()
		{
			// AddedRecordCount is shown first. In tree mode UpdateMeisaisu later replaces it with
			// the Shohin row count of the selection.
			RecordCount.Text = string.Format( "{0}件", ViewDocument.AddedRecordCount );
			StatusBar.Update();

            // ツリービューへのデータ登録
            if ( CheckGoto() == true )
            {
                string key2Code = string.Empty;
                string key2Mei = string.Empty;

                // The tree is rebuilt from scratch; OnOutputSettings calls this method again, and
                // without the clear its nodes would be added a second time.
                PelrinixInquiryTable.TreeView.Nodes.Clear();

                if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off && 
                     this.ReportController.CurrentCondition.Order == SA200OrderType.BuhinBetsuZaikoSyukeihyo &&
                     this.ReportController.CurrentCondition.Key1 == KomokuID.HinbanShimei)
                {
                    // Top-level nodes come from the Shohin rows of ReportResult, one per Key1Code
                    // (product).
                    foreach (var key1Group in this.ViewDocument.ReportResult.Where(be => be.DataKubun == BESA200.DataKubunType.Shohin).GroupBy(be => be.Key1Code))
                    {
                        // A key that is already a node is skipped, so each product appears once.
                        if ( PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary( key1Group.Key ) == false )
                        {
                            BESA200 entity = key1Group.First();

                            // The node text is the product code and Key1Mei formatted as a Shohin
                            // item; the node key stays the raw Key1Code.
                            key2Code = KomokuEdit.EditCode( KomokuID.Shohin, this.ReportController.SysInfo, key1Group.Key, entity.Key1Mei );
                            PelrinixInquiryTable.TreeView.Nodes.Add( key1Group.Key, key2Code ).Tag = new TreeViewItemType( key1Group.Key, entity.Key2Code );

                            // Children are grouped by Key2Code, one per lot of this product, and
                            // built by CreateTreeViewNodesCore.
                            var subList = key1Group.ToList().Where( be => be.DataKubun == BESA200.DataKubunType.Shohin ).GroupBy( be => be.Key2Code );

                            CreateTreeViewNodesCore( PelrinixInquiryTable.TreeView.Nodes.FindOnBinary( key1Group.Key, false ).Nodes, subList );
                            // The product node is expanded so that its lot nodes are visible right
                            // away.
                            PelrinixInquiryTable.TreeView.Nodes.FindOnBinary( key1Group.Key, false ).Expand();
                        }
                    }
                }
                else
                {
                    // In the other tree modes, nodes come from the Gokeikei rows of AllResult, one
                    // per Key1Code, and the Tag holds that code as a string for UpdateViewData to
                    // match.
                    foreach (var key1Group in this.ViewDocument.AllResult.Where(be => be.DataKubun == BESA200.DataKubunType.Gokeikei).GroupBy(be => be.Key1Code))
                    {
                        if ( PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary( key1Group.Key ) == false )
                        {
                            key2Mei = key1Group.First().Key1Mei;

                            // In tree mode ZaikoKanri is always Off, so this test is true only for
                            // Shohin order, whose nodes are formatted as warehouses; Buhin order
                            // uses the Key1 item instead.
                            if ( this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On || this.ReportController.CurrentCondition.Order == SA200OrderType.ShohinBetsuZaikoSyukeihyo )
                            {
                                key2Code = KomokuEdit.EditCode( KomokuID.Soko, this.ReportController.SysInfo, key1Group.Key, key2Mei );
                            }
                            else
                            {
                                key2Code = KomokuEdit.EditCode( this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, key1Group.Key, key2Mei );
                            }
                            PelrinixInquiryTable.TreeView.Nodes.Add( key1Group.Key, key2Code ).Tag = key1Group.Key;
                        }
                    }
                }

                if ( 0 < PelrinixInquiryTable.TreeView.Nodes.Count )
                {
                    // The first node becomes the current selection, so TreeViewSelectedNode (read
                    // by UpdateViewData) is set whenever the tree has nodes.
                    this.TreeViewSelectedNode = PelrinixInquiryTable.TreeView.Nodes[0];
                }
            }
        }

        /// <summary>
        /// ツリービューのノード選択される時の処理
        /// </summary>
        protected override void MainForm_TreeViewAfterSelect( object sender, EventArgs args )
        {
            // ビューのクリア
            this.UpdateViewData();
        }

        /// <summary>
        /// ビュー更新処理完了時に呼ばれるイベントハンドラ
        /// </summary>
        protected override void ViewCompleted( bool cancel, IViewDocument viewDocument )
		{
			// Completion events for any other document are ignored.
			if ( viewDocument != this.ViewDocument ) return;

			ViewDocument viewDoc = viewDocument as ViewDocument;

			this.ProgressBarVisible = false;
			StatusMessage.Text = viewDoc.Canceled ? "" : "";
			// The progress bar is hidden before this check, so a cancelled run still clears it.
			if ( viewDoc.Canceled ) return;

			// An empty result clears the count, shows a message and returns focus to the date
			// range, leaving the grid without tab stop.
			if ( this.ViewDocument.AllResult.Count == 0 )
			{
				this.RecordCount.Text = string.Empty;
				TormetoMessageBox.ShowInformation( this, "対象データがありません。", this.ReportController.Caption );
                this.tormetoRangeDate1.Focus();
				return;
			}

			// The grid becomes tabbable only once there is data to move through.
			this.PelrinixInquiryTable.ViewMain.TabStop = true;

            // 管理なしの倉庫別か部品別の場合はツリービューへフォーカスを移動する
            // 上記以外はビューへフォーカスを移動
            if ( this.CheckGoto() == true )
            {
                // In tree mode the grid is filled only when a node is selected, so here only the
                // count is refreshed and focus goes to the tree.
                this.UpdateMeisaisu();

                this.PelrinixInquiryTable.TreeView.Focus();
            }
            else
            {
                // Outside tree mode the whole result is loaded now and focus goes to the grid.
                this.UpdateViewData();
                this.PelrinixInquiryTable.ViewMain.Focus();
            }
        }

		/// <summary>
		/// 出力設定で「OK」ボタンがクリックされた時に呼ばれるメソッド
		/// </summary>
		/// <remarks>第３セグメントにて実装。出力の設定内容に応じて処理の分岐あり</remarks>
		protected override void OnOutputSettings()
		{
			// The condition is cloned and the widths are saved before the dialog, so the old
			// settings can be compared afterwards and user-sized widths are not lost.
			var beforeCondition = this.ReportController.CurrentCondition.Clone();
			PutColWidths();

			// マスタ項目選択ダイアログを表示
			if ( this.ReportController.ShowItemSelectDialog( this ) != DialogResult.OK ) return;

			// Holds the condition as edited in the dialog; beforeCondition keeps the pre-dialog
			// copy.
			var currentCondition = this.ReportController.CurrentCondition;
			// Widths are reapplied at once, because the dialog may have switched columns on or
			// off.
			SetColWidths();
			this.SetHeaderTitle();

            // In this mode description lines do not come from the display-data build, so the
            // item-line flags below do not force a rebuild.
            bool isNotKannriBuhinBetsu = this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off &&
                                         this.ReportController.CurrentCondition.Order == SA200OrderType.BuhinBetsuZaikoSyukeihyo &&
                                         this.ReportController.CurrentCondition.Key1 == KomokuID.HinbanShimei;

            // 管理なし部品別は品番行以外の出力項目設定に影響を受けない
			if ( ( beforeCondition.IsSyohinMei2 != currentCondition.IsSyohinMei2 || beforeCondition.IsKikaku != currentCondition.IsKikaku || beforeCondition.IsColor != currentCondition.IsColor || beforeCondition.IsSize != currentCondition.IsSize ) &&
                isNotKannriBuhinBetsu == false )
			{
                // A change to the SyohinMei2, Kikaku, Color or Size flags alters which description
                // rows exist, so ReportResult is rebuilt from AllResult. CreateDisplayData is used
                // only when Key3 is Shohin in managed mode or Shohin order; every other case
                // copies AllResult unchanged.
                if ( this.ViewDocument != null )
                {
                    // Cleared first so that AddRange does not append onto the old rows.
                    this.ViewDocument.ReportResult.Clear();
                    if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On || this.ReportController.CurrentCondition.Order == SA200OrderType.ShohinBetsuZaikoSyukeihyo)
					{
                        if(this.ReportController.CurrentCondition.Key3 == KomokuID.Shohin )
                        {
                            this.ViewDocument.ReportResult.AddRange(this.ReportController.CreateDisplayData(this.ViewDocument.AllResult));
                        }
                        else
                        {
                            this.ViewDocument.ReportResult.AddRange(this.ViewDocument.AllResult);
                        }
                    }
					else
					{
						this.ViewDocument.ReportResult.AddRange( this.ViewDocument.AllResult );
					}

					// Refreshes the record count and, in tree mode, rebuilds the tree from the new
					// ReportResult.
					this.UpdateRowCount();

					// Outside tree mode the grid is reloaded here; in tree mode the rows follow
					// the node selection instead.
					if ( this.CheckGoto() != true )
                    {
                        this.UpdateViewData();
                    }

					this.PelrinixInquiryTable.ViewMain.Focus();
				}
			}
			else
			{
				// Changes other than the item-line flags leave the data as it is and only need a
				// repaint and a footer refresh; the ViewDocument check skips this before any
				// calculation.
				if ( currentCondition.Equals( beforeCondition ) == false && this.ViewDocument != null )
				{
					this.PelrinixInquiryTable.ViewMain.UpdateView();
					this.SetFooterRecord();
					this.PelrinixInquiryTable.ViewMain.Focus();
				}
			}
		}

		/// <summary>
		/// フォームがロードされる時の処理
		/// </summary>
		protected override void OnLoad( EventArgs e )
		{
			// The base load runs first, so the condition is in place before it is adjusted.
			base.OnLoad( e );

            // 管理ありの場合、指示項目が倉庫になっていたら未指定に変更する。
			if ( this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On )
			{
				// Because of the else-if chain, only the first of Hani1, Hani2, Hani3 that equals
				// Soko is reset. If Hani1 and Hani3 are both Soko, only Hani1 becomes Undefined.
				if ( this.ReportController.CurrentCondition.Hani1 == KomokuID.Soko )
				{
					this.ReportController.CurrentCondition.Hani1 = KomokuID.Undefined;
				}
				else if ( this.ReportController.CurrentCondition.Hani2 == KomokuID.Soko )
				{
					this.ReportController.CurrentCondition.Hani2 = KomokuID.Undefined;
				}
				else if ( this.ReportController.CurrentCondition.Hani3 == KomokuID.Soko )
				{
					this.ReportController.CurrentCondition.Hani3 = KomokuID.Undefined;
				}
			}
		}

        /// <summary>
        /// レコードのコピーデータの取得
        /// </summary>
        protected override List<string> GetRowCopyData( int rowIndex, List<string> targetCellNames )
        {
            //レコード単位のコピーデータの取得処理は継承する
            //本Viewでコピーしない場合は、スーパークラスの同名メソッド（コピーデータ取得処理）の呼びだしを省略する
            List<string> rowCopyData = base.GetRowCopyData( rowIndex, targetCellNames );
                       
            BESA200 entity = new BESA200();

            //表示用データ元リストより該当行のデータを取得
            entity = this.m_DisplayEntity[rowIndex];

            // i indexes rowCopyData in step with targetCellNames, so the base result is expected
            // in the same order.
            int i = 0;

            foreach ( string name in targetCellNames )
            {
                // 空白項目は設定不要
                if ( !string.IsNullOrEmpty( rowCopyData[i].Trim() ) )
                {
                    //それぞれ空白の場合でなければ取得データの設定をする

                    //表示用データをそのままコピーする。本来はDatatoMLCell
                    
                    if ( name == "KurikoshiZaiko" )
                    {
                        // Displayed numbers are replaced by GetCopyValueString output with the
                        // same digit counts. Cells that are blank on screen, such as total rows or
                        // unit price on non-Shohin rows, are skipped by the check above and stay
                        // blank.
                        rowCopyData[i] = entity.KurikoshiZaiko.GetCopyValueString( entity.MaxSuryoKeta );
                    }
                    else if ( name == "Nyukasu" )
                    {
                        rowCopyData[i] = entity.Nyukasu.GetCopyValueString( entity.MaxSuryoKeta );
                    }
                    else if ( name == "Syukasu" )
                    {
                        rowCopyData[i] = entity.Syukasu.GetCopyValueString( entity.MaxSuryoKeta );
                    }
                    else if ( name == "Genpinsu" )
                    {
                        rowCopyData[i] = entity.Genpinsu.GetCopyValueString( entity.MaxSuryoKeta );
                    }
                    else if ( name == "KariSyukaZansu" )
                    {
                        rowCopyData[i] = entity.KariSyukasu.GetCopyValueString( entity.MaxSuryoKeta );
                    }
                    else if ( name == "Zaikosu" )
                    {
                        rowCopyData[i] = entity.Zaikosu.GetCopyValueString( entity.MaxSuryoKeta );
                    }
                    else if ( name == "ZaikoTanka" )
                    {
                        // Unit price is copied with TankaKeta, the digit count used to display it.
                        rowCopyData[i] = entity.ZaikoTanka.GetCopyValueString( entity.TankaKeta );
                    }
                    else if ( name == "ZaikoKingaku" )
                    {
                        // The amount uses Digit.Flow, matching its displayed format.
                        rowCopyData[i] = entity.ZaikoKingaku.GetCopyValueString( Digit.Flow );
                    }
                    else if ( name == "HachuZansu" )
                    {
                        rowCopyData[i] = entity.HachuZansu.GetCopyValueString( entity.MaxSuryoKeta );
                    }
                    else if ( name == "JuchuZansu" )
                    {
                        rowCopyData[i] = entity.JuchuZansu.GetCopyValueString( entity.MaxSuryoKeta );
                    }
                    else if ( name == "ZaikoTsukisu" )
                    {
                        // Months are copied with Digit.One, in line with the one decimal EditTsuki
                        // shows.
                        rowCopyData[i] = entity.ZaikoTsukisu.GetCopyValueString( Digit.One );
                    }
                }

                // i advances for every name, blank or not, so later names still line up with their
                // slots.
                i++;
            }

            return rowCopyData;
        }

        /// <summary>
        /// 制約エラー表示処理
        /// </summary>
        protected override void DisplayConstraintError( object obj )
        {
            // The base handling always runs; business errors are shown only when obj is a BESA200
            // list result.
            base.DisplayConstraintError( obj );

            var result = obj as BusinessEntityResult<List<BESA200>>;

            if ( result == null ) return;

            base.ShowBusinessError( result );
        }

        #endregion

        #region その他

        /// <summary>
        /// 明細数欄の内容を更新する。
        /// </summary>
        ///<remarks>明細数（ステータスバーの左下）にデータリストの表示対象のデータ件数を表示する</remarks>
        private void UpdateMeisaisu()
        {
            // Only Shohin rows are counted; for example, 3 Shohin rows, 3 description rows and 1
            // total row show "3件".
            RecordCount.Text = string.Format( "{0}件", m_DisplayEntity.Count( entity => entity.DataKubun == BESA200.DataKubunType.Shohin ) );
            StatusBar.Update();
        }

        /// <summary>
        /// 倉庫別実行あり＋部品別の場合にはツリービューへフォーカスを移動するかチェック
        /// </summary>
        private bool CheckGoto()
        {
            //管理指示だけでなく、部品別、倉庫別指示の計算単位もチェックが必要
            bool check = false;

            // Managed mode always returns false. In unmanaged mode, Buhin order always returns
            // true, and Shohin order returns true only with CalcType JikkouAri.
            if ( this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off )
            {
                if ( ( this.ReportController.CurrentCondition.Order == SA200OrderType.ShohinBetsuZaikoSyukeihyo && this.ReportController.CurrentCondition.CalcType == SokoCalcType.JikkouAri ) ||
                    this.ReportController.CurrentCondition.Order == SA200OrderType.BuhinBetsuZaikoSyukeihyo )
                {
                    check = true;
                }
            }

            return check;
        }

        /// <summary>
        /// 在庫月数を編集する
        /// </summary>
        private string EditTsuki( decimal zaikoTsukisu )
        {
            // Formats to one decimal with at least one integer digit and left-pads to 6
            // characters; for example, 12.34 gives "  12.3" and 0 gives "   0.0". Longer results
            // are not truncated.
            return zaikoTsukisu.ToString( "###0.0" ).PadLeft( 6, ' ' );
        }

        /// <summary>
        /// ツリービューのノード作成
        /// </summary>
        private void CreateTreeViewNodesCore( TreeNodeCollection targetNodes, IEnumerable<IGrouping<string, BESA200>> sources )
        {
            // Adds one child node per lot group to the given collection, skipping keys that are
            // already present.
            string key = string.Empty;

            foreach ( var key2Group in sources )
            {
                if ( targetNodes.ContainsKeyOnBinary( key2Group.Key ) == false )
                {
                    var entity = key2Group.First();

                    // A blank lot code gets the "管理外" label, matching the Key3 text in
                    // ViewMain_DemandCellData.
                    if ( string.IsNullOrEmpty( entity.Key2Code.Trim() ) )
                    {
                        key = "管理外";
                    }
                    else
                    {
                        // Groups are keyed by Key2Code, so key2Group.Key and entity.Key2Code hold
                        // the same value here.
                        key = KomokuEdit.EditCode( KomokuID.HinbanShimei, this.ReportController.SysInfo, key2Group.Key, entity.Key2Code );
                    }

                    // Each child's Tag carries its own product and lot, so selecting it in
                    // UpdateViewData shows exactly that lot plus the product's grand total.
                    targetNodes.Add( key2Group.Key, key ).Tag = new TreeViewItemType( entity.Key1Code, entity.Key2Code ); //部品別の場合Key1は商品コード(資材群コード＋品番コード)、Key2は品番コードを格納しておく
                }
            }
        }

        #endregion

        #region ユーザコード（デザイナ制御等）

        /// <summary>
        /// 使用している全てのリソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定します。</param>
        protected override void Dispose( bool disposing )
        {
            // Disposes the container created in the constructor when it exists, then lets the base
            // form release its own resources.
            if ( disposing && this.components != null )
            {
                this.components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoRangeDate1 = new TORMETO.Controls.TormetoRangeDate();
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tormetoRangeDate1);
            this.panel2.Size = new System.Drawing.Size(660, 23);
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            this.panel2.Controls.SetChildIndex(this.tormetoRangeDate1, 0);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new System.Drawing.Point(576, 0);
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Location = new System.Drawing.Point(12, 53);
            this.panelInquiryTable.Size = new System.Drawing.Size(660, 393);
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(660, 393);
            // 
            // tormetoRangeDate1
            // 
            this.tormetoRangeDate1.AutoTopMargin = false;
            this.tormetoRangeDate1.ClientProcess = null;
            this.tormetoRangeDate1.Holidays = null;
            this.tormetoRangeDate1.Location = new System.Drawing.Point(0, 0);
            this.tormetoRangeDate1.MaxLabelLength = 15;
            this.tormetoRangeDate1.Name = "tormetoRangeDate1";
            this.tormetoRangeDate1.RangeGroupBoxText = "入出荷日(&A)";
            this.tormetoRangeDate1.RangeGroupBoxVisible = false;
            this.tormetoRangeDate1.Size = new System.Drawing.Size(356, 20);
            this.tormetoRangeDate1.TabIndex = 0;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 563);
            this.MinimumSize = new System.Drawing.Size(580, 350);
            this.Name = "MainForm";
            this.OutputSettingsVisible = true;
            this.ProgressBarVisible = true;
            this.ReferVisible = true;
            this.Text = "在庫集計表";
            this.TitleString = "商品別・在庫集計表";
            this.tormetoPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInquiryTable.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 在庫計算日FROM
        /// </summary>
        private TormetoRangeDate tormetoRangeDate1;

        #endregion
    }
}
