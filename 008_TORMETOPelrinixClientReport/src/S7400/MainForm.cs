/*
 * Shows a payables balance report for a date range as a grid with head, body and footer column
 * parts, plus an optional tree of first-key groups that picks which rows are shown.
 * ReportController owns the condition (CurrentCondition) and the system info, and ViewDocument
 * holds the calculated rows (Result) and the subset on screen (DisplayEntity). The date control is
 * loaded from and written back to the condition, and it is checked against the data deletion date
 * before calculating. When a calculation completes, ViewCompleted and UpdateViewHelper rebuild the
 * footer rows from the group and total lines and reapply column widths. Body cells are filled on
 * demand by ViewMain_DemandCellData. Tree selection and the column settings dialog both recompute
 * DisplayEntity and run the same refresh path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts;

namespace TORMETO.Pelrinix.Client.Report.S7400
{
    /// <summary>
    /// 買掛金・未払金残高表メインフォーム(S7400)のクラスです。
    /// </summary>
    public class MainForm : PelrinixReportViewFormBase
    {

        /// <summary>
        /// Container passed to ReportController and released in Dispose; the constructor creates it
        /// because nothing before that point assigns it.
        /// </summary>
        private IContainer components;

        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        /// <summary>
        /// Date range control whose FromIntDate and ToIntDate mirror CurrentCondition.CalcDateFrom
        /// and CalcDateTo; both ends are integers compared directly with SysInfo.DelYMD.
        /// </summary>
        private TormetoRangeDate RangeDate;

        /// <summary>
        /// Hides the base property with a typed view of the same object, so every use in this form
        /// reads the base document through a cast to this form's ViewDocument type.
        /// </summary>
        internal new ViewDocument ViewDocument
        {
            get { return (ViewDocument)base.ViewDocument; }
        }

        /// <summary>
        /// Typed wrapper over the base controller; the setter stores into the base, so the base
        /// class and this form share one controller instance.
        /// </summary>
        internal new ReportController ReportController
        {
            get { return (ReportController)base.ReportController; }
            set { base.ReportController = value; }
        }

        /// <summary>
        /// MainFormクラスのコンストラクタです。
        /// すべての初期化を行います。
        /// </summary>
        public MainForm()
            : base()
        {
            // Designer layout is built first, so RangeDate and the inherited panels exist before
            // any override touches them.
            this.InitializeComponent();

            if (components == null)
            {
                components = new Container();
            }

            // The controller is created last and receives the form and the container; SysInfo,
            // CurrentCondition and KomokuColumnList, which every later override reads, come from
            // it.
            this.ReportController = new ReportController(this, components);
        }

        /// <summary>
        /// 各コントロールの初期化処理。
        /// </summary>
        protected override void InitializeControls()
        {
            // Base initialization runs before the date settings; both DateChangedFrom and
            // DateChangedTo feed the same ReCalcValue_Changed handler, so a change at either end
            // is handled alike.
            base.InitializeControls();

            // 日付のプロパティを設定する。
            RangeDate.CalendarStyle = ReportController.SysInfo.Nengo;
            // Which half of the range receives focus first comes from the controller's input date
            // setting.
            RangeDate.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;
            RangeDate.DateChangedFrom += this.ReCalcValue_Changed;
            RangeDate.DateChangedTo += this.ReCalcValue_Changed;
        }

        /// <summary>
        /// 画面で入力された値の妥当性を検証します。
        /// </summary>
        /// <returns>検証の結果。</returns>
        public override bool ValidateFormItemValues()
        {
            // The date check runs before the base validation, and a failure returns at once, so
            // the base checks never run and focus stays on the end CheckDate selected.
            if (CheckDate() == false)
            {
                return false;
            }

            return base.ValidateFormItemValues();
        }

        /// <summary>
        /// 日付範囲を検査します。
        /// </summary>
        /// <returns>検証の結果。</returns>
        private bool CheckDate()
        {
            // Pending input is committed and Exchange is applied before the integer values are
            // read, so the comparisons below use the control's settled From and To.
            RangeDate.CompleteCurrent();
            RangeDate.Exchange();

            // Equality also fails: a From equal to DelYMD is rejected, and only a value one step
            // above it passes; From is tested first, so when both ends fail the message and focus
            // go to From.
            if (RangeDate.FromIntDate <= ReportController.SysInfo.DelYMD)
            {
                TormetoMessageBox.ShowExclamation(this, "「データ削除日」以前の日付は指示できません。", ReportController.Title);
                RangeDate.FocusFrom();
                return false;
            }

            // To is checked separately so focus lands on the offending end; the message text is
            // the same for both ends.
            if (RangeDate.ToIntDate <= ReportController.SysInfo.DelYMD)
            {
                TormetoMessageBox.ShowExclamation(this, "「データ削除日」以前の日付は指示できません。", ReportController.Title);
                RangeDate.FocusTo();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 各コントロールの初期化処理。
        /// 条件Entityの内容をコントロールに読み込む。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // The title is one of two captions chosen by TitleNo being zero or not. The dates are
            // loaded and the tree title is set, then the heading captions. The footer is rebuilt
            // with one row when Key1 is NashiA or when ViewRowCount plus FootTextHeight is at most
            // 2, and with two rows otherwise. For example, 1 visible row with a footer height of 1
            // gives 2, so one row.
            this.TitleString = ReportController.TitleNo == 0 ? "買掛金残高表" : "未払金残高表";

            //集計期間
            RangeDate.FromIntDate = ReportController.CurrentCondition.CalcDateFrom;
            RangeDate.ToIntDate = ReportController.CurrentCondition.CalcDateTo;

            // 条件Entityの内容をコントロールに読み込む。
            if (ReportController.CurrentCondition.Key1 == KomokuID.NashiA)
            {
                // With Key1 equal to NashiA there is no grouping, so the tree title is blanked
                // instead of looking up a name.
                this.PelrinixInquiryTable.TreeViewTitle = string.Empty;
            }
            else
            {
                this.PelrinixInquiryTable.TreeViewTitle = this.ReportController.SysInfo.GetName(this.ReportController.CurrentCondition.Key1, false);
            }

            //計ヘッダ
            SetHeaderCaption();
            //フッタ列
            this.InitializeFootColumn(ReportController.CurrentCondition.Key1 == KomokuID.NashiA ||
                this.PelrinixInquiryTable.ViewMain.ViewRowCount + this.PelrinixInquiryTable.ViewMain.FootTextHeight <= 2 ?
                1 : 2);
            //フッタの文言を設定
            InitializeFootText();
        }

        /// <summary>
        /// コントロールの内容を条件Entityに反映する。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // Text still being typed is committed first, so the condition receives what the user
            // sees rather than the last committed value.
            RangeDate.CompleteCurrent();

            // Copies the range as it stands; nothing here rejects a range, since the deletion-date
            // check is done by CheckDate through ValidateFormItemValues.
            ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
            ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;
        }

        /// <summary>
        /// 計のヘッダの文字列を設定します。
        /// </summary>
        private void SetHeaderCaption()
        {
            // Rewrites only the fixed text of the eight existing heading cells from UchiwakeList
            // entries 0 to 7, in order, without rebuilding columns. OnOutputSettings relies on
            // this after the dialog changes names. UchiwakeList must hold at least eight entries
            // or the list indexer throws, and the column and cell names must match those made in
            // CreateHeadColumns.
            TormetoView view = this.PelrinixInquiryTable.ViewMain;
            BES7400Condition condition = ReportController.CurrentCondition;

            view.HeadColumns["ColShiharaiUchiwake1"].Cells["ShiharaiUchiwake1"].CellStyle.FixText = condition.UchiwakeList[0].Name;
            view.HeadColumns["ColShiharaiUchiwake2"].Cells["ShiharaiUchiwake2"].CellStyle.FixText = condition.UchiwakeList[1].Name;
            view.HeadColumns["ColShiharaiUchiwake3"].Cells["ShiharaiUchiwake3"].CellStyle.FixText = condition.UchiwakeList[2].Name;
            view.HeadColumns["ColShiharaiUchiwake4"].Cells["ShiharaiUchiwake4"].CellStyle.FixText = condition.UchiwakeList[3].Name;
            view.HeadColumns["ColShiharaiUchiwake5"].Cells["ShiharaiUchiwake5"].CellStyle.FixText = condition.UchiwakeList[4].Name;
            view.HeadColumns["ColShiharaiUchiwake6"].Cells["ShiharaiUchiwake6"].CellStyle.FixText = condition.UchiwakeList[5].Name;
            view.HeadColumns["ColShiharaiUchiwake7"].Cells["ShiharaiUchiwake7"].CellStyle.FixText = condition.UchiwakeList[6].Name;
            view.HeadColumns["ColShiharaiUchiwake8"].Cells["ShiharaiUchiwake8"].CellStyle.FixText =  condition.UchiwakeList[7].Name;
        }

        /// <summary>
        /// ビュー部品（一覧部分）の列定義等を初期化します。
        /// </summary>
        protected override void InitializeView()
        {
            // Base setup runs first, then head, body and foot. Here the footer row count depends
            // only on Key1 (1 for NashiA, 2 otherwise), while InitializeFormItemValues also takes
            // the view height into account.
            base.InitializeView();

            // ヘッダ列部
            this.InitializeHeadColumn();

            // ボディ列部
            this.InitializeBodyColumn();

            // フッタ列部
            this.InitializeFootColumn(ReportController.CurrentCondition.Key1 == KomokuID.NashiA ? 1 : 2);
            // Sets the footer label texts and FootTextHeight to match the rows just built.
            InitializeFootText();
        }

        /// <summary>
        /// ビュー部品（一覧部分）ヘッダ列部を初期化します。
        /// </summary>
        private void InitializeHeadColumn()
        {
            // Clearing first lets this run repeatedly without duplicating columns; resize settings
            // are applied once after the whole set is added.
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Clear();

            // The iterator is lazy, so each column is built only as the loop asks for it, and the
            // condition is read at that moment.
            foreach (TormetoColumn column in CreateHeadColumns())
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);
            }

            SetUserResize(this.PelrinixInquiryTable.ViewMain.HeadColumns);
        }

        /// <summary>
        /// ビュー部品（一覧部分）ヘッダ列部の列定義等を返します。
        /// </summary>
        /// <returns>列定義</returns>
        private IEnumerable<TormetoColumn> CreateHeadColumns()
        {
            // 支払先コード
            TormetoColumn column = new TormetoColumn("ColShiharaisakiKey");

            // Each heading column holds one fixed-text cell. The column name is "Col" plus the
            // cell name, and this pairing is repeated in the body and foot builders and in
            // SetColWidths, so a rename must be made in all of them.
            TormetoCell cell = this.CreateCellFixText("ShiharaisakiKey", "支払先");
            column.Cells.Add(cell);

            yield return column;

            // 繰越残高
            column = new TormetoColumn("ColKurikoshiZandaka");

            cell = this.CreateCellFixText("KurikoshiZandaka", "繰越残高");
            column.Cells.Add(cell);

            yield return column;

            // 支払内訳1
            column = new TormetoColumn("ColShiharaiUchiwake1");

            // The eight breakdown headings take their captions from UchiwakeList by position:
            // column N uses entry N-1, matching SetHeaderCaption and the amount lookups in
            // DemandCellData and GetRowCopyData.
            cell = this.CreateCellFixText("ShiharaiUchiwake1", ReportController.CurrentCondition.UchiwakeList[0].Name);
            column.Cells.Add(cell);

            yield return column;

            // 支払内訳2
            column = new TormetoColumn("ColShiharaiUchiwake2");

            cell = this.CreateCellFixText("ShiharaiUchiwake2", ReportController.CurrentCondition.UchiwakeList[1].Name);
            column.Cells.Add(cell);

            yield return column;

            // 支払内訳3
            column = new TormetoColumn("ColShiharaiUchiwake3");

            cell = this.CreateCellFixText("ShiharaiUchiwake3", ReportController.CurrentCondition.UchiwakeList[2].Name);
            column.Cells.Add(cell);

            yield return column;

            // 支払内訳4
            column = new TormetoColumn("ColShiharaiUchiwake4");

            cell = this.CreateCellFixText("ShiharaiUchiwake4", ReportController.CurrentCondition.UchiwakeList[3].Name);
            column.Cells.Add(cell);

            yield return column;

            // 支払内訳5
            column = new TormetoColumn("ColShiharaiUchiwake5");

            cell = this.CreateCellFixText("ShiharaiUchiwake5", ReportController.CurrentCondition.UchiwakeList[4].Name);
            column.Cells.Add(cell);

            yield return column;

            // 支払内訳6
            column = new TormetoColumn("ColShiharaiUchiwake6");

            cell = this.CreateCellFixText("ShiharaiUchiwake6", ReportController.CurrentCondition.UchiwakeList[5].Name);
            column.Cells.Add(cell);

            yield return column;

            // 支払内訳7
            column = new TormetoColumn("ColShiharaiUchiwake7");

            cell = this.CreateCellFixText("ShiharaiUchiwake7", ReportController.CurrentCondition.UchiwakeList[6].Name);
            column.Cells.Add(cell);

            yield return column;

            // 支払内訳8
            column = new TormetoColumn("ColShiharaiUchiwake8");

            cell = this.CreateCellFixText("ShiharaiUchiwake8", ReportController.CurrentCondition.UchiwakeList[7].Name);
            column.Cells.Add(cell);

            yield return column;

            // 支払合計
            column = new TormetoColumn("ColShiharaiGokei");

            cell = this.CreateCellFixText("ShiharaiGokei", "支払合計");
            column.Cells.Add(cell);

            yield return column;

            // 未払残高
            column = new TormetoColumn("ColMibaraiZandaka");

            cell = this.CreateCellFixText("MibaraiZandaka", "未払残高");
            column.Cells.Add(cell);

            yield return column;

            // 税抜仕入
            column = new TormetoColumn("ColShiredaka");

            cell = this.CreateCellFixText("Shiredaka", "税抜仕入等");
            column.Cells.Add(cell);

            yield return column;

            // 消費税
            column = new TormetoColumn("ColSyohizei");

            cell = this.CreateCellFixText("Syohizei", "消費税等");
            column.Cells.Add(cell);

            yield return column;

            // 税込仕入
            column = new TormetoColumn("ColZeikomiShiredaka");

            cell = this.CreateCellFixText("ZeikomiShiredaka", "税込仕入等");
            column.Cells.Add(cell);

            yield return column;

            // 内消費税
            column = new TormetoColumn("ColUchizeiTo");

            cell = this.CreateCellFixText("UchizeiTo", "内消費税等");
            column.Cells.Add(cell);

            yield return column;

            // 差引残高
            column = new TormetoColumn("ColSashihikiZandaka");

            cell = this.CreateCellFixText("SashihikiZandaka", "差引残高");
            column.Cells.Add(cell);

            yield return column;

            // 裏書手形残高
            column = new TormetoColumn("ColTegataZandaka");

            // This caption joins two payment-type names from SysInfo with "・" and adds the balance
            // suffix, so it follows the system settings rather than a fixed text.
            cell = this.CreateCellFixText("TegataZandaka", ReportController.SysInfo.ShiharaiSyubetsuTegataMei + "・" + ReportController.SysInfo.ShiharaiSyubetsuDensaiMei + "残高");
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            // 未払い債務
            column = new TormetoColumn("ColMibaraiSaimu");

            cell = this.CreateCellFixText("MibaraiSaimu", "未払債務");
            column.Cells.Add(cell);

            yield return column;
        }

        /// <summary>
        /// ビュー部品（一覧部分）ボディ列部を初期化します。
        /// </summary>
        private void InitializeBodyColumn()
        {
            // Same clear-then-add pattern as the head part; body column names must equal the head
            // names because setWidth looks up one name in all three parts.
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Clear();

            foreach (TormetoColumn column in CreateBodyColumns())
            {
                this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);
            }

            SetUserResize(this.PelrinixInquiryTable.ViewMain.BodyColumns);
        }

        /// <summary>
        /// ビュー部品（一覧部分）ボディ列部の列定義等を返します。
        /// </summary>
        /// <returns>列定義</returns>
        private IEnumerable<TormetoColumn> CreateBodyColumns()
        {
            // 支払先コード
            TormetoColumn column = new TormetoColumn("ColShiharaisakiKey");

            // The body cell names are the names that reach ViewMain_DemandCellData; that switch
            // throws for any name it does not list, so a body cell added here needs a matching
            // case there.
            TormetoCell cell = this.CreateCellText("ShiharaisakiKey");
            column.Cells.Add(cell);

            yield return column;

            // 繰越残高
            column = new TormetoColumn("ColKurikoshiZandaka");

            cell = this.CreateCellText("KurikoshiZandaka");
            // Every amount column is right-aligned; only the payee key column keeps the default
            // alignment.
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);

            yield return column;

            // 支払内訳1
            column = new TormetoColumn("ColShiharaiUchiwake1");

            cell = this.CreateCellText("ShiharaiUchiwake1");
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);

            yield return column;

            // 支払内訳2
            column = new TormetoColumn("ColShiharaiUchiwake2");

            cell = this.CreateCellText("ShiharaiUchiwake2");
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);

            yield return column;

            // 支払内訳3
            column = new TormetoColumn("ColShiharaiUchiwake3");

            cell = this.CreateCellText("ShiharaiUchiwake3");
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);

            yield return column;

            // 支払内訳4
            column = new TormetoColumn("ColShiharaiUchiwake4");

            cell = this.CreateCellText("ShiharaiUchiwake4");
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);

            yield return column;

            // 支払内訳5
            column = new TormetoColumn("ColShiharaiUchiwake5");

            cell = this.CreateCellText("ShiharaiUchiwake5");
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);

            yield return column;

            // 支払内訳6
            column = new TormetoColumn("ColShiharaiUchiwake6");

            cell = this.CreateCellText("ShiharaiUchiwake6");
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);

            yield return column;

            // 支払内訳7
            column = new TormetoColumn("ColShiharaiUchiwake7");

            cell = this.CreateCellText("ShiharaiUchiwake7");
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);

            yield return column;

            // 支払内訳8
            column = new TormetoColumn("ColShiharaiUchiwake8");

            cell = this.CreateCellText("ShiharaiUchiwake8");
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);

            yield return column;

            // 支払合計
            column = new TormetoColumn("ColShiharaiGokei");

            cell = this.CreateCellText("ShiharaiGokei");
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);

            yield return column;

            // 未払残高
            column = new TormetoColumn("ColMibaraiZandaka");

            cell = this.CreateCellText("MibaraiZandaka");
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);

            yield return column;

            // 税抜仕入
            column = new TormetoColumn("ColShiredaka");

            cell = this.CreateCellText("Shiredaka");
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);

            yield return column;

            // 消費税
            column = new TormetoColumn("ColSyohizei");

            cell = this.CreateCellText("Syohizei");
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);

            yield return column;

            // 税込仕入
            column = new TormetoColumn("ColZeikomiShiredaka");

            cell = this.CreateCellText("ZeikomiShiredaka");
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);

            yield return column;

            // 内消費税
            column = new TormetoColumn("ColUchizeiTo");

            cell = this.CreateCellText("UchizeiTo");
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);

            yield return column;

            // 差引残高
            column = new TormetoColumn("ColSashihikiZandaka");

            cell = this.CreateCellText("SashihikiZandaka");
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);

            yield return column;

            // 裏書手形残高
            column = new TormetoColumn("ColTegataZandaka");

            cell = this.CreateCellText("TegataZandaka");
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);

            yield return column;

            // 未払い債務
            column = new TormetoColumn("ColMibaraiSaimu");

            cell = this.CreateCellText("MibaraiSaimu");
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);

            yield return column;
        }

        /// <summary>
        /// ビュー部品（一覧部分）フッタ列部を初期化します。
        /// </summary>
        /// <param name="rowCount">テキストを表示する列部の最大行数</param>
        private void InitializeFootColumn(int rowCount)
        {
            // The footer part is rebuilt from scratch, so any cell values or widths it held are
            // dropped; UpdateViewHelper saves widths before calling this and restores them
            // afterwards.
            this.PelrinixInquiryTable.ViewMain.FootColumns.Clear();

            // rowCount sets how many stacked cells each footer column gets; zero gives columns
            // with no cells.
            foreach (TormetoColumn column in CreateFootColumns(rowCount))
            {
                this.PelrinixInquiryTable.ViewMain.FootColumns.Add(column);
            }

            SetUserResize(this.PelrinixInquiryTable.ViewMain.FootColumns);
        }

        /// <summary>
        /// ビュー部品（一覧部分）フッタ列部の列定義等を返します。
        /// </summary>
        /// <returns>列定義</returns>
        private IEnumerable<TormetoColumn> CreateFootColumns(int rowCount)
        {
            // 支払先
            yield return this.CreateFootShiharaiColumn(rowCount);

            // 繰越残高
            yield return this.CreateFootColumnText("ColKurikoshiZandaka", "KurikoshiZandaka", rowCount);

            // 支払内訳１
            yield return this.CreateFootColumnText("ColShiharaiUchiwake1", "ShiharaiUchiwake1", rowCount);

            // 支払内訳２
            yield return this.CreateFootColumnText("ColShiharaiUchiwake2", "ShiharaiUchiwake2", rowCount);

            // 支払内訳３
            yield return this.CreateFootColumnText("ColShiharaiUchiwake3", "ShiharaiUchiwake3", rowCount);

            // 支払内訳４
            yield return this.CreateFootColumnText("ColShiharaiUchiwake4", "ShiharaiUchiwake4", rowCount);

            // 支払内訳５
            yield return this.CreateFootColumnText("ColShiharaiUchiwake5", "ShiharaiUchiwake5", rowCount);

            // 支払内訳６
            yield return this.CreateFootColumnText("ColShiharaiUchiwake6", "ShiharaiUchiwake6", rowCount);

            // 支払内訳７
            yield return this.CreateFootColumnText("ColShiharaiUchiwake7", "ShiharaiUchiwake7", rowCount);

            // 支払内訳８
            yield return this.CreateFootColumnText("ColShiharaiUchiwake8", "ShiharaiUchiwake8", rowCount);

            // 支払合計
            yield return this.CreateFootColumnText("ColShiharaiGokei", "ShiharaiGokei", rowCount);

            // 未払残高
            yield return this.CreateFootColumnText("ColMibaraiZandaka", "MibaraiZandaka", rowCount);

            // 税抜仕入
            yield return this.CreateFootColumnText("ColShiredaka", "Shiredaka", rowCount);

            // 消費税
            yield return this.CreateFootColumnText("ColSyohizei", "Syohizei", rowCount);

            // 税込み仕入
            yield return this.CreateFootColumnText("ColZeikomiShiredaka", "ZeikomiShiredaka", rowCount);

            // 内消費税
            yield return this.CreateFootColumnText("ColUchizeiTo", "UchizeiTo", rowCount);

            // 差引残高
            yield return this.CreateFootColumnText("ColSashihikiZandaka", "SashihikiZandaka", rowCount);

            // 裏書手形
            yield return this.CreateFootColumnText("ColTegataZandaka", "TegataZandaka", rowCount);

            // 未払債務
            yield return this.CreateFootColumnText("ColMibaraiSaimu", "MibaraiSaimu", rowCount);
        }

        /// <summary>
        /// ビュー部品（一覧部分）フッタ列部の表示区分（支払先／期間合計）を初期化します。
        /// </summary>
        /// <param name="rowCount">テキストを表示する列部の最大行数</param>
        private TormetoColumn CreateFootShiharaiColumn(int rowCount)
        {
            // The label column gets the report title colours. Its cells start with empty text and
            // are filled in later by InitializeFootText or SetFooterCellValue.
            TormetoColumn column = new TormetoColumn("ColShiharaisakiKey")
            {
                // 表示の条件によって色を変更する場合は、「フッタ共通列部」の処理を呼ぶ前に行います。
                Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.ReportTitleBackColor)
            };

            // Cells are numbered from 1 and stacked by TextLocation: with rowCount 3 the cells
            // ShiharaisakiKey1, 2 and 3 sit at vertical positions 0, 1 and 2, each one line high.
            for (int index = 0; index < rowCount; index++)
            {
                TormetoCell cell = new TormetoCell("ShiharaisakiKey" + (index + 1).ToString(), CellType.FixedText);
                cell.CellStyle.FixText = "";
                cell.CellStyle.Alignment = StringAlignment.Center;
                cell.CellStyle.LineAlignment = StringAlignment.Center;
                // The border sides and the Window colour give each label cell its own framed look,
                // separate from the amount cells.
                cell.CellStyle.BorderSide = CellBorderSide.LeftTop | CellBorderSide.Right | CellBorderSide.Bottom;
                cell.CellStyle.BorderColor = System.Drawing.SystemColors.Window;
                cell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
                cell.TextLocation = new PointF(0, index);
                cell.TextHeight = 1;
                column.Cells.Add(cell);
            }

            return column;
        }

        /// <summary>
        /// ビュー部品（一覧部分）フッタ列部の金額をあらわすフッタ列を初期化します。
        /// </summary>
        /// <param name="columnName">列名</param>
        /// <param name="cellName">セル名の接頭辞</param>
        /// <param name="rowCount">テキストを表示する列部の最大行数</param>
        private TormetoColumn CreateFootColumnText(string columnName, string cellName, int rowCount)
        {
            // Amount cells are named cellName plus a 1-based row number, for example
            // KurikoshiZandaka1 and KurikoshiZandaka2; SetFooterCellValue builds the same names to
            // address them.
            TormetoColumn column = new TormetoColumn(columnName);

            for (int index = 0; index < rowCount; index++)
            {
                // Each footer amount cell is right-aligned, one line high and placed at its row
                // index, matching the label column beside it.
                TormetoCell cell = this.CreateCellText(cellName + (index + 1).ToString());
                cell.CellStyle.Alignment = StringAlignment.Far;
                cell.TextLocation = new PointF(0, index);
                cell.TextHeight = 1;
                column.Cells.Add(cell);
            }

            return column;
        }

        /// <summary>
        /// ビュー部品（一覧部分）フッタ列部の文言を初期化します。
        /// </summary>
        private void InitializeFootText()
        {
            // This is the same test as in InitializeFormItemValues, but it reads FootTextHeight
            // before changing it below, so the result depends on the height left by the previous
            // display. In the one-row case only ShiharaisakiKey1 exists and gets the period total
            // caption.
            if (ReportController.CurrentCondition.Key1 == KomokuID.NashiA ||
                this.PelrinixInquiryTable.ViewMain.ViewRowCount + this.PelrinixInquiryTable.ViewMain.FootTextHeight <= 2)
            {
                this.PelrinixInquiryTable.ViewMain.FootTextHeight = 1;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColShiharaisakiKey"].Cells["ShiharaisakiKey1"].CellStyle.FixText = "期 間  合 計";
                return;
            }

            // In the two-row case the footer must have been built with at least two rows, because
            // ShiharaisakiKey2 is looked up by name.
            this.PelrinixInquiryTable.ViewMain.FootTextHeight = 2;
            // The group caption is the edited name of the Key1 item followed by "計", the same text
            // SetFooterCellValue uses for KeiLine rows.
            string key1Name = KomokuEdit.EditBunruiId(ReportController.CurrentCondition.Key1, ReportController.SysInfo, true) + "計";
            this.PelrinixInquiryTable.ViewMain.FootColumns["ColShiharaisakiKey"].Cells["ShiharaisakiKey1"].CellStyle.FixText = key1Name;
            this.PelrinixInquiryTable.ViewMain.FootColumns["ColShiharaisakiKey"].Cells["ShiharaisakiKey2"].CellStyle.FixText = "期 間  合 計";
        }

        /// <summary>
        /// フッタ列部にデータを表示します。
        /// </summary>
        /// <param name="entityList">フィルタまたはソートを済ませたエンティティのリスト</param>
        /// <param name="rowCount">テキストを表示する列部の最大行数</param>
        private void SetFooterCellValue(List<BES7400> entityList, int rowCount)
        {
            // A null list leaves the footer as it is. Otherwise entityList must hold at least
            // rowCount items; UpdateViewHelper passes the count of this same list, so the two
            // always agree there.
            if (entityList == null)
            {
                return;
            }

            BES7400Condition condition = ReportController.CurrentCondition;

            for (int i = 0; i < rowCount; i++)
            {
                // Names carry the 1-based row suffix used by CreateFootColumnText, so footer row i
                // is written to the cells whose names end in i+1.
                string shiharaisakiKey = "ShiharaisakiKey" + (i + 1).ToString();
                string kurikoshiZandaka = "KurikoshiZandaka" + (i + 1).ToString();
                string shiharaiUchiwake1 = "ShiharaiUchiwake1" + (i + 1).ToString();
                string shiharaiUchiwake2 = "ShiharaiUchiwake2" + (i + 1).ToString();
                string shiharaiUchiwake3 = "ShiharaiUchiwake3" + (i + 1).ToString();
                string shiharaiUchiwake4 = "ShiharaiUchiwake4" + (i + 1).ToString();
                string shiharaiUchiwake5 = "ShiharaiUchiwake5" + (i + 1).ToString();
                string shiharaiUchiwake6 = "ShiharaiUchiwake6" + (i + 1).ToString();
                string shiharaiUchiwake7 = "ShiharaiUchiwake7" + (i + 1).ToString();
                string shiharaiUchiwake8 = "ShiharaiUchiwake8" + (i + 1).ToString();
                string shiharaiGokei = "ShiharaiGokei" + (i + 1).ToString();
                string mibaraiZandaka = "MibaraiZandaka" + (i + 1).ToString();
                string shiredaka = "Shiredaka" + (i + 1).ToString();
                string syohizei = "Syohizei" + (i + 1).ToString();
                string zeikomiShiredaka = "ZeikomiShiredaka" + (i + 1).ToString();
                string uchizeiTo = "UchizeiTo" + (i + 1).ToString();
                string sashihikiZandaka = "SashihikiZandaka" + (i + 1).ToString();
                string tegataZandaka = "TegataZandaka" + (i + 1).ToString();
                string mibaraiSaimu = "MibaraiSaimu" + (i + 1).ToString();

                // index is reset for each row and advanced after each use, so the eight breakdown
                // amounts below read UchiwakeList entries 0 to 7 in order; reordering those
                // statements would shift the amounts between columns.
                int index = 0;

                // 繰越残高
                string zKurikoshiZandaka = ClTool.GetDisplayString(entityList[i].KurikoshiZandaka, Digit.Yen, NumericEditType.CantBlankZero);

                // 支払内訳
                string zShiharaiUchiwake1 = ClTool.GetDisplayString(ReportController.CalcUchiwakeKingaku(entityList[i], condition.UchiwakeList[index++]), Digit.Yen, NumericEditType.CantBlankZero);
                // Each breakdown amount is worked out by the controller from the row and one list
                // entry, then formatted as yen.
                string zShiharaiUchiwake2 = ClTool.GetDisplayString(ReportController.CalcUchiwakeKingaku(entityList[i], condition.UchiwakeList[index++]), Digit.Yen, NumericEditType.CantBlankZero);
                string zShiharaiUchiwake3 = ClTool.GetDisplayString(ReportController.CalcUchiwakeKingaku(entityList[i], condition.UchiwakeList[index++]), Digit.Yen, NumericEditType.CantBlankZero);
                string zShiharaiUchiwake4 = ClTool.GetDisplayString(ReportController.CalcUchiwakeKingaku(entityList[i], condition.UchiwakeList[index++]), Digit.Yen, NumericEditType.CantBlankZero);
                string zShiharaiUchiwake5 = ClTool.GetDisplayString(ReportController.CalcUchiwakeKingaku(entityList[i], condition.UchiwakeList[index++]), Digit.Yen, NumericEditType.CantBlankZero);
                string zShiharaiUchiwake6 = ClTool.GetDisplayString(ReportController.CalcUchiwakeKingaku(entityList[i], condition.UchiwakeList[index++]), Digit.Yen, NumericEditType.CantBlankZero);
                string zShiharaiUchiwake7 = ClTool.GetDisplayString(ReportController.CalcUchiwakeKingaku(entityList[i], condition.UchiwakeList[index++]), Digit.Yen, NumericEditType.CantBlankZero);
                string zShiharaiUchiwake8 = ClTool.GetDisplayString(ReportController.CalcUchiwakeKingaku(entityList[i], condition.UchiwakeList[index++]), Digit.Yen, NumericEditType.CantBlankZero);

                // 支払合計
                string zShiharaiGokei = string.Empty;

                // Group and total rows show the payment total as an amount. Other rows, such as
                // tax breakdown lines, show a tax label in that cell instead: "非課税" for a zero
                // rate, otherwise the EditZeiSyubetsu text with "※" as its marker.
                if (entityList[i].DataKubun == BES7400.DataKubunType.KeiLine ||
                    entityList[i].DataKubun == BES7400.DataKubunType.TotalLine)
                {
                    zShiharaiGokei = ClTool.GetDisplayString(entityList[i].ShiharaiGokei, Digit.Yen, NumericEditType.CantBlankZero);
                }
                else
                {
                    if (entityList[i].ShireZeiRitsu == decimal.Zero)
                    {
                        zShiharaiGokei = "非課税";
                    }
                    else
                    {
                        zShiharaiGokei = KomokuEdit.EditZeiSyubetsu(entityList[i].ShireZeiRitsu, entityList[i].ShireZeiSyubetsu, "※");
                    }
                }

                // 残高・請求高等
                string zMibaraiZandaka = ClTool.GetDisplayString(entityList[i].MibaraiZandaka, Digit.Yen, NumericEditType.CantBlankZero);
                // The Syohizei and UchizeiTo cells are both formatted from SyohizeiTo; which of
                // the two is visible depends on AmountDisplayType in SetColWidths.
                string zShiredaka = ClTool.GetDisplayString(entityList[i].Shiredaka, Digit.Yen, NumericEditType.CantBlankZero);
                string zSyohizei = ClTool.GetDisplayString(entityList[i].SyohizeiTo, Digit.Yen, NumericEditType.CantBlankZero);
                string zZeikomiShiredaka = ClTool.GetDisplayString(entityList[i].ZeikomiShire, Digit.Yen, NumericEditType.CantBlankZero);
                string zUchizeiTo = ClTool.GetDisplayString(entityList[i].SyohizeiTo, Digit.Yen, NumericEditType.CantBlankZero);
                string zSashihikiZandaka = ClTool.GetDisplayString(entityList[i].SashihikiZandaka, Digit.Yen, NumericEditType.CantBlankZero);
                string zTegataZandaka = ClTool.GetDisplayString(entityList[i].TegataZandaka, Digit.Yen, NumericEditType.CantBlankZero);
                string zMibaraiSaimu = ClTool.GetDisplayString(entityList[i].MibaraiSaimu, Digit.Yen, NumericEditType.CantBlankZero);

                // The group caption is rebuilt on every loop pass, though it depends only on the
                // condition.
                string kei = KomokuEdit.EditBunruiId(ReportController.CurrentCondition.Key1, ReportController.SysInfo, true) + "計";

                // Group and total rows fill every footer cell. The label is the period total
                // caption for TotalLine and the Key1 name plus "計" for KeiLine. ShiharaiGokei is
                // set back to right alignment because a breakdown row may have made it
                // left-aligned.
                if (entityList[i].DataKubun == BES7400.DataKubunType.KeiLine ||
                    entityList[i].DataKubun == BES7400.DataKubunType.TotalLine)
                {
                    string zShiharaisakiKey = string.Empty;

                    if (entityList[i].DataKubun == BES7400.DataKubunType.TotalLine)
                    {
                        zShiharaisakiKey = "期 間  合 計";
                    }
                    else
                    {
                        zShiharaisakiKey = kei;
                    }

                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColShiharaisakiKey"].Cells[shiharaisakiKey].CellStyle.FixText = zShiharaisakiKey;
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(kurikoshiZandaka, zKurikoshiZandaka);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(shiharaiUchiwake1, zShiharaiUchiwake1);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(shiharaiUchiwake2, zShiharaiUchiwake2);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(shiharaiUchiwake3, zShiharaiUchiwake3);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(shiharaiUchiwake4, zShiharaiUchiwake4);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(shiharaiUchiwake5, zShiharaiUchiwake5);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(shiharaiUchiwake6, zShiharaiUchiwake6);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(shiharaiUchiwake7, zShiharaiUchiwake7);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(shiharaiUchiwake8, zShiharaiUchiwake8);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(shiharaiGokei, zShiharaiGokei);
                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColShiharaiGokei"].Cells[shiharaiGokei].CellStyle.Alignment = StringAlignment.Far;
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(mibaraiZandaka, zMibaraiZandaka);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(shiredaka, zShiredaka);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(syohizei, zSyohizei);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(zeikomiShiredaka, zZeikomiShiredaka);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(uchizeiTo, zUchizeiTo);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(sashihikiZandaka, zSashihikiZandaka);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(tegataZandaka, zTegataZandaka);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(mibaraiSaimu, zMibaraiSaimu);
                }
                else
                {
                    // Other rows get a blank label and only the tax label and the four purchase
                    // and tax amounts. The tax label is left-aligned like a text value, and the
                    // balance and breakdown cells of this row are not written.
                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColShiharaisakiKey"].Cells[shiharaisakiKey].CellStyle.FixText = string.Empty;
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(shiharaiGokei, zShiharaiGokei);
                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColShiharaiGokei"].Cells[shiharaiGokei].CellStyle.Alignment = StringAlignment.Near;
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(shiredaka, zShiredaka);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(syohizei, zSyohizei);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(zeikomiShiredaka, zZeikomiShiredaka);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(uchizeiTo, zUchizeiTo);
                }
            }
        }

        /// <summary>
        /// ツリービューのノードの作成をおこなう。<para /> 
        /// 直接change処理を行うと動作が重いため、情報を作り変えて、ツリーノードに再設定する
        /// </summary>
        private void CreateTreeViewNodes()
        {
            // Two modes. With grouping, one tree node is made per Key1Code, and the node's
            // selection later decides DisplayEntity. With Key1 equal to NashiA there is no tree,
            // and DisplayEntity is loaded directly for all groups.
            if (ReportController.CurrentCondition.Key1 != KomokuID.NashiA)
            {
                string wTreeViewNodeKey = string.Empty;

                if (ViewDocument.Result != null)
                {
                    // Grand total and tax breakdown total lines are excluded before grouping, so
                    // only group keys become nodes. GroupBy keeps the order in which each key
                    // first appears in Result, so the nodes follow the result order.
                    foreach (IGrouping<string, BES7400> entity in ViewDocument.Result.Where(be => be.DataKubun != BES7400.DataKubunType.TotalLine &&
                        be.DataKubun != BES7400.DataKubunType.ZeiUchiwakeTotalLine).GroupBy(be => be.Key1Code))
                    {
                        // Keys already in the tree are skipped, so a rebuild adds only new groups
                        // and keeps existing nodes and any selection.
                        if (!this.PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary(entity.Key))
                        {
                            // The node text uses the Key1Mei1 name of the first row in the group.
                            BES7400 be = entity.First();

                            // Department-group codes are formatted with the configured digit
                            // count, and every other Key1 goes through the general code editor.
                            if (ReportController.CurrentCondition.Key1 == KomokuID.BumonGroup)
                            {
                                wTreeViewNodeKey = KomokuEdit.EditFormBumonGroupCode(ReportController.CurrentCondition.SysInfo.BumonKeta, entity.Key, be.Key1Mei1);
                            }
                            else
                            {
                                wTreeViewNodeKey = KomokuEdit.EditCode(ReportController.CurrentCondition.Key1, ReportController.SysInfo, entity.Key, be.Key1Mei1);
                            }

                            // The node's key and Tag are both the Key1Code;
                            // MainForm_TreeViewAfterSelect and OnOutputSettings cast the Tag back
                            // to string to fetch the rows of that group.
                            this.PelrinixInquiryTable.TreeView.Nodes.Add(entity.Key, wTreeViewNodeKey).Tag = entity.Key;
                        }
                    }

                    // The first node is selected only when nothing is selected yet, so a user's
                    // selection is kept across rebuilds.
                    if (0 < this.PelrinixInquiryTable.TreeView.Nodes.Count && this.PelrinixInquiryTable.TreeView.SelectedNode == null)
                    {
                        this.TreeViewSelectedNode = this.PelrinixInquiryTable.TreeView.Nodes[0];
                    }
                }
            }
            else
            {
                // Passing null asks the controller for rows without a group key. The row count is
                // set only when rows exist, so an empty result leaves the view's count as it was.
                this.ViewDocument.DisplayEntity = ReportController.FindDisplayEntity(null);

                if (this.ViewDocument.DisplayEntity != null && this.ViewDocument.DisplayEntity.Count > 0)
                {
                    this.PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count;
                }
            }
            // Focus moves to the inquiry table in both modes.
            this.PelrinixInquiryTable.FocusFirst();
        }

        /// <summary>
        /// 集計条件を画面に表示します。
        /// </summary>
        public override void ShowCondition()
        {
            // Values come before widths because SetColWidths reads the condition that the form
            // items were built from, and the footer columns that InitializeFormItemValues just
            // rebuilt need their widths set again.
            this.InitializeFormItemValues();
            this.SetColWidths();
        }

        /// <summary>
        /// 読み込んだ表示設定情報を画面に表示します
        /// </summary>
        protected override void SetColWidths()
        {
            // Saved widths are applied first and hiding comes after. A width of 0 is how this form
            // hides a column, and applying the saved widths last would make hidden columns visible
            // again.
            var reportCondition = this.ReportController.CurrentCondition;

            //ツリービューの表示・非表示
            this.PelrinixInquiryTable.TreeViewVisible = this.ReportController.CurrentCondition.Key1 != 0;

            // Sets one width on the head, body and foot columns of the same name, so the three
            // parts stay aligned; the name must exist in all three collections.
            Action<string, float> setWidth = (name, width) =>
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns[name].TextWidth = width;
                this.PelrinixInquiryTable.ViewMain.BodyColumns[name].TextWidth = width;
                this.PelrinixInquiryTable.ViewMain.FootColumns[name].TextWidth = width;
            };

            // Entries that name a heading column set that column's width. The entry named
            // "TreeView" sets the splitter position instead, truncated to an int. Other entries
            // are ignored.
            foreach (KomokuItem item in this.ReportController.KomokuColumnList)
            {
                //指定したカラムの表示・非表示
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
                {
                    setWidth.Invoke(item.ColumnName, item.ColumnWidth);
                }
                else if (item.Name == "TreeView")
                {
                    this.PelrinixInquiryTable.SplitterDistance = (int)item.ColumnWidth;
                }
            }

            // When the breakdown is off, all eight breakdown columns are hidden. Otherwise only
            // entries with an empty or null Name are hidden: if the third entry has an empty Name,
            // num is 3 at that point and ColShiharaiUchiwake3 gets width 0.
            if (!ReportController.CurrentCondition.IsShiharaiUchiwake)
            {
                #region [支払内訳]

                setWidth.Invoke("ColShiharaiUchiwake1", 0f);
                setWidth.Invoke("ColShiharaiUchiwake2", 0f);
                setWidth.Invoke("ColShiharaiUchiwake3", 0f);
                setWidth.Invoke("ColShiharaiUchiwake4", 0f);
                setWidth.Invoke("ColShiharaiUchiwake5", 0f);
                setWidth.Invoke("ColShiharaiUchiwake6", 0f);
                setWidth.Invoke("ColShiharaiUchiwake7", 0f);
                setWidth.Invoke("ColShiharaiUchiwake8", 0f);

                #endregion
            }
            else
            {
                // num starts at 1 to match the column suffixes and advances for every entry,
                // hidden or not, so the list position and the column number stay paired.
                int num = 1;

                reportCondition.UchiwakeList.ForEach((Action<BES7400Condition.Uchiwake>)((uchiwake) =>
                {
                    string colName;
                    if (String.IsNullOrEmpty(uchiwake.Name) == true)
                    {
                        colName = "ColShiharaiUchiwake" + num.ToString();
                        setWidth.Invoke(colName, 0f);
                    }
                    num++;
                }));
            }

            // [裏書手形]
            if (this.ReportController.CurrentCondition.IsTegata == false)
            {
                // These three flags each hide one column on their own, independent of the
                // breakdown and amount type settings.
                setWidth.Invoke("ColTegataZandaka", 0f);
            }

            // [未払い債務残高]
            if (this.ReportController.CurrentCondition.IsMibaraiSaimu == false)
            {
                setWidth.Invoke("ColMibaraiSaimu", 0f);
            }

            //未払い残高は処分済みの際は非表示になる。
            if (ReportController.CurrentCondition.IsMibarai == false)
            {
                setWidth.Invoke("ColMibaraiZandaka", 0f);
            }

            // Komi hides Shiredaka, Syohizei and UchizeiTo and leaves the tax-included column.
            // Shiredaka hides the tax-included and UchizeiTo columns. Syohizei hides only
            // UchizeiTo. SyohizeiNuki hides Shiredaka and Syohizei. Any other value hides none of
            // these.
            switch (this.ReportController.CurrentCondition.AmountDisplayType)
            {
                case AmountDisplayType.Komi:
                    setWidth.Invoke("ColShiredaka", 0f);
                    setWidth.Invoke("ColSyohizei", 0f);
                    setWidth.Invoke("ColUchizeiTo", 0f);
                    break;
                case AmountDisplayType.Shiredaka:
                    setWidth.Invoke("ColZeikomiShiredaka", 0f);
                    setWidth.Invoke("ColUchizeiTo", 0f);
                    break;
                case AmountDisplayType.Syohizei:
                    setWidth.Invoke("ColUchizeiTo", 0f);
                    break;
                case AmountDisplayType.SyohizeiNuki:
                    setWidth.Invoke("ColShiredaka", 0f);
                    setWidth.Invoke("ColSyohizei", 0f);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// カラムの幅を設定する値コントロールからドキュメントに値を取得します。
        /// </summary>
        protected override void PutColWidths()
        {
            // Reverse of SetColWidths: current widths go back into KomokuColumnList. A zero width
            // is not saved, so a hidden column keeps its last visible width; a column hidden at 80
            // still has 80 stored and gets 80 back when shown again.
            this.ReportController.KomokuColumnList.ForEach((Action<KomokuItem>)((item) =>
            {
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
                {
                    if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth != 0)
                    {
                        item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth;
                    }
                }
                else if (item.Name == "TreeView")
                {
                    // The splitter position is stored as the TreeView entry's width, matching how
                    // SetColWidths reads it back.
                    item.ColumnWidth = this.PelrinixInquiryTable.SplitterDistance;
                }
            }));
        }

        /// <summary>
        /// ビジネスエラーを表示します。
        /// </summary>
        /// <param name="obj">取得したエラー</param>
        protected override void DisplayConstraintError(object obj)
        {
            // Base handling always runs. Only a result typed as BusinessEntityResult of
            // List<BES7400> is then passed to ShowBusinessError, and any other object stops after
            // the base call.
            base.DisplayConstraintError(obj);
            BusinessEntityResult<List<BES7400>> wResult = obj as BusinessEntityResult<List<BES7400>>;

            if (wResult == null)
            {
                return;
            }

            this.ShowBusinessError(wResult);
        }

        /// <summary>
        /// 画面モデルを用いた一覧帳票出力の準備後の処理を行います。
        /// </summary>
        /// <param name="cancel">キャンセルを表す値</param>
        /// <param name="viewDocument">IViewDocumentを実装したオブジェクト</param>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // Only a completion for the document this form currently holds is handled; others are
            // ignored.
            if (viewDocument != this.ViewDocument)
            {
                return;
            }

            ViewDocument doc = viewDocument as ViewDocument;
            // The progress bar is hidden before any early return, so cancelled, empty and failed
            // displays all clear it.
            this.ProgressBarVisible = false;

            if (doc.Canceled == true)
            {
                //中断されたら、状態：中断
                this.StatusMessage.Text = "";
                return;
            }
            else
            {
                //それ以外は状態：なし
                this.StatusMessage.Text = "";
            }

            // An empty result shows an information message and returns focus to the date range,
            // and nothing in the grid is updated.
            if (doc.Result.Count == 0)
            {
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
                RangeDate.Focus();
                return;
            }

            List<BES7400> displayEntities = doc.DisplayEntity;

            // When the footer rows do not fit, the grid is cleared and a warning is shown only for
            // Key1 equal to NashiA. With grouping the method returns without a message and leaves
            // the grid as it is.
            if (!this.CanDisplay(displayEntities))
            {
                if (this.ReportController.CurrentCondition.Key1 == KomokuID.NashiA)
                {
                    this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
                    this.PelrinixInquiryTable.ViewMain.ClearCellValues();
                    this.PelrinixInquiryTable.ViewMain.Rows.Clear();

                    this.SetMinimumSize();

                    TormetoMessageBox.ShowExclamation(this, "照会画面の行数が足りないため、税率別内訳を表示できません。" + Environment.NewLine +
                        "照会画面の行数を増やしてから、実行してください。", this.ReportController.Caption);
                }
                return;
            }

            // Passing the callback's cancel flag lets UpdateViewHelper skip its own "no data"
            // message for a cancelled run.
            this.UpdateViewHelper(cancel, doc);
        }

        /// <summary>
        /// The shared refresh path for calculation, tree selection and settings changes. The order
        /// of the steps below matters for footer layout and column widths.
        /// </summary>
        private void UpdateViewHelper(bool cancel, ViewDocument view)
        {
            if (view.DisplayEntity.Count > 0)
            {
                // The list is made reachable by Tab and scrolled to the top before the view is
                // updated.
                this.PelrinixInquiryTable.ViewMain.TabStop = true;

                //[V3.01.10]カーソルを[一覧]の最初の行に移動
                this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.Home);

                this.PelrinixInquiryTable.ViewMain.UpdateView();
                // Footer rows are the current group's lines followed by the total lines, so the
                // footer height depends on the group selected and on the tax-rate breakdown
                // setting.
                List<BES7400> footerDisplayEntities = this.FindFooterDisplayEntities(this.ViewDocument.DisplayEntity).ToList();
                int wRowCount = footerDisplayEntities.Count();
                // Widths are saved before InitializeFootColumn replaces the footer columns and
                // restored by SetColWidths after it; otherwise the new footer columns would not
                // match the head and body widths, and hidden columns would show.
                this.PutColWidths();
                this.InitializeFootColumn(wRowCount);
                this.PelrinixInquiryTable.ViewMain.UpdateView();
                this.SetColWidths();

                // The footer height is set to the row count before the values are written, so each
                // footer row has room for one line.
                this.PelrinixInquiryTable.ViewMain.FootTextHeight = wRowCount;
                this.SetFooterCellValue(footerDisplayEntities, wRowCount);
                this.SetMinimumSize();
                this.UpdateKensu(view.DisplayEntity);
            }
            else
            {
                // With no rows to show, a cancelled call returns silently. The tree and settings
                // paths pass true, so only a calculation completion can show this message.
                if (cancel == true)
                {
                    return;
                }

                TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
            }
        }

        /// <summary>
        /// The record count counts only Kingaku rows, so group, total and tax breakdown lines are
        /// not included.
        /// </summary>
        private void UpdateKensu(List<BES7400> displayEntity)
        {
            if (displayEntity != null)
            {
                this.RecordCount.Text = string.Format("{0}件", displayEntity.Count(entity => entity.DataKubun == BES7400.DataKubunType.Kingaku));
                this.StatusBar.Update();
            }
        }

        /// <summary>
        /// ツリービューの構築を行います。
        /// </summary>
        protected override void UpdateRowCount()
        {
            // ツリービューの更新を行います。
            this.CreateTreeViewNodes();
        }

        /// <summary>
        /// ツリービューで選択されたときに呼ばれ、一覧画面の再表示を行います。
        /// </summary>
        /// <param name="sender">ビュー部品</param>
        /// <param name="args">イベントパラメータ</param>
        protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
        {
            // The grid is emptied before the new rows are set, so no cells from the previous group
            // stay behind while the new group loads.
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
            this.PelrinixInquiryTable.ViewMain.ClearCellValues();
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();

            // The Tag holds the Key1Code string set in CreateTreeViewNodes; a node without a
            // string Tag would fail this cast.
            string wSelectedKey = (string)this.TreeViewSelectedNode.Tag;
            this.ViewDocument.DisplayEntity = ReportController.FindDisplayEntity(wSelectedKey);
            // DataRowCount is set before the fit check, and the check clears it again on failure.
            this.PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count();

            // On failure the grid is cleared and the warning is shown for any Key1 value, unlike
            // ViewCompleted, which warns only for NashiA.
            if (this.CanDisplay(this.ViewDocument.DisplayEntity) == false)
            {
                this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
                this.PelrinixInquiryTable.ViewMain.ClearCellValues();
                this.PelrinixInquiryTable.ViewMain.Rows.Clear();

                this.SetMinimumSize();

                TormetoMessageBox.ShowExclamation(this, "照会画面の行数が足りないため、税率別内訳を表示できません。" + Environment.NewLine +
                       "照会画面の行数を増やしてから、実行してください。", this.ReportController.Caption);
                return;
            }

            // Passing true means an empty group produces no "no data" message here.
            UpdateViewHelper(true, this.ViewDocument);
        }

        /// <summary>
        /// ビュー部品のイベントに応じて一覧画面のキャプションを返します。
        /// </summary>
        /// <param name="sender">イベントが発生したインスタンス</param>
        /// <param name="args">イベントパラメータ</param>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // The row is found by args.RowIndex in DisplayEntity, so DataRowCount must never
            // exceed that list's count. Cases that skip a row kind leave NewValue unset.
            BES7400 entity = this.ViewDocument.DisplayEntity[args.RowIndex];
            BES7400Condition condition = ReportController.CurrentCondition;

            switch (args.Name)
            {
                // The key cell depends on the row kind. Kingaku shows the supplier code and names,
                // left-aligned. NotiSetteiKeiLine shows the Key2 name plus "計" in brackets,
                // centred. NotiSetteiMeisai shows "■" and the Key2 code and name. Any other kind
                // leaves the cell unset.
                case "ShiharaisakiKey":
                    switch (entity.DataKubun)
                    {
                        case BES7400.DataKubunType.Kingaku:
                            {
                                args.NewValue = KomokuEdit.EditCode(KomokuID.ShiiresakiCode, ReportController.SysInfo, entity.ShiresakiCode, entity.ShiresakiMei1, entity.ShiresakiMei2);
                                args.RowCell = new TormetoRowCell(args.Name);
                                args.RowCell.CellStyle.Alignment = StringAlignment.Near;
                            }
                            break;
                        case BES7400.DataKubunType.NotiSetteiKeiLine:
                            {
                                args.NewValue = "【" + KomokuEdit.EditBunruiId(ReportController.CurrentCondition.Key2, ReportController.SysInfo, true) + "計】";
                                args.RowCell = new TormetoRowCell(args.Name);
                                args.RowCell.CellStyle.Alignment = StringAlignment.Center;
                            }
                            break;
                        case BES7400.DataKubunType.NotiSetteiMeisai:
                            {
                                // Department-group codes use the configured digit count, the same
                                // rule CreateTreeViewNodes applies to Key1.
                                if (ReportController.CurrentCondition.Key2 == KomokuID.BumonGroup)
                                {
                                    args.NewValue = "■" + KomokuEdit.EditFormBumonGroupCode(ReportController.CurrentCondition.SysInfo.BumonKeta, entity.Key2Code, entity.Key2Mei1);
                                }
                                else
                                {
                                    args.NewValue = "■" + KomokuEdit.EditCode(ReportController.CurrentCondition.Key2, ReportController.SysInfo, entity.Key2Code, entity.Key2Mei1);
                                }
                                args.RowCell = new TormetoRowCell(args.Name);
                                args.RowCell.CellStyle.Alignment = StringAlignment.Near;
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                case "KurikoshiZandaka":
                    // Balance, breakdown and remaining-balance columns are left unset for
                    // NotiSetteiMeisai rows and for the tax breakdown kinds, so those rows show
                    // only purchase and tax figures.
                    if (entity.DataKubun != BES7400.DataKubunType.NotiSetteiMeisai && ReportController.IsZeiUchiwakeKubun(entity.DataKubun) == false)
                    {
                        args.NewValue = ClTool.GetDisplayString(entity.KurikoshiZandaka, Digit.Yen, NumericEditType.CantBlankZero);
                    }
                    break;
                case "ShiharaiUchiwake1":
                    if (entity.DataKubun != BES7400.DataKubunType.NotiSetteiMeisai && ReportController.IsZeiUchiwakeKubun(entity.DataKubun) == false)
                    {
                        // Breakdown column N uses UchiwakeList entry N-1, the same entry that
                        // supplies its heading caption.
                        decimal kingaku = ReportController.CalcUchiwakeKingaku(entity, condition.UchiwakeList[0]);
                        args.NewValue = ClTool.GetDisplayString(kingaku, Digit.Yen, NumericEditType.CantBlankZero);
                    }
                    break;
                case "ShiharaiUchiwake2":
                    if (entity.DataKubun != BES7400.DataKubunType.NotiSetteiMeisai && ReportController.IsZeiUchiwakeKubun(entity.DataKubun) == false)
                    {
                        decimal kingaku = ReportController.CalcUchiwakeKingaku(entity, condition.UchiwakeList[1]);
                        args.NewValue = ClTool.GetDisplayString(kingaku, Digit.Yen, NumericEditType.CantBlankZero);
                    }
                    break;
                case "ShiharaiUchiwake3":
                    if (entity.DataKubun != BES7400.DataKubunType.NotiSetteiMeisai && ReportController.IsZeiUchiwakeKubun(entity.DataKubun) == false)
                    {
                        decimal kingaku = ReportController.CalcUchiwakeKingaku(entity, condition.UchiwakeList[2]);
                        args.NewValue = ClTool.GetDisplayString(kingaku, Digit.Yen, NumericEditType.CantBlankZero);
                    }
                    break;
                case "ShiharaiUchiwake4":
                    if (entity.DataKubun != BES7400.DataKubunType.NotiSetteiMeisai && ReportController.IsZeiUchiwakeKubun(entity.DataKubun) == false)
                    {
                        decimal kingaku = ReportController.CalcUchiwakeKingaku(entity, condition.UchiwakeList[3]);
                        args.NewValue = ClTool.GetDisplayString(kingaku, Digit.Yen, NumericEditType.CantBlankZero);
                    }
                    break;
                case "ShiharaiUchiwake5":
                    if (entity.DataKubun != BES7400.DataKubunType.NotiSetteiMeisai && ReportController.IsZeiUchiwakeKubun(entity.DataKubun) == false)
                    {
                        decimal kingaku = ReportController.CalcUchiwakeKingaku(entity, condition.UchiwakeList[4]);
                        args.NewValue = ClTool.GetDisplayString(kingaku, Digit.Yen, NumericEditType.CantBlankZero);
                    }
                    break;
                case "ShiharaiUchiwake6":
                    if (entity.DataKubun != BES7400.DataKubunType.NotiSetteiMeisai && ReportController.IsZeiUchiwakeKubun(entity.DataKubun) == false)
                    {
                        decimal kingaku = ReportController.CalcUchiwakeKingaku(entity, condition.UchiwakeList[5]);
                        args.NewValue = ClTool.GetDisplayString(kingaku, Digit.Yen, NumericEditType.CantBlankZero);
                    }
                    break;
                case "ShiharaiUchiwake7":
                    if (entity.DataKubun != BES7400.DataKubunType.NotiSetteiMeisai && ReportController.IsZeiUchiwakeKubun(entity.DataKubun) == false)
                    {
                        decimal kingaku = ReportController.CalcUchiwakeKingaku(entity, condition.UchiwakeList[6]);
                        args.NewValue = ClTool.GetDisplayString(kingaku, Digit.Yen, NumericEditType.CantBlankZero);
                    }
                    break;
                case "ShiharaiUchiwake8":
                    if (entity.DataKubun != BES7400.DataKubunType.NotiSetteiMeisai && ReportController.IsZeiUchiwakeKubun(entity.DataKubun) == false)
                    {
                        decimal kingaku = ReportController.CalcUchiwakeKingaku(entity, condition.UchiwakeList[7]);
                        args.NewValue = ClTool.GetDisplayString(kingaku, Digit.Yen, NumericEditType.CantBlankZero);
                    }
                    break;
                case "ShiharaiGokei":
                    // For tax breakdown rows the cell holds a left-aligned tax label. Other rows
                    // except NotiSetteiMeisai show the right-aligned amount. Each branch sets its
                    // own alignment because the same column shows both kinds of rows.
                    if (ReportController.IsZeiUchiwakeKubun(entity.DataKubun))
                    {
                        if (entity.ShireZeiRitsu == decimal.Zero)
                        {
                            args.NewValue = "非課税";
                        }
                        else
                        {
                            args.NewValue = KomokuEdit.EditZeiSyubetsu(entity.ShireZeiRitsu, entity.ShireZeiSyubetsu, "※");
                        }
                        args.RowCell = new TormetoRowCell(args.Name);
                        args.RowCell.CellStyle.Alignment = StringAlignment.Near;
                    }
                    else if (entity.DataKubun != BES7400.DataKubunType.NotiSetteiMeisai)
                    {
                        args.NewValue = ClTool.GetDisplayString(entity.ShiharaiGokei, Digit.Yen, NumericEditType.CantBlankZero);
                        args.RowCell = new TormetoRowCell(args.Name);
                        args.RowCell.CellStyle.Alignment = StringAlignment.Far;
                    }
                    break;
                case "MibaraiZandaka":
                    if (entity.DataKubun != BES7400.DataKubunType.NotiSetteiMeisai && ReportController.IsZeiUchiwakeKubun(entity.DataKubun) == false)
                    {
                        args.NewValue = ClTool.GetDisplayString(entity.MibaraiZandaka, Digit.Yen, NumericEditType.CantBlankZero);
                    }
                    break;
                case "Shiredaka":
                    // The purchase and tax columns are skipped only for NotiSetteiMeisai rows, so
                    // tax breakdown rows still show them.
                    if (entity.DataKubun != BES7400.DataKubunType.NotiSetteiMeisai)
                    {
                        args.NewValue = ClTool.GetDisplayString(entity.Shiredaka, Digit.Yen, NumericEditType.CantBlankZero);
                    }
                    break;
                case "Syohizei":
                    if (entity.DataKubun != BES7400.DataKubunType.NotiSetteiMeisai)
                    {
                        args.NewValue = ClTool.GetDisplayString(entity.SyohizeiTo, Digit.Yen, NumericEditType.CantBlankZero);
                    }
                    break;
                case "ZeikomiShiredaka":
                    if (entity.DataKubun != BES7400.DataKubunType.NotiSetteiMeisai)
                    {
                        args.NewValue = ClTool.GetDisplayString(entity.ZeikomiShire, Digit.Yen, NumericEditType.CantBlankZero);
                    }
                    break;
                case "UchizeiTo":
                    if (entity.DataKubun != BES7400.DataKubunType.NotiSetteiMeisai)
                    {
                        args.NewValue = ClTool.GetDisplayString(entity.SyohizeiTo, Digit.Yen, NumericEditType.CantBlankZero);
                    }
                    break;
                case "SashihikiZandaka":
                    if (entity.DataKubun != BES7400.DataKubunType.NotiSetteiMeisai && ReportController.IsZeiUchiwakeKubun(entity.DataKubun) == false)
                    {
                        args.NewValue = ClTool.GetDisplayString(entity.SashihikiZandaka, Digit.Yen, NumericEditType.CantBlankZero);
                    }
                    break;
                case "TegataZandaka":
                    if (entity.DataKubun != BES7400.DataKubunType.NotiSetteiMeisai && ReportController.IsZeiUchiwakeKubun(entity.DataKubun) == false)
                    {
                        args.NewValue = ClTool.GetDisplayString(entity.TegataZandaka, Digit.Yen, NumericEditType.CantBlankZero);
                    }
                    break;
                case "MibaraiSaimu":
                    if (entity.DataKubun != BES7400.DataKubunType.NotiSetteiMeisai && ReportController.IsZeiUchiwakeKubun(entity.DataKubun) == false)
                    {
                        args.NewValue = ClTool.GetDisplayString(entity.MibaraiSaimu, Digit.Yen, NumericEditType.CantBlankZero);
                    }
                    break;
                default:
                    // A cell name with no case throws, so every body cell made in
                    // CreateBodyColumns needs a branch here.
                    throw new TormetoException();
            }
        }

        /// <summary>
        /// [列指定]ボタンを押した後の処理を行います。
        /// </summary>
        protected override void OnOutputSettings()
        {
            // The condition is cloned before the dialog so a change can be detected afterwards,
            // and widths are saved so the dialog works with the current layout.
            var wOldCondition = this.ReportController.CurrentCondition.Clone();

            this.PutColWidths();

            if (this.ReportController.ShowItemSelectDialog(this) != DialogResult.OK)
            {
                return;
            }

            // After OK, widths and heading captions are reapplied even when there is no data, so
            // hidden columns and renamed breakdowns show at once.
            SetColWidths();
            SetHeaderCaption();

            // Without calculated rows there is nothing to redisplay.
            if (this.ViewDocument == null || this.ViewDocument.Result.Count == 0)
            {
                return;
            }

            // The rows are fetched again only when the condition differs from the clone. With
            // grouping this reads the selected node's Tag, so a node must be selected at that
            // point.
            if (!this.ReportController.CurrentCondition.Equals(wOldCondition))
            {
                this.ViewDocument.DisplayEntity = this.ReportController.FindDisplayEntity(
                    this.ReportController.CurrentCondition.Key1 == KomokuID.NashiA ? null : (string)this.TreeViewSelectedNode.Tag);

                // Same fit check and clearing as after tree selection, with the warning shown for
                // any Key1 value.
                if (this.CanDisplay(this.ViewDocument.DisplayEntity) == false)
                {
                    this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
                    this.PelrinixInquiryTable.ViewMain.ClearCellValues();
                    this.PelrinixInquiryTable.ViewMain.Rows.Clear();

                    this.SetMinimumSize();

                    TormetoMessageBox.ShowExclamation(this, "照会画面の行数が足りないため、税率別内訳を表示できません。" + Environment.NewLine +
                             "照会画面の行数を増やしてから、実行してください。", this.ReportController.Caption);
                    return;
                }

                // The row count comes from the refreshed list before the shared refresh runs, so
                // DemandCellData indexes only existing rows.
                this.PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count();
                UpdateViewHelper(true, this.ViewDocument);

                this.PelrinixInquiryTable.ViewMain.Focus();
            }
        }

        /// <summary>
        /// 行コピーしたデータを作成します。
        /// </summary>
        /// <param name="rowIndex">行インデックス</param>
        /// <param name="targetCellNames">対象セル名のリスト</param>
        /// <returns>行コピーしたデータ</returns>
        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            // The base result lines up by position with targetCellNames. Only cells whose base
            // text is not blank after Trim are replaced, so a cell that DemandCellData left empty
            // for this row kind stays empty in the copy.
            List<string> result = base.GetRowCopyData(rowIndex, targetCellNames);
            BES7400 entity = ViewDocument.DisplayEntity[rowIndex];
            BES7400Condition condition = ReportController.CurrentCondition;
            decimal zKingaku;
            zKingaku = 0;
            int i = 0;
            foreach (string cellName in targetCellNames)
            {
                // Replaced amounts come from GetCopyValueString instead of the display formatting;
                // the key column has no case and keeps the base text.
                if (0 < result[i].Trim().Length)
                {
                    switch (cellName)
                    {
                        case "KurikoshiZandaka":
                            result[i] = ClTool.GetCopyValueString(entity.KurikoshiZandaka, Digit.Yen);
                            break;
                        case "ShiharaiUchiwake1":
                            zKingaku = ReportController.CalcUchiwakeKingaku(entity, condition.UchiwakeList[0]);
                            result[i] = ClTool.GetCopyValueString(zKingaku, Digit.Yen);
                            break;
                        case "ShiharaiUchiwake2":
                            zKingaku = ReportController.CalcUchiwakeKingaku(entity, condition.UchiwakeList[1]);
                            result[i] = ClTool.GetCopyValueString(zKingaku, Digit.Yen);
                            break;
                        case "ShiharaiUchiwake3":
                            zKingaku = ReportController.CalcUchiwakeKingaku(entity, condition.UchiwakeList[2]);
                            result[i] = ClTool.GetCopyValueString(zKingaku, Digit.Yen);
                            break;
                        case "ShiharaiUchiwake4":
                            zKingaku = ReportController.CalcUchiwakeKingaku(entity, condition.UchiwakeList[3]);
                            result[i] = ClTool.GetCopyValueString(zKingaku, Digit.Yen);
                            break;
                        case "ShiharaiUchiwake5":
                            zKingaku = ReportController.CalcUchiwakeKingaku(entity, condition.UchiwakeList[4]);
                            result[i] = ClTool.GetCopyValueString(zKingaku, Digit.Yen);
                            break;
                        case "ShiharaiUchiwake6":
                            zKingaku = ReportController.CalcUchiwakeKingaku(entity, condition.UchiwakeList[5]);
                            result[i] = ClTool.GetCopyValueString(zKingaku, Digit.Yen);
                            break;
                        case "ShiharaiUchiwake7":
                            zKingaku = ReportController.CalcUchiwakeKingaku(entity, condition.UchiwakeList[6]);
                            result[i] = ClTool.GetCopyValueString(zKingaku, Digit.Yen);
                            break;
                        case "ShiharaiUchiwake8":
                            zKingaku = ReportController.CalcUchiwakeKingaku(entity, condition.UchiwakeList[7]);
                            result[i] = ClTool.GetCopyValueString(zKingaku, Digit.Yen);
                            break;
                        case "ShiharaiGokei":
                            // The payment total cell copies the same tax label as the display for
                            // tax breakdown rows and the amount for all others.
                            if (ReportController.IsZeiUchiwakeKubun(entity.DataKubun))
                            {
                                if (entity.ShireZeiRitsu == decimal.Zero)
                                {
                                    result[i] = "非課税";
                                }
                                else
                                {
                                    result[i] = KomokuEdit.EditZeiSyubetsu(entity.ShireZeiRitsu, entity.ShireZeiSyubetsu, "※");
                                }
                            }
                            else
                            {
                                result[i] = ClTool.GetCopyValueString(entity.ShiharaiGokei, Digit.Yen);
                            }
                            break;
                        case "MibaraiZandaka":
                            result[i] = ClTool.GetCopyValueString(entity.MibaraiZandaka, Digit.Yen);
                            break;
                        case "Shiredaka":
                            result[i] = ClTool.GetCopyValueString(entity.Shiredaka, Digit.Yen);
                            break;
                        case "Syohizei":
                            result[i] = ClTool.GetCopyValueString(entity.SyohizeiTo, Digit.Yen);
                            break;
                        case "ZeikomiShiredaka":
                            result[i] = ClTool.GetCopyValueString(entity.ZeikomiShire, Digit.Yen);
                            break;
                        case "UchizeiTo":
                            result[i] = ClTool.GetCopyValueString(entity.SyohizeiTo, Digit.Yen);
                            break;
                        case "SashihikiZandaka":
                            result[i] = ClTool.GetCopyValueString(entity.SashihikiZandaka, Digit.Yen);
                            break;
                        case "TegataZandaka":
                            result[i] = ClTool.GetCopyValueString(entity.TegataZandaka, Digit.Yen);
                            break;
                        case "MibaraiSaimu":
                            result[i] = ClTool.GetCopyValueString(entity.MibaraiSaimu, Digit.Yen);
                            break;
                        default:
                            break;
                    }
                }
                i++;
            }
            return result;
        }

        /// <summary>
        /// The view's visible rows plus the current footer height must be at least the footer row
        /// count plus one. With 3 visible rows and a height of 2, four footer rows fit (5 ≥ 5) and
        /// five do not. The list must not be empty, because FindFooterDisplayEntities reads its
        /// first row.
        /// </summary>
        private bool CanDisplay(IEnumerable<BES7400> displayEntitie)
        {
            return this.PelrinixInquiryTable.ViewMain.ViewRowCount + this.PelrinixInquiryTable.ViewMain.FootTextHeight >= (this.FindFooterDisplayEntities(displayEntitie).Count() + 1);
        }

        /// <summary>
        /// The group key is taken from the first displayed row. Result is then filtered twice, once
        /// for the group lines and once for the total lines, and the two sequences are joined.
        /// </summary>
        private IEnumerable<BES7400> FindFooterDisplayEntities(IEnumerable<BES7400> displayEntitie)
        {
            var key1Code = displayEntitie.First().Key1Code;

            // Group lines are KeiLine rows of that key, plus ZeiUchiwakeKeiLine rows when
            // IsZeiritsuUchiwake is set. With Key1 equal to NashiA this sequence is empty.
            IEnumerable<BES7400> noti = this.ViewDocument.Result.Where(entity => this.ReportController.CurrentCondition.Key1 != KomokuID.NashiA
                && entity.Key1Code == key1Code
                && (entity.DataKubun == BES7400.DataKubunType.KeiLine
                    || (this.ReportController.CurrentCondition.IsZeiritsuUchiwake && entity.DataKubun == BES7400.DataKubunType.ZeiUchiwakeKeiLine)))
                ?? new List<BES7400>();

            // Total lines are TotalLine rows, plus ZeiUchiwakeTotalLine rows when
            // IsZeiritsuUchiwake is set. The filter runs lazily, so the condition is read each
            // time the sequence is enumerated.
            IEnumerable<BES7400> sum = this.ViewDocument.Result.Where(entity => entity.DataKubun == BES7400.DataKubunType.TotalLine
                || (this.ReportController.CurrentCondition.IsZeiritsuUchiwake && entity.DataKubun == BES7400.DataKubunType.ZeiUchiwakeTotalLine))
                ?? new List<BES7400>();

            // Group lines come before total lines, each in Result order, and this order becomes
            // the footer's top-to-bottom order.
            return noti.Concat(sum);
        }

        /// <summary>
        /// ズーム機能の有効化判定の処理。
        /// </summary>
        /// <returns>有効化の判定結果。</returns>
        protected override bool GetZoomEnabled()
        {
            // 基底クラスの判定を先に行う。
            if (base.GetZoomEnabled() == false)
            {
                return false;
            }

            // Only the top row of the selected area decides whether zoom is allowed.
            Rectangle wArea = this.PelrinixInquiryTable.ViewMain.SelectedArea;

            int rowIndex = wArea.Y;

            BES7400 wEntity = this.ViewDocument.DisplayEntity[rowIndex];

            // Zoom is allowed only on amount rows and tax breakdown amount rows; group, total and
            // Key2 lines return false.
            if ((wEntity.DataKubun != BES7400.DataKubunType.Kingaku) &&
                (wEntity.DataKubun != BES7400.DataKubunType.ZeiUchiwakeKingaku))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// ズーム処理
        /// </summary>
        /// <param name="row">指定されたビューの行</param>
        protected override void ExecuteZoom(int row)
        {
            // The target condition takes the selected row's supplier code, the current date range
            // and the Kamoku of the first entry in ConditionCollection, then opens the S7300
            // report with it.
            base.ExecuteZoom(row);

            BES7300Condition wCondition = new BES7300Condition();

            //ズーム元の条件を指定する。
            wCondition.ShiharaisakiCode = this.ViewDocument.DisplayEntity[row].ShiresakiCode;
            wCondition.CalcDateFrom = this.ReportController.CurrentCondition.CalcDateFrom;
            wCondition.CalcDateTo = this.ReportController.CurrentCondition.CalcDateTo;
            wCondition.Kamoku = this.ReportController.ConditionCollection[0].Kamoku;

            //日計表(S7300)を開く。
            this.ReportController.CallLaunchClient("S7300", wCondition, true);
        }

        /// <summary>
        /// 後処理を行います。
        /// </summary>
        /// <param name="disposing">マネージリソースを廃棄するときはtrue、それ以外はfalse</param>
        protected override void Dispose(bool disposing)
        {
            // The container created in the constructor is disposed with the form, and the base
            // form then releases its own resources.
            if (disposing && (components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// このクラスのデザイナーサポートメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoFlowLayoutPanel1 = new TormetoFlowLayoutPanel();
            this.RangeDate = new TormetoRangeDate();
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Size = new System.Drawing.Size(638, 220);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.panel2.Size = new System.Drawing.Size(614, 21);
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            this.panel2.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new System.Drawing.Point(530, 0);
            this.ButtonCalc.TabIndex = 1;
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Location = new System.Drawing.Point(12, 51);
            this.panelInquiryTable.Size = new System.Drawing.Size(614, 157);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 279);
            this.FunctionBar.Size = new System.Drawing.Size(638, 24);
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(614, 157);
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.RangeDate);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(1, 0);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(356, 20);
            this.tormetoFlowLayoutPanel1.TabIndex = 0;
            // 
            // RangeDate
            // 
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.ClientProcess = null;
            this.RangeDate.Holidays = null;
            this.RangeDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDate.Location = new System.Drawing.Point(0, 0);
            this.RangeDate.MaxLabelLength = 15;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "集計期間(&A)";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(356, 20);
            this.RangeDate.TabIndex = 1;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(638, 325);
            this.MinimumSize = new System.Drawing.Size(646, 359);
            this.Name = "MainForm";
            this.OutputSettingsVisible = true;
            this.ProgressBarVisible = true;
            this.ReferVisible = true;
            this.Text = "買掛金・未払金残高表";
            this.ZoomVisible = true;
            this.tormetoPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInquiryTable.ResumeLayout(false);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
