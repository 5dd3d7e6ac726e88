/*
 * Drives a report inquiry screen over BES3B00 rows that are grouped by a Key1 item in a tree and
 * laid out according to a Key2 mode. The condition-bar controls are loaded from
 * ReportController.CurrentCondition and written back to it. When a search completes, ViewCompleted
 * calls UpdateViewData, which copies or filters ReportResult into DisplayEntity for the selected
 * tree node. The grid then pulls each cell's text through ViewMain_DemandCellData, and
 * UpdateFooter writes the totals. InitializeKoteiColumn rebuilds the sub-cells of the leading
 * ColKotei column for the Key2 mode, and SetColWidths and PutColWidths move widths between
 * KomokuColumnList and the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.UITools;
using System.Drawing;
using TORMETO.Controls;
using ClTool = TORMETO.Pelrinix.ClTools.ClTool;

namespace TORMETO.Pelrinix.Client.Report.S3B00
{
    public partial class MainForm : PelrinixReportViewFormBase
    {
        #region Properties

        /// <summary>
        /// Narrows the base document to this screen's ViewDocument type with a direct cast. A base
        /// document of another type throws InvalidCastException instead of yielding null, so the
        /// null checks elsewhere in this class only cover the case where no document exists yet.
        /// </summary>
        internal new ViewDocument ViewDocument
        {
            get
            {
                return (ViewDocument)base.ViewDocument;
            }
        }

        /// <summary>
        /// Narrows the base controller the same way. The setter writes straight to the base
        /// property, and the constructor uses it to install the controller it creates.
        /// </summary>
        internal new ReportController ReportController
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

        #endregion Properties

        #region Constructors

        /// <summary>
        /// The components container is created when the designer left it null, so ReportController
        /// always receives a non-null container to register with. The controller is created after
        /// InitializeComponent, so it exists before any handler below can fire.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            if (this.components == null)
            {
                this.components = new System.ComponentModel.Container();
            }
            this.ReportController = new ReportController(this, this.components);

            // All six from/to change events of the three range controls go to the single handler
            // ReCalcValue_Changed. An edit to either bound of RangeDate, RangeNumberBoxTehaiNo or
            // RangeDateNoki therefore takes the same path.
            this.RangeDate.DateChangedFrom += ReCalcValue_Changed;
            this.RangeDate.DateChangedTo += ReCalcValue_Changed;
            this.RangeNumberBoxTehaiNo.FromNumTextChanged += ReCalcValue_Changed;
            this.RangeNumberBoxTehaiNo.ToNumTextChanged += ReCalcValue_Changed;
            this.RangeDateNoki.DateChangedFrom += ReCalcValue_Changed;
            this.RangeDateNoki.DateChangedTo += ReCalcValue_Changed;
            this.IsCalcWithSelected = true;
        }
        #endregion Constructors

        #region Private methods

        /// <summary>
        /// Builds the head, body and foot regions with the same twelve column names in the same
        /// order, so one name finds the matching column in each region. ColKotei is added first,
        /// which is why other methods can reach it as index 0. Head cells carry fixed caption text,
        /// and body cells are empty shells that ViewMain_DemandCellData fills per row. Each foot
        /// column holds two stacked one-line cells.
        /// </summary>
        protected override void InitializeView()
        {
            // 初期化
            base.InitializeView();

            // ColKotei gets no head or body cells here. InitializeKoteiColumn adds them once the
            // Key2 mode is known.
            global::TORMETO.Controls.TormetoColumn column = new global::TORMETO.Controls.TormetoColumn("ColKotei");
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColTehaibi_Hachubi");
            TormetoCell cell = CreateCellFixText("Tehaibi_HachubiCell", "手配日(発注日)");
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColShizaiNoki");
            cell = CreateCellFixText("ShizaiNokiCell", "納期");
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new global::TORMETO.Controls.TormetoColumn("ColSokoCode");
            cell = CreateCellFixText("SokoCodeCell", "倉庫");
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new global::TORMETO.Controls.TormetoColumn("ColHitsuyosu");
            cell = CreateCellFixText("HitsuyosuCell", "必要数/A");
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new global::TORMETO.Controls.TormetoColumn("ColTani");
            // This caption is taken from SysInfo.TaniMei rather than a fixed string, so it needs
            // ReportController and its SysInfo to be available when InitializeView runs.
            cell = CreateCellFixText("TaniCell", this.ReportController.SysInfo.TaniMei);
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new global::TORMETO.Controls.TormetoColumn("ColHikiatesu");
            cell = CreateCellFixText("HikiatesuCell", "引当数/B");
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new global::TORMETO.Controls.TormetoColumn("ColHachusu");
            cell = CreateCellFixText("HachusuCell", "発注数/C(A-B)");
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new global::TORMETO.Controls.TormetoColumn("ColHachuTanka");
            cell = CreateCellFixText("HachuTankaCell", "発注単価/D");
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new global::TORMETO.Controls.TormetoColumn("ColHachuKingaku");
            cell = CreateCellFixText("HachuKingakuCell", "発注金額/C×D");
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new global::TORMETO.Controls.TormetoColumn("ColNyukasu");
            cell = CreateCellFixText("NyukasuCell", "入荷数/E");
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new global::TORMETO.Controls.TormetoColumn("ColHachuZansu");
            cell = CreateCellFixText("HachuZansuCell", "発注残数/C-E");
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            base.SetUserResize(this.PelrinixInquiryTable.ViewMain.HeadColumns);

            // 明細(Body)領域コラムとセルの作成
            column = new global::TORMETO.Controls.TormetoColumn("ColKotei");
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColTehaibi_Hachubi");
            cell = CreateCellText("Tehaibi_HachubiCell", StringAlignment.Far);
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColShizaiNoki");
            cell = CreateCellText("ShizaiNokiCell", StringAlignment.Far);
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new global::TORMETO.Controls.TormetoColumn("ColSokoCode");
            cell = CreateCellText("SokoCodeCell");
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new global::TORMETO.Controls.TormetoColumn("ColHitsuyosu");
            cell = CreateCellText("HitsuyosuCell", StringAlignment.Far);
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new global::TORMETO.Controls.TormetoColumn("ColTani");
            cell = CreateCellText("TaniCell");
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new global::TORMETO.Controls.TormetoColumn("ColHikiatesu");
            cell = CreateCellText("HikiatesuCell", StringAlignment.Far);
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new global::TORMETO.Controls.TormetoColumn("ColHachusu");
            cell = CreateCellText("HachusuCell", StringAlignment.Far);
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new global::TORMETO.Controls.TormetoColumn("ColHachuTanka");
            cell = CreateCellText("HachuTankaCell", StringAlignment.Far);
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new global::TORMETO.Controls.TormetoColumn("ColHachuKingaku");
            cell = CreateCellText("HachuKingakuCell", StringAlignment.Far);
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new global::TORMETO.Controls.TormetoColumn("ColNyukasu");
            cell = CreateCellText("NyukasuCell", StringAlignment.Far);
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new global::TORMETO.Controls.TormetoColumn("ColHachuZansu");
            cell = CreateCellText("HachuZansuCell", StringAlignment.Far);
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            base.SetUserResize(this.PelrinixInquiryTable.ViewMain.BodyColumns);

            // 集計行(Foot)領域コラムとセルの作成
            column = new global::TORMETO.Controls.TormetoColumn("ColKotei");
            column.Style = new global::TORMETO.Controls.TormetoColumnStyle(
                DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.ReportTitleBackColor);
            cell = CreateCellFixText("KoteiCell1", "");
            cell.TextHeight = 1.0f;
            column.Cells.Add(cell);
            cell = CreateCellFixText("KoteiCell2", "");
            cell.TextLocation = new PointF(0, 1.0f);
            cell.TextHeight = 1.0f;
            column.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            column = new TormetoColumn("ColTehaibi_Hachubi");
            AddTextFootCell(column, "Tehaibi_HachubiCell1", "Tehaibi_HachubiCell2", StringAlignment.Near);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            column = new TormetoColumn("ColShizaiNoki");
            AddTextFootCell(column, "ShizaiNokiCell1", "ShizaiNokiCell2", StringAlignment.Near);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            column = new global::TORMETO.Controls.TormetoColumn("ColSokoCode");
            AddTextFootCell(column, "SokoCodeCell1", "SokoCodeCell2", StringAlignment.Far);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            column = new global::TORMETO.Controls.TormetoColumn("ColHitsuyosu");
            AddTextFootCell(column, "HitsuyosuCell1", "HitsuyosuCell2", StringAlignment.Far);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            column = new global::TORMETO.Controls.TormetoColumn("ColTani");
            AddTextFootCell(column, "TaniCell1", "TaniCell2", StringAlignment.Near);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            column = new global::TORMETO.Controls.TormetoColumn("ColHikiatesu");
            AddTextFootCell(column, "HikiatesuCell1", "HikiatesuCell2", StringAlignment.Far);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            column = new global::TORMETO.Controls.TormetoColumn("ColHachusu");
            AddTextFootCell(column, "HachusuCell1", "HachusuCell2", StringAlignment.Far);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            column = new global::TORMETO.Controls.TormetoColumn("ColHachuTanka");
            AddTextFootCell(column, "HachuTankaCell1", "HachuTankaCell2", StringAlignment.Far);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            column = new global::TORMETO.Controls.TormetoColumn("ColHachuKingaku");
            AddTextFootCell(column, "HachuKingakuCell1", "HachuKingakuCell2", StringAlignment.Far);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            column = new global::TORMETO.Controls.TormetoColumn("ColNyukasu");
            AddTextFootCell(column, "NyukasuCell1", "NyukasuCell2", StringAlignment.Far);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            column = new global::TORMETO.Controls.TormetoColumn("ColHachuZansu");
            AddTextFootCell(column, "HachuZansuCell1", "HachuZansuCell2", StringAlignment.Far);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            base.SetUserResize(this.PelrinixInquiryTable.ViewMain.FootColumns);
        }

        /// <summary>
        /// Rebuilds the sub-cells inside ColKotei for the current Key2 mode. The cells sit side by
        /// side at cumulative x offsets taken from the stored widths in KomokuColumnList. Because
        /// it is called from InitializeFormItemValues, it runs again whenever the form's items are
        /// initialised, and it must run before SetColWidths addresses these cells by name.
        /// </summary>
        private void InitializeKoteiColumn()
        {
            // This is the base implementation, not this class's override, so the twelve columns
            // built in InitializeView are not created a second time.
            base.InitializeView();

            float edabanWidth = 0;
            float tehaiNo_ChumonNoWidth = 0;
            float tehaibi_NokiWidth = 0;
            float shizaiMeiWidth = 0;
            float tehaiNoWidth = 0;
            float seihinMeiWidth = 0;
            // Only these six item names are read. A name missing from the list leaves its width at
            // 0, which collapses that sub-cell and shifts the cells after it to the left.
            foreach (KomokuItem item in this.ReportController.KomokuColumnList)
            {
                if (item.Name == "Edaban")
                {
                    edabanWidth = item.ColumnWidth;
                }
                else if (item.Name == "TehaiNo_ChumonNo")
                {
                    tehaiNo_ChumonNoWidth = item.ColumnWidth;
                }
                else if (item.Name == "Tehaibi_Noki")
                {
                    tehaibi_NokiWidth = item.ColumnWidth;
                }
                else if (item.Name == "ShizaiMei")
                {
                    shizaiMeiWidth = item.ColumnWidth;
                }
                else if (item.Name == "TehaiNo")
                {
                    tehaiNoWidth = item.ColumnWidth;
                }
                else if (item.Name == "SeihinMei")
                {
                    seihinMeiWidth = item.ColumnWidth;
                }
            }
            // Columnをクリア
            TormetoColumn headColumn = this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"];
            TormetoColumn bodyColumn = this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKotei"];
            headColumn.Cells.Clear();
            bodyColumn.Cells.Clear();
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();

            float koteiCellWidth = 0;
            TormetoCell cell;
            // 見出し工程の精査
            if (this.ReportController.CurrentCondition.Key2 == KomokuID.HachuSakiC)
            {
                // Widths of Edaban 30, TehaiNo_ChumonNo 80, Tehaibi_Noki 70 and ShizaiMei 150
                // place the four cells at x = 0, 30, 110 and 180, and ColKotei becomes 330 wide.
                // Head and body cells share names and positions, so each body value lines up under
                // its caption.
                koteiCellWidth = edabanWidth + tehaiNo_ChumonNoWidth + tehaibi_NokiWidth + shizaiMeiWidth;

                cell = CreateCellFixText("EdabanCell", "No");
                cell.TextLocation = new PointF(0, 0);
                cell.TextWidth = edabanWidth;
                headColumn.Cells.Add(cell);

                cell = CreateCellFixText("TehaiNo_ChumonNoCell", "[手配No]/注文No");
                cell.TextLocation = new PointF(edabanWidth, 0);
                cell.TextWidth = tehaiNo_ChumonNoWidth;
                headColumn.Cells.Add(cell);

                cell = CreateCellFixText("Tehaibi_NokiCell", "手配日/納期");
                cell.TextLocation = new PointF(edabanWidth + tehaiNo_ChumonNoWidth, 0);
                cell.TextWidth = tehaibi_NokiWidth;
                headColumn.Cells.Add(cell);

                cell = CreateCellFixText("ShizaiMeiCell", "製品名/資材名");
                cell.TextLocation = new PointF(edabanWidth + tehaiNo_ChumonNoWidth + tehaibi_NokiWidth, 0);
                cell.TextWidth = shizaiMeiWidth;
                headColumn.Cells.Add(cell);

                cell = CreateCellText("EdabanCell", StringAlignment.Far);
                cell.TextLocation = new PointF(0, 0);
                cell.TextWidth = edabanWidth;
                bodyColumn.Cells.Add(cell);

                cell = CreateCellText("TehaiNo_ChumonNoCell", StringAlignment.Far);
                cell.TextLocation = new PointF(edabanWidth, 0);
                cell.TextWidth = tehaiNo_ChumonNoWidth;
                bodyColumn.Cells.Add(cell);

                cell = CreateCellText("Tehaibi_NokiCell", StringAlignment.Far);
                cell.TextLocation = new PointF(edabanWidth + tehaiNo_ChumonNoWidth, 0);
                cell.TextWidth = tehaibi_NokiWidth;
                bodyColumn.Cells.Add(cell);

                cell = CreateCellText("ShizaiMeiCell");
                cell.TextLocation = new PointF(edabanWidth + tehaiNo_ChumonNoWidth + tehaibi_NokiWidth, 0);
                cell.TextWidth = shizaiMeiWidth;
                bodyColumn.Cells.Add(cell);
            }
            else if (this.ReportController.CurrentCondition.Key2 == KomokuID.SeihinC)
            {
                // The body gets three cells here. Key2MeiCell_KOTEI spans the whole width from x =
                // 0, while TehaiNoCell and SeihinMeiCell lie over the same area.
                // ViewMain_DemandCellData gives the spanning cell text only on TotalDataSeihin
                // rows and the other two only on other row kinds, so on any row only one layer
                // carries text. For example, TehaiNo 60 plus SeihinMei 200 makes both ColKotei and
                // the spanning cell 260 wide.
                koteiCellWidth = tehaiNoWidth + seihinMeiWidth;

                cell = CreateCellFixText("TehaiNoCell", "手配No");
                cell.TextLocation = new PointF(0, 0);
                cell.TextWidth = tehaiNoWidth;
                headColumn.Cells.Add(cell);

                cell = CreateCellFixText("SeihinMeiCell", "製品名");
                cell.TextLocation = new PointF(tehaiNoWidth, 0);
                cell.TextWidth = seihinMeiWidth;
                headColumn.Cells.Add(cell);

                cell = CreateCellText("Key2MeiCell_KOTEI");
                cell.TextLocation = new PointF(0, 0);
                cell.TextWidth = koteiCellWidth;
                bodyColumn.Cells.Add(cell);

                cell = CreateCellText("TehaiNoCell", StringAlignment.Far);
                cell.TextLocation = new PointF(0, 0);
                cell.TextWidth = tehaiNoWidth;
                bodyColumn.Cells.Add(cell);

                cell = CreateCellText("SeihinMeiCell");
                cell.TextLocation = new PointF(tehaiNoWidth, 0);
                cell.TextWidth = seihinMeiWidth;
                bodyColumn.Cells.Add(cell);
            }

            // For a Key2 value other than HachuSakiC or SeihinC, no sub-cells are added and
            // ColKotei is set to width 0 in all three regions.
            this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"].TextWidth = koteiCellWidth;
            this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKotei"].TextWidth = koteiCellWidth;
            this.PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].TextWidth = koteiCellWidth;
            base.SetUserResize(this.PelrinixInquiryTable.ViewMain.HeadColumns);
            base.SetUserResize(this.PelrinixInquiryTable.ViewMain.BodyColumns);

            // The layout is recomputed after the cells change so that the new offsets and widths
            // take effect.
            this.PelrinixInquiryTable.ViewMain.UpdateLayout();
        }

        private void AddTextFootCell(global::TORMETO.Controls.TormetoColumn column, string cell1Name, string cell2Name, StringAlignment alignment)
        {
            global::TORMETO.Controls.TormetoCell cell = CreateCellText(cell1Name, alignment);
            cell.TextHeight = 1.0f;
            column.Cells.Add(cell);
            cell = CreateCellText(cell2Name, alignment);
            cell.TextLocation = new PointF(0, 1.0f);
            cell.TextHeight = 1.0f;
            column.Cells.Add(cell);
        }

        /// <summary>
        /// Adds tree nodes after the base processing, but only in grouped mode, meaning Key1 is not
        /// KeiNashi. Each distinct Key1Code among the Keikaku_TotalData rows becomes one node. The
        /// code serves as both the node key and its Tag, and the text is built from the first row
        /// of that group.
        /// </summary>
        protected override void UpdateRowCount()
        {
            base.UpdateRowCount();

            if (this.ReportController.CurrentCondition.Key1 != KomokuID.KeiNashi)
            {
                string strText = string.Empty;

                foreach (var item in this.ViewDocument.ReportResult
                    .Where(be => be.DataKubun == BES3B00.DataKubunType.Keikaku_TotalData)
                    .GroupBy(be => be.Key1Code))
                {
                    // A code already present in the tree is skipped, so calling this again for the
                    // same result does not duplicate nodes.
                    if (!this.PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary(item.Key))
                    {
                        var obj = item.First();

                        // ツリー構造に表示する際は、旧業務のロジックに基づきコードを検索しやすいロジックに書き換えています
                        strText = KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, item.Key, obj.Key1Mei1);
                        var node = this.PelrinixInquiryTable.TreeView.Nodes.Add(item.Key, strText);
                        node.Tag = item.Key;
                    }
                }

                // The first node is made the selected node whenever any exist. UpdateViewData
                // depends on a selected node in grouped mode because it filters by that node's
                // Tag.
                if (this.PelrinixInquiryTable.TreeView.Nodes.Count > 0)
                {
                    this.TreeViewSelectedNode = this.PelrinixInquiryTable.TreeView.Nodes[0];
                }
            }
        }

        /// <summary>
        /// Writes the footer totals, reading DisplayEntity, so it must run after UpdateViewData has
        /// filtered that list. In HachuSakiC mode without IsTankaSeihin it returns at once and
        /// writes nothing to the footer.
        /// </summary>
        private void UpdateFooter()
        {
            if (this.ViewDocument == null)
            {
                return;
            }
            // 集計３の場合総指示数はないので表示しない
            if (this.ReportController.CurrentCondition.Key2 == KomokuID.HachuSakiC && !this.ReportController.CurrentCondition.IsTankaSeihin)
            {
                return;
            }

            // The period total (KikanData) is read from the full ReportResult because grouped
            // DisplayEntity lists exclude KikanData rows.
            BES3B00 entity1 = this.ViewDocument.ReportResult.Find(entity => entity.DataKubun == BES3B00.DataKubunType.KikanData);
            int row = 0;

            if (this.ReportController.CurrentCondition.Key1 != KomokuID.KeiNashi)
            {
                BES3B00 entity2 = this.ViewDocument.DisplayEntity.Find(entity => entity.DataKubun == BES3B00.DataKubunType.Keikaku_TotalData);
                UpdateFootCellValue(entity2, row++);
            }
            UpdateFootCellValue(entity1, row);
        }

        /// <summary>
        /// Writes one footer line from one total row. A null row returns before anything is
        /// written. A row index other than 0 or 1 formats the values but writes nowhere.
        /// </summary>
        private void UpdateFootCellValue(BES3B00 target, int row)
        {
            if (target == null)
            {
                return;
            }
            // The amount is always formatted with zero decimal digits. The five quantity strings
            // are formatted only when Key2 is SeihinC, using the row's SuryoKetaShizai digit
            // count. In any other mode they stay empty, and the empty strings are written, which
            // blanks those footer cells.
            string strHitsuyosu = string.Empty;
            string strHikiatesu = string.Empty;
            string strHachusu = string.Empty;
            string strHachuKingaku = string.Empty;
            string strNyukasu = string.Empty;
            string strHachuZansu = string.Empty;
            // 小数点以下は受け付けない
            strHachuKingaku = ClTool.GetDisplayString(target.HachuKingaku, Digit.Zero, NumericEditType.Separate, false, false);
            // 指図数集計(計画)の場合
            if (this.ReportController.CurrentCondition.Key2 == KomokuID.SeihinC)
            {
                strHitsuyosu = ClTool.GetDisplayString(target.Hitsuyosu, target.SuryoKetaShizai, NumericEditType.NonSeparate, false, false);
                strHikiatesu = ClTool.GetDisplayString(target.Hikiatesu, target.SuryoKetaShizai, NumericEditType.NonSeparate, false, false);
                strHachusu = ClTool.GetDisplayString(target.Hachusu, target.SuryoKetaShizai, NumericEditType.NonSeparate, false, false);
                strNyukasu = ClTool.GetDisplayString(target.Nyukasu, target.SuryoKetaShizai, NumericEditType.NonSeparate, false, false);
                strHachuZansu = ClTool.GetDisplayString(target.HachuZansu, target.SuryoKetaShizai, NumericEditType.NonSeparate, false, false);
            }
            switch (row)
            {
                case 0:
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("HitsuyosuCell1", strHitsuyosu);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("HikiatesuCell1", strHikiatesu);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("HachusuCell1", strHachusu);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("HachuKingakuCell1", strHachuKingaku);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("NyukasuCell1", strNyukasu);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("HachuZansuCell1", strHachuZansu);
                    break;
                case 1:
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("HitsuyosuCell2", strHitsuyosu);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("HikiatesuCell2", strHikiatesu);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("HachusuCell2", strHachusu);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("HachuKingakuCell2", strHachuKingaku);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("NyukasuCell2", strNyukasu);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("HachuZansuCell2", strHachuZansu);
                    break;
            }
        }

        /// <summary>
        /// 画面表示の体裁を整えます。
        /// </summary>
        private void UpdateViewData()
        {
            // The grid is reset before the null check, so a missing document still leaves the grid
            // with no rows.
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();

            if (this.ViewDocument == null)
            {
                return;
            }

            // 集計なしの場合
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.KeiNashi)
            {
                // In ungrouped mode, DisplayEntity is assigned the ReportResult list itself rather
                // than a filtered copy. ViewMain_DemandCellData, ExecuteZoom and GetRowCopyData
                // all index into DisplayEntity, so every row they address comes from this list.
                this.ViewDocument.DisplayEntity = this.ViewDocument.ReportResult;
            }
            else  // 集計有りの場合
            {
                // In grouped mode, a new list holds only the rows whose Key1Code equals the
                // selected node's Tag, and the KikanData period row is excluded. The Tag is the
                // Key1Code string stored by UpdateRowCount, so a selected node must exist when
                // this runs.
                this.ViewDocument.DisplayEntity = this.ViewDocument.ReportResult.Where(be => be.Key1Code == (string)this.TreeViewSelectedNode.Tag &&
                               (be.DataKubun != BES3B00.DataKubunType.KikanData)).ToList();
            }

            if (this.ViewDocument.DisplayEntity.Count > 0)
            {
                // The grid's DataRowCount is set one below the entity count, so 5 entities give 4.
                // The record count text counts only KeikakuData rows and ignores the other
                // DataKubun kinds. With an empty list, DataRowCount stays 0 and the record count
                // text is not changed.
                this.PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count - 1;
                this.RecordCount.Text = string.Format("{0}件", this.ViewDocument.DisplayEntity.Count(entity => entity.DataKubun == BES3B00.DataKubunType.KeikakuData));

                this.StatusBar.Update();
            }

            // The view scrolls to the top and redraws, which makes it request cell data again. The
            // footer is filled only after DisplayEntity is in place.
            this.PelrinixInquiryTable.ViewMain.TabStop = true;
            this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.Top);
            this.PelrinixInquiryTable.ViewMain.UpdateView();
            this.UpdateFooter();

            // Focus goes to the grid in ungrouped mode, where the tree is hidden by SetColWidths,
            // and to the tree otherwise.
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.KeiNashi)
            {
                this.PelrinixInquiryTable.ViewMain.Focus();
            }
            else
            {
                this.PelrinixInquiryTable.TreeView.Select();
            }
        }

        #endregion Private methods

        #region Overrides

        /// <summary>
        /// 帳票の初期化
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // 入力支援、フォーム、電卓の場所記憶用の固有キーをセット。
            // InitialDirectoryKeyがGetFormSettingDirectory()で取得するパスの末尾になります。
            this.ReportController.InitialDirectoryKey = Key;
            // 条件バーの設定 ↓
            this.RangeDate.CalendarStyle = this.ReportController.SysInfo.Nengo;
            // Both date ranges take their era style from SysInfo.Nengo and their first-focus
            // setting from InputDateSetting, and are then loaded with the stored from/to dates
            // from CurrentCondition.
            this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
            this.RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            this.RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;

            // 手配Noの精査
            int num = 0;
            int maxLength = 0;
            // DenpyoNoKeta sets the input length of the number range. Ribit6 allows 6 digits up to
            // 999999, and any other value allows 8 digits up to 99999999. ViewMain_DemandCellData
            // pads the bracketed numbers it shows to the same 6 or 8 characters.
            if (this.ReportController.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.Ribit6)
            {
                maxLength = 6;
                num = 999999;
            }
            else
            {
                maxLength = 8;
                num = 99999999;
            }
            this.RangeNumberBoxTehaiNo.MaxLength = maxLength;
            this.RangeNumberBoxTehaiNo.MaxLimit = num;
            // A stored bound of 0 is shown as an empty box. RetrieveFormItemValues turns an empty
            // box back into 0, so 0 and empty mean "no bound" in both directions.
            this.RangeNumberBoxTehaiNo.TextFrom = this.ReportController.CurrentCondition.CalcNoFrom == 0 ? string.Empty : this.ReportController.CurrentCondition.CalcNoFrom.ToString();
            this.RangeNumberBoxTehaiNo.TextTo = this.ReportController.CurrentCondition.CalcNoTo == 0 ? string.Empty : this.ReportController.CurrentCondition.CalcNoTo.ToString();

            this.RangeDateNoki.CalendarStyle = this.ReportController.SysInfo.Nengo;
            this.RangeDateNoki.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
            this.RangeDateNoki.FromIntDate = this.ReportController.CurrentCondition.NokiFrom;
            this.RangeDateNoki.ToIntDate = this.ReportController.CurrentCondition.NokiTo;

            // 製品別の場合は表示しないように条件バーを調整
            if (this.ReportController.CurrentCondition.Key2 == KomokuID.SeihinC)
            {
                // In SeihinC mode the controls are only hidden. They keep the values loaded above,
                // so RetrieveFormItemValues writes the same bounds back unchanged.
                this.RangeNumberBoxTehaiNo.Visible = false;
                this.RangeDateNoki.Visible = false;
            }
            else
            {
                this.RangeNumberBoxTehaiNo.Visible = true;
                this.RangeDateNoki.Visible = true;
            }

            // This runs after Key2 is known, because it branches on Key2 and reads widths from
            // KomokuColumnList. It also clears the grid rows.
            this.InitializeKoteiColumn();

            // 集計なしの精査
            string footCell1 = string.Empty;
            string footCell2 = string.Empty;
            float footCount = 0;
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.KeiNashi)
            {
                this.PelrinixInquiryTable.TreeViewTitle = string.Empty;
                footCell1 = "期 間  合 計";
                footCount = 1;
            }
            else
            {
                this.PelrinixInquiryTable.TreeViewTitle = this.ReportController.SysInfo.GetName(this.ReportController.CurrentCondition.Key1, false);
                footCell1 = KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, true) + "計";
                footCell2 = "期 間  合 計";
                footCount = 2;
            }
            // 集計行の精査
            this.PelrinixInquiryTable.ViewMain.FootTextHeight = footCount;
            this.PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].Cells["KoteiCell1"].CellStyle.FixText = footCell1;
            this.PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].Cells["KoteiCell2"].CellStyle.FixText = footCell2;
        }

        protected override void RetrieveFormItemValues()
        {
            base.RetrieveFormItemValues();
            // Reverses InitializeFormItemValues, copying the three ranges back into
            // CurrentCondition after the base class has read its own items. CompleteCurrent and
            // then Exchange are called on each date range before its FromIntDate and ToIntDate are
            // read.
            this.RangeDate.CompleteCurrent();
            this.RangeDate.Exchange();
            this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
            this.ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;
            string strTehaiNoFrom = this.RangeNumberBoxTehaiNo.TextFrom;
            // Empty text becomes 0, so "" and "1200" give 0 and 1200. The box's MaxLength of 6 or
            // 8 digits keeps the parsed value well within int range.
            this.ReportController.CurrentCondition.CalcNoFrom = string.IsNullOrEmpty(strTehaiNoFrom) ? 0 : int.Parse(strTehaiNoFrom);
            string strTehaiNoTo = this.RangeNumberBoxTehaiNo.TextTo;
            this.ReportController.CurrentCondition.CalcNoTo = string.IsNullOrEmpty(strTehaiNoTo) ? 0 : int.Parse(strTehaiNoTo);
            this.RangeDateNoki.CompleteCurrent();
            this.RangeDateNoki.Exchange();
            this.ReportController.CurrentCondition.NokiFrom = this.RangeDateNoki.FromIntDate;
            this.ReportController.CurrentCondition.NokiTo = this.RangeDateNoki.ToIntDate;
        }

        /// <summary>
        /// 集計リストのセレクト時に抽出結果一覧を更新します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
        {
            // Each tree selection refilters DisplayEntity, so the grid rows, the record count and
            // the footer subtotal all follow the selected Key1 group.
            this.UpdateViewData();
        }

        /// <summary>
        /// Supplies the text of one body cell on demand, keyed by cell name and by row index into
        /// DisplayEntity. The shown field depends on the row's DataKubun (KeikakuData,
        /// TotalDataSeihin or ChuShisji) and on Key2. Any combination not matched leaves NewValue
        /// unset, so the cell stays blank. Assigning a fresh TormetoRowCell to args.RowCell lets
        /// that one row override the cell style, which is how alignment and borders are set per row
        /// below.
        /// </summary>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            if (this.ViewDocument == null || this.ViewDocument.DisplayEntity == null)
            {
                return;
            }
            // A row index at or past the end of DisplayEntity gets no value, which also keeps the
            // indexer below from going out of range.
            if (args.RowIndex >= (int)this.ViewDocument.DisplayEntity.Count)
            {
                return;
            }

            BES3B00 entity = this.ViewDocument.DisplayEntity[args.RowIndex];
            
            TormetoRowCell rowCell = new TormetoRowCell(args.Name);

            if (args.Name == "EdabanCell")
            {
                // The row cell is attached for every Edaban request, including those that end up
                // blank. TotalDataSeihin rows get the ■ mark, and KeikakuData rows get their
                // Edaban.
                args.RowCell = rowCell;   //特別扱いの列
                if (entity.DataKubun == BES3B00.DataKubunType.TotalDataSeihin)
                {
                    args.NewValue = "■";
                    return;
                }
                else if (entity.DataKubun == BES3B00.DataKubunType.KeikakuData)
                {
                    args.NewValue = entity.Edaban;
                    return;
                }
            }
            // 手配No（注文No）
            else if (args.Name == "TehaiNo_ChumonNoCell")
            {
                if (entity.DataKubun == BES3B00.DataKubunType.TotalDataSeihin)
                {
                    // For TotalDataSeihin rows, TehaiNo is right-aligned in a 6- or 8-character
                    // field using the composite format alignment and then wrapped in brackets.
                    // With keta 6 and TehaiNo 123 this gives "[   123]". KeikakuData rows show
                    // ChumonNo only when it is nonzero.
                    int keta = this.ReportController.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.Ribit6 ? 6 : 8;
                    args.NewValue = "[" + String.Format("{0," + keta.ToString() + "}", entity.TehaiNo) + "]";
                    return;
                }
                else if (entity.DataKubun == BES3B00.DataKubunType.KeikakuData && entity.ChumonNo != 0)
                {
                    args.NewValue = entity.ChumonNo;
                    return;
                }
            }
            // 手配日/納期
            else if (args.Name == "Tehaibi_NokiCell")
            {
                if (entity.DataKubun == BES3B00.DataKubunType.TotalDataSeihin)
                {
                    // TotalDataSeihin rows show Tehaibi. Every other row kind, ChuShisji included,
                    // shows NokiShizai. An empty date leaves the cell blank, and dates use the
                    // Wareki style with SysInfo.Nengo.
                    if (entity.Tehaibi != IntDate.Empty)
                    {
                        args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, 1, entity.Tehaibi, DateDisplayStyle.Wareki);
                        return;
                    }
                }
                else if (entity.NokiShizai != IntDate.Empty)
                {
                    args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, 1, entity.NokiShizai, DateDisplayStyle.Wareki);
                    return;
                }
            }
            // 手配日(発注日)
            else if (args.Name == "Tehaibi_HachubiCell")
            {
                if (entity.DataKubun == BES3B00.DataKubunType.KeikakuData)
                {
                    // This cell is filled for KeikakuData rows only, with no empty-date check. The
                    // ShizaiNoki cell below does skip an empty NokiSeihin.
                    args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, 1, entity.Tehaibi, DateDisplayStyle.Wareki);
                }
            }
            // 納期
            else if (args.Name == "ShizaiNokiCell")
            {
                if (entity.DataKubun == BES3B00.DataKubunType.KeikakuData && entity.NokiSeihin != IntDate.Empty)
                {
                    args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, 1, entity.NokiSeihin, DateDisplayStyle.Wareki);
                }
            }
            // 製品名/資材名
            else if (args.Name == "ShizaiMeiCell")
            {
                if (entity.DataKubun == BES3B00.DataKubunType.TotalDataSeihin)
                {
                    // TotalDataSeihin rows show the Key2 code and name. KeikakuData rows show
                    // ShizaiCode together with ShizaiMei when IsScdSeihin is set, and only
                    // ShizaiMei otherwise. OnOutputSettings redraws the grid when that flag
                    // changes.
                    args.NewValue = KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, entity.Key2Code, entity.Key2Mei1);
                    return;
                }
                else if (entity.DataKubun == BES3B00.DataKubunType.KeikakuData)
                {
                    if (this.ReportController.CurrentCondition.IsScdSeihin)
                    {
                        args.NewValue = KomokuEdit.EditCode(KomokuID.SeihinC, this.ReportController.SysInfo, entity.ShizaiCode, entity.ShizaiMei);
                        return;
                    }
                    else
                    {
                        args.NewValue = entity.ShizaiMei;
                        return;
                    }
                }
                else if (entity.DataKubun == BES3B00.DataKubunType.ChuShisji)
                {
                    // ChuShisji rows get a centred bracketed label made of Key2's classification
                    // name and 計. The centring is applied through this row's own RowCell, not the
                    // shared cell style.
                    args.RowCell = rowCell;   //特別扱いの列
                    rowCell.CellStyle.Alignment = StringAlignment.Center;
                    args.NewValue = "【" + KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, true) + "計】";
                    return;
                }
            }
            // 手配No
            else if (args.Name == "TehaiNoCell")
            {
                // On TotalDataSeihin rows this cell is drawn with no border and no text, leaving
                // the spanning Key2MeiCell_KOTEI to show the group. Other rows get full borders,
                // and only KeikakuData rows get the TehaiNo.
                args.RowCell = rowCell;   //特別扱いの列
                if (entity.DataKubun == BES3B00.DataKubunType.TotalDataSeihin)
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.NoSide;
                }
                else
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.All;
                    if (entity.DataKubun == BES3B00.DataKubunType.KeikakuData)
                    {
                        args.NewValue = entity.TehaiNo;
                        return;
                    }
                }
            }
            // 製品名
            else if (args.Name == "SeihinMeiCell")
            {
                // Follows the same border rule as TehaiNoCell. KeikakuData rows show SeihinCode
                // with SeihinMei when IsScdShizai is set, and only SeihinMei otherwise. ChuShisji
                // rows get the same centred classification label as ShizaiMeiCell.
                args.RowCell = rowCell;   //特別扱いの列
                if (entity.DataKubun == BES3B00.DataKubunType.TotalDataSeihin)
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.NoSide;
                }
                else
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.All;
                    if (entity.DataKubun == BES3B00.DataKubunType.KeikakuData)
                    {
                        if (this.ReportController.CurrentCondition.IsScdShizai)
                        {
                            args.NewValue = KomokuEdit.EditCode(KomokuID.HachuSakiC, this.ReportController.SysInfo, entity.SeihinCode, entity.SeihinMei);
                            return;
                        }
                        else
                        {
                            args.NewValue = entity.SeihinMei;
                            return;
                        }
                    }
                    else if (entity.DataKubun == BES3B00.DataKubunType.ChuShisji)
                    {
                        rowCell.CellStyle.Alignment = StringAlignment.Center;
                        args.NewValue = "【" + KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, true) + "計】";
                        return;
                    }
                }
            }
            // 見出し行の工程(説明行追加)
            else if (args.Name == "Key2MeiCell_KOTEI")
            {
                // The ■ mark plus the Key2 code and name appear only on TotalDataSeihin rows.
                // Those are the only rows where the TehaiNoCell and SeihinMeiCell lying under this
                // spanning cell are blank and borderless.
                if (entity.DataKubun == BES3B00.DataKubunType.TotalDataSeihin)
                {
                    args.NewValue = "■" + KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, entity.Key2Code, entity.Key2Mei1);
                    return;
                }
            }
            // 倉庫
            else if (args.Name == "SokoCodeCell")
            {
                // The warehouse field swaps with the mode. HachuSakiC shows SokoCodeSeihin on
                // TotalDataSeihin rows and SokoCodeShizai on KeikakuData rows, and any other Key2
                // does the reverse.
                if (this.ReportController.CurrentCondition.Key2 == KomokuID.HachuSakiC)
                {
                    if (entity.DataKubun == BES3B00.DataKubunType.TotalDataSeihin)
                    {
                        args.NewValue = entity.SokoCodeSeihin;
                        return;
                    }
                    else if (entity.DataKubun == BES3B00.DataKubunType.KeikakuData)
                    {
                        args.NewValue = entity.SokoCodeShizai;
                        return;
                    }
                }
                else
                {
                    if (entity.DataKubun == BES3B00.DataKubunType.TotalDataSeihin)
                    {
                        args.NewValue = entity.SokoCodeShizai;
                        return;
                    }
                    else if (entity.DataKubun == BES3B00.DataKubunType.KeikakuData)
                    {
                        args.NewValue = entity.SokoCodeSeihin;
                        return;
                    }
                }
            }

            // 必要数
            else if (args.Name == "HitsuyosuCell")
            {
                // KeikakuData rows, plus ChuShisji rows in SeihinC mode, show Hitsuyosu with the
                // SuryoKetaShizai digits. TotalDataSeihin rows in HachuSakiC mode show Seisakusu
                // with SuryoKetaSeihin digits instead, and TaniCell pairs that value with
                // TaniSeihin.
                if (entity.DataKubun == BES3B00.DataKubunType.KeikakuData
                    || (this.ReportController.CurrentCondition.Key2 == KomokuID.SeihinC 
                        && entity.DataKubun == BES3B00.DataKubunType.ChuShisji))
                {
                    args.NewValue = ClTool.GetDisplayString(entity.Hitsuyosu, entity.SuryoKetaShizai, NumericEditType.NonSeparate, false, false);
                    return;
                }
                else if (entity.DataKubun == BES3B00.DataKubunType.TotalDataSeihin 
                    && this.ReportController.CurrentCondition.Key2 == KomokuID.HachuSakiC)
                {
                    args.NewValue = ClTool.GetDisplayString(entity.Seisakusu, entity.SuryoKetaSeihin, NumericEditType.NonSeparate, false, false);
                    return;
                }
            }
            // 必要数表示単位
            else if (args.Name == "TaniCell")
            {
                if (entity.DataKubun == BES3B00.DataKubunType.KeikakuData)
                {
                    args.NewValue = entity.TaniShizai;
                    return;
                }
                else if (entity.DataKubun == BES3B00.DataKubunType.TotalDataSeihin
                    && this.ReportController.CurrentCondition.Key2 == KomokuID.HachuSakiC)
                {
                    args.NewValue = entity.TaniSeihin;
                    return;
                }
            }
            // 引当数
            else if (args.Name == "HikiatesuCell")
            {
                // Shown on KeikakuData rows and, in SeihinC mode, on ChuShisji rows. Unlike the
                // ordered-quantity cells, it is not blanked for rows without an order.
                if (entity.DataKubun != BES3B00.DataKubunType.TotalDataSeihin)
                {
                    if (entity.DataKubun == BES3B00.DataKubunType.KeikakuData
                        || (this.ReportController.CurrentCondition.Key2 == KomokuID.SeihinC 
                            && entity.DataKubun == BES3B00.DataKubunType.ChuShisji))
                    {
                        args.NewValue = ClTool.GetDisplayString(entity.Hikiatesu, entity.SuryoKetaShizai, NumericEditType.NonSeparate, false, false);
                        return;
                    }
                }
            }
            else if (args.Name == "HachusuCell")
            {
                if (entity.DataKubun != BES3B00.DataKubunType.TotalDataSeihin)
                {
                    // A KeikakuData row whose ChumonNo or Hachusu is 0 leaves this cell blank
                    // instead of showing 0. The same test blanks HachuTanka, HachuKingaku, Nyukasu
                    // and HachuZansu, so such a row shows only its required and allocated
                    // quantities.
                    if (entity.DataKubun == BES3B00.DataKubunType.KeikakuData && (entity.ChumonNo == 0 || entity.Hachusu == 0))
                    {
                        return;
                    }
                    if (entity.DataKubun == BES3B00.DataKubunType.KeikakuData
                        || (this.ReportController.CurrentCondition.Key2 == KomokuID.SeihinC 
                            && entity.DataKubun == BES3B00.DataKubunType.ChuShisji))
                    {
                        args.NewValue = ClTool.GetDisplayString(entity.Hachusu, entity.SuryoKetaShizai, NumericEditType.NonSeparate, false, false);
                        return;
                    }
                }
            }
            else if (args.Name == "HachuTankaCell")
            {
                // Shown only on KeikakuData rows that have both a ChumonNo and a nonzero Hachusu,
                // formatted with the row's own TankaKeta digits.
                if (entity.DataKubun == BES3B00.DataKubunType.KeikakuData && entity.ChumonNo != 0 && entity.Hachusu != 0)
                {
                    args.NewValue = ClTool.GetDisplayString(entity.HachuTanka, entity.TankaKeta, NumericEditType.FillSeparateZero, false, false);
                    return;
                }
            }
            // 発注金額
            else if (args.Name == "HachuKingakuCell")
            {
                // This cell is shown for every row kind except TotalDataSeihin and KeikakuData
                // rows without an order, whatever the Key2 mode. It uses zero decimal digits, and
                // the fourth argument of GetDisplayString is true only for KeikakuData rows.
                if (entity.DataKubun == BES3B00.DataKubunType.TotalDataSeihin
                    || (entity.DataKubun == BES3B00.DataKubunType.KeikakuData && (entity.ChumonNo == 0 || entity.Hachusu == 0)))
                {
                    return;
                }
                bool multiSeihin = entity.DataKubun == BES3B00.DataKubunType.KeikakuData;
                args.NewValue = ClTool.GetDisplayString(entity.HachuKingaku, Digit.Zero, NumericEditType.Separate, multiSeihin, false);
            }
            // 入荷数
            else if (args.Name == "NyukasuCell")
            {
                // Nyukasu and HachuZansu follow the Hachusu rule. They are blank on KeikakuData
                // rows without an order, and otherwise shown on KeikakuData rows and on ChuShisji
                // rows in SeihinC mode.
                if (entity.DataKubun == BES3B00.DataKubunType.KeikakuData && (entity.ChumonNo == 0 || entity.Hachusu == 0))
                {
                    return;
                }
                if (entity.DataKubun == BES3B00.DataKubunType.KeikakuData
                    || (this.ReportController.CurrentCondition.Key2 == KomokuID.SeihinC 
                        && entity.DataKubun == BES3B00.DataKubunType.ChuShisji))
                {
                    args.NewValue = ClTool.GetDisplayString(entity.Nyukasu, entity.SuryoKetaShizai, NumericEditType.NonSeparate, false, false);
                    return;
                }
            }
            else if (args.Name == "HachuZansuCell")
            {
                if (entity.DataKubun == BES3B00.DataKubunType.KeikakuData && (entity.ChumonNo == 0 || entity.Hachusu == 0))
                {
                    return;
                }
                if (entity.DataKubun == BES3B00.DataKubunType.KeikakuData 
                    || (this.ReportController.CurrentCondition.Key2 == KomokuID.SeihinC 
                        && entity.DataKubun == BES3B00.DataKubunType.ChuShisji))
                {
                    args.NewValue = ClTool.GetDisplayString(entity.HachuZansu, entity.SuryoKetaShizai, NumericEditType.NonSeparate, false, false);
                    return;
                }
            }
        }

        /// <summary>
        /// A resize of the ColKotei body column moves only its last sub-cell, in head and body
        /// together. That sub-cell is ShizaiMeiCell in HachuSakiC mode or SeihinMeiCell in SeihinC
        /// mode, being the last ones added by InitializeKoteiColumn.
        /// </summary>
        protected override void ViewMain_ColumnUserResized(object sender, ColumnUserResizedEventArgs e)
        {
            base.ViewMain_ColumnUserResized(sender, e);

            global::TORMETO.Controls.TormetoView view = this.PelrinixInquiryTable.ViewMain;
            if (e.ResizedTarget == ResizedTarget.BodyCell && e.TargetName == "ColKotei")
            {
                global::TORMETO.Controls.TormetoColumn column = view.HeadColumns[e.TargetName];
                // If the new width would fall below MinColumnWidth, the increase is rewritten so
                // the cell ends at width 5. For example, a 40-wide cell dragged by -38 with a
                // minimum of 10 would become 2, so IncreasedWidth becomes -35 and the cell becomes
                // 5.
                if (column.Cells[column.Cells.Count - 1].TextWidth + e.IncreasedWidth < this.MinColumnWidth)
                {
                    e.IncreasedWidth = -1 * (column.Cells[column.Cells.Count - 1].TextWidth - 5);
                }

                global::TORMETO.Controls.TormetoCell cell = column.Cells[column.Cells.Count - 1];
                cell.TextWidth = cell.TextWidth + e.IncreasedWidth;

                column = view.BodyColumns[e.TargetName];
                cell = column.Cells[column.Cells.Count - 1];
                cell.TextWidth = cell.TextWidth + e.IncreasedWidth;

                // In SeihinC mode the spanning Key2MeiCell_KOTEI grows by the same amount, so it
                // still covers the full column.
                if (this.ReportController.CurrentCondition.Key2 == KomokuID.SeihinC)
                {
                    cell = column.Cells["Key2MeiCell_KOTEI"];
                    cell.TextWidth = cell.TextWidth + e.IncreasedWidth;
                }
            }
            else if (e.ResizedTarget == ResizedTarget.HeadCell)
            {
                // For a head-cell resize, the ColKotei head and body go through AdjustColumnResize
                // and the foot through AdjustColumnResizeForFoot, using the same event arguments.
                // In SeihinC mode the spanning body cell is widened directly by IncreasedWidth.
                this.AdjustColumnResize(view.HeadColumns["ColKotei"], e);

                global::TORMETO.Controls.TormetoColumn column = view.BodyColumns["ColKotei"];
                if (this.ReportController.CurrentCondition.Key2 == KomokuID.SeihinC)
                {
                    global::TORMETO.Controls.TormetoCell cell = column.Cells["Key2MeiCell_KOTEI"];
                    cell.TextWidth = cell.TextWidth + e.IncreasedWidth;
                }
                this.AdjustColumnResize(column, e);

                this.AdjustColumnResizeForFoot(view.FootColumns["ColKotei"], e);
            }
        }

        /// <summary>
        /// Applies the widths stored in KomokuColumnList to the grid. An item whose ColumnName
        /// matches a grid column sets that column in all three regions. The ColKotei sub-cell items
        /// apply only in the Key2 mode that created those cells and add to sumWidth, which then
        /// becomes ColKotei's width. For example, in SeihinC mode TehaiNo 60 and SeihinMei 200 give
        /// 260, and the HachuSakiC items are skipped.
        /// </summary>
        protected override void SetColWidths()
        {
            float sumWidth = 0;
            foreach (KomokuItem item in this.ReportController.KomokuColumnList)
            {
                // Sub-cell items are expected to have no matching grid column, so they fall
                // through to the name checks below. Index 0 addresses ColKotei because
                // InitializeView adds it first.
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.FootColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                }
                else if (item.Name == "TehaiNo")
                {
                    if (this.ReportController.CurrentCondition.Key2 == KomokuID.SeihinC)
                    {
                        sumWidth += item.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["TehaiNoCell"].TextWidth = item.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["TehaiNoCell"].TextWidth = item.ColumnWidth;
                    }
                }
                else if (item.Name == "SeihinMei")
                {
                    if (this.ReportController.CurrentCondition.Key2 == KomokuID.SeihinC)
                    {
                        sumWidth += item.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["SeihinMeiCell"].TextWidth = item.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["SeihinMeiCell"].TextWidth = item.ColumnWidth;
                    }
                }
                else if (item.Name == "Edaban")
                {
                    if (this.ReportController.CurrentCondition.Key2 == KomokuID.HachuSakiC)
                    {
                        sumWidth += item.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["EdabanCell"].TextWidth = item.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["EdabanCell"].TextWidth = item.ColumnWidth;
                    }
                }
                else if (item.Name == "TehaiNo_ChumonNo")
                {
                    if (this.ReportController.CurrentCondition.Key2 == KomokuID.HachuSakiC)
                    {
                        sumWidth += item.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["TehaiNo_ChumonNoCell"].TextWidth = item.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["TehaiNo_ChumonNoCell"].TextWidth = item.ColumnWidth;
                    }
                }
                else if (item.Name == "Tehaibi_Noki")
                {
                    if (this.ReportController.CurrentCondition.Key2 == KomokuID.HachuSakiC)
                    {
                        sumWidth += item.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["Tehaibi_NokiCell"].TextWidth = item.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["Tehaibi_NokiCell"].TextWidth = item.ColumnWidth;
                    }
                }
                else if (item.Name == "ShizaiMei")
                {
                    if (this.ReportController.CurrentCondition.Key2 == KomokuID.HachuSakiC)
                    {
                        sumWidth += item.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["ShizaiMeiCell"].TextWidth = item.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["ShizaiMeiCell"].TextWidth = item.ColumnWidth;
                    }
                }
                else if (item.Name == "TreeView")
                {
                    // The TreeView item stores the splitter position between the tree and the
                    // grid, not a column width.
                    this.PelrinixInquiryTable.SplitterDistance = (int)item.ColumnWidth;
                }
            }
            // If no sub-cell item matched the mode, sumWidth stays 0 and ColKotei collapses.
            this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"].TextWidth = sumWidth;
            this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKotei"].TextWidth = sumWidth;
            this.PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].TextWidth = sumWidth;

            // 集計なしの場合は Treeを閉じる
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.KeiNashi)
            {
                this.PelrinixInquiryTable.TreeViewVisible = false;
            }
            else
            {
                this.PelrinixInquiryTable.TreeViewVisible = true;
            }

            // Optional columns are hidden by setting their width to 0 in all three regions.
            // HachuSakiC mode decides by the Seihin flags and other modes by the Shizai flags, and
            // HachuTanka and HachuKingaku are always hidden together. HachuSakiC mode also always
            // hides both date columns, since it carries its dates in ColKotei's Tehaibi_NokiCell.
            if (this.ReportController.CurrentCondition.Key2 == KomokuID.HachuSakiC)
            {
                if (!this.ReportController.CurrentCondition.IsTankaSeihin)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHachuTanka"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHachuTanka"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColHachuTanka"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHachuKingaku"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHachuKingaku"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColHachuKingaku"].TextWidth = 0;
                }
                if (!this.ReportController.CurrentCondition.IsNyukasuSeihin)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColNyukasu"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColNyukasu"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColNyukasu"].TextWidth = 0;
                }
                if (!this.ReportController.CurrentCondition.IsZansuSeihin)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHachuZansu"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHachuZansu"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColHachuZansu"].TextWidth = 0;
                }
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColTehaibi_Hachubi"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColTehaibi_Hachubi"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColTehaibi_Hachubi"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShizaiNoki"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShizaiNoki"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColShizaiNoki"].TextWidth = 0;
            }
            else
            {
                if (!this.ReportController.CurrentCondition.IsTankaShizai)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHachuTanka"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHachuTanka"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColHachuTanka"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHachuKingaku"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHachuKingaku"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColHachuKingaku"].TextWidth = 0;
                }
                if (!this.ReportController.CurrentCondition.IsNyukasuShizai)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColNyukasu"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColNyukasu"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColNyukasu"].TextWidth = 0;
                }
                if (!this.ReportController.CurrentCondition.IsZansuShizai)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHachuZansu"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHachuZansu"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColHachuZansu"].TextWidth = 0;
                }
                // In non-HachuSakiC modes, the spanning cell takes the full summed width so it
                // covers both sub-cells beneath it.
                this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["Key2MeiCell_KOTEI"].TextWidth = sumWidth;
            }
            // 倉庫管理無しの場合は表示しない
            if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On)
            {
                // The warehouse column is collapsed in all three regions whenever
                // SysInfo.ZaikoKanri is On.
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSokoCode"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSokoCode"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSokoCode"].TextWidth = 0;
            }
        }

        /// <summary>
        /// Reverses SetColWidths, copying the current widths back into KomokuColumnList. Sub-cell
        /// widths are saved only for the current Key2 mode's cells, which leaves the other mode's
        /// stored widths untouched.
        /// </summary>
        protected override void PutColWidths()
        {
            foreach (KomokuItem item in this.ReportController.KomokuColumnList)
            {
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
                {
                    // A column at width 0 is skipped. A column hidden by SetColWidths therefore
                    // keeps its last stored width and comes back at that width once the condition
                    // shows it again.
                    if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth != 0)
                    {
                        item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth;
                    }
                }
                else if (item.Name == "TehaiNo")
                {
                    if (this.ReportController.CurrentCondition.Key2 == KomokuID.SeihinC)
                    {
                        item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["TehaiNoCell"].TextWidth;
                    }
                }
                else if (item.Name == "SeihinMei")
                {
                    if (this.ReportController.CurrentCondition.Key2 == KomokuID.SeihinC)
                    {
                        item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["SeihinMeiCell"].TextWidth;
                    }
                }
                else if (item.Name == "Edaban")
                {
                    if (this.ReportController.CurrentCondition.Key2 == KomokuID.HachuSakiC)
                    {
                        item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["EdabanCell"].TextWidth;
                    }
                }
                else if (item.Name == "TehaiNo_ChumonNo")
                {
                    if (this.ReportController.CurrentCondition.Key2 == KomokuID.HachuSakiC)
                    {
                        item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["TehaiNo_ChumonNoCell"].TextWidth;
                    }
                }
                else if (item.Name == "Tehaibi_Noki")
                {
                    if (this.ReportController.CurrentCondition.Key2 == KomokuID.HachuSakiC)
                    {
                        item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["Tehaibi_NokiCell"].TextWidth;
                    }
                }
                else if (item.Name == "ShizaiMei")
                {
                    if (this.ReportController.CurrentCondition.Key2 == KomokuID.HachuSakiC)
                    {
                        item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["ShizaiMeiCell"].TextWidth;
                    }
                }
                else if (item.Name == "TreeView")
                {
                    item.ColumnWidth = this.PelrinixInquiryTable.SplitterDistance;
                }
            }
        }

        /// <summary>
        /// Viewの作成完了.
        /// </summary>
        /// <param name="cancel">キャンセルされたときTrue.</param>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // A completion for a document that is no longer the form's current one is ignored.
            if (viewDocument != this.ViewDocument)
            {
                return;
            }

            var viewDoc = viewDocument as ViewDocument;

            // From here the progress bar is hidden on every path, and the status text is cleared
            // to empty whether or not the run was canceled.
            this.ProgressBarVisible = false;
            this.StatusMessage.Text = viewDoc.Canceled ? "" : "";

            if (viewDoc.Canceled)
            {
                return;
            }

            // An empty result shows a message and moves focus to the first date range, leaving the
            // grid untouched. Otherwise UpdateViewData fills the grid.
            if (viewDoc.ReportResult.Count == 0)
            {
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
                this.RangeDate.Focus();
                return;
            }

            UpdateViewData();
        }

        /// <summary>
        /// After the base handling, an error that arrives as a BusinessEntityResult of a BES3B00
        /// list is also passed to ShowBusinessError. Any other object type gets only the base
        /// handling.
        /// </summary>
        protected override void DisplayConstraintError(object obj)
        {
            base.DisplayConstraintError(obj);

            BusinessEntityResult<List<BES3B00>> busResult = obj as BusinessEntityResult<List<BES3B00>>;
            if (busResult == null)
            {
                return;
            }
            ShowBusinessError(busResult);
        }
        
        /// <summary>
        /// 出力設定
        /// </summary>
        protected override void OnOutputSettings()
        {
            // A clone of the condition is taken before the settings dialog runs so the result can
            // be compared with Equals afterwards.
            var before = (BES3B00Condition)this.ReportController.GetCurrentCondition().Clone();

            base.OnOutputSettings();

            var cond = this.ReportController.CurrentCondition;
            // 設定が変わっていなかったら再検索しない
            if (((object)before).Equals((object)cond) == false)
            {
                // In this method, only a change to IsScdSeihin or IsScdShizai triggers a redraw.
                // Those flags change how ShizaiMeiCell and SeihinMeiCell text is built from rows
                // already loaded, so no new search is needed.
                if (before.IsScdSeihin != cond.IsScdSeihin || before.IsScdShizai != cond.IsScdShizai)
                {
                    this.PelrinixInquiryTable.ViewMain.UpdateView();
                    this.UpdateFooter();
                }

                this.PelrinixInquiryTable.ViewMain.Focus();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            //在庫管理が無しの場合は、倉庫条件を”なし”にする
            if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On)
            {
                // Runs after base.OnLoad and checks Hani1, Hani2 and Hani3 in that order, stopping
                // at the first match. If both Hani1 and Hani3 are KoukaiSoko, only Hani1 is reset
                // to KeiNashi.
                if (this.ReportController.CurrentCondition.Hani1 == KomokuID.KoukaiSoko)
                {
                    this.ReportController.CurrentCondition.Hani1 = KomokuID.KeiNashi;
                }
                else if (this.ReportController.CurrentCondition.Hani2 == KomokuID.KoukaiSoko)
                {
                    this.ReportController.CurrentCondition.Hani2 = KomokuID.KeiNashi;
                }
                else if (this.ReportController.CurrentCondition.Hani3 == KomokuID.KoukaiSoko)
                {
                    this.ReportController.CurrentCondition.Hani3 = KomokuID.KeiNashi;
                }
            }
        }

        /// <summary>
        /// Launches the S3500 client with the HeaderId of the entity on the given DisplayEntity
        /// row. GetZoomEnabled limits this to KeikakuData rows.
        /// </summary>
        protected override void ExecuteZoom(int row)
        {
            base.ExecuteZoom(row);

            var target = this.ViewDocument.DisplayEntity[row];
            this.ReportController.CallLaunchClient("S3500", target.HeaderId, true);
        }

        protected override bool GetZoomEnabled()
        {
            if (!base.GetZoomEnabled())
            {
                return false;
            }

            // The top edge of the selection rectangle is used as the DisplayEntity index. Zoom is
            // enabled only when the base allows it and that row is a KeikakuData detail row.
            Rectangle selectedArea = this.PelrinixInquiryTable.ViewMain.SelectedArea;
            int row = selectedArea.Y;

            if (this.ViewDocument.DisplayEntity[row].DataKubun == BES3B00.DataKubunType.KeikakuData)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Post-processes the base copy text for one row. Non-empty texts in the listed cells are
        /// replaced by copy formats: dates become yyyy/MM/dd instead of the Wareki display, and
        /// numbers go through GetCopyValueString with the same digit fields the display uses.
        /// </summary>
        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            var result = (List<string>)base.GetRowCopyData(rowIndex, targetCellNames);

            BES3B00 entity = new BES3B00();
            entity = this.ViewDocument.DisplayEntity[rowIndex];

            // result and targetCellNames are walked together by index i, so the base list must
            // hold one entry per target name in the same order.
            int i = 0;
            foreach (var targetCellName in targetCellNames)
            {
                // Empty texts stay empty, with one exception. The warehouse cell on a
                // TotalDataSeihin row in SeihinC mode is filled with SokoCodeShizai, the same
                // field the display shows there.
                if (PelrinixStringTool.IsNullOrEmpty(result[i]))
                {
                    if (this.ReportController.CurrentCondition.Key2 == KomokuID.SeihinC
                        && targetCellName == "SokoCodeCell"
                        && entity.DataKubun == BES3B00.DataKubunType.TotalDataSeihin)
                    {
                        result[i] = entity.SokoCodeShizai;
                    }
                }
                else
                {
                    switch (targetCellName)
                    {
                        // 手配日/納期 srt=>ymd
                        case "Tehaibi_NokiCell":
                            // Only TotalDataSeihin and KeikakuData rows are rewritten. Other row
                            // kinds keep the text that was displayed.
                            if (entity.DataKubun == BES3B00.DataKubunType.TotalDataSeihin)
                            {
                                result[i] = entity.Tehaibi.ToString("yyyy/MM/dd");
                            }
                            else if (entity.DataKubun == BES3B00.DataKubunType.KeikakuData)
                            {
                                result[i] = entity.NokiShizai.ToString("yyyy/MM/dd");
                            }
                            break;
                        // 手配日(発注日) srt=>ymd
                        case "Tehaibi_HachubiCell":
                            result[i] = entity.Tehaibi.ToString("yyyy/MM/dd");
                            break;
                        // 納期 srt=>ymd
                        case "ShizaiNokiCell":
                            result[i] = entity.NokiSeihin.ToString("yyyy/MM/dd");
                            break;
                        // 必要数
                        case "HitsuyosuCell":
                            // These conditions repeat the display rules in
                            // ViewMain_DemandCellData, so a value is replaced only for the row
                            // kinds that displayed it.
                            if (entity.DataKubun == BES3B00.DataKubunType.KeikakuData
                                || (this.ReportController.CurrentCondition.Key2 == KomokuID.SeihinC
                                    && entity.DataKubun == BES3B00.DataKubunType.ChuShisji))
                            {
                                result[i] = ClTool.GetCopyValueString(entity.Hitsuyosu, entity.SuryoKetaShizai);
                            }
                            else if (entity.DataKubun == BES3B00.DataKubunType.TotalDataSeihin
                                && this.ReportController.CurrentCondition.Key2 == KomokuID.HachuSakiC)
                            {
                                result[i] = ClTool.GetCopyValueString(entity.Seisakusu, entity.SuryoKetaSeihin);
                            }
                            break;
                        case "HikiatesuCell":
                            if (entity.DataKubun == BES3B00.DataKubunType.KeikakuData
                                || (this.ReportController.CurrentCondition.Key2 == KomokuID.SeihinC
                                    && entity.DataKubun == BES3B00.DataKubunType.ChuShisji))
                            {
                                result[i] = ClTool.GetCopyValueString(entity.Hikiatesu, entity.SuryoKetaShizai);
                            }
                            break;
                        case "HachusuCell":
                            if (entity.DataKubun == BES3B00.DataKubunType.KeikakuData
                                || (this.ReportController.CurrentCondition.Key2 == KomokuID.SeihinC
                                    && entity.DataKubun == BES3B00.DataKubunType.ChuShisji))
                            {
                                result[i] = ClTool.GetCopyValueString(entity.Hachusu, entity.SuryoKetaShizai);
                            }
                            break;
                        case "HachuTankaCell":
                            if (entity.DataKubun == BES3B00.DataKubunType.KeikakuData)
                            {
                                result[i] = ClTool.GetCopyValueString(entity.HachuTanka, entity.TankaKeta);
                            }
                            break;
                        // The amount is rewritten for any row whose copied text is non-empty,
                        // which matches the wider display rule for this cell.
                        case "HachuKingakuCell": //発注金額
                            result[i] = ClTool.GetCopyValueString(entity.HachuKingaku, Digit.Zero);
                            break;
                        case "NyukasuCell":
                            if (entity.DataKubun == BES3B00.DataKubunType.KeikakuData
                                || (this.ReportController.CurrentCondition.Key2 == KomokuID.SeihinC
                                    && entity.DataKubun == BES3B00.DataKubunType.ChuShisji))
                            {
                                result[i] = ClTool.GetCopyValueString(entity.Nyukasu, entity.SuryoKetaShizai);
                            }
                            break;
                        case "HachuZansuCell":
                            if (entity.DataKubun == BES3B00.DataKubunType.KeikakuData
                                || (this.ReportController.CurrentCondition.Key2 == KomokuID.SeihinC
                                    && entity.DataKubun == BES3B00.DataKubunType.ChuShisji))
                            {
                                result[i] = ClTool.GetCopyValueString(entity.HachuZansu, entity.SuryoKetaShizai);
                            }
                            break;
                        default:
                            break;
                    }
                }
                i++;
            }
            return result;
        }
        #endregion Overrides

    }
}
