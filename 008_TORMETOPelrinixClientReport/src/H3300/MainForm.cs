/*
 * Drives an on-screen order summary report: it builds a three-section table (header, body and a
 * two-row footer), fills it from the ViewDocument's results, and formats each cell on demand from
 * m_DisplayEntity, the list that the table's row indexes point into. After a search finishes,
 * ViewCompleted either fills the table at once when there is no first grouping key, or
 * UpdateRowCount builds one tree node per first-key group, and each node selection then runs
 * UpdateViewData to refill m_DisplayEntity with that group's rows. Footer totals are not body
 * rows: SetFooterTitle takes the group total from m_DisplayEntity and the grand total from
 * AllResult and writes both through UpdateFootCellValue. Column names are shared by all three
 * table sections, so SetColWidths and PutColWidths can restore, hide and save widths by name,
 * while the tax flag in CurrentCondition decides which amount fields the cells, footer and copy
 * output read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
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
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.H3300
{
    public partial class MainForm : PelrinixReportViewFormBase
    {
        /// <summary>
        /// メイン画面で共通して利用するドキュメントを取得します。
        /// </summary>
        internal new ViewDocument ViewDocument
        {
            // Re-types the base document as this screen's ViewDocument. The explicit cast throws
            // InvalidCastException if the base holds a document of another type, and a null
            // document passes through as null.
            get { return (ViewDocument)base.ViewDocument; }
        }

        /// <summary>
        /// メイン画面で共通して利用する制御クラスを取得もしくは設定をします。
        /// </summary>
        internal new ReportController ReportController
        {
            // Hides the base property with the screen-specific controller type; the same
            // explicit-cast rule applies, so the base must hold a ReportController of this type.
            get { return (ReportController)base.ReportController; }
            // The setter stores into the base property, so the base form and this class share one
            // controller instance rather than each holding its own.
            set { base.ReportController = value; }
        }

        /// <summary>
        /// ビューをする値
        /// </summary>
        private List<BEH3300> m_DisplayEntity = new List<BEH3300>();

        /// <summary>
        /// 初期処理
        /// </summary>
        public MainForm( )
        {
            // Must run first: the RangeDate controls that get event handlers below, and every
            // control the later methods touch, exist only after this call.
            InitializeComponent();

            // The designer creates no container here, so components can still be null at this
            // point; a container is made so the controller always gets one, and Dispose later
            // disposes it together with whatever was added to it.
            if ( components == null )
            {
                components = new Container();
            }
            // The controller has to exist before any later setup, because InitializeView,
            // InitializeControls and InitializeFormItemValues all read CurrentCondition and
            // SysInfo through it.
            this.ReportController = new ReportController( this , components );

            // Changing either end of the order-date range raises the same handler, so both the
            // From and the To events must be wired for a change at either end to be noticed.
            this.RangeDateOrder.DateChangedFrom += this.ReCalcValue_Changed;
            this.RangeDateOrder.DateChangedTo += this.ReCalcValue_Changed;

            // The delivery-date range is wired the same way as the order-date range, to the same
            // handler.
            this.RangeDateQuote.DateChangedFrom += this.ReCalcValue_Changed;
            this.RangeDateQuote.DateChangedTo += this.ReCalcValue_Changed;
        }

        /// <summary>
        /// 照会（明細）画面を初期化し、表の描画に必要な、ヘッダ、ボディ、フッタの情報を設定する
        /// </summary>
        protected override void InitializeView( )
        {
            // The base setup runs before any columns are added to PelrinixInquiryTable.ViewMain,
            // so the columns below are appended after whatever the base prepares.
            base.InitializeView();

            #region ヘッダ設定
            // The key column comes first in the header, because SetKeyHeadName writes to
            // HeadColumns[0].Cells[0]; the fixed text given here is a placeholder that the next
            // call replaces with the name of the third key.
            var col = new TormetoColumn( "ColKey3" );
            var cel = CreateCellFixText( "Key3" , "名称" );
            col.Cells.Add( cel );
            // Adding this column first is what makes index 0 valid for SetKeyHeadName; inserting
            // another header column ahead of it would send the key name to the wrong cell.
            PelrinixInquiryTable.ViewMain.HeadColumns.Add( col );
            //定型文データの取得
            SetKeyHeadName( this.ReportController.CurrentCondition.Key3 );

            // Each header column is matched by a body and a foot column of the same name created
            // later in this method. SetColWidths indexes all three sections by these names without
            // checking body or foot for null, so a column added or renamed here must also be added
            // or renamed in the other two sections.
            col = new TormetoColumn( "ColJuchusu" );
            cel = CreateCellFixText( "Juchusu" , "受注数" );
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.HeadColumns.Add( col );

            col = new TormetoColumn( "ColJuchuKingaku" );
            cel = CreateCellFixText( "JuchuKingaku" , "受注金額" );
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.HeadColumns.Add( col );

            // The column name (ColSyohizei) and the cell name (Zei) differ: widths are looked up
            // by column name, while ViewMain_DemandCellData and GetRowCopyData branch on the cell
            // name.
            col = new TormetoColumn( "ColSyohizei" );
            cel = CreateCellFixText( "Zei" , "消費税" );
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.HeadColumns.Add( col );

            col = new TormetoColumn( "ColGenka" );
            cel = CreateCellFixText( "Genka" , "原価" );
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.HeadColumns.Add( col );

            col = new TormetoColumn( "ColArarieki" );
            cel = CreateCellFixText( "Ararieki" , "粗利益" );
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.HeadColumns.Add( col );

            // The profit-ratio column is hidden by SetColWidths unless the system marks the user
            // as a gross-profit user and the condition asks for the ratio.
            col = new TormetoColumn( "ColRiekiritsu" );
            cel = CreateCellFixText( "Ritsu" , "利益%" );
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.HeadColumns.Add( col );

            // The three quantity columns (shipped, ordered, outstanding) are only shown when the
            // print type is the product version; SetColWidths sets them to width 0 otherwise.
            col = new TormetoColumn( "ColSyukasu" );
            cel = CreateCellFixText( "Syukasu" , "出荷数" );
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.HeadColumns.Add( col );

            col = new TormetoColumn( "ColJuchuZansu" );
            cel = CreateCellFixText( "JuchuZansu" , "受注残数" );
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.HeadColumns.Add( col );

            col = new TormetoColumn( "ColJuchuZandaka" );
            cel = CreateCellFixText( "JuchuZandaka" , "受注残高" );
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.HeadColumns.Add( col );

            col = new TormetoColumn( "ColSyohinKomoku1" );
            // Header captions for the six item columns come from system info rather than fixed
            // text, so their labels follow the system settings.
            cel = CreateCellFixText( "SKomoku1" , this.ReportController.SysInfo.SyohinKomoku1Mei );
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.HeadColumns.Add( col );

            col = new TormetoColumn( "ColSyohinKomoku2" );
            cel = CreateCellFixText( "SKomoku2" , this.ReportController.SysInfo.SyohinKomoku2Mei );
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.HeadColumns.Add( col );

            col = new TormetoColumn( "ColSyohinKomoku3" );
            cel = CreateCellFixText( "SKomoku3" , this.ReportController.SysInfo.SyohinKomoku3Mei );
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.HeadColumns.Add( col );

            col = new TormetoColumn( "ColUriageKomoku1" );
            cel = CreateCellFixText( "UKomoku1" , this.ReportController.SysInfo.UriageKomoku1Mei );
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.HeadColumns.Add( col );

            col = new TormetoColumn( "ColUriageKomoku2" );
            cel = CreateCellFixText( "UKomoku2" , this.ReportController.SysInfo.UriageKomoku2Mei );
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.HeadColumns.Add( col );

            col = new TormetoColumn( "ColUriageKomoku3" );
            cel = CreateCellFixText( "UKomoku3" , this.ReportController.SysInfo.UriageKomoku3Mei );
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.HeadColumns.Add( col );

            //項目（カラム）のユーザーによる幅の変更を許可
            this.SetUserResize( PelrinixInquiryTable.ViewMain.HeadColumns );

            #endregion
            #region ボディ設定
            // Body cells carry the names that ViewMain_DemandCellData receives as args.Name; the
            // key column is a text cell, and every other body column is a number cell.
            col = new TormetoColumn( "ColKey3" );
            cel = CreateCellText( "Key3" );
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.BodyColumns.Add( col );

            // Number cells for quantities, amounts and ratio; the table asks for their text row by
            // row through ViewMain_DemandCellData, which fills them from m_DisplayEntity.
            col = new TormetoColumn( "ColJuchusu" );
            cel = CreateCellNumber( "Juchusu" );
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.BodyColumns.Add( col );

            col = new TormetoColumn( "ColJuchuKingaku" );
            cel = CreateCellNumber( "JuchuKingaku" );
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.BodyColumns.Add( col );

            col = new TormetoColumn( "ColSyohizei" );
            cel = CreateCellNumber( "Zei" );
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.BodyColumns.Add( col );

            col = new TormetoColumn( "ColGenka" );
            cel = CreateCellNumber( "Genka" );
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.BodyColumns.Add( col );

            col = new TormetoColumn( "ColArarieki" );
            cel = CreateCellNumber( "Ararieki" );
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.BodyColumns.Add( col );

            // The ratio body cell is left blank for some rows by the rules in
            // ViewMain_DemandCellData, and GetRowCopyData keeps those blanks when copying.
            col = new TormetoColumn( "ColRiekiritsu" );
            cel = CreateCellNumber( "Ritsu" );
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.BodyColumns.Add( col );

            col = new TormetoColumn( "ColSyukasu" );
            cel = CreateCellNumber( "Syukasu" );
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.BodyColumns.Add( col );

            col = new TormetoColumn( "ColJuchuZansu" );
            cel = CreateCellNumber( "JuchuZansu" );
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.BodyColumns.Add( col );

            col = new TormetoColumn( "ColJuchuZandaka" );
            cel = CreateCellNumber( "JuchuZandaka" );
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.BodyColumns.Add( col );

            // The product and sales item cells are formatted with the decimal places that system
            // info sets for each item.
            col = new TormetoColumn( "ColSyohinKomoku1" );
            cel = CreateCellNumber( "SKomoku1" );
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.BodyColumns.Add( col );

            col = new TormetoColumn( "ColSyohinKomoku2" );
            cel = CreateCellNumber( "SKomoku2" );
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.BodyColumns.Add( col );

            col = new TormetoColumn( "ColSyohinKomoku3" );
            cel = CreateCellNumber( "SKomoku3" );
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.BodyColumns.Add( col );

            col = new TormetoColumn( "ColUriageKomoku1" );
            cel = CreateCellNumber( "UKomoku1" );
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.BodyColumns.Add( col );

            col = new TormetoColumn( "ColUriageKomoku2" );
            cel = CreateCellNumber( "UKomoku2" );
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.BodyColumns.Add( col );

            // Last body column; the body now has the same 16 column names, in the same order, as
            // the header.
            col = new TormetoColumn( "ColUriageKomoku3" );
            cel = CreateCellNumber( "UKomoku3" );
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.BodyColumns.Add( col );
                        //項目（カラム）のユーザーによる幅の変更を許可
            this.SetUserResize( PelrinixInquiryTable.ViewMain.BodyColumns );

            #endregion
            #region フッタ設定
            // 期  合計
            //フッタの１行目（期間合計）
            col = new TormetoColumn( "ColKey3" );
            // Only the key column of the footer gets the report-title colors, which sets the
            // caption area apart from the total figures.
            col.Style = new TormetoColumnStyle( DefaultLabelStyle.ReportTitleForeColor , DefaultLabelStyle.ReportTitleBackColor );

            // First footer caption; its text is replaced in InitializeFormItemValues with the
            // period-total text when there is no first key, or with the first key's group name
            // plus 計 when there is one.
            cel = CreateCellFixText( "KeiRow1Caption" , string.Empty );
            cel.TextHeight = 1f;
            col.Cells.Add( cel );
            // Second footer caption, fixed to the period-total text; it only shows when
            // FootTextHeight is 2, which happens when a first grouping key is set.
            cel = CreateCellFixText( "期 間  合 計" , "期 間  合 計" );
            // TextLocation (0,1) with TextHeight 1 puts this cell in the second footer text row,
            // directly under the cell added just above it.
            cel.TextLocation = new PointF( 0 , 1 );
            cel.TextHeight = 1f;
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.FootColumns.Add( col );

            // Every numeric footer column holds two cells: KeiRow1* at text row 0 and KeiRow2* at
            // text row 1. UpdateFootCellValue picks the set by its row argument, so the names here
            // must match the names it writes.
            col = new TormetoColumn( "ColJuchusu" );
            cel = CreateCellNumber( "KeiRow1Juchusu" );
            cel.TextHeight = 1f;
            col.Cells.Add( cel );
            cel = CreateCellNumber( "KeiRow2Juchusu" );
            cel.TextLocation = new PointF( 0 , 1 );
            cel.TextHeight = 1f;
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.FootColumns.Add( col );

            col = new TormetoColumn( "ColJuchuKingaku" );
            cel = CreateCellNumber( "KeiRow1JuchuKingaku" );
            cel.TextHeight = 1f;
            col.Cells.Add( cel );
            cel = CreateCellNumber( "KeiRow2JuchuKingaku" );
            cel.TextLocation = new PointF( 0 , 1 );
            cel.TextHeight = 1f;
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.FootColumns.Add( col );

            col = new TormetoColumn( "ColSyohizei" );
            cel = CreateCellNumber( "KeiRow1Zei" );
            cel.TextHeight = 1f;
            col.Cells.Add( cel );
            cel = CreateCellNumber( "KeiRow2Zei" );
            cel.TextLocation = new PointF( 0 , 1 );
            cel.TextHeight = 1f;
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.FootColumns.Add( col );

            col = new TormetoColumn( "ColGenka" );
            cel = CreateCellNumber( "KeiRow1Genka" );
            cel.TextHeight = 1f;
            col.Cells.Add( cel );
            cel = CreateCellNumber( "KeiRow2Genka" );
            cel.TextLocation = new PointF( 0 , 1 );
            cel.TextHeight = 1f;
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.FootColumns.Add( col );

            col = new TormetoColumn( "ColArarieki" );
            cel = CreateCellNumber( "KeiRow1Ararieki" );
            cel.TextHeight = 1f;
            col.Cells.Add( cel );
            cel = CreateCellNumber( "KeiRow2Ararieki" );
            cel.TextLocation = new PointF( 0 , 1 );
            cel.TextHeight = 1f;
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.FootColumns.Add( col );

            // The footer ratio cells are cleared and filled by UpdateFootCellValue under its own
            // condition, which is separate from the rule that blanks the body ratio cells.
            col = new TormetoColumn( "ColRiekiritsu" );
            cel = CreateCellNumber( "KeiRow1Ritsu" );
            cel.TextHeight = 1f;
            col.Cells.Add( cel );
            cel = CreateCellNumber( "KeiRow2Ritsu" );
            cel.TextLocation = new PointF( 0 , 1 );
            cel.TextHeight = 1f;
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.FootColumns.Add( col );

            col = new TormetoColumn( "ColSyukasu" );
            cel = CreateCellNumber( "KeiRow1Syukasu" );
            cel.TextHeight = 1f;
            col.Cells.Add( cel );
            cel = CreateCellNumber( "KeiRow2Syukasu" );
            cel.TextLocation = new PointF( 0 , 1 );
            cel.TextHeight = 1f;
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.FootColumns.Add( col );

            col = new TormetoColumn( "ColJuchuZansu" );
            // This row-1 cell is named KeiRow1SJuchuZansu (with an S) while its row-2 partner has
            // none; UpdateFootCellValue writes exactly these names, so renaming one side without
            // the other leaves that footer cell empty.
            cel = CreateCellNumber( "KeiRow1SJuchuZansu" );
            cel.TextHeight = 1f;
            col.Cells.Add( cel );
            cel = CreateCellNumber( "KeiRow2JuchuZansu" );
            cel.TextLocation = new PointF( 0 , 1 );
            cel.TextHeight = 1f;
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.FootColumns.Add( col );

            col = new TormetoColumn( "ColJuchuZandaka" );
            cel = CreateCellNumber( "KeiRow1JuchuZandaka" );
            cel.TextHeight = 1f;
            col.Cells.Add( cel );
            cel = CreateCellNumber( "KeiRow2JuchuZandaka" );
            cel.TextLocation = new PointF( 0 , 1 );
            cel.TextHeight = 1f;
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.FootColumns.Add( col );

            // The item footer cells follow the same two-row pattern, one column for each of the
            // six product and sales items.
            col = new TormetoColumn( "ColSyohinKomoku1" );
            cel = CreateCellNumber( "KeiRow1SKomoku1" );
            cel.TextHeight = 1f;
            col.Cells.Add( cel );
            cel = CreateCellNumber( "KeiRow2SKomoku1" );
            cel.TextLocation = new PointF( 0 , 1 );
            cel.TextHeight = 1f;
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.FootColumns.Add( col );

            col = new TormetoColumn( "ColSyohinKomoku2" );
            cel = CreateCellNumber( "KeiRow1SKomoku2" );
            cel.TextHeight = 1f;
            col.Cells.Add( cel );
            cel = CreateCellNumber( "KeiRow2SKomoku2" );
            cel.TextLocation = new PointF( 0 , 1 );
            cel.TextHeight = 1f;
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.FootColumns.Add( col );

            col = new TormetoColumn( "ColSyohinKomoku3" );
            cel = CreateCellNumber( "KeiRow1SKomoku3" );
            cel.TextHeight = 1f;
            col.Cells.Add( cel );
            cel = CreateCellNumber( "KeiRow2SKomoku3" );
            cel.TextLocation = new PointF( 0 , 1 );
            cel.TextHeight = 1f;
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.FootColumns.Add( col );

            col = new TormetoColumn( "ColUriageKomoku1" );
            cel = CreateCellNumber( "KeiRow1UKomoku1" );
            cel.TextHeight = 1f;
            col.Cells.Add( cel );
            cel = CreateCellNumber( "KeiRow2UKomoku1" );
            cel.TextLocation = new PointF( 0 , 1 );
            cel.TextHeight = 1f;
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.FootColumns.Add( col );

            col = new TormetoColumn( "ColUriageKomoku2" );
            cel = CreateCellNumber( "KeiRow1UKomoku2" );
            cel.TextHeight = 1f;
            col.Cells.Add( cel );
            cel = CreateCellNumber( "KeiRow2UKomoku2" );
            cel.TextLocation = new PointF( 0 , 1 );
            cel.TextHeight = 1f;
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.FootColumns.Add( col );

            col = new TormetoColumn( "ColUriageKomoku3" );
            cel = CreateCellNumber( "KeiRow1UKomoku3" );
            cel.TextHeight = 1f;
            col.Cells.Add( cel );
            cel = CreateCellNumber( "KeiRow2UKomoku3" );
            cel.TextLocation = new PointF( 0 , 1 );
            cel.TextHeight = 1f;
            col.Cells.Add( cel );
            PelrinixInquiryTable.ViewMain.FootColumns.Add( col );

            //項目（カラム）のユーザーによる幅の変更を許可
            this.SetUserResize( PelrinixInquiryTable.ViewMain.FootColumns );

            #endregion
        }

        /// <summary>
        /// 選択された金額に税の有無を表すラベルを更新する
        /// </summary>
        private void SetKomiFlgText( )
        {
            // The label tells the user which amount set the table shows; it is set from
            // InitializeFormItemValues and again from OnOutputSettings whenever the tax flag
            // changes.
            if ( this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.ZeiKomi )
            {
                this.tormetoLabelKingaku.Text = "【金額：税込】";
            }
            else
            {
                this.tormetoLabelKingaku.Text = "【金額：税抜】";
            }
        }

        /// <summary>
        /// フッタの文言を変更する
        /// </summary>
        private void SetFooterTitle( )
        {
            // footIndex counts the footer rows written and ends up as the footer height. With no
            // first key, the grand total goes to row 0 and the height is 1; with a first key, the
            // group total goes to row 0, the grand total to row 1 and the height is 2.
            int footIndex = 0;
            if ( this.ReportController.CurrentCondition.Key1 != KomokuID.None )
            {
                // The group total is searched in m_DisplayEntity, which UpdateViewData filled with
                // the selected node's rows; Find returns the first match, or null when there is
                // none, in which case UpdateFootCellValue leaves row 0 as it was.
                var footL = m_DisplayEntity.Find( entity => entity.DataKubun ==
                    BEH3300.DataKubunType.DT_KEI1_SYUKEIGROUP );
                UpdateFootCellValue( footL , 0 );
                footIndex++;
            }
            // The grand total is read from AllResult, because UpdateViewData leaves
            // DT_KEI3_SYUKEIALL rows out of m_DisplayEntity.
            var foot = this.ViewDocument.AllResult.Find( entity => entity.DataKubun ==
                BEH3300.DataKubunType.DT_KEI3_SYUKEIALL );
            // footIndex can only be 0 or 1 here, so exactly one of these two branches writes the
            // grand total.
            if ( footIndex == 0 )
            {
                UpdateFootCellValue( foot , 0 );
            }
            else if ( footIndex == 1 )
            {
                UpdateFootCellValue( foot , 1 );
            }
            footIndex++;

            // The footer height is set to the number of rows just written; it agrees with the
            // height that InitializeFormItemValues sets for the same key setting.
            PelrinixInquiryTable.ViewMain.FootTextHeight = footIndex;
        }

        /// <summary>
        /// フッタのセル情報を更新する
        /// </summary>
        /// <param name="target">計算対象一件分のデータ</param>
        /// <param name="row">更新セル番号</param>
        private void UpdateFootCellValue( BEH3300 target , int row )
        {
            // A missing total row leaves the footer cells holding their previous text.
            if ( target == null ) { return; }

            decimal juchuKingaku = 0;
            decimal juchuZandaka = 0;

            // Only the order amount and the outstanding balance switch between tax-inclusive and
            // tax-exclusive values; tax, cost, gross profit and ratio are read the same way under
            // either setting.
            if ( this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.ZeiKomi )
            {
                juchuKingaku = target.JuchuKingakuZeikomi;
                juchuZandaka = target.JuchuZandakaZeikomi;
            }
            else
            {
                juchuKingaku = target.JuchuKingakuZeinuki;
                juchuZandaka = target.JuchuZandakaZeinuki;
            }

            // All display strings are built before the row is chosen. Quantities use the entity's
            // MaxSuryoKeta as their number of decimals, amounts use 0, the ratio uses
            // HiritsuEdit2Jubu, and each item uses its own decimal setting from system info.
            var kazusu = ClTool.GetDisplayString( target.Juchusu , target.MaxSuryoKeta , NumericEditType.SuryoEdit );
            var jks = ClTool.GetDisplayString( juchuKingaku , 0 , NumericEditType.KingakuEdit );
            var sehizei = ClTool.GetDisplayString( target.SyohizeiTo , 0 , NumericEditType.KingakuEdit );
            var genka = ClTool.GetDisplayString( target.Genka , 0 , NumericEditType.KingakuEdit );
            var arari = ClTool.GetDisplayString( target.Ararieki , 0 , NumericEditType.KingakuEdit );
            var ritu = ClTool.GetDisplayString( target.RiekiRitsu , 0 , NumericEditType.HiritsuEdit2Jubu );
            var syukka = ClTool.GetDisplayString( target.Syukasu , target.MaxSuryoKeta , NumericEditType.SuryoEdit );
            var zand = ClTool.GetDisplayString( target.JuchuZansu , target.MaxSuryoKeta , NumericEditType.SuryoEdit );
            var zandaka = ClTool.GetDisplayString( juchuZandaka , 0 , NumericEditType.KingakuEdit );
            var sk1 = ClTool.GetDisplayString( target.SyohinKomoku1 , this.ReportController.SysInfo.SyohinKomoku1SyosuKeta , NumericEditType.KomokuEdit );
            var sk2 = ClTool.GetDisplayString( target.SyohinKomoku2 , this.ReportController.SysInfo.SyohinKomoku2SyosuKeta , NumericEditType.KomokuEdit );
            var sk3 = ClTool.GetDisplayString( target.SyohinKomoku3 , this.ReportController.SysInfo.SyohinKomoku3SyosuKeta , NumericEditType.KomokuEdit );
            var uri1 = ClTool.GetDisplayString( target.UriageKomoku1 , this.ReportController.SysInfo.UriageKomoku1SyosuKeta , NumericEditType.KomokuEdit );
            var uri2 = ClTool.GetDisplayString( target.UriageKomoku2 , this.ReportController.SysInfo.UriageKomoku2SyosuKeta , NumericEditType.KomokuEdit );
            var uri3 = ClTool.GetDisplayString( target.UriageKomoku3 , this.ReportController.SysInfo.UriageKomoku3SyosuKeta , NumericEditType.KomokuEdit );

            // Only rows 0 and 1 exist in the footer; any other row value writes nothing.
            switch ( row )
            {
                case 0:
                    // Quantity cells are written only for the product print type; otherwise they
                    // keep their old text, and SetColWidths hides those columns in that case
                    // anyway.
                    if ( this.ReportController.CurrentCondition.InjiTypeSyohin )
                    {
                        PelrinixInquiryTable.ViewMain.SetFootCellValue( "KeiRow1Juchusu" , kazusu );
                        PelrinixInquiryTable.ViewMain.SetFootCellValue( "KeiRow1Syukasu" , syukka );
                        PelrinixInquiryTable.ViewMain.SetFootCellValue( "KeiRow1SJuchuZansu" , zand );
                    }

                    PelrinixInquiryTable.ViewMain.SetFootCellValue( "KeiRow1JuchuKingaku" , jks );
                    PelrinixInquiryTable.ViewMain.SetFootCellValue( "KeiRow1Zei" , sehizei );
                    PelrinixInquiryTable.ViewMain.SetFootCellValue( "KeiRow1Genka" , genka );
                    PelrinixInquiryTable.ViewMain.SetFootCellValue( "KeiRow1Ararieki" , arari );
                    // The ratio is cleared first, so it stays blank unless the check below passes.
                    PelrinixInquiryTable.ViewMain.SetFootCellValue( "KeiRow1Ritsu" , string.Empty );
                    // The ratio is shown when the tax-exclusive amount is not 0 and either gross
                    // profit is at most 0 or that amount is at least 0. For example, amount 5000
                    // with profit 300 shows the ratio; amount -1000 with profit 200 fails both
                    // tests and stays blank; amount 0 is blank.
                    if ( target.ZeinukiKingaku != 0 )
                    {
                        if ( target.Ararieki <= 0 || target.ZeinukiKingaku >= 0 )
                        {
                            PelrinixInquiryTable.ViewMain.SetFootCellValue( "KeiRow1Ritsu" , ritu );
                        }
                    }
                    PelrinixInquiryTable.ViewMain.SetFootCellValue( "KeiRow1JuchuZandaka" , zandaka );
                    PelrinixInquiryTable.ViewMain.SetFootCellValue( "KeiRow1SKomoku1" , sk1 );
                    PelrinixInquiryTable.ViewMain.SetFootCellValue( "KeiRow1SKomoku2" , sk2 );
                    PelrinixInquiryTable.ViewMain.SetFootCellValue( "KeiRow1SKomoku3" , sk3 );
                    PelrinixInquiryTable.ViewMain.SetFootCellValue( "KeiRow1UKomoku1" , uri1 );
                    PelrinixInquiryTable.ViewMain.SetFootCellValue( "KeiRow1UKomoku2" , uri2 );
                    PelrinixInquiryTable.ViewMain.SetFootCellValue( "KeiRow1UKomoku3" , uri3 );
                    break;

                // Same as row 0 but with the KeiRow2* cell names, which put the values in the
                // second footer text row.
                case 1:
                    if ( this.ReportController.CurrentCondition.InjiTypeSyohin )
                    {
                        PelrinixInquiryTable.ViewMain.SetFootCellValue( "KeiRow2Juchusu" , kazusu );
                        PelrinixInquiryTable.ViewMain.SetFootCellValue( "KeiRow2Syukasu" , syukka );
                        PelrinixInquiryTable.ViewMain.SetFootCellValue( "KeiRow2JuchuZansu" , zand );
                    }
                    PelrinixInquiryTable.ViewMain.SetFootCellValue( "KeiRow2JuchuKingaku" , jks );
                    PelrinixInquiryTable.ViewMain.SetFootCellValue( "KeiRow2Zei" , sehizei );
                    PelrinixInquiryTable.ViewMain.SetFootCellValue( "KeiRow2Genka" , genka );
                    PelrinixInquiryTable.ViewMain.SetFootCellValue( "KeiRow2Ararieki" , arari );
                    PelrinixInquiryTable.ViewMain.SetFootCellValue( "KeiRow2Ritsu" , string.Empty );
                    // Same ratio rule as for row 0, applied to the second-row cell.
                    if ( target.ZeinukiKingaku != 0 )
                    {
                        if ( target.Ararieki <= 0 || target.ZeinukiKingaku >= 0 )
                        {
                            PelrinixInquiryTable.ViewMain.SetFootCellValue( "KeiRow2Ritsu" , ritu );
                        }
                    }
                    PelrinixInquiryTable.ViewMain.SetFootCellValue( "KeiRow2JuchuZandaka" , zandaka );
                    PelrinixInquiryTable.ViewMain.SetFootCellValue( "KeiRow2SKomoku1" , sk1 );
                    PelrinixInquiryTable.ViewMain.SetFootCellValue( "KeiRow2SKomoku2" , sk2 );
                    PelrinixInquiryTable.ViewMain.SetFootCellValue( "KeiRow2SKomoku3" , sk3 );
                    PelrinixInquiryTable.ViewMain.SetFootCellValue( "KeiRow2UKomoku1" , uri1 );
                    PelrinixInquiryTable.ViewMain.SetFootCellValue( "KeiRow2UKomoku2" , uri2 );
                    PelrinixInquiryTable.ViewMain.SetFootCellValue( "KeiRow2UKomoku3" , uri3 );
                    break;
            }
        }

        /// <summary>
        /// 件数を更新する
        /// </summary>
        private void UpdateMeisaisu( )
        {
            // Counts only DT_MEISAI and DT_PERIODTOTAL entries, so subtotal rows, section headers
            // and the name and spec sub-rows are not counted. For example, 3 detail rows, 1
            // period-total row and 1 subtotal show as 4件.
            this.RecordCount.Text = string.Format(
                "{0}件" ,
                m_DisplayEntity.Count( entity =>
                    entity.DataKubun == BEH3300.DataKubunType.DT_MEISAI ||
                    entity.DataKubun == BEH3300.DataKubunType.DT_PERIODTOTAL
                ) );
            // Redraws the status bar so the new count shows at once.
            this.StatusBar.Update();
        }
        /// <summary>
        /// 項目表示文言を設定します。
        /// </summary>
        /// <param name="komokuID">項目区分</param>
        private void SetKeyHeadName( KomokuID komokuID )
        {
            //項目ヘッダ名
            string sKeyHeadName1 = "";
            //本体項目名文言取得
            sKeyHeadName1 = this.ReportController.SysInfo.GetName( komokuID, false);
            //項目名セルに文言を設定する
            PelrinixInquiryTable.ViewMain.HeadColumns[ 0 ].Cells[ 0 ].CellStyle.FixText = sKeyHeadName1;
        }

        /// <summary>
        /// データをテーブルに反映する
        /// </summary>
        private void UpdateViewData( )
        {
            // テーブルエリアに入っている内容を一度消しておく
            m_DisplayEntity.Clear();
            // The table is emptied and its row count set to 0 before refilling; if a first key is
            // set and the node matches no entries, the count stays 0 and the table shows no rows.
            PelrinixInquiryTable.ViewMain.Rows.Clear();
            PelrinixInquiryTable.ViewMain.DataRowCount = 0;

            // The tree's current node is saved. The first-key branch below casts its Tag to
            // string, so a node has to be selected whenever a first key is set.
            this.TreeViewSelectedNode = PelrinixInquiryTable.TreeView.SelectedNode;

            // Without a first key, every report row except the grand total goes to the table, and
            // the table gets exactly that many rows.
            if ( this.ReportController.CurrentCondition.Key1 == KomokuID.None )
            {
                m_DisplayEntity.AddRange(
                    ViewDocument.ReportResult.Where( be =>
                        be.DataKubun != BEH3300.DataKubunType.DT_KEI3_SYUKEIALL
                    ).ToList()
                );

                PelrinixInquiryTable.ViewMain.DataRowCount = m_DisplayEntity.Count;
            }
            else
            {        // グループフッタを含む場合はグループフッタの分を引く
                // With a first key, only entries whose Key1Code equals the node's Tag (the group
                // code stored in UpdateRowCount) are kept, again without the grand total.
                m_DisplayEntity.AddRange(
                    ViewDocument.ReportResult.Where( be =>
                        be.Key1Code == ( string )this.TreeViewSelectedNode.Tag &&
                        be.DataKubun != BEH3300.DataKubunType.DT_KEI3_SYUKEIALL
                    ).ToList()
                );

                // An empty match leaves DataRowCount at 0 rather than setting it to -1.
                if ( 0 < m_DisplayEntity.Count )
                {
                    int dataRowCount = m_DisplayEntity.Count;
                    // The table gets one row fewer than the list, so the last list entry is never
                    // asked for as a row; for example, 6 matched entries give 5 table rows. The
                    // group-total entry is still in the list, where SetFooterTitle finds it.
                    PelrinixInquiryTable.ViewMain.DataRowCount = dataRowCount - 1;
                }
            }

            // The count must be taken after m_DisplayEntity is refilled, since UpdateMeisaisu
            // counts that list.
            UpdateMeisaisu();

            // Scrolling back and redrawing makes the table ask ViewMain_DemandCellData for cells
            // again, now indexed into the new list.
            PelrinixInquiryTable.ViewMain.ScrollVertical( false , ScrollChangeType.All );
            PelrinixInquiryTable.ViewMain.UpdateView();

            // The footer is written last because it reads the group total from the freshly filled
            // m_DisplayEntity.
            SetFooterTitle();
        }
        /// <summary>
        /// フォームの初期化時の表示設定を行います。
        /// </summary>
        protected override void InitializeControls( )
        {
            // After the base setup, both date ranges take their calendar style from system info
            // and their first-focus item from the controller's input date setting.
            base.InitializeControls();

            //受注日・納期
            this.RangeDateOrder.CalendarStyle = this.ReportController.SysInfo.Nengo;
            this.RangeDateOrder.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

            // The delivery-date range is set up exactly like the order-date range.
            this.RangeDateQuote.CalendarStyle = this.ReportController.SysInfo.Nengo;
            this.RangeDateQuote.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
        }

        /// <summary>
        /// フォーム項目の初期化をします。
        /// </summary>
        protected override void InitializeFormItemValues( )
        {
            // The tree's title is the name of the first grouping key; when that key is None the
            // tree is hidden later by SetColWidths.
            PelrinixInquiryTable.TreeViewTitle = this.ReportController.SysInfo.GetName(
                this.ReportController.CurrentCondition.Key1 , false );

            //受注日・納期
            RangeDateOrder.FromIntDate = ReportController.CurrentCondition.CalcDateFrom;
            // Condition dates are stored as integers and copied into the range controls;
            // RetrieveFormItemValues copies them back the other way.
            RangeDateOrder.ToIntDate = ReportController.CurrentCondition.CalcDateTo;

            RangeDateQuote.FromIntDate = ReportController.CurrentCondition.NokiDateFrom;
            // Delivery-date bounds come from the separate Noki fields of the condition, not from
            // the Calc fields used for the order date.
            RangeDateQuote.ToIntDate = ReportController.CurrentCondition.NokiDateTo;

            // Brings the tax label in line with the current condition before any data is shown.
            this.SetKomiFlgText();

            // 表フッタ（期間合計）
            if ( ReportController.CurrentCondition.Key1 == KomokuID.None )
            {
                // With no first key the footer has a single row, captioned as the period total.
                PelrinixInquiryTable.ViewMain.FootTextHeight = 1f;
                PelrinixInquiryTable.ViewMain.FootColumns[ "ColKey3" ].Cells[
                    "KeiRow1Caption" ].CellStyle.FixText
                    = "期 間  合 計";
            }
            else
            {
                // With a first key the footer has two rows: the first captioned with the key's
                // group name plus 計, and the second keeping the fixed period-total caption added
                // in InitializeView.
                PelrinixInquiryTable.ViewMain.FootTextHeight = 2f;
                PelrinixInquiryTable.ViewMain.FootColumns[ "ColKey3" ].Cells[
                    "KeiRow1Caption" ].CellStyle.FixText
                    = KomokuEdit.EditBunruiId(
                        this.ReportController.CurrentCondition.Key1,
                        this.ReportController.SysInfo,
                        true ) + "計";
            }
        }

        /// <summary>
        /// フォーム項目の値を取得します。
        /// </summary>
        protected override void RetrieveFormItemValues( )
        {
            // 選択途中のコンボボックスや日付項目があるので、確定させます。
            RangeDateOrder.CompleteCurrent();
            // Both ranges are committed before reading, so a date the user is still typing is
            // included in the values copied to the condition.
            RangeDateQuote.CompleteCurrent();

            //受注日・納期
            ReportController.CurrentCondition.CalcDateFrom = RangeDateOrder.FromIntDate;
            // These four assignments mirror InitializeFormItemValues, so reading and writing the
            // form round-trips the same condition fields.
            ReportController.CurrentCondition.CalcDateTo = RangeDateOrder.ToIntDate;
            ReportController.CurrentCondition.NokiDateFrom = RangeDateQuote.FromIntDate;
            ReportController.CurrentCondition.NokiDateTo = RangeDateQuote.ToIntDate;
        }

        #region ViewDocument通知の実装

        /// <summary>
        /// 件数表示を更新します。
        /// </summary>
        protected override void UpdateRowCount( )
        {
            // Shows the document's added-record count while loading; UpdateMeisaisu later replaces
            // it with the count of displayed rows.
            this.RecordCount.Text = string.Format( "{0}件" , this.ViewDocument.AddedRecordCount );
            this.StatusBar.Update();

            // Tree nodes are only built when a first grouping key exists; otherwise the tree is
            // hidden and has no nodes.
            if ( ReportController.CurrentCondition.Key1 != KomokuID.None )
            {
                // One caption variable is reused for each group, and every branch below assigns it
                // before it is used.
                string nodeCaption = string.Empty;

                // 大分類ノードを構築
                foreach ( var meisai1 in ViewDocument.AllResult.Where( be =>
                    be.DataKubun == BEH3300.DataKubunType.DT_KEI1_SYUKEIGROUP ).GroupBy( be => be.Key1Code ) )
                {
                    // 同じCodeのNode名が入っていなければ追加をする
                    if ( !PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary( meisai1.Key ) )
                    {
                        // The caption names are taken from the first entry of each group, since
                        // all entries in a group share the same Key1Code.
                        var childMei1 = meisai1.First().Key1Mei1;
                        var childMei2 = meisai1.First().Key1Mei2;

                        // 大分類項目が部門であれば部門情報を取得する
                        if ( ( int )ReportController.CurrentCondition.Key1 == ( int )KomokuID.Bumon )
                        {
                            // Department groups are formatted with the system's department code
                            // length.
                            nodeCaption = KomokuEdit.EditFormBumonGroupCode( this.ReportController.SysInfo.BumonKeta , meisai1.Key , childMei1 );
                        }
                        // 大分類項目がロットであれば、ロット情報を取得します。
                        else if ( ReportController.CurrentCondition.Key1ContainsLotKey )
                        {
                            // Lot keys get their own caption format from
                            // KomokuEdit.EditLotCaption.
                            nodeCaption = KomokuEdit.EditLotCaption( this.ReportController.CurrentCondition.Key1 , this.ReportController.CurrentCondition.SysInfo , meisai1.Key , childMei1 );
                        }
                        // それ以外は項目区分に応じて表示データを変更
                        else
                        {
                            // All other first-key types use the general code-and-name format,
                            // given both names.
                            nodeCaption = KomokuEdit.EditCode( ReportController.CurrentCondition.Key1 , ReportController.SysInfo , meisai1.Key , childMei1 , childMei2 );
                        }

                        // ツリーノードを追加
                        var node = PelrinixInquiryTable.TreeView.Nodes.Add( meisai1.Key , nodeCaption );
                        // The group code stored in Tag is what UpdateViewData compares against
                        // each entry's Key1Code; the node key is the same code, which is what the
                        // existence check above uses to avoid adding a group twice.
                        node.Tag = meisai1.Key;
                    }
                }

                // When at least one node exists, the first one becomes the selected node, so the
                // table has a group to show without the user picking one.
                if ( 0 < PelrinixInquiryTable.TreeView.Nodes.Count )
                {
                    // 最初のLeafを設定しておきます。
                    TreeViewSelectedNode = PelrinixInquiryTable.TreeView.Nodes[ 0 ];
                }
            }
        }
        #endregion

        #region PelrinixReportViewFormBaseのオーバーライド

        /// <summary>
        /// ビジネスロジックでエラーがあった時の処理を行う
        /// </summary>
        /// <param name="obj">戻り値の情報</param>
        protected override void DisplayConstraintError( object obj )
        {
            // The base error handling always runs; a business error dialog is added only when the
            // result is a BusinessEntityResult of BEH3300 lists, because the `as` cast gives null
            // for any other type.
            base.DisplayConstraintError( obj );

            BusinessEntityResult<List<BEH3300>> result = obj as BusinessEntityResult<List<BEH3300>>;
            if ( result == null )
            {
                return;
            }

            this.ShowBusinessError( result );
        }

        // ヘッダサイズ設定の復元
        protected override void SetColWidths( )
        {
            // Restores saved widths. An entry whose name is a table column is applied to all three
            // sections; an entry named after the third key's key name goes to ColKey3; an entry
            // named TreeView sets the splitter position.
            foreach ( var item in this.ReportController.KomokuColumnList )
            {
                // The header indexer returns null for an unknown name, which is what sends
                // non-column entries to the other branches.
                if ( PelrinixInquiryTable.ViewMain.HeadColumns[ item.ColumnName ] != null )
                {
                    PelrinixInquiryTable.ViewMain.HeadColumns[ item.ColumnName ].TextWidth = item.ColumnWidth;
                    // Body and foot are indexed without a null check, relying on InitializeView
                    // having created every column name in all three sections.
                    PelrinixInquiryTable.ViewMain.BodyColumns[ item.ColumnName ].TextWidth = item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.FootColumns[ item.ColumnName ].TextWidth = item.ColumnWidth;
                }
                else if ( item.Name == KomokuEdit.GetKeyName( this.ReportController.CurrentCondition.Key3 ) )
                {
                    PelrinixInquiryTable.ViewMain.HeadColumns[ "ColKey3" ].TextWidth = item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.BodyColumns[ "ColKey3" ].TextWidth = item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.FootColumns[ "ColKey3" ].TextWidth = item.ColumnWidth;
                }
                else if ( item.Name == "TreeView" )
                {
                    // The saved value is converted to int because SplitterDistance takes whole
                    // pixels.
                    PelrinixInquiryTable.SplitterDistance = ( int )item.ColumnWidth;
                }
            }

            // The tree pane is only shown when a first grouping key splits the data into groups.
            if ( this.ReportController.CurrentCondition.Key1 == KomokuID.None )
            {
                PelrinixInquiryTable.TreeViewVisible = false;
            }
            else
            {
                PelrinixInquiryTable.TreeViewVisible = true;
            }

            // Hiding is done after restoring, by setting the width to 0, so a restored width is
            // overridden for any column the condition switches off.
            if ( this.ReportController.CurrentCondition.InjiTypeSyohin )
            {
                // 動的印字種類が商品版の場合
                if ( this.ReportController.CurrentCondition.IsJucSu == false )
                {
                    // With the product print type, each quantity column is hidden only when its
                    // own condition flag is off.
                    PelrinixInquiryTable.ViewMain.HeadColumns[ "ColJuchusu" ].TextWidth = 0f;
                    PelrinixInquiryTable.ViewMain.BodyColumns[ "ColJuchusu" ].TextWidth = 0f;
                    PelrinixInquiryTable.ViewMain.FootColumns[ "ColJuchusu" ].TextWidth = 0f;
                }

                if ( this.ReportController.CurrentCondition.IsSyukkaSu == false )
                {
                    PelrinixInquiryTable.ViewMain.HeadColumns[ "ColSyukasu" ].TextWidth = 0f;
                    PelrinixInquiryTable.ViewMain.BodyColumns[ "ColSyukasu" ].TextWidth = 0f;
                    PelrinixInquiryTable.ViewMain.FootColumns[ "ColSyukasu" ].TextWidth = 0f;
                }

                if ( this.ReportController.CurrentCondition.IsJucZansu == false )
                {
                    PelrinixInquiryTable.ViewMain.HeadColumns[ "ColJuchuZansu" ].TextWidth = 0f;
                    PelrinixInquiryTable.ViewMain.BodyColumns[ "ColJuchuZansu" ].TextWidth = 0f;
                    PelrinixInquiryTable.ViewMain.FootColumns[ "ColJuchuZansu" ].TextWidth = 0f;
                }
            }
            else
            {
                // 動的印字種類が受注版の場合
                // ― 動的印字種類 ――――――――――――――――
                // ・受注数                 列は０にする。
                // ・出荷数                 列は０にする
                // ・受注残数               列は０にする
                // ―――――――――――――――――――――――――――
                PelrinixInquiryTable.ViewMain.HeadColumns[ "ColJuchusu" ].TextWidth = 0f;
                // With any other print type all three quantity columns are hidden, whatever their
                // flags say.
                PelrinixInquiryTable.ViewMain.BodyColumns[ "ColJuchusu" ].TextWidth = 0f;
                PelrinixInquiryTable.ViewMain.FootColumns[ "ColJuchusu" ].TextWidth = 0f;

                PelrinixInquiryTable.ViewMain.HeadColumns[ "ColSyukasu" ].TextWidth = 0f;
                PelrinixInquiryTable.ViewMain.BodyColumns[ "ColSyukasu" ].TextWidth = 0f;
                PelrinixInquiryTable.ViewMain.FootColumns[ "ColSyukasu" ].TextWidth = 0f;

                PelrinixInquiryTable.ViewMain.HeadColumns[ "ColJuchuZansu" ].TextWidth = 0f;
                PelrinixInquiryTable.ViewMain.BodyColumns[ "ColJuchuZansu" ].TextWidth = 0f;
                PelrinixInquiryTable.ViewMain.FootColumns[ "ColJuchuZansu" ].TextWidth = 0f;
            }

            // The order-amount and tax columns depend only on their condition flags.
            if ( this.ReportController.CurrentCondition.IsJucKingaku == false )
            {
                PelrinixInquiryTable.ViewMain.HeadColumns[ "ColJuchuKingaku" ].TextWidth = 0f;
                PelrinixInquiryTable.ViewMain.BodyColumns[ "ColJuchuKingaku" ].TextWidth = 0f;
                PelrinixInquiryTable.ViewMain.FootColumns[ "ColJuchuKingaku" ].TextWidth = 0f;
            }

            if ( this.ReportController.CurrentCondition.IsZei == false )
            {
                PelrinixInquiryTable.ViewMain.HeadColumns[ "ColSyohizei" ].TextWidth = 0f;
                PelrinixInquiryTable.ViewMain.BodyColumns[ "ColSyohizei" ].TextWidth = 0f;
                PelrinixInquiryTable.ViewMain.FootColumns[ "ColSyohizei" ].TextWidth = 0f;
            }

            // Cost, gross profit and ratio need both the system's gross-profit user setting and
            // the condition flag; either one being off hides the column.
            if ( !this.ReportController.SysInfo.IsArariekiUser 
                || this.ReportController.CurrentCondition.IsGenka == false )
            {
                PelrinixInquiryTable.ViewMain.HeadColumns[ "ColGenka" ].TextWidth = 0f;
                PelrinixInquiryTable.ViewMain.BodyColumns[ "ColGenka" ].TextWidth = 0f;
                PelrinixInquiryTable.ViewMain.FootColumns[ "ColGenka" ].TextWidth = 0f;
            }

            if ( !this.ReportController.SysInfo.IsArariekiUser 
                || this.ReportController.CurrentCondition.IsArari == false )
            {
                PelrinixInquiryTable.ViewMain.HeadColumns[ "ColArarieki" ].TextWidth = 0f;
                PelrinixInquiryTable.ViewMain.BodyColumns[ "ColArarieki" ].TextWidth = 0f;
                PelrinixInquiryTable.ViewMain.FootColumns[ "ColArarieki" ].TextWidth = 0f;
            }

            if ( !this.ReportController.SysInfo.IsArariekiUser 
                || this.ReportController.CurrentCondition.IsRitu == false )
            {
                PelrinixInquiryTable.ViewMain.HeadColumns[ "ColRiekiritsu" ].TextWidth = 0f;
                PelrinixInquiryTable.ViewMain.BodyColumns[ "ColRiekiritsu" ].TextWidth = 0f;
                PelrinixInquiryTable.ViewMain.FootColumns[ "ColRiekiritsu" ].TextWidth = 0f;
            }

            // The outstanding-balance column follows its condition flag alone.
            if ( this.ReportController.CurrentCondition.IsJucZandaka == false )
            {
                PelrinixInquiryTable.ViewMain.HeadColumns[ "ColJuchuZandaka" ].TextWidth = 0f;
                PelrinixInquiryTable.ViewMain.BodyColumns[ "ColJuchuZandaka" ].TextWidth = 0f;
                PelrinixInquiryTable.ViewMain.FootColumns[ "ColJuchuZandaka" ].TextWidth = 0f;
            }

            // Each item column is hidden when the system's total setting for that item is Off or
            // the condition excludes it.
            if ( this.ReportController.SysInfo.SyohinKomoku1Gokei == OnOffType.Off
                || this.ReportController.CurrentCondition.IsSKomoku1 == false )
            {
                PelrinixInquiryTable.ViewMain.HeadColumns[ "ColSyohinKomoku1" ].TextWidth = 0f;
                PelrinixInquiryTable.ViewMain.BodyColumns[ "ColSyohinKomoku1" ].TextWidth = 0f;
                PelrinixInquiryTable.ViewMain.FootColumns[ "ColSyohinKomoku1" ].TextWidth = 0f;
            }

            if ( this.ReportController.SysInfo.SyohinKomoku2Gokei == OnOffType.Off
                || this.ReportController.CurrentCondition.IsSKomoku2 == false )
            {
                PelrinixInquiryTable.ViewMain.HeadColumns[ "ColSyohinKomoku2" ].TextWidth = 0f;
                PelrinixInquiryTable.ViewMain.BodyColumns[ "ColSyohinKomoku2" ].TextWidth = 0f;
                PelrinixInquiryTable.ViewMain.FootColumns[ "ColSyohinKomoku2" ].TextWidth = 0f;
            }

            if ( this.ReportController.SysInfo.SyohinKomoku3Gokei == OnOffType.Off
                || this.ReportController.CurrentCondition.IsSKomoku3 == false )
            {
                PelrinixInquiryTable.ViewMain.HeadColumns[ "ColSyohinKomoku3" ].TextWidth = 0f;
                PelrinixInquiryTable.ViewMain.BodyColumns[ "ColSyohinKomoku3" ].TextWidth = 0f;
                PelrinixInquiryTable.ViewMain.FootColumns[ "ColSyohinKomoku3" ].TextWidth = 0f;
            }

            if ( this.ReportController.SysInfo.UriageKomoku1Gokei == OnOffType.Off
                || this.ReportController.CurrentCondition.IsUKomoku1 == false )
            {
                PelrinixInquiryTable.ViewMain.HeadColumns[ "ColUriageKomoku1" ].TextWidth = 0f;
                PelrinixInquiryTable.ViewMain.BodyColumns[ "ColUriageKomoku1" ].TextWidth = 0f;
                PelrinixInquiryTable.ViewMain.FootColumns[ "ColUriageKomoku1" ].TextWidth = 0f;
            }

            if ( this.ReportController.SysInfo.UriageKomoku2Gokei == OnOffType.Off
                || this.ReportController.CurrentCondition.IsUKomoku2 == false )
            {
                PelrinixInquiryTable.ViewMain.HeadColumns[ "ColUriageKomoku2" ].TextWidth = 0f;
                PelrinixInquiryTable.ViewMain.BodyColumns[ "ColUriageKomoku2" ].TextWidth = 0f;
                PelrinixInquiryTable.ViewMain.FootColumns[ "ColUriageKomoku2" ].TextWidth = 0f;
            }

            if ( this.ReportController.SysInfo.UriageKomoku3Gokei == OnOffType.Off
                || this.ReportController.CurrentCondition.IsUKomoku3 == false )
            {
                PelrinixInquiryTable.ViewMain.HeadColumns[ "ColUriageKomoku3" ].TextWidth = 0f;
                PelrinixInquiryTable.ViewMain.BodyColumns[ "ColUriageKomoku3" ].TextWidth = 0f;
                PelrinixInquiryTable.ViewMain.FootColumns[ "ColUriageKomoku3" ].TextWidth = 0f;
            }
        }

        /// <summary>
        /// 各カラムの幅を格納する
        /// </summary>
        protected override void PutColWidths( )
        {
            // Saves widths back into the same list SetColWidths reads, using the same three-way
            // match on name.
            foreach ( var item in this.ReportController.KomokuColumnList )
            {
                if ( PelrinixInquiryTable.ViewMain.HeadColumns[ item.ColumnName ] != null )
                {
                    // A width of 0 is skipped, so a column hidden by SetColWidths does not
                    // overwrite its saved width with 0 and comes back at its old width when shown
                    // again.
                    if ( PelrinixInquiryTable.ViewMain.HeadColumns[ item.ColumnName ].TextWidth != 0 )
                    {
                        item.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns[ item.ColumnName ].TextWidth;
                    }
                }
                else if ( item.Name == KomokuEdit.GetKeyName( this.ReportController.CurrentCondition.Key3 ) )
                {
                    // The key column's width is saved whatever its value; it is never zeroed by
                    // SetColWidths.
                    item.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns[ "ColKey3" ].TextWidth;
                }
                else if ( item.Name == "TreeView" )
                {
                    // The tree pane's width is saved as the splitter position.
                    item.ColumnWidth = PelrinixInquiryTable.SplitterDistance;
                }
            }
        }

        /// <summary>
        /// 出力設定ボタン押下時の動作を定義します。
        /// </summary>
        protected override void OnOutputSettings( )
        {
            // The condition is cloned before the settings dialog so the old and new values can be
            // compared; after holds the live condition the dialog changed.
            BEH3300Condition before = this.ReportController.CurrentCondition.Clone();
            base.OnOutputSettings();
            BEH3300Condition after = this.ReportController.CurrentCondition;

            // Changes to IsScd or the tax flag only change how cells are formatted, so a redraw
            // and a new footer are enough and the data is not rebuilt.
            if ( before.IsScd != after.IsScd || before.InKomiFlg != after.InKomiFlg )
            {
                if ( before.InKomiFlg != after.InKomiFlg )
                {
                    this.SetKomiFlgText();
                }

                // With no rows there is nothing to redraw. Returning here leaves the method, so
                // the name and spec comparison below is not reached in this case.
                if ( PelrinixInquiryTable.ViewMain.DataRowCount < 1 )
                {
                    return;
                }

                // The redraw makes the table ask for every cell again, so the key column and the
                // amounts pick up the new flags.
                PelrinixInquiryTable.ViewMain.ScrollVertical( false , ScrollChangeType.All );
                PelrinixInquiryTable.ViewMain.UpdateView();

                // The footer amounts depend on the tax flag, so they are written again as well.
                SetFooterTitle();
                PelrinixInquiryTable.ViewMain.Focus();
            }
            // The second name, spec, color and size flags change which display rows exist, so the
            // report rows have to be rebuilt rather than just redrawn.
            if ( before.IsSyohinMei2 != after.IsSyohinMei2 ||
                after.IsKikaku != before.IsKikaku ||
                after.IsColor != before.IsColor ||
                after.IsSize != before.IsSize )
            {
                // ReportResult is regenerated by the controller from the full result and then
                // pushed to the table through UpdateViewData, which also refreshes the count and
                // the footer.
                if ( this.ViewDocument != null )
                {
                    this.ViewDocument.ReportResult.Clear();
                    this.ViewDocument.ReportResult.AddRange(
                        this.ReportController.CreateDisplayData( this.ViewDocument.AllResult )
                    );
                    UpdateViewData();
                }
                PelrinixInquiryTable.ViewMain.Focus();
            }
        }

        #endregion
        // 画面表示時
        public override void ShowCondition( )
        {
            // タイトル部分
            TitleString = this.ReportController.CurrentCondition.Title;

            // 条件の再設定
            InitializeFormItemValues();

            // 項目字ヘッダ名等の再取得
            SetKeyHeadName( this.ReportController.CurrentCondition.Key3 );

            // 項目字列影響を直す
            SetColWidths();
        }

        /// <summary>
        /// 検索が終わった時の処理を定義します。
        /// </summary>
        /// <param name="cancel">キャンセルしたかどうか</param>
        /// <param name="viewDocument">ビュードキュメント</param>
        protected override void ViewCompleted( bool cancel , IViewDocument viewDocument )
        {
            // 別画面からの通知は処理をしない
            if ( viewDocument != this.ViewDocument )
            {
                // The comparison is by reference, so notifications for any other document are
                // ignored.
                return;
            }

            // Cast after the identity check above, so it refers to this screen's own document.
            var vd = ( ViewDocument )viewDocument;
            // プログレスバーを停止
            this.ProgressBarVisible = false;
            // ステータスメッセージを非表示
            this.StatusMessage.Text = ViewDocument.Canceled ? string.Empty : string.Empty;

            // After a cancel the progress bar is already hidden and nothing else changes.
            if ( vd.Canceled )
            {
                // キャンセルされた場合は何もしない
                return;
            }

            // An empty result clears the count, tells the user there is no data, and puts focus
            // back on the order date; returning here skips enabling tab stops on the table.
            if ( 0 == vd.AllResult.Count )
            {
                // データがない場合は件数表示をクリアしてメッセージを表示する
                this.RecordCount.Text = string.Empty;

                TormetoMessageBox.ShowInformation( this , "対象データがありません。" , ReportController.Caption );
                RangeDateOrder.Focus();
                return;
            }

            // アプリケーションから制御できるようにEnabledで制御しているため、TabStop指定をします。
            PelrinixInquiryTable.ViewMain.TabStop = true;

            // Without a first key the table is filled at once. With a first key only the count is
            // refreshed and the tree gets focus; the table is then filled when a node is selected,
            // through MainForm_TreeViewAfterSelect.
            if ( this.ReportController.CurrentCondition.Key1 == KomokuID.None )
            {
                //すでに決められているグループ区分で振り分ける
                UpdateViewData();

                PelrinixInquiryTable.ViewMain.Focus();
            }
            else
            {
                // Recounts from the current display list; the table itself is refilled later by
                // node selection.
                UpdateMeisaisu();

                PelrinixInquiryTable.TreeView.Focus();
            }
        }

        /// <summary>
        /// ｢ツリー項目から明細エリアへの出力｣が実行された後、次に走るイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="args">イベント発生元の引数</param>
        protected override void MainForm_TreeViewAfterSelect( object sender , EventArgs args )
        {
            // Each tree selection refills m_DisplayEntity and the table for the chosen group.
            UpdateViewData();
        }

        /// <summary>
        /// 表示データから値を取得して、テーブルのセル情報に反映させるメソッド
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="args">イベント発生元の引数</param>
        protected override void ViewMain_DemandCellData( Object sender , DemandCellEventArgs args )
        {
            var entity = new BEH3300();
            var DemandCell = new TormetoRowCell( args.Name );

            // RowIndex is an index into m_DisplayEntity; its range comes from the DataRowCount
            // that UpdateViewData set.
            entity = m_DisplayEntity[ args.RowIndex ];

            // Group-total and grand-total rows show nothing in the body, because their figures go
            // to the footer.
            if ( entity.DataKubun == BEH3300.DataKubunType.DT_KEI1_SYUKEIGROUP ||
                 entity.DataKubun == BEH3300.DataKubunType.DT_KEI3_SYUKEIALL )
            {
                return;
            }

            // The key column gets a caption chosen by row kind; all other columns get formatted
            // numbers.
            if ( args.Name == "Key3" )
            {
                // A new row cell is supplied so alignment can differ per row: subtotal captions
                // are centered, everything else is left aligned.
                args.RowCell = DemandCell;
                if ( entity.DataKubun == BEH3300.DataKubunType.DT_KEI2 )
                {
                    // 計の場合
                    args.RowCell.CellStyle.Alignment = StringAlignment.Center;
                }
                else
                {
                    args.RowCell.CellStyle.Alignment = StringAlignment.Near;
                }

                // Padding used to indent sub-rows under the code part of the key column.
                string SSKCodePadding = string.Empty;
                // DT_KEI1 rows are section headers for the second key, marked with ■ and formatted
                // by the second key's type: department, lot, or general code and name.
                if ( entity.DataKubun == BEH3300.DataKubunType.DT_KEI1 )
                {
                    // 第２項目が部門であれば部門情報を取得する
                    if ( ( int )this.ReportController.CurrentCondition.Key2 == ( int )KomokuID.Bumon )
                    {
                        args.NewValue = "■" + KomokuEdit.EditFormBumonGroupCode(
                            this.ReportController.SysInfo.BumonKeta , entity.Key2Code ,
                            entity.Key2Mei1 );
                    }
                    else if ( this.ReportController.CurrentCondition.Key1 != KomokuID.Syohin
                        && !this.ReportController.CurrentCondition.Key1ContainsLotKey
                        && this.ReportController.CurrentCondition.Key2ContainsLotKey )
                    {
                        // 第２項目がロットであれば、ロット情報を取得します。
                        args.NewValue = "■" + KomokuEdit.EditLotCaption(
                            this.ReportController.CurrentCondition.Key2 , this.ReportController.SysInfo ,
                            entity.Key2Code , entity.Key2Mei1 );
                    }
                    else
                    {
                        args.NewValue = "■" + KomokuEdit.EditCode(
                            this.ReportController.CurrentCondition.Key2 , this.ReportController.SysInfo ,
                            entity.Key2Code , entity.Key2Mei1 , entity.Key2Mei2 );
                    }
                }
                else if ( entity.DataKubun == BEH3300.DataKubunType.DT_MEISAI )
                {
                    // 入力した各項目が商品項目であった場合
                    if ( this.ReportController.CurrentCondition.Key3 == KomokuID.Syohin )
                    {
                        // 印字種類が商品版かつＳＣΣ区分が付加するである場合
                        if ( this.ReportController.CurrentCondition.InjiTypeSyohin == true &&
                             this.ReportController.CurrentCondition.IsScd )
                        {
                            args.NewValue = KomokuEdit.EditCode(
                                this.ReportController.CurrentCondition.Key3 ,
                                this.ReportController.SysInfo , entity.Key3Code , entity.Key3Mei1 );
                        }
                        else
                        {
                            args.NewValue = entity.Key3Mei1;
                        }
                    }
                    else if ( this.ReportController.CurrentCondition.Key3 == KomokuID.Bumon )
                    {
                        // 部門の場合は部門情報を取得する
                        args.NewValue = KomokuEdit.EditFormBumonGroupCode(
                            this.ReportController.SysInfo.BumonKeta , entity.Key3Code , entity.Key3Mei1 );
                    }
                    else if ( this.ReportController.CurrentCondition.Key1 != KomokuID.Syohin &&
                        !this.ReportController.CurrentCondition.Key1ContainsLotKey &&
                        this.ReportController.CurrentCondition.Key2 != KomokuID.Syohin &&
                        !this.ReportController.CurrentCondition.Key2ContainsLotKey &&
                        this.ReportController.CurrentCondition.Key3ContainsLotKey == true )
                    {
                        // 入力した各項目区分がロットの場合はロットの情報を取得する
                        args.NewValue = KomokuEdit.EditLotCaption(
                            this.ReportController.CurrentCondition.Key3 , this.ReportController.SysInfo ,
                            entity.Key3Code , entity.Key3Mei1 );
                    }
                    else
                    {
                        args.NewValue = KomokuEdit.EditCode(
                            this.ReportController.CurrentCondition.Key3 , this.ReportController.SysInfo ,
                            entity.Key3Code , entity.Key3Mei1 , entity.Key3Mei2 );
                    }
                }
                else if ( entity.DataKubun == BEH3300.DataKubunType.DT_MEISAI_SAISYU )
                {
                    // SC商品の場合　コード＋商品名２
                    SSKCodePadding = this.ReportController.CurrentCondition.IsScd ? string.Empty.PadLeft( this.ReportController.CurrentCondition.SysInfo.SyohinKeta + 2 ) : string.Empty.PadLeft( 4 );
                    args.NewValue = SSKCodePadding + entity.SyohinMei2;
                }
                else if ( entity.DataKubun == BEH3300.DataKubunType.DT_MEISAI_KIKAKU )
                {
                    // 企画カラー容量
                    SSKCodePadding = this.ReportController.CurrentCondition.IsScd ? string.Empty.PadLeft( this.ReportController.CurrentCondition.SysInfo.SyohinKeta + 2 ) : string.Empty.PadLeft( 4 );
                    // Spec, color and size rows use the same indent as the second-name rows,
                    // followed by the text KomokuEdit builds from the condition.
                    args.NewValue = SSKCodePadding + KomokuEdit.GetDisplayStringKikakuColorSize(
                        entity.KikakuKataban , entity.Color , entity.Size ,
                        this.ReportController.CurrentCondition );
                }
                else if ( entity.DataKubun == BEH3300.DataKubunType.DT_PERIODTOTAL )
                {
                    // 管理外
                    SSKCodePadding = string.Empty;
                    // PadLeft on an empty string produces that many spaces, so the caption is
                    // pushed right by the key's code length plus 2; a customer code length of 6
                    // gives 8 spaces before the text.
                    string sCodeLength = SSKCodePadding;
                    if ( this.ReportController.CurrentCondition.Key3 == KomokuID.Syohin )
                    {
                        // 商品
                        if ( this.ReportController.CurrentCondition.IsScd )
                        {
                            args.NewValue = sCodeLength.PadLeft(
                                this.ReportController.SysInfo.SyohinKeta + 2 ) + "管  理  外";
                        }
                        else
                        {
                            args.NewValue = "管  理  外";
                        }
                    }
                    else if ( this.ReportController.CurrentCondition.Key3 == KomokuID.Tokuisaki )
                    {
                        // 得意先
                        args.NewValue = sCodeLength.PadLeft(
                            this.ReportController.SysInfo.TokuisakiKeta + 2 ) + "管  理  外";
                    }
                    else if ( this.ReportController.CurrentCondition.Key3 == KomokuID.Chokusosaki )
                    {
                        // 直送先
                        args.NewValue = sCodeLength.PadLeft(
                            this.ReportController.SysInfo.ChokusosakiKeta + 2 ) + "管  理  外";
                    }
                    else if ( this.ReportController.CurrentCondition.Key3 == KomokuID.Bumon )
                    {
                        // 部門の場合は部門情報を取得する
                        args.NewValue = KomokuEdit.EditFormBumonGroupCode(
                            this.ReportController.SysInfo.BumonKeta , entity.Key3Code , entity.Key3Mei1 );
                    }
                    else
                    {
                        args.NewValue = KomokuEdit.EditCode(
                            this.ReportController.CurrentCondition.Key3 , this.ReportController.SysInfo ,
                            entity.Key3Code , entity.Key3Mei1 );
                    }
                }
                else if ( entity.DataKubun == BEH3300.DataKubunType.DT_KEI2 )
                {
                    // 合計
                    args.NewValue = "【" + KomokuEdit.EditBunruiId(
                        this.ReportController.CurrentCondition.Key2 , this.ReportController.SysInfo , true )
                        + "計】";
                }
            }
            else
            {
                // Section headers and name or spec sub-rows are caption-only, so their number
                // cells stay blank.
                if ( entity.DataKubun == BEH3300.DataKubunType.DT_KEI1
                    || entity.DataKubun == BEH3300.DataKubunType.DT_MEISAI_SAISYU
                    || entity.DataKubun == BEH3300.DataKubunType.DT_MEISAI_KIKAKU )
                {
                    return;
                }

                // The order amount follows the tax flag, so the body matches the footer and the
                // tax label; all amounts are formatted with 0 decimals.
                if ( args.Name == "JuchuKingaku" )
                {
                    if ( this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.ZeiKomi )
                    {
                        args.NewValue = ClTool.GetDisplayString(
                            entity.JuchuKingakuZeikomi ,
                            Digit.Digit0 , NumericEditType.KingakuEdit , false , false );
                    }
                    else
                    {
                        args.NewValue = ClTool.GetDisplayString(
                            entity.JuchuKingakuZeinuki ,
                            Digit.Digit0 , NumericEditType.KingakuEdit , false , false );
                    }
                }
                else if ( args.Name == "JuchuZandaka" )
                {
                    if ( this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.ZeiKomi )
                    {
                        args.NewValue = ClTool.GetDisplayString(
                            entity.JuchuZandakaZeikomi ,
                            Digit.Digit0 , NumericEditType.KingakuEdit , false , false );
                    }
                    else
                    {
                        args.NewValue = ClTool.GetDisplayString(
                            entity.JuchuZandakaZeinuki ,
                            Digit.Digit0 , NumericEditType.KingakuEdit , false , false );
                    }
                }
                else if ( args.Name == "Zei" )
                {
                    args.NewValue = ClTool.GetDisplayString(
                        entity.SyohizeiTo , Digit.Digit0 , NumericEditType.KingakuEdit , false , false );
                }
                else if ( args.Name == "Genka" )
                {
                    // 原価はマスタ区分が「累計」「累計計」「単独計」の場合は表示しない
                    if ( entity.MasterKubun == MasterType.Rui
                        || entity.MasterKubun == MasterType.RuiKei
                        || entity.MasterKubun == MasterType.TanKei )
                    {
                        return;
                    }

                    args.NewValue = ClTool.GetDisplayString(
                        entity.Genka , Digit.Digit0 , NumericEditType.KingakuEdit , false , false );
                }
                else if ( args.Name == "Ararieki" )
                {
                    // 粗利はマスタ区分が「累計」「単独計」の場合は表示しない
                    if ( entity.MasterKubun == MasterType.Rui
                         || entity.MasterKubun == MasterType.TanKei )
                    {
                        return;
                    }
                    args.NewValue = ClTool.GetDisplayString(
                        entity.Ararieki , Digit.Digit0 , NumericEditType.KingakuEdit , false , false );
                }
                else if ( args.Name == "Ritsu" )
                {
                    // 率は税抜金額が０、または税抜金額が負で粗利が正の場合は表示しない
                    // マスタ区分が「累計」「累計計」「単独計」の場合も表示しない
                    if (entity.ZeinukiKingaku == 0 ||
                        (entity.ZeinukiKingaku < 0 && entity.Ararieki > 0))
                    {
                        return;
                    }

                    if ( entity.MasterKubun == MasterType.Rui
                         || entity.MasterKubun == MasterType.RuiKei
                         || entity.MasterKubun == MasterType.TanKei )
                    {
                        return;
                    }

                    // The ratio uses the HiritsuEdit2Jubu format with Digit0 passed as its digit
                    // argument.
                    args.NewValue = ClTool.GetDisplayString(
                        entity.RiekiRitsu , Digit.Digit0 ,
                        NumericEditType.HiritsuEdit2Jubu , false , false );
                }
                else if ( args.Name == "SKomoku1" )
                {
                    // Each item cell uses its own decimal places from system info, the same ones
                    // the footer uses.
                    args.NewValue = ClTool.GetDisplayString(
                        entity.SyohinKomoku1 , this.ReportController.SysInfo.SyohinKomoku1SyosuKeta ,
                        NumericEditType.KomokuEdit , false , false );
                }
                else if ( args.Name == "SKomoku2" )
                {
                    args.NewValue = ClTool.GetDisplayString(
                        entity.SyohinKomoku2 , this.ReportController.SysInfo.SyohinKomoku2SyosuKeta ,
                        NumericEditType.KomokuEdit , false , false );
                }
                else if ( args.Name == "SKomoku3" )
                {
                    args.NewValue = ClTool.GetDisplayString(
                        entity.SyohinKomoku3 , this.ReportController.SysInfo.SyohinKomoku3SyosuKeta ,
                        NumericEditType.KomokuEdit , false , false );
                }
                else if ( args.Name == "UKomoku1" )
                {
                    args.NewValue = ClTool.GetDisplayString(
                        entity.UriageKomoku1 , this.ReportController.SysInfo.UriageKomoku1SyosuKeta ,
                        NumericEditType.KomokuEdit , false , false );
                }
                else if ( args.Name == "UKomoku2" )
                {
                    args.NewValue = ClTool.GetDisplayString(
                        entity.UriageKomoku2 , this.ReportController.SysInfo.UriageKomoku2SyosuKeta ,
                        NumericEditType.KomokuEdit , false , false );
                }
                else if ( args.Name == "UKomoku3" )
                {
                    args.NewValue = ClTool.GetDisplayString( entity.UriageKomoku3 , 
                        this.ReportController.SysInfo.UriageKomoku3SyosuKeta ,
                        NumericEditType.KomokuEdit , false , false );
                }
                else if ( args.Name == "Juchusu" )
                {
                    // A SuryoKeta whose int value is -1 leaves the quantity blank; otherwise the
                    // value is shown with the entity's MaxSuryoKeta decimals.
                    if ( ( int )entity.SuryoKeta != -1 )
                    {
                        args.NewValue = ClTool.GetDisplayString(
                            entity.Juchusu , entity.MaxSuryoKeta ,
                            NumericEditType.SuryoEdit , false , false );
                    }
                }
                else if ( args.Name == "Syukasu" )
                {
                    if ( ( int )entity.SuryoKeta != -1 )
                    {
                        args.NewValue = ClTool.GetDisplayString(
                            entity.Syukasu , entity.MaxSuryoKeta ,
                            NumericEditType.SuryoEdit , false , false );
                    }
                }
                else if ( args.Name == "JuchuZansu" )
                {
                    if ( ( int )entity.SuryoKeta != -1 )
                    {
                        args.NewValue = ClTool.GetDisplayString(
                            entity.JuchuZansu , entity.MaxSuryoKeta ,
                            NumericEditType.SuryoEdit , false , false );
                    }
                }
            }
        }

        /// <summary>
        /// 詳細エリアでコピー対象となっている行のオブジェクトを取得
        /// </summary>
        /// <param name="rowIndex">データの行番号</param>
        /// <param name="targetCellNames">対象セル名リスト</param>
        /// <returns>文言一覧</returns>
        protected override List<string> GetRowCopyData( int rowIndex , List<string> targetCellNames )
        {
            // The base returns the displayed text of each target cell; this method rebuilds
            // non-blank numeric cells from the entity with GetCopyValueString, while the key
            // column and blank cells keep the base text.
            List<string> data = base.GetRowCopyData( rowIndex , targetCellNames );
            var entity = new BEH3300();
            // Uses the same row index into m_DisplayEntity that ViewMain_DemandCellData uses, so
            // the copied row matches the displayed one.
            entity = m_DisplayEntity[ rowIndex ];

            // index walks data in step with targetCellNames, so both lists must list the cells in
            // the same order.
            int index = 0;
            foreach ( string columnName in targetCellNames )
            {
                // Cells blank on screen stay blank in the copy, which carries over display rules
                // such as the hidden ratio and the -1 quantity case.
                if ( !string.IsNullOrEmpty( data[ index ].Trim() ) )
                {
                    switch ( columnName )
                    {
                        case "JuchuKingaku":
                            // The copied amount follows the same tax flag as the display.
                            if ( this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.ZeiKomi )
                            {
                                data[ index ] = ClTool.GetCopyValueString(
                                    entity.JuchuKingakuZeikomi , Digit.Digit0 );
                            }
                            else
                            {
                                data[ index ] = ClTool.GetCopyValueString(
                                    entity.JuchuKingakuZeinuki , Digit.Digit0 );
                            }
                            break;

                        case "JuchuZandaka":
                            if ( this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.ZeiKomi )
                            {
                                data[ index ] = ClTool.GetCopyValueString(
                                    entity.JuchuZandakaZeikomi , Digit.Digit0 );
                            }
                            else
                            {
                                data[ index ] = ClTool.GetCopyValueString(
                                    entity.JuchuZandakaZeinuki , Digit.Digit0 );
                            }
                            break;

                        case "Zei":
                            data[ index ] = ClTool.GetCopyValueString( entity.SyohizeiTo , Digit.Digit0 );
                            break;

                        case "Genka":
                            data[ index ] = ClTool.GetCopyValueString( entity.Genka , Digit.Digit0 );
                            break;

                        case "Ararieki":
                            data[ index ] = ClTool.GetCopyValueString( entity.Ararieki , Digit.Digit0 );
                            break;

                        case "Ritsu":
                            // The ratio is copied with Digit.Digit1, while the amounts use
                            // Digit.Digit0.
                            data[ index ] = ClTool.GetCopyValueString( entity.RiekiRitsu , Digit.Digit1 );
                            break;

                        case "Juchusu":
                            // Quantities are copied with the entity's MaxSuryoKeta, the same
                            // decimals the display uses.
                            data[ index ] = ClTool.GetCopyValueString( entity.Juchusu , entity.MaxSuryoKeta );
                            break;

                        case "Syukasu":
                            data[ index ] = ClTool.GetCopyValueString( entity.Syukasu , entity.MaxSuryoKeta );
                            break;

                        case "JuchuZansu":
                            data[ index ] = ClTool.GetCopyValueString( entity.JuchuZansu , entity.MaxSuryoKeta );
                            break;

                        case "SKomoku1":
                            data[ index ] = ClTool.GetCopyValueString(
                                entity.SyohinKomoku1 , this.ReportController.SysInfo.SyohinKomoku1SyosuKeta );
                            break;

                        case "SKomoku2":
                            data[ index ] = ClTool.GetCopyValueString(
                                entity.SyohinKomoku2 , this.ReportController.SysInfo.SyohinKomoku2SyosuKeta );
                            break;

                        case "SKomoku3":
                            data[ index ] = ClTool.GetCopyValueString(
                                entity.SyohinKomoku3 , this.ReportController.SysInfo.SyohinKomoku3SyosuKeta );
                            break;

                        case "UKomoku1":
                            data[ index ] = ClTool.GetCopyValueString(
                                entity.UriageKomoku1 , this.ReportController.SysInfo.UriageKomoku1SyosuKeta );
                            break;

                        case "UKomoku2":
                            data[ index ] = ClTool.GetCopyValueString(
                                entity.UriageKomoku2 , this.ReportController.SysInfo.UriageKomoku2SyosuKeta );
                            break;

                        case "UKomoku3":
                            data[ index ] = ClTool.GetCopyValueString(
                                entity.UriageKomoku3 , this.ReportController.SysInfo.UriageKomoku3SyosuKeta );
                            break;
                    }
                }

                // index advances for every name, including ones not handled by the switch, so
                // positions stay aligned.
                index++;
            }

            // Returns the base list, changed in place.
            return data;
        }

        /// <summary>
        /// リソース (データベース接続、ファイル、GDI オブジェクトなど) の
        /// 後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、
        /// 破棄されない場合は false です。</param>
        protected override void Dispose( bool disposing )
        {
            // Disposes the container created in the constructor, then lets the base form release
            // its own resources.
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
    }
}
