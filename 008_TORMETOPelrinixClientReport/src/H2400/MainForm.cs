/*
 * Shows a list of quote entities (BEH2400) as a report grid with a tree of Key1 groups beside it.
 * The user sets a date range and a quote-number range, which RetrieveFormItemValues copies into
 * ReportController.CurrentCondition and InitializeFormItemValues copies back. InitializeView
 * builds head, body and foot columns; the first column, ColKotei, packs three sub-cells side by
 * side, with offsets taken from widths in KomokuColumnList. SetColWidths and PutColWidths load and
 * store those widths, and SortCells reorders the sub-cells depending on Key3. When data arrives,
 * ViewCompleted and UpdateRowCount fill the tree and ViewDocument.DisplayEntity,
 * ViewMain_DemandCellData formats each cell from DisplayEntity by row index, and SetTotalRow fills
 * the footer totals.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Controls;
using TORMETO.EBTool;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.UITools;
using TORMETO.Pelrinix.Tools;

namespace TORMETO.Pelrinix.Client.Report.H2400
{
    /// <summary>
    /// H2400_[得意先別・見積一覧表]
    /// メインフォーム
    /// </summary>
    // [2009/10/09] 2009年度対応 第１四半期 UI標準化対応 PELRINIX.brkt-020 begin
    public class MainForm : PelrinixReportViewFormBase
    // [2009/10/09] 2009年度対応 第１四半期 UI標準化対応 PELRINIX.brkt-020 end
    {
        /// <summary>
        /// ViewDocument
        /// </summary>
        internal new ViewDocument ViewDocument
        {
            get
            {
                // Hides the base property with a typed view of the same object; the cast throws if
                // the base holds a document of another type.
                return (ViewDocument)base.ViewDocument;
            }
        }

        /// <summary>
        /// PelrinixOutputControllerBase
        /// </summary>
        internal new ReportController ReportController
        {
            get
            {
                // The cast works only because the constructor stores a ReportController through
                // the setter below, which writes to the base property both views share.
                return (ReportController)base.ReportController;
            }
            set
            {
                base.ReportController = value;
            }
        }

        #region メンバ変数

        /// <summary>
        /// Widths of the three ColKotei sub-cells, read from KomokuColumnList in InitializeView and
        /// used there as x offsets; each stays 0 when its item is missing from the list.
        /// </summary>
        private float m_TokuisakiMeiWidth;
        private float m_MitsumoribiWidth;
        private float m_MitsumoriNoWidth;

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainForm()
        {
            // The designer may leave components null, so a container is created here. The
            // ReportController is then built with it, and Dispose releases it.
            InitializeComponent();
            if ( components == null )
            {
                components = new Container();
            }
            ReportController = new ReportController( this, components );

            // Any change to either end of the date range or the quote-number range runs the same
            // base handler, ReCalcValue_Changed.
            RangeDate.DateChangedFrom += this.ReCalcValue_Changed;
            RangeDate.DateChangedTo += this.ReCalcValue_Changed;
            this.RangeNumberBoxMitNo.FromNumTextChanged += this.ReCalcValue_Changed;
            this.RangeNumberBoxMitNo.ToNumTextChanged += this.ReCalcValue_Changed;
            // The form scales by font, but this box is excluded from automatic scaling.
            RangeNumberBoxMitNo.AutoScaleMode = AutoScaleMode.None;
        }

        #region FormLayout
        /// <summary>
        /// 指定条件画面クリア
        /// </summary>
        protected override void InitializeControls()
        {
            base.InitializeControls();
            // The calendar style of the date range follows the system era setting, SysInfo.Nengo.
            RangeDate.CalendarStyle = ReportController.SysInfo.Nengo;
            //年月日の開始日にフォーカス
            RangeDate.FirstFocusItem
                = ReportController.InputDateSetting.FirstFocusCondition;
            // These override the designer's limits. For example, with ktk6keta the box accepts at
            // most 6 characters and values up to 999999; any other setting allows 8 characters and
            // 99999999.
            int numMax = 0;
            int maxLength = 0;
            if (ReportController.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.ktk6keta)
            {
                maxLength = 6;
                numMax = 999999;
            }
            else
            {
                maxLength = 8;
                numMax = 99999999;
            }
            RangeNumberBoxMitNo.MaxLength = maxLength;
            RangeNumberBoxMitNo.MaxLimit = numMax;
        }

        //--------------------------------------------------
        //  指定帳票固有画面の制御
        //--------------------------------------------------
        /// <summary>
        /// 子コントロールの入力を確定して検証する
        /// </summary>
        public override bool ValidateChildren()
        {
            // Commits whatever is half-typed in the date range before the base validation runs, so
            // the check sees the final from/to values.
            RangeDate.CompleteCurrent();
            RangeDate.Exchange();

            return base.ValidateChildren();
        }
        #endregion

        #region 条件ハンドリング
        /// <summary>
        /// 画面項目に条件を設定する
        /// （コールバック関数）
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            ///ツリーのタイトルに"指定項目のマスタ名称"を設定
            PelrinixInquiryTable.TreeViewTitle
                = ReportController.SysInfo.GetName(this.ReportController.CurrentCondition.Key1, false);

            //[2012/01/20] 抽出条件を保つ対応 begin
            RangeDate.FromIntDate = ReportController.CurrentCondition.CalcDateFrom;
            // CalcDateTo is shown as stored; the number bounds below map 0 to empty text.
            RangeDate.ToIntDate = ReportController.CurrentCondition.CalcDateTo;

            // A stored 0 means no bound and is shown as an empty box, so CalcNoFrom 0 gives "" and
            // 120 gives "120". RetrieveFormItemValues reverses this mapping.
            RangeNumberBoxMitNo.TextFrom = ReportController.CurrentCondition.CalcNoFrom == 0 ? string.Empty : ReportController.CurrentCondition.CalcNoFrom.ToString();
            RangeNumberBoxMitNo.TextTo = ReportController.CurrentCondition.CalcNoTo == 0 ? string.Empty : ReportController.CurrentCondition.CalcNoTo.ToString();
            //[2012/01/20] 抽出条件を保つ対応 end
            SetFootTitle();
        }

        /// <summary>
        /// 画面項目に入力されている値を抽出条件に設定する
        /// （コールバック関数）
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // Commits pending date input first, as ValidateChildren does, so FromIntDate and
            // ToIntDate are current when read.
            RangeDate.CompleteCurrent();
            RangeDate.Exchange();

            ///画面から、条件を取得する
            ReportController.CurrentCondition.CalcDateFrom = RangeDate.FromIntDate;
            ReportController.CurrentCondition.CalcDateTo = RangeDate.ToIntDate;
            string strTextFrom = RangeNumberBoxMitNo.TextFrom;
            // Empty text becomes 0, the same "no bound" value InitializeFormItemValues turns back
            // into empty text. int.Parse needs digit-only text from the number box.
            ReportController.CurrentCondition.CalcNoFrom = string.IsNullOrEmpty( strTextFrom ) ? 0 : int.Parse( strTextFrom );
            string strTextTo = RangeNumberBoxMitNo.TextTo;
            ReportController.CurrentCondition.CalcNoTo = string.IsNullOrEmpty( strTextTo ) ? 0 : int.Parse( strTextTo );
        }
        #endregion

        #region 明細表示

        /// <summary>
        /// 明細の表示形式をセットアップします
        /// </summary>
        protected override void InitializeView()
        {
            // The base set-up runs before any columns are added here.
            base.InitializeView();

            //ヘッダフッタ幅取得
            foreach ( KomokuItem item in ReportController.KomokuColumnList )
            {
                // Matches by item Name. If a name appears twice, the last width wins.
                if ( item.Name == "TokuisakiMei1" )
                {
                    m_TokuisakiMeiWidth = item.ColumnWidth;
                }
                else if ( item.Name == "Mitsumoribi" )
                {
                    m_MitsumoribiWidth = item.ColumnWidth;
                }
                else if ( item.Name == "MitsumoriNo" )
                {
                    m_MitsumoriNoWidth = item.ColumnWidth;
                }
            }

            // ColKotei (47 wide) holds three caption cells side by side: date at x 0, number at
            // the date width, and customer name after both. For example, widths 10, 8 and 29 give
            // x offsets 0, 10 and 18.
            TormetoColumn col1Head = new TormetoColumn( "ColKotei", 47 );

            TormetoCell cell1Head = CreateCellFixText( "MitbiCell", "見積日" );
            cell1Head.TextWidth = m_MitsumoribiWidth;
            cell1Head.TextLocation = new PointF( 0f, 0f );
            col1Head.Cells.Add( cell1Head );

            cell1Head = CreateCellFixText( "MitNoCell", "見積No" );
            cell1Head.TextWidth = m_MitsumoriNoWidth;
            cell1Head.TextLocation = new PointF( m_MitsumoribiWidth, 0f );
            col1Head.Cells.Add( cell1Head );

            cell1Head = CreateCellFixText( "MeishoCell", "得意先名" );
            cell1Head.TextWidth = m_TokuisakiMeiWidth;
            cell1Head.TextLocation = new PointF( m_MitsumoribiWidth + m_MitsumoriNoWidth, 0f );
            col1Head.Cells.Add( cell1Head );

            PelrinixInquiryTable.ViewMain.HeadColumns.Add( col1Head );

            // The remaining head columns have one caption cell each, with widths 15, 18, 18 and
            // 18.
            TormetoColumn col2Head = new TormetoColumn( "ColKeteibi", 15 );
            TormetoCell cell2Head = CreateCellFixText( "keteibiCell", "決定日" );
            col2Head.Cells.Add( cell2Head );
            PelrinixInquiryTable.ViewMain.HeadColumns.Add( col2Head );

            TormetoColumn col3Head = new TormetoColumn( "ColMitsumoriKingaku", 18 );
            TormetoCell cell3Head = CreateCellFixText( "KingakuCell", "見積金額" );
            col3Head.Cells.Add( cell3Head );
            PelrinixInquiryTable.ViewMain.HeadColumns.Add( col3Head );

            TormetoColumn col4Head = new TormetoColumn( "ColZeikomiGokei", 18 );
            TormetoCell cell4Head = CreateCellFixText( "ZeikomiGokeiCell", "税込合計" );
            col4Head.Cells.Add( cell4Head );
            PelrinixInquiryTable.ViewMain.HeadColumns.Add( col4Head );

            TormetoColumn col5Head = new TormetoColumn( "ColYokenmei", 18 );
            TormetoCell cell5Head = CreateCellFixText( "YokenCell", "見積要件" );
            col5Head.Cells.Add( cell5Head );
            PelrinixInquiryTable.ViewMain.HeadColumns.Add( col5Head );

            // Resize handling is set per section, so head, body and foot each get the call.
            SetUserResize( PelrinixInquiryTable.ViewMain.HeadColumns );

            // The body ColKotei has four cells. Key2MeiCell_KOTEI starts at x 0 and spans the full
            // width of the other three, overlapping them; it carries the Key2 label on Kei rows.
            TormetoColumn col1Body = new TormetoColumn( "ColKotei", 47 );

            TormetoCell cell1Body = CreateCellText( "Key2MeiCell_KOTEI" );
            cell1Body.CellStyle.Alignment = StringAlignment.Near;
            cell1Body.TextLocation = new PointF( 0, 0 );
            cell1Body.TextWidth = m_MitsumoribiWidth + m_MitsumoriNoWidth + m_TokuisakiMeiWidth;
            col1Body.Cells.Add( cell1Body );

            // Date and number are right-aligned; the name cell keeps the default alignment from
            // CreateCellText.
            cell1Body = CreateCellText( "MitbiCell", StringAlignment.Far );
            cell1Body.TextLocation = new PointF( 0, 0 );
            cell1Body.TextWidth = m_MitsumoribiWidth;
            col1Body.Cells.Add( cell1Body );

            cell1Body = CreateCellText( "MitNoCell", StringAlignment.Far );
            cell1Body.TextLocation = new PointF( m_MitsumoribiWidth, 0 );
            cell1Body.TextWidth = m_MitsumoriNoWidth;
            col1Body.Cells.Add( cell1Body );

            cell1Body = CreateCellText( "MeishoCell" );
            cell1Body.TextLocation = new PointF( m_MitsumoribiWidth + m_MitsumoriNoWidth, 0 );
            cell1Body.TextWidth = m_TokuisakiMeiWidth;
            col1Body.Cells.Add( cell1Body );

            PelrinixInquiryTable.ViewMain.BodyColumns.Add( col1Body );

            // The decision-date cell is right-aligned like the date in ColKotei; the amount
            // columns below use CreateCellNumber.
            TormetoColumn col2Body = new TormetoColumn( "ColKeteibi", 15 );
            TormetoCell cell2Body = CreateCellText( "keteibiCell", StringAlignment.Far );
            col2Body.Cells.Add( cell2Body );
            PelrinixInquiryTable.ViewMain.BodyColumns.Add( col2Body );

            TormetoColumn col3Body = new TormetoColumn( "ColMitsumoriKingaku", 18 );
            TormetoCell cell3Body = CreateCellNumber( "KingakuCell" );
            col3Body.Cells.Add( cell3Body );
            PelrinixInquiryTable.ViewMain.BodyColumns.Add( col3Body );

            TormetoColumn col4Body = new TormetoColumn( "ColZeikomiGokei", 18 );
            TormetoCell cell4Body = CreateCellNumber( "ZeikomiGokeiCell" );
            col4Body.Cells.Add( cell4Body );
            PelrinixInquiryTable.ViewMain.BodyColumns.Add( col4Body );

            TormetoColumn col5Body = new TormetoColumn( "ColYokenmei", 18 );
            TormetoCell cell5Body = CreateCellText( "YokenCell" );
            col5Body.Cells.Add( cell5Body );
            PelrinixInquiryTable.ViewMain.BodyColumns.Add( col5Body );

            SetUserResize( PelrinixInquiryTable.ViewMain.BodyColumns );

            // Each foot column stacks two one-unit lines: the first cell at y 0 and the second at
            // y 1. SetFootTitle sets FootTextHeight to 1 when Key1 is ALL and to 2 otherwise.
            TormetoColumn col1Foot = new TormetoColumn( "ColKotei", 47 );
            //[KONSUGA-5091]対策としてフッタの文字色を設定 begin
            col1Foot.Style = new TormetoColumnStyle( DefaultLabelStyle.ReportTitleForeColor,
                DefaultLabelStyle.ReportTitleBackColor );
            //[KONSUGA-5091]対策としてフッタの文字色を設定 end

            TormetoCell cell1Foot = CreateCellFixText( "KoteiColumn1", "" );
            // KoteiColumn1 and KoteiColumn2 get their captions later in SetFootTitle, so both
            // start empty.
            cell1Foot.TextHeight = 1f;
            col1Foot.Cells.Add( cell1Foot );

            cell1Foot = CreateCellFixText( "KoteiColumn2", "" );
            cell1Foot.TextLocation = new PointF( 0f, 1f );
            cell1Foot.TextHeight = 1f;
            col1Foot.Cells.Add( cell1Foot );

            PelrinixInquiryTable.ViewMain.FootColumns.Add( col1Foot );

            TormetoColumn col2Foot = new TormetoColumn( "ColKeteibi", 15 );

            // Same two-line layout as the other foot columns, under the decision-date column.
            TormetoCell cell2Foot = CreateCellText( "keteibiCell1" );
            cell2Foot.TextHeight = 1f;
            col2Foot.Cells.Add( cell2Foot );

            cell2Foot = CreateCellText( "keteibiCell2" );
            cell2Foot.TextLocation = new PointF( 0f, 1f );
            cell2Foot.TextHeight = 1f;
            col2Foot.Cells.Add( cell2Foot );

            PelrinixInquiryTable.ViewMain.FootColumns.Add( col2Foot );

            TormetoColumn col3Foot = new TormetoColumn( "ColMitsumoriKingaku", 18 );

            TormetoCell cell3Foot = CreateCellNumber( "KingakuCell1" );
            cell3Foot.TextHeight = 1f;
            col3Foot.Cells.Add( cell3Foot );

            cell3Foot = CreateCellNumber( "KingakuCell2" );
            cell3Foot.TextLocation = new PointF( 0f, 1f );
            cell3Foot.TextHeight = 1f;
            col3Foot.Cells.Add( cell3Foot );

            PelrinixInquiryTable.ViewMain.FootColumns.Add( col3Foot );

            TormetoColumn col4Foot = new TormetoColumn( "ColZeikomiGokei", 18 );

            // Tax-inclusive totals follow the same line rule as KingakuCell1 and KingakuCell2.
            TormetoCell cell4Foot = CreateCellNumber( "ZeikomiGokeiCell1" );
            cell4Foot.TextHeight = 1f;
            col4Foot.Cells.Add( cell4Foot );

            cell4Foot = CreateCellNumber( "ZeikomiGokeiCell2" );
            cell4Foot.TextLocation = new PointF( 0f, 1f );
            cell4Foot.TextHeight = 1f;
            col4Foot.Cells.Add( cell4Foot );

            PelrinixInquiryTable.ViewMain.FootColumns.Add( col4Foot );

            TormetoColumn col5Foot = new TormetoColumn( "ColYokenmei", 18 );

            // Same two-line layout as the other foot columns, under the YokenCell column.
            TormetoCell cell5Foot = CreateCellText( "YokenCell1" );
            cell5Foot.TextHeight = 1f;
            col5Foot.Cells.Add( cell5Foot );

            cell5Foot = CreateCellText( "YokenCell2" );
            cell5Foot.TextLocation = new PointF( 0f, 1f );
            cell5Foot.TextHeight = 1f;
            col5Foot.Cells.Add( cell5Foot );

            PelrinixInquiryTable.ViewMain.FootColumns.Add( col5Foot );

            // Resizing is enabled last, after all five foot columns exist.
            SetUserResize( PelrinixInquiryTable.ViewMain.FootColumns );
        }

        /// <summary>
        /// 列サイズ変更後
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void ViewMain_ColumnUserResized( object sender, ColumnUserResizedEventArgs e )
        {
            // The base handler runs first; the code below only adds the ColKotei sub-cell
            // handling.
            base.ViewMain_ColumnUserResized( sender, e );

            TormetoView viewMain = PelrinixInquiryTable.ViewMain;

            // A drag inside ColKotei changes only its last head cell. Which cell is last depends
            // on SortCells: MitNoCell in per-customer order, MeishoCell otherwise.
            if ( e.ResizedTarget == ResizedTarget.Cell )
            {
                if ( e.TargetName == "ColKotei" )
                {
                    TormetoColumn colHeadKotei = viewMain.HeadColumns[e.TargetName];

                    //得意先名は最小サイズに。
                    if ( colHeadKotei.Cells[colHeadKotei.Cells.Count - 1].TextWidth + e.IncreasedWidth < MinColumnWidth )
                    {
                        // The clamped value is written back into e, so every later step and any
                        // later reader of e use the limited change.
                        e.IncreasedWidth = ( -1.0f ) * ( colHeadKotei.Cells[colHeadKotei.Cells.Count - 1].TextWidth - MinColumnWidth );
                    }

                    TormetoCell lastHeadCellKotei = colHeadKotei.Cells[colHeadKotei.Cells.Count - 1];
                    lastHeadCellKotei.TextWidth = lastHeadCellKotei.TextWidth + e.IncreasedWidth;

                    TormetoColumn colBodyKotei = viewMain.BodyColumns[e.TargetName];

                    TormetoCell lastBodyCellKotei = colBodyKotei.Cells[colBodyKotei.Cells.Count - 1];
                    // The body's last cell and the spanning Key2MeiCell_KOTEI get the same change,
                    // so the overlay stays as wide as the cells it covers.
                    lastBodyCellKotei.TextWidth = lastBodyCellKotei.TextWidth + e.IncreasedWidth;

                    TormetoCell lastBodyCell = colBodyKotei.Cells["Key2MeiCell_KOTEI"];
                    lastBodyCell.TextWidth = lastBodyCell.TextWidth + e.IncreasedWidth;
                }
            }
            else if ( e.ResizedTarget == ResizedTarget.LeftColumn )
            {
                // When the column edge is dragged, head, body and foot ColKotei are each adjusted
                // by the base helpers. The body's spanning cell is widened first by the same
                // amount, and the foot uses its own helper.
                AdjustColumnResize( viewMain.HeadColumns["ColKotei"], e );

                TormetoColumn colBodyKotei = viewMain.BodyColumns["ColKotei"];
                TormetoCell cell = colBodyKotei.Cells["Key2MeiCell_KOTEI"];
                cell.TextWidth = cell.TextWidth + e.IncreasedWidth;
                AdjustColumnResize( colBodyKotei, e );

                AdjustColumnResizeForFoot( viewMain.FootColumns["ColKotei"], e );
            }
        }

        #region ツリービュー制御

        /// <summary>
        /// ツリーノードをデータから作成する
        /// </summary>
        private void CreateTreeViewNodes()
        {
            // 全て以外の場合
            // [KONSUGA-5102]対策として、指定項目がNULLの時に一致するものが無い場合があったので修正 begin
            if ( ReportController.CurrentCondition.Key1 != KomokuID.ALL )
            // [KONSUGA-5102]対策として、指定項目がNULLの時に一致するものが無い場合があったので修正 end
            {
                // For a specific Key1, one node is created per distinct Key1Code among the
                // non-MitsumoriRei entities. The node key and Tag are both the code, and the text
                // is that code combined with the first entity's Key1Mei1.
                string fmtKen = string.Empty;
                var bunruisEntity =
                    ViewDocument.ReportResult
                        .Where( be => be.DataKubun != BEH2400.DataKubunType.MitsumoriRei )
                        .GroupBy( be => be.Key1Code );

                foreach ( var group in bunruisEntity )
                {
                    ///It03 cmbFormBunrui
                    if ( !PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary( group.Key ) )
                    {
                        var item = group.First();
                        fmtKen = item.Key1Mei1;
                        if ( this.ReportController.CurrentCondition.Key1 == KomokuID.BumonGroup )
                        {
                            // BumonGroup codes use their own formatter, which also takes
                            // BumonKeta; other items go through EditCode with the current Key1.
                            fmtKen = KomokuEdit.EditFormBumonGroupCode( ReportController.SysInfo.BumonKeta, group.Key, fmtKen );
                        }
                        else
                        {
                            fmtKen = KomokuEdit.EditCode( ReportController.CurrentCondition.Key1, ReportController.SysInfo, group.Key, fmtKen );
                        }

                        var treeNode = PelrinixInquiryTable.TreeView.Nodes.Add( group.Key, fmtKen );
                        // SetTotalRow and MainForm_TreeViewAfterSelect read this Tag back to find
                        // the group's rows and its Key1Kei subtotal.
                        treeNode.Tag = group.Key;
                    }
                }

                //初期のアクティブノードをセット
                if ( PelrinixInquiryTable.TreeView.Nodes.Count > 0 )
                {
                    // Runs only when at least one node exists, so an empty tree leaves the
                    // selection unchanged.
                    TreeViewSelectedNode = PelrinixInquiryTable.TreeView.Nodes[0];
                }
            }

            else
            {
                //[2012/01/10] TOB対応 begin
                //国際化対応の為、表示データの抽出処理を共通メソッドから直接呼び出すよう修正
                ViewDocument.DisplayEntity = this.ReportController.FindDisplayEntity( "" );
                //[2012/01/10] TOB対応 end
                if ( 0 < ViewDocument.DisplayEntity.Count )
                {
                    PelrinixInquiryTable.ViewMain.DataRowCount = ViewDocument.DisplayEntity.Count - 1;
                }
            }

            // Runs for both branches, after the nodes or the rows are set up.
            PelrinixInquiryTable.FocusFirst();
        }

        #endregion

        /// <summary>
        /// モジュール毎にユーザが指定された列幅を設定する
        /// </summary>
        protected override void SetColWidths()
        {
            // Restores saved widths. Whole columns found by ColumnName take a positive stored
            // width in all three sections. The three ColKotei items set their cells in head and
            // body column 0 (ColKotei, the first column added) and add to the total. The TreeView
            // item sets the splitter.
            float pelrinixTotalWidth = 0.0f;

            foreach ( KomokuItem item in ReportController.KomokuColumnList )
            {
                if ( PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null && item.ColumnWidth > 0.0f )
                {
                    PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth =
                        item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.BodyColumns[item.ColumnName].TextWidth =
                        item.ColumnWidth;

                    PelrinixInquiryTable.ViewMain.FootColumns[item.ColumnName].TextWidth =
                        item.ColumnWidth;
                }
                else if ( item.Name == "Mitsumoribi" )
                {
                    pelrinixTotalWidth += item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["MitbiCell"].TextWidth = item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["MitbiCell"].TextWidth = item.ColumnWidth;
                }
                else if ( item.Name == "MitsumoriNo" )
                {
                    pelrinixTotalWidth += item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["MitNoCell"].TextWidth = item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["MitNoCell"].TextWidth = item.ColumnWidth;
                }
                else if ( item.Name == "TokuisakiMei1" )
                {
                    pelrinixTotalWidth += item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["MeishoCell"].TextWidth = item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["MeishoCell"].TextWidth = item.ColumnWidth;
                }
                else if ( item.Name == "TreeView" )
                {
                    PelrinixInquiryTable.SplitterDistance = (int)item.ColumnWidth;
                }
            }

            // ColKotei becomes the sum of its sub-cells, for example 10 + 8 + 29 = 47. The body's
            // spanning cell gets the same width so it covers all three.
            PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"].TextWidth = pelrinixTotalWidth;
            PelrinixInquiryTable.ViewMain.BodyColumns["ColKotei"].TextWidth = pelrinixTotalWidth;
            PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].TextWidth = pelrinixTotalWidth;
            PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["Key2MeiCell_KOTEI"].TextWidth = pelrinixTotalWidth;

            //TreeView 2006.01.25
            //【本社サービス】全社得意先見積一覧表(G.880)においてツリー終了させた状態で終了すると、印刷時にエラーとなる。
            if ( ReportController.ConditionCollection[(int)ReportController.TitleNo].Key1 == KomokuID.ALL )
            {
                // Reads Key1 from the condition at index TitleNo, not CurrentCondition, to decide
                // whether the tree is shown.
                this.PelrinixInquiryTable.TreeViewVisible = false;
            }
            else
            {
                this.PelrinixInquiryTable.TreeViewVisible = true;
            }

            // Eigyo_Opt [得意先毎表示]時の明細表における得意先情報カラムの配置が異常な件
            bool isTokuisaki = ReportController.CurrentCondition.Key3 == KomokuID.ItemCode1;
            TormetoColumn colHead = PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"];
            this.SortCells( colHead, isTokuisaki );
            TormetoColumn colBody = PelrinixInquiryTable.ViewMain.BodyColumns["ColKotei"];
            this.SortCells( colBody, isTokuisaki );
        }

        /// <summary>
        /// モジュール毎にユーザが指定したColWidthsを格納する
        /// </summary>
        protected override void PutColWidths()
        {
            // The reverse of SetColWidths: current widths are written back into KomokuColumnList.
            // Whole-column items are updated only when their stored width is nonzero, so a zero
            // entry stays zero and is skipped again on load.
            foreach ( KomokuItem item in ReportController.KomokuColumnList )
            {
                if ( PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null )
                {
                    if ( item.ColumnWidth != 0.0f )
                    {
                        item.ColumnWidth =
                            PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth;
                    }
                }
                else if ( item.Name == "Mitsumoribi" )
                {
                    item.ColumnWidth =
                            PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["MitbiCell"].TextWidth;
                }
                else if ( item.Name == "MitsumoriNo" )
                {
                    item.ColumnWidth =
                            PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["MitNoCell"].TextWidth;
                }
                else if ( item.Name == "TokuisakiMei1" )
                {
                    item.ColumnWidth =
                            PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["MeishoCell"].TextWidth;
                }
                else if ( item.Name == "TreeView" )
                {
                    // The splitter distance is an int and is stored in the float width field,
                    // which SetColWidths casts back.
                    item.ColumnWidth = this.PelrinixInquiryTable.SplitterDistance;
                }
            }
        }

        /// <summary>
        /// カラムのセルを並び換える
        /// </summary>
        /// <param name="col">カラム</param>
        /// <param name="isTokuisaki">true/得意先毎表示、false/その他</param>
        private void SortCells( TormetoColumn col, bool isTokuisaki )
        {
            // Places the three cells end to end from x 0 in one of two orders, then rebuilds the
            // cell list in that order. The order decides which cell is last, the one the
            // cell-resize handler widens.
            List<TormetoCell> list = new List<TormetoCell>();
            // 有効セルを有効化するための設定
            if (isTokuisaki)
            {
                // Per-customer order puts the name first. For example, with name 29, date 10 and
                // number 8, the offsets are 0, 29 and 39; the other order gives date 0, number 10
                // and name 18.
                col.Cells["MeishoCell"].TextLocation = new PointF( 0, 0 );
                col.Cells["MitbiCell"].TextLocation
                    = new PointF( col.Cells["MeishoCell"].TextWidth, 0 );
                col.Cells["MitNoCell"].TextLocation
                    = new PointF( col.Cells["MeishoCell"].TextWidth + col.Cells["MitbiCell"].TextWidth, 0 );
                // The head column is built without Key2MeiCell_KOTEI, so only the body keeps it,
                // ahead of the three cells.
                if ( col.Cells["Key2MeiCell_KOTEI"] != null )
                {
                    list.Add( col.Cells["Key2MeiCell_KOTEI"] );
                }
                list.Add( col.Cells["MeishoCell"] );
                list.Add( col.Cells["MitbiCell"] );
                list.Add( col.Cells["MitNoCell"] );
            }
            else
            {
                col.Cells["MitbiCell"].TextLocation = new PointF( 0, 0 );
                col.Cells["MitNoCell"].TextLocation
                    = new PointF( col.Cells["MitbiCell"].TextWidth, 0 );
                col.Cells["MeishoCell"].TextLocation
                    = new PointF( col.Cells["MitbiCell"].TextWidth + col.Cells["MitNoCell"].TextWidth, 0 );
                if ( col.Cells["Key2MeiCell_KOTEI"] != null )
                {
                    list.Add( col.Cells["Key2MeiCell_KOTEI"] );
                }
                list.Add( col.Cells["MitbiCell"] );
                list.Add( col.Cells["MitNoCell"] );
                list.Add( col.Cells["MeishoCell"] );
            }
            // The cells are cleared and added again because only the order of the collection
            // changes the order; the TextLocation values set above handle placement.
            col.Cells.Clear();
            list.ForEach( cell => col.Cells.Add( cell ) );
        }

        /// <summary>
        /// フッタセルにタイトルの名称を設定する
        /// </summary>
        private void SetFootTitle()
        {
            if ( ReportController.CurrentCondition.Key1 == KomokuID.ALL )
            {
                PelrinixInquiryTable.ViewMain.FootTextHeight = 1f;
                PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].Cells["KoteiColumn1"].CellStyle.FixText = "期 間  合 計";
            }
            else
            {
                PelrinixInquiryTable.ViewMain.FootTextHeight = 2f;
                PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].Cells["KoteiColumn2"].CellStyle.FixText = "期 間  合 計";
                PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].Cells["KoteiColumn1"].CellStyle.FixText
                    = KomokuEdit.EditBunruiId( ReportController.CurrentCondition.Key1, ReportController.SysInfo, true ) + "計";
            }
        }

        /// <summary>
        /// 合計行に値をセットする
        /// </summary>
        private void SetTotalRow()
        {
            // Grand totals are read from the last entity of ReportResult, which must not be empty;
            // ViewCompleted returns before reaching this when the count is 0.
            string mitsumoriKingakuGokei = ClTool.GetDisplayString( ViewDocument.ReportResult.Last().MitsumoriKingaku );
            string zeikomiKingakuGokei = ClTool.GetDisplayString( ViewDocument.ReportResult.Last().ZeikomiKingaku );
            // 全て
            if ( this.ReportController.CurrentCondition.Key1 == KomokuID.ALL )
            {
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue( "KingakuCell1", mitsumoriKingakuGokei );
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue( "ZeikomiGokeiCell1", zeikomiKingakuGokei );
            }
            // 全て出ない場合
            else
            {
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue( "KingakuCell2", mitsumoriKingakuGokei );
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue( "ZeikomiGokeiCell2", zeikomiKingakuGokei );
                // Finds the Key1Kei subtotal whose Key1Code equals the selected node's Tag. This
                // needs a selected node and a matching row.
                BEH2400 be = this.ViewDocument.ReportResult.Find(
                    be2 => be2.DataKubun == BEH2400.DataKubunType.Key1Kei
                        && be2.Key1Code == (string)TreeViewSelectedNode.Tag );
                string mitsumoriKingaku = ClTool.GetDisplayString( be.MitsumoriKingaku );
                string zeikomiKingaku = ClTool.GetDisplayString( be.ZeikomiKingaku );
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue( "KingakuCell1", mitsumoriKingaku );
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue( "ZeikomiGokeiCell1", zeikomiKingaku );
            }
            return;
        }

        /// <summary>
        /// Each selection clears the grid and reloads it. For a specific Key1, DisplayEntity is
        /// filtered by the node's code from its Tag, and the row count is set to the full count
        /// before UpdateViewHelper redraws.
        /// </summary>
        protected override void MainForm_TreeViewAfterSelect( object sender, EventArgs args )
        {
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
            TreeViewSelectedNode = PelrinixInquiryTable.TreeView.SelectedNode;
            if ( ReportController.CurrentCondition.Key1 == KomokuID.ALL )
            {
                ReportController.FindDisplayEntity( "" );
            }
            else
            {
                ViewDocument.DisplayEntity = ReportController.FindDisplayEntity(
                    (string)TreeViewSelectedNode.Tag );
                this.PelrinixInquiryTable.ViewMain.DataRowCount = ViewDocument.DisplayEntity.Count();
            }
            UpdateViewHelper();
        }

        /// <summary>
        /// ＤｅｍａｎｄＣｅｌｌＤａｔａイベント
        /// </summary>
        /// <param name="sender">イベント発生者</param>
        /// <param name="args">引数</param>
        protected override void ViewMain_DemandCellData( object sender, DemandCellEventArgs args )
        {
            // Called for each visible cell, with args.RowIndex indexing DisplayEntity. On row 0
            // bePre stays a new, empty BEH2400, so comparisons with the previous row see default
            // values there. Cases that assign nothing leave args.NewValue unchanged.
            BEH2400 be = new BEH2400();
            BEH2400 bePre = new BEH2400();
            TormetoRowCell rowCell = new TormetoRowCell( args.Name );
            be = ViewDocument.DisplayEntity[args.RowIndex];
            if ( 0 < args.RowIndex )
            {
                bePre = ViewDocument.DisplayEntity[args.RowIndex - 1];
            }

            switch ( args.Name )
            {
                // Only Kei rows get text here: a ■ prefix followed by the Key2 code and name.
                // BumonGroup uses its own formatter with BumonKeta.
                case "Key2MeiCell_KOTEI": //<コード>＋<名称>
                    {
                        if ( be.DataKubun == BEH2400.DataKubunType.Kei )
                        {
                            if ( this.ReportController.CurrentCondition.Key2 == KomokuID.BumonGroup )
                            {
                                args.NewValue
                                        = "■" + KomokuEdit.EditFormBumonGroupCode( ReportController.SysInfo.BumonKeta, be.Key2Code, be.Key2Mei1 );
                            }
                            else
                            {
                                args.NewValue
                                        = "■" + KomokuEdit.EditCode( this.ReportController.CurrentCondition.Key2, ReportController.SysInfo, be.Key2Code, be.Key2Mei1 );
                            }
                            break;
                        }
                    }
                    break;
                // Kei rows have no border and no date. Other rows get a full border; when Key3 is
                // ItemCode and the previous row is Mitsumori with the same date, the date is
                // blanked so it prints once per run. A date of 0 is also blank.
                case "MitbiCell":
                    {
                        args.RowCell = rowCell;
                        if ( be.DataKubun == BEH2400.DataKubunType.Kei )
                        {
                            args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                            break;
                        }
                        args.RowCell.CellStyle.BorderSide = CellBorderSide.All;
                        if ( this.ReportController.CurrentCondition.Key3 == KomokuID.ItemCode
                            && bePre.DataKubun == BEH2400.DataKubunType.Mitsumori
                            && bePre.Mitsumoribi == be.Mitsumoribi )
                        {
                            args.NewValue = "";
                        }
                        else
                        {
                            if ( be.Mitsumoribi != 0 )
                            {
                                args.NewValue = KomokuEdit.EditDate(
                                            ReportController.SysInfo.Nengo, 1, be.Mitsumoribi );
                            }
                            else
                            {
                                args.NewValue = "";
                            }
                        }
                        break;
                    }
                case "MitNoCell":
                    {
                        // Same border rule as the date cell; only Mitsumori rows show a number.
                        args.RowCell = rowCell;
                        if ( be.DataKubun == BEH2400.DataKubunType.Kei )
                        {
                            args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                            break;
                        }
                        args.RowCell.CellStyle.BorderSide = CellBorderSide.All;
                        if ( be.DataKubun == BEH2400.DataKubunType.Mitsumori )
                        {
                            args.NewValue = be.MitsumoriNo;
                        }
                        break;
                    }
                case "MeishoCell":
                    {
                        switch ( be.DataKubun )
                        {
                            case BEH2400.DataKubunType.Mitsumori:
                                {
                                    // When Key3 is ItemCode1 and the previous Mitsumori row has
                                    // the same customer code, the name is blanked. The exception
                                    // is a code of TokuisakiKeta zeros: for example, with Keta 6
                                    // and code "000000", the two names are shown after 8 spaces.
                                    if ( this.ReportController.CurrentCondition.Key3 == KomokuID.ItemCode1
                                        && bePre.DataKubun == BEH2400.DataKubunType.Mitsumori
                                        && bePre.TokuisakiCode == be.TokuisakiCode )
                                    {
                                        // Eigyo_Opt [得意先毎表示]時の明細表における得意先情報カラムの配置が異常な件
                                        if ( be.TokuisakiCode == new string( '0', ReportController.SysInfo.TokuisakiKeta ) )
                                        {
                                            args.NewValue
                                                    = new string( ' ', ReportController.SysInfo.TokuisakiKeta + 2 ) + be.TokuisakiMei1 + " " + be.TokuisakiMei2;
                                        }
                                        else
                                        {
                                            args.NewValue = "";
                                        }
                                    }
                                    else
                                    {
                                        // Otherwise the code and both customer names are formatted
                                        // together through EditCode.
                                        args.NewValue
                                            = KomokuEdit.EditCode( KomokuID.Tokuisaki, this.ReportController.SysInfo, be.TokuisakiCode, be.TokuisakiMei1, be.TokuisakiMei2 );
                                    }
                                    break;
                                }
                            // Key2Kei and GokeiKei rows show a centered label in 【】, made from the
                            // Key2 or Key3 item name followed by 計.
                            case BEH2400.DataKubunType.Key2Kei: //計
                                {
                                    args.RowCell = rowCell;
                                    args.RowCell.CellStyle.Alignment = StringAlignment.Center;
                                    args.NewValue = "【" + KomokuEdit.EditBunruiId( this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, true ) + "計】";
                                    break;
                                }
                            case BEH2400.DataKubunType.GokeiKei: //合計
                                {
                                    args.RowCell = rowCell;
                                    args.RowCell.CellStyle.Alignment = StringAlignment.Center;
                                    args.NewValue = "【" + KomokuEdit.EditBunruiId( this.ReportController.CurrentCondition.Key3, this.ReportController.SysInfo, true ) + "計】";
                                    break;
                                }
                            // Kei rows only lose the border here; their text is drawn by the
                            // spanning Key2MeiCell_KOTEI.
                            case BEH2400.DataKubunType.Kei:
                                {
                                    args.RowCell = rowCell;
                                    args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                                    break;
                                }
                            default:
                                break;
                        }
                        break;
                    }
                case "keteibiCell":
                    {
                        // Nashi and any other value leave the cell empty. Maru and Batsu show the
                        // formatted Keteibi followed by ○ or ×.
                        switch ( be.KeteiMark )
                        {
                            case PledgeType.Nashi:
                                {
                                    break;
                                }
                            case PledgeType.Maru:
                                {
                                    args.NewValue
                                            = KomokuEdit.EditDate( this.ReportController.SysInfo.Nengo,
                                            1, be.Keteibi )
                                            + "○";
                                    break;
                                }
                            case PledgeType.Batsu:
                                {
                                    args.NewValue
                                            = KomokuEdit.EditDate( this.ReportController.SysInfo.Nengo,
                                            1, be.Keteibi )
                                            + "×";
                                    break;
                                }
                        }
                        break;
                    }
                case "KingakuCell":
                    {
                        // Kei rows show no amounts; every other row type shows the display string
                        // of its amount.
                        if ( be.DataKubun != BEH2400.DataKubunType.Kei )
                        {
                            args.NewValue = ClTool.GetDisplayString( be.MitsumoriKingaku );
                        }
                        break;
                    }
                case "ZeikomiGokeiCell":
                    {
                        if ( be.DataKubun != BEH2400.DataKubunType.Kei )
                        {
                            args.NewValue = ClTool.GetDisplayString( be.ZeikomiKingaku );
                        }
                        break;
                    }
                case "YokenCell":
                    {
                        // The requirement text is shown on every row type without formatting.
                        args.NewValue = be.MitsumoriYoken;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// 入力条件を画面表示する
        /// </summary>
        public override void ShowCondition()
        {
            // InitializeFormItemValues runs first; it also sets the foot caption. SetColWidths
            // then applies widths, cell order and tree visibility.
            TitleString = ReportController.CurrentCondition.Title;
            /// 画面に条件をセットする
            InitializeFormItemValues();

            /// レポート表のカラムサイズを設定する 
            SetColWidths();
        }

        /// <summary>
        /// 一致件数エラー(ビジネスエラー)発生時
        /// </summary>
        protected override void DisplayConstraintError(Object obj)
        {
            // The base handler always runs. The business error is shown only when obj is a BEH2400
            // list result; other types stop here.
            base.DisplayConstraintError( obj );

            BusinessEntityResult<List<BEH2400>> result = obj as BusinessEntityResult<List<BEH2400>>;
            if ( result == null )
            {
                return;
            }

            ShowBusinessError( result );
        }

        /// <summary>
        /// データ取得結果の取得
        /// </summary>
        protected override void ViewCompleted( bool cancel, IViewDocument viewDocument )
        {
            //他のセッションからのViewComplete対応　
            //マスク：いわゆる「ダサい対応」だが、
            //汎用見積書と違い、他に無いので、大丈夫かと。
            if ( object.ReferenceEquals( viewDocument, this.ViewDocument ) == false )
            {
                return;
            }

            ProgressBarVisible = false;
            // On cancel, the status shows a cancelling message and the method returns; otherwise
            // the status text is cleared.
            StatusMessage.Text = cancel ? "キャンセル中..." : "";

            if ( cancel )
            {
                return;
            }

            //ビジネスエラー
            if ( ViewDocument.ReportResult.Count == 0 )
            {
                RecordCount.Text = string.Empty;
                TormetoMessageBox.ShowInformation( this, "対象データがありません。", this.ReportController.Caption );
                RangeDate.Focus();
                return;
            }

            /// レポート表の画面更新
            UpdateViewHelper();
        }

        /// <summary>
        /// 得意先表の更新関数
        /// </summary>
        private void UpdateViewHelper()
        {
            // Shared by ViewCompleted and tree selection. With rows, it reorders the ColKotei
            // cells, enables tabbing into the grid, scrolls to the top, redraws, then fills totals
            // and the count. With none, it shows a message and focuses the date range.
            if ( ViewDocument.DisplayEntity.Count > 0 )
            {
                bool isTokuisaki = this.ReportController.CurrentCondition.Key3 == KomokuID.ItemCode1;
                TormetoColumn colHead = PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"];
                this.SortCells( colHead, isTokuisaki );
                TormetoColumn colBody = PelrinixInquiryTable.ViewMain.BodyColumns["ColKotei"];
                this.SortCells( colBody, isTokuisaki );

                this.PelrinixInquiryTable.ViewMain.TabStop = true;
                this.PelrinixInquiryTable.ViewMain.ScrollVertical( false, ScrollChangeType.Home );
                this.PelrinixInquiryTable.ViewMain.UpdateView();
                SetTotalRow();
                UpdateKensu( ViewDocument.DisplayEntity ); // [2011/12/07] データの件数を表示する
            }
            else
            {
                TormetoMessageBox.ShowInformation( this, "対象データがありません。", this.ReportController.Caption );
                RangeDate.Focus();
            }
        }

        /// <summary>
        /// 件数表示
        /// </summary>
        /// <param name="displayEntity">表示対象データ</param>
        private void UpdateKensu( List<BEH2400> displayEntity )
        {
            if ( displayEntity != null )
            {
                // Counts only Mitsumori rows, so subtotal rows are excluded. For example, 3
                // Mitsumori rows and 2 Kei rows show 3件.
                RecordCount.Text = string.Format( "{0}件", displayEntity.Count( entity => entity.DataKubun == BEH2400.DataKubunType.Mitsumori ) );
                StatusBar.Update();
            }
        }

        /// <summary>
        /// レコード件数の更新
        /// </summary>
        protected override void UpdateRowCount()
        {
            /// 全件抽出状況　件数表示を更新
            RecordCount.Text = string.Format( "{0}件",
                                    this.ViewDocument.AddedRecordCount );  // [2011/09/10] 再見積間の項目になった対応


            StatusBar.Update();

            ///ツリーノードを作成する
            CreateTreeViewNodes();
        }

        /// <summary>
        /// 行データをコピーする
        /// </summary>
        /// <param name="rowIndex">行位置</param>
        /// <param name="targetCellNames">対象とするセル名の一覧（数値／名称など行コピーにて値があるもの）</param>
        /// <returns>コピーデータ</returns>
        protected override List<string> GetRowCopyData( int rowIndex, List<string> targetCellNames )
        {
            // The base gives one string per target cell. Blank strings are kept, and only
            // non-blank ones are rewritten from the entity at rowIndex in DisplayEntity.
            List<string> strDatas = base.GetRowCopyData( rowIndex, targetCellNames );

            BEH2400 be = new BEH2400();
            be = ViewDocument.DisplayEntity[rowIndex];
            int idx = 0;
            for ( ; idx < targetCellNames.Count; idx++ )
            {
                string cellName = targetCellNames[idx];
                if ( String.IsNullOrEmpty( strDatas[idx].Trim() ) )
                {
                    continue;
                }

                switch ( cellName )
                {
                    // On Kei rows, continue moves to the next target cell and keeps the base text.
                    // Other rows get Mitsumoribi formatted with the pattern yyyy/MM/dd.
                    case "MitbiCell":
                        {
                            if ( be.DataKubun == BEH2400.DataKubunType.Kei )
                            {
                                continue;
                            }
                            else
                            {
                                strDatas[idx] = be.Mitsumoribi.ToString( "yyyy/MM/dd" );
                            }
                            break;
                        }
                    case "keteibiCell":
                        {
                            // Same mark rule as the displayed cell: ○ for Maru and × for Batsu,
                            // with nothing appended for Nashi.
                            strDatas[idx] = be.Keteibi.ToString( "yyyy/MM/dd" );

                            switch ( be.KeteiMark )
                            {
                                case PledgeType.Nashi:
                                    {
                                        break;
                                    }
                                case PledgeType.Maru:
                                    {
                                        strDatas[idx] += "○";
                                        break;
                                    }
                                case PledgeType.Batsu:
                                    {
                                        strDatas[idx] += "×";
                                        break;
                                    }
                            }
                            break;
                        }
                    case "KingakuCell":
                        {
                            // Amounts are copied through GetCopyValueString, not the display
                            // formatter used on screen.
                            strDatas[idx] = ClTool.GetCopyValueString( be.MitsumoriKingaku );
                            break;
                        }
                    case "ZeikomiGokeiCell":
                        {
                            strDatas[idx] = ClTool.GetCopyValueString( be.ZeikomiKingaku );
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }

            return strDatas;
        }
        #endregion

        #region C#デザイナ移行
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースすべてをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose( bool disposing )
        {
            // Disposes the container that also holds the ReportController created in the
            // constructor.
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion C#デザイナ移行


        /// <summary>
        /// Designer-created controls: a flow panel holding the date range and the quote-number
        /// range.
        /// </summary>
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TormetoRangeDate RangeDate;
        private Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox RangeNumberBoxMitNo;

        /// <summary>
        /// Designer layout: RangeDate ends its flow line, so the number box sits below it. The
        /// number box starts at "1" to "99999999"; InitializeControls later replaces its length and
        /// limit based on the digit setting.
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.RangeNumberBoxMitNo = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox();
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Margin = new System.Windows.Forms.Padding(7, 28, 7, 6);
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(771, 205);
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.tormetoPanel1.Padding = new System.Windows.Forms.Padding(21, 19, 21, 19);
            this.tormetoPanel1.Size = new System.Drawing.Size(803, 314);
            // 
            // panel2
            // 
            this.panel2.Controls.Add( this.tormetoFlowLayoutPanel2 );
            this.panel2.Margin = new System.Windows.Forms.Padding( 0, 24, 0, 0 );
            this.panel2.Size = new System.Drawing.Size( 772, 58 );
            this.panel2.Controls.SetChildIndex( this.ButtonCalc, 0 );
            this.panel2.Controls.SetChildIndex( this.tormetoFlowLayoutPanel2, 0 );
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new System.Drawing.Point( 660, 1 );
            this.ButtonCalc.Size = new System.Drawing.Size( 112, 25 );
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Margin = new System.Windows.Forms.Padding(0, 35, 0, 0);
            this.panelInquiryTable.Size = new System.Drawing.Size(771, 205);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 380);
            this.FunctionBar.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.FunctionBar.Size = new System.Drawing.Size(803, 30);
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel2.Controls.Add( this.RangeDate );
            this.tormetoFlowLayoutPanel2.Controls.Add( this.RangeNumberBoxMitNo );
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point( 0, 1 );
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size( 468, 53 );
            this.tormetoFlowLayoutPanel2.TabIndex = 0;
            // 
            // RangeDate
            // 
            this.RangeDate.AllowEmpty = true;
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak( this.RangeDate, true );
            this.RangeDate.Holidays = null;
            this.RangeDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDate.Location = new System.Drawing.Point( 0, 0 );
            this.RangeDate.MaxLabelLength = 11;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "年月日(&A)";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size( 468, 23 );
            this.RangeDate.TabIndex = 0;
            // 
            // RangeNumberBoxMitNo
            // 
            this.RangeNumberBoxMitNo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeNumberBoxMitNo.LabelText = "見積No(&B)";
            this.RangeNumberBoxMitNo.Location = new System.Drawing.Point( 0, 30 );
            this.RangeNumberBoxMitNo.Margin = new System.Windows.Forms.Padding( 0, 8, 0, 0 );
            this.RangeNumberBoxMitNo.MaxLabelLength = 11;
            this.RangeNumberBoxMitNo.MaxLimit = new decimal( new int[] {
            99999999,
            0,
            0,
            0} );
            this.RangeNumberBoxMitNo.MaxTextLength = 9;
            this.RangeNumberBoxMitNo.Name = "RangeNumberBoxMitNo";
            this.RangeNumberBoxMitNo.ShowCalculator = false;
            this.RangeNumberBoxMitNo.Size = new System.Drawing.Size( 272, 23 );
            this.RangeNumberBoxMitNo.StatusMsg = null;
            this.RangeNumberBoxMitNo.TabIndex = 1;
            this.RangeNumberBoxMitNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.RangeNumberBoxMitNo.TextFrom = "1";
            this.RangeNumberBoxMitNo.TextTo = "99999999";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 8F, 15F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 803, 436 );
            this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.MinimumSize = new System.Drawing.Size(811, 469);
            this.Name = "MainForm";
            this.ProgressBarVisible = true;
            this.ReferVisible = true;
            this.Text = "見積一覧表";
            this.TitleString = "得意先別・見積一覧表";
            this.Controls.SetChildIndex( this.FunctionBar, 0 );
            this.Controls.SetChildIndex( this.tormetoPanel1, 0 );
            this.tormetoPanel1.ResumeLayout( false );
            this.panel2.ResumeLayout( false );
            this.panelInquiryTable.ResumeLayout( false );
            this.tormetoFlowLayoutPanel2.ResumeLayout( false );
            this.ResumeLayout( false );
            this.PerformLayout();
        }
    }
}
