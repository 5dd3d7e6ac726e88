/*
 * Runs a ranking inquiry screen on top of PelrinixReportViewFormBase: it builds the grid's head,
 * body and two-row footer columns, then fills them on demand from BEH4C00 records. After
 * retrieval, UpdateRowCount filters the document's H4C00Result by the selected slip type into
 * H4C00ViewResult and, when a Key1 grouping is set, builds one tree node per Key1 code.
 * UpdateViewData copies the records for the current scope into m_DisplayEntity, whose positions
 * are the grid's row indexes for ViewMain_DemandCellData and GetRowCopyData, while SetFooterTitle
 * writes the Key1 and grand totals into the footer. Column widths round-trip through
 * ReportController.KomokuColumnList in SetColWidths and PutColWidths, and a zero width hides an
 * optional column.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.H4C00
{
    public partial class MainForm : PelrinixReportViewFormBase
    {
        /// <summary>
        /// Text placed in the composition-ratio cells of total rows, in both the footer and
        /// DemandCellData, in place of a computed ratio; GetRowCopyData copies the number 100 with
        /// one decimal instead of this text.
        /// </summary>
        private const string KOSEIRITSUTOTAL = " 100.0";

        /// <summary>
        /// Records currently in scope for the grid, rebuilt by UpdateViewData; position N here is
        /// grid row N for DemandCellData and GetRowCopyData. It holds every record kind except
        /// GokeiKei, whose values go only to the footer.
        /// </summary>
        private List<BEH4C00> m_DisplayEntity;

        /// <summary>
        /// Typed view of the base document; the cast throws InvalidCastException if the base holds
        /// a different document type.
        /// </summary>
        internal ViewDocument ViewDocument
        {
            get
            {
                return (ViewDocument)base.ViewDocument;
            }
        }

        /// <summary>
        /// Typed access to the base controller; the setter stores into the base, so base code and
        /// this form share one instance.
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

        public MainForm()
        {
            m_DisplayEntity = new List<BEH4C00>();
            this.InitializeComponent();

            // InitializeComponent never creates components, so the container is made here before
            // it is handed to the new ReportController together with the form.
            if (this.components == null)
            {
                this.components = new System.ComponentModel.Container();
            }
            this.ReportController = new ReportController(this, components);

            // Both ends of the date range are hooked to the base's ReCalcValue_Changed here, after
            // the controller exists, and not in the designer.
            this.RangeDate.DateChangedFrom += new System.EventHandler(this.ReCalcValue_Changed);
            this.RangeDate.DateChangedTo += new System.EventHandler(this.ReCalcValue_Changed);
        }

        /// <summary>
        /// 画面の初期化
        /// </summary>
        protected override void InitializeView()
        {
            // ビュー共通設定
            base.InitializeView();

            TormetoColumn columnHead;
            TormetoCell cellHead;

            // The widths of the rank and name cells come from the saved column list: the entry
            // named after Key3's key name gives the name width, and the entry named Juni gives the
            // rank width; each stays 0 if its entry is missing.
            float juniWidth = 0;
            float meishoWidth = 0;

            foreach (KomokuItem komoku in ReportController.KomokuColumnList)
            {
                if (komoku.Name == KomokuEdit.GetKeyName(ReportController.CurrentCondition.Key3))
                {
                    meishoWidth = komoku.ColumnWidth;
                }
                else if (komoku.Name == "Juni")
                {
                    juniWidth = komoku.ColumnWidth;
                }
            }

            // KoteiColumn holds rank and name side by side, with the name cell starting where the
            // rank cell ends. Example: Juni 40 and name 200 put the name header at x 40 with width
            // 200. SetKeyHeadName relies on this being head column 0 with the name as cell 1.
            columnHead = new TormetoColumn("KoteiColumn");
            cellHead = CreateCellFixText("Juni", "順位");
            cellHead.TextLocation = new PointF(0, 0);
            cellHead.TextWidth = juniWidth;
            columnHead.Cells.Add(cellHead);
            cellHead = CreateCellFixText("Meisho", "名称");
            cellHead.TextLocation = new PointF(juniWidth, 0);
            cellHead.TextWidth = meishoWidth;
            columnHead.Cells.Add(cellHead);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(columnHead);

            // Replaces the fixed 名称 text of the name header with the display name of the Key3
            // item.
            this.SetKeyHeadName(ReportController.CurrentCondition.Key3);

            // Each value column gets one header cell. Its column name matches the one used in the
            // body and footer, because SetColWidths, PutColWidths and the resize handler look
            // columns up by these names.
            columnHead = new TormetoColumn("ColSuryo");
            cellHead = CreateCellFixText("Suryo", "数量");
            columnHead.Cells.Add(cellHead);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(columnHead);

            columnHead = new TormetoColumn("ColUriage");
            cellHead = CreateCellFixText("Uriage", "売上");
            columnHead.Cells.Add(cellHead);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(columnHead);

            columnHead = new TormetoColumn("ColKoseiRitsuUriage");
            cellHead = CreateCellFixText("KoseiRitsuUriage", "構成%");
            columnHead.Cells.Add(cellHead);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(columnHead);

            columnHead = new TormetoColumn("ColUriageRuikei");
            cellHead = CreateCellFixText("UriageRuikei", "売上累計");
            columnHead.Cells.Add(cellHead);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(columnHead);

            columnHead = new TormetoColumn("ColKoseiRitsuUriageRuikei");
            cellHead = CreateCellFixText("KoseiRitsuUriageRuikei", "構成%");
            columnHead.Cells.Add(cellHead);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(columnHead);

            columnHead = new TormetoColumn("ColArarieki");
            cellHead = CreateCellFixText("Ararieki", "粗利益");
            columnHead.Cells.Add(cellHead);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(columnHead);

            columnHead = new TormetoColumn("ColKoseiRitsuArarieki");
            cellHead = CreateCellFixText("KoseiRitsuArarieki", "構成%");
            columnHead.Cells.Add(cellHead);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(columnHead);

            columnHead = new TormetoColumn("ColArariRuikei");
            cellHead = CreateCellFixText("ArariRuikei", "粗利累計");
            columnHead.Cells.Add(cellHead);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(columnHead);

            columnHead = new TormetoColumn("ColKoseiRitsuArariRuikei");
            cellHead = CreateCellFixText("KoseiRitsuArariRuikei", "構成%");
            columnHead.Cells.Add(cellHead);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(columnHead);

            // 列幅ユーザー変更
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.HeadColumns);

            TormetoColumn columnBody;
            TormetoCell cellBody;

            // The body's fixed column overlays three cells. Key2MeiCell_KOTEI spans rank plus name
            // (240 for the widths above) and gets text only on NullData heading rows, while Juni
            // and Meisho sit side by side as in the header. The name cell is added last, and the
            // whole-column resize in ViewMain_ColumnUserResized depends on that.
            columnBody = new TormetoColumn("KoteiColumn");
            cellBody = CreateCellText("Key2MeiCell_KOTEI");
            cellBody.TextLocation = new PointF(0, 0);
            cellBody.TextWidth = juniWidth + meishoWidth;
            columnBody.Cells.Add(cellBody);
            cellBody = CreateCellText("Juni", StringAlignment.Far);
            cellBody.TextLocation = new PointF(0, 0);
            cellBody.TextWidth = juniWidth;
            columnBody.Cells.Add(cellBody);
            cellBody = CreateCellText("Meisho");
            cellBody.TextLocation = new PointF(juniWidth, 0);
            cellBody.TextWidth = meishoWidth;
            columnBody.Cells.Add(cellBody);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(columnBody);

            // Numeric body cells are named after the BEH4C00 values that ViewMain_DemandCellData
            // supplies for them.
            columnBody = new TormetoColumn("ColSuryo");
            cellBody = CreateCellNumber("Suryo");
            columnBody.Cells.Add(cellBody);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(columnBody);

            columnBody = new TormetoColumn("ColUriage");
            cellBody = CreateCellNumber("Uriage");
            columnBody.Cells.Add(cellBody);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(columnBody);

            columnBody = new TormetoColumn("ColKoseiRitsuUriage");
            cellBody = CreateCellNumber("KoseiRitsuUriage");
            columnBody.Cells.Add(cellBody);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(columnBody);

            columnBody = new TormetoColumn("ColUriageRuikei");
            cellBody = CreateCellNumber("UriageRuikei");
            columnBody.Cells.Add(cellBody);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(columnBody);

            columnBody = new TormetoColumn("ColKoseiRitsuUriageRuikei");
            cellBody = CreateCellNumber("KoseiRitsuUriageRuikei");
            columnBody.Cells.Add(cellBody);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(columnBody);

            columnBody = new TormetoColumn("ColArarieki");
            cellBody = CreateCellNumber("Ararieki");
            columnBody.Cells.Add(cellBody);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(columnBody);

            columnBody = new TormetoColumn("ColKoseiRitsuArarieki");
            cellBody = CreateCellNumber("KoseiRitsuArarieki");
            columnBody.Cells.Add(cellBody);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(columnBody);

            columnBody = new TormetoColumn("ColArariRuikei");
            cellBody = CreateCellNumber("ArariRuikei");
            columnBody.Cells.Add(cellBody);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(columnBody);

            columnBody = new TormetoColumn("ColKoseiRitsuArariRuikei");
            cellBody = CreateCellNumber("KoseiRitsuArariRuikei");
            columnBody.Cells.Add(cellBody);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(columnBody);

            // The footer height starts at one row without a Key1 grouping and two rows with one;
            // InitializeFormItemValues, SetColWidths and SetFooterTitle each set it again later.
            if (ReportController.CurrentCondition.Key1 == 0)
            {
                // 得意先指定なしの場合は非表示
                this.PelrinixInquiryTable.ViewMain.FootTextHeight = 1;
            }
            else
            {
                this.PelrinixInquiryTable.ViewMain.FootTextHeight = 2;
            }

            TormetoColumn columnFoot;
            TormetoCell cellFoot;

            // The footer's fixed column carries two caption cells, stacked at text rows 0 and 1
            // and styled like report titles. InitializeFormItemValues and UpdateFootCellValue fill
            // them.
            columnFoot = new TormetoColumn("KoteiColumn");
            columnFoot.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.ReportTitleBackColor);
            cellFoot = new TormetoCell("KeiRow1Caption", CellType.Text);
            cellFoot.DefaultValue = "";
            cellFoot.CellStyle.Alignment = StringAlignment.Center;
            cellFoot.CellStyle.LineAlignment = StringAlignment.Center;
            cellFoot.CellStyle.BorderSide = CellBorderSide.All;
            cellFoot.CellStyle.BorderColor = SystemColors.Window;
            cellFoot.CellStyle.Border = BorderStyle.Fixed3D;
            cellFoot.TextHeight = 1;
            columnFoot.Cells.Add(cellFoot);
            cellFoot = new TormetoCell("KeiRow2Caption", CellType.Text);
            cellFoot.DefaultValue = "";
            cellFoot.CellStyle.Alignment = StringAlignment.Center;
            cellFoot.CellStyle.LineAlignment = StringAlignment.Center;
            cellFoot.CellStyle.BorderSide = CellBorderSide.All;
            cellFoot.CellStyle.BorderColor = SystemColors.Window;
            cellFoot.CellStyle.Border = BorderStyle.Fixed3D;
            cellFoot.TextLocation = new PointF(0, 1);
            cellFoot.TextHeight = 1;
            columnFoot.Cells.Add(cellFoot);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(columnFoot);

            // Each footer value column holds a KeiRow1 cell at text row 0 and a KeiRow2 cell at
            // text row 1, matching the two rows that UpdateFootCellValue can write.
            columnFoot = new TormetoColumn("ColSuryo");
            cellFoot = CreateCellNumber("KeiRow1Suryo");
            cellFoot.TextHeight = 1;
            columnFoot.Cells.Add(cellFoot);
            cellFoot = CreateCellNumber("KeiRow2Suryo");
            cellFoot.TextLocation = new PointF(0, 1);
            cellFoot.TextHeight = 1;
            columnFoot.Cells.Add(cellFoot);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(columnFoot);

            columnFoot = new TormetoColumn("ColUriage");
            cellFoot = CreateCellNumber("KeiRow1Uriage");
            cellFoot.TextHeight = 1;
            columnFoot.Cells.Add(cellFoot);
            cellFoot = CreateCellNumber("KeiRow2Uriage");
            cellFoot.TextLocation = new PointF(0, 1);
            cellFoot.TextHeight = 1;
            columnFoot.Cells.Add(cellFoot);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(columnFoot);

            columnFoot = new TormetoColumn("ColKoseiRitsuUriage");
            cellFoot = CreateCellNumber("KeiRow1KoseiRitsuUriage");
            cellFoot.TextHeight = 1;
            columnFoot.Cells.Add(cellFoot);
            cellFoot = CreateCellNumber("KeiRow2KoseiRitsuUriage");
            cellFoot.TextLocation = new PointF(0, 1);
            cellFoot.TextHeight = 1;
            columnFoot.Cells.Add(cellFoot);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(columnFoot);

            columnFoot = new TormetoColumn("ColUriageRuikei");
            cellFoot = CreateCellNumber("KeiRow1UriageRuikei");
            cellFoot.TextHeight = 1;
            columnFoot.Cells.Add(cellFoot);
            cellFoot = CreateCellNumber("KeiRow2UriageRuikei");
            cellFoot.TextLocation = new PointF(0, 1);
            cellFoot.TextHeight = 1;
            columnFoot.Cells.Add(cellFoot);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(columnFoot);

            columnFoot = new TormetoColumn("ColKoseiRitsuUriageRuikei");
            cellFoot = CreateCellNumber("KeiRow1KoseiRitsuUriageRuikei");
            cellFoot.TextHeight = 1;
            columnFoot.Cells.Add(cellFoot);
            cellFoot = CreateCellNumber("KeiRow2KoseiRitsuUriageRuikei");
            cellFoot.TextLocation = new PointF(0, 1);
            cellFoot.TextHeight = 1;
            columnFoot.Cells.Add(cellFoot);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(columnFoot);

            columnFoot = new TormetoColumn("ColArarieki");
            cellFoot = CreateCellNumber("KeiRow1Ararieki");
            cellFoot.TextHeight = 1;
            columnFoot.Cells.Add(cellFoot);
            cellFoot = CreateCellNumber("KeiRow2Ararieki");
            cellFoot.TextLocation = new PointF(0, 1);
            cellFoot.TextHeight = 1;
            columnFoot.Cells.Add(cellFoot);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(columnFoot);

            columnFoot = new TormetoColumn("ColKoseiRitsuArarieki");
            cellFoot = CreateCellNumber("KeiRow1KoseiRitsuArarieki");
            cellFoot.TextHeight = 1;
            columnFoot.Cells.Add(cellFoot);
            cellFoot = CreateCellNumber("KeiRow2KoseiRitsuArarieki");
            cellFoot.TextLocation = new PointF(0, 1);
            cellFoot.TextHeight = 1;
            columnFoot.Cells.Add(cellFoot);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(columnFoot);

            columnFoot = new TormetoColumn("ColArariRuikei");
            cellFoot = CreateCellNumber("KeiRow1ArariRuikei");
            cellFoot.TextHeight = 1;
            columnFoot.Cells.Add(cellFoot);
            cellFoot = CreateCellNumber("KeiRow2ArariRuikei");
            cellFoot.TextLocation = new PointF(0, 1);
            cellFoot.TextHeight = 1;
            columnFoot.Cells.Add(cellFoot);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(columnFoot);

            columnFoot = new TormetoColumn("ColKoseiRitsuArariRuikei");
            cellFoot = CreateCellNumber("KeiRow1KoseiRitsuArariRuikei");
            cellFoot.TextHeight = 1;
            columnFoot.Cells.Add(cellFoot);
            cellFoot = CreateCellNumber("KeiRow2KoseiRitsuArariRuikei");
            cellFoot.TextLocation = new PointF(0, 1);
            cellFoot.TextHeight = 1;
            columnFoot.Cells.Add(cellFoot);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(columnFoot);

            // 列幅ユーザー変更
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.FootColumns);
        }

        /// <summary>
        /// 金額：税込or税抜表示のセット
        /// </summary>
        private void SetKomiFlgText()
        {
            // Any flag value other than Komi shows the tax-excluded caption, which is also the
            // designer's initial text.
            if (ReportController.CurrentCondition.InKomiFlg == InKomiFlg.Komi)
            {
                this.tormetoLabelKingaku.Text = "【金額：税込】";
            }
            else
            {
                this.tormetoLabelKingaku.Text = "【金額：税抜】";
            }
        }

        /// <summary>
        /// Writes one total record into footer row 0 or 1; any other row number writes nothing, and
        /// a null record leaves the earlier footer text in place. Quantity is written only for
        /// product-based printing; otherwise its cells keep their old text while SetColWidths hides
        /// that column.
        /// </summary>
        private void UpdateFootCellValue(BEH4C00 target, short row)
        {
            var injiTypeSyohin = ReportController.CurrentCondition.InjiTypeSyohin;

            if (target == null)
            {
                return;
            }

            string bushoName = string.Empty;

            // The caption depends on the record kind: Key1Kei gives the Key1 item's name plus 計,
            // GokeiKei gives the period-total text, and any other kind gives an empty caption.
            if (target.DataKubun == BEH4C00.DataKubunType.Key1Kei)
            {
                bushoName = KomokuEdit.EditBunruiId(ReportController.CurrentCondition.Key1, ReportController.SysInfo, true) + "計";
            }
            else if (target.DataKubun == BEH4C00.DataKubunType.GokeiKei)
            {
                bushoName = "期 間  合 計";
            }
            decimal uriage = target.Uriage;

            string suryo = ClTool.GetDisplayString(target.Suryo, target.SuryoKeta, NumericEditType.DisplayWithCamma, false, false);
            string uriageResult = ClTool.GetDisplayString(uriage, Digit.Zero, NumericEditType.ErrMinus_Minus, false, false);
            string ararieki = ClTool.GetDisplayString(target.Ararieki, Digit.Zero, NumericEditType.ErrMinus_Minus, false, false);
            string koseiRitsuUriageResult = string.Empty;
            string koseiRitsuArariekiResult = string.Empty;
            // Because && binds before ||, 100.0 appears either when a Key1Kei total is shown with
            // Key1 set and no Key2, or when neither Key1 nor Key2 is set. Example: Key1 set and
            // Key2 none gives 100.0 on the Key1 row but blank on the grand-total row; with Key2
            // set, both rows stay blank.
            if (target.DataKubun == BEH4C00.DataKubunType.Key1Kei && ReportController.CurrentCondition.Key2 == 0 && ReportController.CurrentCondition.Key1 != 0 || (ReportController.CurrentCondition.Key2 == 0 && ReportController.CurrentCondition.Key1 == 0))
            {
                koseiRitsuUriageResult = KOSEIRITSUTOTAL;
                koseiRitsuArariekiResult = KOSEIRITSUTOTAL;
            }

            switch (row)
            {
                case 0:
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1Caption", bushoName);
                    if (injiTypeSyohin)
                    {
                        this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1Suryo", suryo);
                    }
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1Uriage", uriageResult);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1KoseiRitsuUriage", koseiRitsuUriageResult);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1Ararieki", ararieki);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1KoseiRitsuArarieki", koseiRitsuArariekiResult);
                    break;
                case 1:
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2Caption", bushoName);
                    if (injiTypeSyohin)
                    {
                        this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2Suryo", suryo);
                    }
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2Uriage", uriageResult);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2KoseiRitsuUriage", koseiRitsuUriageResult);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2Ararieki", ararieki);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2KoseiRitsuArarieki", koseiRitsuArariekiResult);
                    break;
            }
        }

        private void UpdateMeisaisu()
        {
            // Only Normal and Key3Kei records are counted, so headings, comment lines and
            // subtotals are left out. Example: ten ranked rows, one out-of-rank row and one
            // Key2Kei subtotal show 11件.
            this.RecordCount.Text = string.Format("{0}件", this.m_DisplayEntity.Where(entity => entity.DataKubun == BEH4C00.DataKubunType.Normal || entity.DataKubun == BEH4C00.DataKubunType.Key3Kei).Count());
            this.StatusBar.Update();
        }

        /// <summary>
        /// 得意先見出しをセット
        /// </summary>
        private void SetKeyHeadName(KomokuID komokuID)
        {
            string komokuName = "";
            komokuName = ReportController.SysInfo.GetName(komokuID, false);
            // Assumes head column 0 is KoteiColumn and its cell 1 is the name cell, as
            // InitializeView builds them.
            this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells[1].CellStyle.FixText = komokuName;
        }

        private void UpdateViewData()
        {
            // The list and the grid are cleared first, so a scope with no records shows an empty
            // grid instead of the previous rows.
            m_DisplayEntity.Clear();
            PelrinixInquiryTable.ViewMain.Rows.Clear();
            PelrinixInquiryTable.ViewMain.DataRowCount = 0;

            // The current tree selection is stored before filtering, because the Key1 branch picks
            // records by this node's Tag.
            this.TreeViewSelectedNode = PelrinixInquiryTable.TreeView.SelectedNode;

            if (ReportController.CurrentCondition.Key1 == KomokuID.None)
            {
                // Without Key1, every record except the grand total is shown, and the grid gets
                // one row per list entry.
                m_DisplayEntity.AddRange(ViewDocument.H4C00ViewResult.Where(be => be.DataKubun != BEH4C00.DataKubunType.GokeiKei).ToList());
                PelrinixInquiryTable.ViewMain.DataRowCount = m_DisplayEntity.Count;
            }
            else
            {
                // With Key1, only records whose Key1Code equals the node's Tag are kept;
                // UpdateRowCount sets that Tag to the code.
                m_DisplayEntity.AddRange(ViewDocument.H4C00ViewResult.Where(be => be.Key1Code == (string)TreeViewSelectedNode.Tag && be.DataKubun != BEH4C00.DataKubunType.GokeiKei).ToList());

                if (m_DisplayEntity.Count > 0)
                {
                    // The grid is given one row fewer than the list holds, so the last filtered
                    // record is not drawn, although the list still contains it for
                    // SetFooterTitle's search. Example: 12 records for a code give 11 visible
                    // rows. An empty list leaves DataRowCount at 0.
                    PelrinixInquiryTable.ViewMain.DataRowCount = m_DisplayEntity.Count - 1;
                }
            }

            // The count, the scroll to the top and the redraw come before the footer is written;
            // the footer reads the list and the document, not the grid.
            UpdateMeisaisu();
            PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.Front);
            PelrinixInquiryTable.ViewMain.UpdateView();
            SetFooterTitle();
        }

        private void SetFooterTitle()
        {
            // footRow is both the next footer row to fill and, at the end, the footer height.
            // Example: with Key1 set, the Key1 total goes to row 0, the grand total to row 1, and
            // the height becomes 2. Without Key1, the grand total goes to row 0 and the height is
            // 1.
            short footRow = 0;

            if (ReportController.CurrentCondition.Key1 != KomokuID.None)
            {
                BEH4C00 result = this.m_DisplayEntity.Find(entity => entity.DataKubun == BEH4C00.DataKubunType.Key1Kei);
                UpdateFootCellValue(result, 0);
                footRow++;
            }

            // The grand total is looked up in H4C00ViewResult because UpdateViewData leaves
            // GokeiKei records out of m_DisplayEntity; if there is none, the footer row keeps its
            // earlier text.
            BEH4C00 result_Gokei = this.ViewDocument.H4C00ViewResult.Find(entity => entity.DataKubun == BEH4C00.DataKubunType.GokeiKei);

            if (footRow == 0)
            {
                UpdateFootCellValue(result_Gokei, 0);
            }
            else if (footRow == 1)
            {
                UpdateFootCellValue(result_Gokei, 1);
            }

            footRow++;

            PelrinixInquiryTable.ViewMain.FootTextHeight = footRow;
        }

        private void SetMultiRadioButtonDenkuEnabled()
        {
            // Uses the unfiltered H4C00Result, so every slip type that has data stays selectable
            // whatever is chosen now. A button is enabled only when at least one Normal or Key3Kei
            // record carries its slip type.
            List<BEH4C00> result = this.ViewDocument.H4C00Result.Where(be => be.DataKubun == BEH4C00.DataKubunType.Normal || be.DataKubun == BEH4C00.DataKubunType.Key3Kei).ToList();
            // Indexing RadioButtons by the Denku value requires each value to equal its item's
            // position in the designer list, which is the same order GetSelectedDenku uses.
            this.MultiRadioButtonDenku.RadioButtons[(int)Denku.Kakeuriage].Enabled = result.Exists(be => be.Key0Denku == Denku.Kakeuriage);
            this.MultiRadioButtonDenku.RadioButtons[(int)Denku.Genshu].Enabled = result.Exists(be => be.Key0Denku == Denku.Genshu);
            this.MultiRadioButtonDenku.RadioButtons[(int)Denku.Card].Enabled = result.Exists(be => be.Key0Denku == Denku.Card);
            this.MultiRadioButtonDenku.RadioButtons[(int)Denku.Other].Enabled = result.Exists(be => be.Key0Denku == Denku.Other);
            this.MultiRadioButtonDenku.RadioButtons[(int)Denku.Credit].Enabled = result.Exists(be => be.Key0Denku == Denku.Credit);
            this.MultiRadioButtonDenku.RadioButtons[(int)Denku.KariSeikyusho].Enabled = result.Exists(be => be.Key0Denku == Denku.KariSeikyusho);
            this.MultiRadioButtonDenku.RadioButtons[(int)Denku.Keiyaku].Enabled = result.Exists(be => be.Key0Denku == Denku.Keiyaku);
        }

        private void SetMultiRadioButtonDenkuSelectedIndex()
        {
            List<BEH4C00> result = this.ViewDocument.H4C00Result.Where(be => be.DataKubun == BEH4C00.DataKubunType.Normal || be.DataKubun == BEH4C00.DataKubunType.Key3Kei).ToList();

            // The selection is kept only when one exists and its slip type has data; otherwise the
            // first enabled button is chosen. The -1 test comes first, so GetSelectedDenku is not
            // called with it. Example: Card (2) selected, no card records, Kakeuriage disabled and
            // Genshu enabled gives index 1. If no button is enabled, FindIndex yields -1.
            if (this.MultiRadioButtonDenku.SelectedIndex == -1
                || !result.Exists(be => be.Key0Denku == GetSelectedDenku(this.MultiRadioButtonDenku.SelectedIndex)))
            {
                this.MultiRadioButtonDenku.SelectedIndex = this.MultiRadioButtonDenku.RadioButtons.FindIndex(button => button.Enabled);
            }
        }

        /// <summary>
        /// Maps a radio index to its slip type in designer order. Any index outside 0 to 6,
        /// including -1 for no selection, throws, so callers check for -1 first.
        /// </summary>
        private Denku GetSelectedDenku(int index)
        {
            switch (index)
            {
                case 0:
                    return Denku.Kakeuriage;
                case 1:
                    return Denku.Genshu;
                case 2:
                    return Denku.Card;
                case 3:
                    return Denku.Other;
                case 4:
                    return Denku.Credit;
                case 5:
                    return Denku.KariSeikyusho;
                case 6:
                    return Denku.Keiyaku;
                default:
                    throw new TormetoArgumentException();
            }
        }

        private void SetViewResult()
        {
            // The change handler is unhooked while the view result is rebuilt and hooked again at
            // the end, so repeated calls do not stack subscriptions.
            this.MultiRadioButtonDenku.SelectedValueChanged -= new EventHandler(this.MultiRadioButtonDenku_SelectedValueChanged);

            // The view result is emptied first, so it stays empty when nothing was retrieved.
            this.ViewDocument.H4C00ViewResult.Clear();
            if (this.ViewDocument.H4C00Result.Count != 0)
            {
                // With slip-type selection on, only records of the chosen type pass; with no
                // selection, the first retrieved record's type is used. With selection off, all
                // records pass. In every case the set goes through CreateSyohinMei2Kikaku, and its
                // output becomes H4C00ViewResult.
                if (ReportController.CurrentCondition.IsDenkuGoto)
                {
                    Denku selectedDenku;
                    if (this.MultiRadioButtonDenku.SelectedIndex == -1)
                    {
                        selectedDenku = this.ViewDocument.H4C00Result[0].Key0Denku;
                    }
                    else
                    {
                        selectedDenku = this.GetSelectedDenku(this.MultiRadioButtonDenku.SelectedIndex);
                    }
                    IEnumerable<BEH4C00> result = this.ViewDocument.H4C00Result.Where(be => be.Key0Denku == selectedDenku);
                    this.ViewDocument.H4C00ViewResult.AddRange(ReportController.CreateSyohinMei2Kikaku(result.ToList()).ToList());
                }
                else
                {
                    this.ViewDocument.H4C00ViewResult.AddRange(ReportController.CreateSyohinMei2Kikaku(ViewDocument.H4C00Result).ToList());
                }
            }

            this.MultiRadioButtonDenku.SelectedValueChanged += new EventHandler(this.MultiRadioButtonDenku_SelectedValueChanged);
        }

        /// <summary>
        /// 画面コントロールの初期化
        /// </summary>
        protected override void InitializeControls()
        {
            // ベース処理
            base.InitializeControls();

            // 集計期間範囲日付欄の最初のフォーカス位置を設定
            this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
        }

        /// <summary>
        /// 画面項目値の初期化
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // The tree title shows the Key1 item's name; the date range and calendar style come
            // from the current condition and system settings, replacing the designer values.
            PelrinixInquiryTable.TreeViewTitle = ReportController.SysInfo.GetName(ReportController.CurrentCondition.Key1, false);

            RangeDate.FromIntDate = ReportController.CurrentCondition.CalcDateFrom;
            RangeDate.ToIntDate = ReportController.CurrentCondition.CalcDateTo;
            this.RangeDate.CalendarStyle = ReportController.SysInfo.Nengo;

            // The slip-type group is visible only when the condition asks for it. It stays
            // disabled and out of the tab order until ViewCompleted finds data.
            this.MultiRadioButtonDenku.Visible = ReportController.CurrentCondition.IsDenkuGoto;
            this.MultiRadioButtonDenku.TabStop = false;
            this.MultiRadioButtonDenku.RadioButtons.ForEach(button => button.Enabled = false);

            SetKomiFlgText();
            if (ReportController.CurrentCondition.Key1 == KomokuID.None)
            {
                // 得意先指定なしの場合は非表示
                PelrinixInquiryTable.ViewMain.FootTextHeight = 1;
                PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].Cells["KeiRow1Caption"].CellStyle.FixText = "期 間  合 計";
            }
            else
            {
                // With Key1, footer row 0 names the Key1 item followed by 計 and row 1 is the
                // period total, matching what SetFooterTitle writes later. Without Key1, the
                // single row is the period total.
                PelrinixInquiryTable.ViewMain.FootTextHeight = 2;

                string name = KomokuEdit.EditBunruiId(ReportController.CurrentCondition.Key1, ReportController.SysInfo, true) + "計";
                PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].Cells["KeiRow1Caption"].CellStyle.FixText = name;
                PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].Cells["KeiRow2Caption"].CellStyle.FixText = "期 間  合 計";
            }
        }

        public override bool ValidateFormItemValues()
        {
            // Both RangeDate calls run before the base validation, so the base checks the date
            // range as the control holds it after those calls.
            this.RangeDate.CompleteCurrent();
            this.RangeDate.Exchange();

            return base.ValidateFormItemValues();
        }

        protected override void RetrieveFormItemValues()
        {
            // 売上日の範囲格納
            ReportController.CurrentCondition.CalcDateFrom = RangeDate.FromIntDate;
            ReportController.CurrentCondition.CalcDateTo = RangeDate.ToIntDate;
        }

        protected override void UpdateRowCount()
        {
            // SetViewResult must run first, because the tree below groups H4C00ViewResult, which
            // it rebuilds. The count shown here is the document's AddedRecordCount; UpdateMeisaisu
            // replaces it later.
            SetViewResult();
            this.RecordCount.Text = string.Format("{0}件", ViewDocument.AddedRecordCount);
            this.StatusBar.Update();

            if (ReportController.CurrentCondition.Key1 != KomokuID.None)
            {
                // The tree is rebuilt only for Key1 reports, with one node per distinct Key1Code
                // among Key1Kei records, named from the first record in each group. Both the node
                // key and the Tag hold the code, and UpdateViewData filters on the Tag.
                PelrinixInquiryTable.TreeView.Nodes.Clear();
                string node = string.Empty;
                foreach (var e in ViewDocument.H4C00ViewResult.Where(be => be.DataKubun == BEH4C00.DataKubunType.Key1Kei).GroupBy(be => be.Key1Code))
                {
                    // Codes already present as node keys are skipped, so a code that appears twice
                    // yields one node.
                    if (!PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary(e.Key))
                    {
                        string name1 = e.First().Key1Mei1;
                        string name2 = e.First().Key1Mei2;
                        // Bumon codes use the group-code format with one name field; every other
                        // Key1 item uses the general code format with both name fields.
                        if (ReportController.CurrentCondition.Key1 == KomokuID.Bumon)
                        {
                            node = KomokuEdit.EditFormBumonGroupCode(ReportController.SysInfo.BumonKeta, e.Key, name1);
                        }
                        else
                        {
                            node = KomokuEdit.EditCode(ReportController.CurrentCondition.Key1, ReportController.SysInfo, e.Key, name1, name2);
                        }
                        TreeNode item = PelrinixInquiryTable.TreeView.Nodes.Add(e.Key, node);
                        item.Tag = e.Key;
                    }
                }
                // The first node becomes the selection that UpdateViewData filters by; with no
                // nodes, the previous selection is left as it was.
                if (0 < PelrinixInquiryTable.TreeView.Nodes.Count)
                {
                    this.TreeViewSelectedNode = PelrinixInquiryTable.TreeView.Nodes[0];
                }
            }
        }

        protected override void DisplayConstraintError(object obj)
        {
            // Status text is cleared and the progress bar hidden before the type check, so even an
            // unrecognised object leaves the status area empty; only a BEH4C00 list result reaches
            // ShowBusinessError.
            RecordCount.Text = string.Empty;
            StatusMessage.Text = string.Empty;
            ProgressBarVisible = false;

            var e = obj as BusinessEntityResult<List<BEH4C00>>;
            if (e == null)
                return;
            ShowBusinessError(e);
        }

        /// <summary>
        /// 列幅設定
        /// </summary>
        protected override void SetColWidths()
        {
            // meishoColumnWidth sums the rank and name widths for KoteiColumn and its spanning
            // cell. Example: Juni 40 and name 200 give 240.
            float meishoColumnWidth = 0;

            foreach (KomokuItem komoku in ReportController.KomokuColumnList)
            {
                // An entry whose ColumnName matches a head column sets that column in head, body
                // and footer alike. The indexer returns null for an unknown name, which sends the
                // entry on to the name checks below.
                if (PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName] != null)
                {
                    PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName].TextWidth = komoku.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.BodyColumns[komoku.ColumnName].TextWidth = komoku.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.FootColumns[komoku.ColumnName].TextWidth = komoku.ColumnWidth;
                    continue;
                }

                if (komoku.Name == KomokuEdit.GetKeyName(ReportController.CurrentCondition.Key3))
                {
                    meishoColumnWidth += komoku.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["Meisho"].TextWidth = komoku.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["Meisho"].TextWidth = komoku.ColumnWidth;
                }
                else if (komoku.Name == "TreeView")
                {
                    // The TreeView entry stores the splitter position, not a column width.
                    PelrinixInquiryTable.SplitterDistance = (int)komoku.ColumnWidth;
                }
                else if (komoku.Name == "Juni")
                {
                    meishoColumnWidth += komoku.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["Juni"].TextWidth = komoku.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["Juni"].TextWidth = komoku.ColumnWidth;
                }
            }

            this.PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"].TextWidth = meishoColumnWidth;
            this.PelrinixInquiryTable.ViewMain.BodyColumns["KoteiColumn"].TextWidth = meishoColumnWidth;
            this.PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].TextWidth = meishoColumnWidth;
            this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["Key2MeiCell_KOTEI"].TextWidth = meishoColumnWidth;

            // 得意先指定なしの場合は非表示
            if (ReportController.CurrentCondition.Key1 == KomokuID.None)
            {
                // Without Key1 the tree is hidden and the footer keeps one row; with Key1 the tree
                // shows and the footer has two rows.
                PelrinixInquiryTable.TreeViewVisible = false;
                this.PelrinixInquiryTable.ViewMain.FootTextHeight = 1;
            }
            else
            {
                PelrinixInquiryTable.TreeViewVisible = true;
                this.PelrinixInquiryTable.ViewMain.FootTextHeight = 2;
            }

            // Quantity stays visible only when product printing and IsSuryo are both on. Every
            // optional column here is hidden by a zero width, and PutColWidths skips zero widths,
            // so the saved width survives while a column is hidden.
            if (ReportController.CurrentCondition.InjiTypeSyohin)
            {
                // 数量印字オプションがオフの場合は数量列を非表示にする
                if (!ReportController.CurrentCondition.IsSuryo)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSuryo"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSuryo"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColSuryo"].TextWidth = 0;
                }
            }
            else
            {
                // 商品印字でない場合は数量列を非表示にする
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSuryo"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSuryo"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSuryo"].TextWidth = 0;
            }

            if (!ReportController.CurrentCondition.IsUriageRuikei)
            {
                // 売上累計オプションがオフならば売上累計列と構成比（売上累計）列を非表示にする
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageRuikei"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageRuikei"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColUriageRuikei"].TextWidth = 0;

                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKoseiRitsuUriageRuikei"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKoseiRitsuUriageRuikei"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColKoseiRitsuUriageRuikei"].TextWidth = 0;
            }

            if ((!ReportController.SysInfo.IsArariekiUser) || (!ReportController.CurrentCondition.IsArarieki))
            {
                // 粗利益ユーザー以外または粗利益オプションがオフならば粗利益、構成比（粗利益）を非表示にする
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColArarieki"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColArarieki"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColArarieki"].TextWidth = 0;

                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKoseiRitsuArarieki"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKoseiRitsuArarieki"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColKoseiRitsuArarieki"].TextWidth = 0;
            }

            if ((!ReportController.SysInfo.IsArariekiUser) || (!ReportController.CurrentCondition.IsArariRuikei))
            {
                // 粗利益ユーザー以外または粗利益累計オプションがオフならば粗利益累計、構成比（粗利益累計）を非表示にする
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColArariRuikei"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColArariRuikei"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColArariRuikei"].TextWidth = 0;

                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKoseiRitsuArariRuikei"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKoseiRitsuArariRuikei"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColKoseiRitsuArariRuikei"].TextWidth = 0;
            }
        }

        /// <summary>
        /// Copies the current widths back into the saved list, the reverse of SetColWidths. Hidden
        /// columns have width 0 and are skipped, so they keep their previous value and reappear at
        /// that width. Rank and name widths come from the header cells, and the TreeView entry
        /// comes from the splitter.
        /// </summary>
        protected override void PutColWidths()
        {
            foreach (KomokuItem komoku in ReportController.KomokuColumnList)
            {
                if (PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName] != null)
                {
                    if (PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName].TextWidth != 0)
                    {
                        komoku.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName].TextWidth;
                    }
                    continue;
                }

                if (komoku.Name == KomokuEdit.GetKeyName(ReportController.CurrentCondition.Key3))
                {
                    komoku.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["Meisho"].TextWidth;
                }
                else if (komoku.Name == "Juni")
                {
                    komoku.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["Juni"].TextWidth;
                }
                else if (komoku.Name == "TreeView")
                {
                    komoku.ColumnWidth = PelrinixInquiryTable.SplitterDistance;
                }
            }
        }

        /// <summary>
        /// 列幅のユーザー変更
        /// </summary>
        protected override void ViewMain_ColumnUserResized(object sender, ColumnUserResizedEventArgs e)
        {
            // The base handling runs first; this override then keeps the fixed column's cells
            // consistent across head, body and footer.
            base.ViewMain_ColumnUserResized(sender, e);

            TormetoView view = PelrinixInquiryTable.ViewMain;

            // Dragging the whole fixed column changes only its last cell, the name, in head and
            // body, plus the spanning Key2MeiCell_KOTEI by the same amount. The rank width is
            // untouched, and the footer is not adjusted in this branch.
            if (e.ResizedTarget == ResizedTarget.Column && e.TargetName == "KoteiColumn")
            {
                TormetoColumn column = view.HeadColumns[e.TargetName];
                // If the name would drop below MinColumnWidth, the change is cut so that the name
                // ends at exactly 5. Example: name 60 dragged by -70 gives -10, below the minimum,
                // so IncreasedWidth becomes -55 and the name becomes 5.
                if (column.Cells[column.Cells.Count - 1].TextWidth + e.IncreasedWidth < MinColumnWidth)
                {
                    e.IncreasedWidth = -1 * (column.Cells[column.Cells.Count - 1].TextWidth - 5);
                }
                // The clamped IncreasedWidth from the header is reused for the body, so both keep
                // the same width.
                column.Cells[column.Cells.Count - 1].TextWidth += e.IncreasedWidth;

                column = view.BodyColumns[e.TargetName];
                column.Cells[column.Cells.Count - 1].TextWidth += e.IncreasedWidth;
                column.Cells["Key2MeiCell_KOTEI"].TextWidth += e.IncreasedWidth;
                return;
            }

            // Resizing a single cell goes through the base helpers for head, body and footer. The
            // spanning cell grows by the same amount first, so it keeps covering rank plus name.
            if (e.ResizedTarget == ResizedTarget.Cell)
            {
                AdjustColumnResize(view.HeadColumns["KoteiColumn"], e);
                TormetoColumn bodyColumn = view.BodyColumns["KoteiColumn"];
                bodyColumn.Cells["Key2MeiCell_KOTEI"].TextWidth += e.IncreasedWidth;
                AdjustColumnResize(bodyColumn, e);
                AdjustColumnResizeForFoot(view.FootColumns["KoteiColumn"], e);
            }
        }

        /// <summary>
        /// 出力設定の変更
        /// </summary>
        protected override void OnOutputSettings()
        {
            // The condition is cloned before the base dialog runs, so the old and new settings can
            // be compared afterwards; newCondition is the controller's live object.
            BEH4C00Condition oldCondition = ReportController.CurrentCondition.Clone();
            base.OnOutputSettings();
            BEH4C00Condition newCondition = ReportController.CurrentCondition;

            // A tax-basis change updates the label and, when rows are shown, triggers
            // OnEditRecalc.
            if (oldCondition.InKomiFlg != newCondition.InKomiFlg)
            {
                SetKomiFlgText();
                if (PelrinixInquiryTable.ViewMain.DataRowCount > 0)
                {
                    OnEditRecalc();
                }
            }

            if (!oldCondition.Equals(newCondition))
            {
                // Only the product-name, spec, color and size flags trigger a rebuild of
                // H4C00ViewResult; any other change reuses it.
                if (oldCondition.IsSyohinMei2 != newCondition.IsSyohinMei2
                    || oldCondition.IsKikaku != newCondition.IsKikaku
                    || oldCondition.IsColor != newCondition.IsColor
                    || oldCondition.IsSize != newCondition.IsSize)
                {
                    if (ViewDocument != null)
                    {
                        SetViewResult();
                    }
                }

                // Any change scrolls to the top and, when rows are shown, reloads them and the
                // footer from the current view result.
                PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.Front);
                if (PelrinixInquiryTable.ViewMain.DataRowCount > 0)
                {
                    UpdateViewData();
                    PelrinixInquiryTable.ViewMain.Focus();
                }
            }
        }

        /// <summary>
        /// 変更画面を表示する
        /// </summary>
        public override void ShowCondition()
        {
            // Form values and captions come first, then the name header, then the widths.
            // SetColWidths also decides which columns, the tree and the footer height are shown
            // under the new condition.
            this.TitleString = ReportController.CurrentCondition.Title;
            InitializeFormItemValues();
            SetKeyHeadName(ReportController.CurrentCondition.Key3);
            SetColWidths();
        }

        /// <summary>
        /// 取得完了時の処理
        /// </summary>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // Completions for any document other than the current one are ignored. The status text
            // is set before the cancel check, so a cancelled fetch still reports its state.
            if (viewDocument != ViewDocument)
                return;
            var document = viewDocument as ViewDocument;

            ProgressBarVisible = false;
            StatusMessage.Text = ViewDocument.Canceled ? CanceledMessage : CompletedMessage;
            if (document.Canceled)
                return;

            // With no records, the user is told, the slip-type buttons are disabled with index 0
            // selected, and focus returns to the date range; the grid is not reloaded.
            if (document.H4C00Result.Count == 0)
            {
                RecordCount.Text = string.Empty;

                TormetoMessageBox.ShowInformation(this, "対象データがありません。", ReportController.Caption);

                this.MultiRadioButtonDenku.RadioButtons.ForEach(button => button.Enabled = false);
                this.MultiRadioButtonDenku.SelectedIndex = 0;

                RecordCount.Text = string.Empty;
                RangeDate.Focus();
                return;
            }

            // Enablement must come before selection, because SetMultiRadioButtonDenkuSelectedIndex
            // picks the first enabled button.
            PelrinixInquiryTable.ViewMain.TabStop = true;
            MultiRadioButtonDenku.TabStop = true;

            SetMultiRadioButtonDenkuEnabled();
            SetMultiRadioButtonDenkuSelectedIndex();

            // Without Key1, rows load straight away. With Key1, only the count is refreshed here,
            // and rows load through MainForm_TreeViewAfterSelect.
            if (ReportController.CurrentCondition.Key1 == KomokuID.None)
            {
                UpdateViewData();
            }
            else
            {
                UpdateMeisaisu();
            }
        }

        protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
        {
            // Each tree selection reloads the rows and footer for the selected Key1 code.
            UpdateViewData();
        }

        /// <summary>
        /// セル内容取得
        /// </summary>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // args.RowIndex indexes m_DisplayEntity directly, so the grid's DataRowCount must not
            // exceed the list size; UpdateViewData keeps it at or below the count.
            BEH4C00 row = m_DisplayEntity[args.RowIndex];

            // Key1 and grand-total records get no cell data; their values appear in the footer.
            if (row.DataKubun == BEH4C00.DataKubunType.Key1Kei || row.DataKubun == BEH4C00.DataKubunType.GokeiKei)
            {
                return;
            }

            switch (args.Name)
            {
                case "Juni":
                    switch (row.DataKubun)
                    {
                        // On NullData heading rows, the rank and name cells lose their borders and
                        // stay empty while Key2MeiCell_KOTEI carries the heading text. Kinds other
                        // than NullData and Normal get no rank.
                        case BEH4C00.DataKubunType.NullData:
                            args.RowCell = new TormetoRowCell(args.Name);
                            args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                            break;
                        case BEH4C00.DataKubunType.Normal:
                            args.NewValue = row.Juni;
                            break;
                    }
                    break;
                case "Meisho":
                    // A fresh row cell is created on each call, so the centering set in the
                    // Key2Kei branch applies to that row's cell only. The NullNoSee kinds stay
                    // blank.
                    args.RowCell = new TormetoRowCell(args.Name);
                    switch (row.DataKubun)
                    {
                        case BEH4C00.DataKubunType.NullNoSee:
                        case BEH4C00.DataKubunType.NullNoSeeIncludeMasterContents:
                            break;
                        case BEH4C00.DataKubunType.NullData:
                            args.RowCell = new TormetoRowCell(args.Name);
                            args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                            break;
                        case BEH4C00.DataKubunType.Normal:
                            string star;
                            // A one-character mark leads each name: * for records with JisekiKanri
                            // on when Key3 is product or customer, otherwise a space.
                            if (ReportController.CurrentCondition.Key3 == KomokuID.Syohin)
                            {
                                star = string.Empty.PadLeft(1);
                                if (row.JisekiKanri == RevOnOffType.On)
                                {
                                    star = "*";
                                }

                                // Product code and name are shown together only with product
                                // printing and IsScd; otherwise just the first name is shown.
                                if (ReportController.CurrentCondition.InjiTypeSyohin && ReportController.CurrentCondition.Key3 == KomokuID.Syohin && ReportController.CurrentCondition.IsScd)
                                {
                                    args.NewValue = star + KomokuEdit.EditCode(ReportController.CurrentCondition.Key3, ReportController.SysInfo, row.Key3Code, row.Key3Mei1);
                                }
                                else
                                {
                                    args.NewValue = star + row.Key3Mei1;
                                }
                            }
                            else if (ReportController.CurrentCondition.Key3 == KomokuID.Hinmei)
                            {
                                // 表示値が取得できない場合は空欄
                                int key3Code = 0;
                                // For Hinmei, the code is a date number. A code that does not
                                // parse as int leaves the cell blank; otherwise it is shown as a
                                // formatted date.
                                if (!int.TryParse(row.Key3Code, out key3Code))
                                {
                                    args.NewValue = string.Empty;
                                    break;
                                }

                                star = string.Empty.PadLeft(1);

                                // 表示値成形
                                args.NewValue = star + StringConverter.ToDateString("yy年MM月dd日|yy年MM月dd日", ReportController.CurrentCondition.SysInfo.Nengo, (IntDate)key3Code);
                            }
                            else
                            {
                                star = string.Empty.PadLeft(1);
                                if (ReportController.CurrentCondition.Key3 == KomokuID.Tokui && row.JisekiKanri == RevOnOffType.On)
                                {
                                    star = "*";
                                }

                                // Bumon uses the group-code format with one name field; other keys
                                // use the general code format with both name fields.
                                if (ReportController.CurrentCondition.Key3 == KomokuID.Bumon)
                                {
                                    args.NewValue = star + KomokuEdit.EditFormBumonGroupCode(ReportController.SysInfo.BumonKeta, row.Key3Code, row.Key3Mei1);
                                }
                                else
                                {
                                    args.NewValue = star + KomokuEdit.EditCode(ReportController.CurrentCondition.Key3, ReportController.SysInfo, row.Key3Code, row.Key3Mei1, row.Key3Mei2);
                                }
                            }
                            break;
                        case BEH4C00.DataKubunType.CommentHinmeiKikaku:
                            string kome = string.Empty;
                            // Comment lines are indented by SyohinKeta + 2 + 1 spaces when codes
                            // are shown and by 5 otherwise. Example: SyohinKeta 13 gives 16 spaces
                            // before the text.
                            if (ReportController.CurrentCondition.IsScd)
                            {
                                kome = kome.PadLeft(ReportController.SysInfo.SyohinKeta + 2 + 1);
                            }
                            else
                            {
                                kome = kome.PadLeft(5);
                            }
                            args.NewValue = kome + row.SyohinMei2;
                            break;
                        case BEH4C00.DataKubunType.CommentKikaku:
                            string star2 = string.Empty;
                            if (ReportController.CurrentCondition.IsScd)
                            {
                                star2 = star2.PadLeft(ReportController.SysInfo.SyohinKeta + 2 + 1);
                            }
                            else
                            {
                                star2 = star2.PadLeft(5);
                            }
                            args.NewValue = star2 + KomokuEdit.GetDisplayStringKikakuColorSize(row.KikakuKataban, row.Color, row.Size, ReportController.CurrentCondition);
                            break;
                        // The out-of-rank caption is padded by each key's code width plus 2 so
                        // that it lines up with the names of ranked rows. Bumon adds one more for
                        // its group separator, and PelrinixHanbaiKubun uses a fixed 18.
                        case BEH4C00.DataKubunType.Key3Kei:
                            {
                                // Example: Key3 Tokui with TokuisakiKeta 6 gives one space, then
                                // eight spaces, then the caption. Product without codes and any
                                // key not listed get only the single space.
                                string ph = string.Empty;
                                if (ReportController.CurrentCondition.Key3 == KomokuID.Syohin)
                                {
                                    if (ReportController.CurrentCondition.IsScd)
                                    {
                                        var dpf = string.Empty.PadLeft(1);
                                        args.NewValue = dpf + ph.PadLeft(ReportController.SysInfo.SyohinKeta + 2) + "順  位  外";
                                    }
                                    else
                                    {
                                        var dpf = string.Empty.PadLeft(1);
                                        args.NewValue = dpf + "順  位  外";
                                    }
                                }
                                else if (ReportController.CurrentCondition.Key3 == KomokuID.Tokui)
                                {
                                    var dpf = string.Empty.PadLeft(1);
                                    args.NewValue = dpf + ph.PadLeft(ReportController.SysInfo.TokuisakiKeta + 2) + "順  位  外";
                                }
                                else if (ReportController.CurrentCondition.Key3 == KomokuID.Chokusoku)
                                {
                                    var dpf = string.Empty.PadLeft(1);
                                    args.NewValue = dpf + ph.PadLeft(ReportController.SysInfo.ChokusosakiKeta + 2) + "順  位  外";
                                }
                                else if (ReportController.CurrentCondition.Key3 == KomokuID.Bumon)
                                {
                                    var dpf = string.Empty.PadLeft(1);
                                    args.NewValue = dpf + ph.PadLeft(ReportController.SysInfo.BumonKeta + 2 + 1) + "順  位  外";
                                }
                                else if (ReportController.CurrentCondition.Key3 == KomokuID.Syain
                                    || ReportController.CurrentCondition.Key3 == KomokuID.KanriSyain)
                                {
                                    var dpf = string.Empty.PadLeft(1);
                                    args.NewValue = dpf + ph.PadLeft(ReportController.SysInfo.BumonKeta + 2) + "順  位  外";
                                }
                                else if (ReportController.CurrentCondition.Key3 == KomokuID.Tantosya
                                    || ReportController.CurrentCondition.Key3 == KomokuID.KanriTantosya)
                                {
                                    var dpf = string.Empty.PadLeft(1);
                                    args.NewValue = dpf + ph.PadLeft(ReportController.SysInfo.TantosyaKeta + 2) + "順  位  外";
                                }
                                else if (ReportController.CurrentCondition.Key3 == KomokuID.PelrinixTokuiKubun1
                                    || ReportController.CurrentCondition.Key3 == KomokuID.PelrinixTokuiKubun2
                                    || ReportController.CurrentCondition.Key3 == KomokuID.PelrinixTokuiKubun3
                                    || ReportController.CurrentCondition.Key3 == KomokuID.PelrinixTokuiKubun4
                                    || ReportController.CurrentCondition.Key3 == KomokuID.PelrinixTokuiKubun5)
                                {
                                    var dpf = string.Empty.PadLeft(1);
                                    args.NewValue = dpf + ph.PadLeft(ReportController.SysInfo.TokuisakiKubunKeta + 2) + "順  位  外";
                                }
                                else if (ReportController.CurrentCondition.Key3 == KomokuID.PelrinixSyohinKubun1
                                    || ReportController.CurrentCondition.Key3 == KomokuID.PelrinixSyohinKubun2
                                    || ReportController.CurrentCondition.Key3 == KomokuID.PelrinixSyohinKubun3
                                    || ReportController.CurrentCondition.Key3 == KomokuID.PelrinixSyohinKubun4
                                    || ReportController.CurrentCondition.Key3 == KomokuID.PelrinixSyohinKubun5)
                                {
                                    var dpf = string.Empty.PadLeft(1);
                                    args.NewValue = dpf + ph.PadLeft(ReportController.SysInfo.SyohinKubunKeta + 2) + "順  位  外";
                                }
                                else if (ReportController.CurrentCondition.Key3 == KomokuID.Tekiyo)
                                {
                                    var dpf = string.Empty.PadLeft(1);
                                    args.NewValue = dpf + ph.PadLeft(ReportController.SysInfo.TekiyoKeta + 2) + "順  位  外";
                                }
                                else if (ReportController.CurrentCondition.Key3 == KomokuID.PelrinixHanbaiKubun)
                                {
                                    var dpf = string.Empty.PadLeft(1);
                                    args.NewValue = dpf + ph.PadLeft(18) + "順  位  外";
                                }
                                else
                                {
                                    string dpf = string.Empty.PadLeft(1);
                                    args.NewValue = dpf + "順  位  外";
                                }
                                break;
                            }

                        case BEH4C00.DataKubunType.Key2Kei:
                            // Key2 subtotal rows show a centered caption: the Key2 item's name
                            // plus 計, in brackets.
                            args.RowCell.CellStyle.Alignment = StringAlignment.Center;
                            args.NewValue = "【" + KomokuEdit.EditBunruiId(ReportController.CurrentCondition.Key2, ReportController.SysInfo, true) + "計】";
                            break;
                    }
                    break;
                case "Key2MeiCell_KOTEI":
                    // The spanning cell is created for every row but holds text only on NullData
                    // heading rows: ■ followed by the Key2 code and name, with Bumon again in
                    // group-code form.
                    args.RowCell = new TormetoRowCell(args.Name);
                    if (row.DataKubun == BEH4C00.DataKubunType.NullData)
                    {
                        if (ReportController.CurrentCondition.Key2 == KomokuID.Bumon)
                        {
                            args.NewValue = "■" + KomokuEdit.EditFormBumonGroupCode(ReportController.SysInfo.BumonKeta, row.Key2Code, row.Key2Mei1);
                        }
                        else
                        {
                            args.NewValue = "■" + KomokuEdit.EditCode(ReportController.CurrentCondition.Key2, ReportController.SysInfo, row.Key2Code, row.Key2Mei1, row.Key2Mei2);
                        }
                    }
                    break;
                default:
                    // Headings and comment lines carry no numbers.
                    if (row.DataKubun == BEH4C00.DataKubunType.NullData || row.DataKubun == BEH4C00.DataKubunType.CommentHinmeiKikaku || row.DataKubun == BEH4C00.DataKubunType.CommentKikaku)
                    {
                        return;
                    }
                    switch (args.Name)
                    {
                        case "Suryo":
                            // Quantity shows only when MaxSuryoKeta is not -1 and the record has
                            // no master kind, an unset one (-1), or a non-zero quantity. So a zero
                            // quantity on a master-backed record stays blank.
                            if ((int)row.MaxSuryoKeta != -1
                                && (row.MasterKubun == MasterType.None || (int)row.MasterKubun == -1 || row.Suryo != 0))
                            {
                                args.NewValue = ClTool.GetDisplayString(row.Suryo, row.MaxSuryoKeta, NumericEditType.DisplayWithCamma, false, false);
                            }
                            break;
                        case "Uriage":
                            args.NewValue = ClTool.GetDisplayString(row.Uriage, Digit.Zero, NumericEditType.ErrMinus_Minus, false, false);
                            break;
                        case "KoseiRitsuUriage":
                            // Ranked and out-of-rank records show their own ratio with one
                            // decimal. The remaining kinds here, such as Key2Kei subtotals, show
                            // 100.0 when a Key2 grouping exists and blank otherwise.
                            if (row.DataKubun == BEH4C00.DataKubunType.Normal || row.DataKubun == BEH4C00.DataKubunType.Key3Kei)
                            {
                                args.NewValue = ClTool.GetDisplayString(row.KoseiRitsuUriage, Digit.One, NumericEditType.DisplayWithoutCamma_ErrMinus_NoCaptionMinus, false, false);
                            }
                            else if (ReportController.CurrentCondition.Key2 != KomokuID.None)
                            {
                                args.NewValue = KOSEIRITSUTOTAL;
                            }
                            else
                            {
                                args.NewValue = string.Empty;
                            }
                            break;
                        case "Ararieki":
                            // Profit is blank for Hinban or Hinmei records whose profit is zero;
                            // any other record shows its value, even zero.
                            if (!(row.MasterKubun == MasterType.Hinban || row.MasterKubun == MasterType.Hinmei) || row.Ararieki != 0)
                            {
                                args.NewValue = ClTool.GetDisplayString(row.Ararieki, Digit.Zero, NumericEditType.ErrMinus_Minus, false, false);
                            }
                            else
                            {
                                args.NewValue = string.Empty;
                            }
                            break;
                        case "KoseiRitsuArarieki":
                            if (!(row.MasterKubun == MasterType.Hinban || row.MasterKubun == MasterType.Hinmei) || row.Ararieki != 0)
                            {
                                if (row.DataKubun == BEH4C00.DataKubunType.Normal || row.DataKubun == BEH4C00.DataKubunType.Key3Kei)
                                {
                                    args.NewValue = ClTool.GetDisplayString(row.KoseiRitsuArarieki, Digit.One, NumericEditType.DisplayWithoutCamma_ErrMinus_NoCaptionMinus, false, false);
                                }
                                else if (ReportController.CurrentCondition.Key2 != KomokuID.None)
                                {
                                    args.NewValue = KOSEIRITSUTOTAL;
                                }
                                else
                                {
                                    args.NewValue = string.Empty;
                                }
                            }
                            else
                            {
                                args.NewValue = string.Empty;
                            }
                            break;
                        default:
                            // Cumulative values are shown only for detail records, not for Key2
                            // subtotals; Key1 and grand-total records have already returned at the
                            // top.
                            if (row.DataKubun == BEH4C00.DataKubunType.Key2Kei || row.DataKubun == BEH4C00.DataKubunType.Key1Kei || row.DataKubun == BEH4C00.DataKubunType.GokeiKei)
                            {
                                return;
                            }
                            switch (args.Name)
                            {
                                case "UriageRuikei":
                                    args.NewValue = ClTool.GetDisplayString(row.UriageRuikei, Digit.Zero, NumericEditType.ErrMinus_Minus, false, false);
                                    break;
                                case "KoseiRitsuUriageRuikei":
                                    args.NewValue = ClTool.GetDisplayString(row.KoseiRitsuUriageRuikei, Digit.One, NumericEditType.DisplayWithoutCamma_ErrMinus_NoCaptionMinus, false, false);
                                    break;
                                case "ArariRuikei":
                                    args.NewValue = ClTool.GetDisplayString(row.ArariRuikei, Digit.Zero, NumericEditType.ErrMinus_Minus, false, false);
                                    break;
                                case "KoseiRitsuArariRuikei":
                                    args.NewValue = ClTool.GetDisplayString(row.KoseiRitsuArariRuikei, Digit.One, NumericEditType.DisplayWithoutCamma_ErrMinus_NoCaptionMinus, false, false);
                                    break;
                            }
                            break;
                    }
                    break;
            }
        }

        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            // The base supplies each requested cell's display text. Non-blank texts are replaced
            // by unformatted values from the record, so cells shown blank, such as hidden zero
            // profits, stay blank in the copy.
            List<string> values = base.GetRowCopyData(rowIndex, targetCellNames);

            BEH4C00 target = new BEH4C00();
            target = m_DisplayEntity[rowIndex];

            // i follows the position in targetCellNames and advances on every path, including
            // skipped blanks, to stay aligned with values. Names not handled below keep the base
            // text.
            int i = 0;
            // 複写列の内容を列ごとに処理
            foreach (string cellName in targetCellNames)
            {
                if (string.IsNullOrEmpty(values[i].Trim()) == true)
                {
                    i++;
                    continue;
                }

                switch (cellName)
                {
                    case "Suryo":
                        // The quantity copy uses the record's MaxSuryoKeta, the same digit count
                        // as its display.
                        values[i] = ClTool.GetCopyValueString(target.Suryo, target.MaxSuryoKeta);
                        break;
                    case "Uriage":
                        values[i] = ClTool.GetCopyValueString(target.Uriage, Digit.Zero);
                        break;
                    case "KoseiRitsuUriage":
                        if (target.DataKubun == BEH4C00.DataKubunType.Normal || target.DataKubun == BEH4C00.DataKubunType.Key3Kei)
                        {
                            values[i] = ClTool.GetCopyValueString(target.KoseiRitsuUriage, Digit.One);
                        }
                        else if (ReportController.CurrentCondition.Key2 != KomokuID.None)
                        {
                            // Total rows copy the number 100 with one decimal, not the
                            // KOSEIRITSUTOTAL text.
                            values[i] = ClTool.GetCopyValueString(100, Digit.One);
                        }
                        else
                        {
                            values[i] = string.Empty;
                        }
                        break;
                    case "UriageRuikei":
                        values[i] = ClTool.GetCopyValueString(target.UriageRuikei, Digit.Zero);
                        break;
                    case "KoseiRitsuUriageRuikei":
                        values[i] = ClTool.GetCopyValueString(target.KoseiRitsuUriageRuikei, Digit.One);
                        break;
                    case "Ararieki":
                        values[i] = ClTool.GetCopyValueString(target.Ararieki, Digit.Zero);
                        break;
                    case "KoseiRitsuArarieki":
                        if (target.MasterKubun == MasterType.Hinban || target.MasterKubun == MasterType.Hinmei)
                        {
                            if (target.Ararieki == decimal.Zero)
                            {
                                values[i] = string.Empty;
                                break;
                            }
                        }
                        if (target.DataKubun == BEH4C00.DataKubunType.Normal || target.DataKubun == BEH4C00.DataKubunType.Key3Kei)
                        {
                            values[i] = ClTool.GetCopyValueString(target.KoseiRitsuArarieki, Digit.One);
                        }
                        else if (ReportController.CurrentCondition.Key2 != KomokuID.None)
                        {
                            values[i] = ClTool.GetCopyValueString(100, Digit.One);
                        }
                        else
                        {
                            values[i] = string.Empty;
                        }
                        break;
                    case "ArariRuikei":
                        values[i] = ClTool.GetCopyValueString(target.ArariRuikei, Digit.Zero);
                        break;
                    case "KoseiRitsuArariRuikei":
                        values[i] = ClTool.GetCopyValueString(target.KoseiRitsuArariRuikei, Digit.One);
                        break;
                }

                i++;
            }

            return values;
        }

        protected override void OnReCalcValueChanged()
        {
            // When results are shown, a change to a recalculation input clears the grid and
            // disables the slip-type group, so a stale result cannot be switched. ViewCompleted
            // enables the group again after the next fetch.
            if (IsDisplayData())
            {
                ClearView(false);
                MultiRadioButtonDenku.TabStop = false;
                MultiRadioButtonDenku.RadioButtons.ForEach(button => button.Enabled = false);
            }
            base.OnReCalcValueChanged();
        }

        private void MultiRadioButtonDenku_SelectedValueChanged(object sender, EventArgs e)
        {
            // A new slip type rebuilds the view result and the tree through UpdateRowCount before
            // UpdateViewData reloads the rows and footer; reversing the order would display the
            // previous type's records.
            PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.Front);
            UpdateRowCount();
            UpdateViewData();
        }
    }
}
