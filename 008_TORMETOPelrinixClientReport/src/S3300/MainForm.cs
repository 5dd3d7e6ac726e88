/*
 * Runs an order-summary inquiry screen. The screen has a grid of quantity, amount, tax, received,
 * outstanding and balance columns, six configurable analysis columns, and a footer with a subtotal
 * line and a period-total line. InitializeView builds matching head, body and foot column sets
 * once. After that, the grid pulls each cell through ViewMain_DemandCellData from m_DisplayEntity,
 * which UpdateViewData refills from the view document's ReportResult. When the condition has a
 * first key (Key1), UpdateRowCount builds one tree node per subtotal group, and each node
 * selection reruns UpdateViewData for that group; with no first key, ViewCompleted shows every row
 * at once. Flags in CurrentCondition decide tax-inclusive or tax-exclusive amounts, code display
 * and which columns are hidden with zero width, and OnOutputSettings compares a cloned condition
 * to decide between a redraw and a rebuild.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Tools;
using System.ComponentModel;

namespace TORMETO.Pelrinix.Client.Report.S3300
{
    /// <summary>
    /// Report view form whose grid rows come only from m_DisplayEntity. Cell text is produced on
    /// demand from the current condition, so changing a display flag needs only a redraw, while
    /// changing what rows exist needs UpdateViewData.
    /// </summary>
    public class MainForm : PelrinixReportViewFormBase  
    {
        /// <summary>
        /// Rows currently behind the grid. ViewMain_DemandCellData and GetRowCopyData index it by
        /// grid row, so it must be refilled before DataRowCount changes. UpdateViewData rebuilds it
        /// from ReportResult and never lets a C40Total entry in.
        /// </summary>
        private List<BES3300> m_DisplayEntity;

        /// <summary>
        /// Container handed to the ReportController in the constructor and disposed in Dispose.
        /// </summary>
        private IContainer components;

        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        /// <summary>
        /// Order-date range whose two ends are copied to and from CalcDateFrom and CalcDateTo of
        /// the current condition.
        /// </summary>
        private TormetoRangeDate RangeDateHachubi;
        /// <summary>
        /// Delivery-date range whose two ends are copied to and from NokiDateFrom and NokiDateTo of
        /// the current condition.
        /// </summary>
        private TormetoRangeDate RangeDateNouki;
        /// <summary>
        /// Label that SetKomiFlgText switches between the tax-inclusive and tax-exclusive captions.
        /// </summary>
        private TormetoLabel tormetoLabelKingaku;
        

        /// <summary>
        /// Narrows the base document to this screen's ViewDocument type; the cast throws if the
        /// base holds another type. ViewCompleted compares incoming documents against this instance
        /// to ignore results that are no longer current.
        /// </summary>
        internal ViewDocument ViewDocument { get { return (ViewDocument)base.ViewDocument; } }
        /// <summary>
        /// Hides the base property with the screen-specific controller type. Reads and writes both
        /// go through base.ReportController, so the two views always refer to one object.
        /// </summary>
        internal new ReportController ReportController
        {
            get { return (ReportController)base.ReportController; }
            set { base.ReportController = value; }
        }
        
        /// <summary>
        /// Wires the controls, creates the controller and hooks the date ranges; the order of these
        /// steps matters because the controller needs the container.
        /// </summary>
        public MainForm()
        {
            // Created first so the list is never null when later members index or clear it.
            this.m_DisplayEntity = new List<BES3300>();
            this.InitializeComponent();
            // InitializeComponent as written here never assigns components, so this creates the
            // container before it is passed to the ReportController below.
            if (this.components == null)
            {
                this.components = new System.ComponentModel.Container();
            }
            // The controller receives the container at construction; every later member reads
            // CurrentCondition and SysInfo through this controller.
            this.ReportController = new ReportController(this, components);
            // All four range ends share one handler, so editing either end of either date range
            // raises ReCalcValue_Changed.
            this.RangeDateHachubi.DateChangedFrom += new EventHandler(this.ReCalcValue_Changed);
            this.RangeDateHachubi.DateChangedTo += new EventHandler(this.ReCalcValue_Changed);
            this.RangeDateNouki.DateChangedFrom += new EventHandler(this.ReCalcValue_Changed);
            this.RangeDateNouki.DateChangedTo += new EventHandler(this.ReCalcValue_Changed);

        }

        #region  画面表示仕様処理

        /// <summary>
        /// 検索画面表示前の初期化処理
        /// グリッドの列項目などを、基本的に商品の集計金額単位として作成している
        /// 商品別・部門別は共通なので、キーエリアをGROUP BYする項目に置き換える
        /// </summary>
        protected override void InitializeView()
        {
            // Base setup runs first. Three parallel column sets follow: head, body and foot. They
            // use the same column names in the same order, so SetColWidths and PutColWidths can
            // address one column in all three sets by name.
            base.InitializeView();

            // 
            // KeyColumn
            //
            TormetoColumn keyColumn = new TormetoColumn("Colkey3");
            // The key column must be the first head column, because SetKeyHeadName writes through
            // HeadColumns[0].Cells[0]. The fixed caption here is only a starting value until that
            // call replaces it.
            TormetoCell cellFix = CreateCellFixText("Key3", "名称");
            keyColumn.Cells.Add(cellFix);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(keyColumn);
            // The key header takes the SysInfo name of Key3, because Key3 decides what the body
            // key cell shows on detail rows.
            this.SetKeyHeadName(this.ReportController.CurrentCondition.Key3);

            // ColHachusu
            TormetoColumn HachusuColumn = new TormetoColumn("ColHachusu");
            // Head cell names such as Hachusu match the body cell names created further down; only
            // the fixed header text differs between the two sets.
            cellFix = CreateCellFixText("Hachusu", "発注数");
            HachusuColumn.Cells.Add(cellFix);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(HachusuColumn);

            // ColHachuKingaku
            TormetoColumn HachuKingakuColumn = new TormetoColumn("ColHachuKingaku");
            cellFix = CreateCellFixText("HachuKingaku", "発注金額");
            HachuKingakuColumn.Cells.Add(cellFix);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(HachuKingakuColumn);
            
            // ColSyohizei
            TormetoColumn zeiColumn = new TormetoColumn("ColSyohizei");
            cellFix = CreateCellFixText("Zei", "消費税");
            zeiColumn.Cells.Add(cellFix);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(zeiColumn);

            // ColNyukasu
            TormetoColumn NyukasuColumn = new TormetoColumn("ColNyukasu");
            cellFix = CreateCellFixText("Nyukasu", "入荷数");
            NyukasuColumn.Cells.Add(cellFix);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(NyukasuColumn);

            // ColHachuZansu
            TormetoColumn HachuZansuColumn = new TormetoColumn("ColHachuZansu");
            cellFix = CreateCellFixText("HachuZansu", "発注残数");
            HachuZansuColumn.Cells.Add(cellFix);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(HachuZansuColumn);


            // ColHachuZandaka
            TormetoColumn HachuZandakaColumn = new TormetoColumn("ColHachuZandaka");
            cellFix = CreateCellFixText("HachuZandaka", "発注残高");
            HachuZandakaColumn.Cells.Add(cellFix);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(HachuZandakaColumn);

            // ColSyohinKomoku1
            TormetoColumn SyohinKomoku1Column = new TormetoColumn("ColSyohinKomoku1");
            // The six analysis columns take their header text from SysInfo at build time, so their
            // captions do not follow a later change of those names unless the view is rebuilt.
            cellFix = CreateCellFixText("SKomoku1", this.ReportController.SysInfo.SyohinKomoku1Mei);
            SyohinKomoku1Column.Cells.Add(cellFix);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(SyohinKomoku1Column);

            // ColSyohinKomoku2
            TormetoColumn SyohinKomoku2Column = new TormetoColumn("ColSyohinKomoku2");
            cellFix = CreateCellFixText("SKomoku2", this.ReportController.SysInfo.SyohinKomoku2Mei);
            SyohinKomoku2Column.Cells.Add(cellFix);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(SyohinKomoku2Column);

            // ColSyohinKomoku3
            TormetoColumn SyohinKomoku3Column = new TormetoColumn("ColSyohinKomoku3");
            cellFix = CreateCellFixText("SKomoku3", this.ReportController.SysInfo.SyohinKomoku3Mei);
            SyohinKomoku3Column.Cells.Add(cellFix);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(SyohinKomoku3Column);

            // ColShireKomoku1
            TormetoColumn ShireKomoku1Column = new TormetoColumn("ColShireKomoku1");
            cellFix = CreateCellFixText("RKomoku1", this.ReportController.SysInfo.ShireKomoku1Mei);
            ShireKomoku1Column.Cells.Add(cellFix);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(ShireKomoku1Column);

            // ColShireKomoku2
            TormetoColumn ShireKomoku2Column = new TormetoColumn("ColShireKomoku2");
            cellFix = CreateCellFixText("RKomoku2", this.ReportController.SysInfo.ShireKomoku2Mei);
            ShireKomoku2Column.Cells.Add(cellFix);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(ShireKomoku2Column);

            // ColShireKomoku3
            TormetoColumn ShireKomoku3Column = new TormetoColumn("ColShireKomoku3");
            cellFix = CreateCellFixText("RKomoku3", this.ReportController.SysInfo.ShireKomoku3Mei);
            ShireKomoku3Column.Cells.Add(cellFix);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(ShireKomoku3Column);

            // Applied to the head set only after all of its columns are added; the body and foot
            // sets get the same call once each is complete.
            base.SetUserResize(PelrinixInquiryTable.ViewMain.HeadColumns);


            // 
            // KeyColumn
            //
            keyColumn = new TormetoColumn("Colkey3");
            // Body cell names are what the grid passes back as args.Name to
            // ViewMain_DemandCellData and as targetCellNames to GetRowCopyData. Renaming one here
            // requires changing the matching branch in both places.
            TormetoCell cellText = CreateCellText("Key3");
            keyColumn.Cells.Add(cellText);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(keyColumn);

            // ColHachusu
            HachusuColumn = new TormetoColumn("ColHachusu");
            // Quantity and amount columns use number cells, but the demand handler fills them with
            // strings already formatted by ClTool.GetDisplayString.
            TormetoCell cellNumber = CreateCellNumber("Hachusu");
            HachusuColumn.Cells.Add(cellNumber);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(HachusuColumn);

            // ColHachuKingaku
            HachuKingakuColumn = new TormetoColumn("ColHachuKingaku");
            cellNumber = CreateCellNumber("HachuKingaku");
            HachuKingakuColumn.Cells.Add(cellNumber);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(HachuKingakuColumn);

            // ColSyohizei
            zeiColumn = new TormetoColumn("ColSyohizei");
            cellNumber = CreateCellNumber("Zei");
            zeiColumn.Cells.Add(cellNumber);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(zeiColumn);

            // ColNyukasu
            NyukasuColumn = new TormetoColumn("ColNyukasu");
            cellNumber = CreateCellNumber("Nyukasu");
            NyukasuColumn.Cells.Add(cellNumber);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(NyukasuColumn);

            // ColHachuZansu
            HachuZansuColumn = new TormetoColumn("ColHachuZansu");
            cellNumber = CreateCellNumber("HachuZansu");
            HachuZansuColumn.Cells.Add(cellNumber);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(HachuZansuColumn);

            // ColHachuZandaka
            HachuZandakaColumn = new TormetoColumn("ColHachuZandaka");
            cellNumber = CreateCellNumber("HachuZandaka");
            HachuZandakaColumn.Cells.Add(cellNumber);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(HachuZandakaColumn);


            // ColSyohinKomoku1
            SyohinKomoku1Column = new TormetoColumn("ColSyohinKomoku1");
            // The analysis columns are also number cells, filled with values formatted to the
            // decimal digits SysInfo holds for each column.
            cellNumber = CreateCellNumber("SKomoku1");
            SyohinKomoku1Column.Cells.Add(cellNumber);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(SyohinKomoku1Column);

            // ColSyohinKomoku2
            SyohinKomoku2Column = new TormetoColumn("ColSyohinKomoku2");
            cellNumber = CreateCellNumber("SKomoku2");
            SyohinKomoku2Column.Cells.Add(cellNumber);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(SyohinKomoku2Column);

            // ColSyohinKomoku3
            SyohinKomoku3Column = new TormetoColumn("ColSyohinKomoku3");
            cellNumber = CreateCellNumber("SKomoku3");
            SyohinKomoku3Column.Cells.Add(cellNumber);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(SyohinKomoku3Column);

            // ColShireKomoku1
            ShireKomoku1Column = new TormetoColumn("ColShireKomoku1");
            cellNumber = CreateCellNumber("RKomoku1");
            ShireKomoku1Column.Cells.Add(cellNumber);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(ShireKomoku1Column);

            // ColShireKomoku2
            ShireKomoku2Column = new TormetoColumn("ColShireKomoku2");
            cellNumber = CreateCellNumber("RKomoku2");
            ShireKomoku2Column.Cells.Add(cellNumber);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(ShireKomoku2Column);

            // ColShireKomoku3
            ShireKomoku3Column = new TormetoColumn("ColShireKomoku3");
            cellNumber = CreateCellNumber("RKomoku3");
            ShireKomoku3Column.Cells.Add(cellNumber);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(ShireKomoku3Column);

            // Body columns finished; they are registered for resizing like the head set.
            base.SetUserResize(PelrinixInquiryTable.ViewMain.BodyColumns);


            // 総合計
            // 
            // KeyColumn
            //
            keyColumn = new TormetoColumn("Colkey3");
            // The footer key column uses the report title colours, which sets the total lines
            // apart from the data rows.
            keyColumn.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.ReportTitleBackColor);

            // 総合計 (テキストは動的に変更するので、見出しは空白にする)
            TormetoCell keifixCell1 = CreateCellFixText("KeiRow1Caption", string.Empty);
            keifixCell1.TextHeight = 1;
            keyColumn.Cells.Add(keifixCell1);

            // 期間合計
            TormetoCell keifixCell = CreateCellFixText("期 間  合 計", "期 間  合 計");
            keifixCell.TextLocation = new PointF(0, 1);
            keifixCell.TextHeight = 1;
            keyColumn.Cells.Add(keifixCell);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(keyColumn);

            // ColHachusu
            HachusuColumn = new TormetoColumn("ColHachusu");
            TormetoCell keiNumberCell = CreateCellNumber("KeiRow1Hachusu");
            keiNumberCell.TextHeight = 1;
            HachusuColumn.Cells.Add(keiNumberCell);

            // Second-line cell of the column, offset by TextLocation (0, 1) so it sits under the
            // first.
            keiNumberCell = CreateCellNumber("KeiRow2Hachusu");
            keiNumberCell.TextLocation = new PointF(0, 1);
            keiNumberCell.TextHeight = 1;
            HachusuColumn.Cells.Add(keiNumberCell);

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(HachusuColumn);


            // ColHachuKingaku
            HachuKingakuColumn = new TormetoColumn("ColHachuKingaku");
            keiNumberCell = CreateCellNumber("KeiRow1HachuKingaku");
            keiNumberCell.TextHeight = 1;
            HachuKingakuColumn.Cells.Add(keiNumberCell);

            keiNumberCell = CreateCellNumber("KeiRow2HachuKingaku");
            keiNumberCell.TextLocation = new PointF(0, 1);
            keiNumberCell.TextHeight = 1;
            HachuKingakuColumn.Cells.Add(keiNumberCell);

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(HachuKingakuColumn);
            

            // ColSyohizei
            zeiColumn = new TormetoColumn("ColSyohizei");
            keiNumberCell = CreateCellNumber("KeiRow1Zei");
            keiNumberCell.TextHeight = 1;
            zeiColumn.Cells.Add(keiNumberCell);

            keiNumberCell = CreateCellNumber("KeiRow2Zei");
            keiNumberCell.TextLocation = new PointF(0, 1);
            keiNumberCell.TextHeight = 1;
            zeiColumn.Cells.Add(keiNumberCell);
            
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(zeiColumn);

            // ColNyukasu
            NyukasuColumn = new TormetoColumn("ColNyukasu");
            keiNumberCell = CreateCellNumber("KeiRow1Nyukasu");
            keiNumberCell.TextHeight = 1;
            NyukasuColumn.Cells.Add(keiNumberCell);

            keiNumberCell = CreateCellNumber("KeiRow2Nyukasu");
            keiNumberCell.TextLocation = new PointF(0, 1);
            keiNumberCell.TextHeight = 1;
            NyukasuColumn.Cells.Add(keiNumberCell);

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(NyukasuColumn);


            // ColHachuZansu
            HachuZansuColumn = new TormetoColumn("ColHachuZansu");
            // This line-0 cell is named KeiRow1SHachuZansu, and UpdateFootCellValue writes to that
            // exact spelling; the two places must stay in step if either is renamed.
            keiNumberCell = CreateCellNumber("KeiRow1SHachuZansu");
            keiNumberCell.TextHeight = 1;
            HachuZansuColumn.Cells.Add(keiNumberCell);

            keiNumberCell = CreateCellNumber("KeiRow2HachuZansu");
            keiNumberCell.TextLocation = new PointF(0, 1);
            keiNumberCell.TextHeight = 1;
            HachuZansuColumn.Cells.Add(keiNumberCell);

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(HachuZansuColumn);

            // ColHachuZandaka
            HachuZandakaColumn = new TormetoColumn("ColHachuZandaka");
            keiNumberCell = CreateCellNumber("KeiRow1HachuZandaka");
            keiNumberCell.TextHeight = 1;
            HachuZandakaColumn.Cells.Add(keiNumberCell);

            keiNumberCell = CreateCellNumber("KeiRow2HachuZandaka");
            keiNumberCell.TextLocation = new PointF(0, 1);
            keiNumberCell.TextHeight = 1;
            HachuZandakaColumn.Cells.Add(keiNumberCell);

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(HachuZandakaColumn);


            // ColSyohinKomoku1
            SyohinKomoku1Column = new TormetoColumn("ColSyohinKomoku1");
            // The analysis footer cells follow the same two-line pattern, each line receiving
            // values formatted with SysInfo's digit count for that column.
            keiNumberCell = CreateCellNumber("KeiRow1SKomoku1");
            keiNumberCell.TextHeight = 1;
            SyohinKomoku1Column.Cells.Add(keiNumberCell);

            keiNumberCell = CreateCellNumber("KeiRow2SKomoku1");
            keiNumberCell.TextLocation = new PointF(0, 1);
            keiNumberCell.TextHeight = 1;
            SyohinKomoku1Column.Cells.Add(keiNumberCell);

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(SyohinKomoku1Column);


            // ColSyohinKomoku2
            SyohinKomoku2Column = new TormetoColumn("ColSyohinKomoku2");
            keiNumberCell = CreateCellNumber("KeiRow1SKomoku2");
            keiNumberCell.TextHeight = 1;
            SyohinKomoku2Column.Cells.Add(keiNumberCell);

            keiNumberCell = CreateCellNumber("KeiRow2SKomoku2");
            keiNumberCell.TextLocation = new PointF(0, 1);
            keiNumberCell.TextHeight = 1;
            SyohinKomoku2Column.Cells.Add(keiNumberCell);

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(SyohinKomoku2Column);

            // ColSyohinKomoku3
            SyohinKomoku3Column = new TormetoColumn("ColSyohinKomoku3");
            keiNumberCell = CreateCellNumber("KeiRow1SKomoku3");
            keiNumberCell.TextHeight = 1;
            SyohinKomoku3Column.Cells.Add(keiNumberCell);

            keiNumberCell = CreateCellNumber("KeiRow2SKomoku3");
            keiNumberCell.TextLocation = new PointF(0, 1);
            keiNumberCell.TextHeight = 1;
            SyohinKomoku3Column.Cells.Add(keiNumberCell);

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(SyohinKomoku3Column);


            // ColShireKomoku1
            ShireKomoku1Column = new TormetoColumn("ColShireKomoku1");
            keiNumberCell = CreateCellNumber("KeiRow1RKomoku1");
            keiNumberCell.TextHeight = 1;
            ShireKomoku1Column.Cells.Add(keiNumberCell);

            keiNumberCell = CreateCellNumber("KeiRow2RKomoku1");
            keiNumberCell.TextLocation = new PointF(0, 1);
            keiNumberCell.TextHeight = 1;
            ShireKomoku1Column.Cells.Add(keiNumberCell);

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(ShireKomoku1Column);


            // ColShireKomoku2
            ShireKomoku2Column = new TormetoColumn("ColShireKomoku2");
            keiNumberCell = CreateCellNumber("KeiRow1RKomoku2");
            keiNumberCell.TextHeight = 1;
            ShireKomoku2Column.Cells.Add(keiNumberCell);

            keiNumberCell = CreateCellNumber("KeiRow2RKomoku2");
            keiNumberCell.TextLocation = new PointF(0, 1);
            keiNumberCell.TextHeight = 1;
            ShireKomoku2Column.Cells.Add(keiNumberCell);

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(ShireKomoku2Column);


            // ColShireKomoku3
            ShireKomoku3Column = new TormetoColumn("ColShireKomoku3");
            keiNumberCell = CreateCellNumber("KeiRow1RKomoku3");
            keiNumberCell.TextHeight = 1;
            ShireKomoku3Column.Cells.Add(keiNumberCell);

            keiNumberCell = CreateCellNumber("KeiRow2RKomoku3");
            keiNumberCell.TextLocation = new PointF(0, 1);
            keiNumberCell.TextHeight = 1;
            ShireKomoku3Column.Cells.Add(keiNumberCell);

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(ShireKomoku3Column);

            // Footer set complete; the three sets now hold the same column names in the same
            // order.
            base.SetUserResize(PelrinixInquiryTable.ViewMain.FootColumns);
        }

        /// <summary>
        /// 税込ならば（税込）、それ以外は（税抜）を表示する
        /// </summary>
        private void SetKomiFlgText()
        {
            // Only InKomiFlg.Komi selects the tax-inclusive caption; any other value shows
            // tax-exclusive. This matches how UpdateFootCellValue and the demand handler choose
            // between Zeikomi and Zeinuki fields.
            if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.Komi)
            {
                this.tormetoLabelKingaku.Text = "【金額：税込】";
            }
            else
            {
                this.tormetoLabelKingaku.Text = "【金額：税抜】";
            }
        }

        /// <summary>
        /// フッター合計行の値を設定する
        /// 総合計のみのとき、1行になる
        /// </summary>
        private void SetFooterTitle()
        {
            int rowIndex = 0;

            // キーエリアが指定されている場合は、小計を表示
            if (this.ReportController.CurrentCondition.Key1 != KomokuID.None)
            {
                // 小計を表示
                BES3300 subTotalEntity = this.m_DisplayEntity.Find(delegate (BES3300 entity) { return entity.DataKubun == BES3300.DataKubunType.C30SubTotal; });
                UpdateFootCellValue(subTotalEntity, 0);
                rowIndex++;
            }

            // 総合計
            BES3300 totalEntity = this.ViewDocument.AllResult.Find(delegate (BES3300 entity) { return entity.DataKubun == BES3300.DataKubunType.C40Total; });
            // rowIndex can only be 0 or 1 here, so the total lands on the first line free after
            // any subtotal.
            switch (rowIndex)
            {
                case 0:
                    UpdateFootCellValue(totalEntity, 0);
                    break;
                case 1:
                    UpdateFootCellValue(totalEntity, 1);
                    break;
            }
            rowIndex++;
            // Overwrites the height set in InitializeFormItemValues with the same count derived
            // from Key1, so the footer always shows exactly the lines just filled.
            PelrinixInquiryTable.ViewMain.FootTextHeight = rowIndex;
        }


        #region グリッドのセルをセットする

        /// <summary>
        /// 合計行の値を表示する
        /// </summary>
        /// <param name="target"></param>
        /// <param name="row">表示する行（0=1行目 1=2行目）</param>
        private void UpdateFootCellValue(BES3300 target, int row)
        {
            // A null target, such as a missing subtotal or total entity, leaves the footer cells
            // untouched.
            if (target == null)
            {
                return;
            }
            // Order amount and order balance depend on the tax flag; the tax value SyohizeiTo is
            // the same in both modes.
            decimal hakKingaku;
            decimal hakZandaka;

            // 税込
            if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.Komi)
            {
                hakKingaku = target.HachuKingakuZeikomi;
                hakZandaka = target.HachuZandakaZeikomi;
            }
            else
            {
                hakKingaku = target.HachuKingakuZeinuki;
                hakZandaka = target.HachuZandakaZeinuki;
            }
            // Quantities are formatted with the entity's own MaxSuryoKeta and money with the fixed
            // Digit.Kingaku. The six analysis values use per-column decimal digits from SysInfo,
            // so the same number can show different precision in different columns.
            string hachusu = ClTool.GetDisplayString(target.Hachusu, target.MaxSuryoKeta, NumericEditType.OrderNum, false, false);
           string hakKingakuStr = ClTool.GetDisplayString(hakKingaku, Digit.Kingaku, NumericEditType.NoPlus, false, false);
           string zeiStr = ClTool.GetDisplayString(target.SyohizeiTo, Digit.Kingaku, NumericEditType.NoPlus, false, false);
            string nyukasu = ClTool.GetDisplayString(target.Nyukasu, target.MaxSuryoKeta, NumericEditType.OrderNum, false, false);
            string hachujisuu = ClTool.GetDisplayString(target.HachuZansu, target.MaxSuryoKeta, NumericEditType.OrderNum, false, false);
            string hakZandakaStr = ClTool.GetDisplayString(hakZandaka, Digit.Kingaku, NumericEditType.NoPlus, false, false);

            // All six analysis strings are built regardless of column visibility; SetColWidths
            // hides unwanted columns with zero width rather than leaving them empty.
            string skomoku1 = ClTool.GetDisplayString(target.SyohinKomoku1, this.ReportController.SysInfo.SyohinKomoku1SyosuKeta, NumericEditType.Analysis_HinHy, false, false);
            string skomoku2 = ClTool.GetDisplayString(target.SyohinKomoku2, this.ReportController.SysInfo.SyohinKomoku2SyosuKeta, NumericEditType.Analysis_HinHy, false, false);
            string skomoku3 = ClTool.GetDisplayString(target.SyohinKomoku3, this.ReportController.SysInfo.SyohinKomoku3SyosuKeta, NumericEditType.Analysis_HinHy, false, false);
            string rkomoku1 = ClTool.GetDisplayString(target.ShireKomoku1, this.ReportController.SysInfo.ShireKomoku1SyosuKeta, NumericEditType.Analysis_HinHy, false, false);
            string rkomoku2 = ClTool.GetDisplayString(target.ShireKomoku2, this.ReportController.SysInfo.ShireKomoku2SyosuKeta, NumericEditType.Analysis_HinHy, false, false);
            string rkomoku3 = ClTool.GetDisplayString(target.ShireKomoku3, this.ReportController.SysInfo.ShireKomoku3SyosuKeta, NumericEditType.Analysis_HinHy, false, false);


            // Row 0 writes the KeiRow1* cells and row 1 the KeiRow2* cells; any other row value
            // writes nothing.
            switch (row)
            {
                case 0:
                    // Quantity cells are written only when InjiTypeSyohin is true. When it is
                    // false, SetColWidths gives those three columns zero width, so their stale
                    // text is not visible.
                    if (this.ReportController.CurrentCondition.InjiTypeSyohin)
                    {
                        PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1Hachusu", hachusu);
                        PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1Nyukasu", nyukasu);
                        PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1SHachuZansu", hachujisuu);
                    }
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1HachuKingaku", hakKingakuStr);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1Zei", zeiStr);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1HachuZandaka", hakZandakaStr);

                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1SKomoku1", skomoku1);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1SKomoku2", skomoku2);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1SKomoku3", skomoku3);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1RKomoku1", rkomoku1);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1RKomoku2", rkomoku2);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1RKomoku3", rkomoku3);
                    break;
                case 1:
                    if (this.ReportController.CurrentCondition.InjiTypeSyohin)
                    {
                        PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2Hachusu", hachusu);
                        PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2Nyukasu", nyukasu);
                        PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2HachuZansu", hachujisuu);
                    }
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2HachuKingaku", hakKingakuStr);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2Zei", zeiStr);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2HachuZandaka", hakZandakaStr);
                    
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2SKomoku1", skomoku1);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2SKomoku2", skomoku2);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2SKomoku3", skomoku3);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2RKomoku1", rkomoku1);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2RKomoku2", rkomoku2);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2RKomoku3", rkomoku3);
                    break;
            }
        }

        /// <summary>
        /// 明細数
        /// </summary>
        private void UpdateMeisaisu()
        {
            // Counts only D10Syohin and D15Book entries as detail lines; titles, colour and size
            // lines, group totals and subtotals are excluded. For example, a group with 3 product
            // rows, 1 D15Book row, a title and a subtotal shows 4件.
            RecordCount.Text = string.Format("{0}件", m_DisplayEntity.Count(entity => entity.DataKubun == BES3300.DataKubunType.D10Syohin || entity.DataKubun == BES3300.DataKubunType.D15Book));
            // Forces an immediate repaint of the status bar so the count appears before later grid
            // work.
            StatusBar.Update();
        }
        /// <summary>
        /// キーヘッダ名称を更新する
        /// </summary>
        /// <param name="komokuID">項目ID</param>
        private void SetKeyHeadName(KomokuID komokuID)
        {
            // Must run after InitializeView, since it writes straight into the first cell of head
            // column 0, which that method creates as the key column.
            string itemName = "";
            itemName = this.ReportController.SysInfo.GetName(komokuID, true);
            PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells[0].CellStyle.FixText = itemName;
        }
        /// <summary>
        /// 表示データを更新します。
        /// </summary>
        private void UpdateViewData()
        {
            // The display list, the grid rows and DataRowCount are reset together, so the row
            // count never exceeds the list that the demand handler indexes.
            this.m_DisplayEntity.Clear();
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;

            // Hands the tree's current node to the base; its Tag, the Key1 code set by
            // UpdateRowCount, filters the rows below.
            base.TreeViewSelectedNode = this.PelrinixInquiryTable.TreeView.SelectedNode;
            // 総合計を除いた表示用リストを作る
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
            {
                // With no first key, every non-total entry is shown, subtotals included; the
                // demand handler returns no text for subtotal rows.
                m_DisplayEntity.AddRange(ViewDocument.ReportResult.Where(be => be.DataKubun != BES3300.DataKubunType.C40Total).ToList());
                this.PelrinixInquiryTable.ViewMain.DataRowCount = m_DisplayEntity.Count;
            }
            else
            {
                // Keeps only entries whose Key1Code equals the selected node's Tag, compared as
                // strings, and still leaves out grand-total entries.
                m_DisplayEntity.AddRange(ViewDocument.ReportResult.Where(be => be.Key1Code == (String)TreeViewSelectedNode.Tag && be.DataKubun != BES3300.DataKubunType.C40Total).ToList());

                // 小計行を含まない
                if (m_DisplayEntity.Count > 0)
                {
                    int entityCount = m_DisplayEntity.Count;
                    // Setting the row count one below the list length means the final list entry
                    // is never requested as a grid row, while SetFooterTitle can still find the
                    // subtotal in the list. For example, 10 entries give 9 rows, indices 0 to 8.
                    // An empty list leaves DataRowCount at 0.
                    this.PelrinixInquiryTable.ViewMain.DataRowCount = entityCount - 1;
                }
            }

            // Count, scroll, redraw and footer run in this order; the footer's subtotal lookup
            // reads the list rebuilt just above.
            this.UpdateMeisaisu();

            PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.Auto);
            PelrinixInquiryTable.ViewMain.UpdateView();
            this.SetFooterTitle();
        }

        /// <summary>
        /// 条件画面を表示します。
        /// </summary>
        public override void ShowCondition()
        {
            // Pushes the current condition onto the screen: title, form values, key header and
            // widths. SetColWidths runs last because it depends on Key3 and the visibility flags.
            this.TitleString = this.ReportController.CurrentCondition.Title;
            InitializeFormItemValues();

            // キーエリアの名称が可変なため、列ヘッダの名称を変更する
            this.SetKeyHeadName(this.ReportController.CurrentCondition.Key3);

            // 横幅情報の設定
            this.SetColWidths();
        }
        #endregion
        #endregion

        #region  コントロールのイベント関連
        /// <summary>
        /// 画面のコントロールのを初期化します。（表示前に1回呼ばれます）
        /// </summary>
        protected override void InitializeControls()
        {
            // Base control setup first, then both date ranges get the same calendar era style and
            // first-focus item from the controller, so they behave alike.
            base.InitializeControls();

            //和暦年号表示仕様セット
            RangeDateHachubi.CalendarStyle = this.ReportController.SysInfo.Nengo;
            RangeDateHachubi.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
            RangeDateNouki.CalendarStyle = this.ReportController.SysInfo.Nengo;
            RangeDateNouki.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
        }

        /// <summary>
        /// フォーム項目の値を初期化します。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // The tree title is Key1's name from SysInfo. When Key1 is None, SetColWidths hides
            // the tree anyway.
            this.PelrinixInquiryTable.TreeViewTitle = this.ReportController.SysInfo.GetName(this.ReportController.CurrentCondition.Key1, false);
            // Condition values flow into the controls here and back out in RetrieveFormItemValues;
            // both methods must cover the same four fields.
            RangeDateHachubi.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            RangeDateHachubi.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;
            RangeDateNouki.FromIntDate = this.ReportController.CurrentCondition.NokiDateFrom;
            RangeDateNouki.ToIntDate = this.ReportController.CurrentCondition.NokiDateTo;

            // The tax caption is refreshed together with the other form values so it always
            // matches InKomiFlg.
            this.SetKomiFlgText();
            // The footer height and line-0 caption depend on Key1. None gives one line showing the
            // period-total text. A set Key1 gives two lines: the first captioned with Key1's
            // category name plus 計, the second with the fixed period-total cell built in
            // InitializeView.
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
            {
                this.PelrinixInquiryTable.ViewMain.FootTextHeight = 1;
                this.PelrinixInquiryTable.ViewMain.FootColumns["Colkey3"].Cells["KeiRow1Caption"].CellStyle.FixText = "期 間  合 計";
            }
            else
            {
                // タイトルと、小計で2行になる
                this.PelrinixInquiryTable.ViewMain.FootTextHeight = 2;
                this.PelrinixInquiryTable.ViewMain.FootColumns["Colkey3"].Cells["KeiRow1Caption"].CellStyle.FixText =
                    KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, true) + "計";
            }
        }

        /// <summary>
        /// フォーム項目の値を取得して、条件にセットします。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // Copies both ranges back into the condition, the reverse of InitializeFormItemValues.
            this.ReportController.CurrentCondition.CalcDateFrom = RangeDateHachubi.FromIntDate;
            this.ReportController.CurrentCondition.CalcDateTo = RangeDateHachubi.ToIntDate;
            this.ReportController.CurrentCondition.NokiDateFrom = RangeDateNouki.FromIntDate;
            this.ReportController.CurrentCondition.NokiDateTo = RangeDateNouki.ToIntDate;
        }

        /// <summary>
        /// 各項目の値を検証します。
        /// </summary>
        /// <returns>各項目の値が正常ならtrue、エラーならfalse</returns>
        public override bool ValidateFormItemValues()
        {
            // Both ranges are settled through CompleteCurrent and Exchange before base validation,
            // so the base checks the values the controls will report through FromIntDate and
            // ToIntDate.
            RangeDateHachubi.CompleteCurrent();
            RangeDateHachubi.Exchange();

            RangeDateNouki.CompleteCurrent();
            RangeDateNouki.Exchange();

            return base.ValidateFormItemValues();
        }

        /// <summary>
        /// 件数表示情報を更新します。
        /// </summary>
        protected override void UpdateRowCount()
        {
            // Shows the document's AddedRecordCount at first; UpdateMeisaisu later overwrites this
            // with the detail-row count of the displayed list.
            RecordCount.Text = string.Format("{0}件", ViewDocument.AddedRecordCount);
            this.StatusBar.Update();

            // キーエリアが指定されている場合は、小計のあるグループをツリーに追加する
            if (this.ReportController.CurrentCondition.Key1 != KomokuID.None)
            {
                string DispName = string.Empty;
                // Groups subtotal entries of AllResult by Key1Code, so each tree node corresponds
                // to one group that has a subtotal; a group without a subtotal entry gets no node.
                var _groupList = ViewDocument.AllResult.Where(be => be.DataKubun == BES3300.DataKubunType.C30SubTotal).GroupBy(be => be.Key1Code);
                foreach (var _item in _groupList)
                {
                    // Keys already in the tree are skipped, so calling this again as more records
                    // arrive does not add duplicate nodes.
                    if (!this.PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary(_item.Key))
                    {
                        // 項目名と2行目名
                        string itemName1 = _item.First().Key1Mei1;
                        string itemName2 = _item.First().Key1Mei2;
                        // 部門表示
                        if (this.ReportController.CurrentCondition.Key1 == KomokuID.BumonCode)
                        {
                            DispName = KomokuEdit.EditFormBumonGroupCode(ReportController.SysInfo.BumonKeta, _item.Key, itemName1);
                        }
                        else
                        {
                            DispName = KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, _item.Key, itemName1, itemName2);
                        }
                        // The node key and its Tag are both the Key1 code; UpdateViewData filters
                        // the display list by this Tag.
                        this.PelrinixInquiryTable.TreeView.Nodes.Add(_item.Key, DispName).Tag = _item.Key;
                    }
                }
                // Whenever the tree has any node, the first one becomes the base's selected node.
                if (0 < this.PelrinixInquiryTable.TreeView.Nodes.Count)
                {
                    base.TreeViewSelectedNode = this.PelrinixInquiryTable.TreeView.Nodes[0];
                }
            }
        }

        /// <summary>
        /// 制約エラーが起きた場合に表示を行なう
        /// </summary>
        /// <param name="obj">表示するオブジェクト</param>
        protected override void DisplayConstraintError(object obj)
        {
            // Base handling always runs first. When obj is a BusinessResult, it is also shown
            // through ShowBusinessError; any other object stops after the base call.
            base.DisplayConstraintError(obj);

            BusinessResult result = obj as BusinessResult;
            if (result == null)
            {
                return;
            }
            base.ShowBusinessError(result);
        }

        #region 横幅情報の設定・保存
        /// <summary>
        /// 画面幅の設定。
        /// </summary>
        protected override void SetColWidths()
        {
            // Each saved KomokuItem is matched in this order: first a head column named by its
            // ColumnName, then the key item name for the current Key3 (applied to Colkey3), then
            // the TreeView splitter.
            foreach (KomokuItem _item in ReportController.KomokuColumnList)
            {
                // 列ヘッダ名をキーに、列幅を設定
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[_item.ColumnName] != null)
                {
                    // Head, body and foot get the same width so the three column sets stay
                    // aligned.
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[_item.ColumnName].TextWidth = _item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[_item.ColumnName].TextWidth = _item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.FootColumns[_item.ColumnName].TextWidth = _item.ColumnWidth;
                }
                // キー項目
                else if (_item.Name == KomokuEdit.GetKeyName(this.ReportController.CurrentCondition.Key3))
                {
                    // The key column's saved width is looked up by the key item name of Key3, so
                    // each Key3 choice keeps its own stored width.
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["Colkey3"].TextWidth = _item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["Colkey3"].TextWidth = _item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.FootColumns["Colkey3"].TextWidth = _item.ColumnWidth;
                }
                // TreeView
                else if (_item.Name == "TreeView")
                {
                    // The stored width is truncated to int and used as the distance between the
                    // tree and the grid.
                    this.PelrinixInquiryTable.SplitterDistance = (int)_item.ColumnWidth;
                }
            }

            // キーエリアが未指定の場合（総合計のみ）はツリービューを非表示にする
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
            {
                // With no first key there are no groups, so the tree is hidden and the grid shows
                // all rows.
                PelrinixInquiryTable.TreeViewVisible = false;
            }
            else
            {
                PelrinixInquiryTable.TreeViewVisible = true;
            }

            // 表示フラグによって、幅を0にして非表示とする
            if (ReportController.CurrentCondition.InjiTypeSyohin)
            {
                // The three quantity columns are governed by their own flags only in product print
                // mode; outside it they are always hidden.
                if (ReportController.CurrentCondition.IsHacSu == false)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHachusu"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHachusu"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColHachusu"].TextWidth = 0;
                }
                if (ReportController.CurrentCondition.IsNyukaSu == false)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColNyukasu"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColNyukasu"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColNyukasu"].TextWidth = 0;
                }
                if (ReportController.CurrentCondition.IsHacZansu == false)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHachuZansu"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHachuZansu"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColHachuZansu"].TextWidth = 0;
                }
            }
            else
            {
                // 商品印字でないので発注数、入荷数、発注残数を非表示にする
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHachusu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHachusu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColHachusu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColNyukasu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColNyukasu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColNyukasu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHachuZansu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHachuZansu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColHachuZansu"].TextWidth = 0;
            }
            // Amount, tax and balance columns each follow their own flag in both print modes.
            if (ReportController.CurrentCondition.IsHacKingaku == false)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHachuKingaku"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHachuKingaku"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColHachuKingaku"].TextWidth = 0;
            }
            if (ReportController.CurrentCondition.IsZei == false)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohizei"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohizei"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyohizei"].TextWidth = 0;
            }
            if (ReportController.CurrentCondition.IsHacZandaka == false)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHachuZandaka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHachuZandaka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColHachuZandaka"].TextWidth = 0;
            }
            // Each analysis column shows only when SysInfo's total setting for it is not Off and
            // the condition flag is true; either one alone hides it.
            if ((ReportController.SysInfo.SyohinKomoku1Gokei == OnOffType.Off) || (ReportController.CurrentCondition.IsSKomoku1 == false))
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinKomoku1"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinKomoku1"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyohinKomoku1"].TextWidth = 0;
            }
            if ((ReportController.SysInfo.SyohinKomoku2Gokei == OnOffType.Off) || (ReportController.CurrentCondition.IsSKomoku2 == false))
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinKomoku2"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinKomoku2"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyohinKomoku2"].TextWidth = 0;
            }
            if ((ReportController.SysInfo.SyohinKomoku3Gokei == OnOffType.Off) || (ReportController.CurrentCondition.IsSKomoku3 == false))
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinKomoku3"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinKomoku3"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyohinKomoku3"].TextWidth = 0;
            }
            if ((ReportController.SysInfo.ShireKomoku1Gokei == OnOffType.Off) || (ReportController.CurrentCondition.IsRKomoku1 == false))
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShireKomoku1"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShireKomoku1"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColShireKomoku1"].TextWidth = 0;
            }
            if ((ReportController.SysInfo.ShireKomoku2Gokei == OnOffType.Off) || (ReportController.CurrentCondition.IsRKomoku2 == false))
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShireKomoku2"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShireKomoku2"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColShireKomoku2"].TextWidth = 0;
            }
            if ((ReportController.SysInfo.ShireKomoku3Gokei == OnOffType.Off) || (ReportController.CurrentCondition.IsRKomoku3 == false))
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShireKomoku3"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShireKomoku3"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColShireKomoku3"].TextWidth = 0;
            }

        }


        /// <summary>
        /// 列幅をEntityにセットする
        /// </summary>
        protected override void PutColWidths()
        {
            // Reverse of SetColWidths: reads the current widths back into the KomokuItem list,
            // using the same three-way match.
            foreach (KomokuItem _item in ReportController.KomokuColumnList)
            {
                // 列ヘッダ名をキーに、列幅を設定
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[_item.ColumnName] != null)
                {
                    // Skipping zero widths keeps a column hidden by a flag at its last visible
                    // width. For example, a stored 80 hidden to 0 on screen is still saved as 80.
                    if (this.PelrinixInquiryTable.ViewMain.HeadColumns[_item.ColumnName].TextWidth != 0)
                    {       // 非表示の列は保存しない
                        _item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[_item.ColumnName].TextWidth;
                    }
                }
                // キー項目
                else if (_item.Name == KomokuEdit.GetKeyName(this.ReportController.CurrentCondition.Key3))
                {
                    // The key width is read from the head Colkey3 only; body and foot were set to
                    // the same value by SetColWidths.
                    _item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns["Colkey3"].TextWidth;
                }
                // TreeView
                else if (_item.Name == "TreeView")
                {
                    // The current splitter distance is saved as the tree's width.
                    _item.ColumnWidth = this.PelrinixInquiryTable.SplitterDistance;
                }
            }

        }
        #endregion


        /// <summary>
        /// 設定ボタンを開いたときの処理。
        /// </summary>
        protected override void OnOutputSettings()
        {
            // The clone is taken before the base shows the settings, so old and new flag values
            // can be compared once the user is done.
            BES3300Condition previewCondition = this.ReportController.CurrentCondition.Clone();

            base.OnOutputSettings();

            BES3300Condition currentCondition = this.ReportController.CurrentCondition;

            // IsScd and InKomiFlg only change how cells are formatted, which the demand handler
            // reads at draw time, so a redraw with no data rebuild is enough.
            if (previewCondition.IsScd != currentCondition.IsScd
                || previewCondition.InKomiFlg != currentCondition.InKomiFlg)
            {
                // The caption label changes only when the tax flag itself changed.
                if (previewCondition.InKomiFlg != currentCondition.InKomiFlg)
                {
                    this.SetKomiFlgText();
                }
                // Redraw and footer refresh happen only when the grid has at least one row; the
                // footer values depend on InKomiFlg too.
                if (PelrinixInquiryTable.ViewMain.DataRowCount >= 1)
                {
                    PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.Auto);
                    PelrinixInquiryTable.ViewMain.UpdateView();
                    // フッターの合計を再表示
                    this.SetFooterTitle();

                    this.PelrinixInquiryTable.ViewMain.Focus();
                }
            }
            
            // 再集計
            if (previewCondition.IsSyohinMei2 != currentCondition.IsSyohinMei2
                || previewCondition.IsKikaku != currentCondition.IsKikaku
                || previewCondition.IsColor != currentCondition.IsColor
                || previewCondition.IsSize != currentCondition.IsSize)
            {
                if (this.ViewDocument != null)
                {
                    // The ReportResult list is emptied and refilled in place from
                    // CreateDisplayData, then UpdateViewData reloads the grid for the current tree
                    // node.
                    this.ViewDocument.ReportResult.Clear();
                    this.ViewDocument.ReportResult.AddRange(this.ReportController.CreateDisplayData(ViewDocument.AllResult));
                    this.UpdateViewData();
                }
                this.PelrinixInquiryTable.ViewMain.Focus();

            }
        }

        /// <summary>
        /// 画面表示用Viewデータ作成完了処理
        /// 表示中のグリッドへデータをセットする
        /// </summary>
        /// <param name="cancel">中断フラグ</param>
        /// <param name="viewDocument">表示用ドキュメント</param>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // Results from a document other than the current one are ignored entirely.
            if (viewDocument != this.ViewDocument)
            {
                return;
            }

            ViewDocument target = viewDocument as ViewDocument;
            // The progress bar is hidden for every current document, whether or not it was
            // cancelled.
            this.ProgressBarVisible = false;
            this.StatusMessage.Text = this.ViewDocument.Canceled ? "" : "";

            // A cancelled run stops here, leaving the grid as it was.
            if (target.Canceled)
            {
                return;
            }

            // データがない場合は、条件画面を開く
            if (target.AllResult.Count == 0)
            {
                this.RecordCount.Text = string.Empty;
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
                // 初期フォーカスを発注日にする
                RangeDateHachubi.Focus();
            }
            else
            {
                // The grid becomes reachable by Tab only once data exists.
                this.PelrinixInquiryTable.ViewMain.TabStop = true;
                // 総合計のみの場合は、ここで一覧を更新してフォーカスを一覧へセット
                if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
                {
                    UpdateViewData();
                    this.PelrinixInquiryTable.ViewMain.Focus();
                    return;
                }
                else
                {
                    UpdateMeisaisu();
                    this.PelrinixInquiryTable.TreeView.Focus();
                }
            }
        }

        #endregion

        #region コントロールのイベント
        /// <summary>
        /// ツリーView選択が行われたときの処理。
        /// </summary>
        /// <param name="sender"></param>
        protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
        {
            // Each tree selection rebuilds the display list and footer for the selected group.
            this.UpdateViewData();
        }

        /// <summary>
        /// グリッドデータ要求処理
        /// </summary>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // Called by the grid per cell: args.RowIndex indexes m_DisplayEntity, and args.Name is
            // a body cell name from InitializeView.
            BES3300 listdata = new BES3300();
            TormetoRowCell demandCell = new TormetoRowCell(args.Name);

            listdata = this.m_DisplayEntity[args.RowIndex];

            // Subtotal and total entries yield no cell content; their figures appear only in the
            // footer through UpdateFootCellValue.
            if (listdata.DataKubun == BES3300.DataKubunType.C30SubTotal || listdata.DataKubun == BES3300.DataKubunType.C40Total)
            {
                return;
            }

            if (args.Name == "Key3")
            {
                string skPaddingStr = string.Empty;

                // A fresh row cell is attached so its alignment can be set per row without
                // affecting other rows.
                args.RowCell = demandCell;

                // Group-total rows (D20HojoKubun) are centred; every other row type is
                // left-aligned.
                if (listdata.DataKubun == BES3300.DataKubunType.D20HojoKubun)
                {
                    // セルを中央よせとする
                    args.RowCell.CellStyle.Alignment = System.Drawing.StringAlignment.Center;
                }
                else
                {
                    // セルを左よせとする
                    args.RowCell.CellStyle.Alignment = System.Drawing.StringAlignment.Near;
                }

                switch (listdata.DataKubun)
                {
                    // D13Syohei and D14Syohin rows leave the key cell with no text.
                    case BES3300.DataKubunType.D13Syohei:
                    case BES3300.DataKubunType.D14Syohin:
                        break;
                    case BES3300.DataKubunType.C1Title:
                        // Title rows show ■ followed by the Key2 code and name; department codes
                        // go through the group-code formatter with BumonKeta.
                        if (this.ReportController.CurrentCondition.Key2 == KomokuID.BumonCode)
                        {
                            args.NewValue = "■" + KomokuEdit.EditFormBumonGroupCode(this.ReportController.SysInfo.BumonKeta, listdata.Key2Code, listdata.Key2Mei1);
                        }
                        else
                        args.NewValue = "■" + KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, listdata.Key2Code, listdata.Key2Mei1, listdata.Key2Mei2);
                        break;
                    case BES3300.DataKubunType.D10Syohin:
                        // For a product key, code and name appear together only when
                        // InjiTypeSyohin and IsScd are both true; otherwise only the first name
                        // line appears. Department and other key types always show the formatted
                        // code.
                        if (this.ReportController.CurrentCondition.Key3 == KomokuID.SyohinCode)
                        {
                            if (this.ReportController.CurrentCondition.InjiTypeSyohin && this.ReportController.CurrentCondition.Key3 == KomokuID.SyohinCode && this.ReportController.CurrentCondition.IsScd)
                            {
                                args.NewValue = KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key3, this.ReportController.SysInfo, listdata.Key3Code, listdata.Key3Mei1);
                            }
                            else
                            {
                                args.NewValue = listdata.Key3Mei1;
                            }
                        }
                        else if (this.ReportController.CurrentCondition.Key3 == KomokuID.BumonCode)
                        {
                            args.NewValue = KomokuEdit.EditFormBumonGroupCode(this.ReportController.SysInfo.BumonKeta, listdata.Key3Code, listdata.Key3Mei1);
                        }
                        else
                        {
                            args.NewValue = KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key3, this.ReportController.SysInfo, listdata.Key3Code, listdata.Key3Mei1, listdata.Key3Mei2);
                        }

                        break;
                    case BES3300.DataKubunType.D11Color:
                       // Colour lines are indented under the product: with IsScd, the product code
                       // width plus 2; otherwise a fixed 4. For example, SyohinKeta 8 with IsScd
                       // gives 10 spaces before SyohinMei2.
                       skPaddingStr = this.ReportController.CurrentCondition.IsScd ? string.Empty.PadLeft(this.ReportController.CurrentCondition.SysInfo.SyohinKeta + 2) : string.Empty.PadLeft(4);
                        args.NewValue = skPaddingStr + listdata.SyohinMei2;
                        break;
                    case BES3300.DataKubunType.D12Size:
                        // Size lines use the same indent as colour lines, followed by text built
                        // from KikakuKataban, Color and Size according to the condition.
                        skPaddingStr = this.ReportController.CurrentCondition.IsScd ? string.Empty.PadLeft(this.ReportController.CurrentCondition.SysInfo.SyohinKeta + 2) : string.Empty.PadLeft(4);
                        args.NewValue = skPaddingStr + KomokuEdit.GetDisplayStringKikakuColorSize(listdata.KikakuKataban, listdata.Color, listdata.Size, this.ReportController.CurrentCondition);
                        break;
                    case BES3300.DataKubunType.D15Book:
                        // D15Book rows show a fixed label. For product keys it is indented like a
                        // code when IsScd is set; for TokuiCode it is indented by ShireKeta plus
                        // 2. Department and other keys show the formatted code and name instead.
                        string skh = "";
                        if (this.ReportController.CurrentCondition.Key3 == KomokuID.SyohinCode)
                        {
                            if (this.ReportController.CurrentCondition.IsScd)
                            {         // ｺｰﾄﾞ-名称表示時は、ｺｰﾄﾞ分と２ｹﾀ分のｽﾍﾟｰｽを空ける
                                args.NewValue = skh.PadLeft(this.ReportController.SysInfo.SyohinKeta + 2) + "管  理  外";
                            }
                            else
                            {
                                args.NewValue = "管  理  外";
                            }
                        }
                        else if (this.ReportController.CurrentCondition.Key3 == KomokuID.TokuiCode)
                        {
                            args.NewValue = skh.PadLeft(this.ReportController.SysInfo.ShireKeta + 2) + "管  理  外";
                        }
                        else if (this.ReportController.CurrentCondition.Key3 == KomokuID.BumonCode)
                        {
                            args.NewValue = KomokuEdit.EditFormBumonGroupCode(this.ReportController.SysInfo.BumonKeta, listdata.Key3Code, listdata.Key3Mei1);
                        }
                        else
                        {
                            args.NewValue = KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key3, this.ReportController.SysInfo, listdata.Key3Code, listdata.Key3Mei1);
                        }
                        break;
                    case BES3300.DataKubunType.D20HojoKubun:
                        // Group-total rows read as 【, Key2's category name, 計】.
                        args.NewValue = "【" + KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, true) + "計】";
                        break;
                }
            }
            else
            {
                // タイトル行・名称行には数値を表示しない
                if (listdata.DataKubun == BES3300.DataKubunType.C1Title
                    || listdata.DataKubun == BES3300.DataKubunType.D11Color || listdata.DataKubun == BES3300.DataKubunType.D12Size)
                {
                    return;
                }
                //金額は税込・税抜の指定に合わせて表示する
                if (args.Name == "HachuKingaku")
                {
                    // Komi selects the tax-inclusive amount; every other flag value selects the
                    // tax-exclusive one, matching the footer and the caption label.
                    if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.Komi)
                    {
                        args.NewValue = ClTool.GetDisplayString(listdata.HachuKingakuZeikomi, Digit.Kingaku, NumericEditType.NoPlus, false, false);
                    }
                    else
                    {
                        args.NewValue = ClTool.GetDisplayString(listdata.HachuKingakuZeinuki, Digit.Kingaku, NumericEditType.NoPlus, false, false);
                    }
                }
                // 発注残高
                else if (args.Name == "HachuZandaka")
                {
                    if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.Komi)
                    {
                        args.NewValue = ClTool.GetDisplayString(listdata.HachuZandakaZeikomi, Digit.Kingaku, NumericEditType.NoPlus, false, false);
                    }
                    else
                    {
                        args.NewValue = ClTool.GetDisplayString(listdata.HachuZandakaZeinuki, Digit.Kingaku, NumericEditType.NoPlus, false, false);
                    }
                }
                // 消費税
                else if (args.Name == "Zei")
                {
                    // Tax is shown the same way in both tax modes.
                    args.NewValue = ClTool.GetDisplayString(listdata.SyohizeiTo, Digit.Kingaku, NumericEditType.NoPlus, false, false);
                }
                // 商品項目１
                else if (args.Name == "SKomoku1")
                {
                    // Each analysis value is formatted with its column's decimal digits from
                    // SysInfo.
                    args.NewValue = ClTool.GetDisplayString(listdata.SyohinKomoku1, this.ReportController.SysInfo.SyohinKomoku1SyosuKeta, NumericEditType.Analysis_HinHy, false, false);
                }
                // 商品項目２
                else if (args.Name == "SKomoku2")
                {
                    args.NewValue = ClTool.GetDisplayString(listdata.SyohinKomoku2, this.ReportController.SysInfo.SyohinKomoku2SyosuKeta, NumericEditType.Analysis_HinHy, false, false);
                }
                // 商品項目３
                else if (args.Name == "SKomoku3")
                {
                    args.NewValue = ClTool.GetDisplayString(listdata.SyohinKomoku3, this.ReportController.SysInfo.SyohinKomoku3SyosuKeta, NumericEditType.Analysis_HinHy, false, false);
                }
                // 仕入項目１
                else if (args.Name == "RKomoku1")
                {
                    args.NewValue = ClTool.GetDisplayString(listdata.ShireKomoku1, this.ReportController.SysInfo.ShireKomoku1SyosuKeta, NumericEditType.Analysis_HinHy, false, false);
                }
                // 仕入項目２
                else if (args.Name == "RKomoku2")
                {
                    args.NewValue = ClTool.GetDisplayString(listdata.ShireKomoku2, this.ReportController.SysInfo.ShireKomoku2SyosuKeta, NumericEditType.Analysis_HinHy, false, false);
                }
                // 仕入項目３
                else if (args.Name == "RKomoku3")
                {
                    args.NewValue = ClTool.GetDisplayString(listdata.ShireKomoku3, this.ReportController.SysInfo.ShireKomoku3SyosuKeta, NumericEditType.Analysis_HinHy, false, false);
                }
                // 数量
                else if(args.Name == "Hachusu")
                {
                    // 数量小数点桁数に-1がセットされている時は表示しない。
                    if (listdata.SuryoKeta != -1)
                    {
                        args.NewValue = ClTool.GetDisplayString(listdata.Hachusu, listdata.MaxSuryoKeta, NumericEditType.OrderNum, false, false);
                    }
                }
                // 入荷数
                else if (args.Name == "Nyukasu")
                {
                    // 数量小数点桁数に-1がセットされている時は表示しない。
                    if (listdata.SuryoKeta != -1)
                    {
                        args.NewValue = ClTool.GetDisplayString(listdata.Nyukasu, listdata.MaxSuryoKeta, NumericEditType.OrderNum, false, false);
                    }
                }
                // 発注残数
                else if (args.Name == "HachuZansu")
                {
                    // 数量小数点桁数に-1がセットされている時は表示しない。
                    if (listdata.SuryoKeta != -1)
                    {
                        args.NewValue = ClTool.GetDisplayString(listdata.HachuZansu, listdata.MaxSuryoKeta, NumericEditType.OrderNum, false, false);
                    }
                }
            }
        }

        /// <summary>
        /// 行複写時に複写対象文字列を生成する処理を提供する。
        /// </summary>
        /// <param name="rowIndex">行Index</param>
        /// <param name="targetCellNames">複写対象となるセルの名称</param>
        /// <returns>複写文字列</returns>
        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            // Starts from the base's copy strings, one per target cell in the same order. Numeric
            // cells that have text are then replaced with unformatted values taken straight from
            // the entity.
            List<string> _result = base.GetRowCopyData(rowIndex, targetCellNames);

            BES3300 _listdata = new BES3300();

            // The copied row is read from the same display list the grid draws from, so both
            // always agree on which entity a row index means.
            _listdata = this.m_DisplayEntity[rowIndex];

            // Position in _result, kept parallel to targetCellNames.
            int _count = 0;

            foreach (string _item in targetCellNames)
            {
                // Cells the base left blank stay blank, so a value the grid did not show is not
                // added back into the copy.
                if (string.IsNullOrEmpty(_result[_count].Trim()))
                {
                    _count++;
                    continue;
                }

                // Cell names missing from this switch, such as Key3, keep the base text unchanged.
                switch (_item)
                {
                    // 金額
                    case "HachuKingaku":
                        // 税込
                        if (ReportController.CurrentCondition.InKomiFlg == InKomiFlg.Komi)
                        {
                            _result[_count] = ClTool.GetCopyValueString(_listdata.HachuKingakuZeikomi, Digit.Kingaku);
                        }
                        else
                        {
                            _result[_count] = ClTool.GetCopyValueString(_listdata.HachuKingakuZeinuki, Digit.Kingaku);
                        }
                        break;
                    // 発注残高
                    case "HachuZandaka":
                        // 税込
                        if (ReportController.CurrentCondition.InKomiFlg == InKomiFlg.Komi)
                        {
                            _result[_count] = ClTool.GetCopyValueString(_listdata.HachuZandakaZeikomi, Digit.Kingaku);
                        }
                        else
                        {
                            _result[_count] = ClTool.GetCopyValueString(_listdata.HachuZandakaZeinuki, Digit.Kingaku);
                        }
                        break;
                    // 消費税
                    case "Zei":
                        _result[_count] = ClTool.GetCopyValueString(_listdata.SyohizeiTo, Digit.Kingaku);
                        break;
                    
                    // 数量
                    case "Hachusu":
                        // Quantities copy with the entity's MaxSuryoKeta, the same digit count
                        // used to display them.
                        _result[_count] = ClTool.GetCopyValueString(_listdata.Hachusu, _listdata.MaxSuryoKeta);
                        break;
                    // 入荷数
                    case "Nyukasu":
                        _result[_count] = ClTool.GetCopyValueString(_listdata.Nyukasu, _listdata.MaxSuryoKeta);
                        break;
                    // 発注残数
                    case "HachuZansu":
                        _result[_count] = ClTool.GetCopyValueString(_listdata.HachuZansu, _listdata.MaxSuryoKeta);
                        break;
                    
                    // 商品項目１
                    case "SKomoku1":
                        // Analysis values copy with the same per-column decimal digits from
                        // SysInfo as the display.
                        _result[_count] = ClTool.GetCopyValueString(_listdata.SyohinKomoku1, ReportController.SysInfo.SyohinKomoku1SyosuKeta);
                        break;
                    // 商品項目２
                    case "SKomoku2":
                        _result[_count] = ClTool.GetCopyValueString(_listdata.SyohinKomoku2, ReportController.SysInfo.SyohinKomoku2SyosuKeta);
                        break;
                    // 商品項目３
                    case "SKomoku3":
                        _result[_count] = ClTool.GetCopyValueString(_listdata.SyohinKomoku3, ReportController.SysInfo.SyohinKomoku3SyosuKeta);
                        break;
                    // 仕入項目１
                    case "RKomoku1":
                        _result[_count] = ClTool.GetCopyValueString(_listdata.ShireKomoku1, ReportController.SysInfo.ShireKomoku1SyosuKeta);
                        break;
                    // 仕入項目２
                    case "RKomoku2":
                        _result[_count] = ClTool.GetCopyValueString(_listdata.ShireKomoku2, ReportController.SysInfo.ShireKomoku2SyosuKeta);
                        break;
                    // 仕入項目３
                    case "RKomoku3":
                        _result[_count] = ClTool.GetCopyValueString(_listdata.ShireKomoku3, ReportController.SysInfo.ShireKomoku3SyosuKeta);
                        break;
                    
                }
                // Advances for every handled cell, keeping _count aligned with targetCellNames.
                _count++;
            }
            return _result;
        }

        #endregion
        #region 部品リソースの破棄
        /// <summary> 使用されているリソースに後処理を実行します。 </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container created in the constructor, and only on an explicit dispose,
            // then lets the base release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region コンポーネント デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoFlowLayoutPanel2 = new TormetoFlowLayoutPanel();
            this.RangeDateHachubi = new TORMETO.Controls.TormetoRangeDate();
            this.RangeDateNouki = new TORMETO.Controls.TormetoRangeDate();
            this.tormetoLabelKingaku = new TORMETO.Controls.TormetoLabel();
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Size = new System.Drawing.Size(684, 485);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.panel2.Controls.Add(this.tormetoLabelKingaku);
            this.panel2.Size = new System.Drawing.Size(661, 83);
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            this.panel2.Controls.SetChildIndex(this.tormetoLabelKingaku, 0);
            this.panel2.Controls.SetChildIndex(this.tormetoFlowLayoutPanel2, 0);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new System.Drawing.Point(577, 1);
            this.ButtonCalc.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.ButtonCalc.TabIndex = 2;
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Location = new System.Drawing.Point(12, 98);
            this.panelInquiryTable.Size = new System.Drawing.Size(660, 379);
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Margin = new System.Windows.Forms.Padding(4, 0, 4, 4);
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(660, 379);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 544);
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDateHachubi);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDateNouki);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(0, 1);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Padding = new System.Windows.Forms.Padding(0, 0, 6, 12);
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(390, 63);
            this.tormetoFlowLayoutPanel2.TabIndex = 0;
            // 
            // RangeDateHachubi
            // 
            this.RangeDateHachubi.AllowEmpty = true;
            this.RangeDateHachubi.AutoTopMargin = false;
            this.RangeDateHachubi.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDateHachubi, true);
            this.RangeDateHachubi.Holidays = null;
            this.RangeDateHachubi.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDateHachubi.Location = new System.Drawing.Point(0, 0);
            this.RangeDateHachubi.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.RangeDateHachubi.MaxLabelLength = 13;
            this.RangeDateHachubi.Name = "RangeDateHachubi";
            this.RangeDateHachubi.RangeGroupBoxText = "発注日(&A)";
            this.RangeDateHachubi.RangeGroupBoxVisible = false;
            this.RangeDateHachubi.Size = new System.Drawing.Size(384, 20);
            this.RangeDateHachubi.TabIndex = 0;
            // 
            // RangeDateNouki
            // 
            this.RangeDateNouki.AllowEmpty = true;
            this.RangeDateNouki.AutoTopMargin = false;
            this.RangeDateNouki.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDateNouki, true);
            this.RangeDateNouki.Holidays = null;
            this.RangeDateNouki.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDateNouki.Location = new System.Drawing.Point(0, 25);
            this.RangeDateNouki.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.RangeDateNouki.MaxLabelLength = 13;
            this.RangeDateNouki.Name = "RangeDateNouki";
            this.RangeDateNouki.RangeGroupBoxText = "納期(&C)";
            this.RangeDateNouki.RangeGroupBoxVisible = false;
            this.RangeDateNouki.Size = new System.Drawing.Size(384, 20);
            this.RangeDateNouki.TabIndex = 1;
            // 
            // tormetoLabelKingaku
            // 
            this.tormetoLabelKingaku.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tormetoLabelKingaku.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabelKingaku.Location = new System.Drawing.Point(565, 63);
            this.tormetoLabelKingaku.MaxTextLength = 16;
            this.tormetoLabelKingaku.Name = "tormetoLabelKingaku";
            this.tormetoLabelKingaku.Size = new System.Drawing.Size(96, 20);
            this.tormetoLabelKingaku.TabIndex = 26;
            this.tormetoLabelKingaku.Text = "【金額：税抜】";
            this.tormetoLabelKingaku.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 590);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MinimumSize = new System.Drawing.Size(587, 394);
            this.Name = "MainForm";
            this.OutputSettingsVisible = true;
            this.ProgressBarVisible = true;
            this.ReferVisible = true;
            this.Text = "発注集計表";
            this.TitleString = "発注先別・発注集計表";
            this.tormetoPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInquiryTable.ResumeLayout(false);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
