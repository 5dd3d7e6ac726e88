/*
 * Shows BEH4A00 rows in a grid with head, body and foot column sets, a date range filter and, when
 * Key1 is set, a tree of Key1 codes. When a run completes, ViewCompleted picks the first Key1
 * code's rows, CanDisplay checks that the footer fits, and UpdateViewData stores them in
 * m_DisplayEntity. Every cell request, row copy and zoom then indexes that list by grid row. Top
 * total rows stay out of the body, and UpdateFooter rebuilds the foot with one row per such total.
 * PutColWidths and SetColWidths move widths between the grid and KomokuColumnList by column name,
 * so InitializeView must build the columns first.
 */
namespace TORMETO.Pelrinix.Client.Report.H4A00
{
    using TORMETO.BaseFramework;
    using TORMETO.Controls;
    using TORMETO.Pelrinix.BusinessEntity;
    using TORMETO.Pelrinix.ClTools;
    using TORMETO.Pelrinix.Common;
    using TORMETO.Pelrinix.Tools;
    using TORMETO.UITools;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Report form built on PelrinixReportViewFormBase. The base supplies PelrinixInquiryTable, the
    /// status bar, the tree view event and the ViewDocument and ReportController slots. This class
    /// supplies the BEH4A00 column layout, the per-cell values, the footer totals, width saving and
    /// restoring, row copy and zoom.
    /// </summary>
    public class MainForm : PelrinixReportViewFormBase
    {
        /// <summary>
        /// Rows of the Key1 slice on screen, in grid order: body row i, the copy of row i and the
        /// zoom of row i all read entry i. UpdateViewData is the only writer and replaces the whole
        /// content each time, so row indexes stay valid until the next reload.
        /// </summary>
        private List<BEH4A00> m_DisplayEntity;
        /// <summary>
        /// Container passed to ReportController and disposed in Dispose. InitializeComponent never
        /// assigns it, so the constructor creates it before building the controller.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TormetoRangeDate RangeDate;

        public MainForm()
        {
            this.m_DisplayEntity = new List<BEH4A00>();
            this.InitializeComponent();
            if (this.components == null)
            {
                this.components = new System.ComponentModel.Container();
            }
            // The controller receives this form and the container created just above, so it has to
            // come after that null check. Every override below reads CurrentCondition, SysInfo and
            // KomokuColumnList through it.
            this.ReportController = new ReportController(this, this.components);
            // Both ends of the date range go to the same inherited ReCalcValue_Changed handler, so
            // changing either date takes the same path. The handlers are attached after
            // InitializeComponent because RangeDate is only created there.
            this.RangeDate.DateChangedFrom += new System.EventHandler(ReCalcValue_Changed);
            this.RangeDate.DateChangedTo += new System.EventHandler(ReCalcValue_Changed);
        }

        /// <summary>
        /// Narrows the base document to this report's ViewDocument type. The cast throws
        /// InvalidCastException if the base holds another type and passes a null reference through
        /// unchanged.
        /// </summary>
        internal ViewDocument ViewDocument
        {
            get { return (ViewDocument)base.ViewDocument; }
        }

        /// <summary>
        /// Typed view of the base controller. The setter stores straight into the base, and the
        /// getter casts it back the same way ViewDocument does.
        /// </summary>
        internal ReportController ReportController
        {
            get { return (ReportController)base.ReportController; }
            set { base.ReportController = value; }
        }

        /// <summary>
        /// Builds the three column sets from the widths stored in KomokuColumnList. The four widths
        /// gathered here lay out the cells packed inside KoteiColumn: Uriagebi, UriageNo, Ku and
        /// the name cell. The name cell's width comes from TokuisakiKey or SyohinKey, depending on
        /// Key2.
        /// </summary>
        protected override void InitializeView()
        {
            base.InitializeView();
            float uriagebiWidth = 0;
            float uriageNoWidth = 0;
            float kuWidth = 0;
            float meishoWidth = 0;
            // True when Key2 is SyohinKey, Lot or LotYukoKigen. For those Key2 values
            // DemandCellData fills MeishoCell with the Tokuisaki code and names, so the name cell
            // takes the TokuisakiKey width. For any other Key2 it shows Syohin data and takes the
            // SyohinKey width. SetColWidths and PutColWidths repeat the same test, so the width is
            // read and saved under the same item.
            bool v_isTokuisaki = new List<KomokuID> { KomokuID.SyohinKey, KomokuID.Lot, KomokuID.LotYukoKigen }.Contains(this.ReportController.CurrentCondition.Key2);
            // Items with any other name are ignored here; they are ordinary columns that
            // SetColWidths sizes later. A width that is not found stays 0, and the offsets still
            // add up. For example, with Uriagebi 80, UriageNo 0 and Ku 20, the Ku cell starts at x
            // 80 and the name cell at x 100.
            foreach (KomokuItem item in this.ReportController.KomokuColumnList)
            {
                if (item.Name == "TokuisakiKey")
                {
                    if (v_isTokuisaki)
                    {
                        meishoWidth = item.ColumnWidth;
                    }
                }
                else if (item.Name == "SyohinKey")
                {
                    if (!v_isTokuisaki)
                    {
                        meishoWidth = item.ColumnWidth;
                    }
                }
                else if (item.Name == "Uriagebi")
                {
                    uriagebiWidth = item.ColumnWidth;
                }
                else if (item.Name == "UriageNo")
                {
                    uriageNoWidth = item.ColumnWidth;
                }
                else if (item.Name == "Ku")
                {
                    kuWidth = item.ColumnWidth;
                }
            }
            // Head and body receive the same four widths, so their packed cells line up cell for
            // cell.
            this.InitializeHeadColumn(uriagebiWidth, uriageNoWidth, kuWidth, meishoWidth);
            this.InitializeBodyColumn(uriagebiWidth, uriageNoWidth, kuWidth, meishoWidth);
            // One foot row when Key1 is None, two otherwise. This matches InitializeFootText,
            // which writes KoteiRowCell2 only in the two-row case. UpdateFooter later rebuilds the
            // foot with as many rows as there are footer totals.
            this.InitializeFootColumn(this.ReportController.CurrentCondition.Key1 == KomokuID.None ? 1 : 2);
            // Must follow InitializeFootColumn, because it writes captions into the KoteiRowCell
            // cells that call creates.
            this.InitializeFootText();
        }

        /// <summary>
        /// Clears first, so a repeated InitializeView replaces the head instead of adding a second
        /// copy of every column. User resizing is enabled once the set is complete.
        /// </summary>
        private void InitializeHeadColumn(float uriagebiWidth, float uriageNoWidth, float kuWidth, float meishoWidth)
        {
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Clear();
            foreach (TormetoColumn column in this.CreateHeadColumns(uriagebiWidth, uriageNoWidth, kuWidth, meishoWidth))
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);
            }
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.HeadColumns);
        }

        /// <summary>
        /// Yields head columns lazily, in display order; nothing is created until
        /// InitializeHeadColumn enumerates. Each column name here also appears in CreateBodyColumns
        /// and CreateFootColumns, and SetColWidths writes the same name into all three sets. A
        /// column added to one builder must therefore be added to the others, or that lookup finds
        /// null.
        /// </summary>
        private IEnumerable<TormetoColumn> CreateHeadColumns(float uriagebiWidth, float uriageNoWidth, float kuWidth, float meishoWidth)
        {
            // KoteiColumn packs four caption cells side by side, and each cell's x position is the
            // sum of the widths before it. With widths 80, 60, 20 and 200 the cells start at 0,
            // 80, 140 and 160, and SetColWidths gives the column as a whole the 360 total.
            TormetoColumn koteiColumn = new TormetoColumn("KoteiColumn");
            TormetoCell uriagebiCell = this.CreateCellFixText("UriagebiCell", "売上日");
            uriagebiCell.TextLocation = new PointF(0, 0);
            uriagebiCell.TextWidth = uriagebiWidth;
            koteiColumn.Cells.Add(uriagebiCell);
            TormetoCell uriageNoCell = this.CreateCellFixText("UriageNoCell", "伝票No");
            uriageNoCell.TextLocation = new PointF(uriagebiWidth, 0);
            uriageNoCell.TextWidth = uriageNoWidth;
            koteiColumn.Cells.Add(uriageNoCell);
            TormetoCell kuCell = this.CreateCellFixText("KuCell", "区");
            kuCell.TextLocation = new PointF(uriagebiWidth + uriageNoWidth, 0);
            kuCell.TextWidth = kuWidth;
            koteiColumn.Cells.Add(kuCell);
            // ShowCondition replaces this caption according to Key2, because the cell shows either
            // Syohin or Tokuisaki data.
            TormetoCell meishoCell = this.CreateCellFixText("MeishoCell", "名称");
            meishoCell.TextLocation = new PointF(uriagebiWidth + uriageNoWidth + kuWidth, 0);
            meishoCell.TextWidth = meishoWidth;
            koteiColumn.Cells.Add(meishoCell);
            yield return koteiColumn;

            TormetoColumn denkuColumn = new TormetoColumn("ColDenku");
            TormetoCell denkuCell = this.CreateCellFixText("DenkuCell", "伝区");
            denkuColumn.Cells.Add(denkuCell);
            yield return denkuColumn;

            TormetoColumn seikyubiColumn = new TormetoColumn("ColSeikyubi");
            TormetoCell seikyubiCell = this.CreateCellFixText("SeikyubiCell", "請求日");
            seikyubiColumn.Cells.Add(seikyubiCell);
            yield return seikyubiColumn;

            TormetoColumn juchuMitsumoriNoColumn = new TormetoColumn("ColJuchuMitsumoriNo");
            TormetoCell mjnoCell = this.CreateCellFixText("MjnoCell", "受注/見積No");
            juchuMitsumoriNoColumn.Cells.Add(mjnoCell);
            yield return juchuMitsumoriNoColumn;

            TormetoColumn uriageNo2Column = new TormetoColumn("ColUriageNo2");
            // This caption and the other SysInfo-based ones below take their text from SysInfo
            // names rather than literals: Irisu, Hakosu, Tani, the six Komoku columns, SyohinMei2,
            // Kikaku, Color and Size. A change in those names shows up here on the next
            // InitializeView.
            TormetoCell uriageNo2Cell = this.CreateCellFixText("UriageNo2Cell", this.ReportController.SysInfo.UriageNo2Mei);
            uriageNo2Column.Cells.Add(uriageNo2Cell);
            yield return uriageNo2Column;
            TormetoColumn bumonColumn = new TormetoColumn("ColBumonCode");
            TormetoCell bumonCell = this.CreateCellFixText("BumonCell", "部門");
            bumonColumn.Cells.Add(bumonCell);
            yield return bumonColumn;

            TormetoColumn tantousyaColumn = new TormetoColumn("ColTantousyaCode");
            TormetoCell tantosyaCell = this.CreateCellFixText("TantosyaCell", "担当");
            tantousyaColumn.Cells.Add(tantosyaCell);
            yield return tantousyaColumn;

            TormetoColumn taniKubunColumn = new TormetoColumn("ColTaniKubun");
            TormetoCell taniKubunCell = this.CreateCellFixText("TaniKubunCell", "単位区分");
            taniKubunColumn.Cells.Add(taniKubunCell);
            yield return taniKubunColumn;

            TormetoColumn sokoColumn = new TormetoColumn("ColSokoCode");
            TormetoCell sokoCell = this.CreateCellFixText("SokoCell", "倉庫");
            sokoColumn.Cells.Add(sokoCell);
            yield return sokoColumn;

            TormetoColumn lotNoColumn = new TormetoColumn("ColLotNo");
            TormetoCell lotNoCell = this.CreateCellFixText("LotNoCell", "ロットNo");
            lotNoColumn.Cells.Add(lotNoCell);
            yield return lotNoColumn;

            TormetoColumn lotYukoKigenColumn = new TormetoColumn("ColLotYukoKigen");
            TormetoCell lotLimitCell = this.CreateCellFixText("LotNoCell", "ロット期限");
            lotYukoKigenColumn.Cells.Add(lotLimitCell);
            yield return lotYukoKigenColumn;

            TormetoColumn irisuColumn = new TormetoColumn("ColIrisu");
            TormetoCell irisuCell = this.CreateCellFixText("IrisuCell", this.ReportController.SysInfo.IrisuMei);
            irisuColumn.Cells.Add(irisuCell);
            yield return irisuColumn;

            TormetoColumn hakosuColumn = new TormetoColumn("ColHakosu");
            TormetoCell hakosuCell = this.CreateCellFixText("HakosuCell", this.ReportController.SysInfo.HakosuMei);
            hakosuColumn.Cells.Add(hakosuCell);
            yield return hakosuColumn;

            TormetoColumn suryoColumn = new TormetoColumn("ColSuryo");
            TormetoCell suryoCell = this.CreateCellFixText("SuryoCell", "数量");
            suryoColumn.Cells.Add(suryoCell);
            yield return suryoColumn;

            TormetoColumn taniColumn = new TormetoColumn("ColTani");
            TormetoCell taniCell = this.CreateCellFixText("TaniCell", this.ReportController.SysInfo.TaniMei);
            taniColumn.Cells.Add(taniCell);
            yield return taniColumn;

            TormetoColumn taniKubun1SuryoColumn = new TormetoColumn("ColTaniKubun1Suryo");
            // Both TaniKubun1 captions are built by joining SysInfo names. This one appends a
            // literal suffix to TaniKubun1Mei, and the next one joins TaniKubun1Mei and TaniMei.
            TormetoCell taniKubun1SuryoCell = this.CreateCellFixText("TaniKubun1SuryoCell", this.ReportController.SysInfo.TaniKubun1Mei + "数量");
            taniKubun1SuryoColumn.Cells.Add(taniKubun1SuryoCell);
            yield return taniKubun1SuryoColumn;

            TormetoColumn taniKubun1TaniColumn = new TormetoColumn("ColTaniKubun1Tani");
            TormetoCell taniKubun1TaniCell = this.CreateCellFixText("TaniKubun1TaniCell", this.ReportController.SysInfo.TaniKubun1Mei + this.ReportController.SysInfo.TaniMei);
            taniKubun1TaniColumn.Cells.Add(taniKubun1TaniCell);
            yield return taniKubun1TaniColumn;

            TormetoColumn tankaColumn = new TormetoColumn("ColTanka");
            TormetoCell tankaCell = this.CreateCellFixText("TankaCell", "単価");
            tankaColumn.Cells.Add(tankaCell);
            yield return tankaColumn;

            TormetoColumn uriageKingakuColumn = new TormetoColumn("ColUriageKingaku_ZeikomiMark");
            TormetoCell uriageCell = this.CreateCellFixText("UriageCell", "売上");
            uriageKingakuColumn.Cells.Add(uriageCell);
            yield return uriageKingakuColumn;

            TormetoColumn zeiRitsuColumn = new TormetoColumn("ColZeiRitsu_KeigenZeiRitsuMark");
            TormetoCell zeiRitsuCell = this.CreateCellFixText("ZeiRitsuCell", "税率");
            zeiRitsuColumn.Cells.Add(zeiRitsuCell);
            yield return zeiRitsuColumn;

            TormetoColumn syohizeiColumn = new TormetoColumn("ColSyohizei");
            TormetoCell syohizeiCell = this.CreateCellFixText("SyohizeiCell", "消費税");
            syohizeiColumn.Cells.Add(syohizeiCell);
            yield return syohizeiColumn;

            TormetoColumn hyojunKakakuColumn = new TormetoColumn("ColHyojunKakaku");
            TormetoCell hyojunKakakuCell = this.CreateCellFixText("HyojunKakakuCell", "標準価格");
            hyojunKakakuColumn.Cells.Add(hyojunKakakuCell);
            yield return hyojunKakakuColumn;

            TormetoColumn genkaColumn = new TormetoColumn("ColGenka_ZeikomiMark");
            TormetoCell genkaCell = this.CreateCellFixText("GenkaCell", "原価");
            genkaColumn.Cells.Add(genkaCell);
            yield return genkaColumn;

            TormetoColumn genkaZeiRitsuColumn = new TormetoColumn("ColGenkaZeiRitsu_KeigenZeiRitsuMark");
            TormetoCell genkaZeiRitsuCell = this.CreateCellFixText("GenkaZeiRitsuCell", "原価税率");
            genkaZeiRitsuColumn.Cells.Add(genkaZeiRitsuCell);
            yield return genkaZeiRitsuColumn;

            TormetoColumn ararirekiColumn = new TormetoColumn("ColArarieki");
            TormetoCell ararirekiCell = this.CreateCellFixText("ArariekiCell", "粗利益");
            ararirekiColumn.Cells.Add(ararirekiCell);
            yield return ararirekiColumn;

            TormetoColumn riekiritsuColumn = new TormetoColumn("ColRiekiritsu");
            TormetoCell riekiritsu = this.CreateCellFixText("RiekiritsuCell", "利益%");
            riekiritsuColumn.Cells.Add(riekiritsu);
            yield return riekiritsuColumn;

            TormetoColumn baiTankaColumn = new TormetoColumn("ColBaiTanka");
            TormetoCell baiTankaCell = this.CreateCellFixText("BaiTankaCell", "売単価");
            baiTankaColumn.Cells.Add(baiTankaCell);
            yield return baiTankaColumn;

            TormetoColumn baikaKingakuColumn = new TormetoColumn("ColBaikaKingaku");
            TormetoCell baikaKingakuCell = this.CreateCellFixText("BaikaKingakuCell", "売価金額");
            baikaKingakuColumn.Cells.Add(baikaKingakuCell);
            yield return baikaKingakuColumn;

            TormetoColumn syohinKomoku1Column = new TormetoColumn("ColSyohinKomoku1");
            TormetoCell syohinKomoku1Cell = this.CreateCellFixText("SyohinKomoku1Cell", this.ReportController.SysInfo.SyohinKomoku1Mei);
            syohinKomoku1Column.Cells.Add(syohinKomoku1Cell);
            yield return syohinKomoku1Column;

            TormetoColumn syohinKomoku2Column = new TormetoColumn("ColSyohinKomoku2");
            TormetoCell syohinKomoku2Cell = this.CreateCellFixText("SyohinKomoku2Cell", this.ReportController.SysInfo.SyohinKomoku2Mei);
            syohinKomoku2Column.Cells.Add(syohinKomoku2Cell);
            yield return syohinKomoku2Column;

            TormetoColumn syohinKomoku3Column = new TormetoColumn("ColSyohinKomoku3");
            TormetoCell syohinKomoku3Cell = this.CreateCellFixText("SyohinKomoku3Cell", this.ReportController.SysInfo.SyohinKomoku3Mei);
            syohinKomoku3Column.Cells.Add(syohinKomoku3Cell);
            yield return syohinKomoku3Column;

            TormetoColumn uriageKomoku1Column = new TormetoColumn("ColUriageKomoku1");
            TormetoCell uriageKomoku1Cell = this.CreateCellFixText("UriageKomoku1Cell", this.ReportController.SysInfo.UriageKomoku1Mei);
            uriageKomoku1Column.Cells.Add(uriageKomoku1Cell);
            yield return uriageKomoku1Column;

            TormetoColumn uriageKomoku2Column = new TormetoColumn("ColUriageKomoku2");
            TormetoCell uriageKomoku2Cell = this.CreateCellFixText("UriageKomoku2Cell", this.ReportController.SysInfo.UriageKomoku2Mei);
            uriageKomoku2Column.Cells.Add(uriageKomoku2Cell);
            yield return uriageKomoku2Column;

            TormetoColumn uriageKomoku3Column = new TormetoColumn("ColUriageKomoku3");
            TormetoCell uriageKomoku3Cell = this.CreateCellFixText("UriageKomoku3Cell", this.ReportController.SysInfo.UriageKomoku3Mei);
            uriageKomoku3Column.Cells.Add(uriageKomoku3Cell);
            yield return uriageKomoku3Column;

            TormetoColumn bikoColumn = new TormetoColumn("ColBiko");
            TormetoCell bikoCell = this.CreateCellFixText("BikoCell", "備考");
            bikoColumn.Cells.Add(bikoCell);
            yield return bikoColumn;

            TormetoColumn syohinMei2Column = new TormetoColumn("ColSyohinMei2");
            TormetoCell syohinMei2Cell = this.CreateCellFixText("SyohinMei2Cell", this.ReportController.SysInfo.SyohinMei2Mei);
            syohinMei2Column.Cells.Add(syohinMei2Cell);
            yield return syohinMei2Column;

            TormetoColumn kikakuColumn = new TormetoColumn("ColKikaku");
            TormetoCell kikakuCell = this.CreateCellFixText("KikakuCell", this.ReportController.SysInfo.KikakuMei);
            kikakuColumn.Cells.Add(kikakuCell);
            yield return kikakuColumn;

            TormetoColumn colorColumn = new TormetoColumn("ColColor");
            TormetoCell colorCell = this.CreateCellFixText("ColorCell", ReportController.SysInfo.ColorMei);
            colorColumn.Cells.Add(colorCell);
            yield return colorColumn;

            TormetoColumn sizeColumn = new TormetoColumn("ColSize");
            TormetoCell sizeCell = this.CreateCellFixText("SizeCell", this.ReportController.SysInfo.SizeMei);
            sizeColumn.Cells.Add(sizeCell);
            yield return sizeColumn;

            TormetoColumn nyukaMarkClumn = new TormetoColumn("ColNyukaMark");
            TormetoCell nyukaMarkCell = this.CreateCellFixText("NyukaMark", "入荷");
            nyukaMarkClumn.Cells.Add(nyukaMarkCell);
            yield return nyukaMarkClumn;
        }

        /// <summary>
        /// Same steps as InitializeHeadColumn for the body set: clear, add every generated column,
        /// then enable resizing on the complete set.
        /// </summary>
        private void InitializeBodyColumn(float uriagebiWidth, float uriageNoWidth, float kuWidth, float meishoWidth)
        {
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Clear();
            foreach (TormetoColumn column in this.CreateBodyColumns(uriagebiWidth, uriageNoWidth, kuWidth, meishoWidth))
            {
                this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);
            }
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.BodyColumns);
        }

        /// <summary>
        /// Body columns come in the same order and with the same names as the head set. Cells here
        /// carry no text of their own; DemandCellData supplies each value by cell name. The cell
        /// names are therefore what ties this layout to that handler and to GetRowCopyData, and
        /// renaming a cell here requires the same change there.
        /// </summary>
        private IEnumerable<TormetoColumn> CreateBodyColumns(float uriagebiWidth, float uriageNoWidth, float kuWidth, float meishoWidth)
        {
            TormetoColumn koteiColumn = new TormetoColumn("KoteiColumn");
            // Extra first cell spanning all four packed cells, placed at x 0 on top of them.
            // DemandCellData fills it only on Kei rows, with the Key2 heading, and leaves the four
            // narrow cells empty and borderless there; on other rows it stays empty. With widths
            // 80, 60, 20 and 200 it is 360 wide.
            TormetoCell koteiCell = this.CreateCellText("Key2MeiCell_KOTEI", System.Drawing.StringAlignment.Near);
            koteiCell.TextLocation = new PointF(0, 0);
            koteiCell.TextWidth = uriagebiWidth + uriageNoWidth + kuWidth + meishoWidth;
            koteiColumn.Cells.Add(koteiCell);
            // Uriagebi, UriageNo and Ku align Far, and the name cell aligns Near. The packed cells
            // use the same x offsets as the head, so each sits under its caption.
            TormetoCell uriagebiCell = this.CreateCellText("UriagebiCell", System.Drawing.StringAlignment.Far);
            uriagebiCell.TextLocation = new PointF(0, 0);
            uriagebiCell.TextWidth = uriagebiWidth;
            koteiColumn.Cells.Add(uriagebiCell);
            TormetoCell uriageNoCell = this.CreateCellText("UriageNoCell", System.Drawing.StringAlignment.Far);
            uriageNoCell.TextLocation = new PointF(uriagebiWidth, 0);
            uriageNoCell.TextWidth = uriageNoWidth;
            koteiColumn.Cells.Add(uriageNoCell);
            TormetoCell kuCell = this.CreateCellText("KuCell", System.Drawing.StringAlignment.Far);
            kuCell.TextLocation = new PointF(uriagebiWidth + uriageNoWidth, 0);
            kuCell.TextWidth = kuWidth;
            koteiColumn.Cells.Add(kuCell);
            TormetoCell meishoCell = this.CreateCellText("MeishoCell", System.Drawing.StringAlignment.Near);
            meishoCell.TextLocation = new PointF(uriagebiWidth + uriageNoWidth + kuWidth, 0);
            meishoCell.TextWidth = meishoWidth;
            koteiColumn.Cells.Add(meishoCell);
            yield return koteiColumn;

            TormetoColumn denkuColumn = new TormetoColumn("ColDenku");
            TormetoCell denkuCell = this.CreateCellText("DenkuCell", System.Drawing.StringAlignment.Near);
            denkuColumn.Cells.Add(denkuCell);
            yield return denkuColumn;

            TormetoColumn seikyubiColumn = new TormetoColumn("ColSeikyubi");
            TormetoCell seikyubiCell = this.CreateCellText("SeikyubiCell", System.Drawing.StringAlignment.Far);
            seikyubiColumn.Cells.Add(seikyubiCell);
            yield return seikyubiColumn;

            TormetoColumn juchuMitsumoriNoColumn = new TormetoColumn("ColJuchuMitsumoriNo");
            TormetoCell mjnoCell = this.CreateCellText("MjnoCell", System.Drawing.StringAlignment.Far);
            juchuMitsumoriNoColumn.Cells.Add(mjnoCell);
            yield return juchuMitsumoriNoColumn;

            TormetoColumn uriageNo2Column = new TormetoColumn("ColUriageNo2");
            TormetoCell uriageNo2Cell = this.CreateCellText("UriageNo2Cell", System.Drawing.StringAlignment.Near);
            uriageNo2Column.Cells.Add(uriageNo2Cell);
            yield return uriageNo2Column;

            TormetoColumn bumonColumn = new TormetoColumn("ColBumonCode");
            // Cells built without an alignment argument take whatever default CreateCellText
            // applies.
            TormetoCell bumonCell = this.CreateCellText("BumonCell");
            bumonColumn.Cells.Add(bumonCell);
            yield return bumonColumn;

            TormetoColumn tantousyaColumn = new TormetoColumn("ColTantousyaCode");
            TormetoCell tantousyaCell = this.CreateCellText("TantosyaCell");
            tantousyaColumn.Cells.Add(tantousyaCell);
            yield return tantousyaColumn;

            TormetoColumn taniKubunColumn = new TormetoColumn("ColTaniKubun");
            TormetoCell taniKubunCell = this.CreateCellText("TaniKubunCell", System.Drawing.StringAlignment.Near);
            taniKubunColumn.Cells.Add(taniKubunCell);
            yield return taniKubunColumn;

            TormetoColumn sokoColumn = new TormetoColumn("ColSokoCode");
            TormetoCell sokoCell = this.CreateCellText("SokoCell");
            sokoColumn.Cells.Add(sokoCell);
            yield return sokoColumn;

            TormetoColumn lotNoColumn = new TormetoColumn("ColLotNo");
            TormetoCell lotNoCell = this.CreateCellText("LotNoCell");
            lotNoColumn.Cells.Add(lotNoCell);
            yield return lotNoColumn;

            TormetoColumn lotYukoKigenColumn = new TormetoColumn("ColLotYukoKigen");
            TormetoCell lotYukoKigenCell = this.CreateCellText("LotYukoKigen", System.Drawing.StringAlignment.Far);
            lotYukoKigenColumn.Cells.Add(lotYukoKigenCell);
            yield return lotYukoKigenColumn;

            TormetoColumn irisuColumn = new TormetoColumn("ColIrisu");
            TormetoCell irisuCell = this.CreateCellText("IrisuCell", System.Drawing.StringAlignment.Far);
            // "{0:n0}" is the .NET numeric format with group separators and no decimals. It
            // applies to numeric values handed to the cell; Hakosu below uses the same format.
            irisuCell.CellStyle.FormatStyle = "{0:n0}";
            irisuColumn.Cells.Add(irisuCell);
            yield return irisuColumn;

            TormetoColumn hakosuColumn = new TormetoColumn("ColHakosu");
            TormetoCell hakosuCell = this.CreateCellText("HakosuCell", System.Drawing.StringAlignment.Far);
            hakosuCell.CellStyle.FormatStyle = "{0:n0}";
            hakosuColumn.Cells.Add(hakosuCell);
            yield return hakosuColumn;

            TormetoColumn suryoColumn = new TormetoColumn("ColSuryo");
            TormetoCell suryoCell = this.CreateCellText("SuryoCell", System.Drawing.StringAlignment.Far);
            // Besides the alignment passed in, the style explicitly gets horizontal Far and
            // vertical Center. TaniKubun1SuryoCell below gets the same pair.
            suryoCell.CellStyle.Alignment = System.Drawing.StringAlignment.Far;
            suryoCell.CellStyle.LineAlignment = System.Drawing.StringAlignment.Center;
            suryoColumn.Cells.Add(suryoCell);
            yield return suryoColumn;

            TormetoColumn taniColumn = new TormetoColumn("ColTani");
            TormetoCell taniCell = this.CreateCellText("TaniCell", System.Drawing.StringAlignment.Near);
            taniColumn.Cells.Add(taniCell);
            yield return taniColumn;

            TormetoColumn taniKubun1SuryoColumn = new TormetoColumn("ColTaniKubun1Suryo");
            TormetoCell taniKubun1SuryoCell = this.CreateCellText("TaniKubun1SuryoCell", System.Drawing.StringAlignment.Far);
            taniKubun1SuryoCell.CellStyle.Alignment = System.Drawing.StringAlignment.Far;
            taniKubun1SuryoCell.CellStyle.LineAlignment = System.Drawing.StringAlignment.Center;
            taniKubun1SuryoColumn.Cells.Add(taniKubun1SuryoCell);
            yield return taniKubun1SuryoColumn;

            TormetoColumn taniKubun1TaniColumn = new TormetoColumn("ColTaniKubun1Tani");
            TormetoCell taniKubun1TaniCell = this.CreateCellText("TaniKubun1TaniCell", System.Drawing.StringAlignment.Near);
            taniKubun1TaniColumn.Cells.Add(taniKubun1TaniCell);
            yield return taniKubun1TaniColumn;

            TormetoColumn tankaColumn = new TormetoColumn("ColTanka");
            TormetoCell tankaCell = this.CreateCellText("TankaCell", System.Drawing.StringAlignment.Far);
            tankaColumn.Cells.Add(tankaCell);
            yield return tankaColumn;

            TormetoColumn uriageColumn = new TormetoColumn("ColUriageKingaku_ZeikomiMark");
            // Money columns use CreateCellNumber. Uriage, Genka and Ararieki also get the
            // no-decimal group format, while ZeiRitsu, BaikaKingaku and the Komoku cells keep the
            // number cell's own format.
            TormetoCell uriageCell = this.CreateCellNumber("UriageCell");
            uriageCell.CellStyle.FormatStyle = "{0:n0}";
            uriageColumn.Cells.Add(uriageCell);
            yield return uriageColumn;

            TormetoColumn zeiRiteColumn = new TormetoColumn("ColZeiRitsu_KeigenZeiRitsuMark");
            TormetoCell zeiRitsuCell = this.CreateCellNumber("ZeiRitsuCell");
            zeiRiteColumn.Cells.Add(zeiRitsuCell);
            yield return zeiRiteColumn;

            TormetoColumn syohizeiColumn = new TormetoColumn("ColSyohizei");
            TormetoCell syohizeiCell = this.CreateCellText("SyohizeiCell", System.Drawing.StringAlignment.Far);
            syohizeiColumn.Cells.Add(syohizeiCell);
            yield return syohizeiColumn;

            TormetoColumn hyojunKakakuColumn = new TormetoColumn("ColHyojunKakaku");
            TormetoCell hyojunKakakuCell = this.CreateCellText("HyojunKakakuCell", System.Drawing.StringAlignment.Far);
            hyojunKakakuColumn.Cells.Add(hyojunKakakuCell);
            yield return hyojunKakakuColumn;

            TormetoColumn genkaColumn = new TormetoColumn("ColGenka_ZeikomiMark");
            TormetoCell genkaCell = this.CreateCellNumber("GenkaCell");
            genkaCell.CellStyle.FormatStyle = "{0:n0}";
            genkaColumn.Cells.Add(genkaCell);
            yield return genkaColumn;

            TormetoColumn genkaZeiRitsuColumn = new TormetoColumn("ColGenkaZeiRitsu_KeigenZeiRitsuMark");
            TormetoCell genkaZeiRitsuCell = this.CreateCellNumber("GenkaZeiRitsuCell", System.Drawing.StringAlignment.Far);
            genkaZeiRitsuColumn.Cells.Add(genkaZeiRitsuCell);
            yield return genkaZeiRitsuColumn;

            TormetoColumn ararirekiColumn = new TormetoColumn("ColArarieki");
            TormetoCell ararirekiCell = this.CreateCellNumber("ArariekiCell");
            ararirekiCell.CellStyle.FormatStyle = "{0:n0}";
            ararirekiColumn.Cells.Add(ararirekiCell);
            yield return ararirekiColumn;

            TormetoColumn riekiritsuColumn = new TormetoColumn("ColRiekiritsu");
            TormetoCell riekiritsuCell = this.CreateCellNumber("RiekiritsuCell", System.Drawing.StringAlignment.Far);
            riekiritsuColumn.Cells.Add(riekiritsuCell);
            yield return riekiritsuColumn;

            TormetoColumn baiTankaColumn = new TormetoColumn("ColBaiTanka");
            TormetoCell baiTankaCell = this.CreateCellText("BaiTankaCell", System.Drawing.StringAlignment.Far);
            baiTankaColumn.Cells.Add(baiTankaCell);
            yield return baiTankaColumn;

            TormetoColumn baikaKingakuColumn = new TormetoColumn("ColBaikaKingaku");
            TormetoCell baikaKingakuCell = this.CreateCellNumber("BaikaKingakuCell");
            baikaKingakuColumn.Cells.Add(baikaKingakuCell);
            yield return baikaKingakuColumn;

            TormetoColumn syohinKomoku1Column = new TormetoColumn("ColSyohinKomoku1");
            // The six Komoku columns use number cells. DemandCellData formats their values with
            // the decimal places from SysInfo.
            TormetoCell syohinKomoku1Cell = this.CreateCellNumber("SyohinKomoku1Cell");
            syohinKomoku1Column.Cells.Add(syohinKomoku1Cell);
            yield return syohinKomoku1Column;

            TormetoColumn syohinKomoku2Column = new TormetoColumn("ColSyohinKomoku2");
            TormetoCell syohinKomoku2Cell = this.CreateCellNumber("SyohinKomoku2Cell");
            syohinKomoku2Column.Cells.Add(syohinKomoku2Cell);
            yield return syohinKomoku2Column;

            TormetoColumn syohinKomoku3Column = new TormetoColumn("ColSyohinKomoku3");
            TormetoCell syohinKomoku3Cell = this.CreateCellNumber("SyohinKomoku3Cell");
            syohinKomoku3Column.Cells.Add(syohinKomoku3Cell);
            yield return syohinKomoku3Column;

            TormetoColumn uriageKomoku1Column = new TormetoColumn("ColUriageKomoku1");
            TormetoCell uriageKomoku1Cell = this.CreateCellNumber("UriageKomoku1Cell");
            uriageKomoku1Column.Cells.Add(uriageKomoku1Cell);
            yield return uriageKomoku1Column;

            TormetoColumn uriageKomoku2Column = new TormetoColumn("ColUriageKomoku2");
            TormetoCell uriageKomoku2Cell = this.CreateCellNumber("UriageKomoku2Cell");
            uriageKomoku2Column.Cells.Add(uriageKomoku2Cell);
            yield return uriageKomoku2Column;

            TormetoColumn uriageKomoku3Column = new TormetoColumn("ColUriageKomoku3");
            TormetoCell uriageKomoku3Cell = this.CreateCellNumber("UriageKomoku3Cell");
            uriageKomoku3Column.Cells.Add(uriageKomoku3Cell);
            yield return uriageKomoku3Column;

            TormetoColumn bikoColumn = new TormetoColumn("ColBiko");
            TormetoCell bikoCell = this.CreateCellText("BikoCell", System.Drawing.StringAlignment.Near);
            bikoColumn.Cells.Add(bikoCell);
            yield return bikoColumn;

            TormetoColumn syohinMei2Column = new TormetoColumn("ColSyohinMei2");
            TormetoCell syohinMei2Cell = this.CreateCellText("SyohinMei2Cell");
            syohinMei2Column.Cells.Add(syohinMei2Cell);
            yield return syohinMei2Column;

            TormetoColumn kikakuColumn = new TormetoColumn("ColKikaku");
            TormetoCell kikakuCell = this.CreateCellText("KikakuCell", System.Drawing.StringAlignment.Near);
            kikakuColumn.Cells.Add(kikakuCell);
            yield return kikakuColumn;

            TormetoColumn colorColumn = new TormetoColumn("ColColor");
            TormetoCell colorCell = this.CreateCellText("ColorCell", System.Drawing.StringAlignment.Near);
            colorColumn.Cells.Add(colorCell);
            yield return colorColumn;

            TormetoColumn sizeColumn = new TormetoColumn("ColSize");
            TormetoCell sizeCell = this.CreateCellText("SizeCell", System.Drawing.StringAlignment.Near);
            sizeColumn.Cells.Add(sizeCell);
            yield return sizeColumn;

            TormetoColumn nyukaMarkClumn = new TormetoColumn("ColNyukaMark");
            TormetoCell nyukaMarkCell = this.CreateCellText("NyukaMark");
            nyukaMarkClumn.Cells.Add(nyukaMarkCell);
            yield return nyukaMarkClumn;
        }

        /// <summary>
        /// Rebuilds the foot set with rowCount stacked rows per column. InitializeView calls it
        /// with 1 or 2, and UpdateFooter calls it with the number of footer totals, so the foot's
        /// shape follows the data shown.
        /// </summary>
        private void InitializeFootColumn(int rowCount)
        {
            this.PelrinixInquiryTable.ViewMain.FootColumns.Clear();
            foreach (TormetoColumn column in this.CreateFootColumns(rowCount))
            {
                this.PelrinixInquiryTable.ViewMain.FootColumns.Add(column);
            }
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.FootColumns);
        }

        /// <summary>
        /// One foot column per head and body column, with the same names and order. Each cell name
        /// is a prefix plus the row number 1..rowCount. UpdateFootCellValue builds names such as
        /// "UriageRowCell" + rowNumber, so each prefix here must match the string used there or
        /// that write finds no cell.
        /// </summary>
        private IEnumerable<TormetoColumn> CreateFootColumns(int rowCount)
        {
            // The foot KoteiColumn holds the row captions KoteiRowCell1..n instead of the four
            // packed cells used by head and body.
            yield return this.CreateFootKoteiColumn(rowCount);

            yield return this.CreateFootColumnText("ColDenku", "DenkuRowCell", rowCount);

            yield return this.CreateFootColumnText("ColSeikyubi", "SeikyubiRowCell", rowCount);

            yield return this.CreateFootColumnText("ColJuchuMitsumoriNo", "MjnoRowCell", rowCount);

            yield return this.CreateFootColumnText("ColUriageNo2", "UriageNo2RowCell", rowCount);

            yield return this.CreateFootColumnText("ColBumonCode", "BumonRowCell", rowCount);

            yield return this.CreateFootColumnText("ColTantousyaCode", "TantosyaRowCell", rowCount);

            yield return this.CreateFootColumnText("ColTaniKubun", "TaniKubunRowCell", rowCount);

            yield return this.CreateFootColumnText("ColSokoCode", "SokoRowCell", rowCount);

            yield return this.CreateFootColumnText("ColLotNo", "LotNoCell", rowCount);

            yield return this.CreateFootColumnText("ColLotYukoKigen", "LotYukoKigenCell", rowCount);

            // Quantities and amounts use number cells and the rest use text cells, broadly
            // following the body column types.
            yield return this.CreateFootColumnNumber("ColIrisu", "IrisuRowCell", rowCount);

            yield return this.CreateFootColumnNumber("ColHakosu", "HakosuRowCell", rowCount);

            yield return this.CreateFootColumnNumber("ColSuryo", "SuryoRowCell", rowCount);

            yield return this.CreateFootColumnText("ColTani", "TaniRowCell", rowCount);

            yield return this.CreateFootColumnNumber("ColTaniKubun1Suryo", "TaniKubun1SuryoRowCell", rowCount);

            yield return this.CreateFootColumnText("ColTaniKubun1Tani", "TaniKubun1TaniRowCell", rowCount);

            yield return this.CreateFootColumnNumber("ColTanka", "TankaRowCell", rowCount);

            yield return this.CreateFootColumnNumber("ColUriageKingaku_ZeikomiMark", "UriageRowCell", rowCount);

            yield return this.CreateFootColumnNumber("ColZeiRitsu_KeigenZeiRitsuMark", "ZeiRitsuRowCell", rowCount);

            yield return this.CreateFootColumnNumber("ColSyohizei", "SyohizeiRowCell", rowCount);

            yield return this.CreateFootColumnNumber("ColHyojunKakaku", "HyojunKakakuRowCell", rowCount);

            yield return this.CreateFootColumnNumber("ColGenka_ZeikomiMark", "GenkaRowCell", rowCount);

            yield return this.CreateFootColumnNumber("ColGenkaZeiRitsu_KeigenZeiRitsuMark", "GenkaZeiRitsuRowCell", rowCount);

            yield return this.CreateFootColumnNumber("ColArarieki", "ArariekiRowCell", rowCount);

            yield return this.CreateFootColumnNumber("ColRiekiritsu", "RiekiritsuRowCell", rowCount);

            yield return this.CreateFootColumnNumber("ColBaiTanka", "BaiTankaRowCell", rowCount);

            yield return this.CreateFootColumnNumber("ColBaikaKingaku", "BaikaKingakuRowCell", rowCount);

            yield return this.CreateFootColumnNumber("ColSyohinKomoku1", "SyohinKomoku1RowCell", rowCount);

            yield return this.CreateFootColumnNumber("ColSyohinKomoku2", "SyohinKomoku2RowCell", rowCount);

            yield return this.CreateFootColumnNumber("ColSyohinKomoku3", "SyohinKomoku3RowCell", rowCount);

            yield return this.CreateFootColumnNumber("ColUriageKomoku1", "UriageKomoku1RowCell", rowCount);

            yield return this.CreateFootColumnNumber("ColUriageKomoku2", "UriageKomoku2RowCell", rowCount);

            yield return this.CreateFootColumnNumber("ColUriageKomoku3", "UriageKomoku3RowCell", rowCount);

            yield return this.CreateFootColumnText("ColBiko", "BikoRowCell", rowCount);

            yield return this.CreateFootColumnText("ColSyohinMei2", "SyohinMei2RowCell", rowCount);

            yield return this.CreateFootColumnText("ColKikaku", "KikakuRowCell", rowCount);

            yield return this.CreateFootColumnText("ColColor", "ColorRowCell", rowCount);

            yield return this.CreateFootColumnText("ColSize", "SizeRowCell", rowCount);

            yield return this.CreateFootColumnText("ColNyukaMark", "NyukaMarkCell", rowCount);
        }

        /// <summary>
        /// Builds the foot KoteiColumn in the report title colours, with one caption cell per row.
        /// Each cell starts with empty FixText; InitializeFootText and UpdateFootCellValue write
        /// the captions later. Cell i sits at y i with height 1, so rowCount 3 gives KoteiRowCell1,
        /// 2 and 3 at rows 0, 1 and 2.
        /// </summary>
        private TormetoColumn CreateFootKoteiColumn(int rowCount)
        {
            TormetoColumn column = new TormetoColumn("KoteiColumn")
            {
                Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.ReportTitleBackColor)
            };
            // A rowCount of 0 leaves the column without cells, which UpdateFooter produces when no
            // footer totals are selected.
            for (int i = 0; i < rowCount; i++)
            {
                TormetoCell cell = new TormetoCell("KoteiRowCell" + (i + 1).ToString(), CellType.FixText)
                {
                    CellStyle =
                    {
                        FixText = "",
                        Alignment = System.Drawing.StringAlignment.Center,
                        LineAlignment = System.Drawing.StringAlignment.Center,
                        BorderSide =
                            CellBorderSide.Column | CellBorderSide.Row | CellBorderSide.Top |
                            CellBorderSide.Left,
                        BorderColor = System.Drawing.SystemColors.Window,
                        Border = BorderStyle.Fixed3D
                    },
                    TextLocation = new PointF(0, i),
                    TextHeight = 1
                };
                column.Cells.Add(cell);
            }
            return column;
        }

        /// <summary>
        /// Text cells stacked one per footer row, named cellName followed by 1..rowCount, each one
        /// row high at y i.
        /// </summary>
        private TormetoColumn CreateFootColumnText(string columnName, string cellName, int rowCount)
        {
            TormetoColumn column = new TormetoColumn(columnName);
            for (int i = 0; i < rowCount; i++)
            {
                TormetoCell cell = this.CreateCellText(cellName + (i + 1).ToString());
                cell.TextLocation = new PointF(0, i);
                cell.TextHeight = 1;
                column.Cells.Add(cell);
            }
            return column;
        }

        /// <summary>
        /// Same layout as CreateFootColumnText, but with number cells.
        /// </summary>
        private TormetoColumn CreateFootColumnNumber(string columnName, string cellName, int rowCount)
        {
            TormetoColumn column = new TormetoColumn(columnName);
            for (int i = 0; i < rowCount; i++)
            {
                TormetoCell cell = this.CreateCellNumber(cellName + (i + 1).ToString());
                cell.TextLocation = new PointF(0, i);
                cell.TextHeight = 1;
                column.Cells.Add(cell);
            }
            return column;
        }

        /// <summary>
        /// Sets the initial foot height and captions from the condition. The foot is hidden with
        /// height 0 when IsGokei is off and the tax-rate breakdown is not fully on; the breakdown
        /// needs both IsZeiRitsuBetsuUchiwake and IsZeiRitsu. UpdateFooter later sets the height
        /// again from the actual number of footer totals.
        /// </summary>
        private void InitializeFootText()
        {
            if (!this.ReportController.CurrentCondition.IsGokei &&
                !(this.ReportController.CurrentCondition.IsZeiRitsuBetsuUchiwake &&
                  this.ReportController.CurrentCondition.IsZeiRitsu))
            {
                this.PelrinixInquiryTable.ViewMain.FootTextHeight = 0;
                return;
            }
            // Without Key1 there is no key total, so a single row carries the period caption in
            // KoteiRowCell1.
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
            {
                this.PelrinixInquiryTable.ViewMain.FootTextHeight = 1;
                this.PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].Cells["KoteiRowCell1"].CellStyle.FixText =
                    "期 間  合 計";
            }
            else
            {
                this.PelrinixInquiryTable.ViewMain.FootTextHeight = 2;
                // The Key1 total caption is the Key1 item's name from EditBunruiId plus a literal
                // suffix. The second row keeps the period caption.
                string fixText = KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, true) + "計";
                this.PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].Cells["KoteiRowCell1"].CellStyle.FixText = fixText;
                this.PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].Cells["KoteiRowCell2"].CellStyle.FixText =
                    "期 間  合 計";
            }
        }

        /// <summary>
        /// Writes one footer row from a Top total entity; rowNumber is 1-based and selects the
        /// cells named prefix + rowNumber. The two flags say whether the footer holds exactly one
        /// key-type total and exactly one period-type total, which decides whether a TopKeyTotal or
        /// TopKikanTotal row gets a caption. A null target is skipped and its row keeps the values
        /// ClearCellValues left.
        /// </summary>
        private void UpdateFootCellValue(BEH4A00 target, int rowNumber, bool isShowKeyTitle, bool isShowKikanTitle)
        {
            if (target == null)
            {
                return;
            }
            // A TopKeyTotal row gets the Key1 caption when it is the only key-type total or when
            // the tax-rate breakdown is not fully on. A TopZeiRitsuBetsuUchiwakeKeyTotal row gets
            // it only when IsTopTotal. For example, with the breakdown on, one TopKeyTotal and two
            // breakdown key rows make keySameCount 3; the TopKeyTotal row stays uncaptioned and
            // the breakdown row marked IsTopTotal carries the caption.
            bool isShowKeyTotalRow = (isShowKeyTitle && target.DataKubun == BEH4A00.DataKubunType.TopKeyTotal) ||
                                     ((target.DataKubun == BEH4A00.DataKubunType.TopKeyTotal) &&
                                      (this.ReportController.CurrentCondition.IsZeiRitsu == false ||
                                       this.ReportController.CurrentCondition.IsZeiRitsuBetsuUchiwake == false)) ||
                                     (target.DataKubun == BEH4A00.DataKubunType.TopZeiRitsuBetsuUchiwakeKeyTotal && target.IsTopTotal);
            // Same rule for the period total. TopKikanTotal rows are captioned when alone or when
            // the breakdown is not fully on, and breakdown period rows only when IsTopTotal.
            bool isShowKikanTotalRow = (isShowKikanTitle && target.DataKubun == BEH4A00.DataKubunType.TopKikanTotal) ||
                                       ((target.DataKubun == BEH4A00.DataKubunType.TopKikanTotal) &&
                                        (this.ReportController.CurrentCondition.IsZeiRitsuBetsuUchiwake == false ||
                                         this.ReportController.CurrentCondition.IsZeiRitsu == false)) ||
                                       (target.DataKubun == BEH4A00.DataKubunType.TopZeiRitsuBetsuUchiwakeKikanTotal && target.IsTopTotal);
            // The key caption takes precedence. Rows matching neither rule get an empty caption,
            // which also overwrites any caption set earlier in that cell, such as the one from
            // InitializeFootText.
            string fixText = isShowKeyTotalRow ? KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, true) + "計" :
                                 isShowKikanTotalRow ? "期 間  合 計" : string.Empty;
            // Every value is formatted before any cell is written. The tax-included mark is added
            // with false as its second argument, the same value DemandCellData passes for every
            // non-Meisai row.
            string uriageKingaku = ClTool.GetDisplayString(target.Uriage, Digit.Int, NumericEditType.GokeiKingaku, false, false);
            if (this.ReportController.CurrentCondition.IsZeikomiKingakuMark)
            {
                uriageKingaku = KomokuEdit.EditZeikomiMark(uriageKingaku, false);
            }
            // The Syohizei text comes from the controller with false as the third argument.
            // GetRowCopyData calls the same method with true.
            string syohizei = this.ReportController.GetShohizeiDisplayText(target, target.DataKubun, false);
            string genka = ClTool.GetDisplayString(target.Genka, Digit.Int, NumericEditType.GokeiKingaku, false, false);
            if (this.ReportController.CurrentCondition.IsZeikomiGenkaMark)
            {
                genka = KomokuEdit.EditZeikomiMark(genka, false);
            }
            string arariks = ClTool.GetDisplayString(target.Ararieki, Digit.Int, NumericEditType.GokeiKingaku, false, false);
            string riekiritsu = ClTool.GetDisplayString(target.Riekiritsu, Digit.Digit1, NumericEditType.Riekiritsu, false, false);
            string baikaKingaku = ClTool.GetDisplayString(target.BaikaKingaku, Digit.Int, NumericEditType.GokeiKingaku,
                false, false);
            string syohinKomoku1 = ClTool.GetDisplayString(target.SyohinKomoku1,
                ReportController.SysInfo.SyohinKomoku1SyosuKeta, NumericEditType.Komoku, false, false);
            string syohinKomoku2 = ClTool.GetDisplayString(target.SyohinKomoku2,
                ReportController.SysInfo.SyohinKomoku2SyosuKeta, NumericEditType.Komoku, false, false);
            string syohinKomoku3 = ClTool.GetDisplayString(target.SyohinKomoku3,
                ReportController.SysInfo.SyohinKomoku3SyosuKeta, NumericEditType.Komoku, false, false);
            string uriageKomoku1 = ClTool.GetDisplayString(target.UriageKomoku1,
                ReportController.SysInfo.UriageKomoku1SyosuKeta, NumericEditType.Komoku, false, false);
            string uriageKomoku2 = ClTool.GetDisplayString(target.UriageKomoku2,
                ReportController.SysInfo.UriageKomoku2SyosuKeta, NumericEditType.Komoku, false, false);
            string uriageKomoku3 = ClTool.GetDisplayString(target.UriageKomoku3,
                ReportController.SysInfo.UriageKomoku3SyosuKeta, NumericEditType.Komoku, false, false);
            string zeiRitsu = this.ReportController.GetZeiRitsuDisplayText(target);

            // The caption and Syohizei are written for every kind of footer row, including the
            // tax-rate totals that stop right after.
            this.PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].Cells["KoteiRowCell" + rowNumber.ToString()].
                CellStyle.FixText = fixText;
            this.PelrinixInquiryTable.ViewMain.SetFootCellValue("SyohizeiRowCell" + rowNumber.ToString(), syohizei);
            // Tax-rate total rows show only their caption and Syohizei. Their other cells keep the
            // blank values ClearCellValues left in UpdateFooter.
            if (target.DataKubun == BEH4A00.DataKubunType.TopZeiRitsuTotal ||
                target.DataKubun == BEH4A00.DataKubunType.TopZeiRitsuBetsuUchiwakeZeiRitsuTotal ||
                target.DataKubun == BEH4A00.DataKubunType.TopZeiRitsuKikanTotal ||
                target.DataKubun == BEH4A00.DataKubunType.TopZeiRitsuBetsuUchiwakeZeiRitsuKikanTotal)
            {
                return;
            }
            this.PelrinixInquiryTable.ViewMain.SetFootCellValue("UriageRowCell" + rowNumber.ToString(), uriageKingaku);
            this.PelrinixInquiryTable.ViewMain.SetFootCellValue("GenkaRowCell" + rowNumber.ToString(), genka);
            this.PelrinixInquiryTable.ViewMain.SetFootCellValue("ArariekiRowCell" + rowNumber.ToString(), arariks);
            this.PelrinixInquiryTable.ViewMain.SetFootCellValue("BaikaKingakuRowCell" + rowNumber.ToString(), baikaKingaku);
            this.PelrinixInquiryTable.ViewMain.SetFootCellValue("ZeiRitsuRowCell" + rowNumber.ToString(), zeiRitsu);
            // Quantities appear in the footer only when InjiTypeSyohin is set. The format is built
            // from the row's decimal count: a SuryoKeta that casts to 2 gives "{0:n2}", so 1234.5
            // shows as 1,234.50 with the current culture's separators.
            if (this.ReportController.CurrentCondition.InjiTypeSyohin)
            {
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue("SuryoRowCell" + rowNumber.ToString(), string.Format("{0:n" + ((int)target.SuryoKeta).ToString() + "}", target.Suryo));
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue("TaniKubun1SuryoRowCell" + rowNumber.ToString(), string.Format("{0:n" + ((int)target.TaniKubun1SuryoKeta).ToString() + "}", target.TaniKubun1Suryo));
            }
            // Same guards as the body RiekiritsuCell: there is no rate when JunUriageKingaku is 0,
            // or when Ararieki is positive while JunUriageKingaku is negative. For example,
            // Ararieki 500 against JunUriageKingaku -1000 leaves the cell blank.
            if (target.JunUriageKingaku != 0)
            {
                if (!(target.Ararieki > 0 && target.JunUriageKingaku < 0))
                {
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("RiekiritsuRowCell" + rowNumber.ToString(), riekiritsu);
                }
            }
            // Each Komoku total is written only when its SysInfo Gokei flag is On, the same rule
            // DemandCellData applies to key total rows.
            if (ReportController.SysInfo.SyohinKomoku1Gokei == OnOffType.On)
            {
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue("SyohinKomoku1RowCell" + rowNumber.ToString(), syohinKomoku1);
            }
            if (ReportController.SysInfo.SyohinKomoku2Gokei == OnOffType.On)
            {
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue("SyohinKomoku2RowCell" + rowNumber.ToString(), syohinKomoku2);
            }
            if (ReportController.SysInfo.SyohinKomoku3Gokei == OnOffType.On)
            {
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue("SyohinKomoku3RowCell" + rowNumber.ToString(), syohinKomoku3);
            }
            if (ReportController.SysInfo.UriageKomoku1Gokei == OnOffType.On)
            {
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue("UriageKomoku1RowCell" + rowNumber.ToString(), uriageKomoku1);
            }
            if (ReportController.SysInfo.UriageKomoku2Gokei == OnOffType.On)
            {
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue("UriageKomoku2RowCell" + rowNumber.ToString(), uriageKomoku2);
            }
            if (ReportController.SysInfo.UriageKomoku3Gokei == OnOffType.On)
            {
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue("UriageKomoku3RowCell" + rowNumber.ToString(), uriageKomoku3);
            }
        }

        /// <summary>
        /// Shows the number of Meisai rows in the current slice only; totals and other detail kinds
        /// are not counted. UpdateRowCount writes AddedRecordCount to the same label, so whichever
        /// runs last decides what it shows. StatusBar.Update repaints the label immediately.
        /// </summary>
        private void UpdateMeisaisu()
        {
            this.RecordCount.Text = string.Format("{0}件",
                this.m_DisplayEntity.Count(entity => entity.DataKubun == BEH4A00.DataKubunType.Meisai));
            this.StatusBar.Update();
        }

        /// <summary>
        /// Replaces the displayed rows, then refreshes body, status, footer and minimum size, in
        /// that order. DataRowCount is set to 0 while the list is empty and raised only after the
        /// new rows are in, so the count never exceeds the list the grid reads from.
        /// </summary>
        private void UpdateViewData(IEnumerable<BEH4A00> displayEntities)
        {
            this.m_DisplayEntity.Clear();
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
            this.m_DisplayEntity.AddRange(displayEntities);
            // Body rows exclude the four Top key and tax-rate total kinds; FindDisplayEntities has
            // already removed the Top period kinds. For example, 12 entries of which 2 are
            // TopKeyTotal give 10 body rows, whose cells DemandCellData reads from m_DisplayEntity
            // by row index.
            this.PelrinixInquiryTable.ViewMain.DataRowCount = this.m_DisplayEntity.Count(
                entity =>
                    entity.DataKubun != BEH4A00.DataKubunType.TopKeyTotal &&
                    entity.DataKubun != BEH4A00.DataKubunType.TopZeiRitsuTotal &&
                    entity.DataKubun != BEH4A00.DataKubunType.TopZeiRitsuBetsuUchiwakeKeyTotal &&
                    entity.DataKubun != BEH4A00.DataKubunType.TopZeiRitsuBetsuUchiwakeZeiRitsuTotal);

            this.UpdateMeisaisu();
            // The scroll position is reset to the first row for each new slice. UpdateView then
            // redraws the body before the footer is rebuilt.
            this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.Reset);
            this.PelrinixInquiryTable.ViewMain.UpdateView();
            // UpdateFooter reads m_DisplayEntity, so it must run after the list is refilled.
            this.UpdateFooter();
            this.SetMinimumSize();
        }

        /// <summary>
        /// Returns the rows for one Key1 code without the four Top period total kinds, which are
        /// shared by all codes and reach the footer through FindFooterDisplayEntities. With Key1
        /// None, every other row is returned. With no code, the first group is used. With a code,
        /// only that code's rows are kept, so an unknown code gives an empty list.
        /// </summary>
        private IEnumerable<BEH4A00> FindDisplayEntities(string key1Code = null)
        {
            List<BEH4A00> result = this.ViewDocument.ReportResult.FindAll(entity =>
                entity.DataKubun != BEH4A00.DataKubunType.TopKikanTotal &&
                entity.DataKubun != BEH4A00.DataKubunType.TopZeiRitsuKikanTotal &&
                entity.DataKubun != BEH4A00.DataKubunType.TopZeiRitsuBetsuUchiwakeKikanTotal &&
                entity.DataKubun != BEH4A00.DataKubunType.TopZeiRitsuBetsuUchiwakeZeiRitsuKikanTotal);
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
            {
                return result;
            }
            if (string.IsNullOrEmpty(key1Code))
            {
                // GroupBy keeps groups in the order their keys first appear, so the first group is
                // the Key1 code of the earliest remaining row in ReportResult. An empty result
                // returns an empty list rather than throwing on First.
                var key1CodeGrouping =
                    result.GroupBy(entity => entity.Key1Code);
                if (key1CodeGrouping.Any() == false)
                {
                    return new List<BEH4A00>();
                }
                return key1CodeGrouping.First().ToList();
            }
            else
            {
                return result.FindAll(entity => entity.Key1Code == key1Code);
            }
        }

        /// <summary>
        /// Chooses the footer totals and their order: the key and tax-rate totals found in the
        /// given slice come first, then the period totals from the whole ReportResult. IsGokei
        /// enables TopKeyTotal and TopKikanTotal, IsSyohizei adds the tax-rate totals, and the
        /// breakdown kinds need IsZeiRitsu and IsZeiRitsuBetsuUchiwake. For example, IsGokei and
        /// IsSyohizei on, with one row of each plain kind, give four footer rows.
        /// </summary>
        private IEnumerable<BEH4A00> FindFooterDisplayEntities(IEnumerable<BEH4A00> displayEntitie)
        {
            IEnumerable<BEH4A00> sameKey1CodeEntities = displayEntitie.Where(entity =>
                    (this.ReportController.CurrentCondition.IsGokei &&
                     entity.DataKubun == BEH4A00.DataKubunType.TopKeyTotal) ||
                    (this.ReportController.CurrentCondition.IsGokei &&
                     this.ReportController.CurrentCondition.IsSyohizei &&
                     entity.DataKubun == BEH4A00.DataKubunType.TopZeiRitsuTotal) ||
                    (this.ReportController.CurrentCondition.IsZeiRitsu &&
                     this.ReportController.CurrentCondition.IsZeiRitsuBetsuUchiwake &&
                     entity.DataKubun == BEH4A00.DataKubunType.TopZeiRitsuBetsuUchiwakeKeyTotal) ||
                    (this.ReportController.CurrentCondition.IsZeiRitsu &&
                     this.ReportController.CurrentCondition.IsZeiRitsuBetsuUchiwake &&
                     this.ReportController.CurrentCondition.IsSyohizei &&
                     entity.DataKubun == BEH4A00.DataKubunType.TopZeiRitsuBetsuUchiwakeZeiRitsuTotal));
            if (sameKey1CodeEntities == null)
            {
                sameKey1CodeEntities = new List<BEH4A00>();
            }
            // Period totals come from the full ReportResult, not the slice, so every Key1 node
            // shows the same period rows beneath its own key totals.
            IEnumerable<BEH4A00> allKikanTotalEntities = this.ViewDocument.ReportResult.Where(entity =>
                    (this.ReportController.CurrentCondition.IsGokei &&
                     entity.DataKubun == BEH4A00.DataKubunType.TopKikanTotal) ||
                    (this.ReportController.CurrentCondition.IsGokei &&
                     this.ReportController.CurrentCondition.IsSyohizei &&
                     entity.DataKubun == BEH4A00.DataKubunType.TopZeiRitsuKikanTotal) ||
                    (this.ReportController.CurrentCondition.IsZeiRitsu &&
                     this.ReportController.CurrentCondition.IsZeiRitsuBetsuUchiwake &&
                     entity.DataKubun == BEH4A00.DataKubunType.TopZeiRitsuBetsuUchiwakeKikanTotal) ||
                    (this.ReportController.CurrentCondition.IsZeiRitsu &&
                     this.ReportController.CurrentCondition.IsZeiRitsuBetsuUchiwake &&
                     this.ReportController.CurrentCondition.IsSyohizei &&
                     entity.DataKubun == BEH4A00.DataKubunType.TopZeiRitsuBetsuUchiwakeZeiRitsuKikanTotal)) ??
                                               new List<BEH4A00>();
            // Concat keeps the slice totals first; UpdateFooter numbers the footer rows from 1 in
            // this order.
            return sameKey1CodeEntities.Concat(allKikanTotalEntities);
        }

        /// <summary>
        /// Rebuilds the foot for the current slice. It saves widths, recreates the foot with one
        /// row per footer total, clears old values, restores widths, and then writes each row.
        /// </summary>
        private void UpdateFooter()
        {
            if (this.m_DisplayEntity == null)
            {
                return;
            }
            // This count sets how many stacked cells each foot column gets and, below, the foot
            // height.
            List<BEH4A00> footerDisplayEntitys = FindFooterDisplayEntities(this.m_DisplayEntity).ToList();
            int footColumnRowCount = footerDisplayEntitys.Count;

            // PutColWidths stores the current widths in KomokuColumnList before the foot columns
            // are recreated at default widths. SetColWidths afterwards applies the stored widths
            // to the new foot as well, including the zero widths of hidden columns.
            this.PutColWidths();
            this.InitializeFootColumn(footColumnRowCount);
            // The last run's totals go with its footer; cells this run does not write stay blank.
            this.PelrinixInquiryTable.ViewMain.ClearCellValues(true);
            this.PelrinixInquiryTable.ViewMain.UpdateView();
            this.SetColWidths();

            // The height equals the number of footer rows and replaces the value
            // InitializeFootText set; zero rows hide the foot.
            this.PelrinixInquiryTable.ViewMain.FootTextHeight = footColumnRowCount;
            // Both key kinds are counted together. A count of exactly 1 lets a lone TopKeyTotal
            // carry the Key1 caption in UpdateFootCellValue; the period count below works the same
            // way for TopKikanTotal.
            int keySameCount = footerDisplayEntitys.Count(
                target =>
                    target.DataKubun == BEH4A00.DataKubunType.TopKeyTotal ||
                    target.DataKubun == BEH4A00.DataKubunType.TopZeiRitsuBetsuUchiwakeKeyTotal);
            int kikanSameCount = footerDisplayEntitys.Count(
                target =>
                    target.DataKubun == BEH4A00.DataKubunType.TopKikanTotal ||
                    target.DataKubun == BEH4A00.DataKubunType.TopZeiRitsuBetsuUchiwakeKikanTotal);
            // Row numbers start at 1 to match the cell name suffixes made by CreateFootColumns.
            for (int i = 0; i < footerDisplayEntitys.Count; i++)
            {
                this.UpdateFootCellValue(footerDisplayEntitys[i], i + 1, keySameCount == 1, kikanSameCount == 1);
            }
        }

        /// <summary>
        /// After the base setup, the date range's first focus target comes from the controller's
        /// input date setting.
        /// </summary>
        protected override void InitializeControls()
        {
            base.InitializeControls();
            this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
        }

        /// <summary>
        /// Copies the condition into the controls. The tree title is the Key1 item's name from
        /// SysInfo, the dates come from CalcDateFrom and CalcDateTo, and the calendar style comes
        /// from SysInfo.Nengo, replacing the style set in InitializeComponent.
        /// RetrieveFormItemValues copies the dates back.
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            this.PelrinixInquiryTable.TreeViewTitle =
                this.ReportController.SysInfo.GetName(this.ReportController.CurrentCondition.Key1, false);
            this.RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            this.RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;
            this.RangeDate.CalendarStyle = this.ReportController.SysInfo.Nengo;
        }

        /// <summary>
        /// The reverse of InitializeFormItemValues, for the two dates only.
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
            this.ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;
        }

        /// <summary>
        /// RangeDate completes the value being typed and runs Exchange before the base validation
        /// runs, so the base checks the range's final values.
        /// </summary>
        public override bool ValidateFormItemValues()
        {
            this.RangeDate.CompleteCurrent();
            this.RangeDate.Exchange();
            return base.ValidateFormItemValues();
        }

        /// <summary>
        /// Shows the count of records added so far. When Key1 is set, it adds one tree node per
        /// Key1 code found among the Meisai rows. Codes already in the tree are skipped, so
        /// repeated calls only add new codes, and new nodes follow first appearance in
        /// ReportResult.
        /// </summary>
        protected override void UpdateRowCount()
        {
            this.RecordCount.Text = string.Format("{0}件", ViewDocument.AddedRecordCount);
            this.StatusBar.Update();
            if (this.ReportController.CurrentCondition.Key1 != KomokuID.None)
            {
                var key1CodeGrouping = this.ViewDocument.ReportResult.Where(target => target.DataKubun == BEH4A00.DataKubunType.Meisai).GroupBy(target => target.Key1Code);
                string newNodeText = string.Empty;
                foreach (var item in key1CodeGrouping)
                {
                    if (this.PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary(item.Key))
                    {
                        continue;
                    }
                    // Node text depends on the Key1 kind. Dates use EditDate with SysInfo.Nengo,
                    // BumonGroup and the two lot kinds use their own editors, and any other kind
                    // uses EditCode with both names. Names come from the first row of the group,
                    // so names on later rows with the same code are not read.
                    if (this.ReportController.CurrentCondition.Key1 == KomokuID.Date)
                    {
                        newNodeText = KomokuEdit.EditDate(ReportController.SysInfo.Nengo, 0, item.Key);
                    }
                    else
                    {
                        string key1CodeMei1 = item.First().Key1Mei1;
                        string key1CodeMei2 = item.First().Key1Mei2;
                        if (this.ReportController.CurrentCondition.Key1 == KomokuID.BumonGroup)
                        {
                            newNodeText = KomokuEdit.EditFormBumonGroupCode(ReportController.SysInfo.BumonKeta, item.Key, key1CodeMei1);
                        }
                        else if (this.ReportController.CurrentCondition.Key1 == KomokuID.Lot ||
                                 this.ReportController.CurrentCondition.Key1 == KomokuID.LotYukoKigen)
                        {
                            newNodeText = KomokuEdit.EditLotCaption(this.ReportController.CurrentCondition.Key1,
                                ReportController.SysInfo,
                                item.Key, key1CodeMei1);
                        }
                        else
                        {
                            newNodeText = KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key1,
                            ReportController.SysInfo,
                            item.Key, key1CodeMei1, key1CodeMei2);
                        }
                    }
                    // The code serves as both the node key, checked by ContainsKeyOnBinary above,
                    // and the Tag that MainForm_TreeViewBeforeSelect and OnOutputSettings pass to
                    // FindDisplayEntities.
                    this.PelrinixInquiryTable.TreeView.Nodes.Add(item.Key, newNodeText).Tag = item.Key;
                }
                // Each call selects the first node again when the tree is not empty.
                if (0 < this.PelrinixInquiryTable.TreeView.Nodes.Count)
                {
                    this.TreeViewSelectedNode = this.PelrinixInquiryTable.TreeView.Nodes[0];
                }
            }
        }

        /// <summary>
        /// Applies KomokuColumnList widths to head, body and foot, then hides each column that the
        /// condition or SysInfo turns off by setting its width to 0. Items that name a grid column
        /// size that column directly; the others are the packed KoteiColumn parts and the tree
        /// splitter, matched by item name. Hiding by width keeps every column name valid for later
        /// lookups.
        /// </summary>
        protected override void SetColWidths()
        {
            float koteiWidth = 0f;
            bool v_isTokuisaki = new List<KomokuID> { KomokuID.SyohinKey, KomokuID.Lot, KomokuID.LotYukoKigen }.Contains(this.ReportController.CurrentCondition.Key2);
            foreach (KomokuItem item in this.ReportController.KomokuColumnList)
            {
                // The head indexer gives null for a name that is not a column, which sends the
                // item to the name-based branch. Body and foot are then indexed with the same name
                // without a check, so the three sets must hold the same column names.
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.FootColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                }
                else
                {
                    // Each packed part found adds its width to koteiWidth and sizes its head and
                    // body cell. The foot KoteiColumn holds only row captions and has no such
                    // parts. Only one of TokuisakiKey and SyohinKey counts, by the same
                    // v_isTokuisaki test InitializeView uses.
                    if (item.Name == "TokuisakiKey")
                    {
                        if (v_isTokuisaki)
                        {
                            koteiWidth += item.ColumnWidth;
                            // The name cell is sized in head and body together, so the caption and
                            // the values below it keep the same width.
                            this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["MeishoCell"].TextWidth = item.ColumnWidth;
                            this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["MeishoCell"].TextWidth = item.ColumnWidth;
                        }
                    }
                    else if (item.Name == "SyohinKey")
                    {
                        if (!v_isTokuisaki)
                        {
                            koteiWidth += item.ColumnWidth;
                            this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["MeishoCell"].TextWidth = item.ColumnWidth;
                            this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["MeishoCell"].TextWidth = item.ColumnWidth;
                        }
                    }
                    else if (item.Name == "Uriagebi")
                    {
                        koteiWidth += item.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["UriagebiCell"].TextWidth = item.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["UriagebiCell"].TextWidth = item.ColumnWidth;
                    }
                    else if (item.Name == "UriageNo")
                    {
                        koteiWidth += item.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["UriageNoCell"].TextWidth = item.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["UriageNoCell"].TextWidth = item.ColumnWidth;
                    }
                    else if (item.Name == "Ku")
                    {
                        koteiWidth += item.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["KuCell"].TextWidth = item.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["KuCell"].TextWidth = item.ColumnWidth;
                    }
                    else if (item.Name == "TreeView")
                    {
                        // The TreeView item stores the splitter position, and the cast truncates
                        // the float, so 180.7 becomes 180.
                        this.PelrinixInquiryTable.SplitterDistance = (int)item.ColumnWidth;
                    }
                }
            }
            // The packed column and the spanning Key2MeiCell_KOTEI both get the sum of the parts,
            // for example 80 + 60 + 20 + 200 = 360, so the span covers exactly the four cells.
            this.PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"].TextWidth = koteiWidth;
            this.PelrinixInquiryTable.ViewMain.BodyColumns["KoteiColumn"].TextWidth = koteiWidth;
            this.PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].TextWidth = koteiWidth;
            this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["Key2MeiCell_KOTEI"].TextWidth = koteiWidth;
            // The tree is shown only when there is a Key1 to group by.
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
            {
                this.PelrinixInquiryTable.TreeViewVisible = false;
            }
            else
            {
                this.PelrinixInquiryTable.TreeViewVisible = true;
            }
            // From here on, each flag that is off sets the matching column to width 0 in all three
            // sets. PutColWidths skips zero widths, so a hidden column keeps its stored width and
            // comes back at that width when shown again.
            if (!this.ReportController.CurrentCondition.IsDenku)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColDenku"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColDenku"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColDenku"].TextWidth = 0f;
            }
            // Seikyubi is hidden both when InjiTypeSyohin is set and when IsSeibi is off.
            if (this.ReportController.CurrentCondition.InjiTypeSyohin || !this.ReportController.CurrentCondition.IsSeibi)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSeikyubi"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSeikyubi"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSeikyubi"].TextWidth = 0f;
            }
            if (!this.ReportController.CurrentCondition.IsMJno)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColJuchuMitsumoriNo"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColJuchuMitsumoriNo"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColJuchuMitsumoriNo"].TextWidth = 0f;
            }
            if (!this.ReportController.CurrentCondition.IsUriageNo2)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageNo2"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageNo2"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColUriageNo2"].TextWidth = 0f;
            }
            // This flag hides both the Bumon and Tantousya columns; IsIriHako and
            // IsTaniKubun1SuryoTani below likewise hide two columns each.
            if (!this.ReportController.CurrentCondition.IsBumonTanto)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColBumonCode"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColBumonCode"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColBumonCode"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColTantousyaCode"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColTantousyaCode"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColTantousyaCode"].TextWidth = 0f;
            }
            if (!this.ReportController.CurrentCondition.IsTaniKubun)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColTaniKubun"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColTaniKubun"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColTaniKubun"].TextWidth = 0f;
            }
            // The Soko column is hidden when SysInfo.ZaikoKanri, a RevOnOffType, is On or when
            // IsSoko is off.
            if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On || !this.ReportController.CurrentCondition.IsSoko)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSokoCode"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSokoCode"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSokoCode"].TextWidth = 0f;
            }
            // Both lot columns also need SysInfo.LotOption On, whatever the condition flag says.
            if (this.ReportController.SysInfo.LotOption == OnOffType.Off || !this.ReportController.CurrentCondition.IsLotNo)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColLotNo"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColLotNo"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColLotNo"].TextWidth = 0f;
            }
            if (this.ReportController.SysInfo.LotOption == OnOffType.Off ||
                !this.ReportController.CurrentCondition.IsLotYukoKigen)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColLotYukoKigen"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColLotYukoKigen"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColLotYukoKigen"].TextWidth = 0f;
            }
            if (!this.ReportController.CurrentCondition.IsIriHako)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColIrisu"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColIrisu"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColIrisu"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHakosu"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHakosu"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColHakosu"].TextWidth = 0f;
            }
            if (!this.ReportController.CurrentCondition.IsTani)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColTani"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColTani"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColTani"].TextWidth = 0f;
            }
            if (!this.ReportController.CurrentCondition.IsTaniKubun1SuryoTani)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColTaniKubun1Suryo"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColTaniKubun1Suryo"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColTaniKubun1Suryo"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColTaniKubun1Tani"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColTaniKubun1Tani"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColTaniKubun1Tani"].TextWidth = 0f;
            }
            if (!this.ReportController.CurrentCondition.IsZeiRitsu)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColZeiRitsu_KeigenZeiRitsuMark"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColZeiRitsu_KeigenZeiRitsuMark"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColZeiRitsu_KeigenZeiRitsuMark"].TextWidth = 0f;
            }
            if (!this.ReportController.CurrentCondition.IsSyohizei)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohizei"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohizei"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyohizei"].TextWidth = 0f;
            }
            if (!this.ReportController.CurrentCondition.IsHyojunkakaku)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHyojunKakaku"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHyojunKakaku"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColHyojunKakaku"].TextWidth = 0f;
            }
            // The Genka, GenkaZeiRitsu, Ararieki and Riekiritsu columns also need
            // SysInfo.IsArariekiUser; without it they stay hidden regardless of the condition.
            if (!this.ReportController.SysInfo.IsArariekiUser || !this.ReportController.CurrentCondition.IsGenka)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColGenka_ZeikomiMark"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColGenka_ZeikomiMark"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColGenka_ZeikomiMark"].TextWidth = 0f;
            }
            if (!this.ReportController.SysInfo.IsArariekiUser || !this.ReportController.CurrentCondition.IsGenkaZeiRitsu)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColGenkaZeiRitsu_KeigenZeiRitsuMark"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColGenkaZeiRitsu_KeigenZeiRitsuMark"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColGenkaZeiRitsu_KeigenZeiRitsuMark"].TextWidth = 0f;
            }
            if (!this.ReportController.SysInfo.IsArariekiUser || !this.ReportController.CurrentCondition.IsArarieki)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColArarieki"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColArarieki"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColArarieki"].TextWidth = 0f;
            }
            if (!this.ReportController.SysInfo.IsArariekiUser || !this.ReportController.CurrentCondition.IsRiekiritsu)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColRiekiritsu"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColRiekiritsu"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColRiekiritsu"].TextWidth = 0f;
            }
            if (!this.ReportController.CurrentCondition.IsBaitanka)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColBaiTanka"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColBaiTanka"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColBaiTanka"].TextWidth = 0f;
            }
            if (!this.ReportController.CurrentCondition.IsBaikaKingaku)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColBaikaKingaku"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColBaikaKingaku"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColBaikaKingaku"].TextWidth = 0f;
            }
            if (!this.ReportController.CurrentCondition.IsSyohinKomoku1)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinKomoku1"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinKomoku1"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyohinKomoku1"].TextWidth = 0f;
            }
            if (!this.ReportController.CurrentCondition.IsSyohinKomoku2)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinKomoku2"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinKomoku2"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyohinKomoku2"].TextWidth = 0f;
            }
            if (!this.ReportController.CurrentCondition.IsSyohinKomoku3)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinKomoku3"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinKomoku3"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyohinKomoku3"].TextWidth = 0f;
            }
            if (!this.ReportController.CurrentCondition.IsUriageKomoku1)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageKomoku1"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageKomoku1"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColUriageKomoku1"].TextWidth = 0f;
            }
            if (!this.ReportController.CurrentCondition.IsUriageKomoku2)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageKomoku2"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageKomoku2"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColUriageKomoku2"].TextWidth = 0f;
            }
            if (!this.ReportController.CurrentCondition.IsUriageKomoku3)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageKomoku3"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageKomoku3"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColUriageKomoku3"].TextWidth = 0f;
            }
            if (!this.ReportController.CurrentCondition.IsBiko)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColBiko"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColBiko"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColBiko"].TextWidth = 0f;
            }
            if (!this.ReportController.CurrentCondition.IsSyohinMei2)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinMei2"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinMei2"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyohinMei2"].TextWidth = 0f;
            }
            if (!this.ReportController.CurrentCondition.IsKikaku)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKikaku"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKikaku"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColKikaku"].TextWidth = 0f;
            }
            if (!this.ReportController.CurrentCondition.IsColor)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColColor"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColColor"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColColor"].TextWidth = 0f;
            }
            if (!this.ReportController.CurrentCondition.IsSize)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSize"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSize"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSize"].TextWidth = 0f;
            }
            if (!this.ReportController.CurrentCondition.IsNyukaMark)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColNyukaMark"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColNyukaMark"].TextWidth = 0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColNyukaMark"].TextWidth = 0f;
            }
        }

        /// <summary>
        /// Copies widths from the grid back into KomokuColumnList, the reverse of SetColWidths.
        /// Named columns are read from the head set only. Packed parts are read from the head
        /// KoteiColumn cells, and the TreeView item from SplitterDistance.
        /// </summary>
        protected override void PutColWidths()
        {
            bool v_isTokuisaki = new List<KomokuID> { KomokuID.SyohinKey, KomokuID.Lot, KomokuID.LotYukoKigen }.Contains(this.ReportController.CurrentCondition.Key2);
            foreach (KomokuItem output in this.ReportController.KomokuColumnList)
            {
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[output.ColumnName] != null)
                {
                    // A zero width means SetColWidths has hidden the column, so the stored width
                    // is left as it was.
                    if (this.PelrinixInquiryTable.ViewMain.HeadColumns[output.ColumnName].TextWidth != 0f)
                        output.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[output.ColumnName].TextWidth;
                }
                else
                {
                    if (output.Name == "TokuisakiKey")
                    {
                        if (v_isTokuisaki)
                        {
                            // Only the item that matches v_isTokuisaki receives the name cell's
                            // width. The other item keeps its stored value for when Key2 changes.
                            output.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["MeishoCell"].TextWidth;
                        }
                    }
                    else if (output.Name == "SyohinKey")
                    {
                        if (!v_isTokuisaki)
                        {
                            output.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["MeishoCell"].TextWidth;
                        }
                    }
                    else if (output.Name == "Uriagebi")
                    {
                        // Packed widths are read from the head cells alone.
                        // ViewMain_ColumnUserResized changes the head and body cells by the same
                        // amount, so either set would give the same value.
                        output.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["UriagebiCell"].TextWidth;
                    }
                    else if (output.Name == "UriageNo")
                    {
                        output.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["UriageNoCell"].TextWidth;
                    }
                    else if (output.Name == "Ku")
                    {
                        output.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["KuCell"].TextWidth;
                    }
                    else if(output.Name == "TreeView")
                    {
                        output.ColumnWidth = this.PelrinixInquiryTable.SplitterDistance;
                    }
                }
            }
        }

        /// <summary>
        /// Runs when a document finishes, and ignores results from any other document. It hides
        /// progress and clears the status text. A cancelled run then changes nothing more, and an
        /// empty result shows a message and returns focus to the date range. Otherwise the first
        /// Key1 slice is shown if its footer fits.
        /// </summary>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            if (viewDocument != this.ViewDocument)
            {
                return;
            }
            // viewDocument equals this.ViewDocument here, so the as cast gives that same object.
            ViewDocument v_viewDocument = viewDocument as ViewDocument;
            // Progress and status are cleared before the cancel and empty checks, so they are
            // reset on every finishing path.
            this.ProgressBarVisible = false;
            this.StatusMessage.Text = string.Empty;
            if (v_viewDocument.Canceled)
            {
                return;
            }
            else if (v_viewDocument.ReportResult.Count == 0)
            {
                // RecordCount is emptied because no rows will be shown.
                this.RecordCount.Text = string.Empty;
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
                this.RangeDate.Focus();
                return;
            }
            // No code is passed, so FindDisplayEntities takes the first Key1 group, or every row
            // when Key1 is None.
            IEnumerable<BEH4A00> displayData = FindDisplayEntities();
            // When the footer does not fit, a warning is shown and the grid keeps whatever it
            // showed before.
            if (!CanDisplay(displayData))
            {
                TormetoMessageBox.ShowExclamation(this, "照会画面の行数が足りないため、税率別内訳を表示できません。\r\n照会画面の行数を増やしてから、実行してください。",
                    this.ReportController.Caption);
                return;
            }
            // TabStop is turned on before Focus is called, so the grid takes part in tab order
            // once it has data.
            this.PelrinixInquiryTable.ViewMain.TabStop = true;
            this.UpdateViewData(displayData);
            this.PelrinixInquiryTable.ViewMain.Focus();
        }

        /// <summary>
        /// True when ViewRowCount plus the current foot height leaves room for every footer total
        /// plus one row. For example, ViewRowCount 3 and FootTextHeight 2 give 5: four footer
        /// totals need 5 and pass, while five need 6 and fail. The foot height used is the value
        /// from before the new footer is built.
        /// </summary>
        private bool CanDisplay(IEnumerable<BEH4A00> displayEntitie)
        {
            return (this.PelrinixInquiryTable.ViewMain.ViewRowCount + PelrinixInquiryTable.ViewMain.FootTextHeight) >=
                        (FindFooterDisplayEntities(displayEntitie).Count() + 1);
        }

        /// <summary>
        /// Loads the slice of the node about to be selected and can veto the change. Nothing is
        /// loaded while no node is selected or no result exists; ViewCompleted performs the first
        /// load.
        /// </summary>
        private void MainForm_TreeViewBeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (this.PelrinixInquiryTable.TreeView.SelectedNode == null ||
                this.ViewDocument?.ReportResult == null)
            {
                return;
            }
            // The Tag holds the Key1 code set in UpdateRowCount. A missing Tag becomes a null
            // code, which falls back to the first group.
            IEnumerable<BEH4A00> displayData = FindDisplayEntities(e.Node?.Tag?.ToString());
            if (!CanDisplay(displayData))
            {
                TormetoMessageBox.ShowExclamation(this, "照会画面の行数が足りないため、税率別内訳を表示できません。\r\n照会画面の行数を増やしてから、実行してください。",
                    this.ReportController.Caption);
                // Cancelling keeps the old node selected, matching the rows still in the grid.
                e.Cancel = true;
            }
            else
            {
                this.UpdateViewData(displayData);
            }
        }

        /// <summary>
        /// Supplies the value of one body cell on request. args.RowIndex indexes m_DisplayEntity,
        /// args.Name names the cell, and the handler sets args.NewValue, plus a per-row style for
        /// the four packed cells. Branches go by cell name, then by DataKubun and MasterKubun, and
        /// a branch that sets nothing leaves the cell without a value. Later branches rely on the
        /// early returns before them, so their order matters.
        /// </summary>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            var report = new BEH4A00();
            // A fresh row cell is made for each request. It is attached only in the packed
            // KoteiColumn branches, where borders vary by row.
            TormetoRowCell rowCell = new TormetoRowCell(args.Name);
            // Read once per call. v_canUseDenkei makes the total branches show Gokei-type amounts
            // instead of the plain ones.
            bool v_canUseDenkei = this.ReportController.CurrentCondition.CanUseDenkei;
            bool v_injiSyohin = this.ReportController.CurrentCondition.InjiTypeSyohin;
            report = this.m_DisplayEntity[args.RowIndex];
            // Top total rows belong to the footer; if one is requested, the cell gets no value.
            if (report.DataKubun == BEH4A00.DataKubunType.TopKeyTotal ||
                report.DataKubun == BEH4A00.DataKubunType.TopZeiRitsuTotal ||
                report.DataKubun == BEH4A00.DataKubunType.TopZeiRitsuBetsuUchiwakeKeyTotal ||
                report.DataKubun == BEH4A00.DataKubunType.TopZeiRitsuBetsuUchiwakeZeiRitsuTotal ||
                report.DataKubun == BEH4A00.DataKubunType.TopKikanTotal ||
                report.DataKubun == BEH4A00.DataKubunType.TopZeiRitsuKikanTotal ||
                report.DataKubun == BEH4A00.DataKubunType.TopZeiRitsuBetsuUchiwakeKikanTotal ||
                report.DataKubun == BEH4A00.DataKubunType.TopZeiRitsuBetsuUchiwakeZeiRitsuKikanTotal)
            {
                return;
            }
            // Kei rows draw the packed cells without borders, so the spanning Key2 heading reads
            // as one cell; other rows get full borders. The date appears only on rows flagged
            // IsFirstMeisai with a nonzero Uriagebi, so other rows leave it blank.
            if (args.Name == "UriagebiCell")
            {
                args.RowCell = rowCell;
                if (report.DataKubun == BEH4A00.DataKubunType.Kei)
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                }
                else
                {
                    args.RowCell.CellStyle.BorderSide =
                        CellBorderSide.Column | CellBorderSide.Row | CellBorderSide.Top | CellBorderSide.Left;
                    if (report.IsFirstMeisai && report.Uriagebi != 0)
                    {
                        args.NewValue = KomokuEdit.EditDate(ReportController.SysInfo.Nengo, 1, report.Uriagebi);
                    }
                }
            }
            else if (args.Name == "UriageNoCell")
            {
                args.RowCell = rowCell;
                if (report.DataKubun == BEH4A00.DataKubunType.Kei)
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                    // Besides the row cell, the UriageNoCell defined in the body KoteiColumn gets
                    // the same border each time. That cell therefore holds whatever the most
                    // recently requested row set.
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["KoteiColumn"].Cells["UriageNoCell"].CellStyle.BorderSide =
                        CellBorderSide.None;
                }
                else
                {
                    args.RowCell.CellStyle.BorderSide =
                        CellBorderSide.Column | CellBorderSide.Row | CellBorderSide.Top | CellBorderSide.Left;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["KoteiColumn"].Cells["UriageNoCell"].CellStyle.BorderSide =
                        CellBorderSide.Column | CellBorderSide.Row | CellBorderSide.Top | CellBorderSide.Left;
                    if (report.IsFirstMeisai && report.DenpyoNo != 0)
                    {
                        args.NewValue = report.DenpyoNo;
                    }
                }
            }
            else if (args.Name == "KuCell")
            {
                args.RowCell = rowCell;
                if (report.DataKubun == BEH4A00.DataKubunType.Kei)
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                }
                else
                {
                    args.RowCell.CellStyle.BorderSide =
                        CellBorderSide.Column | CellBorderSide.Row | CellBorderSide.Top | CellBorderSide.Left;
                    // Ku is shown only on Meisai rows with MasterKubun Null, and is cast to short
                    // before display.
                    if (report.DataKubun == BEH4A00.DataKubunType.Meisai &&
                        report.MasterKubun == MasterType.Null)
                    {
                        args.NewValue = (short)report.Ku;
                    }
                }
            }
            else if (args.Name == "MeishoCell")
            {
                args.RowCell = rowCell;
                if (report.DataKubun == BEH4A00.DataKubunType.Kei)
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                }
                else
                {
                    args.RowCell.CellStyle.BorderSide =
                        CellBorderSide.Column | CellBorderSide.Row | CellBorderSide.Top | CellBorderSide.Left;
                }
                // Meisho content depends on the row kind. Kei leaves it empty for the spanning
                // heading, Meisai shows the side opposite to Key2, several detail kinds show
                // SyohinMei, and key totals may show a centred Key2 total caption.
                switch (report.DataKubun)
                {
                    case BEH4A00.DataKubunType.Kei:
                        break;
                    case BEH4A00.DataKubunType.Meisai:
                        // With Key2 Tokuisaki or Seikyusaki the cell shows Syohin data, with the
                        // code in front when IsScd is set. With Key2 SyohinKey or a lot kind it
                        // shows the Tokuisaki code and both names. Any other Key2 leaves it blank.
                        if (this.ReportController.CurrentCondition.Key2 == KomokuID.Tokuisaki ||
                            this.ReportController.CurrentCondition.Key2 == KomokuID.Seikyusaki)
                        {
                            if (ReportController.CurrentCondition.IsScd)
                            {
                                args.NewValue = KomokuEdit.EditCode(KomokuID.SyohinKey, ReportController.SysInfo,
                                    report.SyohinCode, report.SyohinMei);
                            }
                            else
                            {
                                args.NewValue = report.SyohinMei;
                            }
                        }
                        else if (this.ReportController.CurrentCondition.Key2 == KomokuID.SyohinKey ||
                                 this.ReportController.CurrentCondition.Key2 == KomokuID.Lot ||
                                 this.ReportController.CurrentCondition.Key2 == KomokuID.LotYukoKigen)
                        {
                            args.NewValue = KomokuEdit.EditCode(KomokuID.TokuisakiKey, ReportController.SysInfo,
                                report.TokuisakiCode, report.TokuisakiMei1, report.TokuisakiMei2);
                        }
                        break;
                    case BEH4A00.DataKubunType.MeisaiWithoutSuryo:
                    case BEH4A00.DataKubunType.MeisaiTaniKubun1SuryoWithoutSuryo:
                    case BEH4A00.DataKubunType.MeisaiWithZeisyuDaiKamoku:
                    case BEH4A00.DataKubunType.ZeiRitsuBetsuUchiwake:
                    case BEH4A00.DataKubunType.LotFurikae:
                        args.NewValue = report.SyohinMei;
                        break;
                    case BEH4A00.DataKubunType.KeyTotal:
                        // The caption goes on the top KeyTotal unless the breakdown is fully on
                        // and the slice holds a ZeiRitsuBetsuUchiwakeKeyTotal with the same
                        // Key2Code; that breakdown row, handled next, carries it instead. For
                        // example, with the breakdown on, a code having both kinds is captioned
                        // only on the breakdown row, while a code with a KeyTotal alone still gets
                        // the caption.
                        if (report.IsTopTotal &&
                            (this.ReportController.CurrentCondition.IsZeiRitsu ==
                             false ||
                             this.ReportController.CurrentCondition.IsZeiRitsuBetsuUchiwake == false ||
                             m_DisplayEntity.Exists(target => report.Key2Code == target.Key2Code && target.DataKubun ==
                                            BEH4A00.DataKubunType.ZeiRitsuBetsuUchiwakeKeyTotal) == false))
                        {

                            // Centring is set on this row's cell only, leaving the column's own
                            // alignment unchanged.
                            args.RowCell.CellStyle.Alignment = System.Drawing.StringAlignment.Center;
                            args.NewValue = "【" + KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key2,
                                                      this.ReportController.SysInfo, true) + "計】";
                        }
                        break;
                    case BEH4A00.DataKubunType.ZeiRitsuBetsuUchiwakeKeyTotal:
                        if (report.IsTopTotal)
                        {
                            args.RowCell.CellStyle.Alignment = System.Drawing.StringAlignment.Center;
                            args.NewValue = "【" + KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key2,
                                                      this.ReportController.SysInfo, true) + "計】";
                        }
                        break;
                    default:
                        break;
                }
            }
            else if (args.Name == "Key2MeiCell_KOTEI")
            {
                args.RowCell = rowCell;
                // Kei rows are the Key2 headings: the spanning cell shows a leading mark plus the
                // Key2 label. Lot Key2 labels use EditLotCaption, except when Key1 is SyohinKey or
                // a lot kind; then, as for every other Key2, EditCode with both names is used.
                // Non-Kei rows leave this cell empty.
                if (report.DataKubun == BEH4A00.DataKubunType.Kei)
                {
                    if ((this.ReportController.CurrentCondition.Key2 == KomokuID.Lot ||
                         this.ReportController.CurrentCondition.Key2 == KomokuID.LotYukoKigen) &&
                        this.ReportController.CurrentCondition.Key1 != KomokuID.SyohinKey &&
                        this.ReportController.CurrentCondition.Key1 != KomokuID.Lot &&
                        this.ReportController.CurrentCondition.Key1 != KomokuID.LotYukoKigen)
                    {
                        args.NewValue = "■" + KomokuEdit.EditLotCaption(this.ReportController.CurrentCondition.Key2,
                            ReportController.SysInfo,
                            report.Key2Code, report.Key2Mei1);
                    }
                    else
                    {
                        args.NewValue = "■" + KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key2,
                            ReportController.SysInfo,
                            report.Key2Code, report.Key2Mei1, report.Key2Mei2);
                    }
                }
            }
            else
            {
                // Every remaining cell stays empty on Kei rows.
                if (report.DataKubun == BEH4A00.DataKubunType.Kei)
                {
                    return;
                }
                else if (args.Name == "DenkuCell")
                {
                    // Denku is shown only when it is set and only on the IsFirstMeisai row.
                    if (report.Denku != Denku.Null)
                    {
                        if (report.IsFirstMeisai)
                        {
                            args.NewValue = KomokuEdit.EditDenku(report.Denku, PelrinixKanApplicationType.None);
                        }
                    }
                }
                else if (args.Name == "SeikyubiCell")
                {
                    if (report.Seikyubi != 0)
                    {
                        // Seikyubi is shown on the first row only when it differs from Uriagebi,
                        // so equal dates are not repeated.
                        if (report.IsFirstMeisai && report.Seikyubi != 0 && report.Uriagebi != report.Seikyubi)
                        {
                            args.NewValue = KomokuEdit.EditDate(ReportController.SysInfo.Nengo, 1,
                                                                report.Seikyubi);
                        }
                    }
                }
                else if (args.Name == "MjnoCell")
                {
                    if (report.IsFirstMeisai && report.JuchuNo != 0)
                    {
                        args.NewValue = report.JuchuNo;
                    }
                }
                else if (args.Name == "UriageNo2Cell")
                {
                    if (report.IsFirstMeisai)
                    {
                        args.NewValue = report.DenpyoNo2;
                    }
                }
                else if (report.IsFirstMeisai && args.Name == "BumonCell")
                {
                    if (report.IsFirstMeisai)
                    {
                        args.NewValue = report.BumonCode;
                    }
                }
                else if (report.IsFirstMeisai && args.Name == "TantosyaCell")
                {
                    if (report.IsFirstMeisai)
                    {
                        args.NewValue = report.TantosyaCode;
                    }
                }
                else if (args.Name == "SokoCell")
                {
                    // Soko is shown only on rows with MasterKubun Null.
                    if (report.MasterKubun == MasterType.Null)
                    {
                        args.NewValue = report.SokoCode;
                    }
                }
                else if (args.Name == "ZeiRitsuCell")
                {
                    // The tax rate text comes from the controller for every row kind that reaches
                    // here, except LotZandaka.
                    if (report.MasterKubun != MasterType.LotZandaka)
                    {
                        args.NewValue = this.ReportController.GetZeiRitsuDisplayText(report);
                    }
                }
                else if (args.Name == "SyohizeiCell")
                {
                    // Syohizei depends on the row kind. Amounts are formatted with group
                    // separators, left-padded to 15 characters and wrapped: angle brackets for
                    // Soto amounts and parentheses for Uchi amounts. For example, 1234 becomes
                    // "1,234", gains ten leading spaces and ends as "<          1,234>".
                    switch (report.DataKubun)
                    {
                        case BEH4A00.DataKubunType.LotFurikae:
                            break;
                        case BEH4A00.DataKubunType.Meisai:
                            if (report.MasterKubun == MasterType.LotZandaka)
                            {
                                break;
                            }
                            // A zero ZeiRitsu shows a literal text instead of an amount; otherwise
                            // ZeikomiKubun Soto selects SotoZeigaku and any other kind
                            // UchiZeigaku.
                            if (report.ZeiRitsu != 0)
                            {
                                if (report.ZeikomiKubun == TaxType.Soto)
                                {
                                    args.NewValue = "<" + string.Format("{0,15}", string.Format("{0:n0}", report.SotoZeigaku)) + ">";
                                }
                                else
                                {
                                    args.NewValue = "(" + string.Format("{0,15}", string.Format("{0:n0}", report.UchiZeigaku)) + ")";
                                }
                            }
                            else
                            {
                                args.NewValue = "非課税";
                            }
                            break;
                        case BEH4A00.DataKubunType.MeisaiWithoutSuryo:
                        case BEH4A00.DataKubunType.MeisaiWithZeisyuDaiKamoku:
                        case BEH4A00.DataKubunType.KeyTotal:
                        case BEH4A00.DataKubunType.ZeiRitsuBetsuUchiwakeKeyTotal:
                            // Summary rows choose by ZeiCalcOutput. Three kinds show the Soto
                            // amount in angle brackets, Shouhizeigaku shows the Uchi amount in
                            // parentheses, and Hikazei shows the literal; any other kind leaves
                            // the cell empty. v_canUseDenkei picks the Gokei fields over the
                            // Zeigaku ones.
                            if (report.ZeiCalcOutput == ZeiCalcOutputType.SyohiZeiTaniKubun1 ||
                                report.ZeiCalcOutput == ZeiCalcOutputType.SyohiZeiuchiwake ||
                                report.ZeiCalcOutput == ZeiCalcOutputType.SyohiZei)
                            {
                                if (v_canUseDenkei)
                                {
                                    args.NewValue = "<" + string.Format("{0,15}", string.Format("{0:n0}", report.SotoZeiGokei)) + ">";
                                }
                                else
                                {
                                    args.NewValue = "<" + string.Format("{0,15}", string.Format("{0:n0}", report.SotoZeigaku)) + ">";
                                }
                            }
                            else if (report.ZeiCalcOutput == ZeiCalcOutputType.Shouhizeigaku)
                            {
                                if (v_canUseDenkei)
                                {
                                    args.NewValue = "(" + string.Format("{0,15}", string.Format("{0:n0}", report.UchiZeiGokei)) + ")";
                                }
                                else
                                {
                                    args.NewValue = "(" + string.Format("{0,15}", string.Format("{0:n0}", report.UchiZeigaku)) + ")";
                                }
                            }
                            else if (report.ZeiCalcOutput == ZeiCalcOutputType.Hikazei)
                            {
                                args.NewValue = "非課税";
                            }
                            break;
                        case BEH4A00.DataKubunType.MeisaiTaniKubun1SuryoWithoutSuryo:
                        case BEH4A00.DataKubunType.ZeiRitsuBetsuUchiwake:
                            // Breakdown rows show an amount only for SyohiZeiuchiwake and only
                            // when IsSyohizei is set.
                            if (report.ZeiCalcOutput == ZeiCalcOutputType.SyohiZeiuchiwake &&
                                this.ReportController.CurrentCondition.IsSyohizei)
                            {
                                if (v_canUseDenkei)
                                {
                                    args.NewValue = "(" + string.Format("{0,15}", string.Format("{0:n0}", report.UchiZeiGokei)) + ")";
                                }
                                else
                                {
                                    args.NewValue = "(" + string.Format("{0,15}", string.Format("{0:n0}", report.UchiZeigaku)) + ")";
                                }
                            }
                            break;
                        case BEH4A00.DataKubunType.ZeiRitsuTotal:
                        case BEH4A00.DataKubunType.ZeiRitsuBetsuUchiwakeZeiRitsuTotal:
                            // Tax-rate totals always show the Uchi amount in parentheses.
                            if (v_canUseDenkei)
                            {
                                args.NewValue = "(" + string.Format("{0,15}", string.Format("{0:n0}", report.UchiZeiGokei)) + ")";
                            }
                            else
                            {
                                args.NewValue = "(" + string.Format("{0,15}", string.Format("{0:n0}", report.UchiZeigaku)) + ")";
                            }
                            break;
                        default:
                            break;
                    }
                }
                else if (args.Name == "SyohinMei2Cell")
                {
                    args.NewValue = report.SyohinMei2;
                }
                else if (args.Name == "TaniKubunCell")
                {
                    if (report.MasterKubun == MasterType.Null &&
                        report.DataKubun == BEH4A00.DataKubunType.Meisai)
                    {
                        args.NewValue = KomokuEdit.GetTaniKubunMei(report.TaniKubun,
                            this.ReportController.CurrentCondition.SysInfo);
                    }
                }
                else if (report.MasterKubun == MasterType.LotZandaka && report.Suryo == 0)
                {
                    // LotZandaka rows with zero Suryo stop here. None of the cells below get a
                    // value for them (quantities, units, prices, lot data, amounts, Komoku and
                    // NyukaMark), while the cells handled above still do.
                    return;
                }
                else if (args.Name == "TaniKubun1SuryoCell")
                {
                    switch (report.DataKubun)
                    {
                        case BEH4A00.DataKubunType.Meisai:
                            if (report.TaniKubun1Suryo != 0 &&
                                (report.MasterKubun == MasterType.Null ||
                                 report.MasterKubun == MasterType.LotZandaka))
                            {
                                args.NewValue = ClTool.GetDisplayString(report.TaniKubun1Suryo,
                                    report.TaniKubun1SuryoKeta, NumericEditType.Suryo, false, false);
                            }
                            break;
                        case BEH4A00.DataKubunType.KeyTotal:
                        case BEH4A00.DataKubunType.ZeiRitsuBetsuUchiwakeKeyTotal:
                            // Key totals show the quantity only in InjiTypeSyohin mode and only
                            // when MasterKubunSyohin is not TaxKubun, Kazei or LotFurikae.
                            if (v_injiSyohin && report.MasterKubunSyohin != MasterType.TaxKubun &&
                                report.MasterKubunSyohin != MasterType.Kazei &&
                                report.MasterKubunSyohin != MasterType.LotFurikae)
                            {
                                args.NewValue = ClTool.GetDisplayString(report.TaniKubun1Suryo,
                                    report.TaniKubun1SuryoKeta,
                                    NumericEditType.TaniKubunSuryo, false, false);
                            }
                            break;
                        default:
                            break;
                    }
                }
                else if (args.Name == "TaniKubun1TaniCell")
                {
                    if (report.MasterKubun == MasterType.Null ||
                        report.MasterKubun == MasterType.LotZandaka)
                    {
                        args.NewValue = report.TaniKubun1Tani;
                    }
                }
                else if (args.Name == "LotNoCell")
                {
                    args.NewValue = report.LotNo;
                }
                else if (args.Name == "LotYukoKigen")
                {
                    if (report.LotLimit != 0)
                    {
                        args.NewValue = KomokuEdit.EditDate(ReportController.SysInfo.Nengo, 1, report.LotLimit);
                    }
                }
                else if (args.Name == "IrisuCell")
                {
                    // Irisu and Hakosu are shown when nonzero, with true as the fourth
                    // GetDisplayString argument, unlike most other cells.
                    if (report.Irisu != 0)
                        args.NewValue = ClTool.GetDisplayString(report.Irisu, report.IrisuKeta, NumericEditType.Irisu, true, false);
                }
                else if (args.Name == "HakosuCell")
                {
                    if (report.Hakosu != 0)
                        args.NewValue = ClTool.GetDisplayString(report.Hakosu, report.HakosuKeta, NumericEditType.Hakosu, true, false);
                }
                else if (args.Name == "SuryoCell")
                {
                    // Meisai quantities are shown only when nonzero. The fourth argument is false
                    // for Null and LotZandaka rows and true for LotFurikae rows, and other
                    // MasterKubun values show nothing. Key totals follow the same rule as
                    // TaniKubun1SuryoCell.
                    switch (report.DataKubun)
                    {
                        case BEH4A00.DataKubunType.Meisai:
                            if (report.Suryo != 0)
                            {
                                if (report.MasterKubun == MasterType.Null ||
                                    report.MasterKubun == MasterType.LotZandaka)
                                {
                                    args.NewValue = ClTool.GetDisplayString(report.Suryo, report.SuryoKeta,
                                        NumericEditType.Suryo, false, false);
                                }
                                else if (report.MasterKubun == MasterType.LotFurikae)
                                {
                                    args.NewValue = ClTool.GetDisplayString(report.Suryo, report.SuryoKeta,
                                        NumericEditType.Suryo, true, false);
                                }
                            }
                            break;
                        case BEH4A00.DataKubunType.KeyTotal:
                        case BEH4A00.DataKubunType.ZeiRitsuBetsuUchiwakeKeyTotal:
                            if (v_injiSyohin && report.MasterKubunSyohin != MasterType.TaxKubun &&
                                report.MasterKubunSyohin != MasterType.Kazei &&
                                report.MasterKubunSyohin != MasterType.LotFurikae)
                            {
                                args.NewValue = ClTool.GetDisplayString(report.Suryo, report.SuryoKeta,
                                    NumericEditType.TaniKubunSuryo, false,
                                    false);
                            }
                            break;
                        default:
                            break;
                    }
                }
                else if (args.Name == "TaniCell")
                {
                    if (report.MasterKubun == MasterType.Null ||
                        report.MasterKubun == MasterType.LotZandaka)
                    {
                        args.NewValue = report.Tani;
                    }
                    else if (report.MasterKubun == MasterType.LotFurikae && report.Suryo != 0)
                    {
                        // LotFurikae rows with a quantity show a fixed literal in the unit cell
                        // instead of the row's Tani.
                        args.NewValue = "％ﾚｽ";
                    }
                }
                else if (args.Name == "TankaCell")
                {
                    if (report.Tanka != 0 && report.DataKubun == BEH4A00.DataKubunType.Meisai &&
                        report.MasterKubun == MasterType.Null)
                    {
                        args.NewValue = ClTool.GetDisplayString(report.Tanka, report.TankaKeta,
                            NumericEditType.Tanka,
                            false, false);
                    }
                }
                else if (args.Name == "KikakuCell")
                {
                    args.NewValue = report.KikakuKataban;
                }
                else if (args.Name == "ColorCell")
                {
                    args.NewValue = report.Color;
                }
                else if (args.Name == "SizeCell")
                {
                    args.NewValue = report.Size;
                }
                else
                {
                    // LotZandaka rows with any quantity stop here, so they get no amounts, prices,
                    // Biko, Komoku or NyukaMark.
                    if (report.MasterKubun == MasterType.LotZandaka)
                    {
                        return;
                    }
                    else if (args.Name == "UriageCell")
                    {
                        // Meisai rows show Uriage with the UriageKingaku edit type. Summary kinds
                        // use the GokeiKingaku edit type and show Gokei instead of Uriage when
                        // v_canUseDenkei is set. Other kinds stay empty.
                        switch (report.DataKubun)
                        {
                            case BEH4A00.DataKubunType.Meisai:
                                args.NewValue = ClTool.GetDisplayString(report.Uriage, Digit.Int,
                                    NumericEditType.UriageKingaku,
                                    false, false);
                                break;
                            case BEH4A00.DataKubunType.MeisaiWithoutSuryo:
                            case BEH4A00.DataKubunType.MeisaiWithZeisyuDaiKamoku:
                            case BEH4A00.DataKubunType.KeyTotal:
                            case BEH4A00.DataKubunType.ZeiRitsuBetsuUchiwakeKeyTotal:
                                if (v_canUseDenkei)
                                {
                                    args.NewValue = ClTool.GetDisplayString(report.Gokei, Digit.Int,
                                        NumericEditType.GokeiKingaku, false, false);
                                }
                                else
                                {
                                    args.NewValue = ClTool.GetDisplayString(report.Uriage, Digit.Int,
                                        NumericEditType.GokeiKingaku, false, false);
                                }
                                break;
                            case BEH4A00.DataKubunType.MeisaiTaniKubun1SuryoWithoutSuryo:
                                break;
                            default:
                                break;
                        }
                        // The tax-included mark is added only when a value was set. Its second
                        // argument is true only for Meisai rows with ZeikomiKubun Komi.
                        if (this.ReportController.CurrentCondition.IsZeikomiKingakuMark && args.NewValue != null)
                        {
                            args.NewValue = KomokuEdit.EditZeikomiMark(args.NewValue.ToString(),
                                report.ZeikomiKubun == TaxType.Komi && report.DataKubun == BEH4A00.DataKubunType.Meisai);
                        }
                    }
                    else if (args.Name == "HyojunKakakuCell")
                    {
                        if (report.HyojunKakaku != 0 && report.DataKubun == BEH4A00.DataKubunType.Meisai)
                        {
                            args.NewValue = ClTool.GetDisplayString(report.HyojunKakaku, report.TankaKeta,
                                NumericEditType.Tanka, false, false);
                        }
                    }
                    else if (args.Name == "GenkaCell")
                    {
                        // TaxKubun and LotFurikae rows show no Genka unless they are key totals;
                        // key totals always show it.
                        if ((report.MasterKubun == MasterType.TaxKubun ||
                             report.MasterKubun == MasterType.LotFurikae) &&
                            (report.DataKubun != BEH4A00.DataKubunType.KeyTotal &&
                             report.DataKubun != BEH4A00.DataKubunType.ZeiRitsuBetsuUchiwakeKeyTotal))
                        {
                            return;
                        }
                        switch (report.DataKubun)
                        {
                            case BEH4A00.DataKubunType.Meisai:
                            case BEH4A00.DataKubunType.MeisaiWithoutSuryo:
                            case BEH4A00.DataKubunType.MeisaiWithZeisyuDaiKamoku:
                            case BEH4A00.DataKubunType.KeyTotal:
                            case BEH4A00.DataKubunType.ZeiRitsuBetsuUchiwakeKeyTotal:
                                args.NewValue = ClTool.GetDisplayString(report.Genka, Digit.Int,
                                    NumericEditType.GokeiKingaku, false, false);
                                break;
                        }
                        if (this.ReportController.CurrentCondition.IsZeikomiGenkaMark && args.NewValue != null)
                        {
                            args.NewValue = KomokuEdit.EditZeikomiMark(args.NewValue.ToString(),
                                report.GenkaZeikomiKubun == TaxType.Komi && report.DataKubun == BEH4A00.DataKubunType.Meisai);
                        }
                    }
                    else if (args.Name == "GenkaZeiRitsuCell")
                    {
                        // The Genka tax rate appears only on Meisai rows with a nonzero
                        // GenkaZeiRitsu.
                        if (report.DataKubun != BEH4A00.DataKubunType.Meisai || report.GenkaZeiRitsu == 0)
                        {
                            return;
                        }
                        args.NewValue = KomokuEdit.EditZeiSyubetsuWithoutPercent(report.GenkaZeiRitsu,
                            report.GenkaZeiSyubetsu, ReportController.SysInfo.KeigenZeiritsuMark);
                    }
                    else if (args.Name == "ArariekiCell")
                    {
                        // Like Genka, but only TaxKubun detail rows are excluded; LotFurikae
                        // detail rows still show Ararieki.
                        if (report.MasterKubun == MasterType.TaxKubun &&
                            (report.DataKubun != BEH4A00.DataKubunType.KeyTotal &&
                             report.DataKubun != BEH4A00.DataKubunType.ZeiRitsuBetsuUchiwakeKeyTotal))
                        {
                            return;
                        }
                        switch (report.DataKubun)
                        {
                            case BEH4A00.DataKubunType.Meisai:
                            case BEH4A00.DataKubunType.MeisaiWithoutSuryo:
                            case BEH4A00.DataKubunType.MeisaiWithZeisyuDaiKamoku:
                            case BEH4A00.DataKubunType.KeyTotal:
                            case BEH4A00.DataKubunType.ZeiRitsuBetsuUchiwakeKeyTotal:
                                args.NewValue = ClTool.GetDisplayString(report.Ararieki, Digit.Int,
                                    NumericEditType.UriageKingaku, false, false);
                                break;
                            default:
                                break;
                        }
                    }
                    else if (args.Name == "RiekiritsuCell")
                    {
                        // Four guards leave the rate blank: TaxKubun rows, a zero
                        // JunUriageKingaku, Ku Jyuuzu, and a positive Ararieki on a negative
                        // JunUriageKingaku, such as Ararieki 500 with JunUriageKingaku -1000.
                        // LotFurikae detail rows are also skipped inside the switch.
                        if (report.MasterKubun == MasterType.TaxKubun)
                        {
                            return;
                        }
                        if (report.JunUriageKingaku == 0)
                        {
                            return;
                        }
                        if (report.Ku == Ku.Jyuuzu)
                        {
                            return;
                        }
                        if (report.Ararieki > 0 && report.JunUriageKingaku < 0)
                        {
                            return;
                        }
                        switch (report.DataKubun)
                        {
                            case BEH4A00.DataKubunType.Meisai:
                            case BEH4A00.DataKubunType.MeisaiWithoutSuryo:
                            case BEH4A00.DataKubunType.MeisaiWithZeisyuDaiKamoku:
                                if (report.MasterKubun != MasterType.LotFurikae)
                                {
                                    args.NewValue = ClTool.GetDisplayString(report.Riekiritsu, Digit.Digit1,
                                        NumericEditType.Riekiritsu, false, false);
                                }
                                break;
                            case BEH4A00.DataKubunType.KeyTotal:
                            case BEH4A00.DataKubunType.ZeiRitsuBetsuUchiwakeKeyTotal:
                                // With a Syohin or lot Key2, the total's product kind is checked
                                // too, so TaxKubun and LotFurikae product totals show no rate.
                                // With any other Key2, every total that passed the guards shows
                                // it.
                                if (this.ReportController.CurrentCondition.Key2 == KomokuID.SyohinKey ||
                                    this.ReportController.CurrentCondition.Key2 == KomokuID.Lot ||
                                    this.ReportController.CurrentCondition.Key2 == KomokuID.LotYukoKigen)
                                {
                                    if (report.MasterKubunSyohin != MasterType.TaxKubun &&
                                        report.MasterKubunSyohin != MasterType.LotFurikae)
                                    {
                                        args.NewValue = ClTool.GetDisplayString(report.Riekiritsu, Digit.Digit1,
                                            NumericEditType.Riekiritsu, false, false);
                                    }
                                }
                                else
                                {
                                    args.NewValue = ClTool.GetDisplayString(report.Riekiritsu, Digit.Digit1,
                                    NumericEditType.Riekiritsu, false, false);
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    else if (args.Name == "BaiTankaCell")
                    {
                        if (report.BaiTanka != 0 && report.MasterKubun == MasterType.Null &&
                            report.DataKubun == BEH4A00.DataKubunType.Meisai)
                        {
                            args.NewValue = ClTool.GetDisplayString(report.BaiTanka, report.TankaKeta,
                                NumericEditType.Tanka,
                                false, false);
                        }
                    }
                    else if (args.Name == "BaikaKingakuCell")
                    {
                        // BaikaKingaku on Meisai rows, except LotFurikae, uses the UriageKingaku
                        // edit type. Summary kinds use GokeiKingaku, and
                        // MeisaiTaniKubun1SuryoWithoutSuryo stays empty.
                        switch (report.DataKubun)
                        {

                            case BEH4A00.DataKubunType.MeisaiTaniKubun1SuryoWithoutSuryo:
                                break;
                            case BEH4A00.DataKubunType.Meisai:
                                if (report.MasterKubun != MasterType.LotFurikae)
                                {
                                    args.NewValue = ClTool.GetDisplayString(report.BaikaKingaku, Digit.Int,
                                        NumericEditType.UriageKingaku, false, false);
                                }
                                break;
                            case BEH4A00.DataKubunType.MeisaiWithoutSuryo:
                            case BEH4A00.DataKubunType.MeisaiWithZeisyuDaiKamoku:
                            case BEH4A00.DataKubunType.KeyTotal:
                            case BEH4A00.DataKubunType.ZeiRitsuBetsuUchiwakeKeyTotal:
                                args.NewValue = ClTool.GetDisplayString(report.BaikaKingaku, Digit.Int,
                                    NumericEditType.GokeiKingaku, false, false);
                                break;
                            default:
                                break;
                        }
                    }
                    else if (args.Name == "BikoCell")
                    {
                        args.NewValue = report.Biko;
                    }
                    else if (report.MasterKubun == MasterType.Null ||
                             report.DataKubun == BEH4A00.DataKubunType.KeyTotal ||
                             report.DataKubun == BEH4A00.DataKubunType.ZeiRitsuBetsuUchiwakeKeyTotal)
                    {
                        // The six Komoku cells and NyukaMark are filled only for MasterKubun Null
                        // rows and key totals. Each Komoku cell follows one pattern: Meisai rows
                        // always show it with the SysInfo decimal places, and summary kinds show
                        // it only when its Gokei flag is On. MeisaiTaniKubun1SuryoWithoutSuryo and
                        // any other kind stay empty.
                        if (args.Name == "SyohinKomoku1Cell")
                        {
                            switch (report.DataKubun)
                            {

                                case BEH4A00.DataKubunType.MeisaiTaniKubun1SuryoWithoutSuryo:
                                    break;
                                case BEH4A00.DataKubunType.Meisai:
                                    args.NewValue = ClTool.GetDisplayString(report.SyohinKomoku1,
                                        ReportController.CurrentCondition.SysInfo.SyohinKomoku1SyosuKeta,
                                        NumericEditType.Komoku, false, false);
                                    break;
                                case BEH4A00.DataKubunType.MeisaiWithoutSuryo:
                                case BEH4A00.DataKubunType.MeisaiWithZeisyuDaiKamoku:
                                case BEH4A00.DataKubunType.KeyTotal:
                                case BEH4A00.DataKubunType.ZeiRitsuBetsuUchiwakeKeyTotal:
                                    if (ReportController.SysInfo.SyohinKomoku1Gokei == OnOffType.On)
                                    {
                                        args.NewValue = ClTool.GetDisplayString(report.SyohinKomoku1,
                                            ReportController.CurrentCondition.SysInfo.SyohinKomoku1SyosuKeta,
                                            NumericEditType.Komoku, false, false);
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                        else if (args.Name == "SyohinKomoku2Cell")
                        {
                            switch (report.DataKubun)
                            {

                                case BEH4A00.DataKubunType.MeisaiTaniKubun1SuryoWithoutSuryo:
                                    break;
                                case BEH4A00.DataKubunType.Meisai:
                                    args.NewValue = ClTool.GetDisplayString(report.SyohinKomoku2,
                                        ReportController.CurrentCondition.SysInfo.SyohinKomoku2SyosuKeta,
                                        NumericEditType.Komoku, false, false);
                                    break;
                                case BEH4A00.DataKubunType.MeisaiWithoutSuryo:
                                case BEH4A00.DataKubunType.MeisaiWithZeisyuDaiKamoku:
                                case BEH4A00.DataKubunType.KeyTotal:
                                case BEH4A00.DataKubunType.ZeiRitsuBetsuUchiwakeKeyTotal:
                                    if (ReportController.SysInfo.SyohinKomoku2Gokei == OnOffType.On)
                                    {
                                        args.NewValue = ClTool.GetDisplayString(report.SyohinKomoku2,
                                            ReportController.CurrentCondition.SysInfo.SyohinKomoku2SyosuKeta,
                                            NumericEditType.Komoku, false, false);
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                        else if (args.Name == "SyohinKomoku3Cell")
                        {
                            switch (report.DataKubun)
                            {

                                case BEH4A00.DataKubunType.MeisaiTaniKubun1SuryoWithoutSuryo:
                                    break;
                                case BEH4A00.DataKubunType.Meisai:
                                    args.NewValue = ClTool.GetDisplayString(report.SyohinKomoku3,
                                        ReportController.CurrentCondition.SysInfo.SyohinKomoku3SyosuKeta,
                                        NumericEditType.Komoku, false, false);
                                    break;
                                case BEH4A00.DataKubunType.MeisaiWithoutSuryo:
                                case BEH4A00.DataKubunType.MeisaiWithZeisyuDaiKamoku:
                                case BEH4A00.DataKubunType.KeyTotal:
                                case BEH4A00.DataKubunType.ZeiRitsuBetsuUchiwakeKeyTotal:
                                    if (ReportController.SysInfo.SyohinKomoku3Gokei == OnOffType.On)
                                    {
                                        args.NewValue = ClTool.GetDisplayString(report.SyohinKomoku3,
                                            ReportController.CurrentCondition.SysInfo.SyohinKomoku3SyosuKeta,
                                            NumericEditType.Komoku, false, false);
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                        else if (args.Name == "UriageKomoku1Cell")
                        {
                            switch (report.DataKubun)
                            {

                                case BEH4A00.DataKubunType.MeisaiTaniKubun1SuryoWithoutSuryo:
                                    break;
                                case BEH4A00.DataKubunType.Meisai:
                                    args.NewValue = ClTool.GetDisplayString(report.UriageKomoku1,
                                        ReportController.CurrentCondition.SysInfo.UriageKomoku1SyosuKeta,
                                        NumericEditType.Komoku, false, false);
                                    break;
                                case BEH4A00.DataKubunType.MeisaiWithoutSuryo:
                                case BEH4A00.DataKubunType.MeisaiWithZeisyuDaiKamoku:
                                case BEH4A00.DataKubunType.KeyTotal:
                                case BEH4A00.DataKubunType.ZeiRitsuBetsuUchiwakeKeyTotal:
                                    if (ReportController.SysInfo.UriageKomoku1Gokei == OnOffType.On)
                                    {
                                        args.NewValue = ClTool.GetDisplayString(report.UriageKomoku1,
                                            ReportController.CurrentCondition.SysInfo.UriageKomoku1SyosuKeta,
                                            NumericEditType.Komoku, false, false);
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                        else if (args.Name == "UriageKomoku2Cell")
                        {
                            switch (report.DataKubun)
                            {

                                case BEH4A00.DataKubunType.MeisaiTaniKubun1SuryoWithoutSuryo:
                                    break;
                                case BEH4A00.DataKubunType.Meisai:
                                    args.NewValue = ClTool.GetDisplayString(report.UriageKomoku2,
                                        ReportController.CurrentCondition.SysInfo.UriageKomoku2SyosuKeta,
                                        NumericEditType.Komoku, false, false);
                                    break;
                                case BEH4A00.DataKubunType.MeisaiWithoutSuryo:
                                case BEH4A00.DataKubunType.MeisaiWithZeisyuDaiKamoku:
                                case BEH4A00.DataKubunType.KeyTotal:
                                case BEH4A00.DataKubunType.ZeiRitsuBetsuUchiwakeKeyTotal:
                                    if (ReportController.SysInfo.UriageKomoku2Gokei == OnOffType.On)
                                    {
                                        args.NewValue = ClTool.GetDisplayString(report.UriageKomoku2,
                                            ReportController.CurrentCondition.SysInfo.UriageKomoku2SyosuKeta,
                                            NumericEditType.Komoku, false, false);
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                        else if (args.Name == "UriageKomoku3Cell")
                        {
                            switch (report.DataKubun)
                            {
                                case BEH4A00.DataKubunType.MeisaiTaniKubun1SuryoWithoutSuryo:
                                    break;
                                case BEH4A00.DataKubunType.Meisai:
                                    args.NewValue = ClTool.GetDisplayString(report.UriageKomoku3,
                                        ReportController.CurrentCondition.SysInfo.UriageKomoku3SyosuKeta,
                                        NumericEditType.Komoku, false, false);
                                    break;
                                case BEH4A00.DataKubunType.MeisaiWithoutSuryo:
                                case BEH4A00.DataKubunType.MeisaiWithZeisyuDaiKamoku:
                                case BEH4A00.DataKubunType.KeyTotal:
                                case BEH4A00.DataKubunType.ZeiRitsuBetsuUchiwakeKeyTotal:
                                    if (ReportController.SysInfo.UriageKomoku3Gokei == OnOffType.On)
                                    {
                                        args.NewValue = ClTool.GetDisplayString(report.UriageKomoku3,
                                            ReportController.CurrentCondition.SysInfo.UriageKomoku3SyosuKeta,
                                            NumericEditType.Komoku, false, false);
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                        else if (args.Name == "NyukaMark")
                        {
                            // NyukaMark Off shows nothing. Otherwise NyukazumiFlag On selects the
                            // first literal and Off the second.
                            if (report.NyukaMark == OnOffType.Off)
                            {
                                return;
                            }
                            if (report.NyukazumiFlag == OnOffType.On)
                            {
                                args.NewValue = "済";
                            }
                            else
                            {
                                args.NewValue = "入";
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the packed KoteiColumn consistent when the user drags it. The change goes to the
        /// last packed cell in head and body and to the spanning Key2 cell, so the other parts keep
        /// their widths. A resize of all columns adjusts the three sets through the base helpers
        /// and grows the spanning cell by the same amount.
        /// </summary>
        protected override void ViewMain_ColumnUserResized(object sender, ColumnUserResizedEventArgs e)
        {
            base.ViewMain_ColumnUserResized(sender, e);
            TormetoView view = this.PelrinixInquiryTable.ViewMain;
            if (e.ResizedTarget == ResizedTarget.Column && e.TargetName == "KoteiColumn")
            {
                TormetoColumn headColumn = view.HeadColumns[e.TargetName];
                // The last head cell may not shrink below MinColumnWidth; if it would,
                // IncreasedWidth is rewritten to leave the cell 5 wide. For example, a 40-wide
                // cell dragged far enough to fall under MinColumnWidth gets IncreasedWidth -35 and
                // ends at 5. The rewritten value is then used for head and body alike.
                if ((headColumn.Cells[headColumn.Cells.Count - 1].TextWidth + e.IncreasedWidth) <
                    MinColumnWidth)
                {
                    e.IncreasedWidth = (-1 *
                                        (headColumn.Cells[headColumn.Cells.Count - 1].TextWidth - 5));
                }
                TormetoCell lastHeadCell = headColumn.Cells[headColumn.Cells.Count - 1];
                lastHeadCell.TextWidth = lastHeadCell.TextWidth + e.IncreasedWidth;

                // The body's last cell and Key2MeiCell_KOTEI grow by the same amount, so the
                // spanning cell stays equal to the sum of the four parts.
                var bodyColumn = view.BodyColumns[e.TargetName];
                var lastBodyCell = bodyColumn.Cells[bodyColumn.Cells.Count - 1];
                lastBodyCell.TextWidth = lastBodyCell.TextWidth + e.IncreasedWidth;
                var meisho = bodyColumn.Cells["Key2MeiCell_KOTEI"];
                meisho.TextWidth = meisho.TextWidth + e.IncreasedWidth;
            }
            else if (e.ResizedTarget == ResizedTarget.All)
            {
                // Head and body use AdjustColumnResize, with the spanning cell widened before the
                // body call. The foot column of row captions goes through
                // AdjustColumnResizeForFoot.
                AdjustColumnResize(view.HeadColumns["KoteiColumn"], e);
                var bodyColumn = view.BodyColumns["KoteiColumn"];
                var meisho = bodyColumn.Cells["Key2MeiCell_KOTEI"];
                meisho.TextWidth = meisho.TextWidth + e.IncreasedWidth;
                AdjustColumnResize(bodyColumn, e);
                AdjustColumnResizeForFoot(view.FootColumns["KoteiColumn"], e);
            }
        }

        /// <summary>
        /// Shows the current condition: the title, the control values and the Meisho head caption
        /// chosen from Key2, followed by column widths and visibility.
        /// </summary>
        public override void ShowCondition()
        {
            this.TitleString = this.ReportController.CurrentCondition.Title;
            this.InitializeFormItemValues();
            // For Key2 Tokuisaki or Seikyusaki, DemandCellData fills the name cell with Syohin
            // data, so it gets the first literal; any other Key2 gets the second.
            this.PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"].Cells["MeishoCell"].CellStyle.FixText =
                this.ReportController.CurrentCondition.Key2 == KomokuID.Tokuisaki ||
                this.ReportController.CurrentCondition.Key2 == KomokuID.Seikyusaki
                    ? "商品"
                    : "得意先名";
            // Runs after the captions so that flags changed with the condition also update which
            // columns are hidden.
            this.SetColWidths();
        }

        /// <summary>
        /// After the base handling, a BusinessEntityResult holding a BEH4A00 list is also passed to
        /// ShowBusinessError; any other object stops after the base call.
        /// </summary>
        protected override void DisplayConstraintError(object obj)
        {
            base.DisplayConstraintError(obj);
            var resultObject = obj as BusinessEntityResult<List<BEH4A00>>;
            if (resultObject == null)
            {
                return;
            }
            this.ShowBusinessError(resultObject);
        }

        /// <summary>
        /// Opens the item dialog and refreshes the view with the resulting condition. The condition
        /// is cloned and CheckKingakuRow is called before the dialog, so both can be compared
        /// afterwards, and widths are stored in KomokuColumnList before it opens. A cancelled
        /// dialog returns at once. Otherwise the display data may be rebuilt, widths are reapplied
        /// and the selected node's slice is reloaded.
        /// </summary>
        protected override void OnOutputSettings()
        {
            // The clone keeps the old flag values even if the dialog edits CurrentCondition in
            // place.
            var currentCondition = this.ReportController.CurrentCondition.Clone() as BEH4A00Condition;
            bool isChanged = this.ReportController.CheckKingakuRow();
            this.PutColWidths();
            if (this.ReportController.ShowItemSelectDialog(this) != DialogResult.OK)
            {
                return;
            }
            var afterCondition = this.ReportController.CurrentCondition;
            bool ischanged2 = this.ReportController.CheckKingakuRow();
            // Only a change in one of these flags, or in the CheckKingakuRow result, rebuilds
            // ReportResult from AllResult through CreateDisplayData. A change to any other flag
            // only passes through SetColWidths below.
            if (currentCondition.IsSyohizei != afterCondition.IsSyohizei
                || currentCondition.IsBunrui != afterCondition.IsBunrui
                || currentCondition.IsTekiyo != afterCondition.IsTekiyo
                || currentCondition.IsChokusosaki != afterCondition.IsChokusosaki
                || currentCondition.IsProject != afterCondition.IsProject
                || isChanged != ischanged2
                || currentCondition.IsZeiRitsuBetsuUchiwake != afterCondition.IsZeiRitsuBetsuUchiwake
                || currentCondition.IsZeiRitsu != afterCondition.IsZeiRitsu
                || currentCondition.IsGokei != afterCondition.IsGokei
                || currentCondition.IsSeikyusaki != afterCondition.IsSeikyusaki)
            {
                // The rebuild happens only when body rows are shown, so nothing is built while the
                // grid has no data.
                if (this.PelrinixInquiryTable.ViewMain.DataRowCount > 0)
                {
                    this.ViewDocument.ReportResult.Clear();
                    this.ViewDocument.ReportResult.AddRange(this.ReportController.CreateDisplayData(this.ViewDocument.AllResult));
                }
            }
            this.SetColWidths();
            if (this.ViewDocument != null)
            {
                // Reloads the selected node's slice; with no node or Tag, the first group is used.
                IEnumerable<BEH4A00> displayData = FindDisplayEntities(this.TreeViewSelectedNode?.Tag?.ToString());
                if (!CanDisplay(displayData))
                {
                    TormetoMessageBox.ShowExclamation(this, "照会画面の行数が足りないため、税率別内訳を表示できません。\r\n照会画面の行数を増やしてから、実行してください。",
                        this.ReportController.Caption);
                }
                else
                {
                    this.UpdateViewData(displayData);
                }
            }
        }

        /// <summary>
        /// Builds the text copied for one row. The base returns each cell's displayed text in the
        /// order of targetCellNames. For the listed cells, non-blank text is replaced by values
        /// taken from the entity through GetCopyValueString, date formatting or the edit helpers,
        /// and blank cells stay blank. cellIndex walks the list in step with the names.
        /// </summary>
        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            List<string> listData = base.GetRowCopyData(rowIndex, targetCellNames);
            var report = new BEH4A00();
            report = this.m_DisplayEntity[rowIndex];
            bool v_canUseDenkei = this.ReportController.CurrentCondition.CanUseDenkei;
            int cellIndex = 0;
            foreach (string name in targetCellNames)
            {
                // Only non-blank cells are replaced, so a value that DemandCellData's rules hide
                // on screen is not brought back in the copy.
                if (!String.IsNullOrEmpty(listData[cellIndex].Trim()))
                {
                    switch (name)
                    {
                        case "UriagebiCell":
                            // Uriagebi is replaced only on Meisai rows; other rows keep the
                            // displayed text.
                            if (report.DataKubun != BEH4A00.DataKubunType.Meisai)
                            {
                                break;
                            }
                            // Meisai rows get the "yyyy/MM/dd" form here; SeikyubiCell and
                            // LotYukoKigen below use the same form.
                            listData[cellIndex] = report.Uriagebi.ToString("yyyy/MM/dd");
                            break;
                        case "SeikyubiCell":
                            listData[cellIndex] = report.Seikyubi.ToString("yyyy/MM/dd");
                            break;
                        case "LotYukoKigen":
                            listData[cellIndex] = report.LotLimit.ToString("yyyy/MM/dd");
                            break;
                        case "IrisuCell":
                            listData[cellIndex] = ClTool.GetCopyValueString(report.Irisu, report.IrisuKeta);
                            break;
                        case "HakosuCell":
                            listData[cellIndex] = ClTool.GetCopyValueString(report.Hakosu, report.HakosuKeta);
                            break;
                        case "SuryoCell":
                            switch (report.DataKubun)
                            {
                                case BEH4A00.DataKubunType.Meisai:
                                    // Meisai quantities are replaced only for Null, LotFurikae and
                                    // LotZandaka rows; key totals are always replaced.
                                    if (report.MasterKubun != MasterType.Null &&
                                        report.MasterKubun != MasterType.LotFurikae &&
                                        report.MasterKubun != MasterType.LotZandaka)
                                    {
                                        break;
                                    }
                                    listData[cellIndex] = ClTool.GetCopyValueString(report.Suryo, report.SuryoKeta);
                                    break;
                                case BEH4A00.DataKubunType.KeyTotal:
                                case BEH4A00.DataKubunType.ZeiRitsuBetsuUchiwakeKeyTotal:
                                    listData[cellIndex] = ClTool.GetCopyValueString(report.Suryo, report.SuryoKeta);
                                    break;
                                default:
                                    break;
                            }
                            break;
                        case "TaniKubun1SuryoCell":
                            switch (report.DataKubun)
                            {
                                case BEH4A00.DataKubunType.Meisai:
                                    if (report.MasterKubun != MasterType.Null &&
                                        report.MasterKubun != MasterType.LotZandaka)
                                    {
                                        break;
                                    }
                                    listData[cellIndex] = ClTool.GetCopyValueString(report.TaniKubun1Suryo,
                                        report.TaniKubun1SuryoKeta);
                                    break;
                                case BEH4A00.DataKubunType.KeyTotal:
                                case BEH4A00.DataKubunType.ZeiRitsuBetsuUchiwakeKeyTotal:
                                    listData[cellIndex] = ClTool.GetCopyValueString(report.TaniKubun1Suryo,
                                        report.TaniKubun1SuryoKeta);
                                    break;
                                default:
                                    break;
                            }
                            break;
                        case "TankaCell":
                            listData[cellIndex] = ClTool.GetCopyValueString(report.Tanka, report.TankaKeta);
                            break;
                        case "UriageCell":
                            switch (report.DataKubun)
                            {
                                case BEH4A00.DataKubunType.Meisai:
                                    listData[cellIndex] = ClTool.GetCopyValueString(report.Uriage, Digit.Int);
                                    break;
                                case BEH4A00.DataKubunType.MeisaiWithoutSuryo:
                                case BEH4A00.DataKubunType.MeisaiWithZeisyuDaiKamoku:
                                case BEH4A00.DataKubunType.KeyTotal:
                                case BEH4A00.DataKubunType.ZeiRitsuBetsuUchiwakeKeyTotal:
                                    if (v_canUseDenkei)
                                    {
                                        listData[cellIndex] = ClTool.GetCopyValueString(report.Gokei, Digit.Int);
                                    }
                                    else
                                    {
                                        listData[cellIndex] =
                                            ClTool.GetCopyValueString(report.Uriage, Digit.Int);
                                    }
                                    break;
                                case BEH4A00.DataKubunType.MeisaiTaniKubun1SuryoWithoutSuryo:
                                    break;
                            }
                            // The mark is reapplied to the replaced value with the same rule as on
                            // screen, and trailing spaces are then trimmed.
                            if (this.ReportController.CurrentCondition.IsZeikomiKingakuMark)
                            {
                                listData[cellIndex] =
                                    KomokuEdit.EditZeikomiMark(listData[cellIndex],
                                        report.ZeikomiKubun == TaxType.Komi &&
                                        report.DataKubun == BEH4A00.DataKubunType.Meisai).TrimEnd();
                            }
                            break;
                        case "ZeiRitsuCell":
                            listData[cellIndex] = KomokuEdit.EditZeiSyubetsuWithoutPercent(report.ZeiRitsu,
                                report.UriageZeiSyubetsu, ReportController.SysInfo.KeigenZeiritsuMark);
                            break;
                        case "SyohizeiCell":
                            // The third argument is true here and false in the footer.
                            listData[cellIndex] = this.ReportController.GetShohizeiDisplayText(report, report.DataKubun, true);
                            break;
                        case "HyojunKakakuCell":
                            listData[cellIndex] = ClTool.GetCopyValueString(report.HyojunKakaku, report.TankaKeta);
                            break;
                        case "GenkaCell":
                            listData[cellIndex] = ClTool.GetCopyValueString(report.Genka, Digit.Int);
                            if (this.ReportController.CurrentCondition.IsZeikomiGenkaMark)
                            {
                                listData[cellIndex] =
                                    KomokuEdit.EditZeikomiMark(listData[cellIndex],
                                        report.GenkaZeikomiKubun == TaxType.Komi &&
                                        report.DataKubun == BEH4A00.DataKubunType.Meisai);
                            }
                            break;
                        case "GenkaZeiRitsuCell":
                            listData[cellIndex] = KomokuEdit.EditZeiSyubetsuWithoutPercent(report.GenkaZeiRitsu,
                                report.GenkaZeiSyubetsu, ReportController.SysInfo.KeigenZeiritsuMark);
                            break;
                        case "ArariekiCell":
                            listData[cellIndex] = ClTool.GetCopyValueString(report.Ararieki, Digit.Int);
                            break;
                        case "RiekiritsuCell":
                            listData[cellIndex] = ClTool.GetCopyValueString(report.Riekiritsu, Digit.Digit1);
                            break;
                        case "BaiTankaCell":
                            listData[cellIndex] = ClTool.GetCopyValueString(report.BaiTanka,
                                report.TankaKeta);
                            break;
                        case "BaikaKingakuCell":
                            listData[cellIndex] = ClTool.GetCopyValueString(report.BaikaKingaku, Digit.Int);
                            break;
                        case "SyohinKomoku1Cell":
                            listData[cellIndex] = ClTool.GetCopyValueString(report.SyohinKomoku1,
                                this.ReportController.SysInfo.SyohinKomoku1SyosuKeta);
                            break;
                        case "SyohinKomoku2Cell":
                            listData[cellIndex] = ClTool.GetCopyValueString(report.SyohinKomoku2,
                                this.ReportController.SysInfo.SyohinKomoku2SyosuKeta);
                            break;
                        case "SyohinKomoku3Cell":
                            listData[cellIndex] = ClTool.GetCopyValueString(report.SyohinKomoku3,
                                this.ReportController.SysInfo.SyohinKomoku3SyosuKeta);
                            break;
                        case "UriageKomoku1Cell":
                            listData[cellIndex] = ClTool.GetCopyValueString(report.UriageKomoku1,
                                this.ReportController.SysInfo.UriageKomoku1SyosuKeta);
                            break;
                        case "UriageKomoku2Cell":
                            listData[cellIndex] = ClTool.GetCopyValueString(report.UriageKomoku2,
                                this.ReportController.SysInfo.UriageKomoku2SyosuKeta);
                            break;
                        case "UriageKomoku3Cell":
                            listData[cellIndex] = ClTool.GetCopyValueString(report.UriageKomoku3,
                                this.ReportController.SysInfo.UriageKomoku3SyosuKeta);
                            break;
                        default:
                            break;
                    }
                }
                ++cellIndex;
            }
            return listData;
        }

        /// <summary>
        /// After the base zoom handling, opens the detail for the row's HeaderId.
        /// </summary>
        protected override void ExecuteZoom(int row)
        {
            base.ExecuteZoom(row);
            this.ZoomRowData(this.m_DisplayEntity[row].HeaderId);
        }

        /// <summary>
        /// Zoom is allowed only when the base allows it and the row at the top of the selected area
        /// is one of the six detail kinds. Kei rows and every total kind are excluded.
        /// </summary>
        protected override bool GetZoomEnabled()
        {
            if (!base.GetZoomEnabled())
            {
                return false;
            }
            Rectangle selectedArea = this.PelrinixInquiryTable.ViewMain.SelectedArea;
            int rowIndex = selectedArea.Y;
            // The row is read from m_DisplayEntity at the selection's Y, so this depends on the
            // list matching the grid rows.
            BEH4A00.DataKubunType dataKubun = this.m_DisplayEntity[rowIndex].DataKubun;
            if (dataKubun == BEH4A00.DataKubunType.Meisai ||
                dataKubun == BEH4A00.DataKubunType.MeisaiWithoutSuryo ||
                dataKubun == BEH4A00.DataKubunType.MeisaiTaniKubun1SuryoWithoutSuryo ||
                dataKubun == BEH4A00.DataKubunType.MeisaiWithZeisyuDaiKamoku ||
                dataKubun == BEH4A00.DataKubunType.ZeiRitsuBetsuUchiwake ||
                dataKubun == BEH4A00.DataKubunType.LotFurikae)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Launches the "H4100" client with the selected id and true as the third argument.
        /// </summary>
        private void ZoomRowData(int selectedId)
        {
            this.ReportController.CallLaunchClient("H4100", selectedId, true);
        }

        /// <summary>
        /// Disposes the container created in the constructor when disposing, then lets the base
        /// dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout setup: places the date range in a flow panel above the grid and sets the form's
        /// sizes, captions and visible functions. RangeDate starts with the Wareki style and allows
        /// empty values; InitializeFormItemValues later replaces the style from SysInfo. The
        /// TreeViewBeforeSelect handler is attached here rather than in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoFlowLayoutPanel2 = new TormetoFlowLayoutPanel();
            this.RangeDate = new TormetoRangeDate();
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Size = new Size(560, 399);
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.tormetoPanel1.Size = new Size(584, 461);
            this.tormetoPanel1.Controls.SetChildIndex(this.panel2, 0);
            this.tormetoPanel1.Controls.SetChildIndex(this.panelInquiryTable, 0);
            this.tormetoPanel1.Controls.SetChildIndex(this.tormetoFlowLayoutPanel2, 0);
            // 
            // panel2
            // 
            this.panel2.Size = new Size(561, 27);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new Point(477, 0);
            this.ButtonCalc.TabIndex = 0;
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Location = new Point(12, 50);
            this.panelInquiryTable.Size = new Size(560, 399);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new Point(0, 532);
            this.FunctionBar.Size = new Size(584, 24);
            // 
            // FunctionZoom
            // 
            this.FunctionZoom.Visible = true;
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDate);
            this.tormetoFlowLayoutPanel2.Location = new Point(12, 12);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new Size(428, 27);
            this.tormetoFlowLayoutPanel2.TabIndex = 1;
            // 
            // RangeDate
            // 
            this.RangeDate.AllowEmpty = true;
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.CalendarStyle = CalendarStyle.Wareki;
            this.RangeDate.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDate, true);
            this.RangeDate.Holidays = null;
            this.RangeDate.ImeMode = ImeMode.Disable;
            this.RangeDate.Location = new Point(0, 0);
            this.RangeDate.MaxLabelLength = 10;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "売上日(&A)";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new Size(398, 20);
            this.RangeDate.TabIndex = 0;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(584, 578);
            this.MinimumSize = new Size(600, 350);
            this.Name = "MainForm";
            this.OutputSettingsVisible = true;
            this.ProgressBarVisible = true;
            this.ReferVisible = true;
            this.Text = "売上明細表";
            this.TitleString = "得意先別・売上明細表";
            this.ZoomVisible = true;
            this.TreeViewBeforeSelect += new TreeViewCancelEventHandler(this.MainForm_TreeViewBeforeSelect);
            this.Controls.SetChildIndex(this.FunctionBar, 0);
            this.Controls.SetChildIndex(this.tormetoPanel1, 0);
            this.tormetoPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInquiryTable.ResumeLayout(false);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
