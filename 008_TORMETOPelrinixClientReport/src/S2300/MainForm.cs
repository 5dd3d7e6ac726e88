/*
 * Shows a shipment-detail report in a grid, with a ship-date range and a slip-number range as the
 * input conditions. The form copies those inputs to and from the controller's CurrentCondition.
 * After the document finishes building, the result rows are filtered into m_DisplayEntity. When
 * Key1 is set, only rows whose Key1Code matches the selected tree node are kept. The grid then
 * asks for each cell through ViewMain_DemandCellData, which reads m_DisplayEntity by row index,
 * while the footer rows show the subtotal and the period total. InitializeView builds the columns,
 * SetColWidths applies the saved widths from KomokuColumnList, and PutColWidths writes the widths
 * back, so all three must use the same column and cell names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts.PelrinixNumberBox;
using TORMETO.UITools;
using TORMETO.Pelrinix.Client.Report.S2300;
namespace TORMETO.Pelrinix.Client.Report.S2300
{
    /// <summary>
    /// 出荷明細出力のメイン クライアント フォームを表します。
    /// </summary>
    public class MainForm : PelrinixReportViewFormBase
    {
        #region フィールド

        /// <summary>
        /// 一覧に表示されるデータです。
        /// </summary>
        List<BES2300> m_DisplayEntity;

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 日付の範囲入力、伝票番号入力のパネルを表すコントロールです。
        /// </summary>
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;

        /// <summary>
        /// 日付の範囲入力を行うコントロールです。
        /// </summary>
        private TormetoRangeDate RangeDate;

        /// <summary>
        /// 伝票番号の範囲入力を行うコントロールです。
        /// </summary>
        private PelrinixRangeNumberBox RangeNumberBoxSlipNo;

        #endregion

        #region プロパティ

        /// <summary>
        /// ドキュメントのインスタンスを取得します。
        /// </summary>
        internal ViewDocument ViewDocument
        {
            // The document held by the base class is cast to this report's ViewDocument type, so
            // every read of ReportResult, AllResult or Canceled in this form sees the
            // S2300-specific document.
            get { return (ViewDocument)base.ViewDocument; }
        }

        /// <summary>
        /// コントローラーのインスタンスを取得、設定をします。
        /// </summary>
        internal new ReportController ReportController
        {
            // The getter casts the base controller to the S2300 ReportController, and the setter
            // stores into the base property, so base-class code and this form always share one
            // controller instance.
            get { return (ReportController)base.ReportController; }
            set { base.ReportController = value; }
        }


        #endregion

        #region コンストラクタ

        /// <summary>
        /// MainForm クラスの新しいインスタンスを初期化します。
        /// </summary>
        public MainForm()
        {
            //配列の初期化
            this.m_DisplayEntity = new List<BES2300>();

            //注：コンピューター デザイナによって必要です。
            InitializeComponent();

            //**コントローラー設定**
            if (null == this.components)
            {
                // InitializeComponent in this form never assigns components, so the container is
                // created here before it is passed to the controller; Dispose releases it with the
                // form.
                this.components = new System.ComponentModel.Container();
            }
            // The controller must exist before anything else runs, because every later step reads
            // CurrentCondition, SysInfo and KomokuColumnList through it, including InitializeView
            // and SetColWidths.
            this.ReportController = new ReportController(this, this.components);

            //**イベント追加**
            this.RangeDate.DateChangedFrom += new EventHandler(base.ReCalcValue_Changed);
            // Both ends of the date range feed the base ReCalcValue_Changed handler, so an edit to
            // either end is reported to the base form.
            this.RangeDate.DateChangedTo += new EventHandler(base.ReCalcValue_Changed);

            // The slip-number range reports text changes to the same base handler, so all four
            // inputs (the From and To of both controls) signal a change in the same way.
            this.RangeNumberBoxSlipNo.FromNumTextChanged += new EventHandler(base.ReCalcValue_Changed);
            this.RangeNumberBoxSlipNo.ToNumTextChanged += new EventHandler(base.ReCalcValue_Changed);

        }

        #endregion

        #region メソッド

        #region 初期化

        /// <summary>
        /// インジケータ/セル/カラムの初期化を行います。
        /// 独自で実装する場合はベースクラスを呼び出してください。
        /// （汎用表ビューは表示されているときのみ初期化処理を行います。）
        /// </summary>
        protected override void InitializeView()
        {
            //ベースクラスのインジケータ/セル/カラムの初期化を行うメソッドを呼び出します。
            base.InitializeView();

            // Builds header, body and footer columns with matching names. KoteiColumn is added
            // first in each collection because SetKeyHeadName, SetColWidths and PutColWidths reach
            // it by index 0. Inside it, several cells sit side by side, and their offsets come
            // from the widths gathered below.
            TormetoColumn newColumn;
            TormetoCell newCell;

            // 表示対象カラムの検索に用いるコレクション用変数
            float colWidthShukabi = 0;
            float colWidthDenpyoNo = 0;
            float colWidthMei = 0;
            // isSyukasaki is true when Key2 is Syukasaki, LotSyukasaki or LotSyukasakiSyohin. In
            // that case the name slot takes its width from the SyukasakiKey item; for any other
            // Key2 it takes the SyohinKey width.
            bool isSyukasaki = new List<KomokuID>() { KomokuID.Syukasaki, KomokuID.LotSyukasaki, KomokuID.LotSyukasakiSyohin }.Contains(this.ReportController.CurrentCondition.Key2);

            List<KomokuItem> columnList = this.ReportController.KomokuColumnList;
            // Widths for the three slots start at 0 and stay 0 if their item is absent from the
            // list. If a name appears more than once, the later entry overwrites the earlier one.
            foreach (KomokuItem item in columnList)
            {
                switch (item.Name)
                {
                    // 出荷先名・商品
                    case "SyukasakiKey":
                        if (isSyukasaki)
                        {
                            colWidthMei = item.ColumnWidth;
                        }
                        break;
                    case "SyohinKey":
                        if (!isSyukasaki)
                        {
                            colWidthMei = item.ColumnWidth;
                        }
                        break;
                    // 出荷日
                    case "Syukabi":
                        colWidthShukabi = item.ColumnWidth;
                        break;
                    // 伝票No
                    case "DenpyoNo":
                        colWidthDenpyoNo = item.ColumnWidth;
                        break;
                }
            }

            // ヘッダー列４
            // 工程切れ目用データ
            newColumn = new TormetoColumn("KoteiColumn");

            // The three header cells share one column and are placed left to right by offset. For
            // example, with widths 80, 60 and 200, the date starts at x=0, the slip number at x=80
            // and the name at x=140 with width 200.
            newCell = this.CreateCellFixText("SyukabiCell", "出荷日");
            newCell.TextLocation = new PointF(0f, 0f);
            newCell.TextWidth = colWidthShukabi;
            newColumn.Cells.Add(newCell);

            newCell = this.CreateCellFixText("DenpyoNoCell", "伝票No");
            // The slip-number offset equals the date width, so changing one slot's width later
            // also needs the offsets of the following cells kept in step.
            newCell.TextLocation = new PointF(colWidthShukabi, 0f);
            newCell.TextWidth = colWidthDenpyoNo;
            newColumn.Cells.Add(newCell);

            newCell = this.CreateCellFixText("MeishoCell", "名称");
            newCell.TextLocation = new PointF(colWidthShukabi + colWidthDenpyoNo, 0f);
            newCell.TextWidth = colWidthMei;
            newColumn.Cells.Add(newCell);

            // This column becomes HeadColumns[0]; code elsewhere relies on its cell order, where
            // index 2 is MeishoCell.
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(newColumn);

            //出荷先名/商品
            SetKeyHeadName(this.ReportController.CurrentCondition.Key2);

            // ヘッダー列５
            // 部門
            newColumn = new TormetoColumn("ColBumonCode");

            // Every remaining column gets the same name in the header, body and footer
            // collections. SetColWidths and the hide logic look each name up in all three, so a
            // name missing from one collection breaks them.
            newCell = this.CreateCellFixText("BmnCell", "部門");
            newColumn.Cells.Add(newCell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(newColumn);

            // ヘッダー列６
            // 担当者
            newColumn = new TormetoColumn("ColTantousyaCode");

            newCell = this.CreateCellFixText("TanCell", "担当");
            newColumn.Cells.Add(newCell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(newColumn);

            // ヘッダー列７
            // 倉庫
            newColumn = new TormetoColumn("ColSokoCode");

            newCell = this.CreateCellFixText("SokoCell", "倉庫");
            newColumn.Cells.Add(newCell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(newColumn);

            // ヘッダー列８
            // ロットNo
            newColumn = new TormetoColumn("ColLotNo");

            newCell = this.CreateCellFixText("LotNoCell", "ロットNo");
            newColumn.Cells.Add(newCell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(newColumn);

            // ヘッダー列９
            // ロット期限
            newColumn = new TormetoColumn("ColLotYukoKigen");

            newCell = this.CreateCellFixText("LotYukoKigenCell", "ロット期限");
            newColumn.Cells.Add(newCell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(newColumn);

            // ヘッダー列１１
            // 入数
            newColumn = new TormetoColumn("ColIrisu");

            // The captions for 入数, 箱入数, 単位, 商品名２, 規格, 色 and サイズ come from SysInfo rather than
            // fixed text, so headers follow the system's own naming settings.
            newCell = this.CreateCellFixText("IriCell", this.ReportController.SysInfo.IrisuMei);
            newColumn.Cells.Add(newCell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(newColumn);

            // ヘッダー列１２
            // 箱入数
            newColumn = new TormetoColumn("ColHakosu");

            newCell = this.CreateCellFixText("HakoCell", this.ReportController.SysInfo.HakosuMei);
            newColumn.Cells.Add(newCell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(newColumn);

            // ヘッダー列１３
            // 数量
            newColumn = new TormetoColumn("ColSuryo");

            newCell = this.CreateCellFixText("SuryoCell", "数量");
            newColumn.Cells.Add(newCell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(newColumn);

            // ヘッダー列１４
            // 単位
            newColumn = new TormetoColumn("ColTani");

            newCell = this.CreateCellFixText("TaniCell", this.ReportController.SysInfo.TaniMei);
            newColumn.Cells.Add(newCell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(newColumn);

            // ヘッダー列１５
            // 単価
            newColumn = new TormetoColumn("ColTanka");

            newCell = this.CreateCellFixText("TankaCell", "単価");
            newColumn.Cells.Add(newCell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(newColumn);

            // ヘッダー列１６
            // 金額
            newColumn = new TormetoColumn("ColKingaku");

            newCell = this.CreateCellFixText("KingakuCell", "金額");
            newColumn.Cells.Add(newCell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(newColumn);

            // ヘッダー列１７
            // 備考
            newColumn = new TormetoColumn("ColBiko");

            newCell = this.CreateCellFixText("BikoCell", "備考");
            newColumn.Cells.Add(newCell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(newColumn);

            // ヘッダー列１８
            // 商品名２
            newColumn = new TormetoColumn("ColSyohinMei2");

            newCell = this.CreateCellFixText("SyohinMei2Cell", this.ReportController.SysInfo.SyohinMei2Mei);
            newColumn.Cells.Add(newCell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(newColumn);

            // ヘッダー列１９
            // 規格
            newColumn = new TormetoColumn("ColKikaku");

            newCell = this.CreateCellFixText("KikakuCell", this.ReportController.SysInfo.KikakuMei);
            newColumn.Cells.Add(newCell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(newColumn);

            // ヘッダー列２０
            // 色
            newColumn = new TormetoColumn("ColColor");

            newCell = this.CreateCellFixText("ColorCell", this.ReportController.SysInfo.ColorMei);
            newColumn.Cells.Add(newCell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(newColumn);

            // ヘッダー列２１
            // サイズ
            newColumn = new TormetoColumn("ColSize");

            newCell = this.CreateCellFixText("SizeCell", this.ReportController.SysInfo.SizeMei);
            newColumn.Cells.Add(newCell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(newColumn);

            //列幅の調整
            base.SetUserResize(this.PelrinixInquiryTable.ViewMain.HeadColumns);

            // ボディー列１
            // 工程切れ目用データ
            newColumn = new TormetoColumn("KoteiColumn");

            // Key2MeiCell_KOTEI starts at the origin and spans the three slots together. For
            // example, 80+60+200 gives width 340, so a Kyuusiwake heading row can print one
            // caption across date, slip and name, whose borders DemandCellData removes for such
            // rows.
            newCell = this.CreateCellText("Key2MeiCell_KOTEI");
            newCell.TextLocation = new PointF(0f, 0f);
            newCell.TextWidth = colWidthShukabi + colWidthDenpyoNo + colWidthMei;
            newColumn.Cells.Add(newCell);

            // The body keeps the header's offsets for date, slip and name, so each body cell lines
            // up under the header cell with the same name.
            newCell = this.CreateCellNumber("SyukabiCell");
            newCell.TextLocation = new PointF(0f, 0f);
            newCell.TextWidth = colWidthShukabi;
            newColumn.Cells.Add(newCell);

            // The slip number is right-aligned with StringAlignment.Far, while the name cell uses
            // CreateCellText's default alignment.
            newCell = this.CreateCellText("DenpyoNoCell", StringAlignment.Far);
            newCell.TextLocation = new PointF(colWidthShukabi, 0f);
            newCell.TextWidth = colWidthDenpyoNo;
            newColumn.Cells.Add(newCell);

            newCell = this.CreateCellText("MeishoCell");
            newCell.TextLocation = new PointF(colWidthShukabi + colWidthDenpyoNo, 0f);
            newCell.TextWidth = colWidthMei;
            newColumn.Cells.Add(newCell);

            // After this add, BodyColumns[0] is KoteiColumn with four cells in the order
            // Key2MeiCell_KOTEI, SyukabiCell, DenpyoNoCell, MeishoCell. ViewMain_ColumnUserResized
            // treats the last of them (MeishoCell) as the cell that absorbs width changes.
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(newColumn);

            // ボディー列５
            // 部門
            newColumn = new TormetoColumn("ColBumonCode");

            newCell = this.CreateCellText("BmnCell");
            newColumn.Cells.Add(newCell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(newColumn);

            // ボディー列６
            // 担当者
            newColumn = new TormetoColumn("ColTantousyaCode");

            newCell = this.CreateCellText("TanCell");
            newColumn.Cells.Add(newCell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(newColumn);

            // ボディー列７
            // 倉庫
            newColumn = new TormetoColumn("ColSokoCode");

            newCell = this.CreateCellText("SokoCell");
            newColumn.Cells.Add(newCell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(newColumn);

            // ボディー列８
            // ロットNo
            newColumn = new TormetoColumn("ColLotNo");

            // The lot number is aligned with StringAlignment.Near, unlike the other text cells,
            // which use CreateCellText's default alignment.
            newCell = this.CreateCellText("LotNoCell", StringAlignment.Near);
            newColumn.Cells.Add(newCell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(newColumn);

            // ボディー列９
            // ロット期限
            newColumn = new TormetoColumn("ColLotYukoKigen");

            // The lot expiry is a number-type cell, but DemandCellData supplies it as a formatted
            // date string.
            newCell = this.CreateCellNumber("LotYukoKigenCell");
            newColumn.Cells.Add(newCell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(newColumn);

            // ボディー列１１
            // 入数
            newColumn = new TormetoColumn("ColIrisu");

            newCell = this.CreateCellNumber("IriCell");
            newColumn.Cells.Add(newCell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(newColumn);


            // ボディー列１２
            // 箱入数
            newColumn = new TormetoColumn("ColHakosu");

            newCell = this.CreateCellNumber("HakoCell");
            newColumn.Cells.Add(newCell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(newColumn);


            // ボディー列１３
            // 数量
            newColumn = new TormetoColumn("ColSuryo");

            newCell = this.CreateCellNumber("SuryoCell");
            newColumn.Cells.Add(newCell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(newColumn);


            // ボディー列１４
            // 単位
            newColumn = new TormetoColumn("ColTani");

            newCell = this.CreateCellText("TaniCell");
            newColumn.Cells.Add(newCell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(newColumn);

            // ボディー列１５
            // 単価
            newColumn = new TormetoColumn("ColTanka");

            newCell = this.CreateCellNumber("TankaCell");

            newColumn.Cells.Add(newCell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(newColumn);


            // ボディー列１６
            // 金額
            newColumn = new TormetoColumn("ColKingaku");

            newCell = this.CreateCellNumber("KingakuCell");
            newColumn.Cells.Add(newCell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(newColumn);

            // ボディー列１７
            // 備考
            newColumn = new TormetoColumn("ColBiko");

            newCell = this.CreateCellText("BikoCell");
            newColumn.Cells.Add(newCell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(newColumn);

            // ボディー列１７
            // 商品名２
            newColumn = new TormetoColumn("ColSyohinMei2");

            newCell = this.CreateCellText("SyohinMei2Cell");
            newColumn.Cells.Add(newCell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(newColumn);

            // ボディー列１８
            // 規格
            newColumn = new TormetoColumn("ColKikaku");

            newCell = this.CreateCellText("KikakuCell");
            newColumn.Cells.Add(newCell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(newColumn);

            // ボディー列１９
            // 色
            newColumn = new TormetoColumn("ColColor");

            newCell = this.CreateCellText("ColorCell");
            newColumn.Cells.Add(newCell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(newColumn);

            // ボディー列２０
            // サイズ
            newColumn = new TormetoColumn("ColSize");

            newCell = this.CreateCellText("SizeCell");
            newColumn.Cells.Add(newCell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(newColumn);

            // フッター
            // フッター列１，４
            // 工程切れ目用データ
            newColumn = new TormetoColumn("KoteiColumn");
            // The footer KoteiColumn uses the report title colours and holds four stacked cells,
            // one row tall each, at y = 0 to 3. Their FixText starts blank and is later set to the
            // subtotal or period-total captions.
            newColumn.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.ReportTitleBackColor);

            // KoteiGotoCell is footer row 0 and gets no TextLocation, unlike the three cells below
            // it, which set y to 1, 2 and 3.
            newCell = new TormetoCell("KoteiGotoCell", CellType.Text);
            newCell.CellStyle.FixText = "";
            newCell.CellStyle.Alignment = StringAlignment.Center;
            newCell.CellStyle.LineAlignment = StringAlignment.Center;
            newCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            newCell.CellStyle.BorderColor = SystemColors.Window;
            newCell.CellStyle.Border = BorderStyle.Fixed3D;
            newCell.TextHeight = 1f;
            newColumn.Cells.Add(newCell);

            newCell = new TormetoCell("KoteiCell2", CellType.Text);
            newCell.CellStyle.FixText = "";
            newCell.CellStyle.Alignment = StringAlignment.Center;
            newCell.CellStyle.LineAlignment = StringAlignment.Center;
            newCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            newCell.CellStyle.BorderColor = SystemColors.Window;
            newCell.CellStyle.Border = BorderStyle.Fixed3D;
            // KoteiCell2 is footer row 1, which holds the period-total caption when Key1 grouping
            // is active.
            newCell.TextLocation = new PointF(0f, 1f);
            newCell.TextHeight = 1f;
            newColumn.Cells.Add(newCell);

            newCell = new TormetoCell("KoteiCell3", CellType.Text);
            newCell.CellStyle.FixText = "";
            newCell.CellStyle.Alignment = StringAlignment.Center;
            newCell.CellStyle.LineAlignment = StringAlignment.Center;
            newCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            newCell.CellStyle.BorderColor = SystemColors.Window;
            newCell.CellStyle.Border = BorderStyle.Fixed3D;
            newCell.TextLocation = new PointF(0f, 2f);
            newCell.TextHeight = 1f;
            newColumn.Cells.Add(newCell);

            newCell = new TormetoCell("KoteiCell4", CellType.Text);
            newCell.CellStyle.FixText = "";
            newCell.CellStyle.Alignment = StringAlignment.Center;
            newCell.CellStyle.LineAlignment = StringAlignment.Center;
            newCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            newCell.CellStyle.BorderColor = SystemColors.Window;
            newCell.CellStyle.Border = BorderStyle.Fixed3D;
            newCell.TextLocation = new PointF(0f, 3f);
            newCell.TextHeight = 1f;
            newColumn.Cells.Add(newCell);

            // All four rows exist, but FootTextHeight (1 or 2, set elsewhere) decides how many are
            // shown.
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(newColumn);

            // フッター列５
            // 計（部門）
            newColumn = new TormetoColumn("ColBumonCode");

            // Each footer column gets four stacked cells named XGotoCell, XCell2, XCell3 and
            // XCell4, one per footer row. UpdateFootCellValue addresses them by these names, so
            // the naming pattern must be kept.
            this.AddTxtTypeFootCell(newColumn, "BmnGotoCell", "BmnCell2", "BmnCell3", "BmnCell4");

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(newColumn);

            // 計（担当者）
            newColumn = new TormetoColumn("ColTantousyaCode");

            this.AddTxtTypeFootCell(newColumn, "TanGotoCell", "TanCell2", "TanCell3", "TanCell4");

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(newColumn);

            // 計（倉庫）
            newColumn = new TormetoColumn("ColSokoCode");

            this.AddTxtTypeFootCell(newColumn, "SokoGotoCell", "SokoCell2", "SokoCell3", "SokoCell4");

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(newColumn);

            // 計（ロットNo）
            newColumn = new TormetoColumn("ColLotNo");

            this.AddTxtTypeFootCell(newColumn, "LotNoGotoCell", "LotNoCell2", "LotNoCell3", "LotNoCell4");

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(newColumn);

            // 計（ロット期限）
            newColumn = new TormetoColumn("ColLotYukoKigen");

            this.AddTxtTypeFootCell(newColumn, "LotLimitGotoCell", "LotLimitCell2", "LotLimitCell3", "LotLimitCell4");

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(newColumn);

            // 計（入数）
            newColumn = new TormetoColumn("ColIrisu");

            // Numeric columns use the number-type builder so their totals render as numbers.
            // Otherwise the layout is the same four rows as the text columns.
            this.AddNumTypeFootCell(newColumn, "IriGotoCell", "IriCell2", "IriCell3", "IriCell4");

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(newColumn);


            // 計（箱入数）
            newColumn = new TormetoColumn("ColHakosu");

            this.AddNumTypeFootCell(newColumn, "HakoGotoCell", "HakoCell2", "HakoCell3", "HakoCell4");

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(newColumn);

            // 計（数量）
            newColumn = new TormetoColumn("ColSuryo");

            // Only the quantity and amount footer cells ever receive values. UpdateFootCellValue
            // writes SuryoGotoCell, SuryoCell2, KingakuGotoCell, KingakuCell2 and KingakuCell3;
            // the other columns' footer cells stay empty.
            this.AddNumTypeFootCell(newColumn, "SuryoGotoCell", "SuryoCell2", "SuryoCell3", "SuryoCell4");

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(newColumn);

            // 計（単位）
            newColumn = new TormetoColumn("ColTani");

            this.AddTxtTypeFootCell(newColumn, "TaniGotoCell", "TaniCell2", "TaniCell3", "TaniCell4");

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(newColumn);

            // 計（単価）
            newColumn = new TormetoColumn("ColTanka");

            this.AddNumTypeFootCell(newColumn, "TankaGotoCell", "TankaCell2", "TankaCell3", "TankaCell4");

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(newColumn);

            // 計（金額）
            newColumn = new TormetoColumn("ColKingaku");

            this.AddNumTypeFootCell(newColumn, "KingakuGotoCell", "KingakuCell2", "KingakuCell3", "KingakuCell4");

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(newColumn);

            // 計（備考）
            newColumn = new TormetoColumn("ColBiko");

            this.AddTxtTypeFootCell(newColumn, "BikoGotoCell", "BikoCell2", "BikoCell3", "BikoCell4");

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(newColumn);


            // 計（商品名２）
            newColumn = new TormetoColumn("ColSyohinMei2");

            this.AddTxtTypeFootCell(newColumn, "SyohinMei2GotoCell", "SyohinMei2Cell2", "SyohinMei2Cell3", "SyohinMei2Cell4");

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(newColumn);

            // 計（規格）
            newColumn = new TormetoColumn("ColKikaku");

            this.AddTxtTypeFootCell(newColumn, "KikakuGotoCell", "KikakuCell2", "KikakuCell3", "KikakuCell4");

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(newColumn);

            // 計（色）
            newColumn = new TormetoColumn("ColColor");

            this.AddTxtTypeFootCell(newColumn, "ColorGotoCell", "ColorCell2", "ColorCell3", "ColorCell4");

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(newColumn);

            // 計（サイズ）
            newColumn = new TormetoColumn("ColSize");

            this.AddTxtTypeFootCell(newColumn, "SizeGotoCell", "SizeCell2", "SizeCell3", "SizeCell4");

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(newColumn);

            //列幅の調整
            base.SetUserResize(this.PelrinixInquiryTable.ViewMain.FootColumns);

        }
        /// <summary>
        /// フッター行テキストタイプ用フッターセル生成
        /// </summary>
        /// <param name="column">該当カラム</param>
        /// <param name="cell1Name">カラム１名</param>
        /// <param name="cell2Name">カラム２名</param>
        /// <param name="cell3Name">カラム３名</param>
        /// <param name="cell4Name">カラム４名</param>
        private void AddTxtTypeFootCell(TormetoColumn column, string cell1Name, string cell2Name, string cell3Name, string cell4Name)
        {

            // Adds four stacked text cells to the given column, cell1Name at y=0 through cell4Name
            // at y=3, each one row high. The argument order therefore fixes which footer row each
            // name lands on.
            TormetoCell newCell;

            // The first cell keeps the default location, so it sits on footer row 0.
            newCell = this.CreateCellText(cell1Name);
            newCell.TextHeight = 1f;
            column.Cells.Add(newCell);

            newCell = this.CreateCellText(cell2Name);
            // Each following cell is shifted down by one row, matching the KoteiColumn footer
            // cells.
            newCell.TextLocation = new PointF(0f, 1f);
            newCell.TextHeight = 1f;
            column.Cells.Add(newCell);

            newCell = this.CreateCellText(cell3Name);
            newCell.TextLocation = new PointF(0f, 2f);
            newCell.TextHeight = 1f;
            column.Cells.Add(newCell);

            newCell = this.CreateCellText(cell4Name);
            newCell.TextLocation = new PointF(0f, 3f);
            newCell.TextHeight = 1f;
            column.Cells.Add(newCell);


        }
        /// <summary>
        /// フッター行ナンバータイプ用フッターセル生成
        /// </summary>
        /// <param name="column">該当カラム</param>
        /// <param name="cell1Name">カラム１名</param>
        /// <param name="cell2Name">カラム２名</param>
        /// <param name="cell3Name">カラム３名</param>
        /// <param name="cell4Name">カラム４名</param>
        private void AddNumTypeFootCell(TormetoColumn column, string cell1Name, string cell2Name, string cell3Name, string cell4Name)
        {

            // Same four-row layout as AddTxtTypeFootCell, but with number cells, for the quantity,
            // amount and other numeric columns.
            TormetoCell newCell;

            newCell = this.CreateCellNumber(cell1Name);

            newCell.TextHeight = 1f;
            column.Cells.Add(newCell);

            newCell = this.CreateCellNumber(cell2Name);
            newCell.TextLocation = new PointF(0f, 1f);
            newCell.TextHeight = 1f;
            column.Cells.Add(newCell);


            newCell = this.CreateCellNumber(cell3Name);
            newCell.TextLocation = new PointF(0f, 2f);
            newCell.TextHeight = 1f;
            column.Cells.Add(newCell);

            newCell = this.CreateCellNumber(cell4Name);
            newCell.TextLocation = new PointF(0f, 3f);
            newCell.TextHeight = 1f;
            column.Cells.Add(newCell);

        }

        /// <summary>
        /// 表フッタータイトルを表示するメソッドです。
        /// </summary>
        private void SetFooterTitle()
        {
            // Fills the footer and sets how many footer rows show. With Key1 set, row 0 gets the
            // subtotal for the selected node and row 1 gets the period total, for a height of 2.
            // With no Key1, the period total goes on row 0 and the height is 1.
            int footTextHeight = 0;

            if (this.ReportController.CurrentCondition.Key1 != KomokuID.Empty)
            {
                // The subtotal is looked up in m_DisplayEntity, which holds only the selected
                // node's rows. Find returns null when no TyuukeiBunrui row is present;
                // UpdateFootCellValue then returns without writing, but the row still counts
                // toward the height.
                BES2300 drBunrui = m_DisplayEntity.Find(entity => (entity.DataKubun == BES2300.DataKubunType.TyuukeiBunrui));
                UpdateFootCellValue(drBunrui, 0);
                footTextHeight++;
            }

            // The period total is searched in ReportResult rather than m_DisplayEntity, because
            // UpdateViewData leaves Goukei rows out of the displayed list.
            BES2300 drT = this.ViewDocument.ReportResult.Find(entity => (entity.DataKubun == BES2300.DataKubunType.Goukei));
            // footTextHeight is 0 or 1 at this point, so one of these two branches always writes
            // the total, on the row just after any subtotal.
            if (footTextHeight == 0)
            {
                UpdateFootCellValue(drT, 0);
            }
            else if (footTextHeight == 1)
            {
                UpdateFootCellValue(drT, 1);
            }
            footTextHeight++;

            // The final height is 1 with no grouping and 2 with grouping, matching the preset
            // captions in InitializeFormItemValues.
            this.PelrinixInquiryTable.ViewMain.FootTextHeight = footTextHeight;
        }

        /// <summary>
        /// 合計金額・数量のデータを更新します。
        /// </summary>
        /// <param name="target">集計対象データ</param>
        /// <param name="row">集計対象行No</param>
        private void UpdateFootCellValue(BES2300 target, int row)
        {
            // A null target leaves the footer cells with whatever they held before.
            if (target == null) return;

            string totalDispValue = string.Empty;

            if (target.DataKubun == BES2300.DataKubunType.TyuukeiBunrui)
            {
                // The subtotal caption is the Key1 classification name from EditBunruiId followed
                // by 計. The Goukei caption is fixed text, the same as the one
                // InitializeFormItemValues presets.
                totalDispValue = KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, true) + "計";
            }
            else if (target.DataKubun == BES2300.DataKubunType.Goukei)
            {
                totalDispValue = "期 間  合 計";
            }

            //数量、金額編集
            string suryoItem = ClTool.GetDisplayString(target.Suryo,
                                target.SuryoKeta,
                                NumericEditType.JuryoZero,
                                false, false);

            // The amount is formatted with Digit.Empty and KingakuZero, while the quantity uses
            // the row's own SuryoKeta digit setting with JuryoZero.
            string kingakuItem = ClTool.GetDisplayString(target.Kingaku,
                                   Digit.Empty,
                                   NumericEditType.KingakuZero,
                                   false,
                                   false);


            // row picks the footer row to write: 0 targets the Goto cells, 1 targets Cell2 and 2
            // targets Cell3. SetFooterTitle only passes 0 or 1.
            switch (row)
            {
                case 0:
                    this.PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].Cells["KoteiGotoCell"].CellStyle.FixText = totalDispValue;

                    //商品編集
                    if (this.ReportController.CurrentCondition.InjiTypeSyohin)
                    {
                        // The quantity total is written only when InjiTypeSyohin is set; otherwise
                        // the quantity footer cell keeps its previous text, and only the amount is
                        // refreshed.
                        this.PelrinixInquiryTable.ViewMain.SetFootCellValue("SuryoGotoCell", suryoItem);
                    }

                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KingakuGotoCell", kingakuItem);

                    break;
                case 1:
                    // Row 1 is where the period total lands when Key1 grouping puts a subtotal on
                    // row 0.
                    this.PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].Cells["KoteiCell2"].CellStyle.FixText = totalDispValue;
                    if (this.ReportController.CurrentCondition.InjiTypeSyohin)
                    {
                        this.PelrinixInquiryTable.ViewMain.SetFootCellValue("SuryoCell2", suryoItem);
                    }
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KingakuCell2", kingakuItem);
                    break;
                case 2:
                    this.PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].Cells["KoteiCell3"].CellStyle.FixText = totalDispValue;
                    if (this.ReportController.CurrentCondition.InjiTypeSyohin)
                    {
                        this.PelrinixInquiryTable.ViewMain.SetFootCellValue("SuryoCell2", suryoItem);
                    }
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KingakuCell3", kingakuItem);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 処理件数を更新します。
        /// </summary>
        private void UpdateMeisaisu()
        {
            // Counts only Meisai rows of the displayed list, so headings and subtotals are
            // excluded. This differs from UpdateRowCount, which shows the document's
            // AddedRecordCount.
            this.RecordCount.Text = string.Format("{0}件", this.m_DisplayEntity.Count(entity => (entity.DataKubun == BES2300.DataKubunType.Meisai)));
            // Update repaints the status bar at once, so the new count appears without waiting for
            // the message loop.
            this.StatusBar.Update();
        }

        /// <summary>
        /// 集計キー名を出荷先名/商品にします。
        /// </summary>
        /// <param name="komokuId"></param>
        private void SetKeyHeadName(KomokuID komokuId)
        {
            // Only a Key2 of Syohin gives 商品; every other Key2 value, including Empty, sets 出荷先名.
            string strKeyHeadName = "";
            if (komokuId == KomokuID.Syohin)
            {
                strKeyHeadName = "商品";
            }
            else
            {
                strKeyHeadName = "出荷先名";
            }
            // Index 2 of HeadColumns[0] is MeishoCell because of the order in which InitializeView
            // adds the KoteiColumn header cells.
            this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells[2].CellStyle.FixText = strKeyHeadName;
        }

        /// <summary>
        /// 印刷エンジンに表示用の値をセットして表示します。
        /// </summary>
        private void UpdateViewData()
        {
            // 一覧の表示用配列のクリア
            m_DisplayEntity.Clear();

            // 明細部をクリア
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();
            // The list and the view rows are reset together before refilling, so DemandCellData
            // never reads an index left over from the previous selection.
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;

            // 集計条件の設定  
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.Empty)
            {
                // With no Key1 grouping, every row except Goukei is shown; the Goukei row appears
                // only in the footer.
                m_DisplayEntity.AddRange(this.ViewDocument.ReportResult.Where(be => be.DataKubun != BES2300.DataKubunType.Goukei).ToList());
                this.PelrinixInquiryTable.ViewMain.DataRowCount = m_DisplayEntity.Count;
            }
            else
            {
                // With grouping, only rows whose Key1Code equals the selected node's Tag are kept.
                // UpdateRowCount sets each Tag to the group key string, and the cast here requires
                // Tag to be a string.
                m_DisplayEntity.AddRange(this.ViewDocument.ReportResult.Where(be => be.Key1Code == (string)base.TreeViewSelectedNode.Tag && be.DataKubun != BES2300.DataKubunType.Goukei).ToList());

                // 指定された集計キーの明細を表示する場合
                if (m_DisplayEntity.Count > 0)
                {
                    int listCnt = m_DisplayEntity.Count;
                    // The view is given one row fewer than the filtered list holds. When the
                    // filter finds nothing, DataRowCount stays at the 0 set above.
                    this.PelrinixInquiryTable.ViewMain.DataRowCount = listCnt - 1;
                }
            }

            // The status count is recomputed from the new list, so it shows the Meisai rows of the
            // current node only.
            UpdateMeisaisu();

            // 明細部を先頭行にスクロール
            this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.Home);
            // UpdateView redraws the grid, which asks for cell values through
            // ViewMain_DemandCellData against the list filled above.
            this.PelrinixInquiryTable.ViewMain.UpdateView();

            // The footer is set after the list is refilled, because the subtotal lookup reads
            // m_DisplayEntity.
            SetFooterTitle();

            // 明細部にフォーカス
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.Empty)
            {
                // Focus goes to the grid without grouping and to the tree with grouping, so the
                // keyboard lands where the next selection is made.
                this.PelrinixInquiryTable.ViewMain.Focus();
            }
            else
            {
                this.PelrinixInquiryTable.TreeView.Focus();
            }
        }

        #endregion

        #region 状態更新

        /// <summary>
        /// フォームのコントロールを初期化
        /// </summary>
        protected override void InitializeControls()
        {
            // The base class initialises first; then the date control takes its display style and
            // first focus item from system settings.
            base.InitializeControls();

            // TormetoRangeYearDateの和暦西暦の表示形式を指定する値
            this.RangeDate.CalendarStyle = this.ReportController.SysInfo.Nengo;

            // TormetoRangeYearDateの先頭入力コントロールを指定する値
            this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
        }

        /// <summary>
        /// フォームの項目の値を初期化します。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // ツリー部に表示されるタイトルを設定
            this.PelrinixInquiryTable.TreeViewTitle = this.ReportController.SysInfo.GetName(this.ReportController.CurrentCondition.Key1, false);

            // 日付範囲を現在の日付にセットする
            this.RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            // The date range is loaded from the stored condition, the reverse of what
            // RetrieveFormItemValues writes back.
            this.RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;

            //伝票１００００００以上可の場合
            if (this.ReportController.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.Roku)
            {
                // For DenpyoNoKetaType.Roku the slip box takes at most 6 digits with an upper
                // limit of 999999; any other setting allows 8 digits up to 99999999.
                this.RangeNumberBoxSlipNo.MaxLength = 6;
                this.RangeNumberBoxSlipNo.MaxLimit = new decimal(999999);
            }
            else
            {
                // The 8-digit limit of 99,999,999 still fits in an int (maximum 2,147,483,647), so
                // RetrieveFormItemValues can parse the text with int.Parse.
                this.RangeNumberBoxSlipNo.MaxLength = 8;
                this.RangeNumberBoxSlipNo.MaxLimit = new decimal(99999999);
            }

            // The numbers are converted to text without a blank case. A box left empty is stored
            // as 0 by RetrieveFormItemValues and comes back here as "0", not as an empty box.
            this.RangeNumberBoxSlipNo.TextFrom = this.ReportController.CurrentCondition.CalcNoFrom.ToString();
            this.RangeNumberBoxSlipNo.TextTo = this.ReportController.CurrentCondition.CalcNoTo.ToString();

            if (this.ReportController.CurrentCondition.Key1 == KomokuID.Empty)
            {
                // The footer captions and row count are preset before any data arrives: one row
                // with the period-total caption without grouping, or two rows with the Key1
                // subtotal caption above the period total.
                this.PelrinixInquiryTable.ViewMain.FootTextHeight = 1;
                this.PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].Cells["KoteiGotoCell"].CellStyle.FixText = "期 間  合 計";
            }
            else
            {
                // Two rows are shown here, matching the height SetFooterTitle sets later when Key1
                // is not Empty.
                this.PelrinixInquiryTable.ViewMain.FootTextHeight = 2;
                string Str1 = KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, true) + "計";

                this.PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].Cells["KoteiGotoCell"].CellStyle.FixText = Str1;
                this.PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].Cells["KoteiCell2"].CellStyle.FixText = "期 間  合 計";
            }

        }

        /// <summary>
        /// フォームの項目の値を取得します。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // 日付範囲
            this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
            // Copies the date range back into the condition. InitializeFormItemValues does the
            // reverse, so the two methods must agree on which property maps to which control.
            this.ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;

            // 伝票番号範囲
            if (this.RangeNumberBoxSlipNo.TextFrom == "")
            {
                // An empty From box is stored as 0. For example, a blank From and a To of 150
                // gives CalcNoFrom 0 and CalcNoTo 150.
                this.ReportController.CurrentCondition.CalcNoFrom = 0;
            }
            else
            {
                // Non-empty text is parsed with int.Parse, which throws a FormatException if the
                // text is not a plain integer; the number box's length limit keeps the value
                // within the int range.
                this.ReportController.CurrentCondition.CalcNoFrom = int.Parse(this.RangeNumberBoxSlipNo.TextFrom);
            }

            if (this.RangeNumberBoxSlipNo.TextTo == "")
            {
                this.ReportController.CurrentCondition.CalcNoTo = 0;
            }
            else
            {
                this.ReportController.CurrentCondition.CalcNoTo = int.Parse(this.RangeNumberBoxSlipNo.TextTo);
            }
        }
        /// <summary>
        /// フォームの日付範囲入力項目の入力確定
        /// </summary>
        /// <returns></returns>
        public override bool ValidateFormItemValues()
        {
            // 出力条件の終了を確定する。
            this.RangeDate.CompleteCurrent();

            // 範囲日付条件を入れ替える。
            this.RangeDate.Exchange();

            // The date control commits any pending edit and then exchanges the range before the
            // base validation runs, so the base check sees the final From and To values.
            return base.ValidateFormItemValues();
        }

        /// <summary>
        /// レコード数を更新します。
        /// </summary>
        protected override void UpdateRowCount()
        {
            // The status text shows the document's AddedRecordCount here, while UpdateMeisaisu
            // later replaces it with the Meisai count of the displayed rows.
            this.RecordCount.Text = string.Format("{0}件", this.ViewDocument.AddedRecordCount);
            this.StatusBar.Update();

            // 集計条件が「なし」以外の場合のみツリーへの登録を行う。
            if (this.ReportController.CurrentCondition.Key1 != KomokuID.Empty)
            {
                // リストからツリー用KeyNameとKeyValueを収集
                string keyTitle = string.Empty;

                // TyuukeiBunrui rows are grouped by Key1Code, giving one candidate tree node per
                // distinct group code.
                var groupByKey1 = from be in this.ViewDocument.ReportResult
                                  where be.DataKubun == BES2300.DataKubunType.TyuukeiBunrui
                                  group be by be.Key1Code into g
                                  select g;

                // キーコード単位に抽出
                foreach (var g in groupByKey1)
                {
                    // 一致ノードがあるかチェック
                    if (!(this.PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary(g.Key)))
                    {
                        // キー名の編集
                        if (this.ReportController.CurrentCondition.Key1 == KomokuID.Syukabi)
                        {
                            // A ship-date key is shown as a date formatted per SysInfo.Nengo, with
                            // mode 0; other keys build their caption from the code and the group's
                            // first name.
                            keyTitle = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, 0, g.Key);
                        }
                        else
                        {
                            // The group's name is taken from its first row, so all rows of one
                            // Key1Code are expected to carry the same Key1Mei1.
                            string Key1Mei1 = g.First().Key1Mei1;
                            if (this.ReportController.CurrentCondition.Key1 == KomokuID.LotSyukasaki ||
                                this.ReportController.CurrentCondition.Key1 == KomokuID.LotSyukasakiSyohin)
                            {
                                // Lot-type keys use EditLotCaption; every other key type goes
                                // through EditCode with an empty second name.
                                keyTitle = KomokuEdit.EditLotCaption(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, g.Key, Key1Mei1);
                            }
                            else
                            {
                                keyTitle = KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, g.Key, Key1Mei1, string.Empty);
                            }
                        }

                        // TreeView追加
                        TreeNode tn = this.PelrinixInquiryTable.TreeView.Nodes.Add(g.Key, keyTitle);
                        // The node's Tag stores the group code, which UpdateViewData compares with
                        // each row's Key1Code when filtering.
                        tn.Tag = g.Key;
                    }
                }

                // When at least one node exists, the first node is selected, making the first
                // group the current one for UpdateViewData's filter.
                if (0 < this.PelrinixInquiryTable.TreeView.Nodes.Count)
                {
                    // 先頭ノードを選択して表示
                    base.TreeViewSelectedNode = this.PelrinixInquiryTable.TreeView.Nodes[0];
                }
            }
        }



        /// <summary>
        /// 顧客の設定に合うように列幅を調整する
        /// </summary>
        protected override void SetColWidths()
        {
            // kouteikensu sums the widths of the slots packed into KoteiColumn. For example, date
            // 80, slip 60 and name 200 give a combined column width of 340.
            float kouteikensu = 0;

            // The same three customer-type keys as in InitializeView decide whether the
            // SyukasakiKey or the SyohinKey item sets the name width, so the two lists must stay
            // the same.
            bool isSyukasaki = new List<KomokuID>()
            {
                KomokuID.Syukasaki
                ,KomokuID.LotSyukasaki
                ,KomokuID.LotSyukasakiSyohin
            }.Contains(this.ReportController.CurrentCondition.Key2);

            List<KomokuItem> columnList = this.ReportController.KomokuColumnList;

            // 出力条件設定画面で取得した、表示設定情報を列名で検索し、列に設定する
            foreach (KomokuItem rowData in columnList)
            {
                // Items whose ColumnName matches a header column set that width in the header,
                // body and footer at once. Other items are matched by Name to a slot inside
                // KoteiColumn or to the tree splitter.
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[rowData.ColumnName] != null)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[rowData.ColumnName].TextWidth = rowData.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[rowData.ColumnName].TextWidth = rowData.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.FootColumns[rowData.ColumnName].TextWidth = rowData.ColumnWidth;
                }
                else
                {
                    // The slot widths set here must add up to the KoteiColumn width assigned after
                    // the loop, which is why each case adds to kouteikensu.
                    switch (rowData.Name)
                    {
                        // 出荷先名・商品
                        case "SyukasakiKey":
                            if (isSyukasaki)
                            {
                                kouteikensu += rowData.ColumnWidth;
                                this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["MeishoCell"].TextWidth = rowData.ColumnWidth;
                                this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["MeishoCell"].TextWidth = rowData.ColumnWidth;
                            }
                            break;
                        case "SyohinKey":
                            if (!isSyukasaki)
                            {
                                kouteikensu += rowData.ColumnWidth;
                                this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["MeishoCell"].TextWidth = rowData.ColumnWidth;
                                this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["MeishoCell"].TextWidth = rowData.ColumnWidth;
                            }
                            break;
                        // 出荷日
                        case "Syukabi":
                            kouteikensu += rowData.ColumnWidth;
                            this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["SyukabiCell"].TextWidth = rowData.ColumnWidth;
                            this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["SyukabiCell"].TextWidth = rowData.ColumnWidth;
                            break;
                        // 伝票No
                        case "DenpyoNo":
                            kouteikensu += rowData.ColumnWidth;
                            this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["DenpyoNoCell"].TextWidth = rowData.ColumnWidth;
                            this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["DenpyoNoCell"].TextWidth = rowData.ColumnWidth;
                            break;
                        // ツリー欄
                        case "TreeView":
                            // The TreeView item stores the splitter position; the float width is
                            // truncated to int.
                            this.PelrinixInquiryTable.SplitterDistance = (int)rowData.ColumnWidth;
                            break;
                    }
                }
            }

            // 工程切れ目列は基本列名で取得した幅の合計値を使う
            this.PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"].TextWidth = kouteikensu;
            // The outer KoteiColumn width in all three sections, and the spanning
            // Key2MeiCell_KOTEI, all become the summed slot width, so heading rows cover exactly
            // the three slots.
            this.PelrinixInquiryTable.ViewMain.BodyColumns["KoteiColumn"].TextWidth = kouteikensu;
            this.PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].TextWidth = kouteikensu;
            // Key2MeiCell_KOTEI is resized to the same total so a Kyuusiwake caption fills the
            // full column.
            this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["Key2MeiCell_KOTEI"].TextWidth = kouteikensu;
                
            // The tree panel is shown only when the condition at the current TitleNo has a Key1
            // grouping.
            if (this.ReportController.ConditionCollection[(int)this.ReportController.TitleNo].Key1 == KomokuID.Empty)
            {
                // 指定なし時ツリービューは非表示
                this.PelrinixInquiryTable.TreeViewVisible = false;
            }
            else
            {
                this.PelrinixInquiryTable.TreeViewVisible = true;
            }

            // Columns are hidden by setting their width to 0 in all three sections; PutColWidths
            // skips zero widths so the stored width survives while a column is hidden.
            if (!this.ReportController.CurrentCondition.IsBmnTan)
            {
                // 部門コードを非表示
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColBumonCode"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColBumonCode"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColBumonCode"].TextWidth = 0;

                // 担当者コードを非表示
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColTantousyaCode"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColTantousyaCode"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColTantousyaCode"].TextWidth = 0;
            }

            // The warehouse column is hidden when ZaikoKanri is On, or when the condition does not
            // ask for it.
            if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On || !this.ReportController.CurrentCondition.IsSoko)
            {
                // 倉庫コードを非表示
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSokoCode"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSokoCode"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSokoCode"].TextWidth = 0;
            }

            // The lot number and lot expiry are each hidden when the lot option is Off or when
            // their own display flag is false.
            if (this.ReportController.CurrentCondition.SysInfo.LotOption == OnOffType.Off || !this.ReportController.CurrentCondition.IsLotNo)
            {
                // ロットNoを非表示
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColLotNo"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColLotNo"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColLotNo"].TextWidth = 0;
            }

            if (this.ReportController.CurrentCondition.SysInfo.LotOption == OnOffType.Off || !this.ReportController.CurrentCondition.IsLotYukoKigen)
            {
                //ロット期限を非表示
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColLotYukoKigen"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColLotYukoKigen"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColLotYukoKigen"].TextWidth = 0;
            }

            // One flag controls both 入数 and 箱入数, so they are hidden or shown together.
            if (!this.ReportController.CurrentCondition.IsIriHako)
            {
                //入数を非表示
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColIrisu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColIrisu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColIrisu"].TextWidth = 0;

                //箱入数を非表示
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHakosu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHakosu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColHakosu"].TextWidth = 0;
            }

            if (!this.ReportController.CurrentCondition.IsTani)
            {
                //単位を非表示
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColTani"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColTani"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColTani"].TextWidth = 0;
            }

            // 金額 is hidden only through the IsKingaku flag; the amount footer totals are still
            // written but sit in a zero-width column.
            if (!this.ReportController.CurrentCondition.IsKingaku)
            {
                //金額を非表示
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKingaku"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKingaku"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColKingaku"].TextWidth = 0;
            }

            if (!this.ReportController.CurrentCondition.IsBiko)
            {
                //備考を非表示
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColBiko"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColBiko"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColBiko"].TextWidth = 0;
            }

            if (!this.ReportController.CurrentCondition.IsSyohinMei2)
            {
                //商品名２を非表示
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinMei2"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinMei2"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyohinMei2"].TextWidth = 0;
            }

            if (!this.ReportController.CurrentCondition.IsKikaku)
            {
                //規格を非表示
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKikaku"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKikaku"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColKikaku"].TextWidth = 0;
            }

            if (!this.ReportController.CurrentCondition.IsColor)
            {
                //色を非表示
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColColor"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColColor"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColColor"].TextWidth = 0;
            }

            if (!this.ReportController.CurrentCondition.IsSize)
            {
                //サイズを非表示
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSize"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSize"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSize"].TextWidth = 0;
            }
        }

        /// <summary>
        /// 列幅情報を取得・格納します。
        /// </summary>
        protected override void PutColWidths()
        {
            // 表示設定情報を更新するためのキーと項目の値を格納
            List<KomokuItem> columnList = this.ReportController.KomokuColumnList;

            // Writes the current widths back into KomokuColumnList, the reverse of SetColWidths,
            // using the same isSyukasaki choice so the name width returns to the same item it came
            // from.
            bool isSyukasaki = new List<KomokuID>() { 
                KomokuID.Syukasaki, 
                KomokuID.LotSyukasaki, 
                KomokuID.LotSyukasakiSyohin 
            }.Contains(this.ReportController.CurrentCondition.Key2);

            // 表示設定情報を更新する
            foreach (KomokuItem rowData in columnList)
            {
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[rowData.ColumnName] != null)
                {
                    // A width of 0 means SetColWidths hid the column. Skipping it keeps the last
                    // visible width, so turning the column back on restores that width instead of
                    // 0.
                    if (this.PelrinixInquiryTable.ViewMain.HeadColumns[rowData.ColumnName].TextWidth != 0)
                    {
                        rowData.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[rowData.ColumnName].TextWidth;
                    }
                }
                else
                {
                    switch (rowData.Name)
                    {
                        // 出荷先名・商品
                        case "SyukasakiKey":
                            if (isSyukasaki)
                            {
                                // The name slot's width is saved only to whichever of SyukasakiKey
                                // or SyohinKey is active for the current Key2; the other item
                                // keeps its stored value.
                                rowData.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["MeishoCell"].TextWidth;
                            }
                            break;
                        case "SyohinKey":
                            if (!isSyukasaki)
                            {
                                rowData.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["MeishoCell"].TextWidth;
                            }
                            break;
                        // 出荷日
                        case "Syukabi":
                            rowData.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["SyukabiCell"].TextWidth;
                            break;
                        // 伝票No
                        case "DenpyoNo":
                            rowData.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["DenpyoNoCell"].TextWidth;
                            break;
                        // ツリー欄
                        case "TreeView":
                            // The splitter position is stored back as the TreeView item's width,
                            // completing the round trip with SetColWidths.
                            rowData.ColumnWidth = this.PelrinixInquiryTable.SplitterDistance;
                            break;
                    }

                }
            }
        }

        #endregion

        #region ビューイベント

        /// <summary>
        /// ビューの生成処理が終了した際に実行されます。
        /// </summary>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            //ドキュメント以外なら抜ける
            if (viewDocument != this.ViewDocument) return;
            //ドキュメントクラスのキャスト
            ViewDocument vd = viewDocument as ViewDocument;

            // プログレスバーを消す
            base.ProgressBarVisible = false;

            // ステータスメッセージ　プロパティを変更し完了を通知
            this.StatusMessage.Text = this.ViewDocument.Canceled ? Caption.MSG_PROGRESS_CANCEL : Caption.MSG_PROGRESS_END;

            //キャンセルされていたら抜ける（ビュー生成処理属性）
            if (vd.Canceled) return;

            // 対象データなしの場合
            if (vd.ReportResult.Count == 0)
            {
                // When the result is empty, the count is cleared, a message is shown and focus
                // returns to the date input so the user can change the range.
                this.RecordCount.Text = string.Empty;
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
                this.RangeDate.Focus();
                return;
            }

            // TabStop is enabled on the grid only after a non-empty result, so the grid can then
            // be reached with the keyboard.
            this.PelrinixInquiryTable.ViewMain.TabStop = true;

            // Without grouping, the grid is filled at once. With grouping, only the count is
            // refreshed here, and the grid is filled when a tree node is selected.
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.Empty)
            {
                UpdateViewData();
            }
            else
            {
                UpdateMeisaisu();
            }
        }

        /// <summary>
        /// ツリーノード選択後発生します。
        /// </summary>
        protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
        {
            // Every tree selection rebuilds the displayed list, the row count and the footer for
            // the chosen group.
            UpdateViewData();
        }

        /// <summary>
        /// インディケータ、セル、カラムのリソース解放要求時に発生します。
        /// このイベントで、ユーザーが可変セルを更新することが可能です。
        /// ※ 激重なのでなるべく避けて下さい。
        /// </summary>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // 工程切れ目用データ
            BES2300 drTarget = new BES2300();
            // A fresh row-cell carrying the requested cell's name is created on each call; it is
            // assigned to args.RowCell only where a per-row style override is needed.
            TormetoRowCell ViewRow = new TormetoRowCell(args.Name);

            // Both condition flags are read once per call, for the amount and quantity choices
            // made further down.
            bool useDenkei = this.ReportController.CurrentCondition.CanUseDenkei;
            bool injiTypeSyohin = this.ReportController.CurrentCondition.InjiTypeSyohin;

            // RowIndex indexes m_DisplayEntity directly, so grid rows map one-to-one onto list
            // entries in order; UpdateViewData's DataRowCount keeps the index inside the list.
            drTarget = m_DisplayEntity[args.RowIndex];

            // Classification subtotal and grand-total rows supply no cell values or styles here,
            // so all their cells keep their column defaults.
            if (drTarget.DataKubun == BES2300.DataKubunType.TyuukeiBunrui
                || drTarget.DataKubun == BES2300.DataKubunType.Goukei)
            {
                return;

            }

            // For Kyuusiwake heading rows, borders of the date, slip and name slots are removed so
            // the spanning caption reads as one cell; all other rows get full borders.
            if (args.Name == "SyukabiCell")
            {
                args.RowCell = ViewRow;
                if (drTarget.DataKubun == BES2300.DataKubunType.Kyuusiwake)
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.None;

                }
                else
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
                    // The date is shown only on a slip's first detail line and only when it is not
                    // empty, so later lines of the same slip leave it blank.
                    if (drTarget.IsFirstMeisai && drTarget.Syukabi != IntDate.Empty)
                    {
                        args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, 1, drTarget.Syukabi);
                    }

                }


            }
            else if (args.Name == "DenpyoNoCell")
            {
                args.RowCell = ViewRow;
                if (drTarget.DataKubun == BES2300.DataKubunType.Kyuusiwake)
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                    // The template cell in BodyColumns is given the same border as this row as
                    // well, so its style follows the row most recently requested.
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["KoteiColumn"].Cells["DenpyoNoCell"].CellStyle.BorderSide = CellBorderSide.None;

                }
                else
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["KoteiColumn"].Cells["DenpyoNoCell"].CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
                    // The slip number appears only on the first detail line, and a number of 0 is
                    // left blank.
                    if (drTarget.IsFirstMeisai && drTarget.DenpyoNo != 0)
                    {
                        args.NewValue = drTarget.DenpyoNo;
                    }
                }


            }
            else if (args.Name == "MeishoCell")
            {
                args.RowCell = ViewRow;
                if (drTarget.DataKubun == BES2300.DataKubunType.Kyuusiwake)
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.None;

                }
                else
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;

                }
                // The name cell's content depends on the row kind. Kyuusiwake rows leave it empty
                // because the spanning cell carries their caption.
                switch (drTarget.DataKubun)
                {
                    case BES2300.DataKubunType.Kyuusiwake:
                        break;
                    case BES2300.DataKubunType.Meisai:
                        if (this.ReportController.CurrentCondition.Key2 == KomokuID.Syohin)
                        {
                            // With IsScd, the product code is combined with the name through
                            // EditCode; otherwise only the product name is shown.
                            if (this.ReportController.CurrentCondition.IsScd)
                            {
                                args.NewValue = KomokuEdit.EditCode(KomokuID.Syohin, this.ReportController.SysInfo, drTarget.SyohinCode, drTarget.SyohinMei);
                            }
                            else
                            {
                                args.NewValue = drTarget.SyohinMei;
                            }
                            return;
                        }
                        else if (this.ReportController.CurrentCondition.Key2 == KomokuID.Syukasaki ||
                                 this.ReportController.CurrentCondition.Key2 == KomokuID.LotSyukasaki ||
                                 this.ReportController.CurrentCondition.Key2 == KomokuID.LotSyukasakiSyohin)
                        {
                            // Customer-type Key2 values show the customer code together with both
                            // name parts.
                            args.NewValue = KomokuEdit.EditCode(KomokuID.Syukasaki, this.ReportController.SysInfo, drTarget.SyukasakiCode, drTarget.SyukasakiMei1, drTarget.SyukasakiMei2);
                            return;
                        }
                        break;
                    case BES2300.DataKubunType.TyuukeiNaiyou:
                    // Both subtotal kinds use SyohinMei as their label text.
                    case BES2300.DataKubunType.TyuukeiNaiyou1:
                        // 中計
                        args.NewValue = drTarget.SyohinMei;
                        return;
                    case BES2300.DataKubunType.TyuukeiNaiyouKoshoto:
                        //ヘッダー（工程跨ぎ用）
                        args.RowCell = ViewRow;
                        // Koshoto subtotal rows get a centred caption made of the Key2
                        // classification name in 【…計】.
                        args.RowCell.CellStyle.Alignment = StringAlignment.Center;
                        args.NewValue = "【" + KomokuEdit.EditBunruiId((this.ReportController.CurrentCondition).Key2, this.ReportController.SysInfo, true) + "計】";
                        return;
                }
            }
            else if (args.Name == "Key2MeiCell_KOTEI")
            {
                args.RowCell = ViewRow;
                if (drTarget.DataKubun == BES2300.DataKubunType.Kyuusiwake)
                {
                    // On heading rows the spanning cell shows ■ and the Key2 caption.
                    // EditLotCaption is used only when Key2 is a lot key and Key1 is not; every
                    // other case uses EditCode with both name parts.
                    KomokuID[] checkArr = new KomokuID[] { KomokuID.LotSyukasaki, KomokuID.LotSyukasakiSyohin };
                    if (checkArr.Contains(this.ReportController.CurrentCondition.Key2) && !checkArr.Contains(this.ReportController.CurrentCondition.Key1))
                    {
                        args.NewValue = "■" + KomokuEdit.EditLotCaption(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, drTarget.Key2Code, drTarget.Key2Mei1);
                    }
                    else
                    {
                        args.NewValue = "■" + KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, drTarget.Key2Code, drTarget.Key2Mei1, drTarget.Key2Mei2);
                    }
                }
            }
            else if (drTarget.DataKubun == BES2300.DataKubunType.Kyuusiwake)
            {
                // Heading rows stop here, so every column from 部門 onward stays blank for them.
                return;
            }
            else if (args.Name == "BmnCell")
            {
                // 部門
                if (drTarget.IsFirstMeisai)
                {
                    // 部門 and 担当 are shown only on the first line of a slip, like the date and slip
                    // number.
                    args.NewValue = drTarget.BumonCode;
                }
            }
            else if (args.Name == "TanCell")
            {
                // 担当者
                if (drTarget.IsFirstMeisai)
                {
                    args.NewValue = drTarget.TantosyaCode;
                }
            }
            else if (args.Name == "SokoCell")
            {
                // 倉庫
                args.NewValue = drTarget.SokoCode;
            }
            else if (args.Name == "IriCell")
            {
                // 入数
                if (drTarget.Irisu != 0)
                {
                    // A zero 入数 is left blank; a non-zero value is formatted with the row's
                    // IrisuKeta digit setting.
                    args.NewValue = ClTool.GetDisplayString(drTarget.Irisu, drTarget.IrisuKeta,
                                          NumericEditType.TeisuZero,
                                          true,
                                          false);
                }
            }
            else if (args.Name == "HakoCell")
            {
                // 箱入数
                if (drTarget.Hakosu != 0)
                {
                    // 箱入数 follows the same rule, blank for zero and otherwise formatted with
                    // HakosuKeta, using a different edit type.
                    args.NewValue = ClTool.GetDisplayString(drTarget.Hakosu, drTarget.HakosuKeta,
                                           NumericEditType.ManzanZero,
                                           true,
                                           false);
                }
            }
            else if (args.Name == "SuryoCell")
            {
                // 数量
                switch (drTarget.DataKubun)
                {
                    // Detail rows show the quantity with Juryo; Koshoto subtotal rows show it with
                    // JuryoZero only when InjiTypeSyohin is set; other kinds leave it blank.
                    case BES2300.DataKubunType.Meisai:
                        args.NewValue = ClTool.GetDisplayString(drTarget.Suryo, drTarget.SuryoKeta,
                                           NumericEditType.Juryo,
                                           false,
                                           false);
                        break;
                    case BES2300.DataKubunType.TyuukeiNaiyouKoshoto:
                        // This matches the footer rule in UpdateFootCellValue, where quantity
                        // totals are also written only under InjiTypeSyohin.
                        if (injiTypeSyohin)
                        {
                            args.NewValue = ClTool.GetDisplayString(drTarget.Suryo, drTarget.SuryoKeta,
                                               NumericEditType.JuryoZero,
                                               false,
                                               false);
                        }
                        break;
                }
            }
            else if (args.Name == "TaniCell")
            {
                // 単位
                if (drTarget.DataKubun == BES2300.DataKubunType.Meisai)
                {
                    // Unit and unit price appear only on detail rows; subtotal rows leave them
                    // blank.
                    args.NewValue = drTarget.Tani;
                }
            }
            else if (args.Name == "TankaCell")
            {
                // 単価
                if (drTarget.DataKubun == BES2300.DataKubunType.Meisai)
                {
                    // The price is formatted with the row's TankaKeta digit setting and TankaZero.
                    args.NewValue = ClTool.GetDisplayString(drTarget.Tanka, drTarget.TankaKeta,
                                                   NumericEditType.TankaZero,
                                                   false,
                                                   false);
                }
            }
            else if (args.Name == "SyohinMei2Cell")
            {
                // 商品名2
                args.NewValue = drTarget.SyohinMei2;
            }
            else if (args.Name == "KikakuCell")
            {
                // 規格
                args.NewValue = drTarget.KikakuKataban;
            }
            else if (args.Name == "ColorCell")
            {
                // 色
                args.NewValue = drTarget.Color;
            }
            else if (args.Name == "SizeCell")
            {
                // サイズ
                args.NewValue = drTarget.Size;
            }
            else if (args.Name == "KingakuCell")
            {
                // 金額
                switch (drTarget.DataKubun)
                {
                    // Detail rows show Kingaku. TyuukeiNaiyou and Koshoto subtotals show Gokei
                    // when CanUseDenkei is set and Kingaku otherwise. TyuukeiNaiyou1 rows leave
                    // the amount blank.
                    case BES2300.DataKubunType.Meisai:
                        args.NewValue = ClTool.GetDisplayString(drTarget.Kingaku, Digit.Empty,
                                           NumericEditType.Kingaku,
                                           false,
                                           false);

                        break;
                    case BES2300.DataKubunType.TyuukeiNaiyou:
                    case BES2300.DataKubunType.TyuukeiNaiyouKoshoto:
                        // The same CanUseDenkei choice between Gokei and Kingaku is repeated in
                        // GetRowCopyData, so copied amounts match what is displayed.
                        if (useDenkei)
                        {
                            args.NewValue = ClTool.GetDisplayString(drTarget.Gokei, Digit.Empty,
                                               NumericEditType.KingakuZero,
                                               false,
                                               false);
                        }
                        else
                        {
                            args.NewValue = ClTool.GetDisplayString(drTarget.Kingaku, Digit.Empty,
                                               NumericEditType.KingakuZero,
                                               false,
                                               false);
                        }
                        break;
                }

            }
            else if (args.Name == "BikoCell")
            {
                // 備考
                args.NewValue = drTarget.Biko;
            }
            else if (args.Name == "LotNoCell")
            {
                // ロットNo
                args.NewValue = drTarget.LotNo;
            }
            else if (args.Name == "LotYukoKigenCell")
            {
                // ロット有効期限
                if (drTarget.LotLimit != IntDate.Empty)
                    args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, 1, drTarget.LotLimit);
            }
        }

        /// <summary>
        /// ColumnUserResizedイベント
        /// 列幅変更後、発生するイベント
        /// </summary>
        protected override void ViewMain_ColumnUserResized(object sender, ColumnUserResizedEventArgs e)
        {
            // The base handler runs first; the code below then keeps the cells packed inside
            // KoteiColumn in step with the resize.
            base.ViewMain_ColumnUserResized(sender, e);

            TormetoView outputView = this.PelrinixInquiryTable.ViewMain;

            // 工程跨ぎ列の増分
            if (e.ResizedTarget == ResizedTarget.Body && e.TargetName == "KoteiColumn")
            {
                //ヘッダー用
                TormetoColumn headColumn = outputView.HeadColumns[e.TargetName];

                // 最終列へ工程跨ぎ列増分を適用
                if (headColumn.Cells[headColumn.Cells.Count - 1].TextWidth + e.IncreasedWidth < MinColumnWidth)
                {
                    // If the change would bring the last header cell below MinColumnWidth,
                    // IncreasedWidth is replaced by a shrink computed from that cell's current
                    // width.
                    e.IncreasedWidth = (headColumn.Cells[headColumn.Cells.Count - 1].TextWidth - 5) * -1;
                }
                // A body resize of KoteiColumn is given to its last cell, MeishoCell, in both the
                // header and the body, so date and slip keep their widths.
                TormetoCell headLastCell = headColumn.Cells[headColumn.Cells.Count - 1];
                headLastCell.TextWidth += e.IncreasedWidth;

                //明細部キー２科目名
                TormetoColumn bodyColumn = outputView.BodyColumns[e.TargetName];

                // 最終列へ工程跨ぎ列増分を適用
                TormetoCell bodyLastCell = bodyColumn.Cells[bodyColumn.Cells.Count - 1];
                bodyLastCell.TextWidth += e.IncreasedWidth;

                // The spanning heading cell grows by the same amount so it still covers the three
                // slots.
                TormetoCell cell = bodyColumn.Cells["Key2MeiCell_KOTEI"];
                cell.TextWidth += e.IncreasedWidth;
            }
            else if (e.ResizedTarget == ResizedTarget.Head)
            {
                //キー２工程跨ぎヘッダ列
                AdjustColumnResize(outputView.HeadColumns["KoteiColumn"], e);

                // A header resize is applied to the header and body KoteiColumn, plus the footer
                // through its own helper; the spanning cell gets the same increment.
                TormetoColumn bodyColumn = outputView.BodyColumns["KoteiColumn"];
                TormetoCell cell = bodyColumn.Cells["Key2MeiCell_KOTEI"];
                // This keeps the spanning cell's width equal to the sum of the slot widths after
                // the header resize.
                cell.TextWidth += e.IncreasedWidth;

                // キー２工程跨ぎ本体列
                AdjustColumnResize(bodyColumn, e);
                // キー２工程跨ぎフッター列
                AdjustColumnResizeForFoot(outputView.FootColumns["KoteiColumn"], e);

            }
        }

        #endregion

        /// <summary>
        /// 条件の設定
        /// アプリケーションの初期化に成功したあと、
        /// ウィンドウの表示直後に発生します。
        /// </summary>
        public override void ShowCondition()
        {
            // The order matters: the title is set, then the form values are loaded, then the name
            // header is set from Key2, and only after that are the saved widths and the hidden
            // columns applied.
            this.TitleString = this.ReportController.CurrentCondition.Title;

            //フォーム項目初期化
            this.InitializeFormItemValues();

            SetKeyHeadName(this.ReportController.CurrentCondition.Key2);

            //列幅変更処理
            this.SetColWidths();

        }


        /// <summary>
        /// システム制約エラーを表示します。
        /// </summary>
        /// <param name="obj">表示対象オブジェクト</param>
        protected override void DisplayConstraintError(object obj)
        {
            // The base handler runs first; the business error message is shown only when obj is a
            // BES2300 list result.
            base.DisplayConstraintError(obj);

            //結果の回収
            BusinessEntityResult<List<BES2300>> resPack = obj as BusinessEntityResult<List<BES2300>>;

            // Any other object type gets only the base class's handling.
            if (resPack == null) return;

            //メッセージ表示
            base.ShowBusinessError(resPack);
        }

        /// <summary>
        /// 条件設定画面でOKが押下された際に呼ばれる。
        /// </summary>
        protected override void OnOutputSettings()
        {

            // The old condition is cloned and the amount-row state recorded before the settings
            // dialog is applied, so both can be compared with the new values afterwards.
            BES2300Condition OldCondition = this.ReportController.CurrentCondition.Clone();
            bool kingakuRow = this.ReportController.CheckKingakuRow();

            // The base applies the dialog's choices to CurrentCondition, which the comparison
            // below reads as the new state.
            base.OnOutputSettings();

            BES2300Condition cond = this.ReportController.CurrentCondition;
            // When IsProject or the amount-row state changes, the display rows are rebuilt from
            // AllResult. When only IsScd changes, the existing rows are simply redrawn.
            bool newKingakuRow = this.ReportController.CheckKingakuRow();
            if (OldCondition.IsScd != cond.IsScd
                || OldCondition.IsProject != cond.IsProject
                ||kingakuRow !=newKingakuRow
                )
            {
                // A rebuild happens only when rows are currently shown, so changing settings
                // before any data is loaded costs nothing.
                if (OldCondition.IsProject != cond.IsProject ||
                    kingakuRow !=newKingakuRow
                    )
                {
                    if (PelrinixInquiryTable.ViewMain.DataRowCount > 0)
                    {
                        // ReportResult is cleared and refilled in place, then UpdateViewData
                        // rebuilds the list and refreshes the footer.
                        this.ViewDocument.ReportResult.Clear();
                        this.ViewDocument.ReportResult.AddRange(this.ReportController.CreateDisplayData(this.ViewDocument.AllResult));
                        UpdateViewData();
                    }
                }
                else
                {
                    // For an IsScd-only change, the grid returns to the top, clears its rows and
                    // redraws, so names are produced again under the new code setting.
                    if (PelrinixInquiryTable.ViewMain.DataRowCount > 0)
                    {
                        // Scrolling home before clearing keeps the view from pointing at a row
                        // position beyond the redrawn data.
                        this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.Home);
                        this.PelrinixInquiryTable.ViewMain.Rows.Clear();
                        this.PelrinixInquiryTable.ViewMain.UpdateView();
                        SetFooterTitle();
                        this.PelrinixInquiryTable.ViewMain.Focus();
                    }

                }
            }

        }
        /// <summary>
        /// フォームのロード時に実行されます。
        /// </summary>
        /// <param name="e">System.EventArgs クラスのオブジェクト</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // With ZaikoKanri On, the first of Hani1, Hani2 and Hani3 that equals Zaiko is reset
            // to Empty. The else-if chain clears at most one of them.
            if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On)
            {
                if (this.ReportController.CurrentCondition.Hani1 == KomokuID.Zaiko)
                {
                    // For example, with Hani1 Empty and Hani2 Zaiko, only Hani2 is cleared.
                    this.ReportController.CurrentCondition.Hani1 = KomokuID.Empty;
                }
                else if (this.ReportController.CurrentCondition.Hani2 == KomokuID.Zaiko)
                {
                    this.ReportController.CurrentCondition.Hani2 = KomokuID.Empty;
                }
                else if (this.ReportController.CurrentCondition.Hani3 == KomokuID.Zaiko)
                {
                    this.ReportController.CurrentCondition.Hani3 = KomokuID.Empty;
                }
            }
        }

        #region 行のコピー
        /// <summary>
        /// コピーする行データを作成して返します。
        /// </summary>
        /// <param name="rowIndex">対象行インデックス</param>
        /// <param name="targetCellNames">対象セル名指定</param>
        /// <returns></returns>
        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            // The base returns the displayed text for each target cell; this override swaps some
            // of it for raw entity values so copied numbers and dates are not display-formatted.
            List<string> copyData = base.GetRowCopyData(rowIndex, targetCellNames);

            BES2300 drTarget = new BES2300();
            // rowIndex indexes m_DisplayEntity, the same mapping DemandCellData uses.
            drTarget = m_DisplayEntity[rowIndex];

            bool useDenkei = this.ReportController.CurrentCondition.CanUseDenkei;

            // copyData lines up with targetCellNames by index, so each entry is replaced in place.
            for (int colIndex = 0; colIndex < targetCellNames.Count; colIndex++)
            {
                string cellName = targetCellNames[colIndex];
                // Only cells that show text are rewritten. A blank cell, such as a zero 入数, stays
                // blank in the copy.
                if (!string.IsNullOrEmpty(copyData[colIndex].Trim()))
                {
                    switch (cellName)
                    {
                        case "SyukabiCell":
                            #region 日付
                            // 明細部のみ出力対象データがある
                            if (drTarget.DataKubun != BES2300.DataKubunType.Meisai)
                                continue;

                            // The date is copied as yyyy/MM/dd only for detail rows; for any other
                            // kind, `continue` moves to the next cell and keeps the base text.
                            copyData[colIndex] = drTarget.Syukabi.ToString("yyyy/MM/dd");
                            #endregion
                            break;
                        case "IriCell":
                            #region 入数
                            // Numeric copies go through GetCopyValueString with the row's own
                            // digit setting instead of the display formatter.
                            copyData[colIndex] = ClTool.GetCopyValueString(drTarget.Irisu, drTarget.IrisuKeta);
                            break;
                            #endregion
                        case "HakoCell":
                            #region 箱入数
                            copyData[colIndex] = ClTool.GetCopyValueString(drTarget.Hakosu, drTarget.HakosuKeta);
                            break;
                            #endregion
                        case "SuryoCell":
                            #region 数量
                            // Quantity is copied for detail and Koshoto rows only, matching the
                            // rows that display a quantity.
                            switch (drTarget.DataKubun)
                            {
                                case BES2300.DataKubunType.Meisai:
                                    copyData[colIndex] = ClTool.GetCopyValueString(drTarget.Suryo, drTarget.SuryoKeta);
                                    break;
                                case BES2300.DataKubunType.TyuukeiNaiyouKoshoto:
                                    copyData[colIndex] = ClTool.GetCopyValueString(drTarget.Suryo, drTarget.SuryoKeta);
                                    break;
                                default:
                                    break;
                            }
                            break;
                            #endregion
                        case "TankaCell":
                            #region 単価
                            copyData[colIndex] = ClTool.GetCopyValueString(drTarget.Tanka, drTarget.TankaKeta);
                            break;
                            #endregion
                        case "KingakuCell":
                            #region 金額
                            // The amount copy follows the same Gokei or Kingaku choice as the
                            // display, so copied values match what is visible.
                            switch (drTarget.DataKubun)
                            {
                                case BES2300.DataKubunType.Meisai:
                                    copyData[colIndex] = ClTool.GetCopyValueString(drTarget.Kingaku, Digit.Empty);
                                    break;
                                case BES2300.DataKubunType.TyuukeiNaiyou:
                                case BES2300.DataKubunType.TyuukeiNaiyouKoshoto:
                                    if (useDenkei)
                                    {
                                        copyData[colIndex] = ClTool.GetCopyValueString(drTarget.Gokei, Digit.Empty);
                                    }
                                    else
                                    {
                                        copyData[colIndex] = ClTool.GetCopyValueString(drTarget.Kingaku, Digit.Empty);
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                            #endregion
                        case "LotYukoKigenCell":
                            #region ロット有効期限
                            // The lot expiry is copied as yyyy/MM/dd; because of the blank check
                            // above, this only happens when the cell shows a date.
                            copyData[colIndex] = drTarget.LotLimit.ToString("yyyy/MM/dd");
                            break;
                            #endregion
                        default:
                            // All other cells keep the text the base produced.
                            continue;
                    }
                }
            }

            return copyData;
        }

        #endregion

        #region ズーム

        /// <summary>
        /// ズームを実行します
        /// </summary>

        protected override void ExecuteZoom(int row)
        {
            base.ExecuteZoom(row);
            // The zoomed row's HeaderId comes from the same list that feeds the grid, so row
            // indexes must still match m_DisplayEntity.
            ZoomRowData(this.m_DisplayEntity[row].HeaderId);

        }

        /// <summary>
        /// ズーム対象かどうか
        /// true＝対象可能
        /// </summary>
        protected override bool GetZoomEnabled()
        {
            if (!base.GetZoomEnabled())
            {
                return false;
            }

            // The top row of the selected area is treated as the row to zoom.
            Rectangle selectedArea = this.PelrinixInquiryTable.ViewMain.SelectedArea;
            int rowIndex = selectedArea.Y;
            BES2300.DataKubunType dataKubun = m_DisplayEntity[rowIndex].DataKubun;
            // Zoom is allowed when the row kind lies between Meisai and TyuukeiNaiyou1 in the
            // enum's numeric order; other kinds return false.
            if (BES2300.DataKubunType.Meisai <= dataKubun
                && dataKubun <= BES2300.DataKubunType.TyuukeiNaiyou1)
            {
                return true;
            }
            return false;


        }

        /// <summary>
        /// 明細行をズームする
        /// </summary>
        /// <param name="selectedId"></param>
        private void ZoomRowData(int selectedId)
        {
            // The chosen row's header id is passed with the client id "S2100" and true to
            // CallLaunchClient.
            this.ReportController.CallLaunchClient("S2100", selectedId, true);
        }

        #endregion


        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // The container created in the constructor is disposed here together with the
            // components it holds.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.RangeNumberBoxSlipNo = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox();
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(578, 164);
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Size = new System.Drawing.Size(602, 251);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.panel2.Size = new System.Drawing.Size(579, 47);
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            this.panel2.Controls.SetChildIndex(this.tormetoFlowLayoutPanel2, 0);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new System.Drawing.Point(494, 0);
            this.ButtonCalc.TabIndex = 2;
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Size = new System.Drawing.Size(578, 164);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 310);
            this.FunctionBar.Size = new System.Drawing.Size(602, 24);
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDate);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeNumberBoxSlipNo);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(390, 45);
            this.tormetoFlowLayoutPanel2.TabIndex = 0;
            // 
            // RangeDate
            // 
            this.RangeDate.AllowEmpty = true;
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.CalendarStyle = TORMETO.Controls.CalendarStyle.AdYearMonthDay;
            this.RangeDate.ClientProcess = null;
            this.RangeDate.FirstFocusItem = TORMETO.Controls.DateItemType.Day;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDate, true);
            this.RangeDate.Holidays = null;
            this.RangeDate.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.RangeDate.Location = new System.Drawing.Point(0, 0);
            this.RangeDate.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.RangeDate.MaxLabelLength = 10;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "出荷日(&A)";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(390, 20);
            this.RangeDate.TabIndex = 0;
            // 
            // RangeNumberBoxSlipNo
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeNumberBoxSlipNo, true);
            this.RangeNumberBoxSlipNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.RangeNumberBoxSlipNo.LabelText = "伝票No(&B)";
            this.RangeNumberBoxSlipNo.Location = new System.Drawing.Point(0, 25);
            this.RangeNumberBoxSlipNo.Margin = new System.Windows.Forms.Padding(0);
            this.RangeNumberBoxSlipNo.MaxLabelLength = 10;
            this.RangeNumberBoxSlipNo.MaxLength = 6;
            this.RangeNumberBoxSlipNo.MaxLimit = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.RangeNumberBoxSlipNo.MaxTextLength = 10;
            this.RangeNumberBoxSlipNo.Name = "RangeNumberBoxSlipNo";
            this.RangeNumberBoxSlipNo.ShowCalculator = false;
            this.RangeNumberBoxSlipNo.Size = new System.Drawing.Size(210, 20);
            this.RangeNumberBoxSlipNo.TabIndex = 1;
            this.RangeNumberBoxSlipNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.RangeNumberBoxSlipNo.TextFrom = "";
            this.RangeNumberBoxSlipNo.TextTo = "";
            this.RangeNumberBoxSlipNo.StatusMsg = null;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(602, 356);
            this.MinimumSize = new System.Drawing.Size(610, 383);
            this.Name = "MainForm";
            this.OutputSettingsVisible = true;
            this.ProgressBarVisible = true;
            this.ReferVisible = true;
            this.Text = "出荷明細表";
            this.TitleString = "出荷先別・出荷明細表";
            this.ZoomVisible = true;
            this.tormetoPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInquiryTable.ResumeLayout(false);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion

    }
}
