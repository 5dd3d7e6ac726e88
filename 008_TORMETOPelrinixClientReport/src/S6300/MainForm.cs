/*
 * Builds and runs an inquiry view of payment detail rows: InitializeView creates same-named
 * header, body and footer columns, and body cells are filled on demand from
 * ViewDocument.DisplayEntity, first by DemandCellDataCommon and then by either the
 * per-payment-type or the single-amount handler, chosen by KingakuDisplayType. The three range
 * controls are copied into ReportController.CurrentCondition by RetrieveFormItemValues and back by
 * InitializeFormItemValues. SetColWidths sizes or hides columns for the current condition and then
 * calls SortCells, which reorders the five cells packed into the fixed column by Key3. When Key1
 * is set, a tree of Key1 groups chooses which rows are shown, and footer captions and totals
 * follow the selected node.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.Pelrinix.UIParts.PelrinixNumberBox;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.S6300
{
    public partial class MainForm : PelrinixReportViewFormBase
    {
        #region フィールド

        /// <summary>
        /// Widths read from KomokuColumnList in InitializeView for the five cells packed side by
        /// side in the fixed column. They serve both as each cell's TextWidth and, summed, as the x
        /// offsets of the cells to their right.
        /// </summary>
        private float m_ShiharaisakiMeiWidth;
        private float m_ShiharaibiWidth;
        private float m_TaishoSeisanbiWidth;
        private float m_DenpyoNoWidth;
        private float m_KamokuWidth;

        /// <summary>
        /// References to the settlement-date header and body cells. SortCells may leave this cell
        /// out of the fixed column, after which a lookup by name finds nothing, so these fields let
        /// later SortCells passes still place the cell and add it back.
        /// </summary>
        private TormetoCell m_TaishoSeisanbiHeaderCell;
        private TormetoCell m_TaishoSeisanbiBodyCell;

        #endregion //フィールド

        #region プロパティ

        /// <summary>
        /// Each access returns a new FootRowCellNames. It is indexed either by footer row and
        /// column name, or by row alone to get that row's per-column cell names.
        /// CreateFooterColumns names the cells with it, and SetFootTitle and SetTotalRow address
        /// the same cells through it, so all three must use the same naming.
        /// </summary>
        private FootRowCellNames FootRowCellNames
        {
            get
            {
                return new FootRowCellNames();
            }
        }

        /// <summary>
        /// Hides the base property behind this report's ViewDocument type. The cast throws
        /// InvalidCastException if the base holds a different document type; a null base value
        /// stays null.
        /// </summary>
        internal new ViewDocument ViewDocument
        {
            get
            {
                return (ViewDocument)base.ViewDocument;
            }
        }

        /// <summary>
        /// Same narrowing for the controller. The setter passes the value straight to the base, so
        /// both views of the property refer to one object.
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

        #endregion //プロパティ

        #region コンストラクタ

        public MainForm()
        {
            // Must run first, because every later step uses controls created here.
            InitializeComponent();

            // The InitializeComponent shown never assigns components, so a container is made here
            // before it is handed to the controller. Dispose in the designer part disposes it only
            // when it is non-null.
            if (this.components == null)
            {
                this.components = new System.ComponentModel.Container();
            }

            // The controller is created after the controls and container exist, because it
            // receives both this form and the container.
            this.ReportController = new ReportController(this, components);

            //範囲入力コントロールにイベントハンドラ追加
            this.RangeDate.DateChangedFrom += new EventHandler(ReCalcValue_Changed);
            // Both the from and to change events of all three range controls go to one shared
            // handler, so an edit to any bound is reported the same way.
            this.RangeDate.DateChangedTo += new EventHandler(ReCalcValue_Changed);
            this.RangeNumberBoxDen.FromNumTextChanged += new EventHandler(ReCalcValue_Changed);
            this.RangeNumberBoxDen.ToNumTextChanged += new EventHandler(ReCalcValue_Changed);
            this.RangeSeisanDate.DateChangedFrom += new EventHandler(ReCalcValue_Changed);
            this.RangeSeisanDate.DateChangedTo += new EventHandler(ReCalcValue_Changed);

            // Only the number range box opts out of auto scaling; the two date ranges keep the
            // form's font-based scaling.
            this.RangeNumberBoxDen.AutoScaleMode = AutoScaleMode.None;


        }

        #endregion //コンストラクタ

        #region 初期設定

        #region 画面デザイン設定

        /// <summary>
        /// 親フォームの画面部品の初期設定を行います。
        /// </summary>
        protected override void InitializeControls()
        {
            // The base setup runs before the range controls are configured from
            // ReportController.SysInfo and InputDateSetting.
            base.InitializeControls();

            //和暦データの設定
            this.RangeDate.CalendarStyle = this.ReportController.SysInfo.Nengo;

            //初期フォーカスの位置情報を設定
            this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

            //和暦データの設定
            this.RangeSeisanDate.CalendarStyle = this.ReportController.SysInfo.Nengo;

            //初期フォーカスの位置情報を設定
            this.RangeSeisanDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

            int maxLimit = 0;
            int dispMaxLength = 0;
            // The voucher digit setting picks the input limits. When DenpyoNoKeta is S, the box
            // allows 6 characters and values up to 999999; for every other value it allows 8
            // characters and 99999999, the same as the designer default.
            if (this.ReportController.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.S)
            {
                dispMaxLength = 6;
                maxLimit = 999999;
            }
            else
            {
                dispMaxLength = 8;
                maxLimit = 99999999;
            }
            // Length and limit are set together so that what can be typed matches what is
            // accepted. RetrieveFormItemValues later parses the text with int.Parse, and 8 digits
            // always fit in an int.
            this.RangeNumberBoxDen.MaxLength = dispMaxLength;
            this.RangeNumberBoxDen.MaxLimit = maxLimit;
        }

        #endregion //画面デザイン設定

        #region ビュー初期設定

        /// <summary>
        /// 帳票レイアウトを作成するための初期化を行います。
        /// </summary>
        protected override void InitializeView()
        {
            // The base initialization runs before any columns are added here.
            base.InitializeView();

            // Picks out the four widths whose names match. Items with other names are ignored
            // here, and if a name repeats, the last item wins.
            foreach (KomokuItem komokuItem in this.ReportController.KomokuColumnList)
            {
                if (komokuItem.Name == "ShiharaisakiMei1")
                {
                    this.m_ShiharaisakiMeiWidth = komokuItem.ColumnWidth;
                }
                else if (komokuItem.Name == "Shiharaibi")
                {
                    this.m_ShiharaibiWidth = komokuItem.ColumnWidth;
                }
                else if (komokuItem.Name == "DenpyoNo")
                {
                    this.m_DenpyoNoWidth = komokuItem.ColumnWidth;
                }
                else if (komokuItem.Name == "Kamoku")
                {
                    this.m_KamokuWidth = komokuItem.ColumnWidth;
                }
            }

            #region ヘッダーライン

            #region 固定列

            // The header's fixed column carries five text cells laid out left to right, each
            // starting where the previous one ends. For example, with widths of 80 for payment
            // date, 0 for settlement date, 70 for voucher and 150 for payee, the cells start at 0,
            // 80, 80, 150 and 300. SortCells later replaces these positions according to Key3.
            TormetoColumn kotei = new TormetoColumn("ColKotei");

            TormetoCell cell = this.CreateCellFixText("CellShiharaibi", "支払日");
            cell.TextWidth = this.m_ShiharaibiWidth;
            cell.TextLocation = new PointF(0, 0);
            kotei.Cells.Add(cell);

            cell = this.CreateCellFixText("CellTaishoSeisanbi", "対象精算日");
            cell.TextWidth = this.m_TaishoSeisanbiWidth;
            cell.TextLocation = new PointF(this.m_ShiharaibiWidth, 0);
            kotei.Cells.Add(cell);
            // Stored so SortCells can still reach this header cell after it has been dropped from
            // the column.
            this.m_TaishoSeisanbiHeaderCell = cell;

            cell = this.CreateCellFixText("CellDenpyoNo", "伝票No");
            cell.TextWidth = this.m_DenpyoNoWidth;
            cell.TextLocation = new PointF(this.m_ShiharaibiWidth + this.m_TaishoSeisanbiWidth, 0);
            kotei.Cells.Add(cell);

            cell = this.CreateCellFixText("CellShiharaisakiMei1", "支払先");
            cell.TextWidth = this.m_ShiharaisakiMeiWidth;
            // The payee x offset is the sum of the three widths to its left.
            cell.TextLocation = new PointF(this.m_ShiharaibiWidth + this.m_TaishoSeisanbiWidth + m_DenpyoNoWidth, 0);
            kotei.Cells.Add(cell);

            cell = this.CreateCellFixText("CellKamoku", "科目");
            cell.TextWidth = this.m_KamokuWidth;
            // The category cell starts after all four other widths; the sum is written in a
            // different order but equals the full width to its left.
            cell.TextLocation = new PointF(this.m_ShiharaisakiMeiWidth + this.m_TaishoSeisanbiWidth + this.m_ShiharaibiWidth + this.m_DenpyoNoWidth, 0);
            kotei.Cells.Add(cell);

            // The header, body and footer columns are added in the same order and with the same
            // names. SetColWidths, HideColumn and PutColWidths look columns up by name in all
            // three collections, and SetColWidths also reaches the fixed column as index 0, so
            // both the names and this first position must be kept.
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(kotei);

            #endregion //固定列

            #region 種別列

            // Header for the single payment-type column, which SetColWidths shows only in the
            // non-Syubetsu layout.
            TormetoColumn syubetsu = new TormetoColumn("ColSyubetsu");

            cell = this.CreateCellFixText("CellSyubetsu", "種別");
            syubetsu.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(syubetsu);

            #endregion //種別列

            #region 支払額列

            TormetoColumn shiharaiGaku = new TormetoColumn("ColShiharaiGaku");

            cell = this.CreateCellFixText("CellShiharaiGaku", "支払額");
            shiharaiGaku.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(shiharaiGaku);

            #endregion //支払額列

            #region 現金列

            TormetoColumn genkin = new TormetoColumn("ColGenkin");

            // The captions of the eight per-type amount columns come from SysInfo.
            // DemandCellDataDoretsu writes the same SysInfo names into the type cell, so the
            // headers and the cell values stay consistent.
            cell = this.CreateCellFixText("CellGenkin", this.ReportController.SysInfo.ShiharaiSyubetsuGenkinMei);
            genkin.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(genkin);

            #endregion //現金列

            #region 小切手列

            TormetoColumn kogite = new TormetoColumn("ColKogite");

            cell = this.CreateCellFixText("CellKogite", this.ReportController.SysInfo.ShiharaiSyubetsuKogiteMei);
            kogite.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(kogite);

            #endregion //小切手列

            #region 振込列

            TormetoColumn furikomi = new TormetoColumn("ColFurikomi");

            cell = this.CreateCellFixText("CellFurikomi", this.ReportController.SysInfo.ShiharaiSyubetsuFurikomiMei);
            furikomi.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(furikomi);

            #endregion //振込列

            #region 手形列

            TormetoColumn tegata = new TormetoColumn("ColTegata");

            cell = this.CreateCellFixText("CellTegata", this.ReportController.SysInfo.ShiharaiSyubetsuTegataMei);
            tegata.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(tegata);

            #endregion //手形列

            #region 相殺列

            TormetoColumn sosai = new TormetoColumn("ColSosai");

            cell = this.CreateCellFixText("CellSosai", this.ReportController.SysInfo.ShiharaiSyubetsuSosaiMei);
            sosai.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(sosai);

            #endregion //相殺列

            #region 値引列

            TormetoColumn nebiki = new TormetoColumn("ColNebiki");

            cell = this.CreateCellFixText("CellNebiki", this.ReportController.SysInfo.ShiharaiSyubetsuNebikiMei);
            nebiki.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(nebiki);

            #endregion //値引列

            #region その他列

            TormetoColumn sonota = new TormetoColumn("ColSonota");

            cell = this.CreateCellFixText("CellSonota", this.ReportController.SysInfo.ShiharaiSyubetsuSonotaMei);
            sonota.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(sonota);

            #endregion //その他列

            #region 電子債権列

            TormetoColumn densai = new TormetoColumn("ColDensai");

            cell = this.CreateCellFixText("CellDensai", this.ReportController.SysInfo.ShiharaiSyubetsuDensaiMei);
            densai.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(densai);

            #endregion //電子債権列

            #region 選択外列

            TormetoColumn sentakugai = new TormetoColumn("ColSentakugai");

            // Header for amounts outside the selected payment types. SetColWidths hides this
            // column unless IsFukusyubetsu is set and not every type is selected.
            cell = this.CreateCellFixText("CellSentakugai", "選択外種別");
            sentakugai.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(sentakugai);

            #endregion //選択外列

            #region 合計列

            TormetoColumn gokei = new TormetoColumn("ColGokei");

            cell = this.CreateCellFixText("CellGokei", "合計");
            gokei.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(gokei);

            #endregion //合計列

            #region 摘要列

            TormetoColumn tekiyomei = new TormetoColumn("ColTekiyomei");

            cell = this.CreateCellFixText("CellTekiyomei", "摘要");
            tekiyomei.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(tekiyomei);

            #endregion //摘要列

            #region 工種コード列

            TormetoColumn projectCode = new TormetoColumn("ColProjectCode");

            // The project code and name headers join SysInfo.ProjectMei with a fixed suffix, so
            // their text depends on system settings.
            cell = this.CreateCellFixText("CellProjectCode", this.ReportController.SysInfo.ProjectMei + "コード");
            projectCode.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(projectCode);

            #endregion //工種コード列

            #region 工種名列

            TormetoColumn projectCodeMei = new TormetoColumn("ColProjectCodeMei");

            cell = this.CreateCellFixText("CellProjectCodeMei", this.ReportController.SysInfo.ProjectMei + "名");
            projectCodeMei.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(projectCodeMei);

            #endregion //工種名列

            // Enables user resizing for the header columns; ViewMain_ColumnUserResized then
            // handles the fixed column.
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.HeadColumns);

            #endregion //ヘッダーライン

            #region ボディーライン

            #region 固定列

            // The body fixed column reuses the same local variables and cell names as the header,
            // plus one extra spanning cell added first.
            kotei = new TormetoColumn("ColKotei");

            // This cell spans the full width of all five detail cells from x 0 and overlaps them.
            // DemandCellDataCommon fills it only on OFFLINE rows, where the detail cells remove
            // their borders, so on those rows it reads as one heading across the whole fixed area.
            cell = this.CreateCellText("Key2MeiCell_KOTEI");
            cell.TextLocation = new PointF(0, 0);
            cell.TextWidth = this.m_ShiharaibiWidth + this.m_TaishoSeisanbiWidth + this.m_DenpyoNoWidth + this.m_ShiharaisakiMeiWidth + this.m_KamokuWidth;
            kotei.Cells.Add(cell);

            // Date and voucher values are aligned to the far edge; the name and category cells use
            // the default alignment.
            cell = this.CreateCellText("CellShiharaibi", StringAlignment.Far);
            cell.TextWidth = this.m_ShiharaibiWidth;
            cell.TextLocation = new PointF(0, 0);
            kotei.Cells.Add(cell);

            cell = this.CreateCellText("CellTaishoSeisanbi", StringAlignment.Far);
            cell.TextWidth = this.m_TaishoSeisanbiWidth;
            cell.TextLocation = new PointF(this.m_ShiharaibiWidth, 0);
            kotei.Cells.Add(cell);
            // Body counterpart of the stored header cell, used by SortCells in the same way.
            this.m_TaishoSeisanbiBodyCell = cell;

            cell = this.CreateCellText("CellDenpyoNo", StringAlignment.Far);
            cell.TextWidth = this.m_DenpyoNoWidth;
            cell.TextLocation = new PointF(this.m_ShiharaibiWidth + this.m_TaishoSeisanbiWidth, 0);
            kotei.Cells.Add(cell);

            cell = this.CreateCellText("CellShiharaisakiMei1");
            cell.TextWidth = this.m_ShiharaisakiMeiWidth;
            cell.TextLocation = new PointF(this.m_ShiharaibiWidth + this.m_TaishoSeisanbiWidth + m_DenpyoNoWidth, 0);
            kotei.Cells.Add(cell);

            cell = this.CreateCellText("CellKamoku");
            cell.TextWidth = this.m_KamokuWidth;
            cell.TextLocation = new PointF(this.m_ShiharaisakiMeiWidth + this.m_TaishoSeisanbiWidth + this.m_ShiharaibiWidth + this.m_DenpyoNoWidth, 0);
            kotei.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(kotei);

            #endregion //固定列

            #region 種別列

            syubetsu = new TormetoColumn("ColSyubetsu");

            cell = this.CreateCellText("CellSyubetsu");
            syubetsu.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(syubetsu);

            #endregion //種別列

            #region 支払額列

            shiharaiGaku = new TormetoColumn("ColShiharaiGaku");

            // Every amount column uses a number cell. Its text is supplied by
            // DemandCellDataSyubetsu or DemandCellDataDoretsu, depending on the display type.
            cell = this.CreateCellNumber("CellShiharaiGaku");
            shiharaiGaku.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(shiharaiGaku);

            #endregion //支払額列

            #region 現金列

            genkin = new TormetoColumn("ColGenkin");

            cell = this.CreateCellNumber("CellGenkin");
            genkin.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(genkin);

            #endregion //現金列

            #region 小切手列

            kogite = new TormetoColumn("ColKogite");

            cell = this.CreateCellNumber("CellKogite");
            kogite.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(kogite);

            #endregion //小切手列

            #region 振込列

            furikomi = new TormetoColumn("ColFurikomi");

            cell = this.CreateCellNumber("CellFurikomi");
            furikomi.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(furikomi);

            #endregion //振込列

            #region 手形列

            tegata = new TormetoColumn("ColTegata");

            cell = this.CreateCellNumber("CellTegata");
            tegata.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(tegata);

            #endregion //手形列

            #region 相殺列

            sosai = new TormetoColumn("ColSosai");

            cell = this.CreateCellNumber("CellSosai");
            sosai.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(sosai);

            #endregion //相殺列

            #region 値引列

            nebiki = new TormetoColumn("ColNebiki");

            cell = this.CreateCellNumber("CellNebiki");
            nebiki.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(nebiki);

            #endregion //値引列

            #region その他列

            sonota = new TormetoColumn("ColSonota");

            cell = this.CreateCellNumber("CellSonota");
            sonota.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(sonota);

            #endregion //その他列

            #region 電子債権列

            densai = new TormetoColumn("ColDensai");

            cell = this.CreateCellNumber("CellDensai");
            densai.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(densai);

            #endregion //電子債権列

            #region 選択外列

            sentakugai = new TormetoColumn("ColSentakugai");

            cell = this.CreateCellNumber("CellSentakugai");
            sentakugai.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(sentakugai);

            #endregion //選択外列

            #region 合計列

            gokei = new TormetoColumn("ColGokei");

            cell = this.CreateCellNumber("CellGokei");
            gokei.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(gokei);

            #endregion //合計列

            #region 摘要列

            tekiyomei = new TormetoColumn("ColTekiyomei");

            // The description and project cells are text cells. DemandCellDataCommon fills them
            // only on the first row of each entry.
            cell = this.CreateCellText("CellTekiyomei");
            tekiyomei.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(tekiyomei);

            #endregion //摘要列

            #region 工種コード列

            projectCode = new TormetoColumn("ColProjectCode");

            cell = this.CreateCellText("CellProjectCode");
            projectCode.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(projectCode);

            #endregion //工種コード列

            #region 工種名列

            projectCodeMei = new TormetoColumn("ColProjectCodeMei");

            cell = this.CreateCellText("CellProjectCodeMei");
            projectCodeMei.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(projectCodeMei);

            #endregion //工種名列

            // Enables user resizing for the body columns.
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.BodyColumns);

            #endregion //ボディーライン

            #region フッターライン

            // Sets how many footer rows CreateFooterColumns builds for each column, one cell per
            // row. SetFootTitle later changes this height to the number of rows actually used.
            this.PelrinixInquiryTable.ViewMain.FootTextHeight = 8;

            #region 固定列

            kotei = new TormetoColumn("ColKotei");
            kotei.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.ReportTitleBackColor);

            // CreateFooterColumns is a lazy iterator, and First enumerates only the first name, so
            // exactly one column is built. It is made of blank fixed-text cells whose captions
            // SetFootTitle writes row by row.
            TormetoColumn footCol = this.CreateFooterColumns(CellType.Fix, "ColKotei").First();
            footCol.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.ReportTitleBackColor);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(footCol);

            #endregion //固定列

            // All the other footer columns are built as number cells, including the text columns
            // such as description and project, so every column name in the header also exists in
            // the footer for the name lookups in SetColWidths and HideColumn.
            foreach (TormetoColumn res in this.CreateFooterColumns(CellType.Number, "ColSyubetsu",
                                                                                "ColShiharaiGaku",
                                                                                "ColGenkin",
                                                                                "ColKogite",
                                                                                "ColFurikomi",
                                                                                "ColTegata",
                                                                                "ColSosai",
                                                                                "ColNebiki",
                                                                                "ColSonota",
                                                                                "ColDensai",
                                                                                "ColSentakugai",
                                                                                "ColGokei",
                                                                                "ColTekiyomei",
                                                                                "ColProjectCode",
                                                                                "ColProjectCodeMei"))
            {
                this.PelrinixInquiryTable.ViewMain.FootColumns.Add(res);
            }

            // Enables user resizing for the footer columns, which AdjustColumnResizeForFoot later
            // adjusts.
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.FootColumns);

            #endregion //フッターライン
        }

        /// <summary>
        /// Yields one column per name, each holding FootTextHeight cells stacked one unit high,
        /// with row r placed at y r. Because the method uses yield, FootTextHeight is read when the
        /// caller enumerates, not when the method is called. The cell names come from
        /// FootRowCellNames[row, name], so SetFootCellValue and SetFootTitle can later find each
        /// cell by name. For example, a height of 8 gives cells for rows 0 to 7 in each column.
        /// </summary>
        private IEnumerable<TormetoColumn> CreateFooterColumns(CellType cellType, params string[] columnNames)
        {
            foreach (string name in columnNames)
            {
                TormetoColumn ret = new TormetoColumn(name);
                foreach (int rowNo in Enumerable.Range(0, (int)this.PelrinixInquiryTable.ViewMain.FootTextHeight))
                {
                    // A Fix column gets empty fixed-text cells for captions; any other cell type
                    // gets number cells for totals.
                    TormetoCell cell = cellType == CellType.Fix ? this.CreateCellFixText(this.FootRowCellNames[rowNo, name], string.Empty) : this.CreateCellNumber(this.FootRowCellNames[rowNo, name]);
                    cell.TextLocation = new PointF(0, rowNo);
                    cell.TextHeight = 1;
                    ret.Cells.Add(cell);
                }
                yield return ret;
            }
        }

        #endregion //ビュー初期設定

        #region TreeView初期設定

        /// <summary>
        /// TreeViewの初期化を行います。
        /// </summary>
        private void CreateTreeViewNodes()
        {
            // Without a Key1 grouping there is no tree. All rows are loaded through
            // FindDisplayEntity with an empty key, the view's row count is set from them, and the
            // footer captions are rebuilt.
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
            {
                this.ViewDocument.DisplayEntity = this.ReportController.FindDisplayEntity(string.Empty);
                this.PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count;
                this.SetFootTitle();
            }
            else
            {
                string name = string.Empty;
                // Groups only the PELRINIX rows by Key1 code and name, and adds one root node per
                // code. If one code appears with two names, two groups result, but the
                // ContainsKeyOnBinary check keeps only the first node for that code.
                foreach (var group in this.ViewDocument.ReportResult.Where(target => target.DataKubun == BES6300.DataKubunType.PELRINIX).GroupBy(target => new { Code = target.Key1Code, Name = target.Key1Mei1 }))
                {
                    if (!this.PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary(group.Key.Code))
                    {
                        // Department codes are formatted with the department digit setting; every
                        // other Key1 goes through EditCode with the key and SysInfo.
                        if (this.ReportController.CurrentCondition.Key1 == KomokuID.BumonCode)
                        {
                            name = KomokuEdit.EditFormBumonGroupCode(this.ReportController.SysInfo.BumonKeta, group.Key.Code, group.Key.Name);
                        }
                        else
                        {
                            name = KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, group.Key.Code, group.Key.Name);
                        }

                        TreeNode node = this.PelrinixInquiryTable.TreeView.Nodes.Add(group.Key.Code, name);
                        // The node's Tag holds the raw code. SetFootTitle, SetTotalRow and
                        // MainForm_TreeViewAfterSelect cast it back to string to filter rows and
                        // totals.
                        node.Tag = group.Key.Code;
                    }
                }

                // Selects the first group node, if any exist; when no rows produced nodes, nothing
                // is selected.
                if (this.PelrinixInquiryTable.TreeView.Nodes.Count > 0)
                {
                    this.TreeViewSelectedNode = this.PelrinixInquiryTable.TreeView.Nodes[0];
                }
            }

            // Focus moves to the table in both branches, after the rows or nodes are set up.
            this.PelrinixInquiryTable.FocusFirst();
        }

        /// <summary>
        /// Writes the captions into the fixed footer column and sets how many footer rows show.
        /// Before any result exists, it uses fixed captions: one period-total row without Key1, or
        /// two rows with the controller's GotoTotalTitle above the period total. Once results
        /// exist, each caption from GetTotalCaptions fills the next row, and the number written
        /// becomes FootTextHeight. For example, three captions fill rows 0 to 2, giving a height of
        /// 3.
        /// </summary>
        private void SetFootTitle()
        {
            // The column is looked up before the null checks because both paths write into it.
            TormetoColumn col = this.PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"];
            if (this.ViewDocument == null || this.ViewDocument.ReportResult == null)
            {
                if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
                {
                    this.PelrinixInquiryTable.ViewMain.FootTextHeight = 1;
                    col.Cells[this.FootRowCellNames[0].Kotei].CellStyle.FixText = "期 間  合 計";
                    return;
                }

                this.PelrinixInquiryTable.ViewMain.FootTextHeight = 2;
                col.Cells[this.FootRowCellNames[0].Kotei].CellStyle.FixText = this.ReportController.GotoTotalTitle;
                col.Cells[this.FootRowCellNames[1].Kotei].CellStyle.FixText = "期 間  合 計";

                return;
            }

            int footRowNo = 0;
            // The ?. operator passes a null key when no node is selected, as happens when Key1 is
            // None and the tree is hidden.
            foreach (string caption in this.ReportController.GetTotalCaptions(this.ViewDocument.ReportResult, (string)this.TreeViewSelectedNode?.Tag))
            {
                col.Cells[this.FootRowCellNames[footRowNo++].Kotei].CellStyle.FixText = caption;
            }

            this.PelrinixInquiryTable.ViewMain.FootTextHeight = footRowNo;
        }

        /// <summary>
        /// Formats an amount with zero decimal digits in the Kingaku style, and writes it into the
        /// named footer cell. When zeroSapless is true, a zero amount is not displayed.
        /// </summary>
        private void SetFootCellValue(string footCellName, decimal kingakuValue, bool zeroSapless)
        {
            string dispString = ClTool.GetDisplayString(kingakuValue, Digit.Zero, NumericEditType.Kingaku, zeroSapless, false);
            this.PelrinixInquiryTable.ViewMain.SetFootCellValue(footCellName, dispString);
        }

        /// <summary>
        /// Writes one footer row per total entity from GetTotalEntities for the selected node, in
        /// the same order as the captions from SetFootTitle. In Syubetsu mode each type total hides
        /// a zero when that type had no data, while the grand total always shows. In the other
        /// mode, only the single payment amount is written.
        /// </summary>
        private void SetTotalRow(List<BES6300> reportResult)
        {
            int footRowNo = 0;
            foreach (BES6300 entity in this.ReportController.GetTotalEntities(reportResult, (string)this.TreeViewSelectedNode?.Tag))
            {
                if (this.ReportController.CurrentCondition.KingakuDisplayType == PaymentsDisplayType.Syubetsu)
                {
                    this.SetFootCellValue(this.FootRowCellNames[footRowNo].Genkin, entity.Genkin, !entity.ExistDataGenkin);
                    this.SetFootCellValue(this.FootRowCellNames[footRowNo].Kogite, entity.Kogite, !entity.ExistDataKogite);
                    this.SetFootCellValue(this.FootRowCellNames[footRowNo].Furikomi, entity.Furikomi, !entity.ExistDataFurikomi);
                    this.SetFootCellValue(this.FootRowCellNames[footRowNo].Tegata, entity.Tegata, !entity.ExistDataTegata);
                    this.SetFootCellValue(this.FootRowCellNames[footRowNo].Sosai, entity.Sosai, !entity.ExistDataSosai);
                    this.SetFootCellValue(this.FootRowCellNames[footRowNo].Nebiki, entity.Nebiki, !entity.ExistDataNebiki);
                    this.SetFootCellValue(this.FootRowCellNames[footRowNo].Sonota, entity.Sonota, !entity.ExistDataSonota);
                    this.SetFootCellValue(this.FootRowCellNames[footRowNo].Densai, entity.Densai, !entity.ExistDataDensai);
                    this.SetFootCellValue(this.FootRowCellNames[footRowNo].Sentakugai, entity.Sentakugai, !entity.ExistDataSentakugai);
                    // The row counter advances only after the last cell of the row, so all ten
                    // values of one entity share one footer row.
                    this.SetFootCellValue(this.FootRowCellNames[footRowNo++].Gokei, entity.Gokei, false);
                }
                else
                {
                    this.SetFootCellValue(this.FootRowCellNames[footRowNo++].Shiharaigaku, entity.Shiharaigaku, false);
                }
            }
        }

        #endregion //TreeView初期設定

        #endregion //初期設定

        #region イベントハンドラ

        #region ViewMain

        /// <summary>
        /// セルデータ要求イベントです。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="args">イベントデータ</param>
        private void DemandCellDataCommon(object sender, DemandCellEventArgs args)
        {
            // Before the actual rows are read, both locals start as new entities. On row 0 the
            // previous-row entity stays a fresh BES6300, so previous-row comparisons on that row
            // use its default field values.
            BES6300 reportEntity = new BES6300();
            BES6300 prereportEntity = new BES6300();
            // A new row-cell style is made for each call, and it is attached to args only in the
            // branches that change borders or alignment.
            TormetoRowCell rowcell = new TormetoRowCell(args.Name);

            //対象行の情報を取得します。
            reportEntity = this.ViewDocument.DisplayEntity[args.RowIndex];

            if (args.RowIndex > 0)
            {
                prereportEntity = this.ViewDocument.DisplayEntity[args.RowIndex - 1];
            }

            switch (args.Name)
            {
                // The full-width heading cell gets text only on OFFLINE rows: a ■ mark followed by
                // the Key2 code and name, formatted with the department digits when Key2 is the
                // department, otherwise through EditCode.
                case "Key2MeiCell_KOTEI":
                    if (reportEntity.DataKubun == BES6300.DataKubunType.OFFLINE)
                    {
                        if (this.ReportController.CurrentCondition.Key2 == KomokuID.BumonCode)
                        {
                            args.NewValue = "■" + KomokuEdit.EditFormBumonGroupCode(this.ReportController.CurrentCondition.SysInfo.BumonKeta, reportEntity.Key2Code, reportEntity.Key2Mei1);
                        }
                        else
                        {
                            args.NewValue = "■" + KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, reportEntity.Key2Code, reportEntity.Key2Mei1);
                        }
                    }
                    break;

                // For PELRINIX rows, a zero date or a date that GetEnabledShiharaibi suppresses
                // returns early and leaves NewValue unset, so the cell stays blank. OFFLINE rows
                // drop the border so the spanning heading is not cut by cell lines.
                case "CellShiharaibi":
                    switch (reportEntity.DataKubun)
                    {
                        case BES6300.DataKubunType.PELRINIX:
                            if (reportEntity.Shiharaibi == (IntDate)0)
                            {
                                return;
                            }
                            if (!this.GetEnabledShiharaibi(reportEntity, prereportEntity))
                            {
                                return;
                            }
                            args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, 1, (int)reportEntity.Shiharaibi);
                            break;

                        case BES6300.DataKubunType.OFFLINE:
                            args.RowCell = rowcell;
                            args.RowCell.CellStyle.Border = BorderStyle.None;
                            break;
                    }
                    break;

                // A border on all four sides is applied first for every row, then removed for
                // OFFLINE rows. Other rows are blank when the cell is disabled or the date is
                // zero, and otherwise show the date formatted with the calendar setting.
                case "CellTaishoSeisanbi":
                    args.RowCell = rowcell;
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.Right |
                         CellBorderSide.Left |
                         CellBorderSide.Top |
                         CellBorderSide.Bottom;
                    if (reportEntity.DataKubun == BES6300.DataKubunType.OFFLINE)
                    {
                        args.RowCell.CellStyle.Border = BorderStyle.None;
                        break;
                    }

                    if (!this.GetEnabledTaishoSeisanbi(reportEntity, prereportEntity))
                    {
                        args.NewValue = "";
                        break;
                    }

                    if (reportEntity.TaishoSeisanbi != (IntDate)0)
                    {
                        args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, 1, (int)reportEntity.TaishoSeisanbi);
                    }
                    else
                    {
                        args.NewValue = "";
                    }
                    break;

                // The payee cell carries the subtotal labels. GOKEI rows show a centered total
                // label. KAIKEI rows show the Key2 group name with an accounts-payable label.
                // MIHARAI and MAEBARAI rows show only an indented short label when they directly
                // follow another subtotal row of the same block; otherwise they repeat the group
                // name.
                case "CellShiharaisakiMei1":
                    switch (reportEntity.DataKubun)
                    {
                        case BES6300.DataKubunType.OFFLINE:
                            args.RowCell = rowcell;
                            args.RowCell.CellStyle.Border = BorderStyle.None;
                            break;

                        case BES6300.DataKubunType.GOKEI:
                            args.RowCell = rowcell;
                            args.RowCell.CellStyle.Alignment = System.Drawing.StringAlignment.Center;
                            args.NewValue = "　　　　　　　　　合計";
                            break;

                        case BES6300.DataKubunType.KAIKEI:
                            args.RowCell = rowcell;
                            args.RowCell.CellStyle.Alignment = System.Drawing.StringAlignment.Center;
                            args.NewValue = "【" + KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, true) + "計】　買掛";
                            break;

                        case BES6300.DataKubunType.MIHARAI:
                            args.RowCell = rowcell;
                            args.RowCell.CellStyle.Alignment = System.Drawing.StringAlignment.Center;
                            if (prereportEntity.DataKubun == BES6300.DataKubunType.KAIKEI)
                            {
                                args.NewValue = "　　　　　　　　　未払";
                            }
                            else
                            {
                                args.NewValue = "【" + KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, true) + "計】　未払";
                            }
                            break;

                        case BES6300.DataKubunType.MAEBARAI:
                            args.RowCell = rowcell;
                            args.RowCell.CellStyle.Alignment = System.Drawing.StringAlignment.Center;
                            // ElementAtOrDefault returns null for an index before the start, which
                            // the ?? turns into PELRINIX. This makes the checks one and two rows
                            // back safe on rows 0 and 1. For example, with KAIKEI at row 5,
                            // MIHARAI at row 6 and MAEBARAI at row 7, row 7 sees MIHARAI one row
                            // back and gets the short label; with KAIKEI at row 5 and MAEBARAI at
                            // row 6, it sees KAIKEI one row back and also does.
                            if (new BES6300.DataKubunType[] { BES6300.DataKubunType.KAIKEI, BES6300.DataKubunType.MIHARAI }.Contains(this.ViewDocument.DisplayEntity.ElementAtOrDefault(args.RowIndex - 1)?.DataKubun ?? BES6300.DataKubunType.PELRINIX) ||
                                new BES6300.DataKubunType[] { BES6300.DataKubunType.KAIKEI, BES6300.DataKubunType.MIHARAI }.Contains(this.ViewDocument.DisplayEntity.ElementAtOrDefault(args.RowIndex - 2)?.DataKubun ?? BES6300.DataKubunType.PELRINIX))
                            {
                                args.NewValue = "　　　　　　　　　前払";
                            }
                            else
                            {
                                args.NewValue = "【" + KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, true) + "計】　前払";
                            }
                            break;

                        case BES6300.DataKubunType.PELRINIX:
                            // A PELRINIX row shows the payee code and both names only when
                            // GetEnabledShiharaisaki reports a new group; otherwise the cell is
                            // blanked.
                            if (!this.GetEnabledShiharaisaki(reportEntity, prereportEntity))
                            {
                                args.NewValue = "";
                                break;
                            }
                            args.NewValue = KomokuEdit.EditCode(KomokuID.ShiharaisakiCode, this.ReportController.SysInfo, reportEntity.ShiharaisakiCode, reportEntity.ShiharaisakiMei1, reportEntity.ShiharaisakiMei2);
                            break;
                    }
                    break;

                case "CellDenpyoNo":
                    switch (reportEntity.DataKubun)
                    {
                        case BES6300.DataKubunType.PELRINIX:
                            // The voucher number is shown only on the first of consecutive rows
                            // with the same HeaderId, so each voucher's number appears once per
                            // run of rows.
                            if (prereportEntity.HeaderId == reportEntity.HeaderId)
                            {
                                args.NewValue = "";
                            }
                            else
                            {
                                args.NewValue = reportEntity.DenpyoNo;
                            }
                            break;

                        case BES6300.DataKubunType.OFFLINE:
                            args.RowCell = rowcell;
                            args.RowCell.CellStyle.Border = BorderStyle.None;
                            break;
                    }
                    break;

                case "CellKamoku":
                    switch (reportEntity.DataKubun)
                    {
                        case BES6300.DataKubunType.PELRINIX:
                            // The category is shown only on the entry's first row; any value
                            // outside the three mapped kinds shows as blank.
                            if (!reportEntity.IsFirstRow)
                            {
                                return;
                            }
                            switch (reportEntity.Kamoku)
                            {
                                case NSKamokuType.KaiKake:
                                    args.NewValue = "買掛";
                                    break;

                                case NSKamokuType.MiHarai:
                                    args.NewValue = "未払";
                                    break;

                                case NSKamokuType.MaeBarai:
                                    args.NewValue = "前払";
                                    break;

                                default:
                                    args.NewValue = "";
                                    break;
                            }
                            break;

                        case BES6300.DataKubunType.OFFLINE:
                            args.RowCell = rowcell;
                            args.RowCell.CellStyle.Border = BorderStyle.None;
                            break;
                    }
                    break;

                case "CellTekiyomei":
                    // Description and both project cells also appear only on the first row.
                    // Returning early leaves NewValue unset, so the other rows stay blank.
                    if (!reportEntity.IsFirstRow)
                    {
                        return;
                    }
                    args.NewValue = reportEntity.Tekiyo;
                    break;

                case "CellProjectCode":
                    if (!reportEntity.IsFirstRow)
                    {
                        return;
                    }
                    args.NewValue = reportEntity.ProCode;
                    break;

                case "CellProjectCodeMei":
                    if (!reportEntity.IsFirstRow)
                    {
                        return;
                    }
                    args.NewValue = reportEntity.ProMei;
                    break;
            }
        }

        /// <summary>
        /// Decides whether the payment date repeats on this row. After a non-PELRINIX row, the date
        /// is always shown. Otherwise it depends on Key3: sorting by payment date shows it only
        /// when the date changes, while sorting by settlement date or payment type shows it when
        /// the voucher HeaderId changes. Any other Key3 throws TormetoException, so Key3 must be
        /// one of these three.
        /// </summary>
        private bool GetEnabledShiharaibi(BES6300 report, BES6300 preReport)
        {
            if (preReport.DataKubun != BES6300.DataKubunType.PELRINIX)
            {
                return true;
            }

            bool result;
            switch (this.ReportController.CurrentCondition.Key3)
            {
                case KomokuID.Shiharaibi:
                    result = preReport.Shiharaibi != report.Shiharaibi;
                    break;

                case KomokuID.TaishoSeisanbi:
                case KomokuID.PelrinixShiharaiSyubetsu:
                    result = preReport.HeaderId != report.HeaderId;
                    break;

                default:
                    throw new TORMETO.BaseFramework.TormetoException();
            }

            return result;
        }

        /// <summary>
        /// Payee counterpart of the rule above. The name is shown after any non-PELRINIX row, when
        /// the payee code changes under the payment-type sort, and when the voucher changes under
        /// the other two sorts; any other Key3 throws.
        /// </summary>
        private bool GetEnabledShiharaisaki(BES6300 report, BES6300 preReport)
        {
            if (preReport.DataKubun != BES6300.DataKubunType.PELRINIX)
            {
                return true;
            }

            bool result;
            switch (this.ReportController.CurrentCondition.Key3)
            {
                case KomokuID.Shiharaibi:
                    result = preReport.HeaderId != report.HeaderId;
                    break;

                case KomokuID.PelrinixShiharaiSyubetsu:
                    result = preReport.ShiharaisakiCode != report.ShiharaisakiCode;
                    break;

                case KomokuID.TaishoSeisanbi:
                    result = preReport.HeaderId != report.HeaderId;
                    break;
                default:
                    throw new TORMETO.BaseFramework.TormetoException();
            }

            return result;
        }

        private bool GetEnabledTaishoSeisanbi(BES6300 report, BES6300 preReport)
        {
            // The settlement date is blank on every row unless the settlement-date condition is
            // set or Key3 sorts by it. This matches SetColWidths, which sets the cell width to
            // zero in that case.
            if (!this.ReportController.CurrentCondition.IsSeisanDate &&
                this.ReportController.CurrentCondition.Key3 != KomokuID.TaishoSeisanbi)
            {
                return false;
            }

            if (preReport.DataKubun != BES6300.DataKubunType.PELRINIX)
            {
                return true;
            }

            bool result;
            // Under the settlement-date sort the date repeats only when it changes; under the
            // other two sorts it appears when the voucher changes. Any other Key3 throws.
            switch (this.ReportController.CurrentCondition.Key3)
            {
                case KomokuID.Shiharaibi:
                case KomokuID.PelrinixShiharaiSyubetsu:
                    result = preReport.HeaderId != report.HeaderId;
                    break;

                case KomokuID.TaishoSeisanbi:
                    result = preReport.TaishoSeisanbi != report.TaishoSeisanbi;
                    break;

                default:
                    throw new TORMETO.BaseFramework.TormetoException();
            }

            return result;
        }

        #endregion //ViewMain

        #region 集計条件（種別別）のイベントハンドラ

        /// <summary>
        /// 金額データをビュー表示用の文字列に変換して返します。
        /// </summary>
        /// <param name="kingakuValue">金額</param>
        /// <param name="zeroSapless">ゼロを表示しない場合はtrue</param>
        /// <returns>表示用の文字列</returns>
        private static string GetDisplayString_KingakuTotal(decimal kingakuValue, bool zeroSapless)
        {
            // Uses the same formatting as the footer: zero decimal digits in the Kingaku style,
            // with zero hidden when zeroSapless is true.
            return ClTool.GetDisplayString(kingakuValue, Digit.Zero,
                                          NumericEditType.Kingaku, zeroSapless, false);
        }

        /// <summary>
        /// 種別別の場合のセルデータ要求イベントです。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="args">イベントデータ</param>
        private void DemandCellDataSyubetsu(object sender, DemandCellEventArgs args)
        {
            // Runs after DemandCellDataCommon on the same args; the cell names do not overlap, so
            // neither handler overwrites the other. OFFLINE heading rows get no amounts. On
            // PELRINIX rows a zero amount is always hidden, and on subtotal rows it is hidden only
            // when that type had no data. For example, a subtotal with ExistDataGenkin true and
            // cash 0 shows 0, while a detail row with cash 0 shows nothing. The total column never
            // hides zero.
            BES6300 reportEntity = new BES6300();
            TormetoRowCell rowcell = new TormetoRowCell(args.Name);

            //対象行の情報を取得します。
            reportEntity = this.ViewDocument.DisplayEntity[args.RowIndex];

            switch (args.Name)
            {
                case "CellGenkin":
                    if (reportEntity.DataKubun != BES6300.DataKubunType.OFFLINE)
                    {
                        args.NewValue = GetDisplayString_KingakuTotal(reportEntity.Genkin,
                            reportEntity.DataKubun == BES6300.DataKubunType.PELRINIX ||
                            !reportEntity.ExistDataGenkin);
                    }
                    break;

                case "CellKogite":
                    if (reportEntity.DataKubun != BES6300.DataKubunType.OFFLINE)
                    {
                        args.NewValue = GetDisplayString_KingakuTotal(reportEntity.Kogite,
                            reportEntity.DataKubun == BES6300.DataKubunType.PELRINIX ||
                            !reportEntity.ExistDataKogite);
                    }
                    break;

                case "CellFurikomi":
                    if (reportEntity.DataKubun != BES6300.DataKubunType.OFFLINE)
                    {
                        args.NewValue = GetDisplayString_KingakuTotal(reportEntity.Furikomi,
                            reportEntity.DataKubun == BES6300.DataKubunType.PELRINIX ||
                            !reportEntity.ExistDataFurikomi);
                    }
                    break;

                case "CellTegata":
                    if (reportEntity.DataKubun != BES6300.DataKubunType.OFFLINE)
                    {
                        args.NewValue = GetDisplayString_KingakuTotal(reportEntity.Tegata,
                            reportEntity.DataKubun == BES6300.DataKubunType.PELRINIX ||
                            !reportEntity.ExistDataTegata);
                    }
                    break;

                case "CellSosai":
                    if (reportEntity.DataKubun != BES6300.DataKubunType.OFFLINE)
                    {
                        args.NewValue = GetDisplayString_KingakuTotal(reportEntity.Sosai,
                            reportEntity.DataKubun == BES6300.DataKubunType.PELRINIX ||
                            !reportEntity.ExistDataSosai);
                    }
                    break;

                case "CellNebiki":
                    if (reportEntity.DataKubun != BES6300.DataKubunType.OFFLINE)
                    {
                        args.NewValue = GetDisplayString_KingakuTotal(reportEntity.Nebiki,
                            reportEntity.DataKubun == BES6300.DataKubunType.PELRINIX ||
                            !reportEntity.ExistDataNebiki);
                    }
                    break;

                case "CellSonota":
                    if (reportEntity.DataKubun != BES6300.DataKubunType.OFFLINE)
                    {
                        args.NewValue = GetDisplayString_KingakuTotal(reportEntity.Sonota,
                            reportEntity.DataKubun == BES6300.DataKubunType.PELRINIX ||
                            !reportEntity.ExistDataSonota);
                    }
                    break;

                case "CellDensai":
                    if (reportEntity.DataKubun != BES6300.DataKubunType.OFFLINE)
                    {
                        args.NewValue = GetDisplayString_KingakuTotal(reportEntity.Densai,
                            reportEntity.DataKubun == BES6300.DataKubunType.PELRINIX ||
                            !reportEntity.ExistDataDensai);
                    }
                    break;

                case "CellSentakugai":
                    if (reportEntity.DataKubun != BES6300.DataKubunType.OFFLINE)
                    {
                        args.NewValue = GetDisplayString_KingakuTotal(reportEntity.Sentakugai,
                            reportEntity.DataKubun == BES6300.DataKubunType.PELRINIX ||
                            !reportEntity.ExistDataSentakugai);
                    }
                    break;

                case "CellGokei":
                    if (reportEntity.DataKubun != BES6300.DataKubunType.OFFLINE)
                    {
                        args.NewValue = GetDisplayString_KingakuTotal(reportEntity.Gokei, false);
                    }
                    break;
            }
        }

        /// <summary>
        /// 土連の場合のセルデータ要求イベントです。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="args">イベントデータ</param>
        private void DemandCellDataDoretsu(object sender, DemandCellEventArgs args)
        {
            // Single-amount layout. The type cell shows the SysInfo name of the row's payment type
            // only on PELRINIX rows, and a type outside the eight cases leaves it unset. The
            // amount is shown on every non-OFFLINE row, with zeros displayed.
            BES6300 reportEntity = new BES6300();
            TormetoRowCell rowcell = new TormetoRowCell(args.Name);

            //対象行の情報を取得します。
            reportEntity = this.ViewDocument.DisplayEntity[args.RowIndex];

            switch (args.Name)
            {
                case "CellSyubetsu":
                    if (reportEntity.DataKubun == BES6300.DataKubunType.PELRINIX)
                    {
                        switch (reportEntity.Syubetsu)
                        {
                            case BES6300.SyubetsuType.Genkin:
                                args.NewValue = this.ReportController.SysInfo.ShiharaiSyubetsuGenkinMei;
                                break;

                            case BES6300.SyubetsuType.Kogite:
                                args.NewValue = this.ReportController.SysInfo.ShiharaiSyubetsuKogiteMei;
                                break;

                            case BES6300.SyubetsuType.Furikomi:
                                args.NewValue = this.ReportController.SysInfo.ShiharaiSyubetsuFurikomiMei;
                                break;

                            case BES6300.SyubetsuType.Tegata:
                                args.NewValue = this.ReportController.SysInfo.ShiharaiSyubetsuTegataMei;
                                break;

                            case BES6300.SyubetsuType.Sosai:
                                args.NewValue = this.ReportController.SysInfo.ShiharaiSyubetsuSosaiMei;
                                break;

                            case BES6300.SyubetsuType.Nebiki:
                                args.NewValue = this.ReportController.SysInfo.ShiharaiSyubetsuNebikiMei;
                                break;

                            case BES6300.SyubetsuType.Sonota:
                                args.NewValue = this.ReportController.SysInfo.ShiharaiSyubetsuSonotaMei;
                                break;

                            case BES6300.SyubetsuType.Densai:
                                args.NewValue = this.ReportController.SysInfo.ShiharaiSyubetsuDensaiMei;
                                break;
                        }
                    }
                    break;

                case "CellShiharaiGaku":
                    if (reportEntity.DataKubun != BES6300.DataKubunType.OFFLINE)
                    {
                        args.NewValue = ClTool.GetDisplayString(reportEntity.Shiharaigaku, Digit.Zero,
                                                          NumericEditType.Kingaku, false, false);
                    }
                    break;
            }
        }

        #endregion //集計条件（種別別）のイベントハンドラ

        #region 範囲入力項目のイベントハンドラ

        /// <summary>
        /// 入力エラーチェックを行います。
        /// </summary>
        /// <returns>妥当：true、不当：false</returns>
        public override bool ValidateFormItemValues()
        {
            // CompleteCurrent and Exchange are called on both date ranges before base validation
            // runs, so that step sees the controls as they stand after these calls.
            this.RangeDate.CompleteCurrent();
            this.RangeDate.Exchange();

            this.RangeSeisanDate.CompleteCurrent();
            this.RangeSeisanDate.Exchange();

            return base.ValidateFormItemValues();
        }



        /// <summary>
        /// コントロールの初期値を設定します。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            //TreeViewのルートノードに表示する名前を指定します。
            this.PelrinixInquiryTable.TreeViewTitle = this.ReportController.SysInfo.GetName(this.ReportController.CurrentCondition.Key1, false);

            //支払日
            this.RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            this.RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;

            //対象精算日
            this.RangeSeisanDate.FromIntDate = this.ReportController.CurrentCondition.CalcSeisanDateFrom;
            this.RangeSeisanDate.ToIntDate = this.ReportController.CurrentCondition.CalcSeisanDateTo;

            //伝票No
            this.RangeNumberBoxDen.TextFrom = this.ReportController.CurrentCondition.CalcNoFrom == 0 ? string.Empty : this.ReportController.CurrentCondition.CalcNoFrom.ToString();
            this.RangeNumberBoxDen.TextTo = this.ReportController.CurrentCondition.CalcNoTo == 0 ? string.Empty : this.ReportController.CurrentCondition.CalcNoTo.ToString();

            // Called at this point, SetFootTitle usually takes its no-result path, so the footer
            // shows the fixed period-total captions until data arrives.
            this.SetFootTitle();
        }

        /// <summary>
        /// 各コントロールの保持している値を取得するメソッドです。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            //支払日
            this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
            this.ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;

            //対象精算日
            this.ReportController.CurrentCondition.CalcSeisanDateFrom = this.RangeSeisanDate.FromIntDate;
            this.ReportController.CurrentCondition.CalcSeisanDateTo = this.RangeSeisanDate.ToIntDate;

            //伝票No
            this.ReportController.CurrentCondition.CalcNoFrom = string.IsNullOrEmpty(this.RangeNumberBoxDen.TextFrom) ?
                                                                0 : int.Parse(this.RangeNumberBoxDen.TextFrom);

            // int.Parse runs only on non-empty text. The MaxLength of at most 8 digits set in
            // InitializeControls keeps the value, at most 99999999, within int range.
            this.ReportController.CurrentCondition.CalcNoTo = string.IsNullOrEmpty(this.RangeNumberBoxDen.TextTo) ?
                                                              0 : int.Parse(this.RangeNumberBoxDen.TextTo);
        }




        #endregion //範囲入力のイベントハンドラ

        #region TreeView

        /// <summary>
        /// TreeViewで選択行が変更された後に発生します。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="args">イベントデータ</param>
        protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
        {
            // The view is emptied and its row count set to zero before DisplayEntity is replaced,
            // so no rows exist while the list changes.
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
            this.TreeViewSelectedNode = this.PelrinixInquiryTable.TreeView.SelectedNode;

            // Loads the rows for the selected node's code; the new count then becomes the view's
            // row count.
            this.ViewDocument.DisplayEntity = this.ReportController.FindDisplayEntity((string)this.TreeViewSelectedNode.Tag);
            this.PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count();

            // Footer captions and totals are rebuilt for the new node, and UpdateViewHelper shows
            // the no-data message when this node has no rows.
            this.SetFootTitle();

            this.UpdateViewHelper(this.ViewDocument.Canceled, this.ViewDocument);
        }

        #endregion

        #region プレビュー部

        /// <summary>
        /// 画面表示の場合、セルのデータを取得時に発生するイベントです
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="args">イベントデータ</param>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // The common handler fills the fixed and text cells; then exactly one amount handler
            // runs, chosen by KingakuDisplayType, in the same way SetColWidths chooses which
            // columns to show.
            this.DemandCellDataCommon(sender, args);
            if (this.ReportController.CurrentCondition.KingakuDisplayType == PaymentsDisplayType.Syubetsu)
            {
                this.DemandCellDataSyubetsu(sender, args);
            }
            else
            {
                this.DemandCellDataDoretsu(sender, args);
            }
        }

        /// <summary>
        /// ユーザーによってカラムの幅が変更された後に発生するイベントです
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="e">イベントデータ</param>
        protected override void ViewMain_ColumnUserResized(object sender, ColumnUserResizedEventArgs e)
        {
            // The base handler runs first; then the cells inside the fixed column are kept in
            // step, because that column's width is spread across several cells.
            base.ViewMain_ColumnUserResized(sender, e);
            TormetoView view = this.PelrinixInquiryTable.ViewMain;

            if (e.ResizedTarget == ResizedTarget.Head && e.TargetName == "ColKotei")
            {
                // Dragging the header edge of the fixed column resizes its last cell, which
                // SortCells leaves as the rightmost one.
                TormetoColumn col = view.HeadColumns[e.TargetName];
                //幅が最小単位を下回った場合の処理を行います。
                if (col.Cells[col.Cells.Count - 1].TextWidth + e.IncreasedWidth < MinColumnWidth)
                {
                    // The increase is clamped so the cell ends exactly at MinColumnWidth. For
                    // example, with a last cell of 60, a minimum of 20 and a drag of -50, the
                    // result would be 10, so the increase becomes -(60 - 20) = -40 and the cell
                    // ends at 20.
                    e.IncreasedWidth = -1 * (col.Cells[col.Cells.Count - 1].TextWidth - MinColumnWidth);
                }

                TormetoCell cell = col.Cells[col.Cells.Count - 1];
                cell.TextWidth += e.IncreasedWidth;

                // The body's last cell is the body counterpart of the same cell, and the spanning
                // heading cell grows by the same amount, so the header, body and heading stay
                // aligned.
                col = view.BodyColumns[e.TargetName];
                TormetoCell bodyCell = col.Cells[col.Cells.Count - 1];
                bodyCell.TextWidth += e.IncreasedWidth;

                TormetoCell extKotei = col.Cells["Key2MeiCell_KOTEI"];
                extKotei.TextWidth += e.IncreasedWidth;
            }
            else if (e.ResizedTarget == ResizedTarget.Body)
            {
                // A resize in the body is passed to AdjustColumnResize for the header and body
                // fixed columns and to AdjustColumnResizeForFoot for the footer; the spanning
                // heading cell is widened by the same increase.
                this.AdjustColumnResize(view.HeadColumns["ColKotei"], e);

                TormetoCell cell = view.BodyColumns["ColKotei"].Cells["Key2MeiCell_KOTEI"];
                cell.TextWidth += e.IncreasedWidth;

                this.AdjustColumnResize(view.BodyColumns["ColKotei"], e);
                this.AdjustColumnResizeForFoot(view.FootColumns["ColKotei"], e);
            }
        }

        /// <summary>
        /// 列幅を設定を行います。
        /// </summary>
        protected override void SetColWidths()
        {
            // Applies the saved widths. An item naming a real column sets the header, body and
            // footer width of that column. Items for the five fixed-area cells set both the header
            // and body cell and add to bunruiWidth, which then becomes the width of the whole
            // fixed column and of the heading cell. For example, 80 + 70 + 150 + 60 = 360 without
            // settlement date, or 450 with a 90-wide settlement date.
            float bunruiWidth = 0;
            foreach (KomokuItem komokuItem in this.ReportController.KomokuColumnList)
            {
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[komokuItem.ColumnName] != null)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[komokuItem.ColumnName].TextWidth = komokuItem.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[komokuItem.ColumnName].TextWidth = komokuItem.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.FootColumns[komokuItem.ColumnName].TextWidth = komokuItem.ColumnWidth;
                    continue;
                }

                switch (komokuItem.Name)
                {
                    case "Shiharaibi":
                        bunruiWidth += komokuItem.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["CellShiharaibi"].TextWidth = komokuItem.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["CellShiharaibi"].TextWidth = komokuItem.ColumnWidth;
                        break;

                    case "TaishoSeisanbi":
                         // The lookup can find nothing after an earlier SortCells left the cell
                         // out of the column, so the null check comes first.
                         if (this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["CellTaishoSeisanbi"] != null)
                        {
                            // The settlement date counts toward the fixed width only when it is
                            // shown; otherwise both cells are set to zero width, which keeps the
                            // layout in line with GetEnabledTaishoSeisanbi.
                            if (this.ReportController.CurrentCondition.IsSeisanDate ||
                            this.ReportController.CurrentCondition.Key3 == KomokuID.TaishoSeisanbi)
                            {
                                bunruiWidth += komokuItem.ColumnWidth;
                                this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["CellTaishoSeisanbi"].TextWidth = komokuItem.ColumnWidth;
                                this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["CellTaishoSeisanbi"].TextWidth = komokuItem.ColumnWidth;
                            }
                            else
                            {
                                this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["CellTaishoSeisanbi"].TextWidth = 0;
                                this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["CellTaishoSeisanbi"].TextWidth = 0;
                            }
                        }
                       
                        break;
                    case "DenpyoNo":
                        bunruiWidth += komokuItem.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["CellDenpyoNo"].TextWidth = komokuItem.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["CellDenpyoNo"].TextWidth = komokuItem.ColumnWidth;
                        break;
                    case "ShiharaisakiMei1":
                        bunruiWidth += komokuItem.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["CellShiharaisakiMei1"].TextWidth = komokuItem.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["CellShiharaisakiMei1"].TextWidth = komokuItem.ColumnWidth;
                        break;
                    case "Kamoku":
                        bunruiWidth += komokuItem.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["CellKamoku"].TextWidth = komokuItem.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["CellKamoku"].TextWidth = komokuItem.ColumnWidth;
                        break;
                    case "TreeView":
                        // The TreeView item holds the splitter distance rather than a column
                        // width; it is cast to int.
                        this.PelrinixInquiryTable.SplitterDistance = (int)komokuItem.ColumnWidth;
                        break;
                }
            }
            this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"].TextWidth = bunruiWidth;
            this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKotei"].TextWidth = bunruiWidth;
            this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["Key2MeiCell_KOTEI"].TextWidth = bunruiWidth;
            this.PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].TextWidth = bunruiWidth;          

            // The tree pane is shown only when rows are grouped by Key1, matching
            // CreateTreeViewNodes.
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
            {
                this.PelrinixInquiryTable.TreeViewVisible = false;
            }
            else
            {
                this.PelrinixInquiryTable.TreeViewVisible = true;
            }

            // In the Syubetsu layout, each unselected payment type is hidden. The out-of-selection
            // column appears only when IsFukusyubetsu is set and not every type is selected. The
            // single type and amount columns are always hidden here; the other layout hides the
            // opposite set.
            if (this.ReportController.CurrentCondition.KingakuDisplayType == PaymentsDisplayType.Syubetsu)
            {
                if (!this.ReportController.CurrentCondition.IsGenkin)
                {
                    this.HideColumn("ColGenkin");
                }

                if (!this.ReportController.CurrentCondition.IsKogite)
                {
                    this.HideColumn("ColKogite");
                }

                if (!this.ReportController.CurrentCondition.IsFurikomi)
                {
                    this.HideColumn("ColFurikomi");
                }

                if (!this.ReportController.CurrentCondition.IsTegata)
                {
                    this.HideColumn("ColTegata");
                }

                if (!this.ReportController.CurrentCondition.IsSosai)
                {
                    this.HideColumn("ColSosai");
                }

                if (!this.ReportController.CurrentCondition.IsNebiki)
                {
                    this.HideColumn("ColNebiki");
                }

                if (!this.ReportController.CurrentCondition.IsSonota)
                {
                    this.HideColumn("ColSonota");
                }

                if (!this.ReportController.CurrentCondition.IsDensai)
                {
                    this.HideColumn("ColDensai");
                }

                if (!this.ReportController.CurrentCondition.IsFukusyubetsu
                    || ReportOutputTool.IsAllSyubetsu(this.ReportController.CurrentCondition))
                {
                    this.HideColumn("ColSentakugai");
                }

                this.HideColumn("ColSyubetsu");
                this.HideColumn("ColShiharaiGaku");
            }
            else
            {
                //土連形式
                this.HideColumn("ColGenkin");
                this.HideColumn("ColKogite");
                this.HideColumn("ColFurikomi");
                this.HideColumn("ColTegata");
                this.HideColumn("ColSosai");
                this.HideColumn("ColNebiki");
                this.HideColumn("ColSonota");
                this.HideColumn("ColDensai");
                this.HideColumn("ColSentakugai");
                this.HideColumn("ColGokei");
            }

            // The project columns are hidden when projects are off or when Key2 already groups by
            // project.
            if (!this.ReportController.CurrentCondition.IsProject ||
                this.ReportController.CurrentCondition.Key2 == KomokuID.ProjectCode)
            {
                this.HideColumn("ColProjectCode");
                this.HideColumn("ColProjectCodeMei");
            }

            // SortCells runs after all widths are set, because it builds each cell's x position
            // from those widths. The body pass keeps the spanning heading cell and the header pass
            // does not.
            KomokuID selectedKomokuID = this.ReportController.CurrentCondition.Key3;
            TormetoColumn col = this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"];
            this.SortCells(col, selectedKomokuID, false);

            col = this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKotei"];
            this.SortCells(col, selectedKomokuID, true);
        }

        /// <summary>
        /// Hiding is done by giving the named column zero width in all three sections; the column
        /// is not removed, so name lookups keep working.
        /// </summary>
        private void HideColumn(string columnName)
        {
            this.PelrinixInquiryTable.ViewMain.HeadColumns[columnName].TextWidth = 0;
            this.PelrinixInquiryTable.ViewMain.BodyColumns[columnName].TextWidth = 0;
            this.PelrinixInquiryTable.ViewMain.FootColumns[columnName].TextWidth = 0;
        }

        /// <summary>
        /// 列幅を保存します。
        /// </summary>
        protected override void PutColWidths()
        {
            // Saves widths in the same layout SetColWidths reads. Column widths are saved only
            // when non-zero, so a column hidden by HideColumn keeps its last saved width. The
            // fixed-area cells are read from the header, with the settlement date saved only when
            // present and non-zero, and the tree item stores the splitter distance.
            foreach (KomokuItem komokuItem in this.ReportController.KomokuColumnList)
            {
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[komokuItem.ColumnName] != null)
                {
                    if(this.PelrinixInquiryTable.ViewMain.HeadColumns[komokuItem.ColumnName].TextWidth != 0)
                        komokuItem.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[komokuItem.ColumnName].TextWidth;
                    continue;
                }

                if (komokuItem.Name == "Shiharaibi")
                {
                    komokuItem.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["CellShiharaibi"].TextWidth;
                }
                else if (komokuItem.Name == "TaishoSeisanbi")
                {
                   if (this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["CellTaishoSeisanbi"] != null)
                    {
                        if (this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["CellTaishoSeisanbi"].TextWidth != 0)
                            komokuItem.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["CellTaishoSeisanbi"].TextWidth;
                    }
                }
                else if (komokuItem.Name == "DenpyoNo")
                {
                    komokuItem.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["CellDenpyoNo"].TextWidth;
                }
                else if (komokuItem.Name == "ShiharaisakiMei1")
                {
                    komokuItem.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["CellShiharaisakiMei1"].TextWidth;
                }
                else if (komokuItem.Name == "Kamoku")
                {
                    komokuItem.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["CellKamoku"].TextWidth;
                }
                else if (komokuItem.Name == "TreeView")
                {
                    komokuItem.ColumnWidth = this.PelrinixInquiryTable.SplitterDistance;
                }
            }
        }

        /// <summary>
        /// 集計完了時に実行されます。
        /// </summary>
        /// <param name="cancel">ユーザーにより処理がキャンセルされた場合</param>
        /// <param name="viewDocument">帳票データ。</param>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // A completion for a document other than the current one is ignored.
            if (viewDocument != this.ViewDocument)
            {
                return;
            }

            ViewDocument view = viewDocument as ViewDocument;
            this.ProgressBarVisible = false;
            // The status text shows the cancel message or the completion message; a cancelled run
            // stops after that.
            this.StatusMessage.Text = view.Canceled ? ReportController.USER_CANCEL : ReportController.COMPLETE;

            if (view.Canceled)
            {
                return;
            }

            // An empty result shows the no-data message and returns focus to the payment-date
            // range. A non-empty result can still give the selected node no rows, which
            // UpdateViewHelper handles separately.
            if (view.ReportResult.Count == 0)
            {
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
                this.RangeDate.Focus();
                return;
            }

            this.UpdateViewHelper(cancel, view);
        }

        private void UpdateViewHelper(bool cancel, ViewDocument view)
        {
            // The view is updated, scrolled to the end and updated again; the footer totals and
            // record count are written only when the displayed rows are non-empty.
            if (view.DisplayEntity.Count > 0)
            {
                this.PelrinixInquiryTable.ViewMain.TabStop = true;
                this.PelrinixInquiryTable.ViewMain.UpdateView();
                this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.End);
                this.PelrinixInquiryTable.ViewMain.UpdateView();

                this.SetTotalRow(view.ReportResult);

                this.UpdateKensu(view.DisplayEntity);
            }
            else
            {
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
                this.RangeDate.Focus();
            }
        }

        /// <summary>
        /// Counts records for the status bar. In Syubetsu mode this is the number of PELRINIX rows.
        /// Otherwise it counts changes of HeaderId between successive PELRINIX rows, starting at 1,
        /// so a voucher spread over several rows counts once. For example, HeaderIds A, A, B, A
        /// give 3. First throws InvalidOperationException if no row is PELRINIX.
        /// </summary>
        private void UpdateKensu(List<BES6300> displayEntity)
        {
            if (displayEntity == null)
            {
                return;
            }
            
            int kensu = 0;

            if (this.ReportController.CurrentCondition.KingakuDisplayType == PaymentsDisplayType.Syubetsu)
            {
                kensu = displayEntity.Count(entity => entity.DataKubun == BES6300.DataKubunType.PELRINIX);
            }
            else
            {
                BES6300 previewEntity = displayEntity.First(entity => entity.DataKubun == BES6300.DataKubunType.PELRINIX);
                kensu++;
                displayEntity.ForEach(entity =>
                {
                    if (entity.DataKubun == BES6300.DataKubunType.PELRINIX && entity.HeaderId != previewEntity.HeaderId)
                    {
                        kensu++;
                        previewEntity = entity;
                    }
                });
            }

            this.RecordCount.Text = string.Format("{0}件", kensu);
            // The status bar is updated right after the count text is written.
            this.StatusBar.Update();
        }

        #endregion //プレビュー部

        #endregion //イベントハンドラ

        #region メソッド

        /// <summary>
        /// 行カウントの取得方法を指定します。
        /// </summary>
        protected override void UpdateRowCount()
        {
            // The base hook for counting rows builds the tree or loads all rows instead, and the
            // row count is set inside CreateTreeViewNodes.
            this.CreateTreeViewNodes();
        }

        /// <summary>
        /// Lays out the five detail cells of one fixed column in an order set by Key3, placing each
        /// at the running sum of the widths before it. It then rebuilds the cell list in that same
        /// left-to-right order, with the heading cell first in the body, so the last cell is the
        /// rightmost one, as ViewMain_ColumnUserResized expects. For any other Key3 no case runs
        /// and the list is left empty.
        /// </summary>
        private void SortCells(TormetoColumn col, KomokuID selectedKomokuID, bool isBody)
        {
            List<TormetoCell> tempCells = new List<TormetoCell>();
            float x = 0f;
            switch (selectedKomokuID)
            {
                case KomokuID.PelrinixShiharaiSyubetsu:

                    // Payment-type sort: payee, payment date, voucher, settlement date only when
                    // IsSeisanDate is set, then category.
                    col.Cells["CellShiharaisakiMei1"].TextLocation = new PointF(x, 0);
                    x += col.Cells["CellShiharaisakiMei1"].TextWidth;

                    col.Cells["CellShiharaibi"].TextLocation = new PointF(x, 0);
                    x += col.Cells["CellShiharaibi"].TextWidth;

                    col.Cells["CellDenpyoNo"].TextLocation = new PointF(x, 0);
                    x += col.Cells["CellDenpyoNo"].TextWidth;

                    // When IsSeisanDate is off, the settlement cell is neither placed nor added
                    // back, so it leaves the column until a later pass includes it again through
                    // the stored field.
                    if (this.ReportController.CurrentCondition.IsSeisanDate)
                    {
                        if (col.Cells["CellTaishoSeisanbi"] != null)
                        {
                            col.Cells["CellTaishoSeisanbi"].TextLocation = new PointF(x, 0);
                            x += col.Cells["CellTaishoSeisanbi"].TextWidth;
                        }
                        else
                        {
                            if (isBody)
                            {
                                this.m_TaishoSeisanbiBodyCell.TextLocation = new PointF(x, 0);
                                x += this.m_TaishoSeisanbiBodyCell.TextWidth;
                            }
                            else
                            {
                                this.m_TaishoSeisanbiHeaderCell.TextLocation = new PointF(x, 0);
                                x += this.m_TaishoSeisanbiHeaderCell.TextWidth;
                            }
                        }
                    }

                    col.Cells["CellKamoku"].TextLocation = new PointF(x, 0);

                    if (isBody)
                    {
                        tempCells.Add(col.Cells["Key2MeiCell_KOTEI"]);
                    }

                    tempCells.Add(col.Cells["CellShiharaisakiMei1"]);
                    tempCells.Add(col.Cells["CellShiharaibi"]);
                    tempCells.Add(col.Cells["CellDenpyoNo"]);
                    if (this.ReportController.CurrentCondition.IsSeisanDate)
                    {
                        if (col.Cells["CellTaishoSeisanbi"] != null)
                        {
                            tempCells.Add(col.Cells["CellTaishoSeisanbi"]);

                            // The stored field is refreshed whenever the cell is found by name, so
                            // the fallback always holds the cell from the most recent layout.
                            if (isBody)
                                this.m_TaishoSeisanbiBodyCell = col.Cells["CellTaishoSeisanbi"];
                            else
                                this.m_TaishoSeisanbiHeaderCell = col.Cells["CellTaishoSeisanbi"];
                        }
                        else
                        {
                            if (isBody)
                            {
                                tempCells.Add(this.m_TaishoSeisanbiBodyCell);
                            }
                            else
                            {
                                tempCells.Add(this.m_TaishoSeisanbiHeaderCell);
                            }
                        }
                    }
                    tempCells.Add(col.Cells["CellKamoku"]);
                    break;

                // Payment-date sort: date, voucher, settlement date only when IsSeisanDate is set,
                // category, then payee. For example, with widths 80, 70, 60 and no settlement
                // date, the cells start at 0, 80, 150 and 210.
                case KomokuID.Shiharaibi:
                    col.Cells["CellShiharaibi"].TextLocation = new PointF(x, 0);
                    x += col.Cells["CellShiharaibi"].TextWidth;

                    col.Cells["CellDenpyoNo"].TextLocation = new PointF(x, 0);
                    x += col.Cells["CellDenpyoNo"].TextWidth;

                    if (this.ReportController.CurrentCondition.IsSeisanDate)
                    {
                        if (col.Cells["CellTaishoSeisanbi"] != null)
                        {
                            col.Cells["CellTaishoSeisanbi"].TextLocation = new PointF(x, 0);
                            x += col.Cells["CellTaishoSeisanbi"].TextWidth;
                        }
                        else
                        {
                            if (isBody)
                            {
                                this.m_TaishoSeisanbiBodyCell.TextLocation = new PointF(x, 0);
                                x += this.m_TaishoSeisanbiBodyCell.TextWidth;
                            }
                            else
                            {
                                this.m_TaishoSeisanbiHeaderCell.TextLocation = new PointF(x, 0);
                                x += this.m_TaishoSeisanbiHeaderCell.TextWidth;
                            }
                        }
                    }

                    col.Cells["CellKamoku"].TextLocation = new PointF(x, 0);
                    x += col.Cells["CellKamoku"].TextWidth;

                    col.Cells["CellShiharaisakiMei1"].TextLocation = new PointF(x, 0);

                    if (isBody)
                    {
                        tempCells.Add(col.Cells["Key2MeiCell_KOTEI"]);
                    }

                    tempCells.Add(col.Cells["CellShiharaibi"]);
                    tempCells.Add(col.Cells["CellDenpyoNo"]);
                    if (this.ReportController.CurrentCondition.IsSeisanDate)
                    {
                        if (col.Cells["CellTaishoSeisanbi"] != null)
                        {
                            tempCells.Add(col.Cells["CellTaishoSeisanbi"]);

                            if (isBody)
                                this.m_TaishoSeisanbiBodyCell = col.Cells["CellTaishoSeisanbi"];
                            else
                                this.m_TaishoSeisanbiHeaderCell = col.Cells["CellTaishoSeisanbi"];
                        }
                        else
                        {
                            if (isBody)
                            {
                                tempCells.Add(this.m_TaishoSeisanbiBodyCell);
                            }
                            else
                            {
                                tempCells.Add(this.m_TaishoSeisanbiHeaderCell);
                            }
                        }
                    }
                    tempCells.Add(col.Cells["CellKamoku"]);
                    tempCells.Add(col.Cells["CellShiharaisakiMei1"]);
                    break;

                // Settlement-date sort: the settlement date comes first and is always included,
                // whatever IsSeisanDate is; then payment date, voucher, category and payee.
                case KomokuID.TaishoSeisanbi:
                    if (col.Cells["CellTaishoSeisanbi"] != null)
                    {
                        col.Cells["CellTaishoSeisanbi"].TextLocation = new PointF(x, 0);
                        x += col.Cells["CellTaishoSeisanbi"].TextWidth;
                    }
                    else
                    {
                        if (isBody)
                        {
                            this.m_TaishoSeisanbiBodyCell.TextLocation = new PointF(x, 0);
                            x += this.m_TaishoSeisanbiBodyCell.TextWidth;
                        }
                        else
                        {
                            this.m_TaishoSeisanbiHeaderCell.TextLocation = new PointF(x, 0);
                            x += this.m_TaishoSeisanbiHeaderCell.TextWidth;
                        }
                    }

                    col.Cells["CellShiharaibi"].TextLocation = new PointF(x, 0);
                    x += col.Cells["CellShiharaibi"].TextWidth;

                    col.Cells["CellDenpyoNo"].TextLocation = new PointF(x, 0);
                    x += col.Cells["CellDenpyoNo"].TextWidth;

                    col.Cells["CellKamoku"].TextLocation = new PointF(x, 0);
                    x += col.Cells["CellKamoku"].TextWidth;

                    col.Cells["CellShiharaisakiMei1"].TextLocation = new PointF(x, 0);

                    if (isBody)
                    {
                        tempCells.Add(col.Cells["Key2MeiCell_KOTEI"]);
                    }

                    if (col.Cells["CellTaishoSeisanbi"] != null)
                    {
                        tempCells.Add(col.Cells["CellTaishoSeisanbi"]);

                        if (isBody)
                            this.m_TaishoSeisanbiBodyCell = col.Cells["CellTaishoSeisanbi"];
                        else
                            this.m_TaishoSeisanbiHeaderCell = col.Cells["CellTaishoSeisanbi"];
                    }
                    else
                    {
                        if (isBody)
                        {
                            tempCells.Add(this.m_TaishoSeisanbiBodyCell);
                        }
                        else
                        {
                            tempCells.Add(this.m_TaishoSeisanbiHeaderCell);
                        }
                    }
                    tempCells.Add(col.Cells["CellShiharaibi"]);
                    tempCells.Add(col.Cells["CellDenpyoNo"]);
                    tempCells.Add(col.Cells["CellKamoku"]);
                    tempCells.Add(col.Cells["CellShiharaisakiMei1"]);
                    break;
            }
            // The column's cell list is cleared and refilled, so list order follows the visual
            // order set above.
            col.Cells.Clear();
            tempCells.ForEach(cell => col.Cells.Add(cell));
        }

        /// <summary>
        /// Applies a newly chosen condition: title, then the control values, then widths.
        /// SetColWidths must come last because the hiding and cell order depend on the condition.
        /// </summary>
        public override void ShowCondition()
        {
            this.TitleString = this.ReportController.CurrentCondition.Title;
            this.InitializeFormItemValues();
            this.SetColWidths();
        }

        protected override void DisplayConstraintError(object obj)
        {
            // The base handler runs first. The business error is shown only when the object is the
            // aggregation result type; for any other object, only the base handling happens.
            base.DisplayConstraintError(obj);

            // 集計処理でエラー
            BusinessEntityResult<List<BES6300>> result =
                obj as BusinessEntityResult<List<BES6300>>;
            if (result == null)
            {
                return;
            }

            ShowBusinessError(result);
        }

        #endregion //メソッド

        #region TORMETO_PELRINIX_特別対応

        /// <summary>
        /// Starts from the base copy text and replaces non-blank cells with raw values: dates as
        /// yyyy/MM/dd and amounts through GetCopyValueString. Cells left blank by the display rules
        /// stay blank, and OFFLINE date cells keep the base text. ret is indexed in step with
        /// targetCellNames.
        /// </summary>
        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            List<string> ret = base.GetRowCopyData(rowIndex, targetCellNames);
            BES6300 entity = new BES6300();
            entity = this.ViewDocument.DisplayEntity[rowIndex];

            int colNo = 0;
            foreach (string cellName in targetCellNames)
            {
                if (!String.IsNullOrEmpty(ret[colNo].Trim()))
                {
                    switch (cellName)
                    {
                        case "CellShiharaibi":
                            if (entity.DataKubun == TORMETO.Pelrinix.BusinessEntity.BES6300.DataKubunType.OFFLINE)
                            {
                                break;
                            }
                            ret[colNo] = entity.Shiharaibi.ToString("yyyy/MM/dd");
                            break;
                        case "CellTaishoSeisanbi":
                            if (entity.DataKubun == TORMETO.Pelrinix.BusinessEntity.BES6300.DataKubunType.OFFLINE)
                            {
                                break;
                            }
                            ret[colNo] = entity.TaishoSeisanbi.ToString("yyyy/MM/dd");
                            break;

                        case "CellShiharaiGaku":
                            ret[colNo] = ClTool.GetCopyValueString(entity.Shiharaigaku, Digit.Zero);
                            break;

                        case "CellGenkin":
                            ret[colNo] = ClTool.GetCopyValueString(entity.Genkin, Digit.Zero);
                            break;

                        case "CellKogite":
                            ret[colNo] = ClTool.GetCopyValueString(entity.Kogite, Digit.Zero);
                            break;

                        case "CellFurikomi":
                            ret[colNo] = ClTool.GetCopyValueString(entity.Furikomi, Digit.Zero);
                            break;

                        case "CellTegata":
                            ret[colNo] = ClTool.GetCopyValueString(entity.Tegata, Digit.Zero);
                            break;

                        case "CellSosai":
                            ret[colNo] = ClTool.GetCopyValueString(entity.Sosai, Digit.Zero);
                            break;

                        case "CellNebiki":
                            ret[colNo] = ClTool.GetCopyValueString(entity.Nebiki, Digit.Zero);
                            break;

                        case "CellSonota":
                            ret[colNo] = ClTool.GetCopyValueString(entity.Sonota, Digit.Zero);
                            break;

                        case "CellDensai":
                            ret[colNo] = ClTool.GetCopyValueString(entity.Densai, Digit.Zero);
                            break;

                        case "CellSentakugai":
                            ret[colNo] = ClTool.GetCopyValueString(entity.Sentakugai, Digit.Zero);
                            break;

                        case "CellGokei":
                            ret[colNo] = ClTool.GetCopyValueString(entity.Gokei, Digit.Zero);
                            break;
                        default:
                            break;

                    }
                }
                colNo++;
            }

            return ret;
        }

        protected override bool GetZoomEnabled()
        {
            if (!base.GetZoomEnabled())
            {
                return false;
            }

             // The zoom decision uses the top row of the selection; zoom is allowed only when the
             // base allows it and that row is a PELRINIX detail row, not a heading or subtotal
             // row.
             Rectangle selectArea = PelrinixInquiryTable.ViewMain.SelectedArea;
            int row = selectArea.Y;
            if ( this.ViewDocument.DisplayEntity[row].DataKubun !=  BES6300.DataKubunType.PELRINIX)
            {
                return false;
            }
            return true;
        }
        protected override void ExecuteZoom(int row)
        {
            base.ExecuteZoom(row);
            // After the base zoom, client S6100 is launched with the row's HeaderId;
            // GetZoomEnabled limits this to PELRINIX rows.
            this.ReportController.CallLaunchClient("S6100", this.ViewDocument.DisplayEntity[row].HeaderId, true);
        }
        #endregion //TORMETO_PELRINIX_特別対応
    }
}
