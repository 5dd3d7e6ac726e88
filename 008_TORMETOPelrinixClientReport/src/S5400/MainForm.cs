/*
 * Runs a report form that takes a payment-date range, hands the search to ReportController and
 * shows the results in PelrinixInquiryTable.ViewMain, a grid with head, body and foot sections
 * plus an optional tree of Key1Code groups. InitializeView builds the head and body columns, and
 * InitializeFootColumn rebuilds the foot whenever its row count changes. Body cells are filled on
 * demand from ViewDocument.DisplayEntity, with the output chosen by each row's DataKubun. Foot
 * rows come from ViewDocument.ReportResult through FindFooterDisplayEntities. ViewCompleted and
 * the tree-selection handler both check the row budget with CanDisplay before UpdateViewHelper
 * redraws the grid and foot. Column widths pass between the grid and
 * ReportController.KomokuColumnList through PutColWidths and SetColWidths.
 */
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Tools;
using TORMETO.BaseFramework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.UITools;
using TORMETO.Controls;
using TORMETO.OutputTools;
using System.Drawing;

namespace TORMETO.Pelrinix.Client.Report.S5400
{
    /// <summary>出力帳票画面フォームです。</summary>
    public class MainForm : PelrinixReportViewFormBase, IClientProcess
    {
        #region 定義
        /// <summary>
        /// Container for this form's components. The constructor fills it if it is still null and
        /// hands it to ReportController. Dispose releases it when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>支払予定日の範囲指定</summary>
        private TormetoRangeDate RangeDate;

        // タイトル情報
        internal ViewDocument ViewDocument { get { return (ViewDocument)base.ViewDocument; } }
        /// <summary>
        /// Hides the base property with a typed view of it. The getter casts the base value to this
        /// screen's ReportController, so it throws InvalidCastException if the base holds some
        /// other controller type. The setter writes straight through to the base, so both views
        /// always hold the same instance.
        /// </summary>
        internal new ReportController ReportController
        {
            get { return (ReportController)base.ReportController; }
            set { base.ReportController = value; }
        }
        /// <summary>
        /// Saved width of the ShiharaiYoteibi cell inside the fixed ColKotei column, read from
        /// KomokuColumnList in InitializeView. It sets that cell's width and also the x offset of
        /// the ShiharaisakiKey cell placed to its right.
        /// </summary>
        private float m_ShiharaiYoteiWidth;
        /// <summary>
        /// Saved width of the ShiharaisakiKey cell inside ColKotei, read in InitializeView. In the
        /// body, this width is added to m_ShiharaiYoteiWidth to size the Key2MeiCell_KOTEI cell,
        /// which spans both cells.
        /// </summary>
        private float m_ShiharaisakiWidth;

        #endregion

        #region メソッド

        /// <summary>
        /// MainFormクラスの新しいインスタンスを初期化します。
        /// </summary>
        public MainForm()
        {
            // InitializeComponent runs first because it creates RangeDate, and the event hookups
            // at the end of the constructor would throw on a null control otherwise.
            this.InitializeComponent();
            // components is not assigned by InitializeComponent as written, so a fresh container
            // is created here before it is passed to the ReportController constructor.
            if (this.components == null)
            {
                this.components = new System.ComponentModel.Container();
            }
            this.ReportController = new ReportController(this, this.components);

            // 明細作成タブ
            RangeDate.DateChangedFrom += new EventHandler(ReCalcValue_Changed);
            // Both ends of the date range use the same base handler, so a change to either the
            // From or the To date goes through one recalculation path.
            RangeDate.DateChangedTo += new EventHandler(ReCalcValue_Changed);
        }

        /// <summary>各コントロールを初期化します。</summary>
        protected override void InitializeControls()
        {
            // The base initialisation runs before the range control is set up, so ReportController
            // and its SysInfo and InputDateSetting are read only after the base has done its work.
            base.InitializeControls();

            // デザイン用
            this.RangeDate.CalendarStyle = ReportController.SysInfo.Nengo;
            // Decides which end of the date range takes focus first, based on the controller's
            // input-date settings.
            this.RangeDate.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;
        }

        /// <summary> 値の検証を行います。</summary>
        /// <returns>値が正しい場合はTrue,正しくない場合はFalseが返ります。</returns>
        public override bool ValidateFormItemValues()
        {
            // Commits whatever is being typed in the range control. This runs before base
            // validation so the base checks the final From and To values rather than half-entered
            // text.
            this.RangeDate.CompleteCurrent();
            // A second range-control step that also runs before the base check, so the base
            // validates only the values left after both calls.
            this.RangeDate.Exchange();

            // The result depends only on the base validation. The two range-control calls above
            // return nothing here.
            return base.ValidateFormItemValues();
        }

        /// <summary>値の初期設定を行います。</summary>
        protected override void InitializeFormItemValues()
        {
            // デザイン用

            // タイトル情報
            this.PelrinixInquiryTable.TreeViewTitle = ReportController.SysInfo.GetName(ReportController.CurrentCondition.Key1, false);
            // An empty stored date is replaced by today for display only. For example, with
            // CalcDateFrom equal to IntDate.Empty and CalcDateTo set, the From box shows today and
            // the To box shows the stored date. The stored condition is not changed until
            // RetrieveFormItemValues writes the boxes back.
            this.RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom == IntDate.Empty
                                            ? IntDate.Today : this.ReportController.CurrentCondition.CalcDateFrom;
            this.RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo == IntDate.Empty
                                            ? IntDate.Today : this.ReportController.CurrentCondition.CalcDateTo;

            // フッターを1行にする条件
            // 集計項目が未指定の場合
            // または、照会画面の行数が足りない場合
            InitializeFootColumn((this.ReportController.CurrentCondition.Key1 == KomokuID.NONE) ||
                                    (PelrinixInquiryTable.ViewMain.ViewRowCount + PelrinixInquiryTable.ViewMain.FootTextHeight <= 2f)
                                ? 1 : 2);

            // The one-or-two-row choice above uses the same test as InitializeFootText: Key1 is
            // NONE, or ViewRowCount + FootTextHeight is at most 2 (for example 1 + 1). The two
            // must agree, because InitializeFootText writes to Kotei2, a cell that exists only
            // when the foot was built with two rows.
            InitializeFootText();
        }

        /// <summary>値の保持を行います。</summary>
        protected override void RetrieveFormItemValues()
        {
            // デザイン用
            this.RangeDate.CompleteCurrent();
            // CompleteCurrent is called first so the stored dates are the committed values. From
            // and To are copied back as they stand in the control, including the today values set
            // in InitializeFormItemValues.
            this.ReportController.CurrentCondition.CalcDateFrom = RangeDate.FromIntDate;
            this.ReportController.CurrentCondition.CalcDateTo = RangeDate.ToIntDate;
        }

        // デザイン用
        #region デザイン

        /// <summary>InquiryTableに列情報を与えます。</summary>
        protected override void InitializeView()
        {
            // The base view setup runs first. Then the two saved widths for the fixed column's
            // cells are found by Name, not ColumnName, because these cells are not columns of
            // their own.
            base.InitializeView();
            foreach (var targetcol in ReportController.KomokuColumnList)
            {
                // When KomokuColumnList has no matching entry, the width fields keep their default
                // of 0, so both header cells start with zero width.
                if (targetcol.Name == "ShiharaiYoteibi")
                {
                    // 保存された列幅取得
                    m_ShiharaiYoteiWidth = targetcol.ColumnWidth;
                }
                else if (targetcol.Name == "ShiharaisakiKey")
                {
                    // 保存された列幅取得
                    m_ShiharaisakiWidth = targetcol.ColumnWidth;
                }
            }

            #region ビュー　ヘッダー部

            // col and cell are reused for every column. Each column gets a new TormetoColumn and
            // its cells before it is added, so no cell is shared between columns.
            TormetoColumn col = null;
            TormetoCell cell = null;

            // The fixed head column holds two cells side by side. ShiharaiYoteibi sits at x 0 and
            // ShiharaisakiKey sits at x equal to the first cell's width. For example, with widths
            // 80 and 120 the second cell starts at 80 and ends at 200.
            col = new TormetoColumn("ColKotei");
            cell = CreateCellFixText("ShiharaiYoteibi", "支払予定");
            ((ResizableUnit)cell).TextWidth = m_ShiharaiYoteiWidth;
            cell.TextLocation = new PointF(0, 0);
            col.Cells.Add(cell);
            cell = CreateCellFixText("ShiharaisakiKey", "支払先");
            ((ResizableUnit)cell).TextWidth = m_ShiharaisakiWidth;
            // The x offset uses the saved width, not the live one. SetColWidths later resets the
            // cell widths, but this location is set only here.
            cell.TextLocation = new PointF(m_ShiharaiYoteiWidth, 0);
            col.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

            // Each remaining head column has one caption cell. The order in which columns are
            // added here must match the body columns and CreateFootColumns, because the three
            // sections are resized together by column name.
            col = new TormetoColumn("ColKurikoshiZandaka");
            cell = CreateCellFixText("KurikoshiZandaka", "繰越残高");
            col.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

            col = new TormetoColumn("ColSeisanbi");
            cell = CreateCellFixText("Seisanbi", "精算日");
            col.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

            col = new TormetoColumn("ColShiharaiYoteigaku");
            cell = CreateCellFixText("ShiharaiYoteigaku", "支払予定額");
            col.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

            // The six payment-type captions come from SysInfo rather than fixed text, so their
            // labels follow system settings. Their cell names (Genkin, Kogite, Furikomi, Tegata,
            // Sosai, Densai) are the names ViewMain_DemandCellData switches on.
            col = new TormetoColumn("ColGenkin");
            cell = CreateCellFixText("Genkin", ReportController.SysInfo.ShiharaiSyubetsuGenkinMei);
            col.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

            col = new TormetoColumn("ColKogite");
            cell = CreateCellFixText("Kogite", ReportController.SysInfo.ShiharaiSyubetsuKogiteMei);
            col.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

            col = new TormetoColumn("ColFurikomi");
            cell = CreateCellFixText("Furikomi", ReportController.SysInfo.ShiharaiSyubetsuFurikomiMei);
            col.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

            col = new TormetoColumn("ColTegata");
            cell = CreateCellFixText("Tegata", ReportController.SysInfo.ShiharaiSyubetsuTegataMei);
            col.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

            col = new TormetoColumn("ColSosai");
            cell = CreateCellFixText("Sosai", ReportController.SysInfo.ShiharaiSyubetsuSosaiMei);
            col.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

            col = new TormetoColumn("ColDensai");
            cell = CreateCellFixText("Densai", ReportController.SysInfo.ShiharaiSyubetsuDensaiMei);
            col.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

            col = new TormetoColumn("ColMibaraiZandaka");
            cell = CreateCellFixText("MibaraiZandaka", "未払残高");
            col.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

            col = new TormetoColumn("ColShiharaiSyubetsu");
            cell = CreateCellFixText("ShiharaiSyubetsu", "支払種別");
            col.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

            col = new TormetoColumn("ColShiharaiHoho");
            cell = CreateCellFixText("ShiharaiHoho", "支払方法");
            col.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

            // Enables user resizing on every head column just added. ViewMain_ColumnUserResized
            // then keeps the fixed column's cells in step.
            SetUserResize(PelrinixInquiryTable.ViewMain.HeadColumns);

            #endregion

            #region ビュー　ボディー部

            // The body fixed column holds three cells. Key2MeiCell_KOTEI spans both widths, for
            // example 80 + 120 = 200, to carry the Header row label. ShiharaiYoteibi and
            // ShiharaisakiKey sit over the same area at the same x positions as in the head.
            col = new TormetoColumn("ColKotei");
            cell = CreateCellText("Key2MeiCell_KOTEI");
            cell.TextLocation = new PointF(0, 0);
            ((ResizableUnit)cell).TextWidth = m_ShiharaiYoteiWidth + m_ShiharaisakiWidth;
            col.Cells.Add(cell);
            // The date cell is far-aligned. The payee cell below keeps the default alignment,
            // which DemandCellData overrides per row type.
            cell = CreateCellText("ShiharaiYoteibi", StringAlignment.Far);
            cell.TextLocation = new PointF(0, 0);
            ((ResizableUnit)cell).TextWidth = m_ShiharaiYoteiWidth;
            col.Cells.Add(cell);
            cell = CreateCellText("ShiharaisakiKey");
            cell.TextLocation = new PointF(m_ShiharaiYoteiWidth, 0);
            ((ResizableUnit)cell).TextWidth = m_ShiharaisakiWidth;
            col.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            // Amount columns are far-aligned. ShiharaiSyubetsu and ShiharaiHoho at the end are
            // text columns and keep the default alignment.
            col = new TormetoColumn("ColKurikoshiZandaka");
            cell = CreateCellText("KurikoshiZandaka", StringAlignment.Far);
            col.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            col = new TormetoColumn("ColSeisanbi");
            cell = CreateCellText("Seisanbi", StringAlignment.Far);
            col.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            col = new TormetoColumn("ColShiharaiYoteigaku");
            cell = CreateCellText("ShiharaiYoteigaku", StringAlignment.Far);
            col.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            col = new TormetoColumn("ColGenkin");
            cell = CreateCellText("Genkin", StringAlignment.Far);
            col.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            col = new TormetoColumn("ColKogite");
            cell = CreateCellText("Kogite", StringAlignment.Far);
            col.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            col = new TormetoColumn("ColFurikomi");
            cell = CreateCellText("Furikomi", StringAlignment.Far);
            col.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            col = new TormetoColumn("ColTegata");
            cell = CreateCellText("Tegata", StringAlignment.Far);
            col.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            col = new TormetoColumn("ColSosai");
            cell = CreateCellText("Sosai", StringAlignment.Far);
            col.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            col = new TormetoColumn("ColDensai");
            cell = CreateCellText("Densai", StringAlignment.Far);
            col.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            col = new TormetoColumn("ColMibaraiZandaka");
            cell = CreateCellText("MibaraiZandaka", StringAlignment.Far);
            col.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            col = new TormetoColumn("ColShiharaiSyubetsu");
            cell = CreateCellText("ShiharaiSyubetsu");
            col.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            col = new TormetoColumn("ColShiharaiHoho");
            cell = CreateCellText("ShiharaiHoho");
            col.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

            // Body columns get the same resize setup as the head, so the column names match across
            // the two sections.
            SetUserResize(PelrinixInquiryTable.ViewMain.BodyColumns);

            #endregion

            #region ビュー　フッター部

            // The starting foot is chosen only from Key1: one row when Key1 is NONE, else two.
            // InitializeFormItemValues later rebuilds it with the added row-count test, and
            // SetFooterRow rebuilds it to the actual number of total rows.
            InitializeFootColumn((this.ReportController.CurrentCondition.Key1 == KomokuID.NONE) ? 1 : 2);

            InitializeFootText();

            #endregion
        }

        /// <summary>フッター部の帳票列作成</summary>
        /// <param name="rowCount">フッター部作成行数</param>
        private void InitializeFootColumn(int rowCount)
        {
            // The old foot columns are removed first because this method runs many times, from
            // InitializeView, InitializeFormItemValues and SetFooterRow. Adding without clearing
            // would leave duplicate column names in FootColumns.
            PelrinixInquiryTable.ViewMain.FootColumns.Clear();

            // The yielded columns are created one at a time as this loop asks for them. Each call
            // to CreateFootColumns builds new column objects, so no column is reused from an
            // earlier build.
            foreach (var column in CreateFootColumns(rowCount))
            {
                PelrinixInquiryTable.ViewMain.FootColumns.Add(column);
            }

            // New foot columns need resizing set up again, since the old ones and their settings
            // were just cleared.
            SetUserResize(PelrinixInquiryTable.ViewMain.FootColumns);
        }

        /// <summary>フッター部の帳票列を作成する。</summary>
        /// <param name="rowCount">フッター部作成行数</param>
        /// <returns>フッター部に表示するための列一式</returns>
        private IEnumerable<TormetoColumn> CreateFootColumns(int rowCount)
        {
            // The foot columns follow the same order and names as the head and body. SetColWidths
            // and HideColumn look each name up in all three sections.
            yield return CreateFootTitleColumn(rowCount);
            yield return CreateFootColumn("ColKurikoshiZandaka", "KurikoshiZandaka", StringAlignment.Far, rowCount);
            yield return CreateFootColumn("ColSeisanbi", "Seisanbi", StringAlignment.Near, rowCount);
            yield return CreateFootColumn("ColShiharaiYoteigaku", "ShiharaiYoteigaku", StringAlignment.Far, rowCount);
            yield return CreateFootColumn("ColGenkin", "Genkin", StringAlignment.Far, rowCount);
            yield return CreateFootColumn("ColKogite", "Kogite", StringAlignment.Far, rowCount);
            yield return CreateFootColumn("ColFurikomi", "Furikomi", StringAlignment.Far, rowCount);
            yield return CreateFootColumn("ColTegata", "Tegata", StringAlignment.Far, rowCount);
            yield return CreateFootColumn("ColSosai", "Sosai", StringAlignment.Far, rowCount);
            yield return CreateFootColumn("ColDensai", "Densai", StringAlignment.Far, rowCount);
            yield return CreateFootColumn("ColMibaraiZandaka", "MibaraiZandaka", StringAlignment.Far, rowCount);
            yield return CreateFootColumn("ColShiharaiSyubetsu", "ShiharaiSyubetsu", StringAlignment.Near, rowCount);
            yield return CreateFootColumn("ColShiharaiHoho", "ShiharaiHoho", StringAlignment.Near, rowCount);
        }

        /// <summary>フッター部の帳票列作成（見出し用）</summary>
        /// <param name="rowCount">フッター部作成行数</param>
        private TormetoColumn CreateFootTitleColumn(int rowCount)
        {
            // The title column uses the report title colours, which sets it apart from the value
            // columns beside it.
            TormetoColumn column = new TormetoColumn("ColKotei")
            {
                Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.ReportTitleBackColor)
            };

            for (int loopFooterRow = 0; loopFooterRow < rowCount; ++loopFooterRow)
            {
                // Cell names are numbered from 1 (Kotei1, Kotei2 …) while the loop counts from 0.
                // For example, rowCount 3 gives Kotei1 at y 0, Kotei2 at y 1 and Kotei3 at y 2.
                // SetFooterCellValue passes rowNumber = index + 1 to reach them. A rowCount of 0
                // gives a column with no cells.
                TormetoCell cell = CreateCellFixText("Kotei" + (loopFooterRow + 1), "");
                cell.TextHeight = 1f;
                cell.TextLocation = new PointF(0, loopFooterRow);
                column.Cells.Add(cell);
            }

            return column;
        }

        /// <summary>フッター部の帳票列作成</summary>
        /// <param name="columnName">列の名称</param>
        /// <param name="cellName">セルの名称</param>
        /// <param name="alignment">文字列の配置方法</param>
        /// <param name="rowCount">フッター部作成行数</param>
        private TormetoColumn CreateFootColumn(string columnName, string cellName, StringAlignment alignment, int rowCount)
        {
            // Same layout as the title column. The value cells are named cellName plus a 1-based
            // row number, so "Genkin" with rowCount 2 gives Genkin1 and Genkin2. The foot writers
            // build these same names as strings.
            TormetoColumn column = new TormetoColumn(columnName);

            for (int loopFooterRow = 0; loopFooterRow < rowCount; ++loopFooterRow)
            {
                TormetoCell cell = CreateCellText(cellName + (loopFooterRow + 1), alignment);
                cell.TextHeight = 1f;
                cell.TextLocation = new PointF(0, loopFooterRow);
                column.Cells.Add(cell);
            }
            return column;
        }
        
        /// <summary>初期表示時のフッター部の見出し文字列を設定を行います。</summary>
        private void InitializeFootText()
        {
            // 集計項目が未指定の場合
            // または、照会画面の行数が足りない場合
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.NONE || PelrinixInquiryTable.ViewMain.ViewRowCount + PelrinixInquiryTable.ViewMain.FootTextHeight <= 2f)
            {
                // フッター部の高さを１行に指定
                PelrinixInquiryTable.ViewMain.FootTextHeight = 1f;

                // 【期間　合計】を表示
                PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].Cells["Kotei1"].CellStyle.FixText = "期 間  合 計";
            }
            else
            {
                // フッター部の高さを２行に指定
                PelrinixInquiryTable.ViewMain.FootTextHeight = 2f;

                // フッター部1行目見出しは、集計項目の計を表示
                PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].Cells["Kotei1"].CellStyle.FixText = KomokuEdit.EditBunruiId(ReportController.CurrentCondition.Key1, ReportController.SysInfo, true) + "計";

                // フッター部2行目見出しは、期間合計
                PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].Cells["Kotei2"].CellStyle.FixText = "期 間  合 計";
            }
        }

        /// <summary>
        /// Keeps the fixed ColKotei column's cells in step after the user resizes. The base handler
        /// runs first with the event as received. A resize of a cell inside ColKotei moves only its
        /// last cell, and a whole-column resize is passed to the base helpers for each section.
        /// </summary>
        protected override void ViewMain_ColumnUserResized(object sender, ColumnUserResizedEventArgs e)
        {
            base.ViewMain_ColumnUserResized(sender, e);
            var view = PelrinixInquiryTable.ViewMain;

            // A cell resize inside ColKotei changes only the right-hand cell (ShiharaisakiKey).
            // The spanning Key2MeiCell_KOTEI cell grows by the same amount so it still covers both
            // cells.
            if (e.ResizedTarget == ResizedTarget.Cell && e.TargetName == "ColKotei")
            {
                var col = view.HeadColumns[e.TargetName];
                // 最小列幅より小さくならないよう調整
                if ((((ResizableUnit)col.Cells[col.Cells.Count - 1]).TextWidth + e.IncreasedWidth) < MinColumnWidth)
                {
                    // The clamp rewrites e.IncreasedWidth, so every later use in this method
                    // applies the clamped delta. For example, with width 60, MinColumnWidth 20 and
                    // an increase of -50, the result 10 is below 20, so the increase becomes -(60
                    // - 20) = -40 and the cell ends at 20.
                    e.IncreasedWidth = -1.0f * ((((ResizableUnit)col.Cells[col.Cells.Count - 1]).TextWidth) - MinColumnWidth);
                }
                // 見出し部（最終セルのみ）
                var cell = col.Cells[col.Cells.Count - 1];
                ((ResizableUnit)cell).TextWidth = ((ResizableUnit)cell).TextWidth + e.IncreasedWidth;

                // ボディ部を見る
                col = view.BodyColumns[e.TargetName];
                // In the body, ColKotei's cells are Key2MeiCell_KOTEI, ShiharaiYoteibi and
                // ShiharaisakiKey, in that order. So the last cell is the same payee cell that was
                // resized in the head.
                cell = col.Cells[col.Cells.Count - 1];
                ((ResizableUnit)cell).TextWidth = ((ResizableUnit)cell).TextWidth + e.IncreasedWidth;

                // The spanning label cell must grow by the same delta. Otherwise its width would
                // stop matching the sum of the two cells beneath it.
                cell = col.Cells["Key2MeiCell_KOTEI"];
                ((ResizableUnit)cell).TextWidth = ((ResizableUnit)cell).TextWidth + e.IncreasedWidth;

                // Returning here keeps a cell resize from also running the column-resize branch
                // below.
                return;
            }
            // This branch does not check TargetName, so it runs for a column resize of any name.
            // It passes the event to the base helpers for ColKotei in the head, body and foot.
            if (e.ResizedTarget == ResizedTarget.Column)
            {
                // 見出し部
                AdjustColumnResize(view.HeadColumns["ColKotei"], e);

                // ボディ部
                var col = view.BodyColumns["ColKotei"];
                // The spanning body cell is widened by the raw delta before AdjustColumnResize
                // handles the rest of the column.
                var cell = col.Cells["Key2MeiCell_KOTEI"];
                ((ResizableUnit)cell).TextWidth = ((ResizableUnit)cell).TextWidth + e.IncreasedWidth;
                AdjustColumnResize(col, e);

                // フッター部
                AdjustColumnResizeForFoot(view.FootColumns["ColKotei"], e);
            }
        }

        /// <summary>フッターの行数に合わせて画面を描画する</summary>
        private void SetFooterRow()
        {
            // 表示データを取得
            var displayEntity = FindFooterDisplayEntities(this.ReportController.CurrentCondition.Key1 == KomokuID.NONE ?
                                                        string.Empty : (string)base.TreeViewSelectedNode.Tag).ToList();

            // When Key1 is NONE, an empty key is passed, so FindFooterDisplayEntities returns only
            // the period-total rows. Otherwise the key is the selected tree node's Tag. The foot
            // gets exactly one row per entity, and a count of 0 builds cells-free columns with
            // zero foot height.
            int rowCount = displayEntity.Count;

            // 列幅を一時保存
            PutColWidths();

            // フッター行数の再描画
            InitializeFootColumn(rowCount);
            // InitializeFootColumn replaces the foot columns with new ones at default width. So
            // the widths are saved by PutColWidths before the rebuild and put back by SetColWidths
            // after it, which also hides columns again for the current amount mode.
            PelrinixInquiryTable.ViewMain.UpdateView();

            // 列幅の再セット
            SetColWidths();

            // フッターの高さ調整
            PelrinixInquiryTable.ViewMain.FootTextHeight = (float)rowCount;

            // フッター部に値をセットする
            for (int loopFooter = 0; loopFooter < displayEntity.Count; ++loopFooter)
            {
                // Entity index i fills row i + 1, matching the 1-based cell names built in
                // CreateFootTitleColumn and CreateFootColumn.
                SetFooterCellValue(displayEntity[loopFooter], loopFooter + 1);
            }
        }

        /// <summary>フッター部に値を入れる</summary>
        /// <param name="entity">BE</param>
        /// <param name="rowNumber">行番号</param>
        private void SetFooterCellValue(BES5400 entity, int rowNumber)
        {
            // A null entity blanks the nine amount and balance cells of that row. The title,
            // Seisanbi and the two text cells are left as they are.
            if (entity == null)
            {
                PelrinixInquiryTable.ViewMain.SetFootCellValue("KurikoshiZandaka" + rowNumber.ToString(), null);
                PelrinixInquiryTable.ViewMain.SetFootCellValue("ShiharaiYoteigaku" + rowNumber.ToString(), null);
                PelrinixInquiryTable.ViewMain.SetFootCellValue("Genkin" + rowNumber.ToString(), null);
                PelrinixInquiryTable.ViewMain.SetFootCellValue("Kogite" + rowNumber.ToString(), null);
                PelrinixInquiryTable.ViewMain.SetFootCellValue("Furikomi" + rowNumber.ToString(), null);
                PelrinixInquiryTable.ViewMain.SetFootCellValue("Tegata" + rowNumber.ToString(), null);
                PelrinixInquiryTable.ViewMain.SetFootCellValue("Sosai" + rowNumber.ToString(), null);
                PelrinixInquiryTable.ViewMain.SetFootCellValue("Densai" + rowNumber.ToString(), null);
                PelrinixInquiryTable.ViewMain.SetFootCellValue("MibaraiZandaka" + rowNumber.ToString(), null);
                return;
            }

            // Gaku and Kikan rows are totals with a title and balances. The other kinds
            // FindFooterDisplayEntities can return, ZeritsuUchiwake and KikanUchiwake, are
            // tax-rate breakdown rows.
            if (entity.DataKubun == BES5400.DataKubunType.Gaku || entity.DataKubun == BES5400.DataKubunType.Kikan)
            {
                SetFootCellValueTotal(entity, rowNumber);
            }
            else
            {
                SetFootCellValueUchiwake(entity, rowNumber);
            }
        }

        /// <summary>区分が合計金額または、期間合計の場合のフッター部に値を入れる</summary>
        /// <param name="entity">BES5400</param>
        /// <param name="rowNumber">行番号</param>
        private void SetFootCellValueTotal(BES5400 entity, int rowNumber)
        {
            // These cell names pick out this row's cells. For example, rowNumber 2 gives Kotei2,
            // KurikoshiZandaka2 and MibaraiZandaka2.
            var kotei = "Kotei" + rowNumber.ToString();
            var kurikoshiZandaka = "KurikoshiZandaka" + rowNumber.ToString();
            var mibaraiZandaka = "MibaraiZandaka" + rowNumber.ToString();

            // タイトル
            // 合計行
            if (entity.DataKubun == BES5400.DataKubunType.Gaku)
            {
                // The group total is titled with the Key1 classification name followed by 計. The
                // period total gets the fixed period-total label also used by InitializeFootText.
                PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].Cells[kotei].CellStyle.FixText = KomokuEdit.EditBunruiId(ReportController.CurrentCondition.Key1, ReportController.SysInfo, true) + "計";
            }
            // 期間合計行
            else
            {
                PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].Cells[kotei].CellStyle.FixText = "期 間  合 計";
            }

            // 繰越残高
            String print_KurikoshiZandaka = ClTool.GetDisplayString(entity.KurikoshiZandaka, Digit.Seisu, NumericEditType.Comma);
            // Amounts are formatted as integers with thousands separators, the same
            // GetDisplayString call the body cells use.
            PelrinixInquiryTable.ViewMain.SetFootCellValue(kurikoshiZandaka, print_KurikoshiZandaka);

            // 金額区分が「種別」の場合、支払種別別の合計を出力
            if (ReportController.CurrentCondition.KingakuDisplayType == PaymentsDisplayType.Syubetsu)
            {
                // 支払種別別に金額表示
                SetFootCellValueCategory(entity, rowNumber);
            }
            // 金額区分が「支払予定」の場合、支払予定額合計を出力
            else
            {
                // 支払予定額を表示
                SetFootCellValueShiharaiYoteiGaku(entity, rowNumber);
            }

            // 未払残高
            print_KurikoshiZandaka = ClTool.GetDisplayString(entity.MibaraiZandaka, Digit.Seisu, NumericEditType.Comma);
            // The value written here is the entity's MibaraiZandaka, formatted the same way. It
            // reuses the local variable from the carried-over balance.
            PelrinixInquiryTable.ViewMain.SetFootCellValue(mibaraiZandaka, print_KurikoshiZandaka);
        }

        /// <summary>
        /// 金額区分が種別の場合の、種別別金額を出力する
        /// </summary>
        /// <param name="entity">BES</param>
        /// <param name="rowNumber">行番号</param>
        private void SetFootCellValueCategory(BES5400 entity, int rowNumber)
        {
            // The cell names for the six payment types in this foot row, for example Genkin3 when
            // rowNumber is 3.
            var genkin = "Genkin" + rowNumber.ToString();
            var kogite = "Kogite" + rowNumber.ToString();
            var furikomi = "Furikomi" + rowNumber.ToString();
            var tegata = "Tegata" + rowNumber.ToString();
            var sosai = "Sosai" + rowNumber.ToString();
            var densai = "Densai" + rowNumber.ToString();

            List<PaymentType> displayList;
            // 合計行の場合
            if (entity.DataKubun == BES5400.DataKubunType.Gaku)
            {
                // The list of payment types to print depends on the row kind. Gaku and Kikan rows
                // use one list each. Breakdown rows look up a nested table first by tax rate and
                // then by tax kind, so the entity's ZeiRitsu and ZeiSyubetsu pick out the list for
                // that exact breakdown.
                displayList = ReportController.IsDisplayListGoto;
            }
            // 税率別内訳の場合
            else if (entity.DataKubun == BES5400.DataKubunType.ZeritsuUchiwake)
            {
                displayList = ReportController.IsDisplayListGotoUchiwake[entity.ZeiRitsu][entity.ZeiSyubetsu];
            }
            // 税率別内訳の期間合計の場合
            else if (entity.DataKubun == BES5400.DataKubunType.KikanUchiwake)
            {
                displayList = ReportController.IsDisplayListKikanUchiwake[entity.ZeiRitsu][entity.ZeiSyubetsu];
            }
            // 期間合計行の場合
            else
            {
                displayList = ReportController.IsDisplayListKikan;
            }

            // 金額表示判定
            bool printGenkin = displayList.Contains(PaymentType.Genkin);
            bool printKogite = displayList.Contains(PaymentType.Kogite);
            bool printFurikomi = displayList.Contains(PaymentType.Furikomi);
            bool printTegata = displayList.Contains(PaymentType.Tegata);
            bool printSosai = displayList.Contains(PaymentType.Sosai);
            bool printdensai = displayList.Contains(PaymentType.Densai);

            // printGokei holds each formatted amount just before it is written. Its empty starting
            // value is never written.
            string printGokei = string.Empty;

            // 現金の場合
            if (printGenkin)
            {
                // 支払金額合計
                printGokei = ClTool.GetDisplayString(entity.Genkin, Digit.Seisu, NumericEditType.Comma);
                PelrinixInquiryTable.ViewMain.SetFootCellValue(genkin, printGokei);
            }
            // 小切手の場合
            if (printKogite)
            {
                // 支払金額合計
                printGokei = ClTool.GetDisplayString(entity.Kogite, Digit.Seisu, NumericEditType.Comma);
                PelrinixInquiryTable.ViewMain.SetFootCellValue(kogite, printGokei);
            }
            // 振込の場合
            if (printFurikomi)
            {
                // 支払金額合計
                printGokei = ClTool.GetDisplayString(entity.Furikomi, Digit.Seisu, NumericEditType.Comma);
                PelrinixInquiryTable.ViewMain.SetFootCellValue(furikomi, printGokei);
            }
            // 手形の場合
            if (printTegata)
            {
                // 支払金額合計
                printGokei = ClTool.GetDisplayString(entity.Tegata, Digit.Seisu, NumericEditType.Comma);
                PelrinixInquiryTable.ViewMain.SetFootCellValue(tegata, printGokei);
            }
            // 相殺の場合
            if (printSosai)
            {
                // 支払金額合計
                printGokei = ClTool.GetDisplayString(entity.Sosai, Digit.Seisu, NumericEditType.Comma);
                PelrinixInquiryTable.ViewMain.SetFootCellValue(sosai, printGokei);
            }
            // 電債の場合
            if (printdensai)
            {
                // 支払金額合計
                printGokei = ClTool.GetDisplayString(entity.Densai, Digit.Seisu, NumericEditType.Comma);
                PelrinixInquiryTable.ViewMain.SetFootCellValue(densai, printGokei);
            }
        }

        /// <summary>金額区分が支払予定の場合の、支払予定額を出力する</summary>
        /// <param name="entity">BES</param>
        /// <param name="rowNumber">行番号</param>
        private void SetFootCellValueShiharaiYoteiGaku(BES5400 entity, int rowNumber)
        {
            // Used when the amount mode is not Syubetsu. Only ShiharaiYoteigaku is written, and
            // the six payment-type cells are left untouched.
            var shiharaiYoteigaku = "ShiharaiYoteigaku" + rowNumber.ToString();
            // 支払予定額
            string displayText = ClTool.GetDisplayString(entity.ShiharaiYoteigaku, Digit.Seisu, NumericEditType.Comma);
            PelrinixInquiryTable.ViewMain.SetFootCellValue(shiharaiYoteigaku, displayText);
        }

        /// <summary>区分が「税率別内訳」の、フッター部に値を入れる</summary>
        /// <param name="entity">BES</param>
        /// <param name="rowNumber">行番号</param>
        private void SetFootCellValueUchiwake(BES5400 entity, int rowNumber)
        {
            // In a breakdown row the title cell is blanked. The KurikoshiZandaka cell is reused to
            // show the tax-kind and rate text, near-aligned, for example the non-taxable label
            // when the rate is 0.
            var kotei = "Kotei" + rowNumber.ToString();
            var kurikoshiZandaka = "KurikoshiZandaka" + rowNumber.ToString();
            // フッター部見出し
            PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].Cells[kotei].CellStyle.FixText = string.Empty;
            // 2列目見出し強制左寄せ設定
            PelrinixInquiryTable.ViewMain.FootColumns["ColKurikoshiZandaka"].Cells[kurikoshiZandaka].CellStyle.Alignment = StringAlignment.Near;
            // 税区分・税率用
            PelrinixInquiryTable.ViewMain.SetFootCellValue(kurikoshiZandaka, GetZeiritsuZeisyuBetsuText(entity.ZeiRitsu, entity.ZeiSyubetsu));

            // 金額区分が「種別」の場合、支払種別別の合計を出力
            if (ReportController.CurrentCondition.KingakuDisplayType == PaymentsDisplayType.Syubetsu)
            {
                // 支払種別別に金額表示
                SetFootCellValueCategory(entity, rowNumber);
            }
            // 金額区分が「支払予定」の場合、支払予定額合計を出力
            else
            {
                // 支払予定額を表示
                SetFootCellValueShiharaiYoteiGaku(entity, rowNumber);
            }
        }

        /// <summary>列幅を元の状態に戻す</summary>
        protected override void SetColWidths()
        {
            // fAldKotei adds up the saved widths of the two cells inside ColKotei. For example, 80
            // + 120 gives 200, which becomes the width of ColKotei in every section and of the
            // spanning Key2MeiCell_KOTEI cell. An entry that names a real column and has a
            // positive width sets that column in the head, body and foot.
            float fAldKotei = 0;
            foreach (var targetcol in this.ReportController.KomokuColumnList)
            {
                // 列の幅を設定する
                if (PelrinixInquiryTable.ViewMain.HeadColumns[targetcol.ColumnName] != null && targetcol.ColumnWidth > 0)
                {
                    ((ResizableUnit)PelrinixInquiryTable.ViewMain.HeadColumns[targetcol.ColumnName]).TextWidth = targetcol.ColumnWidth;
                    ((ResizableUnit)PelrinixInquiryTable.ViewMain.BodyColumns[targetcol.ColumnName]).TextWidth = targetcol.ColumnWidth;
                    ((ResizableUnit)PelrinixInquiryTable.ViewMain.FootColumns[targetcol.ColumnName]).TextWidth = targetcol.ColumnWidth;
                }
                else if (targetcol.Name == "ShiharaiYoteibi")
                {
                    // An entry with no matching column is matched by Name instead. HeadColumns[0]
                    // and BodyColumns[0] are ColKotei because InitializeView adds it first in each
                    // section.
                    fAldKotei += targetcol.ColumnWidth;
                    // 固定列内のセルの幅を変更する
                    ((ResizableUnit)PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["ShiharaiYoteibi"]).TextWidth = targetcol.ColumnWidth;
                    ((ResizableUnit)PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["ShiharaiYoteibi"]).TextWidth = targetcol.ColumnWidth;
                }
                else if (targetcol.Name == "ShiharaisakiKey")
                {
                    fAldKotei += targetcol.ColumnWidth;
                    // 固定列内のセルの幅を変更する
                    ((ResizableUnit)PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["ShiharaisakiKey"]).TextWidth = targetcol.ColumnWidth;
                    ((ResizableUnit)PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["ShiharaisakiKey"]).TextWidth = targetcol.ColumnWidth;
                }
                else if (targetcol.Name == "TreeView")
                {
                    // ツリー部の幅を変更する
                    PelrinixInquiryTable.SplitterDistance = (int)targetcol.ColumnWidth;
                }
            }
            ((ResizableUnit)PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"]).TextWidth = fAldKotei;
            ((ResizableUnit)PelrinixInquiryTable.ViewMain.BodyColumns["ColKotei"]).TextWidth = fAldKotei;
            ((ResizableUnit)PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"]).TextWidth = fAldKotei;
            ((ResizableUnit)PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["Key2MeiCell_KOTEI"]).TextWidth = fAldKotei;

            // 集計項目(Key1)が未選択の場合はツリー部を非表示にする
            PelrinixInquiryTable.TreeViewVisible = this.ReportController.CurrentCondition.Key1 != KomokuID.NONE;

            // Columns are hidden again for the amount mode on every restore. Syubetsu mode hides
            // unselected payment types plus ShiharaiYoteigaku and ShiharaiSyubetsu. Yotei mode
            // hides all six payment-type columns. Any other mode leaves every restored width as it
            // is.
            if (this.ReportController.CurrentCondition.KingakuDisplayType == PaymentsDisplayType.Syubetsu)
            {
                // 現金が表示対象ではない場合は隠す
                if (!ReportController.CurrentCondition.IsGenkin) { HideColumn("ColGenkin"); }

                // 小切手が表示対象ではない場合は隠す
                if (!ReportController.CurrentCondition.IsKogite) { HideColumn("ColKogite"); }

                // 振込が表示対象ではない場合は隠す
                if (!ReportController.CurrentCondition.IsFurikomi) { HideColumn("ColFurikomi"); }

                // 手形が表示対象ではない場合は隠す
                if (!ReportController.CurrentCondition.IsTegata) { HideColumn("ColTegata"); }

                // 相殺が表示対象ではない場合は隠す
                if (!ReportController.CurrentCondition.IsSosai) { HideColumn("ColSosai"); }

                // 電債が表示対象ではない場合は隠す
                if (!ReportController.CurrentCondition.IsDensai) { HideColumn("ColDensai"); }

                //支払予定額を隠す
                HideColumn("ColShiharaiYoteigaku");

                //支払種別を隠す
                HideColumn("ColShiharaiSyubetsu");
            }
            // 共通事項の金額欄で支払予定額が選択された場合
            else if (this.ReportController.CurrentCondition.KingakuDisplayType == PaymentsDisplayType.Yotei)
            {
                // 各種金額列を隠す
                HideColumn("ColGenkin");
                HideColumn("ColKogite");
                HideColumn("ColFurikomi");
                HideColumn("ColTegata");
                HideColumn("ColSosai");
                HideColumn("ColDensai");
            }
        }

        /// <summary>
        /// 指定された列を非表示にします。
        /// </summary>
        /// <param name="columnName">列名</param>
        private void HideColumn(string columnName)
        {
            ((ResizableUnit)PelrinixInquiryTable.ViewMain.HeadColumns[columnName]).TextWidth = 0;
            ((ResizableUnit)PelrinixInquiryTable.ViewMain.BodyColumns[columnName]).TextWidth = 0;
            ((ResizableUnit)PelrinixInquiryTable.ViewMain.FootColumns[columnName]).TextWidth = 0;
        }

        /// <summary>列幅をentityに保存する</summary>
        protected override void PutColWidths()
        {
            // The reverse of SetColWidths. Real columns are read from the head section, ColKotei's
            // two cells are read from HeadColumns[0], and the TreeView entry takes the splitter
            // position.
            foreach (var targetcol in this.ReportController.KomokuColumnList)
            {
                if (PelrinixInquiryTable.ViewMain.HeadColumns[targetcol.ColumnName] != null)
                {
                    // A zero width is not saved. Columns hidden by HideColumn therefore keep their
                    // earlier saved width and can be shown at that width when the amount mode
                    // changes.
                    if (((ResizableUnit)PelrinixInquiryTable.ViewMain.HeadColumns[targetcol.ColumnName]).TextWidth != 0)
                    {
                        targetcol.ColumnWidth = ((ResizableUnit)PelrinixInquiryTable.ViewMain.HeadColumns[targetcol.ColumnName]).TextWidth;
                    }
                }
                else
                {
                    if (targetcol.Name == "ShiharaiYoteibi")
                    {
                        // The two fixed-column cells are read by cell name because they have no
                        // column of their own in HeadColumns.
                        targetcol.ColumnWidth = ((ResizableUnit)PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["ShiharaiYoteibi"]).TextWidth;
                    }
                    else if (targetcol.Name == "ShiharaisakiKey")
                    {
                        targetcol.ColumnWidth = ((ResizableUnit)PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["ShiharaisakiKey"]).TextWidth;
                    }
                    else
                    {
                        if (targetcol.Name == "TreeView")
                        {
                            // The tree pane width is stored as the splitter distance. SetColWidths
                            // casts it back to int when it restores.
                            targetcol.ColumnWidth = PelrinixInquiryTable.SplitterDistance;
                        }
                    }
                }
            }
        }


        #endregion

        #region 支払予定表固有

        /// <summary>エラー内容表示</summary>
        /// <param name="obj"></param>
        protected override void DisplayConstraintError(object obj)
        {
            // The base error display runs first. The business error is shown only when the object
            // is a BusinessEntityResult of a BES5400 list; anything else, including null, returns
            // after the base call.
            base.DisplayConstraintError(obj);

            BusinessEntityResult<List<BES5400>> result = obj as TORMETO.BaseFramework.BusinessEntityResult<List<BES5400>>;
            if (result == null)
            {
                return;
            }

            ShowBusinessError(result);
        }

        /// <summary>レポート出力処理終了時の処理</summary>
        /// <param name="cancel">true:エラーあり</param>
        /// <param name="viewDocument">ViewDocument</param>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // Completions for any document other than this form's own are ignored, so the progress
            // bar and status stay as they were.
            if (viewDocument != this.ViewDocument)
            {
                return;
            }
            var view = (ViewDocument)viewDocument;
            // The progress bar is hidden before the cancel and empty checks, so it goes away on
            // every path from here on.
            base.ProgressBarVisible = false;

            // On cancel only the status text is cleared. The grid and counts are left unchanged.
            if (view.Canceled)
            {
                this.StatusMessage.Text = "";
                return;
            }

            this.StatusMessage.Text = "";

            // An empty result clears the count, tells the user there is no data, and puts focus
            // back in the date range so a new range can be entered.
            if (view.ReportResult.Count == 0)
            {
                this.RecordCount.Text = string.Empty;
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", ReportController.Caption);
                this.RangeDate.Focus();
                return;
            }

            // 照会画面内同様に行数チェックを実施する
            if (!CanDisplay(view.ReportResult.First().Key1Code))
            {
                // 集計項目が未指定の場合のみ、ここでメッセージを表示する
                if (this.ReportController.CurrentCondition.Key1 == KomokuID.NONE)
                {
                    // When there is no tree (Key1 is NONE), a foot that would not fit clears the
                    // grid, resizes the form and warns the user. With a tree, the method returns
                    // without a message and nothing is drawn here.
                    this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
                    this.PelrinixInquiryTable.ViewMain.ClearCellValues();
                    this.PelrinixInquiryTable.ViewMain.Rows.Clear();
                    SetMinimumSize();
                    TormetoMessageBox.ShowExclamation(this, "照会画面の行数が足りないため、税率別内訳を表示できません。\r\n照会画面の行数を増やしてから、実行してください。", ReportController.Caption);

                    this.RangeDate.Focus();
                }
                return;
            }

            // Reached only when the result is not empty and the foot fits the view.
            UpdateViewHelper(cancel, view);
        }

        /// <summary>ビュー更新処理を行います。</summary>
        /// <param name="cancel">キャンセルの有無</param>
        /// <param name="view">ビュー</param>
        private void UpdateViewHelper(bool cancel, ViewDocument view)
        {
            // 0件チェック
            if (view.DisplayEntity.Count == 0)
            {
                // A second empty check on DisplayEntity, the rows for the current selection, which
                // can be empty even when ReportResult is not.
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", ReportController.Caption);
                this.RangeDate.Focus();
                return;
            }
            // The grid becomes a tab stop only once there is data, then scrolls back to the top
            // before it is redrawn.
            this.PelrinixInquiryTable.ViewMain.TabStop = true;
            // 初期選択処理
            this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.MoveTopIndex);

            // The body is redrawn before SetFooterRow rebuilds the foot columns and redraws again.
            this.PelrinixInquiryTable.ViewMain.UpdateView();
            // フッター部設定
            SetFooterRow();
            SetMinimumSize();
            // The count shows only Meisai rows, so header, subtotal and breakdown rows are not
            // counted.
            this.UpdateKensu(view.DisplayEntity);
        }

        /// <summary>フッタ部分に表示できるかチェックを行います。</summary>
        /// <param name="key1">現在選択している科目ID</param>
        /// <returns>フッタを表示できた場合Trueを返します。 </returns>
        private bool CanDisplay(string key1)
        {
            // 表示エンティティ数を取得
            int displayEntityCount = FindFooterDisplayEntities(key1).Count();
            // 表示件数よりフッタの表示行数が足りない場合
            if (PelrinixInquiryTable.ViewMain.ViewRowCount + PelrinixInquiryTable.ViewMain.FootTextHeight < displayEntityCount + 1)
            {
                // The check passes only when ViewRowCount + FootTextHeight is more than the number
                // of foot rows. For example, with 3 + 1 = 4, three foot entities pass (4 < 4 is
                // false) but four fail (4 < 5).
                return false;
            }

            return true;
        }

        /// <summary>フッタ部分に表示するエンティティを検索します。</summary>
        /// <param name="key1">現在選択している科目ID</param>
        /// <returns>フッタ部分に表示するエンティティ</returns>
        private IEnumerable<BES5400> FindFooterDisplayEntities(string key1)
        {
            // Key1-group rows are kept only when Key1 is set, key1 is not empty and the row's
            // Key1Code equals key1. Gaku rows are always kept, and ZeritsuUchiwake rows are kept
            // as well when IsZeiritsuUchiwake is on. An empty key, as passed when there is no
            // tree, keeps none.
            var zeiritsuUchiwake = this.ViewDocument.ReportResult.Where(target => this.ReportController.CurrentCondition.Key1 != KomokuID.NONE 
                                                                        && !string.IsNullOrEmpty(key1) 
                                                                        && !(target.Key1Code != key1) 
                                                                        ? !this.ReportController.CurrentCondition.IsZeiritsuUchiwake 
                                                                            ? target.DataKubun == BES5400.DataKubunType.Gaku 
                                                                            : target.DataKubun == BES5400.DataKubunType.Gaku 
                                                                                    || target.DataKubun == BES5400.DataKubunType.ZeritsuUchiwake 
                                                                        : false);
            if (zeiritsuUchiwake == null)
            {
                zeiritsuUchiwake = new List<BES5400>();
            }

            // Period rows are not filtered by key1. Kikan rows are always kept, and KikanUchiwake
            // rows are kept too when the breakdown is on, so every tree node shows the same period
            // totals.
            var kikanKei = this.ViewDocument.ReportResult.Where(target => !this.ReportController.CurrentCondition.IsZeiritsuUchiwake ? target.DataKubun == BES5400.DataKubunType.Kikan 
                                                                                                                                    : target.DataKubun == BES5400.DataKubunType.Kikan 
                                                                                                                                    || target.DataKubun == BES5400.DataKubunType.KikanUchiwake) ?? new List<BES5400>();

            // Group rows come before period rows. For example, with the breakdown on and key "001"
            // there may be one Gaku, two ZeritsuUchiwake, one Kikan and two KikanUchiwake rows,
            // giving six foot rows in that order. The query runs again each time it is enumerated.
            return zeiritsuUchiwake.Concat(kikanKei);
        }

        /// <summary>件数欄に明細行の件数を表示します</summary>
        /// <param name="displayEntity">表示対象データ</param>
        private void UpdateKensu(List<BES5400> displayEntity)
        {
            if (displayEntity != null)
            {
                // Only Meisai rows are counted. A null list leaves the count text unchanged.
                this.RecordCount.Text = string.Format("{0}件", displayEntity.Count(entity => { return entity.DataKubun == BES5400.DataKubunType.Meisai; }));
                this.StatusBar.Update();
            }
        }

        /// <summary>件数を表示します。</summary>
        protected override void UpdateRowCount()
        {
            // 件数欄に次回読込対象件数を表示
            this.RecordCount.Text = string.Format("{0}件", this.ViewDocument.AddedRecordCount);
            // The count shown here is the document's AddedRecordCount, and it is replaced by the
            // detail count once UpdateViewHelper runs. Building the tree here can change
            // TreeViewSelectedNode.
            this.StatusBar.Update();

            // ツリービューを作成
            CreateTreeViewNodes();
        }

        /// <summary>ツリービュー選択後の表示について制御を行います。</summary>
        /// <param name="sender">ツリー</param>
        /// <param name="args">イベント情報</param>
        protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
        {
            // The grid is emptied before the selected group's rows are loaded, so rows from the
            // previous node cannot show if the fit check fails.
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
            this.PelrinixInquiryTable.ViewMain.ClearCellValues();
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();
            string key1 = (string)TreeViewSelectedNode.Tag;

            // 表示対象データを取得
            this.ViewDocument.DisplayEntity = this.ReportController.FindDisplayEntity(key1);

            // The row count is set before the fit check. On failure it is put back to 0 along with
            // the cells and rows.
            this.PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count;

            // 照会画面内同様に行数チェックを実施する
            if (!CanDisplay(key1))
            {
                this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
                this.PelrinixInquiryTable.ViewMain.ClearCellValues();
                this.PelrinixInquiryTable.ViewMain.Rows.Clear();
                SetMinimumSize();
                TormetoMessageBox.ShowExclamation(this, "照会画面の行数が足りないため、税率別内訳を表示できません。\r\n照会画面の行数を増やしてから、実行してください。", ReportController.Caption);
                return;
            }

            // ビュー更新処理を行います
            UpdateViewHelper(true, this.ViewDocument);
        }

        /// <summary>ツリー作成</summary>
        private void CreateTreeViewNodes()
        {
            // With a Key1, one node is made per distinct Key1Code among the non-period rows. The
            // node key and Tag are the code, and the label is built from the group's first row.
            if (this.ReportController.CurrentCondition.Key1 != KomokuID.NONE)
            {
                // ノードの表示文字列
                var beforeCode = string.Empty;
                if (this.ViewDocument.ReportResult != null)
                {
                    // データを取得
                    foreach (var data in this.ViewDocument.ReportResult.Where(be => { return be.DataKubun != BES5400.DataKubunType.Kikan && be.DataKubun != BES5400.DataKubunType.KikanUchiwake; }).GroupBy(be => be.Key1Code))
                    {
                        // Codes already in the tree are skipped, so running this again for an
                        // added block of results adds only new groups.
                        if (!PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary(data.Key))
                        {
                            var name = data.First().Key1Mei1;
                            // 【事業所・社員】の場合
                            if ((int)ReportController.CurrentCondition.Key1 == (int)KomokuID.SYAIN)
                            {
                                // The SYAIN classification is labelled with the department-digit
                                // format. Every other classification uses the generic
                                // code-and-name format.
                                beforeCode = KomokuEdit.EditFormBumonGroupCode(ReportController.SysInfo.BumonKeta, data.Key, name);
                            }
                            else
                            {
                                beforeCode = KomokuEdit.EditCode(ReportController.CurrentCondition.Key1, ReportController.SysInfo, data.Key, name);
                            }
                            // The code is stored in Tag as well, because
                            // MainForm_TreeViewAfterSelect and SetFooterRow read the key back from
                            // Tag.
                            this.PelrinixInquiryTable.TreeView.Nodes.Add(data.Key, beforeCode).Tag = data.Key;
                        }
                    }
                    if (0 < this.PelrinixInquiryTable.TreeView.Nodes.Count)
                    {
                        // The first node is always selected when the tree has nodes, so a group is
                        // chosen without a click.
                        base.TreeViewSelectedNode = this.PelrinixInquiryTable.TreeView.Nodes[0];
                    }
                }
            }
            else
            {
                // ツリービューがない場合は全体を作る
                this.ViewDocument.DisplayEntity = this.ReportController.FindDisplayEntity(null);
                if (this.ViewDocument.DisplayEntity != null && 0 < this.ViewDocument.DisplayEntity.Count)
                {
                    // Without a tree, the body row count leaves out Kikan and KikanUchiwake rows;
                    // the foot shows those instead.
                    this.PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count(target => { return (target.DataKubun != BES5400.DataKubunType.Kikan && target.DataKubun != BES5400.DataKubunType.KikanUchiwake); });
                }
            }

            // ツリービュー利用可時はツリービューへフォーカス、利用不可時はグリッドビューへフォーカス
            this.PelrinixInquiryTable.FocusFirst();
        }

        #endregion

        #region セル表示

        /// <summary>セルデータ提供</summary>
        /// <param name="sender">送信元</param>
        /// <param name="args">イベント情報</param>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // The row's entity is looked up by RowIndex. Each cell name then has its own rule,
            // mostly based on the row's DataKubun, and an unknown cell name throws.
            BES5400 entity = this.ViewDocument.DisplayEntity[args.RowIndex];

            switch (args.Name)
            {
                #region 集計項目名

                // ヘッダ行に集計項目名を表示
                case "Key2MeiCell_KOTEI":
                    // The spanning label appears only on Header rows, marked with ■ and formatted
                    // by Key2. SYAIN uses the department-digit format.
                    if (entity.DataKubun == BES5400.DataKubunType.Header)
                    {
                        // 【事業所・社員】の場合
                        if ((int)ReportController.CurrentCondition.Key2 == (int)KomokuID.SYAIN)
                        {
                            args.NewValue = "■" + KomokuEdit.EditFormBumonGroupCode(ReportController.SysInfo.BumonKeta, entity.Key2Code, entity.Key2Mei1);
                        }
                        else
                        {
                            args.NewValue = "■" + KomokuEdit.EditCode(ReportController.CurrentCondition.Key2, ReportController.SysInfo, entity.Key2Code, entity.Key2Mei1);
                        }
                    }
                    break;
                #endregion

                #region 支払予定日(表形式)
                // 支払予定日
                case "ShiharaiYoteibi":
                    // A new row cell is made for each request, so border and alignment changes
                    // apply to this row only.
                    args.RowCell = new TormetoRowCell(args.Name);

                    switch (entity.DataKubun)
                    {
                        // (ヘッダ行)
                        case BES5400.DataKubunType.Header:
                            args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                            break;

                        // (実体行)
                        case BES5400.DataKubunType.Meisai:
                            args.RowCell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Left | CellBorderSide.Bottom;

                            // 前段と同じ日付の場合、空白を返却
                            if (args.RowIndex > 0)
                            {
                                // A Meisai date is left blank when the row above is a Meisai or
                                // MeisaiUchiwake row with the same ShiharaiYoteibi. For example,
                                // two payments on the same day show the date once. After a Hidukei
                                // row the next date is shown again, because that kind does not
                                // count as a match.
                                BES5400 prevEntity = this.ViewDocument.DisplayEntity[args.RowIndex - 1];
                                if (prevEntity != null)
                                {
                                    if (prevEntity.DataKubun == BES5400.DataKubunType.Meisai || prevEntity.DataKubun == BES5400.DataKubunType.MeisaiUchiwake)
                                    {
                                        if (prevEntity.ShiharaiYoteibi == entity.ShiharaiYoteibi)
                                        {
                                            break;    // 同じ場合は日付空白
                                        }
                                    }
                                }
                            }

                            // 月日を表示
                            args.NewValue = StringConverter.ToDateString("2M/2d|2M/2d", ReportController.SysInfo.Nengo, entity.ShiharaiYoteibi);
                            break;

                        default:
                            args.RowCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Bottom | CellBorderSide.Right | CellBorderSide.Top;
                            break;
                    }
                    break;

                #endregion

                #region 支払先(表形式)
                // 支払先
                case "ShiharaisakiKey":
                    // Breakdown rows leave the payee blank with the default style. Header, Meisai,
                    // Hidukei and Kei rows each get their own text and style.
                    args.RowCell = new TormetoRowCell(args.Name);

                    switch (entity.DataKubun)
                    {
                        // (税率別内訳行)
                        case BES5400.DataKubunType.MeisaiUchiwake:
                        case BES5400.DataKubunType.HidukeiUchiwake:
                        case BES5400.DataKubunType.KeiUchiwake:
                            break;

                        // (ヘッダ行)
                        case BES5400.DataKubunType.Header:
                            args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                            args.RowCell.CellStyle.Alignment = StringAlignment.Near;
                            break;

                        // (実体行)
                        case BES5400.DataKubunType.Meisai:
                            args.NewValue = KomokuEdit.EditCode(KomokuID.SAIMU, ReportController.SysInfo, entity.ShiharaisakiCode, entity.ShiharaisakiMei1, entity.ShiharaisakiMei2);
                            args.RowCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Right | CellBorderSide.Top | CellBorderSide.Bottom;
                            args.RowCell.CellStyle.Alignment = StringAlignment.Near;
                            break;

                        // (支払予定日計行)
                        case BES5400.DataKubunType.Hidukei:
                            args.NewValue = "【支払予定日計】";
                            args.RowCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Bottom | CellBorderSide.Right | CellBorderSide.Top;
                            args.RowCell.CellStyle.Alignment = StringAlignment.Center;
                            break;

                        // (集計項目計行)
                        case BES5400.DataKubunType.Kei:
                            args.NewValue = "【" + KomokuEdit.EditBunruiId(ReportController.CurrentCondition.Key2, ReportController.SysInfo, true) + "計】";
                            args.RowCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Bottom | CellBorderSide.Right | CellBorderSide.Top;
                            args.RowCell.CellStyle.Alignment = StringAlignment.Center;
                            break;

                        // Any other DataKubun throws here, including the Gaku, Kikan and
                        // ZeritsuUchiwake kinds that appear in the foot code. So every row in
                        // DisplayEntity must be one of the kinds listed above.
                        default:
                            throw new TormetoArgumentException();
                    }
                    break;

                #endregion

                #region 繰越残高

                // Header rows stay blank, and breakdown rows show the tax-kind and rate text,
                // near-aligned, in place of a balance. Every other kind shows the carried-over
                // balance.
                case "KurikoshiZandaka":
                    switch (entity.DataKubun)
                    {
                        #region ヘッダ行
                        case BES5400.DataKubunType.Header:
                            break;
                        #endregion

                        #region 税区分・税率
                        case BES5400.DataKubunType.MeisaiUchiwake:
                        case BES5400.DataKubunType.HidukeiUchiwake:
                        case BES5400.DataKubunType.KeiUchiwake:
                        case BES5400.DataKubunType.ZeritsuUchiwake:
                            // 左、下に線が入る
                            args.RowCell = new TormetoRowCell(args.Name);
                            args.RowCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Bottom | CellBorderSide.Right | CellBorderSide.Top;
                            args.RowCell.CellStyle.Alignment = StringAlignment.Near;
                            args.NewValue = GetZeiritsuZeisyuBetsuText(entity.ZeiRitsu, entity.ZeiSyubetsu);
                            break;
                        #endregion

                        default:
                            args.NewValue = ClTool.GetDisplayString(entity.KurikoshiZandaka, Digit.Seisu, NumericEditType.Comma);
                            break;
                    }
                    break;
                #endregion

                #region 精算日
                // 精算日
                case "Seisanbi":
                    // The settlement date is shown only on Meisai rows, built from SeisanKikanTo.
                    if (entity.DataKubun != BES5400.DataKubunType.Meisai)
                    {
                        break;
                    }

                    args.NewValue = KomokuEdit.EditDate(ReportController.SysInfo.Nengo, 1, (int)entity.SeisanKikanTo);
                    break;
                #endregion

                #region 支払予定額
                // 支払予定額
                case "ShiharaiYoteigaku":
                    // The planned amount is blank in Syubetsu mode, where the payment-type columns
                    // carry the amounts, and on Header rows.
                    if (this.ReportController.CurrentCondition.KingakuDisplayType == PaymentsDisplayType.Syubetsu
                        || entity.DataKubun == BES5400.DataKubunType.Header)
                    {
                        break;
                    }

                    args.NewValue = ClTool.GetDisplayString(entity.ShiharaiYoteigaku, Digit.Seisu, NumericEditType.Comma);
                    break;
                #endregion

                #region 現金
                // 現金
                case "Genkin":
                    // Rule for all six payment-type columns: blank in Yotei mode and on Header
                    // rows. Meisai and MeisaiUchiwake rows show the amount only when
                    // ShiharaiSyubetsu matches the column, subtotal kinds show it only when it is
                    // non-zero, and every other kind always shows it.
                    if (this.ReportController.CurrentCondition.KingakuDisplayType == PaymentsDisplayType.Yotei)
                    {
                        break;
                    }

                    switch (entity.DataKubun)
                    {
                        case BES5400.DataKubunType.Header:
                            break;

                        // 明細行は支払種別が一致する場合のみ表示
                        case BES5400.DataKubunType.Meisai:
                        case BES5400.DataKubunType.MeisaiUchiwake:
                            // For example, a Meisai row paid by Furikomi leaves this cell blank
                            // whatever its Genkin value, so each detail amount appears only in its
                            // own type's column.
                            if (entity.ShiharaiSyubetsu != PaymentType.Genkin)
                            {
                                break;
                            }

                            args.NewValue = ClTool.GetDisplayString(entity.Genkin, Digit.Seisu, NumericEditType.Comma);
                            break;

                        // 計行は金額がある場合のみ表示
                        case BES5400.DataKubunType.Hidukei:
                        case BES5400.DataKubunType.HidukeiUchiwake:
                        case BES5400.DataKubunType.Kei:
                        case BES5400.DataKubunType.KeiUchiwake:
                            // A zero subtotal is left blank rather than shown as 0, for Hidukei,
                            // Kei and their breakdown kinds alike.
                            if (entity.Genkin == 0)
                            {
                                break;
                            }

                            args.NewValue = ClTool.GetDisplayString(entity.Genkin, Digit.Seisu, NumericEditType.Comma);
                            break;

                        default:
                            args.NewValue = ClTool.GetDisplayString(entity.Genkin, Digit.Seisu, NumericEditType.Comma);
                            break;
                    }
                    break;

                #endregion

                #region 小切手
                // 小切手
                case "Kogite":
                    // Same rules as Genkin, applied to Kogite and its payment type.
                    if (this.ReportController.CurrentCondition.KingakuDisplayType == PaymentsDisplayType.Yotei)
                    {
                        break;
                    }

                    switch (entity.DataKubun)
                    {
                        case BES5400.DataKubunType.Header:
                            break;

                        // 明細行は支払種別が一致する場合のみ表示
                        case BES5400.DataKubunType.Meisai:
                        case BES5400.DataKubunType.MeisaiUchiwake:
                            if (entity.ShiharaiSyubetsu != PaymentType.Kogite)
                            {
                                break;
                            }

                            args.NewValue = ClTool.GetDisplayString(entity.Kogite, Digit.Seisu, NumericEditType.Comma);
                            break;

                        // 計行は金額がある場合のみ表示
                        case BES5400.DataKubunType.Hidukei:
                        case BES5400.DataKubunType.HidukeiUchiwake:
                        case BES5400.DataKubunType.Kei:
                        case BES5400.DataKubunType.KeiUchiwake:
                            if (entity.Kogite == 0)
                            {
                                break;
                            }

                            args.NewValue = ClTool.GetDisplayString(entity.Kogite, Digit.Seisu, NumericEditType.Comma);
                            break;

                        default:
                            args.NewValue = ClTool.GetDisplayString(entity.Kogite, Digit.Seisu, NumericEditType.Comma);
                            break;
                    }
                    break;

                #endregion

                #region 振込
                // 振込
                case "Furikomi":
                    // Same rules as Genkin, applied to Furikomi.
                    if (this.ReportController.CurrentCondition.KingakuDisplayType == PaymentsDisplayType.Yotei)
                    {
                        break;
                    }

                    switch (entity.DataKubun)
                    {
                        case BES5400.DataKubunType.Header:
                            break;

                        // 明細行は支払種別が一致する場合のみ表示
                        case BES5400.DataKubunType.Meisai:
                        case BES5400.DataKubunType.MeisaiUchiwake:
                            if (entity.ShiharaiSyubetsu != PaymentType.Furikomi)
                            {
                                break;
                            }

                            args.NewValue = ClTool.GetDisplayString(entity.Furikomi, Digit.Seisu, NumericEditType.Comma);
                            break;

                        // 計行は金額がある場合のみ表示
                        case BES5400.DataKubunType.Hidukei:
                        case BES5400.DataKubunType.HidukeiUchiwake:
                        case BES5400.DataKubunType.Kei:
                        case BES5400.DataKubunType.KeiUchiwake:
                            if (entity.Furikomi == 0)
                            {
                                break;
                            }

                            args.NewValue = ClTool.GetDisplayString(entity.Furikomi, Digit.Seisu, NumericEditType.Comma);
                            break;

                        default:
                            args.NewValue = ClTool.GetDisplayString(entity.Furikomi, Digit.Seisu, NumericEditType.Comma);
                            break;
                    }
                    break;

                #endregion

                #region 手形
                // 手形
                case "Tegata":
                    // Same rules as Genkin, applied to Tegata.
                    if (this.ReportController.CurrentCondition.KingakuDisplayType == PaymentsDisplayType.Yotei)
                    {
                        break;
                    }

                    switch (entity.DataKubun)
                    {
                        case BES5400.DataKubunType.Header:
                            break;

                        // 明細行は支払種別が一致する場合のみ表示
                        case BES5400.DataKubunType.Meisai:
                        case BES5400.DataKubunType.MeisaiUchiwake:
                            if (entity.ShiharaiSyubetsu != PaymentType.Tegata)
                            {
                                break;
                            }

                            args.NewValue = ClTool.GetDisplayString(entity.Tegata, Digit.Seisu, NumericEditType.Comma);
                            break;

                        // 計行は金額がある場合のみ表示
                        case BES5400.DataKubunType.Hidukei:
                        case BES5400.DataKubunType.HidukeiUchiwake:
                        case BES5400.DataKubunType.Kei:
                        case BES5400.DataKubunType.KeiUchiwake:
                            if (entity.Tegata == 0)
                            {
                                break;
                            }

                            args.NewValue = ClTool.GetDisplayString(entity.Tegata, Digit.Seisu, NumericEditType.Comma);
                            break;

                        default:
                            args.NewValue = ClTool.GetDisplayString(entity.Tegata, Digit.Seisu, NumericEditType.Comma);
                            break;
                    }
                    break;

                #endregion

                #region 相殺
                // 相殺
                case "Sosai":
                    // Same rules as Genkin, applied to Sosai.
                    if (this.ReportController.CurrentCondition.KingakuDisplayType == PaymentsDisplayType.Yotei)
                    {
                        break;
                    }

                    switch (entity.DataKubun)
                    {
                        case BES5400.DataKubunType.Header:
                            break;

                        // 明細行は支払種別が一致する場合のみ表示
                        case BES5400.DataKubunType.Meisai:
                        case BES5400.DataKubunType.MeisaiUchiwake:
                            if (entity.ShiharaiSyubetsu != PaymentType.Sosai)
                            {
                                break;
                            }

                            args.NewValue = ClTool.GetDisplayString(entity.Sosai, Digit.Seisu, NumericEditType.Comma);
                            break;

                        // 計行は金額がある場合のみ表示
                        case BES5400.DataKubunType.Hidukei:
                        case BES5400.DataKubunType.HidukeiUchiwake:
                        case BES5400.DataKubunType.Kei:
                        case BES5400.DataKubunType.KeiUchiwake:
                            if (entity.Sosai == 0)
                            {
                                break;
                            }

                            args.NewValue = ClTool.GetDisplayString(entity.Sosai, Digit.Seisu, NumericEditType.Comma);
                            break;

                        default:
                            args.NewValue = ClTool.GetDisplayString(entity.Sosai, Digit.Seisu, NumericEditType.Comma);
                            break;
                    }
                    break;

                #endregion

                #region 電債
                // 電債
                case "Densai":
                    // Same rules as Genkin, applied to Densai.
                    if (this.ReportController.CurrentCondition.KingakuDisplayType == PaymentsDisplayType.Yotei)
                    {
                        break;
                    }

                    switch (entity.DataKubun)
                    {
                        case BES5400.DataKubunType.Header:
                            break;

                        // 明細行は支払種別が一致する場合のみ表示
                        case BES5400.DataKubunType.Meisai:
                        case BES5400.DataKubunType.MeisaiUchiwake:
                            if (entity.ShiharaiSyubetsu != PaymentType.Densai)
                            {
                                break;
                            }

                            args.NewValue = ClTool.GetDisplayString(entity.Densai, Digit.Seisu, NumericEditType.Comma);
                            break;

                        // 計行は金額がある場合のみ表示
                        case BES5400.DataKubunType.Hidukei:
                        case BES5400.DataKubunType.HidukeiUchiwake:
                        case BES5400.DataKubunType.Kei:
                        case BES5400.DataKubunType.KeiUchiwake:
                            if (entity.Densai == 0)
                            {
                                break;
                            }

                            args.NewValue = ClTool.GetDisplayString(entity.Densai, Digit.Seisu, NumericEditType.Comma);
                            break;

                        default:
                            args.NewValue = ClTool.GetDisplayString(entity.Densai, Digit.Seisu, NumericEditType.Comma);
                            break;
                    }
                    break;

                #endregion

                #region 未払残高
                // The unpaid balance is blank on Header rows and on the MeisaiUchiwake,
                // HidukeiUchiwake and KeiUchiwake rows.
                case "MibaraiZandaka":
                    // (ヘッダ行・税率別内訳行)
                    if (entity.DataKubun == BES5400.DataKubunType.Header || entity.DataKubun == BES5400.DataKubunType.MeisaiUchiwake 
                        || entity.DataKubun == BES5400.DataKubunType.HidukeiUchiwake || entity.DataKubun == BES5400.DataKubunType.KeiUchiwake)
                    {
                        break;
                    }

                    // 精算期間が変更されていない場合のみ表示
                    if (!((entity.SeisanKikanFrom == entity.SeisanKikanFromNew) && 
                        (entity.SeisanKikanTo == entity.SeisanKikanToNew)))
                    {
                        // The balance is also left blank when either end of the settlement period
                        // differs from its New counterpart. Both SeisanKikanFrom and SeisanKikanTo
                        // must equal their New values for it to show.
                        break;
                    }

                    args.NewValue = ClTool.GetDisplayString(entity.MibaraiZandaka, Digit.Seisu, NumericEditType.Comma);
                    break;
                #endregion

                #region 支払種別
                // 支払種別
                case "ShiharaiSyubetsu":
                    // The payment type is written out only on Meisai rows and only outside
                    // Syubetsu mode, where the separate amount columns already show the type.
                    if (this.ReportController.CurrentCondition.KingakuDisplayType == PaymentsDisplayType.Syubetsu 
                        || entity.DataKubun != BES5400.DataKubunType.Meisai)
                    {
                        break;
                    }
                    args.NewValue = this.ReportController.GetShiharaiSyubetsu(entity);
                    break;
                #endregion

                #region 支払方法
                // 支払方法
                case "ShiharaiHoho":
                    // The payment method is left out for non-Meisai rows and for the Furikomi,
                    // Sosai and Densai types. For the remaining types the controller supplies the
                    // text.
                    if (entity.DataKubun != BES5400.DataKubunType.Meisai || entity.ShiharaiSyubetsu == PaymentType.Furikomi
                        || entity.ShiharaiSyubetsu == PaymentType.Sosai || entity.ShiharaiSyubetsu == PaymentType.Densai)
                    {
                        break;
                    }

                    args.NewValue = this.ReportController.GetShiharaiHoho(entity, false);
                    break;
                #endregion

                default:
                    // Every cell name created in InitializeView is covered above, so any other
                    // name that reaches this handler throws.
                    throw new TormetoException();
            }
        }

        /// <summary>税区分・税率表記文字列</summary>
        /// <param name="zeiritsu">税率</param>
        /// <param name="taxKind">税区分</param>
        /// <returns>税区分・税率表記文字列</returns>
        private string GetZeiritsuZeisyuBetsuText(decimal zeiritsu, TaxKind taxKind)
        {
            // 非課税
            if (zeiritsu == 0)
            {
                // A zero rate is treated as non-taxable whatever the tax kind. Any other rate is
                // formatted with the reduced-rate mark from SysInfo.
                return "非課税";
            }

            // 課税
            return KomokuEdit.EditZeiSyubetsu(zeiritsu, taxKind, ReportController.SysInfo.KeigenZeiritsuMark);
        }

        /// <summary>行データのコピーを取得します。</summary>
        /// <param name="rowIndex">行番号</param>
        /// <param name="targetCellNames">対象セル名配列</param>
        /// <returns>行データのコピー</returns>
        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            // The base returns one display string per target cell, in the same order as
            // targetCellNames. This method then swaps some of them for copy-friendly values from
            // the entity, using a shared index.
            List<string> rowCopyData = base.GetRowCopyData(rowIndex, targetCellNames);

            // 明細データを抜き出す
            var foundEntity = new BES5400();
            foundEntity = ViewDocument.DisplayEntity[rowIndex];

            var index = 0;
            foreach (var targetCellName in targetCellNames)
            {
                // Only cells that show something are rewritten, so values the grid leaves blank
                // stay blank in the copy. Examples are a repeated date or a zero subtotal.
                if (!string.IsNullOrEmpty(rowCopyData[index].Trim()))
                {
                    switch (targetCellName)
                    {
                        // 支払予定日はフォーマットを整える
                        case "ShiharaiYoteibi":
                            if (foundEntity.DataKubun == BES5400.DataKubunType.Header)
                            {
                                break;
                            }
                            // The copy uses the full yyyy/MM/dd date rather than the short
                            // month/day shown in the grid.
                            rowCopyData[index] = foundEntity.ShiharaiYoteibi.ToString("yyyy/MM/dd");
                            break;

                        // 繰越残高フォーマットを整える
                        case "KurikoshiZandaka":
                            // 税区分・税率
                            if (foundEntity.DataKubun == BES5400.DataKubunType.MeisaiUchiwake || foundEntity.DataKubun == BES5400.DataKubunType.HidukeiUchiwake ||
                                foundEntity.DataKubun == BES5400.DataKubunType.KeiUchiwake || foundEntity.DataKubun == BES5400.DataKubunType.ZeritsuUchiwake ||
                                foundEntity.DataKubun == BES5400.DataKubunType.KikanUchiwake)
                            {
                                // Breakdown rows, now including ZeritsuUchiwake and KikanUchiwake,
                                // copy the tax-kind and rate text instead of a balance.
                                rowCopyData[index] = GetZeiritsuZeisyuBetsuText(foundEntity.ZeiRitsu, foundEntity.ZeiSyubetsu);
                                break;
                            }
                            // Amounts are copied through GetCopyValueString rather than the
                            // comma-formatted display string.
                            rowCopyData[index] =  ClTool.GetCopyValueString(foundEntity.KurikoshiZandaka, Digit.Seisu);
                            break;

                        // 精算日はフォーマットを整える
                        case "Seisanbi":
                            rowCopyData[index] = foundEntity.SeisanKikanTo.ToString("yyyy/MM/dd");
                            break;

                        // 支払予定額フォーマットを整える
                        case "ShiharaiYoteigaku":
                            rowCopyData[index] =  ClTool.GetCopyValueString(foundEntity.ShiharaiYoteigaku, Digit.Seisu);
                            break;

                        // 現金フォーマットを整える
                        case "Genkin":
                            rowCopyData[index] =  ClTool.GetCopyValueString(foundEntity.Genkin, Digit.Seisu);
                            break;

                        // 小切手フォーマットを整える
                        case "Kogite":
                            rowCopyData[index] =  ClTool.GetCopyValueString(foundEntity.Kogite, Digit.Seisu);
                            break;

                        // 振込フォーマットを整える
                        case "Furikomi":
                            rowCopyData[index] =  ClTool.GetCopyValueString(foundEntity.Furikomi, Digit.Seisu);
                            break;

                        // 手形フォーマットを整える
                        case "Tegata":
                            rowCopyData[index] =  ClTool.GetCopyValueString(foundEntity.Tegata, Digit.Seisu);
                            break;

                        // 相殺フォーマットを整える
                        case "Sosai":
                            rowCopyData[index] =  ClTool.GetCopyValueString(foundEntity.Sosai, Digit.Seisu);
                            break;

                        // 電債フォーマットを整える
                        case "Densai":
                            rowCopyData[index] =  ClTool.GetCopyValueString(foundEntity.Densai, Digit.Seisu);
                            break;

                        // 未払残高フォーマットを整える
                        case "MibaraiZandaka":
                            rowCopyData[index] =  ClTool.GetCopyValueString(foundEntity.MibaraiZandaka, Digit.Seisu);
                            break;
                    }
                }
                index++;
            }

            return rowCopyData;
        }

        #endregion

        #region Dispose処理

        /// <summary>使用中のリソースをすべてクリーンアップします。</summary>
        /// <param name="disposing">マネージリソースとアンマネージ リソースの両方を破棄する場合は true。アンマネージ リソースだけを破棄する場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is released only on an explicit dispose. The base dispose
            // always runs.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #endregion

        #region デザイナ変数

        /// <summary>
        /// デザイナのサポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Margin = new System.Windows.Forms.Padding(7, 28, 7, 6);
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(763, 205);
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.tormetoPanel1.Padding = new System.Windows.Forms.Padding(21, 19, 21, 19);
            this.tormetoPanel1.Size = new System.Drawing.Size(795, 283);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.RangeDate);
            this.panel2.Margin = new System.Windows.Forms.Padding(0, 24, 0, 0);
            this.panel2.Size = new System.Drawing.Size(764, 26);
            this.panel2.Controls.SetChildIndex(this.RangeDate, 0);
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new System.Drawing.Point(652, 0);
            this.ButtonCalc.Size = new System.Drawing.Size(112, 25);
            this.ButtonCalc.TabIndex = 1;
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Location = new System.Drawing.Point(16, 62);
            this.panelInquiryTable.Margin = new System.Windows.Forms.Padding(0, 35, 0, 0);
            this.panelInquiryTable.Size = new System.Drawing.Size(763, 205);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 349);
            this.FunctionBar.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.FunctionBar.Size = new System.Drawing.Size(795, 30);
            // 
            // RangeDate
            // 
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.ClientProcess = null;
            this.RangeDate.Holidays = null;
            this.RangeDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDate.Location = new System.Drawing.Point(0, 0);
            this.RangeDate.MaxLabelLength = 16;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "支払予定日(&A)";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(468, 23);
            this.RangeDate.TabIndex = 0;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(795, 405);
            this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.MinimumSize = new System.Drawing.Size(803, 438);
            this.Name = "MainForm";
            this.ProgressBarVisible = true;
            this.ReferVisible = true;
            this.Text = "商管 支払予定表";
            this.Controls.SetChildIndex(this.FunctionBar, 0);
            this.Controls.SetChildIndex(this.tormetoPanel1, 0);
            this.tormetoPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInquiryTable.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
