/*
 * Builds a purchase-detail inquiry screen on a grid whose head, body and foot columns are created
 * in code, with a tree of Key1 groups beside it. The constructor creates the ReportController, and
 * InitializeView builds the columns from widths held in the controller's KomokuColumnList. When a
 * view document completes, SetViewData copies ReportResult into ViewResult according to the kamoku
 * radio buttons. FindDisplayEntities then narrows the rows to one Key1 code, and UpdateViewData
 * loads them into m_DisplayEntity. The grid asks ViewMain_DemandCellData for cell values by row
 * index into m_DisplayEntity, and GetRowCopyData, ExecuteZoom and GetZoomEnabled use the same
 * index. UpdateFooter rebuilds the foot columns to fit the summary rows, and PutColWidths and
 * SetColWidths carry column widths between the grid and KomokuColumnList around every rebuild.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Controls;

namespace TORMETO.Pelrinix.Client.Report.S4A00
{
    /// <summary>
    /// The grid stores no values of its own: it gets cell text on demand through
    /// ViewMain_DemandCellData. The row index it passes is used directly as an index into
    /// m_DisplayEntity, so that list must be filled before the grid's DataRowCount is raised.
    /// </summary>
    public class MainForm : PelrinixReportViewFormBase
    {
        #region フィールド

        /// <summary>
        /// 表示明細
        /// </summary>
        private List<BES4A00> m_DisplayEntity;

        #endregion

        #region プロパティ

        /// <summary>
        /// viewDocumentを取得します。
        /// </summary>
        internal ViewDocument ViewDocument
        {
            // Hides the base property with a typed view. The cast passes null through but throws
            // if the base holds a document of another type.
            get { return (ViewDocument)base.ViewDocument; }
        }

        /// <summary>
        /// ReportControllerを取得・設定します。
        /// </summary>
        internal new ReportController ReportController
        {
            // Hides the base property so callers get the screen-specific controller type; the
            // getter casts what the base holds.
            get { return (ReportController)base.ReportController; }
            // Stores the controller in the base class, so this form and the base form share one
            // controller instance.
            set { base.ReportController = value; }
        }

        #endregion

        #region メソッド（publicメソッド）

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainForm()
        {
            // メンバ初期化
            this.m_DisplayEntity = new List<BES4A00>();
            // コントロールの配置
            this.InitializeComponent();
            // コントローラの生成
            if (this.components == null)
            {
                // InitializeComponent leaves components null, so a container is created here. The
                // controller below is given this container, and Dispose releases it.
                this.components = new System.ComponentModel.Container();
            }
            // Created after InitializeComponent so that every designer control already exists when
            // the controller is handed this form.
            this.ReportController = new ReportController(this, this.components);

            // 抽出条件を変更時にキャプションの値を取り直す
            this.RangeDate.DateChangedFrom += new EventHandler(this.ReCalcValue_Changed);
            // Both ends of the date range use the same handler, so a change to either the start or
            // the end date marks the calculated values as stale.
            this.RangeDate.DateChangedTo += new EventHandler(this.ReCalcValue_Changed);
        }

        #endregion

        #region メソッド（protectedメソッド）

        /// <summary>
        /// Builds the head, body and foot column sets from the saved column widths before any data
        /// is shown. Later, UpdateFooter replaces the foot columns once the real number of summary
        /// rows is known.
        /// </summary>
        protected override void InitializeView()
        {
            // Runs the base setup first, so this override's column rebuild is the last one
            // applied.
            base.InitializeView();

            // 画面のカラム幅と、帳票のカラム幅の２つを合わせるため、カラム幅を揃えておく
            float shirebiWidth = 0;
            // A width stays 0 when KomokuColumnList has no entry of that name, and a 0-width cell
            // is not visible.
            float shireNoWidth = 0;
            // Filled from the "ShireNo" entry. It is also the x offset added after the Shirebi
            // cell when placing the Ku and Meisho cells.
            float kuWidth = 0;
            // The name cell shows either the supplier or the product, so only one of the two
            // entries below supplies its width.
            float meishoWidth = 0;

            // This list of three Key2 values is repeated in SetColWidths and PutColWidths, and all
            // three must stay the same. When Key2 is product or lot, the name cell shows the
            // supplier. For example, Key2 = Lot uses the "ShiresakiKey" width and ignores the
            // "SyohinKey" width.
            bool isShohinSyukei = new List<KomokuID> { KomokuID.Syohin, KomokuID.Lot, KomokuID.LotSyukeiKanoFuKano }.Contains(this.ReportController.CurrentCondition.Key2);
            // If a name appears more than once in the list, the last entry's width wins.
            foreach (var item in this.ReportController.KomokuColumnList)
            {
                // The supplier width counts only when totals are by product; otherwise this entry
                // is skipped, leaving the product width in place.
                if (item.Name == "ShiresakiKey")
                {
                    if (isShohinSyukei)//商品集計では名称列に仕入先を表示
                    {
                        // The supplier width becomes the name-cell width in the product-grouped
                        // layout.
                        meishoWidth = item.ColumnWidth;
                    }
                }
                else if (item.Name == "SyohinKey")
                {
                    // Outside the three product/lot keys, the product width sizes the name cell
                    // instead.
                    if (!isShohinSyukei)//商品集計以外では名称列に商品を表示
                    {
                        // The product width becomes the name-cell width for supplier-grouped
                        // layouts.
                        meishoWidth = item.ColumnWidth;
                    }
                }
                else if (item.Name == "Shirebi")
                {
                    // Width of the purchase-date cell; it also becomes the x offset of the ShireNo
                    // cell.
                    shirebiWidth = item.ColumnWidth;
                }
                else if (item.Name == "ShireNo")
                {
                    // Width of the slip-number cell within the fixed column.
                    shireNoWidth = item.ColumnWidth;
                }
                else if (item.Name == "Ku")
                {
                    // Width of the Ku cell; together with the two widths above it sets where the
                    // name cell starts.
                    kuWidth = item.ColumnWidth;
                }
            }

            // Head and body receive the same four widths, so their fixed cells line up vertically.
            this.InitializeHeadColumns(shirebiWidth, shireNoWidth, kuWidth, meishoWidth);
            // The body fixed column has the same four cells plus an overlay cell that spans their
            // total width.
            this.InitializeBodyColumns(shirebiWidth, shireNoWidth, kuWidth, meishoWidth);
            // A provisional footer: one summary row for a period-total report, otherwise two rows
            // (key total plus period total).
            this.InitializeFootColumns(this.ReportController.CurrentCondition.Key1 == KomokuID.KikanTotal ? 1 : 2);
        }

        /// <summary>
        /// ヘッダ部の列を再初期化します。
        /// </summary>
        private void InitializeHeadColumns(float shirebiWidth, float shireNoWidth, float kuWidth, float meishoWidth)
        {
            // Clears the existing head columns first, so repeated calls rebuild the head instead
            // of appending to it.
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Clear();

            // カラム追加
            foreach (TormetoColumn column in this.CreateHeadColumns(shirebiWidth, shireNoWidth, kuWidth, meishoWidth))
            {
                // Columns are added in the order the iterator yields them, with the fixed column
                // first at index 0. Code elsewhere reads HeadColumns[0] as the fixed column.
                this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);
            }
            // Enables user resizing only after every column has been added.
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.HeadColumns);

            //仕入先か商品かで明細ヘッダが違う
            this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells[3].CellStyle.FixText = this.ReportController.CurrentCondition.Key2 == KomokuID.Shiresaki ? "商品" : "仕入先名";
        }

        /// <summary>
        /// ヘッダー部の列を作成します。
        /// </summary>
        private IEnumerable<TormetoColumn> CreateHeadColumns(float shirebiWidth, float shireNoWidth, float kuWidth, float meishoWidth)
        {
            #region 固定カンマ列

            // A single column holding four header cells placed side by side through TextLocation x
            // offsets. With widths 80, 60, 20 and 150 the cells start at x = 0, 80, 140 and 160.
            // The name cell is index 3, which InitializeHeadColumns and SetKeyHeadName address by
            // position.
            var koteiColumn = new TormetoColumn("KoteiColumn");

            // The first cell starts at x 0.
            var shirebiCell = this.CreateCellFixText("ShirebiCell", "仕入日");
            // x 0, the left edge of the fixed column.
            shirebiCell.TextLocation = new PointF(0, 0);
            // Width from the saved "Shirebi" entry.
            shirebiCell.TextWidth = shirebiWidth;
            // Cell order matters: index 3 must remain the name cell.
            koteiColumn.Cells.Add(shirebiCell);

            // Caption for the slip-number cell.
            var shireNoCell = this.CreateCellFixText("ShireNoCell", "伝票No");
            // Starts where the purchase-date cell ends.
            shireNoCell.TextLocation = new PointF(shirebiWidth, 0);
            // Width from the saved "ShireNo" entry.
            shireNoCell.TextWidth = shireNoWidth;
            // Added second.
            koteiColumn.Cells.Add(shireNoCell);

            // Caption for the Ku cell.
            var kuCell = this.CreateCellFixText("KuCell", "区");
            // Offset is the sum of the two widths before it.
            kuCell.TextLocation = new PointF(shirebiWidth + shireNoWidth, 0);
            // Width from the saved "Ku" entry.
            kuCell.TextWidth = kuWidth;
            // Added third.
            koteiColumn.Cells.Add(kuCell);

            // The caption is replaced by InitializeHeadColumns and SetKeyHeadName depending on
            // Key2.
            var meishoCell = this.CreateCellFixText("MeishoCell", "名称");
            // Starts after the first three cells; in the example above, 80 + 60 + 20 = 160.
            meishoCell.TextLocation = new PointF(shirebiWidth + shireNoWidth + kuWidth, 0);
            // Width chosen in InitializeView from either the supplier or the product entry.
            meishoCell.TextWidth = meishoWidth;
            // Added last; ViewMain_ColumnUserResized treats the last cell as the one to resize.
            koteiColumn.Cells.Add(meishoCell);

            // Yielded first, so the fixed column is HeadColumns[0].
            yield return koteiColumn;

            #endregion

            // フリー列は固定文字なので定型
            yield return this.CreateFixTextColumn("ColDenku", "DenkuCell", "伝区");
            // These column names must match those in CreateBodyColumns and CreateFootColumns,
            // because SetColWidths and PutColWidths look up all three sections by the same name.
            yield return this.CreateFixTextColumn("ColSeisanbi", "SeisanbiCell", "精算日");
            yield return this.CreateFixTextColumn("ColChumonNo", "ChumonNoCell", "注文No");
            // Some captions are configurable names read from SysInfo rather than fixed text.
            yield return this.CreateFixTextColumn("ColShireNo2", "ShireNo2Cell", this.ReportController.SysInfo.ShireNo2Mei);
            yield return this.CreateFixTextColumn("ColBumonCode", "BumonCell", "部門");
            yield return this.CreateFixTextColumn("ColTantousyaCode", "TantosyaCell", "担当");
            yield return this.CreateFixTextColumn("ColTaniKubun", "TaniKubunCell", "単位区分");
            yield return this.CreateFixTextColumn("ColSokoCode", "SokoCell", "倉庫");
            yield return this.CreateFixTextColumn("ColLotNo", "LotNoCell", "ロットNo");
            yield return this.CreateFixTextColumn("ColLotYukoKigen", "LotYukoKigenCell", "ロット期限");
            yield return this.CreateFixTextColumn("ColIrisu", "IrisuCell", this.ReportController.SysInfo.IrisuMei);
            yield return this.CreateFixTextColumn("ColHakosu", "HakosuCell", this.ReportController.SysInfo.HakosuMei);
            yield return this.CreateFixTextColumn("ColSuryo", "SuryoCell", "数量");
            yield return this.CreateFixTextColumn("ColTani", "TaniCell", this.ReportController.SysInfo.TaniMei);
            // The caption is built from the configured unit-class name plus "数量".
            yield return this.CreateFixTextColumn("ColTaniKubun1Suryo", "TaniKubun1SuryoCell", this.ReportController.SysInfo.TaniKubun1Mei + "数量");
            // Joins two configured names: the unit-class name and the unit name.
            yield return this.CreateFixTextColumn("ColTaniKubun1Tani", "TaniKubun1TaniCell", this.ReportController.SysInfo.TaniKubun1Mei + this.ReportController.SysInfo.TaniMei);
            yield return this.CreateFixTextColumn("ColTanka", "TankaCell", "単価");
            // The column name carries both the amount and the tax-included mark; body cells add
            // the mark in ViewMain_DemandCellData.
            yield return this.CreateFixTextColumn("ColShireKingaku_ZeikomiMark", "ShireKingakuCell", "金額");
            yield return this.CreateFixTextColumn("ColZeiRitsu_KeigenZeiRitsuMark", "ZeiRitsuCell", "税率");
            yield return this.CreateFixTextColumn("ColSyohizei", "SyohizeiCell", "消費税");
            yield return this.CreateFixTextColumn("ColSyohinKomoku1", "SyohinKomoku1Cell", this.ReportController.SysInfo.SyohinKomoku1Mei);
            yield return this.CreateFixTextColumn("ColSyohinKomoku2", "SyohinKomoku2Cell", this.ReportController.SysInfo.SyohinKomoku2Mei);
            yield return this.CreateFixTextColumn("ColSyohinKomoku3", "SyohinKomoku3Cell", this.ReportController.SysInfo.SyohinKomoku3Mei);
            yield return this.CreateFixTextColumn("ColShireKomoku1", "ShireKomoku1Cell", this.ReportController.SysInfo.ShireKomoku1Mei);
            yield return this.CreateFixTextColumn("ColShireKomoku2", "ShireKomoku2Cell", this.ReportController.SysInfo.ShireKomoku2Mei);
            yield return this.CreateFixTextColumn("ColShireKomoku3", "ShireKomoku3Cell", this.ReportController.SysInfo.ShireKomoku3Mei);
            yield return this.CreateFixTextColumn("ColBiko", "BikoCell", "備考");
            yield return this.CreateFixTextColumn("ColSyohinMei2", "SyohinMei2Cell", this.ReportController.SysInfo.SyohinMei2Mei);
            yield return this.CreateFixTextColumn("ColKikaku", "KikakuCell", this.ReportController.SysInfo.KikakuMei);
            yield return this.CreateFixTextColumn("ColColor", "ColorCell", this.ReportController.SysInfo.ColorMei);
            // The last free column; the body and foot iterators end with the same name.
            yield return this.CreateFixTextColumn("ColSize", "SizeCell", this.ReportController.SysInfo.SizeMei);
        }

        /// <summary>
        /// 固定文字の列を作成する
        /// </summary>
        private TormetoColumn CreateFixTextColumn(string columnName, string cellName, string fixText)
        {
            // Wraps one fixed-text cell in a new column, which is the structure used for every
            // free head column.
            var column = new TormetoColumn(columnName);
            var cell = this.CreateCellFixText(cellName, fixText);
            column.Cells.Add(cell);
            return column;
        }

        /// <summary>
        /// ボディ部の列を再初期化します。
        /// </summary>
        private void InitializeBodyColumns(float shirebiWidth, float shireNoWidth, float kuWidth, float meishoWidth)
        {
            // Clears the body columns before the rebuild, the same way the head is cleared.
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Clear();

            // カラム追加
            foreach (TormetoColumn column in this.CreateBodyColumns(shirebiWidth, shireNoWidth, kuWidth, meishoWidth))
            {
                // Added in yield order, so BodyColumns[0] is the fixed column that SetColWidths
                // reaches through index 0.
                this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);
            }
            // Resizing is enabled after the body set is complete.
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.BodyColumns);
        }

        /// <summary>
        /// ボディ部の列を作成します。
        /// </summary>
        private IEnumerable<TormetoColumn> CreateBodyColumns(float shirebiWidth, float shireNoWidth, float kuWidth, float meishoWidth)
        {
            #region 固定カンマ列

            // Holds the same four cells as the head plus an overlay cell. DemandCellData fills
            // either the overlay (on key rows) or the four cells (on other rows).
            var koteiColumn = new TormetoColumn("KoteiColumn");

            // The overlay spans the whole fixed width and carries the "■" key caption on
            // ShiresakiKey rows, where the four cells underneath have no borders.
            var key2MeiCell1 = this.CreateCellText("Key2MeiCell_KOTEI", StringAlignment.Near);
            // Starts at the left edge, on top of the four cells below.
            key2MeiCell1.TextLocation = new PointF(0, 0);
            // Full width: with 80, 60, 20 and 150 it is 310. SetColWidths and the resize handler
            // keep it equal to the fixed column width.
            key2MeiCell1.TextWidth = shirebiWidth + shireNoWidth + kuWidth + meishoWidth;
            // Added first, so the name cell is still the last cell of the body fixed column.
            koteiColumn.Cells.Add(key2MeiCell1);

            // Purchase dates are aligned right.
            var shirebiCell = this.CreateCellText("ShirebiCell", StringAlignment.Far);
            // Same x 0 as the head cell, so the date lines up under its caption.
            shirebiCell.TextLocation = new PointF(0, 0);
            // Width from "Shirebi", matching the head.
            shirebiCell.TextWidth = shirebiWidth;
            // Second cell of the body fixed column.
            koteiColumn.Cells.Add(shirebiCell);

            // The slip number is aligned right.
            var shireNoCell = this.CreateCellText("ShireNoCell", StringAlignment.Far);
            // Same offset as the head ShireNo cell.
            shireNoCell.TextLocation = new PointF(shirebiWidth, 0);
            // Width from "ShireNo".
            shireNoCell.TextWidth = shireNoWidth;
            // ViewMain_DemandCellData also edits this template cell's border.
            koteiColumn.Cells.Add(shireNoCell);

            // The Ku value is aligned right.
            var kuCell = this.CreateCellText("KuCell", StringAlignment.Far);
            // Offset is Shirebi width + ShireNo width.
            kuCell.TextLocation = new PointF(shirebiWidth + shireNoWidth, 0);
            // Width from "Ku".
            kuCell.TextWidth = kuWidth;
            // Fourth cell of the body fixed column.
            koteiColumn.Cells.Add(kuCell);

            // Names are aligned left.
            var meishoCell = this.CreateCellText("MeishoCell", StringAlignment.Near);
            // Same offset as the head name cell.
            meishoCell.TextLocation = new PointF(shirebiWidth + shireNoWidth + kuWidth, 0);
            // The same width as head cell index 3.
            meishoCell.TextWidth = meishoWidth;
            // The last cell; the resize handler changes it when the fixed column is resized.
            koteiColumn.Cells.Add(meishoCell);

            // Yielded first, so it is BodyColumns[0].
            yield return koteiColumn;

            #endregion

            #region フリー列

            // Free body columns reuse the head column names so that column widths can be applied
            // and hidden by name across head, body and foot.
            var denkuColumn = new TormetoColumn("ColDenku");
            var denkuCell = CreateCellText("DenkuCell", StringAlignment.Near);
            denkuColumn.Cells.Add(denkuCell);
            yield return denkuColumn;

            var seisanbiColumn = new TormetoColumn("ColSeisanbi");
            // The settlement date is aligned right, like the purchase date.
            var seisanbiCell = CreateCellText("SeisanbiCell", StringAlignment.Far);
            seisanbiColumn.Cells.Add(seisanbiCell);
            yield return seisanbiColumn;

            var chumonNoColumn = new TormetoColumn("ColChumonNo");
            var chumonNoCell = CreateCellText("ChumonNoCell", StringAlignment.Far);
            chumonNoColumn.Cells.Add(chumonNoCell);
            yield return chumonNoColumn;

            var shireNo2Column = new TormetoColumn("ColShireNo2");
            var shireNo2Cell = CreateCellText("ShireNo2Cell", StringAlignment.Near);
            shireNo2Column.Cells.Add(shireNo2Cell);
            yield return shireNo2Column;

            var bumonColumn = new TormetoColumn("ColBumonCode");
            // Uses the single-argument overload, so the default alignment of CreateCellText
            // applies.
            var bumonCell = CreateCellText("BumonCell");
            bumonColumn.Cells.Add(bumonCell);
            yield return bumonColumn;

            var tantosyaColumn = new TormetoColumn("ColTantousyaCode");
            var tantosyaCell = CreateCellText("TantosyaCell");
            tantosyaColumn.Cells.Add(tantosyaCell);
            yield return tantosyaColumn;

            var taniKubunColumn = new TormetoColumn("ColTaniKubun");
            var taniKubunCell = CreateCellText("TaniKubunCell", StringAlignment.Near);
            taniKubunColumn.Cells.Add(taniKubunCell);
            yield return taniKubunColumn;

            var sokoColumn = new TormetoColumn("ColSokoCode");
            var sokoCell = CreateCellText("SokoCell");
            sokoColumn.Cells.Add(sokoCell);
            yield return sokoColumn;

            var lotNoColumn = new TormetoColumn("ColLotNo");
            var lotNoCell = CreateCellText("LotNoCell", StringAlignment.Near);
            lotNoColumn.Cells.Add(lotNoCell);
            yield return lotNoColumn;

            var lotYukoKigenColumn = new TormetoColumn("ColLotYukoKigen");
            // The lot expiry column uses a number cell, although the value it gets is a formatted
            // date string.
            var lotYukoKigenCell = CreateCellNumber("LotYukoKigenCell");
            lotYukoKigenColumn.Cells.Add(lotYukoKigenCell);
            yield return lotYukoKigenColumn;

            var irisuColumn = new TormetoColumn("ColIrisu");
            var irisuCell = CreateCellText("IrisuCell", StringAlignment.Far);
            // The n0 pattern means a thousands separator and no decimals.
            irisuCell.CellStyle.FormatStyle = "{0:n0}";
            irisuColumn.Cells.Add(irisuCell);
            yield return irisuColumn;

            var hakosuColumn = new TormetoColumn("ColHakosu");
            var hakosuCell = CreateCellText("HakosuCell", StringAlignment.Far);
            // Same n0 pattern as the count-per-case column.
            hakosuCell.CellStyle.FormatStyle = "{0:n0}";
            hakosuColumn.Cells.Add(hakosuCell);
            yield return hakosuColumn;

            var suryoColumn = new TormetoColumn("ColSuryo");
            var suryoCell = CreateCellText("SuryoCell", StringAlignment.Far);
            // The style is also set to right and centred vertically, in addition to the alignment
            // passed to the factory.
            suryoCell.CellStyle.Alignment = StringAlignment.Far;
            suryoCell.CellStyle.LineAlignment = StringAlignment.Center;
            suryoColumn.Cells.Add(suryoCell);
            yield return suryoColumn;

            var taniColumn = new TormetoColumn("ColTani");
            var taniCell = CreateCellText("TaniCell", StringAlignment.Near);
            taniColumn.Cells.Add(taniCell);
            yield return taniColumn;

            var taniKubun1SuryoColumn = new TormetoColumn("ColTaniKubun1Suryo");
            var taniKubun1SuryoCell = CreateCellText("TaniKubun1SuryoCell", StringAlignment.Far);
            taniKubun1SuryoCell.CellStyle.Alignment = StringAlignment.Far;
            // Centred vertically, matching the quantity cell.
            taniKubun1SuryoCell.CellStyle.LineAlignment = StringAlignment.Center;
            taniKubun1SuryoColumn.Cells.Add(taniKubun1SuryoCell);
            yield return taniKubun1SuryoColumn;

            var taniKubun1TaniColumn = new TormetoColumn("ColTaniKubun1Tani");
            var taniKubun1TaniCell = CreateCellText("TaniKubun1TaniCell", StringAlignment.Near);
            taniKubun1TaniColumn.Cells.Add(taniKubun1TaniCell);
            yield return taniKubun1TaniColumn;

            var tankaColumn = new TormetoColumn("ColTanka");
            var tankaCell = CreateCellText("TankaCell", StringAlignment.Far);
            tankaColumn.Cells.Add(tankaCell);
            yield return tankaColumn;

            var shireKingakuColumn = new TormetoColumn("ColShireKingaku_ZeikomiMark");
            // The amount uses a number cell with the n0 pattern; DemandCellData supplies the
            // formatted text.
            var shireKingakuCell = CreateCellNumber("ShireKingakuCell");
            shireKingakuCell.CellStyle.FormatStyle = "{0:n0}";
            shireKingakuColumn.Cells.Add(shireKingakuCell);
            yield return shireKingakuColumn;

            var zeiRitsuColumn = new TormetoColumn("ColZeiRitsu_KeigenZeiRitsuMark");
            // The tax-rate text comes from ReportController.GetZeiRitsuDisplayText.
            var zeiRitsuCell = CreateCellNumber("ZeiRitsuCell");
            zeiRitsuColumn.Cells.Add(zeiRitsuCell);
            yield return zeiRitsuColumn;

            var syohizeiColumn = new TormetoColumn("ColSyohizei");
            // Tax text is padded to width 15 inside brackets in DemandCellData, so it is aligned
            // right.
            var syohizeiCell = CreateCellText("SyohizeiCell", StringAlignment.Far);
            syohizeiColumn.Cells.Add(syohizeiCell);
            yield return syohizeiColumn;

            var syohinKomoku1Column = new TormetoColumn("ColSyohinKomoku1");
            // The configurable product and purchase item columns all use number cells.
            var syohinKomoku1Cell = CreateCellNumber("SyohinKomoku1Cell");
            syohinKomoku1Column.Cells.Add(syohinKomoku1Cell);
            yield return syohinKomoku1Column;

            var syohinKomoku2Column = new TormetoColumn("ColSyohinKomoku2");
            var syohinKomoku2Cell = CreateCellNumber("SyohinKomoku2Cell");
            syohinKomoku2Column.Cells.Add(syohinKomoku2Cell);
            yield return syohinKomoku2Column;

            var syohinKomoku3Column = new TormetoColumn("ColSyohinKomoku3");
            var syohinKomoku3Cell = CreateCellNumber("SyohinKomoku3Cell");
            syohinKomoku3Column.Cells.Add(syohinKomoku3Cell);
            yield return syohinKomoku3Column;

            var shireKomoku1Column = new TormetoColumn("ColShireKomoku1");
            var shireKomoku1Cell = CreateCellNumber("ShireKomoku1Cell");
            shireKomoku1Column.Cells.Add(shireKomoku1Cell);
            yield return shireKomoku1Column;

            var shireKomoku2Column = new TormetoColumn("ColShireKomoku2");
            var shireKomoku2Cell = CreateCellNumber("ShireKomoku2Cell");
            shireKomoku2Column.Cells.Add(shireKomoku2Cell);
            yield return shireKomoku2Column;

            var shireKomoku3Column = new TormetoColumn("ColShireKomoku3");
            var shireKomoku3Cell = CreateCellNumber("ShireKomoku3Cell");
            shireKomoku3Column.Cells.Add(shireKomoku3Cell);
            yield return shireKomoku3Column;

            var bikoColumn = new TormetoColumn("ColBiko");
            var bikoCell = CreateCellText("BikoCell", StringAlignment.Near);
            bikoColumn.Cells.Add(bikoCell);
            yield return bikoColumn;

            var syohinMei2Column = new TormetoColumn("ColSyohinMei2");
            // Uses the default alignment of CreateCellText.
            var syohinMei2Cell = CreateCellText("SyohinMei2Cell");
            syohinMei2Column.Cells.Add(syohinMei2Cell);
            yield return syohinMei2Column;

            var kikakuColumn = new TormetoColumn("ColKikaku");
            var kikakuCell = CreateCellText("KikakuCell", StringAlignment.Near);
            kikakuColumn.Cells.Add(kikakuCell);
            yield return kikakuColumn;

            var colorColumn = new TormetoColumn("ColColor");
            // Left aligned, like the other free text columns.
            var colorCell = CreateCellText("ColorCell",StringAlignment.Near);
            colorColumn.Cells.Add(colorCell);
            yield return colorColumn;

            var sizeColumn = new TormetoColumn("ColSize");
            var sizeCell = CreateCellText("SizeCell", StringAlignment.Near);
            sizeColumn.Cells.Add(sizeCell);
            // The last body column, matching the head order.
            yield return sizeColumn;

            #endregion
        }

        /// <summary>
        /// フッタ部の列を再初期化します。
        /// </summary>
        private void InitializeFootColumns(int rowCount)
        {
            // The foot columns are rebuilt from scratch on every call, because the number of
            // stacked summary rows may change.
            this.PelrinixInquiryTable.ViewMain.FootColumns.Clear();

            // カラム追加
            foreach (TormetoColumn column in this.CreateFootColumns(rowCount))
            {
                // Added in the same order as the head and body.
                this.PelrinixInquiryTable.ViewMain.FootColumns.Add(column);
            }
            // Foot columns become resizable with the rest of the grid.
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.FootColumns);
        }

        /// <summary>
        /// フッタ部の列を作成します。
        /// </summary>
        private IEnumerable<TormetoColumn> CreateFootColumns(int rowCount)
        {
            #region 固定カンマ列

            // The fixed foot column holds one title cell per summary row.
            yield return this.CreateFootKoteiColumn(rowCount);

            #endregion

            #region フリー列

            // Each foot column stacks rowCount cells named with a 1-based suffix, for example
            // DenkuRowCell1 and DenkuRowCell2. UpdateFootCellValue writes into these names.
            yield return this.CreateFootNearTextColumn("ColDenku", "DenkuRowCell", rowCount);
            yield return this.CreateFootNearTextColumn("ColSeisanbi", "SeisanbiRowCell", rowCount);
            // The order number uses a number cell in the footer.
            yield return this.CreateFootNumberColumn("ColChumonNo", "ChumonNoRowCell", rowCount);
            yield return this.CreateFootNearTextColumn("ColShireNo2", "ShireNo2RowCell", rowCount);
            yield return this.CreateFootNearTextColumn("ColBumonCode", "BumonRowCell", rowCount);
            yield return this.CreateFootNearTextColumn("ColTantousyaCode", "TantosyaRowCell", rowCount);
            yield return this.CreateFootNearTextColumn("ColTaniKubun", "TaniKubunRowCell", rowCount);
            yield return this.CreateFootNearTextColumn("ColSokoCode", "SokoRowCell", rowCount);
            yield return this.CreateFootNearTextColumn("ColLotNo", "LotNoRowCell", rowCount);
            yield return this.CreateFootNearTextColumn("ColLotYukoKigen", "LotYukoKigenRowCell", rowCount);
            yield return this.CreateFootNumberColumn("ColIrisu", "IrisuRowCell", rowCount);
            yield return this.CreateFootNumberColumn("ColHakosu", "HakosuRowCell", rowCount);
            // Quantity cells are the ones UpdateFootCellValue fills when product printing is on.
            yield return this.CreateFootNumberColumn("ColSuryo", "SuryoRowCell", rowCount);
            yield return this.CreateFootNearTextColumn("ColTani", "TaniRowCell", rowCount);
            yield return this.CreateFootNumberColumn("ColTaniKubun1Suryo", "TaniKubun1SuryoRowCell", rowCount);
            yield return this.CreateFootNearTextColumn("ColTaniKubun1Tani", "TaniKubun1TaniRowCell", rowCount);
            yield return this.CreateFootNumberColumn("ColTanka", "TankaRowCell", rowCount);
            // Receives the formatted amount, with the tax-included mark when enabled.
            yield return this.CreateFootNumberColumn("ColShireKingaku_ZeikomiMark", "ShireKingakuRowCell", rowCount);
            yield return this.CreateFootNumberColumn("ColZeiRitsu_KeigenZeiRitsuMark", "ZeiRitsuRowCell", rowCount);
            // Every summary row writes a consumption-tax value here, including tax-only rows.
            yield return this.CreateFootNumberColumn("ColSyohizei", "SyohizeiRowCell", rowCount);
            yield return this.CreateFootNumberColumn("ColSyohinKomoku1", "SyohinKomoku1RowCell", rowCount);
            yield return this.CreateFootNumberColumn("ColSyohinKomoku2", "SyohinKomoku2RowCell", rowCount);
            yield return this.CreateFootNumberColumn("ColSyohinKomoku3", "SyohinKomoku3RowCell", rowCount);
            yield return this.CreateFootNumberColumn("ColShireKomoku1", "ShireKomoku1RowCell", rowCount);
            yield return this.CreateFootNumberColumn("ColShireKomoku2", "ShireKomoku2RowCell", rowCount);
            yield return this.CreateFootNumberColumn("ColShireKomoku3", "ShireKomoku3RowCell", rowCount);
            yield return this.CreateFootNearTextColumn("ColBiko", "BikoRowCell", rowCount);
            // This column is built separately because its cells have their own border rules.
            yield return this.CreateFootSyohinMei2Column(rowCount);
            yield return this.CreateFootNearTextColumn("ColKikaku", "KikakuRowCell", rowCount);
            yield return this.CreateFootNearTextColumn("ColColor", "ColorRowCell", rowCount);
            yield return this.CreateFootNearTextColumn("ColSize", "SizeRowCell", rowCount);
            #endregion
        }

        /// <summary>
        /// 固定カンマ列（フッタ単独）を作成します。
        /// </summary>
        private TormetoColumn CreateFootKoteiColumn(int rowCount)
        {
            // The fixed foot column uses the report title colours, so summary titles stand apart
            // from the data.
            var koteiColumn = new TormetoColumn("KoteiColumn") { Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.ReportTitleBackColor) };

            // 集計行
            for (int index = 0; index < rowCount; index++)
            {
                // セル名を「1」開始にするため+1
                var kotei1 = new TormetoCell("KoteiRowCell" + (index + 1).ToString(), CellType.String);
                // Starts empty; the title is written later by InitializeFooter or
                // UpdateFootCellValue.
                kotei1.CellStyle.FixText = string.Empty;
                kotei1.CellStyle.Alignment = StringAlignment.Center;
                kotei1.CellStyle.LineAlignment = StringAlignment.Center;
                // All four borders are drawn, giving each title cell its own box.
                kotei1.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
                // The border colour is the system window colour, drawn with a 3D style.
                kotei1.CellStyle.BorderColor = SystemColors.Window;
                // The 3D border style.
                kotei1.CellStyle.Border = BorderStyle.Fixed3D;
                // Each summary row is one text line high.
                kotei1.TextHeight = 1;
                // The row index sets the y position, stacking the cells: index 0 at row 0, index 1
                // at row 1.
                kotei1.TextLocation = new PointF(0, index);
                // Cells are added in order, so the name suffix n sits at row n-1.
                koteiColumn.Cells.Add(kotei1);
            }

            // The column now holds rowCount title cells; for rowCount 0 it holds none.
            return koteiColumn;
        }

        /// <summary>
        /// 左寄せ文字列（フッタ単独）の列を作成します。
        /// </summary>
        private TormetoColumn CreateFootNearTextColumn(string columnName, string cellName, int rowCount)
        {
            // A generic foot column of left-text cells, one per summary row.
            var column = new TormetoColumn(columnName);

            // 集計行
            for (int index = 0; index < rowCount; index++)
            {
                // セル名を「1」開始にするため+1
                var cell = this.CreateCellText(cellName + (index + 1).ToString());
                // One line per summary row.
                cell.TextHeight = 1;
                // Stacked by row index, like the fixed foot cells.
                cell.TextLocation = new PointF(0, index);
                // Named cellName + (index + 1), which is the name UpdateFootCellValue uses.
                column.Cells.Add(cell);
            }

            // Returned with rowCount cells.
            return column;
        }


        /// <summary>
        /// 数値セル（フッタ単独）の列を作成します。
        /// </summary>
        private TormetoColumn CreateFootNumberColumn(string columnName, string cellName, int rowCount)
        {
            // The same stacking as the text version, but with number cells.
            var column = new TormetoColumn(columnName);

            // 集計行
            for (int index = 0; index < rowCount; index++)
            {
                // セル名を「1」開始にするため+1
                var cell = this.CreateCellNumber(cellName + (index + 1).ToString());
                // One line per summary row.
                cell.TextHeight = 1;
                // The y position equals the row index.
                cell.TextLocation = new PointF(0, index);
                // Added in row order.
                column.Cells.Add(cell);
            }

            // Returned with rowCount number cells.
            return column;
        }

        /// <summary>
        /// フッタ部商品名称2列を作成します。
        /// </summary>
        /// <param name="rowCount"></param>
        /// <returns></returns>
        private TormetoColumn CreateFootSyohinMei2Column(int rowCount)
        {
            // The product-name-2 foot column uses date-typed cells and adds a left border only
            // from the second row on.
            var column = new TormetoColumn("ColSyohinMei2");

            for (int index = 0; index < rowCount; index++)
            {
                // Named SyohinMei2RowCell1 and up, but UpdateFootCellValue writes no value to this
                // column.
                var cell = new TormetoCell("SyohinMei2RowCell" + (index + 1).ToString(), CellType.Date);
                // Left aligned and centred vertically.
                cell.CellStyle.Alignment = StringAlignment.Near;
                cell.CellStyle.LineAlignment = StringAlignment.Center;
                // One line per row.
                cell.TextHeight = 1;
                // Only cells after the first get a grey left border and an explicit y position;
                // the first cell keeps the defaults.
                if (index > 0)
                {
                    // Left border only.
                    cell.CellStyle.BorderSide = CellBorderSide.Left;
                    // Grey border colour.
                    cell.CellStyle.BorderColor = SystemColors.GrayText;
                    // Single-line border.
                    cell.CellStyle.Border = BorderStyle.FixedSingle;
                    // The y position equals the row index, for example 1 for the second row.
                    cell.TextLocation = new PointF(0, index);
                }
                // Added in row order.
                column.Cells.Add(cell);
            }
            // Returned with rowCount cells.
            return column;
        }

        /// <summary>
        /// フッタ部を初期化します。
        /// </summary>
        private void InitializeFooter()
        {
            // The footer height goes to 0 when totals are off and the tax-rate breakdown is not
            // fully on. For example, IsGokei false, IsZeiRitsu true and IsZeiRitsuBetsuUchiwake
            // false hides the footer.
            if (this.ReportController.CurrentCondition.IsGokei == false && (this.ReportController.CurrentCondition.IsZeiRitsuBetsuUchiwake == false || !this.ReportController.CurrentCondition.IsZeiRitsu))
            {
                // A height of 0 hides the foot area.
                this.PelrinixInquiryTable.ViewMain.FootTextHeight = 0;
                // Leaves the titles untouched when the footer is hidden.
                return;
            }

            // A period-total report has no Key1 grouping, so only one summary row is used.
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.KikanTotal)
            {
                // One row, for the period total.
                this.PelrinixInquiryTable.ViewMain.FootTextHeight = 1;
                // Addresses the title cell through the 1-based name KoteiRowCell1.
                this.PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].Cells["KoteiRowCell" + 1.ToString()].CellStyle.FixText = "期 間  合 計";
            }
            else
            {
                // Two rows: the Key1 total, then the period total.
                this.PelrinixInquiryTable.ViewMain.FootTextHeight = 2;
                // The Key1 total title is the item name from EditBunruiId followed by "計".
                var keikaku1 = KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, true) + "計";
                // Row 1 shows the Key1 total title.
                this.PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].Cells["KoteiRowCell" + 1.ToString()].CellStyle.FixText = keikaku1;
                // Row 2 shows the period total title.
                this.PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].Cells["KoteiRowCell" + 2.ToString()].CellStyle.FixText = "期 間  合 計";
            }
        }

        /// <summary>
        /// Resizes and refills the footer to match the summary rows of the currently displayed
        /// group, plus the period totals taken from ViewResult.
        /// </summary>
        private void UpdateFooter()
        {
            // Needs ViewResult, because the period totals are read from it rather than from
            // m_DisplayEntity.
            if (this.ViewDocument == null || this.ViewDocument.ViewResult == null)
            {
                // Without a document or result, the current footer is left as it is.
                return;
            }

            // Materialized once, so the count and the indexes below use the same list.
            var displayEntities = this.FindFooterDisplayEntities(this.m_DisplayEntity).ToList();
            //フッタの書式でセルを再作成
            this.PutColWidths();
            // One stacked cell per summary row; when there are no summary rows, the foot columns
            // are empty.
            this.InitializeFootColumns(displayEntities.Count);
            // Refreshes the view so the new foot columns exist before widths are applied.
            this.PelrinixInquiryTable.ViewMain.UpdateView();
            // Reapplies the saved widths and the hidden-column zero widths to head, body and the
            // new foot.
            this.SetColWidths();

            // 集計行数設定
            this.PelrinixInquiryTable.ViewMain.FootTextHeight = displayEntities.Count;

            // 集計セルを更新
            int shiresakiKeyTitleRowCount = displayEntities.Count(target => target.DataKubun == BES4A00.DataKubunType.ShiresakiKeySaiSum || target.DataKubun == BES4A00.DataKubunType.ShiresakiKeyZeiritsuBetsuSum);
            // The same count for period-level rows, controlling whether the period title goes on
            // the plain total.
            int kikanTitleCount = displayEntities.Count(target => target.DataKubun == BES4A00.DataKubunType.KikanSaiSum || target.DataKubun == BES4A00.DataKubunType.KikanZeiritsuBetsuSum);
            // Rows are written in list order, supplier totals first and then period totals.
            for (int rowIndex = 0; rowIndex < displayEntities.Count; rowIndex++)
            {
                // rowIndex + 1 converts to the 1-based cell suffix, so row 0 writes to the cells
                // ending in 1.
                this.UpdateFootCellValue(displayEntities[rowIndex], rowIndex + 1, shiresakiKeyTitleRowCount == 1, kikanTitleCount == 1);
            }
        }

        /// <summary>
        /// フッタに表示するデータを取得します。
        /// </summary>
        private IEnumerable<BES4A00> FindFooterDisplayEntities(IEnumerable<BES4A00> displayEntities)
        {
            // Key-level summary rows come from the given list. Plain totals need IsGokei, tax-only
            // rows also need IsSyohizei, and breakdown rows need both IsZeiRitsu and
            // IsZeiRitsuBetsuUchiwake. For example, IsGokei on with IsSyohizei and the breakdown
            // off keeps only ShiresakiKeySaiSum rows.
            var shiresakiKeyTitles = displayEntities.Where(target => (this.ReportController.CurrentCondition.IsGokei && target.DataKubun == BES4A00.DataKubunType.ShiresakiKeySaiSum) ||
                                                                                      (this.ReportController.CurrentCondition.IsGokei && this.ReportController.CurrentCondition.IsSyohizei && target.DataKubun == BES4A00.DataKubunType.ShiresakiSyohizeiSaiSum) ||
                                                                                      (this.ReportController.CurrentCondition.IsZeiRitsu && this.ReportController.CurrentCondition.IsZeiRitsuBetsuUchiwake && target.DataKubun == BES4A00.DataKubunType.ShiresakiKeyZeiritsuBetsuSum) ||
                                                                                      (this.ReportController.CurrentCondition.IsZeiRitsu && this.ReportController.CurrentCondition.IsZeiRitsuBetsuUchiwake && this.ReportController.CurrentCondition.IsSyohizei && target.DataKubun == BES4A00.DataKubunType.ShiresakiSyohizeiZeiritsuBetsuSum)) ?? new List<BES4A00>();

            // Period rows are read from ViewResult rather than from the argument, because
            // FindDisplayEntities removes the period rows from the display list.
            var kikanTitles = this.ViewDocument.ViewResult.Where(target => (this.ReportController.CurrentCondition.IsGokei && target.DataKubun == BES4A00.DataKubunType.KikanSaiSum) ||
                                                                                           (this.ReportController.CurrentCondition.IsGokei && this.ReportController.CurrentCondition.IsSyohizei && target.DataKubun == BES4A00.DataKubunType.KikanSyohizeiSaiSum) ||
                                                                                           (this.ReportController.CurrentCondition.IsZeiRitsu && this.ReportController.CurrentCondition.IsZeiRitsuBetsuUchiwake && target.DataKubun == BES4A00.DataKubunType.KikanZeiritsuBetsuSum) ||
                                                                                           (this.ReportController.CurrentCondition.IsZeiRitsu && this.ReportController.CurrentCondition.IsZeiRitsuBetsuUchiwake && this.ReportController.CurrentCondition.IsSyohizei && target.DataKubun == BES4A00.DataKubunType.KikanSyohizeiZeiritsuBetsuSum)) ?? new List<BES4A00>();

            // Supplier-level rows come before period rows, and each part keeps its source order.
            // Where is lazy, so the current condition is read when the result is enumerated.
            return shiresakiKeyTitles.Concat(kikanTitles);
        }

        /// <summary>
        /// フッタの集計セルの値を更新します。
        /// </summary>
        private void UpdateFootCellValue(BES4A00 target, int rowNumber, bool isShowKey1Title, bool isShowKikanTitle)
        {
            // A null entry writes nothing and leaves the row's cells as they were.
            if (target == null)
            {
                return;
            }

            // Cached locally for the many reads below.
            var condition = this.ReportController.CurrentCondition;
            // SysInfo supplies decimal places and the total on/off switches.
            var sysInfo = this.ReportController.SysInfo;
            // The breakdown counts as active only when both the tax-rate column and the breakdown
            // flag are on.
            bool isZeiRitsuUchiwake = condition.IsZeiRitsu && condition.IsZeiRitsuBetsuUchiwake;

            // 集計行の見出しを表示するか
            bool isKey1Title = (target.DataKubun == BES4A00.DataKubunType.ShiresakiKeySaiSum && (isShowKey1Title || !isZeiRitsuUchiwake))
                            || (target.DataKubun == BES4A00.DataKubunType.ShiresakiKeyZeiritsuBetsuSum && target.IsTopTotal);
            // The same rule for period rows, using the period counts.
            bool isKikanTitle = (target.DataKubun == BES4A00.DataKubunType.KikanSaiSum && (isShowKikanTitle || !isZeiRitsuUchiwake))
                             || (target.DataKubun == BES4A00.DataKubunType.KikanZeiritsuBetsuSum && target.IsTopTotal);

            // The key title takes precedence over the period title. Otherwise an empty string is
            // written, clearing any leftover title in a reused cell.
            string title = isKey1Title ? KomokuEdit.EditBunruiId(condition.Key1, sysInfo, true) + "計" : isKikanTitle ? "期 間  合 計" : string.Empty;

            // The amount is formatted with grouping and a minus sign, without a fixed number of
            // decimal places.
            string kingaku = ClTool.GetDisplayString(target.Kingaku, Digit.Empty, NumericEditType.MinusZeroComma, false, false);
            // The tax-included mark is added only when the condition asks for it.
            if (condition.IsZeikomiKingakuMark)
            {
                // false is passed as the mark flag for totals; the body passes true only for
                // tax-included detail rows.
                kingaku = KomokuEdit.EditZeikomiMark(kingaku, false);
            }
            // The final false selects display text; GetRowCopyData passes true for copied text.
            string syohizei = this.ReportController.GetShohizeiDisplayText(target, target.DataKubun, false);
            // The tax-rate text uses the same helper as the body cells.
            string zeiRitsu = this.ReportController.GetZeiRitsuDisplayText(target);
            // Each configurable item is formatted with its own configured decimal places.
            string syohinKomoku1 = ClTool.GetDisplayString(target.SyohinKomoku1, sysInfo.SyohinKomoku1SyosuKeta, NumericEditType.KomokuPadding, false, false);
            string syohinKomoku2 = ClTool.GetDisplayString(target.SyohinKomoku2, sysInfo.SyohinKomoku2SyosuKeta, NumericEditType.KomokuPadding, false, false);
            string syohinKomoku3 = ClTool.GetDisplayString(target.SyohinKomoku3, sysInfo.SyohinKomoku3SyosuKeta, NumericEditType.KomokuPadding, false, false);
            string shireKomoku1 = ClTool.GetDisplayString(target.ShireKomoku1, sysInfo.ShireKomoku1SyosuKeta, NumericEditType.KomokuPadding, false, false);
            string shireKomoku2 = ClTool.GetDisplayString(target.ShireKomoku2, sysInfo.ShireKomoku2SyosuKeta, NumericEditType.KomokuPadding, false, false);
            string shireKomoku3 = ClTool.GetDisplayString(target.ShireKomoku3, sysInfo.ShireKomoku3SyosuKeta, NumericEditType.KomokuPadding, false, false);

            // Cached for the writes below.
            var view = this.PelrinixInquiryTable.ViewMain;
            // The title is written on every call, including an empty one.
            view.FootColumns["KoteiColumn"].Cells["KoteiRowCell" + rowNumber.ToString()].CellStyle.FixText = title;
            // Every summary kind shows the tax value, so it is written before the tax-only filter.
            view.SetFootCellValue("SyohizeiRowCell" + rowNumber.ToString(), syohizei);

            // 消費税の集計行は消費税のみ表示
            if (target.DataKubun != BES4A00.DataKubunType.ShiresakiSyohizeiSaiSum
                && target.DataKubun != BES4A00.DataKubunType.ShiresakiSyohizeiZeiritsuBetsuSum
                && target.DataKubun != BES4A00.DataKubunType.KikanSyohizeiSaiSum
                && target.DataKubun != BES4A00.DataKubunType.KikanSyohizeiZeiritsuBetsuSum)
            {
                // Quantities appear in the footer only when product printing is on. The format is
                // built from the row's digit setting; for example, SuryoKeta 2 and Suryo 1234.5
                // give "1,234.50".
                if (condition.InjiTypeSyohin)
                {
                    // The digit count is spliced into the format, so the number of decimals
                    // follows the row.
                    view.SetFootCellValue("SuryoRowCell" + rowNumber.ToString(), string.Format("{0:n" + ((int)target.SuryoKeta).ToString() + "}", target.Suryo));
                    // Same pattern with the unit-class digit setting.
                    view.SetFootCellValue("TaniKubun1SuryoRowCell" + rowNumber.ToString(), string.Format("{0:n" + ((int)target.TaniKubun1SuryoKeta).ToString() + "}", target.TaniKubun1Suryo));
                }
                // Amount and tax rate are skipped on tax-only rows.
                view.SetFootCellValue("ShireKingakuRowCell" + rowNumber.ToString(), kingaku);
                // The tax-rate text for the row.
                view.SetFootCellValue("ZeiRitsuRowCell" + rowNumber.ToString(), zeiRitsu);
                // A configurable item is totalled in the footer only when its Gokei switch in
                // SysInfo is On.
                if (sysInfo.SyohinKomoku1Gokei == OnOffType.On)
                {
                    // Written only when this item's total switch is on.
                    view.SetFootCellValue("SyohinKomoku1RowCell" + rowNumber.ToString(), syohinKomoku1);
                }
                if (sysInfo.SyohinKomoku2Gokei == OnOffType.On)
                {
                    // Written only when this item's total switch is on.
                    view.SetFootCellValue("SyohinKomoku2RowCell" + rowNumber.ToString(), syohinKomoku2);
                }
                if (sysInfo.SyohinKomoku3Gokei == OnOffType.On)
                {
                    // Written only when this item's total switch is on.
                    view.SetFootCellValue("SyohinKomoku3RowCell" + rowNumber.ToString(), syohinKomoku3);
                }
                if (sysInfo.ShireKomoku1Gokei == OnOffType.On)
                {
                    // Written only when this item's total switch is on.
                    view.SetFootCellValue("ShireKomoku1RowCell" + rowNumber.ToString(), shireKomoku1);
                }
                if (sysInfo.ShireKomoku2Gokei == OnOffType.On)
                {
                    // Written only when this item's total switch is on.
                    view.SetFootCellValue("ShireKomoku2RowCell" + rowNumber.ToString(), shireKomoku2);
                }
                if (sysInfo.ShireKomoku3Gokei == OnOffType.On)
                {
                    // Written only when this item's total switch is on.
                    view.SetFootCellValue("ShireKomoku3RowCell" + rowNumber.ToString(), shireKomoku3);
                }
            }
        }

        /// <summary>
        /// セル、カラムの初期化
        /// </summary>
        protected override void InitializeControls()
        {
            // The base setup runs before the focus setting below.
            base.InitializeControls();

            // Sets which end of the date range gets focus first, from the controller's input
            // settings.
            this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
        }

        // base.ShowCondition()が呼ばれる時にも呼ばれる
        protected override void InitializeFormItemValues()
        {
            // 一覧レイアウト絡み
            this.PelrinixInquiryTable.TreeViewTitle = this.ReportController.SysInfo.GetName(this.ReportController.CurrentCondition.Key1, false);

            // 抽出条件絡み
            this.RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            // The end date comes from the stored condition, like the start date above it.
            this.RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;
            // The date display style follows the era setting in SysInfo.
            this.RangeDate.CalendarStyle = this.ReportController.SysInfo.Nengo;

            // The grid is kept out of tab order until ViewCompleted loads data and sets TabStop
            // back to true.
            this.PelrinixInquiryTable.ViewMain.TabStop = false;

            // 科目選択ラジオボタン
            this.MultiRadioButton.TabStop = false;
            // Both kamoku radio buttons start disabled; SetViewData enables them according to
            // which kinds of rows exist.
            this.MultiRadioButton.RadioButtons[0].Enabled = false;
            // Disables the second button as well.
            this.MultiRadioButton.RadioButtons[1].Enabled = false;
        }

        /// <summary>
        /// Finishes any partial input in the date range and applies the control's Exchange step
        /// before the base class validates the form.
        /// </summary>
        public override bool ValidateFormItemValues()
        {
            // Commits text still being typed in the date range.
            this.RangeDate.CompleteCurrent();
            // Exchange runs after CompleteCurrent, so it works on the committed values.
            this.RangeDate.Exchange();

            // The base decides the result, using the values left by the two steps above.
            return base.ValidateFormItemValues();
        }

        /// <summary>
        /// Copies the date range back into the condition; the reverse of InitializeFormItemValues.
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // The start date goes back to the condition.
            this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
            // The end date goes back to the condition.
            this.ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;
        }

        /// <summary>
        /// Refills ViewResult, shows the record count and, for grouped reports, rebuilds the Key1
        /// tree from the detail rows.
        /// </summary>
        protected override void UpdateRowCount()
        {
            // Must run first: ViewResult is rebuilt here from ReportResult and the kamoku radio
            // state before the tree reads it.
            SetViewData();

            // The count comes from the document's AddedRecordCount; UpdateMeisaisu later shows the
            // count of the displayed group instead.
            this.RecordCount.Text = String.Format("{0}件", this.ViewDocument.AddedRecordCount);
            // Repaints the status bar so the count appears at once.
            this.StatusBar.Update();

            // A period-total report has no Key1 groups, so no tree is built (SetColWidths also
            // hides the tree).
            if (this.ReportController.CurrentCondition.Key1 != KomokuID.KikanTotal)
            {
                // Old nodes are removed before the rebuild.
                this.PelrinixInquiryTable.TreeView.Nodes.Clear();
                string shiresaki1 = string.Empty;
                // One node per distinct Key1Code among ShiresakiMeisai rows, in order of first
                // appearance.
                foreach (var result in this.ViewDocument.ViewResult.Where(target => target.DataKubun == BES4A00.DataKubunType.ShiresakiMeisai).GroupBy(target => target.Key1Code))
                {
                    // Keys already present are not added again.
                    if (!this.PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary(result.Key))
                    {
                        if (this.ReportController.CurrentCondition.Key1 == KomokuID.Nengetsu)
                        {
                            // For a year-month key, the caption is the key formatted as a
                            // year-month date in the configured era style.
                            shiresaki1 = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, (short)FormDateType.YearMonth, result.Key);
                        }
                        else
                        {
                            // Names are taken from the first row of the group.
                            var key1Mei1 = result.First().Key1Mei1;
                            var key1Mei2 = result.First().Key1Mei2;

                            if (this.ReportController.CurrentCondition.Key1 == KomokuID.BumonGroup)
                            {
                                // Department-group keys are formatted with the configured
                                // department digit count.
                                shiresaki1 = KomokuEdit.EditFormBumonGroupCode(this.ReportController.SysInfo.BumonKeta, result.Key, key1Mei1);
                            }
                            else if (this.ReportController.CurrentCondition.Key1 == KomokuID.Lot || this.ReportController.CurrentCondition.Key1 == KomokuID.LotSyukeiKanoFuKano)
                            {
                                // Lot keys use the lot caption format.
                                shiresaki1 = KomokuEdit.EditLotCaption(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, result.Key, key1Mei1);
                            }
                            else
                            {
                                // Other keys use the generic code-plus-name format.
                                shiresaki1 = KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, result.Key, key1Mei1, key1Mei2);
                            }
                        }
                        // The tag holds the Key1 code; the tree handler, OnOutputSettings and
                        // FindDisplayEntities use Tag.ToString() to pick the rows to show.
                        this.PelrinixInquiryTable.TreeView.Nodes.Add(result.Key, shiresaki1).Tag = result.Key;
                    }
                }

                // Nothing is selected when no detail rows produced a node.
                if (this.PelrinixInquiryTable.TreeView.Nodes.Count > 0)
                {
                    // The first node is selected to match ViewCompleted, which shows the first
                    // Key1 group.
                    this.TreeViewSelectedNode = this.PelrinixInquiryTable.TreeView.Nodes[0];// 選択
                }
            }
        }

        /// <summary>
        /// カラム幅を外部情報から取り込む
        /// </summary>
        /// <remarks>
        /// 外部情報という表現だが、実際は照会呼出し元から受け取った明細帳票カラムとKomokuColumnListをマージして使用
        /// </remarks>
        protected override void SetColWidths()
        {
            // The fixed column width is the sum of the four fixed-cell widths that are found. With
            // 80, 60, 20 and 150 it is 310, which is applied to the fixed column in all three
            // sections and to the body overlay cell.
            float KoteiColumnWidth = 0;
            // The same product/lot test as InitializeView, so the same entry sizes the name cell.
            bool isShohinSyukei = new List<KomokuID> { KomokuID.Syohin, KomokuID.Lot, KomokuID.LotSyukeiKanoFuKano }.Contains(this.ReportController.CurrentCondition.Key2);
            // Items either match a free column by ColumnName or are one of the named fixed cells
            // or the tree splitter.
            foreach (var item in this.ReportController.KomokuColumnList)
            {
                //カラム名指定できるものは使う
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
                {
                    // A matched free column gets the same width in head, body and foot. The foot
                    // must also contain this name, so the three column sets must stay aligned.
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    // The same width in the body.
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    // The same width in the foot.
                    this.PelrinixInquiryTable.ViewMain.FootColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    // A matched item is not also treated as a fixed cell.
                    continue;
                }
                //仕入先/商品名称(meisho)
                if (item.Name == "ShiresakiKey")
                {
                    if (isShohinSyukei)//商品集計では名称列に仕入先を表示
                    {
                        // Adds the supplier width to the fixed total only in the product-grouped
                        // layout.
                        KoteiColumnWidth += item.ColumnWidth;
                        // Head name cell width.
                        this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["MeishoCell"].TextWidth = item.ColumnWidth;
                        // Body name cell width.
                        this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["MeishoCell"].TextWidth = item.ColumnWidth;
                    }
                    // Skips the entry in other layouts, leaving the product width in charge.
                    continue;
                }
                if (item.Name == "SyohinKey")
                {
                    if (!isShohinSyukei)//商品集計以外では名称列に商品を表示
                    {
                        // Adds the product width to the fixed total when the layout is not
                        // product-grouped.
                        KoteiColumnWidth += item.ColumnWidth;
                        // Head name cell width.
                        this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["MeishoCell"].TextWidth = item.ColumnWidth;
                        // Body name cell width.
                        this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["MeishoCell"].TextWidth = item.ColumnWidth;
                    }
                    // Done with this entry.
                    continue;
                }
                //固定カラム
                if (item.Name == "Shirebi")
                {
                    // The date cell counts toward the fixed width.
                    KoteiColumnWidth += item.ColumnWidth;
                    // Head date cell.
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["ShirebiCell"].TextWidth = item.ColumnWidth;
                    // Body date cell.
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["ShirebiCell"].TextWidth = item.ColumnWidth;
                }
                else if (item.Name == "ShireNo")
                {
                    // The slip number counts toward the fixed width.
                    KoteiColumnWidth += item.ColumnWidth;
                    // Head slip-number cell.
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["ShireNoCell"].TextWidth = item.ColumnWidth;
                    // Body slip-number cell.
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["ShireNoCell"].TextWidth = item.ColumnWidth;
                }
                else if (item.Name == "Ku")
                {
                    // The Ku cell counts toward the fixed width.
                    KoteiColumnWidth += item.ColumnWidth;
                    // Head Ku cell.
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["KuCell"].TextWidth = item.ColumnWidth;
                    // Body Ku cell.
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["KuCell"].TextWidth = item.ColumnWidth;
                }
                else if (item.Name == "TreeView")
                {
                    // The tree entry stores the splitter distance; the float is truncated to an
                    // int, so 180.7 becomes 180.
                    this.PelrinixInquiryTable.SplitterDistance = (int)item.ColumnWidth;
                }
            }

            // Head fixed column width.
            this.PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"].TextWidth = KoteiColumnWidth;
            // Body fixed column width.
            this.PelrinixInquiryTable.ViewMain.BodyColumns["KoteiColumn"].TextWidth = KoteiColumnWidth;
            // Foot fixed column width.
            this.PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].TextWidth = KoteiColumnWidth;
            // フリーボディの固定だけ残す
            this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["Key2MeiCell_KOTEI"].TextWidth = KoteiColumnWidth;

            // A period-total report has no groups, so the tree pane is hidden.
            if(this.ReportController.CurrentCondition.Key1 == KomokuID.KikanTotal)
            {
                // Hidden for period totals.
                this.PelrinixInquiryTable.TreeViewVisible = false;
            }
            else
            {
                // Shown for grouped reports.
                this.PelrinixInquiryTable.TreeViewVisible = true;
            }

            // The blocks below hide columns by setting width 0 in all three sections according to
            // the condition flags. PutColWidths skips zero widths, so a column that is shown again
            // gets its last saved width back.
            if (!this.ReportController.CurrentCondition.IsDenku)
            {
                // Head width 0.
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColDenku"].TextWidth = 0;
                // Body width 0.
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColDenku"].TextWidth = 0;
                // Foot width 0.
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColDenku"].TextWidth = 0;
            }
            // The settlement date is hidden when product printing is on, even if IsSeisanbi is
            // set.
            if (this.ReportController.CurrentCondition.InjiTypeSyohin || !this.ReportController.CurrentCondition.IsSeisanbi)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSeisanbi"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSeisanbi"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSeisanbi"].TextWidth = 0;
            }
            // Hidden unless order numbers are selected.
            if (!this.ReportController.CurrentCondition.IsChumonNo)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColChumonNo"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColChumonNo"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColChumonNo"].TextWidth = 0;
            }
            // Hidden unless the second purchase number is selected.
            if (!this.ReportController.CurrentCondition.IsShireNo2)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShireNo2"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShireNo2"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColShireNo2"].TextWidth = 0;
            }
            // 部門・担当者
            if (!this.ReportController.CurrentCondition.IsBumonTanto)
            {
                // Department and staff columns share one flag and are hidden together.
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColBumonCode"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColBumonCode"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColBumonCode"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColTantousyaCode"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColTantousyaCode"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColTantousyaCode"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsTaniKubun)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColTaniKubun"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColTaniKubun"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColTaniKubun"].TextWidth = 0;
            }
            // 倉庫
            if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off || !this.ReportController.CurrentCondition.IsSoko)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSokoCode"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSokoCode"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSokoCode"].TextWidth = 0;
            }
            // ロット
            if (this.ReportController.CurrentCondition.SysInfo.LotOption == OnOffType.Off || !this.ReportController.CurrentCondition.IsLotNo)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColLotNo"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColLotNo"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColLotNo"].TextWidth = 0;
            }
            // The lot expiry column follows the same rule as the lot number.
            if (this.ReportController.CurrentCondition.SysInfo.LotOption == OnOffType.Off || !this.ReportController.CurrentCondition.IsLotYukoKigen)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColLotYukoKigen"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColLotYukoKigen"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColLotYukoKigen"].TextWidth = 0;
            }
            // Count-per-case and case count share one flag.
            if (!this.ReportController.CurrentCondition.IsIriHako)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColIrisu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColIrisu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColIrisu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHakosu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHakosu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColHakosu"].TextWidth = 0;
            }
            // Hidden unless the unit is selected.
            if (!this.ReportController.CurrentCondition.IsTani)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColTani"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColTani"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColTani"].TextWidth = 0;
            }
            // Unit-class quantity and unit share one flag.
            if (!this.ReportController.CurrentCondition.IsTaniKubun1SuryoTani)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColTaniKubun1Suryo"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColTaniKubun1Suryo"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColTaniKubun1Suryo"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColTaniKubun1Tani"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColTaniKubun1Tani"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColTaniKubun1Tani"].TextWidth = 0;
            }

            // Hidden unless the tax rate is selected.
            if (!this.ReportController.CurrentCondition.IsZeiRitsu)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColZeiRitsu_KeigenZeiRitsuMark"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColZeiRitsu_KeigenZeiRitsuMark"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColZeiRitsu_KeigenZeiRitsuMark"].TextWidth = 0;
            }
            // Hidden unless consumption tax is selected.
            if (!this.ReportController.CurrentCondition.IsSyohizei)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohizei"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohizei"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyohizei"].TextWidth = 0;
            }
            // Configurable item columns have one flag each.
            if (!this.ReportController.CurrentCondition.IsSyohinKomoku1)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinKomoku1"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinKomoku1"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyohinKomoku1"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsSyohinKomoku2)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinKomoku2"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinKomoku2"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyohinKomoku2"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsSyohinKomoku3)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinKomoku3"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinKomoku3"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyohinKomoku3"].TextWidth = 0;
            }
            // Purchase item columns have one flag each.
            if (!this.ReportController.CurrentCondition.IsShireKomoku1)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShireKomoku1"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShireKomoku1"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColShireKomoku1"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsShireKomoku2)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShireKomoku2"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShireKomoku2"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColShireKomoku2"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsShireKomoku3)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShireKomoku3"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShireKomoku3"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColShireKomoku3"].TextWidth = 0;
            }
            // Hidden unless the remarks column is selected.
            if (!this.ReportController.CurrentCondition.IsBiko)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColBiko"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColBiko"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColBiko"].TextWidth = 0;
            }
            // Hidden unless product name 2 is selected.
            if (!this.ReportController.CurrentCondition.IsSyohinMei2)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinMei2"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinMei2"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyohinMei2"].TextWidth = 0;
            }
            // Hidden unless the specification column is selected.
            if (!this.ReportController.CurrentCondition.IsKikaku)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKikaku"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKikaku"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColKikaku"].TextWidth = 0;
            }
            // Hidden unless colour is selected.
            if (!this.ReportController.CurrentCondition.IsColor)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColColor"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColColor"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColColor"].TextWidth = 0;
            }
            // Hidden unless size is selected.
            if (!this.ReportController.CurrentCondition.IsSize)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSize"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSize"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSize"].TextWidth = 0;
            }
        }

        /// <summary>
        /// カラム幅を保存する
        /// </summary>
        protected override void PutColWidths()
        {
            // Copies the grid's current widths back into KomokuColumnList, the reverse of
            // SetColWidths. UpdateFooter and OnOutputSettings call it before rebuilding so that
            // user resizes are kept.
            bool isShohinSyukei = new List<KomokuID> { KomokuID.Syohin, KomokuID.Lot, KomokuID.LotSyukeiKanoFuKano }.Contains(this.ReportController.CurrentCondition.Key2);
            // Fixed cells are read from the head only, because head and body share their widths.
            foreach (var item in this.ReportController.KomokuColumnList)
            {
                //カラム名指定できるものは使う
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
                {
                    // Hidden columns have width 0 and are not saved, so the stored width survives
                    // while the column is hidden.
                    if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth != 0)//非表示で幅0の列は保存しない
                    {
                        // Saves the visible width.
                        item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth;
                    }
                    // Done with this free-column entry.
                    continue;
                }
                //仕入先/商品名称(meisho)
                if (item.Name == "ShiresakiKey")
                {
                    if (isShohinSyukei)//商品集計では名称列に仕入先を表示
                    {
                        // Saves the name-cell width to the supplier entry in the product-grouped
                        // layout.
                        item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["MeishoCell"].TextWidth;
                    }
                    // Skips the entry otherwise.
                    continue;
                }
                if (item.Name == "SyohinKey")
                {
                    if (!isShohinSyukei)//商品集計以外では名称列に商品を表示
                    {
                        // Saves the name-cell width to the product entry in other layouts.
                        item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["MeishoCell"].TextWidth;
                    }
                    // Done with this entry.
                    continue;
                }
                //固定カラム
                if (item.Name == "Shirebi")
                {
                    // Saves the head date-cell width.
                    item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["ShirebiCell"].TextWidth;
                }
                else if (item.Name == "ShireNo")
                {
                    // Saves the slip-number width.
                    item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["ShireNoCell"].TextWidth;
                }
                else if (item.Name == "Ku")
                {
                    // Saves the Ku width.
                    item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["KuCell"].TextWidth;
                }
                else if (item.Name == "TreeView")
                {
                    // Saves the tree splitter position.
                    item.ColumnWidth = this.PelrinixInquiryTable.SplitterDistance;
                }
            }
        }

        /// <summary>
        /// Handles the end of a view-document run: updates status and either reports no data or
        /// shows the first group, unless the tax-rate breakdown does not fit.
        /// </summary>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // A completion from a document other than the current one is ignored, so stale results
            // never reach the grid.
            if (viewDocument != this.ViewDocument)
            {
                // Ignored.
                return;
            }

            // Typed reference for the Canceled and ReportResult checks below.
            var viewDocument2 = viewDocument as ViewDocument;

            //進捗バー非表示
            this.ProgressBarVisible = false;

            //ステータス[処理中]終了
            this.StatusMessage.Text = (this.ViewDocument.Canceled) ? Tools.Messages.I0017 : Tools.Messages.I0003;

            // A cancelled run stops after the status text is set.
            if (viewDocument2.Canceled)
            {
                // Stops here.
                return;
            }
            // No result rows: the count is cleared, the user is told, and the kamoku selection is
            // reset.
            if (viewDocument2.ReportResult.Count == 0)
            {
                // Clears the record count.
                this.RecordCount.Text = string.Empty;
                // Shows the no-data message with the controller's caption.
                TORMETO.UITools.TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);

                // Both radio buttons are disabled when there is nothing to split.
                this.MultiRadioButton.RadioButtons.ForEach(button => button.Enabled = false);
                // Resets the selection to the first button.
                this.MultiRadioButton.SelectedIndex = 0;

                // Focus goes back to the date range for a new search.
                this.RangeDate.Focus();
            }
            else
            {
                // A null key selects the first Key1 group, or all rows for a period-total report.
                var displayEntities = this.FindDisplayEntities();

                // 税率別内訳が表示できない場合、メッセージを表示し処理終了
                if (!this.CanDisplay(displayEntities))
                {
                    // The data is not loaded when the visible rows cannot hold the footer rows and
                    // one more line.
                    TORMETO.UITools.TormetoMessageBox.ShowExclamation(this, "照会画面の行数が足りないため、税率別内訳を表示できません。\r\n照会画面の行数を増やしてから、実行してください。", this.ReportController.Caption);
                    // Stops here, leaving the grid as it was.
                    return;
                }

                //コントロールにデータ紐付け
                //データのクリアと初期化を同時に行う
                this.PelrinixInquiryTable.ViewMain.TabStop = true;
                // The radio buttons join the tab order once data exists.
                this.MultiRadioButton.TabStop = true;

                // Fills m_DisplayEntity, the grid and the footer.
                this.UpdateViewData(displayEntities);
            }
        }

        /// <summary>
        /// 表示用の値を取得します。
        /// </summary>
        private IEnumerable<BES4A00> FindDisplayEntities(string key1Code = null)
        {
            // 期間の集計行はフッタに表示するため除外
            var displayEntities = this.ViewDocument.ViewResult.FindAll(target => target.DataKubun != BES4A00.DataKubunType.KikanSaiSum
                                                                              && target.DataKubun != BES4A00.DataKubunType.KikanSyohizeiSaiSum
                                                                              && target.DataKubun != BES4A00.DataKubunType.KikanZeiritsuBetsuSum
                                                                              && target.DataKubun != BES4A00.DataKubunType.KikanSyohizeiZeiritsuBetsuSum);

            // 期間合計の場合は絞り込まない
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.KikanTotal)
            {
                // Period totals use all remaining rows with no Key1 filter.
                return displayEntities;
            }

            // 先頭行のコードで絞り込む
            if (string.IsNullOrEmpty(key1Code))
            {
                // Without a key, the first Key1Code in source order is shown. For codes A, A, B,
                // the two A rows are returned.
                var parDuplicate = displayEntities.GroupBy(target => target.Key1Code);
                if (parDuplicate.Any() == false)
                {
                    // An empty result gives an empty list rather than a null.
                    return new List<BES4A00>();
                }

                // The first group's rows, keeping their source order.
                return parDuplicate.First().ToList();
            }

            // Rows matching the given code; an unknown code gives an empty list.
            return displayEntities.FindAll(target => target.Key1Code == key1Code);
        }

        /// <summary>
        /// 表示用の値を更新します。
        /// </summary>
        private void UpdateViewData(IEnumerable<BES4A00> displayEntities)
        {
            // The list is cleared before the grid row count is reset.
            this.m_DisplayEntity.Clear();
            // Removes the grid's existing rows.
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();
            // The row count drops to 0 before the list is refilled, so the grid never holds a
            // count larger than the list.
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;

            // DemandCellData reads this list by grid row index.
            this.m_DisplayEntity.AddRange(displayEntities);
            // Supplier-level summary rows are excluded from the grid row count, because they are
            // shown in the footer.
            this.PelrinixInquiryTable.ViewMain.DataRowCount = this.m_DisplayEntity.Count(target => target.DataKubun != BES4A00.DataKubunType.ShiresakiKeySaiSum
                                                                                          && target.DataKubun != BES4A00.DataKubunType.ShiresakiSyohizeiSaiSum
                                                                                          && target.DataKubun != BES4A00.DataKubunType.ShiresakiKeyZeiritsuBetsuSum
                                                                                          && target.DataKubun != BES4A00.DataKubunType.ShiresakiSyohizeiZeiritsuBetsuSum);

            // Shows the number of detail rows in the list.
            this.UpdateMeisaisu();
            // Scrolls the grid with ScrollChangeType.End after the rows are replaced.
            this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.End);
            // Redraws the body before the footer is rebuilt.
            this.PelrinixInquiryTable.ViewMain.UpdateView();
            // Rebuilds the footer from the new list.
            this.UpdateFooter();
            // SetMinimumSize runs last, once rows and footer are in place.
            this.SetMinimumSize();
        }

        /// <summary>
        /// 明細数を表示します。
        /// </summary>
        private void UpdateMeisaisu()
        {
            // Only ShiresakiMeisai rows count; with 12 such rows the text is "12件".
            this.RecordCount.Text = String.Format("{0}件", this.m_DisplayEntity.Count(entity => entity.DataKubun == BES4A00.DataKubunType.ShiresakiMeisai));
            // Repaints the status bar so the count shows at once.
            this.StatusBar.Update();
        }
        
        /// <summary>
        /// Loads the rows for the node about to be selected, or cancels the selection when the
        /// breakdown footer would not fit.
        /// </summary>
        private void MainForm_TreeViewBeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Does nothing while no node is selected yet.
            if (this.PelrinixInquiryTable.TreeView.SelectedNode == null)
            {
                return;
            }
            // Does nothing until there are report results.
            if (this.ViewDocument?.ReportResult == null)
            {
                return;
            }

            // 表示用の値を取得する。
            var displayEntities = this.FindDisplayEntities(e.Node?.Tag?.ToString());

            // 税率別内訳が表示できない場合、メッセージを表示し処理終了
            if (!this.CanDisplay(displayEntities))
            {
                // The same message as ViewCompleted.
                TORMETO.UITools.TormetoMessageBox.ShowExclamation(this, "照会画面の行数が足りないため、税率別内訳を表示できません。\r\n照会画面の行数を増やしてから、実行してください。", this.ReportController.Caption);
                // Cancelling keeps the previous node selected, and the grid keeps its previous
                // rows.
                e.Cancel = true;
                // Stops here.
                return;
            }

            // Loads the chosen group into the grid and footer.
            this.UpdateViewData(displayEntities);
        }

        /// <summary>
        /// 税率別内訳を表示できるかを確認します。
        /// </summary>
        private bool CanDisplay(IEnumerable<BES4A00> displayEntities)
        {
            // The visible rows plus the current foot height must leave room for every footer row
            // and at least one body row. For example, 10 rows plus 2 against 12 footer rows gives
            // 12 ≥ 13, which is false.
            return (this.PelrinixInquiryTable.ViewMain.ViewRowCount + this.PelrinixInquiryTable.ViewMain.FootTextHeight) >= this.FindFooterDisplayEntities(displayEntities).Count() + 1;
        }

        /// <summary>
        /// Supplies one cell's value and style for one grid row. The cell name decides the field,
        /// and DataKubun, MasterKubun and condition flags decide whether and how the field is
        /// shown.
        /// </summary>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // This instance is replaced by the list entry two lines below.
            BES4A00 report = new BES4A00();
            // A new row-level cell style; for the fixed cells it is handed back through
            // args.RowCell.
            var rowCell = new TormetoRowCell(args.Name);
            // When set, total rows show the Gokei fields instead of the plain amount and tax
            // fields.
            bool canUseDenkei = this.ReportController.CurrentCondition.CanUseDenkei;
            // Product printing switches quantity display on total rows.
            bool isSyohin = this.ReportController.CurrentCondition.InjiTypeSyohin;
            // The grid row index is used directly as the list index.
            report = m_DisplayEntity[args.RowIndex];
            // Summary rows of every kind leave the cell empty; supplier-level sums appear in the
            // footer.
            if (report.DataKubun == BES4A00.DataKubunType.ShiresakiKeySaiSum ||
                report.DataKubun == BES4A00.DataKubunType.ShiresakiSyohizeiSaiSum ||
                report.DataKubun == BES4A00.DataKubunType.ShiresakiKeyZeiritsuBetsuSum ||
                report.DataKubun == BES4A00.DataKubunType.ShiresakiSyohizeiZeiritsuBetsuSum ||
                report.DataKubun == BES4A00.DataKubunType.KikanSaiSum ||
                report.DataKubun == BES4A00.DataKubunType.KikanSyohizeiSaiSum ||
                report.DataKubun == BES4A00.DataKubunType.KikanZeiritsuBetsuSum ||
                report.DataKubun == BES4A00.DataKubunType.KikanSyohizeiZeiritsuBetsuSum)
            {
                // Nothing is set for these rows.
                return;
            }

            #region 固定カンマ列
            // Fixed cells: key rows have no borders, because the overlay caption covers them.
            if (args.Name == "ShirebiCell")
            {
                // Hands the row style back to the grid.
                args.RowCell = rowCell;
                // A key row draws no border.
                if (report.DataKubun == BES4A00.DataKubunType.ShiresakiKey)//仕入先行
                {
                    //コードは描画しない
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                }
                else
                {
                    //既定の罫線
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
                    //明細行で日付があるなら設定
                    if (report.IsFirstMeisai && report.Shirebi != 0)
                    {
                        // The date appears only on the first line of a slip and only when nonzero,
                        // formatted as year-month-day in the configured era.
                        args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, (short)FormDateType.YearMonthDay, (int)report.Shirebi);
                    }
                }
            }
            else if (args.Name == "ShireNoCell")
            {
                // Hands the row style back to the grid.
                args.RowCell = rowCell;
                if (report.DataKubun == BES4A00.DataKubunType.ShiresakiKey)//仕入先行
                {
                    //コードは描画しない
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                    // Also sets the border on the column's template cell, so the template's border
                    // follows the most recently requested row.
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["KoteiColumn"].Cells["ShireNoCell"].CellStyle.BorderSide = CellBorderSide.None;
                }
                else
                {
                    //既定の罫線
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
                    // The template cell gets all four borders on non-key rows.
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["KoteiColumn"].Cells["ShireNoCell"].CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
                    //明細行で伝票Noがあるなら設定
                    if (report.IsFirstMeisai && report.DenpyoNo != 0)
                    {
                        // The slip number appears only on the first line of a slip and only when
                        // nonzero.
                        args.NewValue = report.DenpyoNo;
                    }
                }
            }
            else if (args.Name == "KuCell")
            {
                // Hands the row style back to the grid.
                args.RowCell = rowCell;
                if (report.DataKubun == BES4A00.DataKubunType.ShiresakiKey)//仕入先行
                {
                    //コードは描画しない
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                }
                else
                {
                    //既定の罫線
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
                    //明細行で区があるなら設定
                    if (report.DataKubun == BES4A00.DataKubunType.ShiresakiMeisai)
                    {
                        // Ku appears only on supplier-master detail rows and is passed as a short.
                        if (report.MasterKubun == MasterType.Shiresaki)
                        {
                            // The Ku value as a short.
                            args.NewValue = (short)report.Ku;
                        }
                    }
                }
            }
            else if (args.Name == "MeishoCell")
            {
                // Hands the row style back to the grid.
                args.RowCell = rowCell;
                if (report.DataKubun == BES4A00.DataKubunType.ShiresakiKey)//仕入先行
                {
                    //コードは描画しない
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                }
                else
                {
                    //既定の罫線
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
                }

                // The name shown depends on the row kind and on Key2.
                switch (report.DataKubun)
                {
                    // Detail rows show the product when Key2 is supplier, and the supplier when
                    // Key2 is product or lot.
                    case BES4A00.DataKubunType.ShiresakiMeisai:
                        {
                            // Supplier grouping shows the product.
                            if (this.ReportController.CurrentCondition.Key2 == KomokuID.Shiresaki)
                            {
                                // IsScd adds the product code to the name.
                                if (this.ReportController.CurrentCondition.IsScd)
                                {
                                    // Code plus product name.
                                    args.NewValue = KomokuEdit.EditCode(KomokuID.Syohin, this.ReportController.SysInfo, report.SyohinCode, report.SyohinMei);
                                }
                                else
                                {
                                    // Product name only.
                                    args.NewValue = report.SyohinMei;
                                }
                            }
                            else if (this.ReportController.CurrentCondition.Key2 == KomokuID.Syohin || this.ReportController.CurrentCondition.Key2 == KomokuID.Lot || this.ReportController.CurrentCondition.Key2 == KomokuID.LotSyukeiKanoFuKano)
                            {
                                // Supplier code plus both supplier names.
                                args.NewValue = KomokuEdit.EditCode(KomokuID.Shiresaki, this.ReportController.SysInfo, report.ShiresakiCode, report.ShiresakiMei1, report.ShiresakiMei2);
                            }
                            // Other Key2 values leave the cell empty.
                            break;
                        }
                    // These row kinds show only the product name.
                    case BES4A00.DataKubunType.ShireSyouhinMeisai:
                    case BES4A00.DataKubunType.ShireBunruiMeisai:
                    case BES4A00.DataKubunType.KikanMeisai:
                    case BES4A00.DataKubunType.KikanBunruiMeisai:
                    case BES4A00.DataKubunType.Torihikisai:
                        {
                            // The product name.
                            args.NewValue = report.SyohinMei;
                            // Done.
                            break;
                        }
                    // Only the top total row carries the "【…計】" label.
                    case BES4A00.DataKubunType.ShiresakiKeyTotal:
                        {
                            // Other total rows leave the name empty.
                            if (report.IsTopTotal)
                            {
                                // 税率別内訳の合計行がある場合はそちらに表示する
                                if (this.ReportController.CurrentCondition.IsZeiRitsu && this.ReportController.CurrentCondition.IsZeiRitsuBetsuUchiwake && this.m_DisplayEntity.Exists(target => report.Key2Code == target.Key2Code && target.DataKubun == BES4A00.DataKubunType.ShireBunruiKeyTotal))
                                {
                                    // With the breakdown on and a ShireBunruiKeyTotal row for the
                                    // same Key2Code, the label goes on that row instead.
                                    break;
                                }
                                // The label is centred.
                                args.RowCell.CellStyle.Alignment = StringAlignment.Center;
                                // The label is the item name for Key2 in the 【…計】 brackets.
                                args.NewValue = "【" + KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, true) + "計】";
                            }
                            // Done.
                            break;
                        }
                    // The breakdown total gets the same centred label when it is the top row.
                    case BES4A00.DataKubunType.ShireBunruiKeyTotal:
                        {
                            if (report.IsTopTotal)
                            {
                                // Centred.
                                args.RowCell.CellStyle.Alignment = StringAlignment.Center;
                                // The same label text as above.
                                args.NewValue = "【" + KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, true) + "計】";
                            }
                            // Done.
                            break;
                        }
                }
            }
            else if (args.Name == "Key2MeiCell_KOTEI")
            {
                // Hands the row style back to the grid.
                args.RowCell = rowCell;
                if (report.DataKubun == BES4A00.DataKubunType.ShiresakiKey)//仕入先行
                {
                    // Lot keys use the lot caption, unless Key1 is already product or lot.
                    if (this.ReportController.CurrentCondition.Key2 == KomokuID.Lot ||
                       this.ReportController.CurrentCondition.Key2 == KomokuID.LotSyukeiKanoFuKano)
                    {
                        // The lot caption is used only when Key1 is none of the three product/lot
                        // values.
                        if (this.ReportController.CurrentCondition.Key1 != KomokuID.Syohin && this.ReportController.CurrentCondition.Key1 != KomokuID.Lot && this.ReportController.CurrentCondition.Key1 != KomokuID.LotSyukeiKanoFuKano)
                        {
                            // The "■" prefix marks the key row caption.
                            args.NewValue = "■" + KomokuEdit.EditLotCaption(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, report.Key2Code, report.Key2Mei1);
                            // Returns so the generic caption below is not written over it.
                            return;
                        }
                    }
                    // The generic key caption: code plus names.
                    args.NewValue = "■" + KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, report.Key2Code, report.Key2Mei1, report.Key2Mei2);
                }
            }
            #endregion

            #region フリー列
            else
            {
                // 明細行のみ表示
                if (report.DataKubun == BES4A00.DataKubunType.ShiresakiKey)
                {
                    // Key rows show nothing in the free columns.
                    return;
                }
                else if (args.Name == "DenkuCell" && report.Denku != Denku.Empty)
                {
                    // The purchase class appears only on the first line of a slip.
                    if (report.IsFirstMeisai)
                    {
                        // Formatted through EditDenku for the purchase application.
                        args.NewValue = KomokuEdit.EditDenku(report.Denku, PelrinixKanApplicationType.Shire);
                    }
                }
                else if (args.Name == "SeisanbiCell" && report.Seisanbi != 0)
                {
                    // The settlement date is shown only when it differs from the purchase date, so
                    // an identical date is not repeated.
                    if (report.IsFirstMeisai && report.Seisanbi != 0 && report.Shirebi != report.Seisanbi)
                    {
                        // Year-month-day in the configured era.
                        args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, (short)FormDateType.YearMonthDay, (int)report.Seisanbi);
                    }
                }
                else if (args.Name == "ChumonNoCell")
                {
                    // Only on the first slip line and only when nonzero.
                    if (report.IsFirstMeisai && report.ChumonNo != 0)
                    {
                        // The order number as a number.
                        args.NewValue = report.ChumonNo;
                    }
                }
                else if (args.Name == "ShireNo2Cell")
                {
                    // Only on the first slip line.
                    if (report.IsFirstMeisai)
                    {
                        // The second purchase number.
                        args.NewValue = report.DenpyoNo2;
                    }
                }
                else if (args.Name == "BumonCell" && report.IsFirstMeisai)
                {
                    // Only on the first slip line.
                    if (report.IsFirstMeisai)
                    {
                        // The department code.
                        args.NewValue = report.BumonCode;
                    }
                }
                else if (args.Name == "TantosyaCell" && report.IsFirstMeisai)
                {
                    // Only on the first slip line.
                    if (report.IsFirstMeisai)
                    {
                        // The staff code.
                        args.NewValue = report.TantosyaCode;
                    }
                }
                else if (args.Name == "SokoCell")
                {
                    // The warehouse only for supplier-master rows.
                    if (report.MasterKubun == MasterType.Shiresaki)
                    {
                        // The warehouse code.
                        args.NewValue = report.SokoCode;
                    }
                }
                else if (args.Name == "ZeiRitsuCell")
                {
                    // Spare-item rows show no tax rate.
                    if (report.MasterKubun != MasterType.YobiKomokuShiresaki)
                    {
                        // The same helper as the footer.
                        args.NewValue = this.ReportController.GetZeiRitsuDisplayText(report);
                    }
                }
                else if (args.Name == "SyohizeiCell")
                {
                    // Tax text is padded to 15 characters inside brackets: angle brackets for tax
                    // added on top, parentheses for tax included. For example, 1234 becomes "<" +
                    // ten spaces + "1,234>".
                    switch (report.DataKubun)
                    {
                        // Detail rows decide by their own rate and tax type.
                        case BES4A00.DataKubunType.ShiresakiMeisai:
                            {
                                // Spare-item rows show no tax.
                                if (report.MasterKubun != MasterType.YobiKomokuShiresaki)
                                {
                                    // A zero rate means tax-exempt.
                                    if (report.ZeiRitsu == 0)//非
                                    {
                                        // Tax-exempt text.
                                        args.NewValue = "非課税";
                                    }
                                    else
                                    {
                                        // Tax-exclusive rows show the outer tax amount in angle
                                        // brackets.
                                        if (report.ZeikomiKubun == TaxType.Zeinuki)
                                        {
                                            // Outer tax in angle brackets.
                                            args.NewValue = "<" + string.Format("{0,15}", string.Format("{0:n0}", report.SotoZeigaku)) + ">";
                                        }
                                        else
                                        {
                                            // Inner tax in parentheses.
                                            args.NewValue = "(" + string.Format("{0,15}", string.Format("{0:n0}", report.UchiZeigaku)) + ")";
                                        }
                                    }
                                }
                                // Done.
                                break;
                            }
                        // Total rows follow ZeiCalcOutput, and canUseDenkei picks the Gokei field
                        // over the plain tax field.
                        case BES4A00.DataKubunType.ShireSyouhinMeisai:
                        case BES4A00.DataKubunType.KikanMeisai:
                        case BES4A00.DataKubunType.ShiresakiKeyTotal:
                        case BES4A00.DataKubunType.ShireBunruiKeyTotal:
                            {
                                // These three outputs give the angle-bracket form.
                                if (report.ZeiCalcOutput == ZeiCalcOutputType.InZeikomiInZei || report.ZeiCalcOutput == ZeiCalcOutputType.Both || report.ZeiCalcOutput == ZeiCalcOutputType.Empty) // <, ( )
                                {
                                    // Gokei field.
                                    if (canUseDenkei)
                                    {
                                        // Outer tax total.
                                        args.NewValue = "<" + string.Format("{0,15}", string.Format("{0:n0}", report.SotoZeiGokei)) + ">";
                                    }
                                    else
                                    {
                                        // Outer tax amount.
                                        args.NewValue = "<" + string.Format("{0,15}", string.Format("{0:n0}", report.SotoZeigaku)) + ">";
                                    }
                                }
                                else if (report.ZeiCalcOutput == ZeiCalcOutputType.UchiZeiGoukei) // ( )
                                {
                                    // Inner-tax output gives parentheses.
                                    if (canUseDenkei)
                                    {
                                        // Inner tax total.
                                        args.NewValue = "(" + string.Format("{0,15}", string.Format("{0:n0}", report.UchiZeiGokei)) + ")";
                                    }
                                    else
                                    {
                                        // Inner tax amount.
                                        args.NewValue = "(" + string.Format("{0,15}", string.Format("{0:n0}", report.UchiZeigaku)) + ")";
                                    }
                                }
                                else if (report.ZeiCalcOutput == ZeiCalcOutputType.Hikazei) // 非
                                {
                                    // Tax-exempt output.
                                    args.NewValue = "非課税";
                                }
                                // Done.
                                break;
                            }
                        case BES4A00.DataKubunType.ShireBunruiMeisai:
                        case BES4A00.DataKubunType.KikanBunruiMeisai:
                            {
                                // Breakdown rows show the inner tax only when output is Both and
                                // tax display is on.
                                if (report.ZeiCalcOutput == ZeiCalcOutputType.Both && this.ReportController.CurrentCondition.IsSyohizei)
                                {
                                    if (canUseDenkei)
                                    {
                                        // Inner tax total.
                                        args.NewValue = "(" + string.Format("{0,15}", string.Format("{0:n0}", report.UchiZeiGokei)) + ")";
                                    }
                                    else
                                    {
                                        // Inner tax amount.
                                        args.NewValue = "(" + string.Format("{0,15}", string.Format("{0:n0}", report.UchiZeigaku)) + ")";
                                    }
                                }
                                // Done.
                                break;
                            }
                        // Tax rows show the inner tax in parentheses.
                        case BES4A00.DataKubunType.ShiresakiKeySyohizei:
                        case BES4A00.DataKubunType.ShireBunruiKeySyohizei:
                            {
                                if (canUseDenkei)
                                {
                                    // Inner tax total.
                                    args.NewValue = "(" + string.Format("{0,15}", string.Format("{0:n0}", report.UchiZeiGokei)) + ")";
                                }
                                else
                                {
                                    // Inner tax amount.
                                    args.NewValue = "(" + string.Format("{0,15}", string.Format("{0:n0}", report.UchiZeigaku)) + ")";
                                }
                                // Done.
                                break;
                            }
                    }
                }
                else if (args.Name == "SyohinMei2Cell")
                {
                    // Product name 2 with no filtering.
                    args.NewValue = report.SyohinMei2;
                }
                else if (args.Name == "TaniKubunCell")
                {
                    // The unit class only on supplier-master detail rows.
                    if (report.MasterKubun == MasterType.Shiresaki && report.DataKubun == BES4A00.DataKubunType.ShiresakiMeisai)
                    {
                        // Named through GetTaniKubunMei.
                        args.NewValue = KomokuEdit.GetTaniKubunMei(report.TaniKubun, this.ReportController.CurrentCondition.SysInfo);
                    }
                }
                else
                {
                    // 予備項目で数量がない場合は表示しない
                    if (report.MasterKubun == MasterType.YobiKomokuShiresaki && report.Suryo == 0)
                    {
                        // Spare-item rows with zero quantity leave all the remaining cells empty.
                        return;
                    }
                    // Unit-class quantity: detail rows need a nonzero value and a supplier or
                    // spare-item master.
                    if (args.Name == "TaniKubun1SuryoCell")
                    {
                        switch (report.DataKubun)
                        {
                            // Breakdown rows show nothing.
                            case BES4A00.DataKubunType.ShireBunruiMeisai:
                                // Done.
                                break;
                            case BES4A00.DataKubunType.ShiresakiMeisai:
                                {
                                    // Requires a nonzero value and a supplier or spare-item
                                    // master.
                                    if (report.TaniKubun1Suryo != 0 && (report.MasterKubun == MasterType.Shiresaki || report.MasterKubun == MasterType.YobiKomokuShiresaki))
                                    {
                                        // Zero-padded to the row's digit setting.
                                        args.NewValue = ClTool.GetDisplayString(report.TaniKubun1Suryo, report.TaniKubun1SuryoKeta, NumericEditType.ZeroPadding);
                                    }
                                    // Done.
                                    break;
                                }
                            case BES4A00.DataKubunType.ShireSyouhinMeisai:
                            case BES4A00.DataKubunType.KikanMeisai:
                            case BES4A00.DataKubunType.ShiresakiKeyTotal:
                            case BES4A00.DataKubunType.ShireBunruiKeyTotal:
                                {
                                    // Total rows show quantity only with product printing on and a
                                    // product master other than these three.
                                    if (isSyohin && report.MasterKubunSyohin != MasterType.YobiKomokuShohin && report.MasterKubunSyohin != MasterType.Shohin && report.MasterKubunSyohin != MasterType.Nyuryoku)
                                    {
                                        // Formatted with the minus-zero variant.
                                        args.NewValue = ClTool.GetDisplayString(report.TaniKubun1Suryo, report.TaniKubun1SuryoKeta, NumericEditType.ZeropaddingMinusZero, false);
                                    }
                                    // Done.
                                    break;
                                }
                        }
                    }
                    else if (args.Name == "TaniKubun1TaniCell")
                    {
                        // Unit-class unit for supplier or spare-item masters.
                        if (report.MasterKubun == MasterType.Shiresaki || report.MasterKubun == MasterType.YobiKomokuShiresaki)
                        {
                            // The unit-class unit.
                            args.NewValue = report.TaniKubun1Tani;
                        }
                    }
                    else if (args.Name == "IrisuCell")
                    {
                        // Zero is shown as empty.
                        if (report.Irisu != 0)
                        {
                            // Formatted with grouping.
                            args.NewValue = ClTool.GetDisplayString(report.Irisu, report.IrisuKeta, NumericEditType.ZeropaddingZeroComma, true);
                        }
                    }
                    else if (args.Name == "HakosuCell")
                    {
                        // Zero is shown as empty.
                        if (report.Hakosu != 0)
                        {
                            // Formatted with grouping and a minus sign.
                            args.NewValue = ClTool.GetDisplayString(report.Hakosu, report.HakosuKeta, NumericEditType.ZeropaddingMinusZeroComma, true);
                        }
                    }
                    else if (args.Name == "SuryoCell")
                    {
                        // Quantity follows the same row-kind rules as the unit-class quantity.
                        switch (report.DataKubun)
                        {
                            // Breakdown rows show nothing.
                            case BES4A00.DataKubunType.ShireBunruiMeisai:
                                // Done.
                                break;
                            case BES4A00.DataKubunType.ShiresakiMeisai:
                                {
                                    // A zero quantity stays empty.
                                    if (report.Suryo != 0)
                                    {
                                        // Supplier or spare-item masters.
                                        if (report.MasterKubun == MasterType.Shiresaki || report.MasterKubun == MasterType.YobiKomokuShiresaki)
                                        {
                                            // Zero-padded to the row's digit setting.
                                            args.NewValue = ClTool.GetDisplayString(report.Suryo, report.SuryoKeta, NumericEditType.ZeroPadding);
                                        }
                                        else if (report.MasterKubun == MasterType.Nyuryoku)
                                        {
                                            // Entered rows pass true as the extra argument.
                                            args.NewValue = ClTool.GetDisplayString(report.Suryo, report.SuryoKeta, NumericEditType.ZeroPadding, true);
                                        }
                                    }
                                    // Done.
                                    break;
                                }
                            case BES4A00.DataKubunType.ShireSyouhinMeisai:
                            case BES4A00.DataKubunType.KikanMeisai:
                            case BES4A00.DataKubunType.ShiresakiKeyTotal:
                            case BES4A00.DataKubunType.ShireBunruiKeyTotal:
                                {
                                    // Same product-printing test as the unit-class quantity.
                                    if (isSyohin && report.MasterKubunSyohin != MasterType.YobiKomokuShohin && report.MasterKubunSyohin != MasterType.Shohin && report.MasterKubunSyohin != MasterType.Nyuryoku)
                                    {
                                        // Formatted with the minus-zero variant.
                                        args.NewValue = ClTool.GetDisplayString(report.Suryo, report.SuryoKeta, NumericEditType.ZeropaddingMinusZero, false);
                                    }
                                    // Done.
                                    break;
                                }
                        }
                    }
                    else if (args.Name == "TaniCell")
                    {
                        // Supplier or spare-item masters show the unit.
                        if (report.MasterKubun == MasterType.Shiresaki || report.MasterKubun == MasterType.YobiKomokuShiresaki)
                        {
                            // The unit text.
                            args.NewValue = report.Tani;
                        }
                        else if (report.MasterKubun == MasterType.Nyuryoku)
                        {
                            // An entered row with a quantity shows a fixed marker instead of a
                            // unit.
                            if (report.Suryo != 0)
                            {
                                // The fixed marker text.
                                args.NewValue = "％ﾚｽ";
                            }
                        }
                    }
                    else if (args.Name == "TankaCell")
                    {
                        // The unit price only on supplier-master detail rows with a nonzero price.
                        if (report.Tanka != 0 && report.DataKubun == BES4A00.DataKubunType.ShiresakiMeisai && report.MasterKubun == MasterType.Shiresaki)
                        {
                            // Formatted with grouping to the row's digit setting.
                            args.NewValue = ClTool.GetDisplayString(report.Tanka, report.TankaKeta, NumericEditType.ZeroPaddingComma, false);
                        }
                    }
                    else if (args.Name == "KikakuCell")
                    {
                        // Specification model number.
                        args.NewValue = report.KikakuKataban;
                    }
                    else if (args.Name == "ColorCell")
                    {
                        // Colour.
                        args.NewValue = report.Color;
                    }
                    else if (args.Name == "SizeCell")
                    {
                        // Size.
                        args.NewValue = report.Size;
                    }
                    else // 予備項目以外
                    {
                        // From here on, spare-item rows show nothing.
                        if (report.MasterKubun == MasterType.YobiKomokuShiresaki)
                        {
                            return;
                        }

                        // The amount for detail rows, or Gokei or Kingaku for total rows depending
                        // on canUseDenkei.
                        if (args.Name == "ShireKingakuCell")
                        {
                            // Chosen by row kind.
                            switch (report.DataKubun)
                            {
                                case BES4A00.DataKubunType.ShiresakiMeisai:
                                    {
                                        // The detail amount, formatted with the minus-zero
                                        // variant.
                                        args.NewValue = ClTool.GetDisplayString(report.Kingaku, Digit.Empty, NumericEditType.MinusZero, false);
                                        // Done.
                                        break;
                                    }
                                case BES4A00.DataKubunType.ShireSyouhinMeisai:
                                case BES4A00.DataKubunType.KikanMeisai:
                                case BES4A00.DataKubunType.ShiresakiKeyTotal:
                                case BES4A00.DataKubunType.ShireBunruiKeyTotal:
                                    {
                                        // Gokei field.
                                        if (canUseDenkei)
                                        {
                                            // The total.
                                            args.NewValue = ClTool.GetDisplayString(report.Gokei, Digit.Empty, NumericEditType.MinusZeroComma, false);
                                        }
                                        else
                                        {
                                            // The amount.
                                            args.NewValue = ClTool.GetDisplayString(report.Kingaku, Digit.Empty, NumericEditType.MinusZeroComma, false);
                                        }
                                        // Done.
                                        break;
                                    }
                                // Breakdown rows show nothing.
                                case BES4A00.DataKubunType.ShireBunruiMeisai:
                                    // Done.
                                    break;
                            }

                            // The mark is applied only when a value was set; the flag is true only
                            // for tax-included detail rows.
                            if (this.ReportController.CurrentCondition.IsZeikomiKingakuMark && args.NewValue != null)
                            {
                                // Marks tax-included detail rows.
                                args.NewValue = KomokuEdit.EditZeikomiMark(args.NewValue.ToString(), report.ZeikomiKubun == TaxType.Zeikomi && report.DataKubun == BES4A00.DataKubunType.ShiresakiMeisai);
                            }
                        }
                        else if (args.Name == "BikoCell")
                        {
                            // Remarks.
                            args.NewValue = report.Biko;
                        }
                        else if (report.MasterKubun == MasterType.Shiresaki || report.DataKubun == BES4A00.DataKubunType.ShiresakiKeyTotal || report.DataKubun == BES4A00.DataKubunType.ShireBunruiKeyTotal)
                        {
                            if (args.Name == "SyohinKomoku1Cell")
                            {
                                // Detail rows always show the item; total rows only when its Gokei
                                // switch is On.
                                switch (report.DataKubun)
                                {
                                    // Breakdown rows show nothing.
                                    case BES4A00.DataKubunType.ShireBunruiMeisai:
                                        // Done.
                                        break;
                                    case BES4A00.DataKubunType.ShiresakiMeisai:
                                        // Detail item value.
                                        args.NewValue = ClTool.GetDisplayString(report.SyohinKomoku1, this.ReportController.CurrentCondition.SysInfo.SyohinKomoku1SyosuKeta, NumericEditType.KomokuPadding);
                                        // Done.
                                        break;
                                    case BES4A00.DataKubunType.ShireSyouhinMeisai:
                                    case BES4A00.DataKubunType.KikanMeisai:
                                    case BES4A00.DataKubunType.ShiresakiKeyTotal:
                                    case BES4A00.DataKubunType.ShireBunruiKeyTotal:
                                        // Total rows need the Gokei switch.
                                        if (this.ReportController.SysInfo.SyohinKomoku1Gokei == OnOffType.On)
                                        {
                                            // Total item value.
                                            args.NewValue = ClTool.GetDisplayString(report.SyohinKomoku1, this.ReportController.CurrentCondition.SysInfo.SyohinKomoku1SyosuKeta, NumericEditType.KomokuPadding, false);
                                        }
                                        // Done.
                                        break;
                                }
                            }
                            else if (args.Name == "SyohinKomoku2Cell")
                            {
                                // Same rule as item 1.
                                switch (report.DataKubun)
                                {
                                    case BES4A00.DataKubunType.ShireBunruiMeisai:
                                        break;
                                    case BES4A00.DataKubunType.ShiresakiMeisai:
                                        args.NewValue = ClTool.GetDisplayString(report.SyohinKomoku2, this.ReportController.CurrentCondition.SysInfo.SyohinKomoku2SyosuKeta, NumericEditType.KomokuPadding);
                                        break;
                                    case BES4A00.DataKubunType.ShireSyouhinMeisai:
                                    case BES4A00.DataKubunType.KikanMeisai:
                                    case BES4A00.DataKubunType.ShiresakiKeyTotal:
                                    case BES4A00.DataKubunType.ShireBunruiKeyTotal:
                                        if (this.ReportController.SysInfo.SyohinKomoku2Gokei == OnOffType.On)
                                        {
                                            args.NewValue = ClTool.GetDisplayString(report.SyohinKomoku2, this.ReportController.CurrentCondition.SysInfo.SyohinKomoku2SyosuKeta, NumericEditType.KomokuPadding, false);
                                        }
                                        break;
                                }
                            }
                            else if (args.Name == "SyohinKomoku3Cell")
                            {
                                // Same rule as item 1.
                                switch (report.DataKubun)
                                {
                                    case BES4A00.DataKubunType.ShireBunruiMeisai:
                                        break;
                                    case BES4A00.DataKubunType.ShiresakiMeisai:
                                        args.NewValue = ClTool.GetDisplayString(report.SyohinKomoku3, this.ReportController.CurrentCondition.SysInfo.SyohinKomoku3SyosuKeta, NumericEditType.KomokuPadding);
                                        break;
                                    case BES4A00.DataKubunType.ShireSyouhinMeisai:
                                    case BES4A00.DataKubunType.KikanMeisai:
                                    case BES4A00.DataKubunType.ShiresakiKeyTotal:
                                    case BES4A00.DataKubunType.ShireBunruiKeyTotal:
                                        if (this.ReportController.SysInfo.SyohinKomoku3Gokei == OnOffType.On)
                                        {
                                            args.NewValue = ClTool.GetDisplayString(report.SyohinKomoku3, this.ReportController.CurrentCondition.SysInfo.SyohinKomoku3SyosuKeta, NumericEditType.KomokuPadding, false);
                                        }
                                        break;
                                }
                            }
                            else if (args.Name == "ShireKomoku1Cell")
                            {
                                // Same rule, purchase item 1.
                                switch (report.DataKubun)
                                {
                                    case BES4A00.DataKubunType.ShireBunruiMeisai:
                                        break;
                                    case BES4A00.DataKubunType.ShiresakiMeisai:
                                        args.NewValue = ClTool.GetDisplayString(report.ShireKomoku1, this.ReportController.CurrentCondition.SysInfo.ShireKomoku1SyosuKeta, NumericEditType.KomokuPadding);
                                        break;
                                    case BES4A00.DataKubunType.ShireSyouhinMeisai:
                                    case BES4A00.DataKubunType.KikanMeisai:
                                    case BES4A00.DataKubunType.ShiresakiKeyTotal:
                                    case BES4A00.DataKubunType.ShireBunruiKeyTotal:
                                        if (this.ReportController.SysInfo.ShireKomoku1Gokei == OnOffType.On)
                                        {
                                            args.NewValue = ClTool.GetDisplayString(report.ShireKomoku1, this.ReportController.CurrentCondition.SysInfo.ShireKomoku1SyosuKeta, NumericEditType.KomokuPadding, false);
                                        }
                                        break;
                                }
                            }
                            else if (args.Name == "ShireKomoku2Cell")
                            {
                                // Same rule, purchase item 2.
                                switch (report.DataKubun)
                                {
                                    case BES4A00.DataKubunType.ShireBunruiMeisai:
                                        break;
                                    case BES4A00.DataKubunType.ShiresakiMeisai:
                                        args.NewValue = ClTool.GetDisplayString(report.ShireKomoku2, this.ReportController.CurrentCondition.SysInfo.ShireKomoku2SyosuKeta, NumericEditType.KomokuPadding);
                                        break;
                                    case BES4A00.DataKubunType.ShireSyouhinMeisai:
                                    case BES4A00.DataKubunType.KikanMeisai:
                                    case BES4A00.DataKubunType.ShiresakiKeyTotal:
                                    case BES4A00.DataKubunType.ShireBunruiKeyTotal:
                                        if (this.ReportController.SysInfo.ShireKomoku2Gokei == OnOffType.On)
                                        {
                                            args.NewValue = ClTool.GetDisplayString(report.ShireKomoku2, this.ReportController.CurrentCondition.SysInfo.ShireKomoku2SyosuKeta, NumericEditType.KomokuPadding, false);
                                        }
                                        break;
                                }
                            }
                            else if (args.Name == "ShireKomoku3Cell")
                            {
                                // Same rule, purchase item 3.
                                switch (report.DataKubun)
                                {
                                    case BES4A00.DataKubunType.ShireBunruiMeisai:
                                        break;
                                    case BES4A00.DataKubunType.ShiresakiMeisai:
                                        args.NewValue = ClTool.GetDisplayString(report.ShireKomoku3, this.ReportController.CurrentCondition.SysInfo.ShireKomoku3SyosuKeta, NumericEditType.KomokuPadding);
                                        break;
                                    case BES4A00.DataKubunType.ShireSyouhinMeisai:
                                    case BES4A00.DataKubunType.KikanMeisai:
                                    case BES4A00.DataKubunType.ShiresakiKeyTotal:
                                    case BES4A00.DataKubunType.ShireBunruiKeyTotal:
                                        if (this.ReportController.SysInfo.ShireKomoku3Gokei == OnOffType.On)
                                        {
                                            args.NewValue = ClTool.GetDisplayString(report.ShireKomoku3, this.ReportController.CurrentCondition.SysInfo.ShireKomoku3SyosuKeta, NumericEditType.KomokuPadding, false);
                                        }
                                        break;
                                }
                            }
                            else if (args.Name == "LotNoCell")
                            {
                                // Lot number.
                                args.NewValue = report.LotNo;
                            }
                            else if (args.Name == "LotYukoKigenCell")
                            {
                                // An empty lot limit leaves the cell blank.
                                if (report.LotLimit != IntDate.Empty)
                                {
                                    // Year-month-day in the configured era.
                                    args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, (short)FormDateType.YearMonthDay, (int)report.LotLimit);
                                }
                            }
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// 一覧表でカラム幅が変更された後に発生する
        /// </summary>
        /// <remarks>
        /// 規定のカラム幅変更処理に対して調整するため記述
        /// </remarks>
        protected override void ViewMain_ColumnUserResized(object sender, ColumnUserResizedEventArgs e)
        {
            // The base resize runs first; the code below then keeps the fixed cells and the
            // overlay cell in step with it.
            base.ViewMain_ColumnUserResized(sender, e);

            // Cached grid view.
            var view = this.PelrinixInquiryTable.ViewMain;

            // 固定列のセルをリサイズしたら、ボディの見出しセルも同じ幅変動のため調整
            if (e.ResizedTarget == ResizedTarget.Cell && e.TargetName == "KoteiColumn")
            {
                // The head fixed column; its last cell is the name cell.
                var column = view.HeadColumns[e.TargetName];
                // A shrink that would take the name cell below MinColumnWidth is clamped so it
                // ends at 5. For example, width 40 gives an increase of -(40 - 5) = -35.
                if (column.Cells[column.Cells.Count - 1].TextWidth + e.IncreasedWidth < MinColumnWidth)
                {
                    // The clamped change.
                    e.IncreasedWidth = (-1) * (column.Cells[column.Cells.Count - 1].TextWidth - 5);
                }
                // The head name cell.
                var cell = column.Cells[column.Cells.Count - 1];
                // Head name cell width.
                cell.TextWidth += e.IncreasedWidth;

                // Body fixed column.
                column = view.BodyColumns[e.TargetName];
                // The last body cell is also the name cell, because the overlay was added first.
                cell = column.Cells[column.Cells.Count - 1];
                // Body name cell width.
                cell.TextWidth += e.IncreasedWidth;
                // The overlay spans all four cells, so it changes by the same amount.
                cell = column.Cells["Key2MeiCell_KOTEI"];
                // Overlay width.
                cell.TextWidth += e.IncreasedWidth;

                // A fixed-cell resize needs no further column adjustment.
                return;
            }
            // 列をリサイズしたら固定列を同じ幅変動のため調整
            else if (e.ResizedTarget == ResizedTarget.Column)
            {
                #region 固定

                // ヘッダー
                this.AdjustColumnResize(view.HeadColumns["KoteiColumn"], e);

                // ボディ
                var column = view.BodyColumns["KoteiColumn"];
                // The body overlay changes by the resize amount before the body fixed column is
                // adjusted.
                var cell = column.Cells["Key2MeiCell_KOTEI"];
                // Overlay width.
                cell.TextWidth += e.IncreasedWidth;
                // Body fixed column.
                this.AdjustColumnResize(column, e);

                // フッター
                this.AdjustColumnResizeForFoot(view.FootColumns["KoteiColumn"], e);
                #endregion
                 
            }       
            
        }

        /// <summary>
        /// 照会条件画面での設定をどう出力するか。標準ではフォームを全部更新
        /// </summary>
        public override void ShowCondition()
        {
            //画面名変更
            this.TitleString = this.ReportController.CurrentCondition.Title;

            // Resets dates, tree title, tab stops and radio buttons from the current condition.
            InitializeFormItemValues();

            // 本明細データの明細列のカラム名変更
            SetKeyHeadName(this.ReportController.CurrentCondition.Key2);
            // Reapplies widths and hidden columns for the new condition.
            SetColWidths();
        }

        /// <summary>
        /// 明細にある名称列の見出しを変更する。
        /// </summary>
        private void SetKeyHeadName(KomokuID komokuID)
        {
            // Caption for head fixed cell index 3, the name cell.
            string keyName1 = "";

            if (komokuID == KomokuID.Shiresaki)
            {
                // Supplier grouping lists products.
                keyName1 = "商品";
            }
            else
            {
                // Other groupings list supplier names.
                keyName1 = "仕入先名";
            }
            // 本明細データの帳票絡み
            this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells[3].CellStyle.FixText = keyName1;
        }

        /// <summary>
        /// エラー共通処理
        /// </summary>
        /// <param name="obj">BusinessEntityResult, BusinessResult、string</param>
        protected override void DisplayConstraintError(object obj)
        {
            // The base handles the common display first.
            base.DisplayConstraintError(obj);

            // Other result types stop after the base handling.
            var result = obj as BusinessEntityResult<List<BES4A00>>;
            if (result == null)
            {
                // Stops here.
                return;
            }

            // Shows the business errors carried in the result.
            this.ShowBusinessError(result);

        }

        /// <summary>
        /// 出力設定ボタン押下時
        /// </summary>
        protected override void OnOutputSettings()
        {
            // A clone taken before the dialog, so flags can be compared afterwards.
            var before = this.ReportController.CurrentCondition.Clone();
            // Whether an amount row exists before the dialog, compared after it.
            bool preHasKingakuRow = this.ReportController.CheckKingakuRow();

            // Saves the current widths before the dialog so that SetColWidths restores them
            // afterwards.
            this.PutColWidths();
            // Cancelling the dialog leaves everything unchanged.
            if (this.ReportController.ShowItemSelectDialog(this) != DialogResult.OK)
            {
                // Stops here.
                return;
            }

            // The condition after the dialog.
            var after = this.ReportController.CurrentCondition;
            // Whether an amount row exists after the dialog.
            bool postHasKingakuRow = this.ReportController.CheckKingakuRow();
            // 出力設定ボタンを押下された際に指定フッタを切り替えた場合
            if (before.IsSyohizei != after.IsSyohizei
                || before.IsTekiyo != after.IsTekiyo
                || before.IsProject != after.IsProject
                || before.IsZeiRitsuBetsuUchiwake != after.IsZeiRitsuBetsuUchiwake
                || before.IsZeiRitsu != after.IsZeiRitsu
                || before.IsGokei != after.IsGokei
                || (preHasKingakuRow != postHasKingakuRow))
            {
                // フッタレイアウト絡みで再表示
                if (this.PelrinixInquiryTable.ViewMain.DataRowCount > 0)
                {
                    // A change to any footer-related flag rebuilds the display data from
                    // AllResult, but only when the grid already has rows.
                    this.ViewDocument.ViewResult.Clear();
                    // ReportResult is cleared before it is rebuilt.
                    this.ViewDocument.ReportResult.Clear();
                    // Rebuilt from all results under the new condition.
                    this.ViewDocument.ReportResult.AddRange(this.ReportController.CreateDisplayData(this.ViewDocument.AllResult));
                    // Refills ViewResult under the current kamoku selection.
                    SetViewData();
                }
            }

            //カラム幅を再設定
            this.SetColWidths();

            //出力対象か否か
            if (this.ViewDocument != null)
            {
                // Shows the selected node's group, or the first group when there is no selection.
                var displayEntities = this.FindDisplayEntities(this.TreeViewSelectedNode?.Tag?.ToString());

                // 税率別内訳が表示できない場合、メッセージを表示し処理終了
                if (!this.CanDisplay(displayEntities))
                {
                    // The same message as ViewCompleted.
                    TORMETO.UITools.TormetoMessageBox.ShowExclamation(this, "照会画面の行数が足りないため、税率別内訳を表示できません。\r\n照会画面の行数を増やしてから、実行してください。", this.ReportController.Caption);
                    // Stops here.
                    return;
                }

                // Loads the group into grid and footer.
                this.UpdateViewData(displayEntities);
            }
        }

        /// <summary>
        /// Switching kamoku refills ViewResult and shows the first group, or restores the previous
        /// button if the breakdown footer would not fit.
        /// </summary>
        private void MultiRadioButton_SelectedValueChanged(object sender, EventArgs e)
        {
            // Rebuilds ViewResult for the newly selected button.
            this.SetViewData();

            // Nothing to show.
            if (this.ViewDocument.ViewResult == null || !this.ViewDocument.ViewResult.Any())
            {
                // Stops here.
                return;
            }

            // Uses the first row's Key1 code.
            var detail = this.ViewDocument.ViewResult.First();
            // The rows for that code.
            var displayEntities = this.FindDisplayEntities(detail.Key1Code);
            if (!this.CanDisplay(displayEntities))
            {
                TORMETO.UITools.TormetoMessageBox.ShowExclamation(this, "照会画面の行数が足りないため、税率別内訳を表示できません。\r\n照会画面の行数を増やしてから、実行してください。", this.ReportController.Caption);
                // The handler is detached so that setting SelectedIndex does not re-enter this
                // method.
                this.MultiRadioButton.SelectedValueChanged -= this.MultiRadioButton_SelectedValueChanged;
                // Flips back to the other button: 0 becomes 1, anything else becomes 0.
                this.MultiRadioButton.SelectedIndex = this.MultiRadioButton.SelectedIndex == 0 ? 1 : 0;
                // Reattaches the handler.
                this.MultiRadioButton.SelectedValueChanged += this.MultiRadioButton_SelectedValueChanged;   
                // Rebuilds ViewResult for the restored button.
                this.SetViewData();
                // Stops here.
                return;
            }

            // Rebuilds the count and the Key1 tree for the new kamoku.
            this.UpdateRowCount();

            // Loads the rows for that code.
            this.UpdateViewData(displayEntities);
            // Scrolls the grid with ScrollChangeType.End.
            this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.End);
            // Redraws the body.
            this.PelrinixInquiryTable.ViewMain.UpdateView();
            // Rebuilds the footer.
            this.UpdateFooter();
        }

        /// <summary>
        /// Rebuilds ViewResult from ReportResult and sets the radio buttons to match the extraction
        /// mode and the data found.
        /// </summary>
        private void SetViewData()
        {
            // Detached so that setting SelectedIndex below does not trigger
            // MultiRadioButton_SelectedValueChanged; reattached at the end.
            this.MultiRadioButton.SelectedValueChanged -= this.MultiRadioButton_SelectedValueChanged;

            if (this.ViewDocument.ViewResult != null)
            {
                // Cleared before it is refilled.
                this.ViewDocument.ViewResult.Clear();
            }

            // Kamoku is split only when there are results; otherwise only the selection is set.
            if (this.ViewDocument.ReportResult.Count != 0)
            {
                // 抽出条件が科目で「科目毎に表示」の場合
                if (this.ReportController.CurrentCondition.KmkFlg == KmkFlg.PerKamoku)
                {
                    // Rows with an empty ShireKamoku belong to button 0; all other rows belong to
                    // button 1.
                    var resultStocking = new List<BES4A00>();
                    // Rows with a set ShireKamoku, for button 1.
                    var resultOther = new List<BES4A00>();
                    // Splits ReportResult by ShireKamoku.
                    this.ViewDocument.ReportResult.ForEach(target =>
                    {
                        // An empty ShireKamoku goes to button 0.
                        if (target.ShireKamoku == FlId.Empty)
                        {
                            // Button 0 rows.
                            resultStocking.Add(target);
                        }
                        else
                        {
                            // Button 1 rows.
                            resultOther.Add(target);
                        }
                    });

                    // 仕入科目以外のデータしか存在しない場合
                    if (resultStocking.Count == 0)
                    {
                        // Only "other" rows exist, so button 0 is disabled.
                        this.MultiRadioButton.RadioButtons[0].Enabled = false;
                        // Button 1 enabled.
                        this.MultiRadioButton.RadioButtons[1].Enabled = true;

                        // Forces button 1.
                        this.MultiRadioButton.SelectedIndex = 1;
                        // Shows the other rows.
                        this.ViewDocument.ViewResult.AddRange(resultOther);
                    }
                    // 仕入科目のデータしか存在しない場合
                    else if (resultOther.Count == 0)
                    {
                        // Only button-0 rows exist.
                        this.MultiRadioButton.RadioButtons[0].Enabled = true;
                        // Button 1 disabled.
                        this.MultiRadioButton.RadioButtons[1].Enabled = false;

                        // Forces button 0.
                        this.MultiRadioButton.SelectedIndex = 0;
                        // Shows those rows.
                        this.ViewDocument.ViewResult.AddRange(resultStocking);
                    }
                    // 両方存在する場合
                    else
                    {
                        // Both groups exist, so both buttons are enabled.
                        this.MultiRadioButton.RadioButtons[0].Enabled = true;
                        // Button 1 enabled.
                        this.MultiRadioButton.RadioButtons[1].Enabled = true;
                        // 仕入科目を直前に選んだか
                        if (this.MultiRadioButton.SelectedIndex == 0 || this.MultiRadioButton.SelectedIndex == -1)
                        {
                            // 仕入科目を再表示
                            this.MultiRadioButton.SelectedIndex = 0;
                            // A selection of 0 or none (-1) keeps button 0.
                            this.ViewDocument.ViewResult.AddRange(resultStocking);
                        }
                        else
                        {
                            // 仕入科目以外を再表示
                            this.MultiRadioButton.SelectedIndex = 1;
                            // Otherwise button 1 stays selected.
                            this.ViewDocument.ViewResult.AddRange(resultOther);
                        }
                    }
                }
                // 抽出条件が科目で「仕入科目のみ指定」の場合
                else if (this.ReportController.CurrentCondition.KmkFlg == KmkFlg.ShireKamokuOnly)
                {
                    // In purchase-kamoku-only mode, all rows go to button 0.
                    this.ViewDocument.ViewResult.AddRange(this.ViewDocument.ReportResult);

                    // Button 0 enabled.
                    this.MultiRadioButton.RadioButtons[0].Enabled = true;
                    // Button 1 disabled.
                    this.MultiRadioButton.RadioButtons[1].Enabled = false;

                    // Selects button 0.
                    this.MultiRadioButton.SelectedIndex = 0;
                }
                // 抽出条件が科目で「仕入科目以外を表示」の場合
                else
                {
                    // Any other mode shows all rows under button 1.
                    this.ViewDocument.ViewResult.AddRange(this.ViewDocument.ReportResult);

                    // Button 0 disabled.
                    this.MultiRadioButton.RadioButtons[0].Enabled = false;
                    // Button 1 enabled.
                    this.MultiRadioButton.RadioButtons[1].Enabled = true;

                    // Selects button 1.
                    this.MultiRadioButton.SelectedIndex = 1;
                }
            }
            else
            {
                // 集計または結果0件の場合は再集計するため、結果0件の明細が表示されているかのみ考慮
                if(this.ReportController.CurrentCondition.KmkFlg==KmkFlg.OtherOnly)
                {
                    // With no rows, only the selection is set from the mode.
                    this.MultiRadioButton.SelectedIndex = 1;
                }
                else
                {
                    // Button 0 for other modes.
                    this.MultiRadioButton.SelectedIndex = 0;                    
                }
            }

            // Reattached only after every SelectedIndex change above.
            this.MultiRadioButton.SelectedValueChanged += this.MultiRadioButton_SelectedValueChanged;
        }

        protected override void OnReCalcValueChanged()
        {
            // Only a screen that is showing data is cleared when the date range changes; print and
            // PDF wait for the next calculation either way.
            if (this.IsDisplayData() == false)
            {
                // When no data is displayed, only the base handling runs.
                base.OnReCalcValueChanged();
                // Stops here.
                return;
            }

            // Clears the displayed data through the base.
            base.OnReCalcValueChanged();

            //ラジオボタンのアクティブ状態を初期化
            this.MultiRadioButton.RadioButtons[0].Enabled = false;
            // Button 1 disabled.
            this.MultiRadioButton.RadioButtons[1].Enabled = false;

            //ラジオボタンを非アクティブにしてTABも無効
            this.MultiRadioButton.TabStop = false;
        }

        /// <summary>
        /// Starts from the base copy text and replaces selected cells with raw values for copying.
        /// </summary>
        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            // Base copy text, parallel to targetCellNames.
            var result = base.GetRowCopyData(rowIndex, targetCellNames);

            // This instance is replaced on the next line.
            BES4A00 report = new BES4A00();
            // The same row-index mapping as DemandCellData.
            report = m_DisplayEntity[rowIndex];

            // The same Gokei choice as the display.
            bool canUseDenkei = this.ReportController.CurrentCondition.CanUseDenkei;

            for (int index = 0; index < targetCellNames.Count; index++)
            {
                // The cell name at the same index as the result.
                var cell = targetCellNames[index];
                // Cells that are blank on screen stay blank in the copy, so hidden values are not
                // copied.
                if (string.IsNullOrEmpty(result[index].Trim()))
                {
                    // Skipped.
                    continue;
                }

                switch (cell)
                {
                    // The date is replaced only on detail rows.
                    case "ShirebiCell":
                        if (report.DataKubun != BES4A00.DataKubunType.ShiresakiMeisai)
                        {
                            // Other rows keep the base text.
                            break;
                        }
                        // Formatted as yyyy/MM/dd.
                        result[index] = report.Shirebi.ToString("yyyy/MM/dd");
                        break;
                    case "SeisanbiCell":
                        // Formatted as yyyy/MM/dd.
                        result[index] = report.Seisanbi.ToString("yyyy/MM/dd");
                        break;
                    case "IrisuCell":
                        // Raw value to the digit setting.
                        result[index] = ClTool.GetCopyValueString(report.Irisu, report.IrisuKeta);
                        break;
                    case "HakosuCell":
                        // Raw value to the digit setting.
                        result[index] = ClTool.GetCopyValueString(report.Hakosu, report.HakosuKeta);
                        break;
                    case "SuryoCell":
                        // Follows the display row-kind split.
                        switch (report.DataKubun)
                        {
                            // Breakdown rows keep the base text.
                            case BES4A00.DataKubunType.ShireBunruiMeisai:
                                // Done.
                                break;
                            case BES4A00.DataKubunType.ShiresakiMeisai:
                                {
                                    // This list also includes entered rows.
                                    if (report.MasterKubun == MasterType.Shiresaki || report.MasterKubun == MasterType.Nyuryoku || report.MasterKubun == MasterType.YobiKomokuShiresaki)
                                    {
                                        // Raw quantity.
                                        result[index] = ClTool.GetCopyValueString(report.Suryo, report.SuryoKeta);
                                    }
                                    // Done.
                                    break;
                                }
                            case BES4A00.DataKubunType.ShireSyouhinMeisai:
                            case BES4A00.DataKubunType.KikanMeisai:
                            case BES4A00.DataKubunType.ShiresakiKeyTotal:
                            case BES4A00.DataKubunType.ShireBunruiKeyTotal:
                                {
                                    // Total rows copy without the display-time product test.
                                    result[index] = ClTool.GetCopyValueString(report.Suryo, report.SuryoKeta);
                                    // Done.
                                    break;
                                }
                        }
                        // Done.
                        break;
                    case "TaniKubun1SuryoCell":
                        // Follows the display row-kind split.
                        switch (report.DataKubun)
                        {
                            // Breakdown rows keep the base text.
                            case BES4A00.DataKubunType.ShireBunruiMeisai:
                                // Done.
                                break;
                            case BES4A00.DataKubunType.ShiresakiMeisai:
                                {
                                    // Supplier or spare-item masters only.
                                    if (report.MasterKubun == MasterType.Shiresaki || report.MasterKubun == MasterType.YobiKomokuShiresaki)
                                    {
                                        // Raw unit-class quantity.
                                        result[index] = ClTool.GetCopyValueString(report.TaniKubun1Suryo, report.TaniKubun1SuryoKeta);
                                    }
                                    // Done.
                                    break;
                                }
                            case BES4A00.DataKubunType.ShireSyouhinMeisai:
                            case BES4A00.DataKubunType.KikanMeisai:
                            case BES4A00.DataKubunType.ShiresakiKeyTotal:
                            case BES4A00.DataKubunType.ShireBunruiKeyTotal:
                                {
                                    // Total rows copy the raw value.
                                    result[index] = ClTool.GetCopyValueString(report.TaniKubun1Suryo, report.TaniKubun1SuryoKeta);
                                    // Done.
                                    break;
                                }
                        }
                        // Done.
                        break;
                    case "TankaCell":
                        // Raw unit price.
                        result[index] = ClTool.GetCopyValueString(report.Tanka, report.TankaKeta);
                        // Done.
                        break;
                    case "ShireKingakuCell":
                        // Follows the display amount choice.
                        switch (report.DataKubun)
                        {
                            case BES4A00.DataKubunType.ShiresakiMeisai:
                                {
                                    // Raw detail amount.
                                    result[index] = ClTool.GetCopyValueString(report.Kingaku, Digit.Empty);
                                    // Done.
                                    break;
                                }
                            case BES4A00.DataKubunType.ShireSyouhinMeisai:
                            case BES4A00.DataKubunType.KikanMeisai:
                            case BES4A00.DataKubunType.ShiresakiKeyTotal:
                            case BES4A00.DataKubunType.ShireBunruiKeyTotal:
                                {
                                    // Gokei field.
                                    if (canUseDenkei)
                                    {
                                        // Raw total.
                                        result[index] = ClTool.GetCopyValueString(report.Gokei, Digit.Empty);
                                    }
                                    else
                                    {
                                        // Raw amount.
                                        result[index] = ClTool.GetCopyValueString(report.Kingaku, Digit.Empty);
                                    }
                                    // Done.
                                    break;
                                }
                            case BES4A00.DataKubunType.ShireBunruiMeisai:
                                // Breakdown rows keep the base text.
                                break;
                        }

                        // The mark is re-applied to the copied text and trailing spaces are
                        // trimmed.
                        if (this.ReportController.CurrentCondition.IsZeikomiKingakuMark)
                        {
                            // Same mark flag as the display.
                            result[index] = KomokuEdit.EditZeikomiMark(result[index], report.ZeikomiKubun == TaxType.Zeikomi && report.DataKubun == BES4A00.DataKubunType.ShiresakiMeisai).TrimEnd();
                        }
                        // Done.
                        break;
                    case "ZeiRitsuCell":
                        // The tax rate without the percent sign.
                        result[index] = KomokuEdit.EditZeiSyubetsuWithoutPercent(report.ZeiRitsu, report.ShireZeiSyubetsu, this.ReportController.SysInfo.KeigenZeiritsuMark);
                        // Done.
                        break;
                    case "SyohizeiCell":
                        // true selects the copy form of the tax text.
                        result[index] = this.ReportController.GetShohizeiDisplayText(report, report.DataKubun, true);
                        // Done.
                        break;
                    case "SyohinKomoku1Cell":
                        // Raw item value to the configured decimals.
                        result[index] = ClTool.GetCopyValueString(report.SyohinKomoku1, this.ReportController.SysInfo.SyohinKomoku1SyosuKeta);
                        break;
                    case "SyohinKomoku2Cell":
                        result[index] = ClTool.GetCopyValueString(report.SyohinKomoku2, this.ReportController.SysInfo.SyohinKomoku2SyosuKeta);
                        break;
                    case "SyohinKomoku3Cell":
                        result[index] = ClTool.GetCopyValueString(report.SyohinKomoku3, this.ReportController.SysInfo.SyohinKomoku3SyosuKeta);
                        break;
                    case "ShireKomoku1Cell":
                        result[index] = ClTool.GetCopyValueString(report.ShireKomoku1, this.ReportController.SysInfo.ShireKomoku1SyosuKeta);
                        break;
                    case "ShireKomoku2Cell":
                        result[index] = ClTool.GetCopyValueString(report.ShireKomoku2, this.ReportController.SysInfo.ShireKomoku2SyosuKeta);
                        break;
                    case "ShireKomoku3Cell":
                        result[index] = ClTool.GetCopyValueString(report.ShireKomoku3, this.ReportController.SysInfo.ShireKomoku3SyosuKeta);
                        break;
                    case "LotYukoKigenCell":
                        result[index] = report.LotLimit.ToString("yyyy/MM/dd");
                        // Formatted as yyyy/MM/dd.
                        break;
                }
            }

            // The base text where no case applied.
            return result;
        }

        /// <summary>
        /// Opens the source slip for the row: completion slips in S4400, other slips in S4100.
        /// </summary>
        protected override void ExecuteZoom(int row)
        {
            // Base handling first.
            base.ExecuteZoom(row);
            //入荷方法で呼出し先を切り替え
            if (m_DisplayEntity[row].NyukaHoho == ArrivalMethod.Kansei)
            {
                // Opens the completion slip.
                ZoomRowDataKansei(m_DisplayEntity[row].HeaderId);
            }
            else
            {
                // Opens the purchase slip.
                ZoomRowDataShire(m_DisplayEntity[row].HeaderId);
            }
        }

        /// <summary>
        /// Zoom is allowed only on detail row kinds, judged by the top row of the selection.
        /// </summary>
        protected override bool GetZoomEnabled()
        {
            // A base refusal wins.
            if (!base.GetZoomEnabled())
            {
                // Refused.
                return false;
            }

            // The selection's Y is used as the list index.
            Rectangle curArea = this.PelrinixInquiryTable.ViewMain.SelectedArea;
            // The top row index.
            int y = curArea.Y;
            // Row kind of that row.
            switch (m_DisplayEntity[y].DataKubun)
            {
                case BES4A00.DataKubunType.ShiresakiMeisai:
                case BES4A00.DataKubunType.ShireSyouhinMeisai:
                case BES4A00.DataKubunType.ShireBunruiMeisai:
                case BES4A00.DataKubunType.KikanMeisai:
                case BES4A00.DataKubunType.KikanBunruiMeisai:
                case BES4A00.DataKubunType.Torihikisai:
                    {
                        // Detail kinds allow zoom.
                        return true;
                    }
                default:
                    {
                        // Other kinds fall through.
                        break;
                    }
            }
            // Total, key and summary rows refuse zoom.
            return false;
        }

        /// <summary>
        /// 選択行のデータを仕入画面に伝達し残りの表示をそちらに任せる
        /// </summary>
        private void ZoomRowDataShire(int selectedId)
        {
            // Launches S4100 with the header id; the last argument is true.
            this.ReportController.CallLaunchClient("S4100", selectedId, true);
        }

        /// <summary>
        /// 選択行のデータを完成画面に伝達し残りの表示をそちらに任せる
        /// </summary>
        private void ZoomRowDataKansei(int selectedId)
        {
            // Launches S4400 with the header id.
            this.ReportController.CallLaunchClient("S4400", selectedId, true);
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合は true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the container that holds the controller's components.
            if (disposing && (this.components != null))
            {
                // Disposes the container.
                this.components.Dispose();
            }
            // Base disposal runs last.
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.MultiRadioButton = new TORMETO.Controls.TormetoMultiRadioButton();
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(560, 356);
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Size = new System.Drawing.Size(584, 443);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.panel2.Size = new System.Drawing.Size(561, 45);
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            this.panel2.Controls.SetChildIndex(this.tormetoFlowLayoutPanel2, 0);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new System.Drawing.Point(476, 0);
            this.ButtonCalc.TabIndex = 2;
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Location = new System.Drawing.Point(12, 66);
            this.panelInquiryTable.Size = new System.Drawing.Size(560, 356);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 514);
            this.FunctionBar.Size = new System.Drawing.Size(584, 24);
            // 
            // FunctionZoom
            // 
            this.FunctionZoom.Visible = true;
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDate);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.MultiRadioButton);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(424, 45);
            this.tormetoFlowLayoutPanel2.TabIndex = 0;
            // 
            // RangeDate
            // 
            this.RangeDate.AllowEmpty = true;
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.CalendarStyle = TORMETO.Controls.CalendarStyle.WarekiReiwa;
            this.RangeDate.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDate, true);
            this.RangeDate.Holidays = null;
            this.RangeDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDate.Location = new System.Drawing.Point(0, 0);
            this.RangeDate.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.RangeDate.MaxLabelLength = 10;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "仕入日(&A)";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(398, 20);
            this.RangeDate.TabIndex = 0;
            // 
            // MultiRadioButton
            // 
            this.MultiRadioButton.AutoTopMargin = false;
            this.MultiRadioButton.BindingEntity = null;
            this.MultiRadioButton.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.MultiRadioButton, true);
            this.MultiRadioButton.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "仕入", 8, ""));
            this.MultiRadioButton.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "仕入以外", 12, ""));
            this.MultiRadioButton.Location = new System.Drawing.Point(0, 25);
            this.MultiRadioButton.MaxLabelLength = 10;
            this.MultiRadioButton.Name = "MultiRadioButton";
            this.MultiRadioButton.Size = new System.Drawing.Size(194, 20);
            this.MultiRadioButton.TabIndex = 1;
            this.MultiRadioButton.TargetProperty = null;
            this.MultiRadioButton.Text = "科目(&K)";
            this.MultiRadioButton.SelectedValueChanged += new System.EventHandler(this.MultiRadioButton_SelectedValueChanged);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 560);
            this.MinimumSize = new System.Drawing.Size(600, 380);
            this.Name = "MainForm";
            this.OutputSettingsVisible = true;
            this.ProgressBarVisible = true;
            this.ReferVisible = true;
            this.Text = "仕入明細表";
            this.TitleString = "仕入先別・仕入明細表";
            this.ZoomVisible = true;
            this.TreeViewBeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.MainForm_TreeViewBeforeSelect);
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
        /// Its start and end dates round-trip to CalcDateFrom and CalcDateTo in the condition.
        /// </summary>
        private TORMETO.Controls.TormetoRangeDate RangeDate;
        /// <summary>
        /// Button 0 shows rows with an empty ShireKamoku and button 1 the rest; SetViewData enables
        /// and selects the buttons.
        /// </summary>
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButton;
        /// <summary>
        /// Holds the date range and the radio buttons, in that order.
        /// </summary>
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;

        #endregion

        #endregion
    }
}
