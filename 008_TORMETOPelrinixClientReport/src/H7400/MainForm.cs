/*
 * Shows a date-range report in a grid whose head, body and foot column sets are built in code with
 * the same 19 column names, so one width can be applied to all three at once. Body cells hold no
 * data: the grid asks for each value through ViewMain_DemandCellData, which reads
 * ViewDocument.DisplayEntity at that row and picks what to show from the entity's DataKubun. When
 * a background run finishes, ViewCompleted checks that the visible rows can hold the foot totals
 * (CanDisplay), then UpdateViewHelper rebuilds the foot with one row per total entity and fills it
 * through SetFooterCellValue. When CurrentCondition.Key1 is set, results are grouped by Key1Code
 * into tree nodes and selecting a node reloads DisplayEntity for that key. Widths move between the
 * grid and ReportController.KomokuColumnList through PutColWidths and SetColWidths, and
 * SetColWidths hides columns by giving them width 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Client.Report.H7400;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.BusinessEntity;
using TORMETO.ClientProxy;
using TORMETO.Pelrinix.Client.Report;

namespace TORMETO.Pelrinix.Client.Report.H7400
{
    /// <summary>
    /// 売掛金残高表メインフォーム
    /// </summary>
    public class MainForm : TORMETO.Pelrinix.Common.PelrinixReportViewFormBase
    {
        /// <summary>
        /// Container shared with the ReportController; the constructor creates it when
        /// InitializeComponent has not, and Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Date range input; RetrieveFormItemValues copies its two dates into CurrentCondition, and
        /// InitializeFormItemValues copies them back.
        /// </summary>
        private TORMETO.Controls.TormetoRangeDate RangeDate;

        #region プロパティ
        /// <summary> ViewDocument </summary>
        internal new ViewDocument ViewDocument
        {
            // Narrows the base document to this report's ViewDocument; an explicit cast of a base
            // value of any other non-null type throws InvalidCastException.
            get { return ((ViewDocument)(base.ViewDocument)); }
        }

        /// <summary> ReportController </summary>
        internal new ReportController ReportController
        {
            // Narrows the base controller the same way, so members such as CurrentCondition,
            // CalcUchiwakeKingaku and FindDisplayEntity can be reached without casting at each
            // use.
            get { return ((ReportController)(base.ReportController)); }
            // Stores into the base property, so base class code and this form work on the same
            // controller instance.
            set { base.ReportController = value; }
        }
        #endregion

        #region コンストラクタ
        /// <summary> 
        /// コンストラクタ。 
        /// </summary>
        public MainForm()
        {
            // InitializeComponent below never assigns components, so after it runs the field is
            // still null at this point and is created on the next line.
            this.InitializeComponent();
            // The container must exist before the controller is built, because the controller
            // receives it as a constructor argument.
            if ((this.components == null)) {
                this.components = new System.ComponentModel.Container();
            }

            // Created last, after the designer controls and the container exist, because the
            // controller is handed this form and its container.
            this.ReportController = new ReportController(this, this.components);
        }
        #endregion

        #region 初期化関連……あまり用途が変わらなさそうな部分
        /// <summary>
        /// コントロールの初期化を行います。
        /// </summary>
        protected override void InitializeControls()
        {
            // Base initialization runs first; the lines below read SysInfo and InputDateSetting
            // from the controller and only adjust RangeDate.
            base.InitializeControls();

            // The calendar style of the range input is taken from the system settings held by the
            // controller.
            this.RangeDate.CalendarStyle = this.ReportController.SysInfo.Nengo;
            // Which end of the range gets focus first comes from the controller's input setting.
            this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

            // Changing either end of the range raises the same ReCalcValue_Changed handler, so
            // From and To edits are treated alike.
            this.RangeDate.DateChangedFrom += new EventHandler(this.ReCalcValue_Changed);
            this.RangeDate.DateChangedTo += new EventHandler(this.ReCalcValue_Changed);
        }

        /// <summary>
        /// 画面の入力データを検査します。
        /// </summary>
        /// <returns>
        /// 画面の入力データに問題がない場合はTrue,
        /// 画面の入力データに問題がある場合はFalse
        /// </returns>
        public override bool ValidateFormItemValues()
        {
            // The date check runs before the base validation, so a range that reaches the deletion
            // date stops here and the base checks are not run.
            if (!this.CheckDate()) {
                return false;
            }

            return base.ValidateFormItemValues();
        }

        //データ削除日以前の日付は指定できない
        private bool CheckDate()
        {
            // Commits the value still being typed so FromIntDate and ToIntDate below reflect what
            // is on screen.
            this.RangeDate.CompleteCurrent();
            this.RangeDate.Exchange();
            // The test is less-or-equal, so a From equal to DelYMD is rejected as well as any
            // earlier one; only a From greater than DelYMD passes.
            if (RangeDate.FromIntDate <= this.ReportController.SysInfo.DelYMD) {
                TormetoMessageBox.ShowExclamation(this, "「データ削除日」以前の日付は指示できません。", this.ReportController.Title);
                // Focus returns to the From end so the user can correct the value that failed.
                this.RangeDate.FocusFrom();
                return false;
            }
            // The To end is checked only after From passed, so at most one message is shown per
            // validation.
            if (RangeDate.ToIntDate <= this.ReportController.SysInfo.DelYMD) {
                TormetoMessageBox.ShowExclamation(this, "「データ削除日」以前の日付は指示できません。", this.ReportController.Title);
                this.RangeDate.FocusTo();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 画面上のアイテム(入力欄やラベル等)に値やイベントを設定する。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // Puts the range stored in the controller's condition back into the input, so the
            // screen matches CurrentCondition after a reset.
            this.RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            this.RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;

            // With no Key1 there is no grouping and no tree, so the tree title is emptied instead
            // of looked up.
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.None) {
                //ラベル非表示なのでクリアにしました。
                this.PelrinixInquiryTable.TreeViewTitle = String.Empty;

            } else {
                // The tree title is the name SysInfo.GetName returns for the Key1 item, with false
                // as its second argument.
                this.PelrinixInquiryTable.TreeViewTitle = this.ReportController.SysInfo.GetName(this.ReportController.CurrentCondition.Key1, false);
            }
            // Head captions are refreshed first; then the foot is rebuilt with one row when Key1
            // is None or visible rows plus current foot height total 2 or less, else two rows. For
            // example ViewRowCount 1 plus FootTextHeight 1 gives 2, so one row; ViewRowCount 5
            // plus 1 gives two rows when Key1 is set.
            this.SetHeaderCaption();
            //最小行数 1行
            this.InitializeFootColumn(((this.ReportController.CurrentCondition.Key1 == KomokuID.None) || (PelrinixInquiryTable.ViewMain.ViewRowCount + PelrinixInquiryTable.ViewMain.FootTextHeight <= 2)) ? 1 : 2);

            //総合計の行を追加する場合、有効にする
            this.InitializeFootText();
        }

        #endregion

        #region 状態更新

        /// <summary>
        /// 検索条件をControllerに返します。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // Commits a half-typed date before the two values are read back into the condition.
            this.RangeDate.CompleteCurrent();

            // Writes the on-screen range into the condition the controller runs the report with.
            this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
            this.ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;
        }
        #endregion

        #region 画面初期化
        /// <summary>
        /// Relabels the eight payment-breakdown head cells from CurrentCondition.UchiwakeList, item
        /// 0 to column 1 through item 7 to column 8. It needs at least eight list entries, since a
        /// List index past the end throws ArgumentOutOfRangeException, and it relies on the head
        /// columns built by CreateHeadColumns with these names. OnOutputSettings calls it so names
        /// changed in the settings dialog reach the header.
        /// </summary>
        private void SetHeaderCaption()
        {
            // The head captions live in the FixText style of each head cell, which is what
            // CreateCellFixText filled on first build.
            TormetoView view = PelrinixInquiryTable.ViewMain;
            BEH7400Condition condition = this.ReportController.CurrentCondition;
            view.HeadColumns["ColNyukinUchiwake1"].Cells["NyukinUchiwake1"].CellStyle.FixText = condition.UchiwakeList[0].Name;
            view.HeadColumns["ColNyukinUchiwake2"].Cells["NyukinUchiwake2"].CellStyle.FixText = condition.UchiwakeList[1].Name;
            view.HeadColumns["ColNyukinUchiwake3"].Cells["NyukinUchiwake3"].CellStyle.FixText = condition.UchiwakeList[2].Name;
            view.HeadColumns["ColNyukinUchiwake4"].Cells["NyukinUchiwake4"].CellStyle.FixText = condition.UchiwakeList[3].Name;
            view.HeadColumns["ColNyukinUchiwake5"].Cells["NyukinUchiwake5"].CellStyle.FixText = condition.UchiwakeList[4].Name;
            view.HeadColumns["ColNyukinUchiwake6"].Cells["NyukinUchiwake6"].CellStyle.FixText = condition.UchiwakeList[5].Name;
            view.HeadColumns["ColNyukinUchiwake7"].Cells["NyukinUchiwake7"].CellStyle.FixText = condition.UchiwakeList[6].Name;
            view.HeadColumns["ColNyukinUchiwake8"].Cells["NyukinUchiwake8"].CellStyle.FixText = condition.UchiwakeList[7].Name;
        }
        #endregion

        #region 初期化関連……これは目視で確認しないといけなさそう
        /// <summary>
        /// 照会項目部の初期化
        /// </summary>
        protected override void InitializeView()
        {
            // Base view setup runs first; head, body and foot are then rebuilt in that order, the
            // foot with one row when Key1 is None and two otherwise.
            base.InitializeView();
            this.InitializeHeadColumn();
            this.InitializeBodyColumn();
            // Unlike InitializeFormItemValues, the foot row count here depends only on Key1 and
            // not on how many rows are visible.
            this.InitializeFootColumn(this.ReportController.CurrentCondition.Key1 == KomokuID.None ? 1 : 2);
            //総合計の行を追加する場合、有効にする
            this.InitializeFootText();
        }
        #region ヘッダ部
        /// <summary>
        /// Replaces the head column set with the list from CreateHeadColumns and then passes it to
        /// SetUserResize.
        /// </summary>
        private void InitializeHeadColumn()
        {
            // Clearing first keeps repeated calls from adding a second column of the same name.
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Clear();

            // CreateHeadColumns is an iterator, so each column, and the UchiwakeList lookup for
            // its caption, is built only as this loop asks for it.
            foreach (TormetoColumn column in this.CreateHeadColumns()) {
                this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);
            }

            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.HeadColumns);
        }

        //ヘッダー部に表示する列
        private IEnumerable<TormetoColumn> CreateHeadColumns()
        {
            // Yields 19 head columns in display order: TokuisakiKey, KurikoshiZandaka,
            // NyukinUchiwake1 to 8, then nine total and tax columns. The body and foot builders
            // yield the same names in the same order, which SetColWidths depends on when it sets
            // one width on all three sets.
            TormetoColumn column;
            TormetoCell cell;

            //得意先
            column = new TormetoColumn("ColTokuisakiKey");
            // Head cells only carry a fixed caption; values for the rows come from the body cells.
            cell = this.CreateCellFixText("TokuisakiKey", "得意先");
            column.Cells.Add(cell);
            yield return column;

            //繰越残高
            column = new TormetoColumn("ColKurikoshiZandaka");
            cell = this.CreateCellFixText("KurikoshiZandaka", "繰越残高");
            column.Cells.Add(cell);
            yield return column;

            //入金内訳（1〜8）
            column = new TormetoColumn("ColNyukinUchiwake1");
            // The caption is taken from the condition when the column is built; later renames are
            // applied by SetHeaderCaption without rebuilding the column.
            cell = this.CreateCellFixText("NyukinUchiwake1", this.ReportController.CurrentCondition.UchiwakeList[0].Name);
            column.Cells.Add(cell);
            yield return column;

            column = new TormetoColumn("ColNyukinUchiwake2");
            cell = this.CreateCellFixText("NyukinUchiwake2", this.ReportController.CurrentCondition.UchiwakeList[1].Name);
            column.Cells.Add(cell);
            yield return column;

            column = new TormetoColumn("ColNyukinUchiwake3");
            cell = this.CreateCellFixText("NyukinUchiwake3", this.ReportController.CurrentCondition.UchiwakeList[2].Name);
            column.Cells.Add(cell);
            yield return column;

            column = new TormetoColumn("ColNyukinUchiwake4");
            cell = this.CreateCellFixText("NyukinUchiwake4", this.ReportController.CurrentCondition.UchiwakeList[3].Name);
            column.Cells.Add(cell);
            yield return column;

            column = new TormetoColumn("ColNyukinUchiwake5");
            cell = this.CreateCellFixText("NyukinUchiwake5", this.ReportController.CurrentCondition.UchiwakeList[4].Name);
            column.Cells.Add(cell);
            yield return column;

            column = new TormetoColumn("ColNyukinUchiwake6");
            cell = this.CreateCellFixText("NyukinUchiwake6", this.ReportController.CurrentCondition.UchiwakeList[5].Name);
            column.Cells.Add(cell);
            yield return column;

            column = new TormetoColumn("ColNyukinUchiwake7");
            cell = this.CreateCellFixText("NyukinUchiwake7", this.ReportController.CurrentCondition.UchiwakeList[6].Name);
            column.Cells.Add(cell);
            yield return column;

            column = new TormetoColumn("ColNyukinUchiwake8");
            cell = this.CreateCellFixText("NyukinUchiwake8", this.ReportController.CurrentCondition.UchiwakeList[7].Name);
            column.Cells.Add(cell);
            yield return column;

            //入金合計
            column = new TormetoColumn("ColNyukinGokei");
            cell = this.CreateCellFixText("NyukinGokei", "入金合計");
            column.Cells.Add(cell);
            yield return column;
            //未回収残高
            column = new TormetoColumn("ColMisyuZandaka");
            cell = this.CreateCellFixText("MisyuZandaka", "未回収残高");
            column.Cells.Add(cell);
            yield return column;

            //税抜売上高
            column = new TormetoColumn("ColZeinukiUriagedaka");
            cell = this.CreateCellFixText("ZeinukiUriagedaka", "税抜売上高");
            column.Cells.Add(cell);
            yield return column;

            //消費税等
            column = new TormetoColumn("ColSyohizei");
            cell = this.CreateCellFixText("Syohizei", "消費税等");
            column.Cells.Add(cell);
            yield return column;

            //税込売上高
            column = new TormetoColumn("ColZeikomiUriagedaka");
            cell = this.CreateCellFixText("ZeikomiUriagedaka", "税込売上高");
            column.Cells.Add(cell);
            yield return column;

            //内消費税等
            column = new TormetoColumn("ColUchizeiTo");
            cell = this.CreateCellFixText("UchizeiTo", "内消費税等");
            column.Cells.Add(cell);
            yield return column;

            //差引残高
            column = new TormetoColumn("ColSashihikiZandaka");
            cell = this.CreateCellFixText("SashihikiZandaka", "差引残高");
            column.Cells.Add(cell);
            yield return column;

            //手形残高
            column = new TormetoColumn("ColTegataZandaka");
            // The caption joins the two payment-type names from SysInfo with a middle dot and the
            // suffix 残高, so it follows whatever names the system settings hold.
            cell = this.CreateCellFixText("TegataZandaka", this.ReportController.SysInfo.NyukinSyubetsuTegataMei + "・" + this.ReportController.SysInfo.NyukinSyubetsuDensaiMei + "残高");
            column.Cells.Add(cell);
            yield return column;

            //売上債権
            column = new TormetoColumn("ColUriageSaiken");
            cell = this.CreateCellFixText("UriageSaiken", "売上債権");
            column.Cells.Add(cell);
            yield return column;
        }
        #endregion

        #region 明細部
        /// <summary>
        /// Rebuilds the body column set the same way as the head set: clear, add every column from
        /// CreateBodyColumns, then SetUserResize.
        /// </summary>
        private void InitializeBodyColumn()
            //明細部を新規に作り直し
        {
            // Clearing first keeps repeated calls from adding duplicate column names.
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Clear();

            foreach (TormetoColumn column in this.CreateBodyColumns()) {
                this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);
            }

            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.BodyColumns);
        }

        /// <summary>
        /// 明細部の初期化
        /// </summary>
        private IEnumerable<TormetoColumn> CreateBodyColumns()
        {
            // The body cell names here are the names ViewMain_DemandCellData switches on; a new
            // body cell without a matching case there reaches its default branch and throws.
            TormetoColumn column;
            TormetoCell cell;

            //得意先
            column = new TormetoColumn("ColTokuisakiKey");
            // The TokuisakiKey cell keeps default alignment; ViewMain_DemandCellData sets
            // alignment per row through a TormetoRowCell according to DataKubun.
            cell = this.CreateCellText("TokuisakiKey");
            column.Cells.Add(cell);
            yield return column;

            //繰越残高
            column = new TormetoColumn("ColKurikoshiZandaka");
            cell = this.CreateCellText("KurikoshiZandaka");
            //右寄せ
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);
            yield return column;

            //入金内訳（1〜8）
            column = new TormetoColumn("ColNyukinUchiwake1");
            // Amount columns are right aligned; the same Far setting is repeated for every column
            // that holds numbers.
            cell = this.CreateCellText("NyukinUchiwake1");
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);
            yield return column;

            column = new TormetoColumn("ColNyukinUchiwake2");
            cell = this.CreateCellText("NyukinUchiwake2");
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);
            yield return column;

            column = new TormetoColumn("ColNyukinUchiwake3");
            cell = this.CreateCellText("NyukinUchiwake3");
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);
            yield return column;

            column = new TormetoColumn("ColNyukinUchiwake4");
            cell = this.CreateCellText("NyukinUchiwake4");
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);
            yield return column;

            column = new TormetoColumn("ColNyukinUchiwake5");
            cell = this.CreateCellText("NyukinUchiwake5");
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);
            yield return column;

            column = new TormetoColumn("ColNyukinUchiwake6");
            cell = this.CreateCellText("NyukinUchiwake6");
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);
            yield return column;

            column = new TormetoColumn("ColNyukinUchiwake7");
            cell = this.CreateCellText("NyukinUchiwake7");
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);
            yield return column;

            column = new TormetoColumn("ColNyukinUchiwake8");
            cell = this.CreateCellText("NyukinUchiwake8");
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);
            yield return column;
            //入金合計
            column = new TormetoColumn("ColNyukinGokei");
            cell = this.CreateCellText("NyukinGokei");
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);
            yield return column;
            //未回収残高
            column = new TormetoColumn("ColMisyuZandaka");
            cell = this.CreateCellText("MisyuZandaka");
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);
            yield return column;
            //税抜売上高
            column = new TormetoColumn("ColZeinukiUriagedaka");
            cell = this.CreateCellText("ZeinukiUriagedaka");
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);
            yield return column;
            //消費税等
            column = new TormetoColumn("ColSyohizei");
            cell = this.CreateCellText("Syohizei");
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);
            yield return column;
            //税込売上高
            column = new TormetoColumn("ColZeikomiUriagedaka");
            cell = this.CreateCellText("ZeikomiUriagedaka");
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);
            yield return column;
            //内消費税等
            column = new TormetoColumn("ColUchizeiTo");
            cell = this.CreateCellText("UchizeiTo");
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);


            //差引残高
            yield return column;
            column = new TormetoColumn("ColSashihikiZandaka");
            cell = this.CreateCellText("SashihikiZandaka");
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);
            yield return column;
            //手形残高
            column = new TormetoColumn("ColTegataZandaka");
            cell = this.CreateCellText("TegataZandaka");
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);
            yield return column;
            //売上債権
            column = new TormetoColumn("ColUriageSaiken");
            cell = this.CreateCellText("UriageSaiken");
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);
            yield return column;
        }
        #endregion

        #region フッター部
        /// <summary>
        /// Rebuilds the foot column set with rowCount stacked cells per column, then passes it to
        /// SetUserResize.
        /// </summary>
        private void InitializeFootColumn(int rowCount)
        {
            // Clearing first means every call replaces the foot completely, including the cell
            // names that depend on rowCount.
            PelrinixInquiryTable.ViewMain.FootColumns.Clear();
            // CreateFootColumns is lazy, so each column is created as this loop reaches it.
            foreach (TormetoColumn item in this.CreateFootColumns(rowCount)) {
                PelrinixInquiryTable.ViewMain.FootColumns.Add(item);
            }

            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.FootColumns);
        }

        //フッター部に表示する列
        private IEnumerable<TormetoColumn> CreateFootColumns(int rowCount)
        {
            //得意先
            yield return this.CreateFootTokuisakiColumn(rowCount);
            //繰越残高
            yield return this.CreateFootColumnText("ColKurikoshiZandaka", "KurikoshiZandaka", rowCount);
            //入金内訳（1〜8）
            yield return this.CreateFootColumnText("ColNyukinUchiwake1", "NyukinUchiwake1", rowCount);
            // Each column gets its cells named with a 1-based row suffix; for example
            // NyukinUchiwake2 with rowCount 2 gives the cells NyukinUchiwake21 and
            // NyukinUchiwake22.
            yield return this.CreateFootColumnText("ColNyukinUchiwake2", "NyukinUchiwake2", rowCount);
            yield return this.CreateFootColumnText("ColNyukinUchiwake3", "NyukinUchiwake3", rowCount);
            yield return this.CreateFootColumnText("ColNyukinUchiwake4", "NyukinUchiwake4", rowCount);
            yield return this.CreateFootColumnText("ColNyukinUchiwake5", "NyukinUchiwake5", rowCount);
            yield return this.CreateFootColumnText("ColNyukinUchiwake6", "NyukinUchiwake6", rowCount);
            yield return this.CreateFootColumnText("ColNyukinUchiwake7", "NyukinUchiwake7", rowCount);
            yield return this.CreateFootColumnText("ColNyukinUchiwake8", "NyukinUchiwake8", rowCount);
            //入金合計
            yield return this.CreateFootColumnText("ColNyukinGokei", "NyukinGokei", rowCount);
            //未回収残高
            yield return this.CreateFootColumnText("ColMisyuZandaka", "MisyuZandaka", rowCount);
            //税抜売上高
            yield return this.CreateFootColumnText("ColZeinukiUriagedaka", "ZeinukiUriagedaka", rowCount);
            //消費税等
            yield return this.CreateFootColumnText("ColSyohizei", "Syohizei", rowCount);
            //税込売上高
            yield return this.CreateFootColumnText("ColZeikomiUriagedaka", "ZeikomiUriagedaka", rowCount);
            //内消費税等
            yield return this.CreateFootColumnText("ColUchizeiTo", "UchizeiTo", rowCount);
            //差引残高
            yield return this.CreateFootColumnText("ColSashihikiZandaka", "SashihikiZandaka", rowCount);
            //手形残高
            yield return this.CreateFootColumnText("ColTegataZandaka", "TegataZandaka", rowCount);
            //売上債権
            yield return this.CreateFootColumnText("ColUriageSaiken", "UriageSaiken", rowCount);
        }

        //得意先一行分の列を作成
        private TormetoColumn CreateFootTokuisakiColumn(int rowCount)
        {
            //合計欄は常にモノクロ表示の設定とした
            TormetoColumn column = new TormetoColumn("ColTokuisakiKey");
            // The whole TokuisakiKey foot column takes its colors from DefaultLabelStyle's report
            // title colors, whatever the body colors are.
            column.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.ReportTitleBackColor);

            // One label cell per foot row; a rowCount of 0 gives a column with no cells.
            for (int rowIndex = 0 ; rowIndex < rowCount ; rowIndex++) {
                // Cell names are TokuisakiKey plus the 1-based row number, so rowIndex 0 gives
                // TokuisakiKey1; InitializeFootText and SetFooterCellValue look cells up by these
                // exact names.
                TormetoCell cell = new TormetoCell("TokuisakiKey" + (rowIndex + 1).ToString(), CellType.Label);
                //罫線なしの表示
                cell.CellStyle.FixText = "";
                // The label text is centered both across and down the cell.
                cell.CellStyle.Alignment = StringAlignment.Center;
                cell.CellStyle.LineAlignment = StringAlignment.Center;
                // All four corner sides are named for the border, drawn in the window color with a
                // Fixed3D style on the next lines.
                cell.CellStyle.BorderSide = CellBorderSide.LeftTop | CellBorderSide.RightTop | CellBorderSide.LeftBottom | CellBorderSide.RightBottom;
                cell.CellStyle.BorderColor = SystemColors.Window;
                cell.CellStyle.Border = BorderStyle.Fixed3D;

                // Each cell sits at vertical position rowIndex with height 1, so a column of three
                // cells fills foot rows 0, 1 and 2.
                cell.TextLocation = new PointF(0, rowIndex);
                cell.TextHeight = 1;

                column.Cells.Add(cell);
            }

            return column;
        }

        //コードと名称があるセルを持たない一行の列を作成
        private TormetoColumn CreateFootColumnText(string columnName, string cellName, int rowCount)
        {
            // Builds one foot column of rowCount right-aligned text cells named cellName plus the
            // 1-based row number, stacked one row apart like the TokuisakiKey column.
            TormetoColumn column = new TormetoColumn(columnName);

            for (int rowIndex = 0 ; rowIndex < rowCount ; rowIndex++) {
                // The suffix is appended to the whole cell name, so NyukinUchiwake1 row 1 becomes
                // NyukinUchiwake11; SetFooterCellValue builds the same names to find these cells.
                TormetoCell cell = this.CreateCellText(cellName + (rowIndex + 1).ToString());
                cell.CellStyle.Alignment = StringAlignment.Far;

                cell.TextLocation = new PointF(0, rowIndex);
                cell.TextHeight = 1;
                column.Cells.Add(cell);
            }

            return column;
        }

        /// <summary>
        /// Sets the foot height and the labels in the TokuisakiKey foot cells, using the same test
        /// InitializeFormItemValues uses to choose one or two foot rows. It reads cells
        /// TokuisakiKey1 and, in the two-row case, TokuisakiKey2, so the foot must already have
        /// been built with that many rows.
        /// </summary>
        private void InitializeFootText()
        {
            //小（1行明細）と大（2行明細）の場合で期間合計行に表示する文字列の先頭文字を変更するよう対応
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.None || PelrinixInquiryTable.ViewMain.ViewRowCount + PelrinixInquiryTable.ViewMain.FootTextHeight <= 2) {
                // One foot row: the only label cell gets the period-total text.
                this.PelrinixInquiryTable.ViewMain.FootTextHeight = 1;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColTokuisakiKey"].Cells["TokuisakiKey" + (1).ToString()].CellStyle.FixText = "期 間  合 計";

            } else {

                // Two foot rows: the first is labelled with the Key1 item name plus 計, the second
                // with the period-total text.
                this.PelrinixInquiryTable.ViewMain.FootTextHeight = 2;
                // KomokuEdit.EditBunruiId turns Key1 into the label text using SysInfo, with true
                // as its last argument; 計 is appended.
                string komokuHead = TORMETO.Pelrinix.ClTools.KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, true) + "計";
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColTokuisakiKey"].Cells["TokuisakiKey" + (1).ToString()].CellStyle.FixText = komokuHead;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColTokuisakiKey"].Cells["TokuisakiKey" + (2).ToString()].CellStyle.FixText = "期 間  合 計";
            }
        }
        #endregion
        #endregion

        #region 画面更新
        /// <summary>
        /// フッターテキスト・セル値の更新
        /// </summary>
        private void SetFooterCellValue(List<BEH7400> entityList, int rowCount)
        {
            // With no list the foot keeps whatever it shows now.
            if (entityList == null) {
                return;
            }

            // The condition is read once because every row below needs its UchiwakeList.
            BEH7400Condition condition = this.ReportController.CurrentCondition;

            //データのフッター部分を表示
            for (int rowIndex = 0 ; rowIndex < rowCount ; rowIndex++) {
                // Foot cell names are rebuilt with the same 1-based suffix CreateFootColumnText
                // used, so row 0 targets TokuisakiKey1, KurikoshiZandaka1 and so on.
                string colCodeName = "TokuisakiKey" + (rowIndex + 1).ToString();  //得意先ID
                string colKurikoshi = "KurikoshiZandaka" + (rowIndex + 1).ToString();  //繰越残高
                string colNyukinUchiwake1 = "NyukinUchiwake1" + (rowIndex + 1).ToString();  //入金内訳
                string colNyukinUchiwake2 = "NyukinUchiwake2" + (rowIndex + 1).ToString();
                string colNyukinUchiwake3 = "NyukinUchiwake3" + (rowIndex + 1).ToString();
                string colNyukinUchiwake4 = "NyukinUchiwake4" + (rowIndex + 1).ToString();
                string colNyukinUchiwake5 = "NyukinUchiwake5" + (rowIndex + 1).ToString();
                string colNyukinUchiwake6 = "NyukinUchiwake6" + (rowIndex + 1).ToString();
                string colNyukinUchiwake7 = "NyukinUchiwake7" + (rowIndex + 1).ToString();
                string colNyukinUchiwake8 = "NyukinUchiwake8" + (rowIndex + 1).ToString();
                string colNyukinGokei = "NyukinGokei" + (rowIndex + 1).ToString();  //入金合計
                string colMisyuZandaka = "MisyuZandaka" + (rowIndex + 1).ToString();  //未回収残高
                string colZeinukiUriage = "ZeinukiUriagedaka" + (rowIndex + 1).ToString();  //税抜売上高
                string colSyohizei = "Syohizei" + (rowIndex + 1).ToString();  //消費税等
                string colZeikomiUriage = "ZeikomiUriagedaka" + (rowIndex + 1).ToString();  //税込売上高
                string colUchizeiTo = "UchizeiTo" + (rowIndex + 1).ToString();  //内消費税等
                string colSashihiki = "SashihikiZandaka" + (rowIndex + 1).ToString();  //差引残高
                string colTegata = "TegataZandaka" + (rowIndex + 1).ToString();  //手形残高
                string colUriageSaiken = "UriageSaiken" + (rowIndex + 1).ToString();  //売上債権

                // uchiwakeIndex is incremented inside each of the next eight calls, so they read
                // UchiwakeList[0] to [7] in turn; moving one of those lines changes which list
                // item feeds which column.
                int uchiwakeIndex = 0;
                // Every amount goes through ClTool.GetDisplayString with the same length and
                // NumericEditType.MinusNoNeClear arguments, so the foot uses the same format as
                // the body cells in ViewMain_DemandCellData.
                string kurikoshiZandaka = ClTool.GetDisplayString(entityList[rowIndex].KurikoshiZandaka, Digit.DEFAULTLENGTH, NumericEditType.MinusNoNeClear, false, false);
                string nyukinUchiwake1 = ClTool.GetDisplayString(this.ReportController.CalcUchiwakeKingaku(entityList[rowIndex], condition.UchiwakeList[uchiwakeIndex++]), Digit.DEFAULTLENGTH, NumericEditType.MinusNoNeClear, false, false);
                string nyukinUchiwake2 = ClTool.GetDisplayString(this.ReportController.CalcUchiwakeKingaku(entityList[rowIndex], condition.UchiwakeList[uchiwakeIndex++]), Digit.DEFAULTLENGTH, NumericEditType.MinusNoNeClear, false, false);
                string nyukinUchiwake3 = ClTool.GetDisplayString(this.ReportController.CalcUchiwakeKingaku(entityList[rowIndex], condition.UchiwakeList[uchiwakeIndex++]), Digit.DEFAULTLENGTH, NumericEditType.MinusNoNeClear, false, false);
                string nyukinUchiwake4 = ClTool.GetDisplayString(this.ReportController.CalcUchiwakeKingaku(entityList[rowIndex], condition.UchiwakeList[uchiwakeIndex++]), Digit.DEFAULTLENGTH, NumericEditType.MinusNoNeClear, false, false);
                string nyukinUchiwake5 = ClTool.GetDisplayString(this.ReportController.CalcUchiwakeKingaku(entityList[rowIndex], condition.UchiwakeList[uchiwakeIndex++]), Digit.DEFAULTLENGTH, NumericEditType.MinusNoNeClear, false, false);
                string nyukinUchiwake6 = ClTool.GetDisplayString(this.ReportController.CalcUchiwakeKingaku(entityList[rowIndex], condition.UchiwakeList[uchiwakeIndex++]), Digit.DEFAULTLENGTH, NumericEditType.MinusNoNeClear, false, false);
                string nyukinUchiwake7 = ClTool.GetDisplayString(this.ReportController.CalcUchiwakeKingaku(entityList[rowIndex], condition.UchiwakeList[uchiwakeIndex++]), Digit.DEFAULTLENGTH, NumericEditType.MinusNoNeClear, false, false);
                string nyukinUchiwake8 = ClTool.GetDisplayString(this.ReportController.CalcUchiwakeKingaku(entityList[rowIndex], condition.UchiwakeList[uchiwakeIndex++]), Digit.DEFAULTLENGTH, NumericEditType.MinusNoNeClear, false, false);
                string nyukinGokei = string.Empty;
                // Total rows put the numeric payment total in the NyukinGokei cell; every other
                // row puts a tax label there instead, 非課税 for a rate of 0 or the text from
                // KomokuEdit.EditZeiSyubetsu with ※ as marker.
                if (entityList[rowIndex].DataKubun == BEH7400.DataKubunType.TokuisakiGokei || entityList[rowIndex].DataKubun == BEH7400.DataKubunType.KikanGokei) {
                    nyukinGokei = ClTool.GetDisplayString(entityList[rowIndex].NyukinGokei, Digit.DEFAULTLENGTH, NumericEditType.MinusNoNeClear, false, false);
                } else {
                    // A rate of exactly 0 is the only case that produces the 非課税 text.
                    if (entityList[rowIndex].UriageZeiRitsu == 0) {
                        nyukinGokei = "非課税";
                    } else {
                        nyukinGokei = KomokuEdit.EditZeiSyubetsu(entityList[rowIndex].UriageZeiRitsu, entityList[rowIndex].UriageZeiSyubetsu, "※");
                    }
                }
                // The entity's MikaisyuZandaka value feeds the MisyuZandaka foot cell; the two
                // names are spelled differently.
                string mikaisyuZandaka = ClTool.GetDisplayString(entityList[rowIndex].MikaisyuZandaka, Digit.DEFAULTLENGTH, NumericEditType.MinusNoNeClear, false, false);
                string zeinukiUriage = ClTool.GetDisplayString(entityList[rowIndex].Uriagedaka, Digit.DEFAULTLENGTH, NumericEditType.MinusNoNeClear, false, false);
                // Syohizei and UchizeiTo are both filled from SyohizeiTo; SetColWidths hides one
                // or both according to AmountDisplayType.
                string syohizei = ClTool.GetDisplayString(entityList[rowIndex].SyohizeiTo, Digit.DEFAULTLENGTH, NumericEditType.MinusNoNeClear, false, false);
                string zeikomiUriage = ClTool.GetDisplayString(entityList[rowIndex].ZeikomiUriage, Digit.DEFAULTLENGTH, NumericEditType.MinusNoNeClear, false, false);
                string uchizei = ClTool.GetDisplayString(entityList[rowIndex].SyohizeiTo, Digit.DEFAULTLENGTH, NumericEditType.MinusNoNeClear, false, false);
                string sashihiki = ClTool.GetDisplayString(entityList[rowIndex].SashihikiZandaka, Digit.DEFAULTLENGTH, NumericEditType.MinusNoNeClear, false, false);
                string tegata = ClTool.GetDisplayString(entityList[rowIndex].TegataZandaka, Digit.DEFAULTLENGTH, NumericEditType.MinusNoNeClear, false, false);
                string uriagesaiken = ClTool.GetDisplayString(entityList[rowIndex].UriageSaiken, Digit.DEFAULTLENGTH, NumericEditType.MinusNoNeClear, false, false);

                //得意先一行分を出力
                string komokuHead = TORMETO.Pelrinix.ClTools.KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, true) + "計";

                // TokuisakiGokei and KikanGokei rows fill every foot amount cell; the KikanGokei
                // row is titled with the period-total text and the TokuisakiGokei row with the
                // Key1 label computed just above.
                if (entityList[rowIndex].DataKubun == BEH7400.DataKubunType.TokuisakiGokei || entityList[rowIndex].DataKubun == BEH7400.DataKubunType.KikanGokei) {
                    string komokuTitle = string.Empty;
                    if (entityList[rowIndex].DataKubun == BEH7400.DataKubunType.KikanGokei) {
                        komokuTitle = "期 間  合 計";
                    } else {
                        komokuTitle = komokuHead;
                    }
                    // The row title is written into the FixText of the label cell, not set as a
                    // cell value.
                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColTokuisakiKey"].Cells[colCodeName].CellStyle.FixText = komokuTitle;
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(colKurikoshi, kurikoshiZandaka);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(colNyukinUchiwake1, nyukinUchiwake1);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(colNyukinUchiwake2, nyukinUchiwake2);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(colNyukinUchiwake3, nyukinUchiwake3);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(colNyukinUchiwake4, nyukinUchiwake4);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(colNyukinUchiwake5, nyukinUchiwake5);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(colNyukinUchiwake6, nyukinUchiwake6);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(colNyukinUchiwake7, nyukinUchiwake7);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(colNyukinUchiwake8, nyukinUchiwake8);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(colNyukinGokei, nyukinGokei);
                    // 消費税等を課税売上の場合は数値、他売上の場合は文字
                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColNyukinGokei"].Cells[colNyukinGokei].CellStyle.Alignment = StringAlignment.Far;
                    // Amount cells for a total row are written with SetFootCellValue by cell name.
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(colMisyuZandaka, mikaisyuZandaka);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(colZeinukiUriage, zeinukiUriage);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(colSyohizei, syohizei);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(colZeikomiUriage, zeikomiUriage);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(colUchizeiTo, uchizei);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(colSashihiki, sashihiki);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(colTegata, tegata);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(colUriageSaiken, uriagesaiken);
                } else {
                    // Every other row from FindFooterDisplayEntities, the tax-rate breakdown
                    // totals, gets an empty title and only the tax label and the four sales and
                    // tax cells; the balance and payment cells are not written for these rows.
                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColTokuisakiKey"].Cells[colCodeName].CellStyle.FixText = string.Empty;
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(colNyukinGokei, nyukinGokei);
                    //消費税等を課税売上の場合は数値、他売上の場合は文字
                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColNyukinGokei"].Cells[colNyukinGokei].CellStyle.Alignment = StringAlignment.Near;
                    // These four cells carry sales and tax amounts that the breakdown rows also
                    // have, matching what ViewMain_DemandCellData shows for breakdown rows in the
                    // body.
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(colZeinukiUriage, zeinukiUriage);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(colSyohizei, syohizei);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(colZeikomiUriage, zeikomiUriage);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(colUchizeiTo, uchizei);
                }
            }
        }

        /// <summary>
        /// ツリービューのノードを作成する。
        /// </summary>
        private void CreateTreeViewNodes()
        {
            // With Key1 set the results are grouped into tree nodes and the grid is filled later
            // by the node selection; without Key1 the whole set is loaded at once.
            if (this.ReportController.CurrentCondition.Key1 != KomokuID.None) {
                string code = string.Empty;

                //データで存在するノード名を再収集
                if (this.ViewDocument.Result != null) {
                    // Period-wide rows (KikanGokei and KikanZeiritsuNuchiGokei) are left out of
                    // grouping because they are not tied to one Key1Code.
                    var descKey1s = this.ViewDocument.Result
                        .Where(be => be.DataKubun != BEH7400.DataKubunType.KikanGokei && be.DataKubun != BEH7400.DataKubunType.KikanZeiritsuNuchiGokei)
                        .GroupBy(be => be.Key1Code);

                    // Nodes are added only for keys not already in the tree, so calling this again
                    // after another row-count change does not duplicate nodes.
                    foreach (var g in descKey1s) {
                        if (this.PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary(g.Key) == false) {
                            // The first entity of each group supplies the name used in the node
                            // text.
                            BEH7400 top = g.First();

                            // For S_Bumon the node text is built with BumonKeta as the digit
                            // count; other keys go through KomokuEdit.EditCode with the Key1 item
                            // and SysInfo.
                            if (this.ReportController.CurrentCondition.Key1 == KomokuID.S_Bumon) {
                                //ユーザー入力を残す場合は、マスタ名称と桁数を元に画面用のコードを作成
                                code = KomokuEdit.EditFormBumonGroupCode(this.ReportController.CurrentCondition.SysInfo.BumonKeta, g.Key, top.Key1Mei1);
                            } else {
                                //ユーザー入力を残す場合は、マスタ名称をコードに追加する
                                code = KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, g.Key, top.Key1Mei1);
                            }

                            //ツリーノードを追加
                            this.PelrinixInquiryTable.TreeView.Nodes.Add(g.Key, code).Tag = g.Key;
                        }
                    }

                    // When nodes exist but none is selected, the first node is selected so a group
                    // is chosen for display.
                    if (0 < this.PelrinixInquiryTable.TreeView.Nodes.Count && this.PelrinixInquiryTable.TreeView.SelectedNode == null) {
                        this.TreeViewSelectedNode = this.PelrinixInquiryTable.TreeView.Nodes[0];
                    }
                }
            } else {
                // FindDisplayEntity with null returns the rows shown when there is no grouping;
                // the row count is set only when at least one row came back.
                this.ViewDocument.DisplayEntity = this.ReportController.FindDisplayEntity(null);

                if (this.ViewDocument.DisplayEntity != null && this.ViewDocument.DisplayEntity.Count > 0) {
                    this.PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count;
                }
            }

            // Focus goes to the inquiry table in both branches.
            this.PelrinixInquiryTable.FocusFirst();
        }
        #endregion

        #region ShowCondition
        /// <summary>
        /// Puts the stored condition back on screen, then reapplies widths and hidden columns for
        /// that condition.
        /// </summary>
        public override void ShowCondition()
        {
            //画面を初期化に戻す。
            this.InitializeFormItemValues();
            this.SetColWidths();
        }
        #endregion

        #region ColWidth属性の退避・復帰

        /// <summary>
        /// 画面の幅情報を保存する列情報にセットする。
        /// </summary>
        protected override void SetColWidths()
        {
            // Saved widths are applied first and hiding rules after, so a column hidden by the
            // condition stays at width 0 whatever width was saved for it.
            BEH7400Condition condition = this.ReportController.CurrentCondition;

            //勘定科目を未選択の場合はツリービューを表示しない
            this.PelrinixInquiryTable.TreeViewVisible = (this.ReportController.CurrentCondition.Key1 != 0);

            //コード名称
            Action<string, float> setWidth = (name, width) => {
                // Sets the same width on the head, body and foot column of one name; all three
                // sets are built with identical names so the three lookups find matching columns.
                this.PelrinixInquiryTable.ViewMain.HeadColumns[name].TextWidth = width;
                this.PelrinixInquiryTable.ViewMain.BodyColumns[name].TextWidth = width;
                this.PelrinixInquiryTable.ViewMain.FootColumns[name].TextWidth = width;
            };

            // Items whose ColumnName is a head column get their saved width; the item named
            // TreeView instead sets the splitter between tree and grid, and other items are
            // ignored.
            foreach (KomokuItem item in this.ReportController.KomokuColumnList) {
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null) {
                    setWidth(item.ColumnName, item.ColumnWidth);
                } else if (item.Name == "TreeView") {
                    // The saved width is a float and the splitter takes an int, so the cast drops
                    // the fraction, 180.7 becoming 180.
                    this.PelrinixInquiryTable.SplitterDistance = (int)item.ColumnWidth;
                }
            }

            //入金内訳
            if (!condition.IsNyukin) {
                // When payments are not shown, all eight breakdown columns are hidden.
                setWidth("ColNyukinUchiwake1", 0);
                setWidth("ColNyukinUchiwake2", 0);
                setWidth("ColNyukinUchiwake3", 0);
                setWidth("ColNyukinUchiwake4", 0);
                setWidth("ColNyukinUchiwake5", 0);
                setWidth("ColNyukinUchiwake6", 0);
                setWidth("ColNyukinUchiwake7", 0);
                setWidth("ColNyukinUchiwake8", 0);
            } else {
                //入金内訳の設定を考慮して非表示
                int count = 1;
                // Otherwise only breakdown items with an empty or null name are hidden; count
                // tracks the 1-based position, so an empty third item hides ColNyukinUchiwake3.
                condition.UchiwakeList.ForEach(uchiwake => {
                    string colName = null;
                    if (string.IsNullOrEmpty(uchiwake.Name)) {
                        colName = "ColNyukinUchiwake" + count.ToString();
                        setWidth(colName, 0);
                    }
                    count++;
                });
            }

            //手形
            if (!this.ReportController.CurrentCondition.IsTegata) {
                // The bill balance column is hidden when IsTegata is false.
                setWidth("ColTegataZandaka", 0);
            }

            //売上債権
            if (!this.ReportController.CurrentCondition.IsUriage) {
                // The sales receivable column is hidden when IsUriage is false.
                setWidth("ColUriageSaiken", 0);
            }

            //未回収残高
            if (!this.ReportController.CurrentCondition.IsMisyu) {
                // The uncollected balance column is hidden when IsMisyu is false.
                setWidth("ColMisyuZandaka", 0);
            }

            //消費税
            switch (this.ReportController.CurrentCondition.AmountDisplayType) {
                // None keeps only ZeikomiUriagedaka of the four sales and tax columns.
                case AmountDisplayType.None:
                    setWidth("ColZeinukiUriagedaka", 0);
                    setWidth("ColSyohizei", 0);
                    setWidth("ColUchizeiTo", 0);
                    break;
                // Zeikomi keeps ZeinukiUriagedaka and Syohizei.
                case AmountDisplayType.Zeikomi:
                    setWidth("ColZeikomiUriagedaka", 0);
                    setWidth("ColUchizeiTo", 0);
                    break;
                // Zeinuki keeps ZeinukiUriagedaka, Syohizei and ZeikomiUriagedaka.
                case AmountDisplayType.Zeinuki:
                    setWidth("ColUchizeiTo", 0);
                    break;
                // Zeihikumi keeps ZeikomiUriagedaka and UchizeiTo; any other value hides none of
                // the four.
                case AmountDisplayType.Zeihikumi:
                    setWidth("ColZeinukiUriagedaka", 0);
                    setWidth("ColSyohizei", 0);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 画面の幅情報を列情報にセットする。
        /// </summary>
        protected override void PutColWidths()
        {
            // Copies the grid's current widths back into KomokuColumnList so SetColWidths can
            // restore them after columns are rebuilt or a dialog changes the condition.
            this.ReportController.KomokuColumnList.ForEach(item => {
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null) {
                    // A width of 0 is not saved, so a column hidden by SetColWidths keeps its last
                    // visible width and gets it back when the condition shows it again.
                    if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth != 0) {
                        item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth;
                    }
                } else if (item.Name == "TreeView") {
                    // The TreeView item stores the splitter position as its width.
                    item.ColumnWidth = this.PelrinixInquiryTable.SplitterDistance;
                }
            });
        }
        #endregion

        #region エラー表示
        /// <summary>
        /// It showed about error and the message is displayed in the checking.
        /// </summary>
        /// <param name="obj">BusinessResult</param>
        protected override void DisplayConstraintError(object obj)
        {
            // The base display runs first; this override adds the business error display only for
            // results of this report's entity list type.
            base.DisplayConstraintError(obj);

            // The as cast yields null for any other object, which ends the method on the next
            // line.
            TORMETO.BaseFramework.BusinessEntityResult<List<BEH7400>> result = obj as TORMETO.BaseFramework.BusinessEntityResult<List<BEH7400>>;
            if (result == null) return;

            //メッセージを表示
            this.ShowBusinessError(result);
        }
        #endregion
        #region 画面初期化後イベント……これは目視で確認しないといけなさそう
        /// <summary>
        /// This event handler is called when view is completed in background.
        /// </summary>
        /// <param name="cancel">Whether canceled.</param>
        /// <param name="viewDocument">Executed viewDocument object.</param>
        protected override void ViewCompleted(bool cancel, TORMETO.Pelrinix.Common.IViewDocument viewDocument)
        {
            // Completions from a document other than the current one are ignored, so a run that
            // was replaced does not overwrite the screen.
            if (viewDocument != this.ViewDocument) return;

            ViewDocument current = viewDocument as ViewDocument;

            // The progress bar is hidden before the cancel and empty checks, so it goes away on
            // every path below.
            this.ProgressBarVisible = false;

            //中断時
            if (current.Canceled == true) {
                // A canceled run only clears the status text; no message is shown.
                this.StatusMessage.Text = "";
                return;
            }

            this.StatusMessage.Text = "";

            //返却データが0件の時
            if (current.Result.Count == 0) {
                // With no results the user is told and focus returns to the date range to change
                // the query.
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
                this.RangeDate.Focus();
                return;
            }

            List<BEH7400> entityList = current.DisplayEntity;

            // When the visible rows cannot hold the foot totals, the grid is emptied and a warning
            // shown, but only without Key1; with Key1 the method returns quietly and the tree
            // selection handler makes the same check for the chosen group.
            if (!CanDisplay(entityList)) {
                //最小限行数が足りない場合、税率別内訳の行はない
                if (this.ReportController.CurrentCondition.Key1 == KomokuID.None) {
                    this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
                    this.PelrinixInquiryTable.ViewMain.ClearCellValues();
                    this.PelrinixInquiryTable.ViewMain.Rows.Clear();
                    this.SetMinimumSize();
                    TormetoMessageBox.ShowExclamation(this, "照会画面の行数が足りないため、税率別内訳を表示できません。\r\n照会画面の行数を増やしてから、実行してください。", this.ReportController.Caption);
                }
                return;
            }

            // Rendering goes through the same helper the tree selection and settings paths use,
            // passing on this run's cancel flag.
            UpdateViewHelper(cancel, current);
        }

        /// <summary>
        /// Draws the body, then rebuilds the foot for the current totals in a set order: save
        /// widths, rebuild foot columns, redraw, restore widths and hiding, set foot height, fill
        /// foot cells. Rebuilding the foot creates new columns with default widths, which is why
        /// PutColWidths runs just before and SetColWidths after.
        /// </summary>
        private void UpdateViewHelper(bool cancel, ViewDocument view)
        {
            //検索した合計数を取得する。
            if (view.DisplayEntity.Count > 0) {
                //データを取得した場合は、タブストップを設定して、最初の行に移動する
                this.PelrinixInquiryTable.ViewMain.TabStop = true;
                // The grid scrolls to the first row so a new result starts at the top.
                this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.First);

                this.PelrinixInquiryTable.ViewMain.UpdateView();
                // ToList evaluates the lazy foot query once, so count and the values written into
                // the foot come from the same list.
                var entitys = this.FindFooterDisplayEntities(this.ViewDocument.DisplayEntity).ToList();
                var count = entitys.Count();

                //フッター部表示の初期化
                this.PutColWidths();
                // The foot gets one row per total entity; widths were saved by the PutColWidths
                // call just above.
                this.InitializeFootColumn(count);
                this.PelrinixInquiryTable.ViewMain.UpdateView();

                // Restores the saved widths onto the new foot columns and reapplies the hiding
                // rules to all three sets.
                this.SetColWidths();
                // Foot height equals the number of total entities; for example one TokuisakiGokei
                // row plus one KikanGokei row gives a height of 2.
                this.PelrinixInquiryTable.ViewMain.FootTextHeight = count;
                this.SetFooterCellValue(entitys, count);

                this.SetMinimumSize();
                // Updates the count in the status bar from the rows now displayed.
                this.UpdateKensu(view.DisplayEntity);

            } else {
                // With cancel true nothing is shown for an empty set; the tree selection and
                // settings paths pass true, so an empty group there is silent.
                if (cancel) {
                    //中止ならなにもしない
                    return;
                }

                TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
            }
        }

        /// <summary>
        /// Shows how many Mimeisai rows are displayed; total and breakdown rows are not counted, so
        /// 3 Mimeisai rows and 2 total rows show 3件.
        /// </summary>
        private void UpdateKensu(List<BEH7400> displayEntity)
        {
            if (displayEntity != null) {
                this.RecordCount.Text = string.Format("{0}件", displayEntity.Count(entity => entity.DataKubun == BEH7400.DataKubunType.Mimeisai));
                // StatusBar.Update repaints the bar at once so the new count appears without
                // waiting for the next paint cycle.
                this.StatusBar.Update();
            }
        }
        #endregion
        #region 行数計算後イベント……共通？勘定科目以外にある？
        /// <summary>
        /// Tree nodes are rebuilt whenever the base class recalculates the row count.
        /// </summary>
        protected override void UpdateRowCount()
        {
            this.CreateTreeViewNodes();
        }
        #endregion
        #region ツリー選択
        /// <summary>
        /// ツリー選択イベント。
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="args">イベントな情報を格納している引数</param>
        protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
        {
            //再計算
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
            // The grid is cleared before the new group is loaded so no row of the previous group
            // is drawn during the reload.
            this.PelrinixInquiryTable.ViewMain.ClearCellValues();
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();

            //ツリーヘッダーに値をセットする。
            String key = (String)this.TreeViewSelectedNode.Tag;
            // The node Tag holds the Key1Code set when the node was created, and FindDisplayEntity
            // returns the rows for that code.
            this.ViewDocument.DisplayEntity = this.ReportController.FindDisplayEntity(key);

            //合計数を合計欄に表示する。
            this.PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count();

            // The space check uses the newly loaded group, since each group can have a different
            // number of foot totals.
            if (!CanDisplay(this.ViewDocument.DisplayEntity)) {
                //最小限行数が足りない場合、税率別内訳の行はない
                this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
                this.PelrinixInquiryTable.ViewMain.ClearCellValues();
                this.PelrinixInquiryTable.ViewMain.Rows.Clear();
                this.SetMinimumSize();
                TormetoMessageBox.ShowExclamation(this, "照会画面の行数が足りないため、税率別内訳を表示できません。\r\n照会画面の行数を増やしてから、実行してください。", this.ReportController.Caption);
                return;
            }

            //照会結果の描画
            this.UpdateViewHelper(true, this.ViewDocument);
        }
        #endregion
        #region セルデータ要求……これは目視で確認しないといけなさそう
        /// <summary>
        /// Information to be transmitted to CellView request cell value acquisition event by cell.
        /// </summary>
        /// <param name="sender">occurrence source of event</param>
        /// <param name="args">Argument to value of cell at time of view row and request of next being_returned value (case of edit form is editable)</param>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // The row index picks the entity and the cell name picks the field; a cell whose case
            // sets no NewValue is left empty for that row.
            BEH7400 entity = this.ViewDocument.DisplayEntity[args.RowIndex];
            BEH7400Condition condition = this.ReportController.CurrentCondition;
            // Cell names here match the body cell names from CreateBodyColumns.
            switch (args.Name) {
                case "TokuisakiKey":
                    //得意先
                    switch (entity.DataKubun) {
                        // Detail rows show the customer code and two names from
                        // KomokuEdit.EditCode, left aligned.
                        case BEH7400.DataKubunType.Mimeisai://得意先情報
                            args.NewValue = KomokuEdit.EditCode(KomokuID.UriageTokuisaki, this.ReportController.SysInfo, entity.TokuisakiCode, entity.TokuisakiMei1, entity.TokuisakiMei2);
                            args.RowCell = new TormetoRowCell(args.Name);
                            args.RowCell.CellStyle.Alignment = StringAlignment.Near;
                            break;

                        // Kaisyu rows show a bracketed label built from Key2 and 計, centered.
                        case BEH7400.DataKubunType.Kaisyu://計
                            //期/項目単位計
                            args.NewValue = "【" + TORMETO.Pelrinix.ClTools.KomokuEdit.EditBunruiId(condition.Key2, ReportController.SysInfo, true) + "計】";
                            args.RowCell = new TormetoRowCell(args.Name);
                            args.RowCell.CellStyle.Alignment = StringAlignment.Center;
                            break;

                        // ZeiritsuNuchiGokei rows show ■ before the Key2 code and name; Bumon
                        // codes use BumonKeta as the digit count. Other DataKubun values leave
                        // this cell empty.
                        case BEH7400.DataKubunType.ZeiritsuNuchiGokei:
                            if (condition.Key2 == KomokuID.S_Bumon) {
                                //ユーザー入力を残す場合は、マスタ名称と桁数を元に画面用のコードを作成
                                args.NewValue = "■" + KomokuEdit.EditFormBumonGroupCode(condition.SysInfo.BumonKeta, entity.Key2Code, entity.Key2Mei1);
                            } else {
                                //ユーザー入力を残す
                                args.NewValue = "■" + KomokuEdit.EditCode(condition.Key2, this.ReportController.SysInfo, entity.Key2Code, entity.Key2Mei1);
                            }

                            args.RowCell = new TormetoRowCell(args.Name);
                            args.RowCell.CellStyle.Alignment = StringAlignment.Near;
                            break;
                    }

                    break;

                // Balance and payment columns skip ZeiritsuNuchiGokei rows and any row
                // IsZeiUchiwakeKubun marks as a tax breakdown, so those rows show only sales and
                // tax amounts.
                case "KurikoshiZandaka":
                    //繰越残高
                    if (entity.DataKubun != BEH7400.DataKubunType.ZeiritsuNuchiGokei && !this.ReportController.IsZeiUchiwakeKubun(entity.DataKubun)) {
                        args.NewValue = ClTool.GetDisplayString(entity.KurikoshiZandaka, Digit.DEFAULTLENGTH, NumericEditType.MinusNoNeClear, false, false);
                    }
                    break;

                case "NyukinUchiwake1":
                    //入金内訳
                    if (entity.DataKubun != BEH7400.DataKubunType.ZeiritsuNuchiGokei && !this.ReportController.IsZeiUchiwakeKubun(entity.DataKubun)) {
                        // Column 1 reads UchiwakeList[0]; each following case uses the next index,
                        // through [7] for column 8.
                        decimal kingaku = this.ReportController.CalcUchiwakeKingaku(entity, condition.UchiwakeList[0]);
                        args.NewValue = ClTool.GetDisplayString(kingaku, Digit.DEFAULTLENGTH, NumericEditType.MinusNoNeClear, false, false);
                    }
                    break;

                case "NyukinUchiwake2":
                    //入金内訳
                    if (entity.DataKubun != BEH7400.DataKubunType.ZeiritsuNuchiGokei && !this.ReportController.IsZeiUchiwakeKubun(entity.DataKubun)) {
                        decimal kingaku = this.ReportController.CalcUchiwakeKingaku(entity, condition.UchiwakeList[1]);
                        args.NewValue = ClTool.GetDisplayString(kingaku, Digit.DEFAULTLENGTH, NumericEditType.MinusNoNeClear, false, false);
                    }
                    break;

                case "NyukinUchiwake3":
                    //入金内訳
                    if (entity.DataKubun != BEH7400.DataKubunType.ZeiritsuNuchiGokei && !this.ReportController.IsZeiUchiwakeKubun(entity.DataKubun)) {
                        decimal kingaku = this.ReportController.CalcUchiwakeKingaku(entity, condition.UchiwakeList[2]);
                        args.NewValue = ClTool.GetDisplayString(kingaku, Digit.DEFAULTLENGTH, NumericEditType.MinusNoNeClear, false, false);
                    }
                    break;

                case "NyukinUchiwake4":
                    //入金内訳
                    if (entity.DataKubun != BEH7400.DataKubunType.ZeiritsuNuchiGokei && !this.ReportController.IsZeiUchiwakeKubun(entity.DataKubun)) {
                        decimal kingaku = this.ReportController.CalcUchiwakeKingaku(entity, condition.UchiwakeList[3]);
                        args.NewValue = ClTool.GetDisplayString(kingaku, Digit.DEFAULTLENGTH, NumericEditType.MinusNoNeClear, false, false);
                    }
                    break;

                case "NyukinUchiwake5":
                    //入金内訳
                    if (entity.DataKubun != BEH7400.DataKubunType.ZeiritsuNuchiGokei && !this.ReportController.IsZeiUchiwakeKubun(entity.DataKubun)) {
                        decimal kingaku = this.ReportController.CalcUchiwakeKingaku(entity, condition.UchiwakeList[4]);
                        args.NewValue = ClTool.GetDisplayString(kingaku, Digit.DEFAULTLENGTH, NumericEditType.MinusNoNeClear, false, false);
                    }
                    break;

                case "NyukinUchiwake6":
                    //入金内訳
                    if (entity.DataKubun != BEH7400.DataKubunType.ZeiritsuNuchiGokei && !this.ReportController.IsZeiUchiwakeKubun(entity.DataKubun)) {
                        decimal kingaku = this.ReportController.CalcUchiwakeKingaku(entity, condition.UchiwakeList[5]);
                        args.NewValue = ClTool.GetDisplayString(kingaku, Digit.DEFAULTLENGTH, NumericEditType.MinusNoNeClear, false, false);
                    }
                    break;

                case "NyukinUchiwake7":
                    //入金内訳
                    if (entity.DataKubun != BEH7400.DataKubunType.ZeiritsuNuchiGokei && !this.ReportController.IsZeiUchiwakeKubun(entity.DataKubun)) {
                        decimal kingaku = this.ReportController.CalcUchiwakeKingaku(entity, condition.UchiwakeList[6]);
                        args.NewValue = ClTool.GetDisplayString(kingaku, Digit.DEFAULTLENGTH, NumericEditType.MinusNoNeClear, false, false);
                    }
                    break;

                case "NyukinUchiwake8":
                    //入金内訳
                    if (entity.DataKubun != BEH7400.DataKubunType.ZeiritsuNuchiGokei && !this.ReportController.IsZeiUchiwakeKubun(entity.DataKubun)) {
                        decimal kingaku = this.ReportController.CalcUchiwakeKingaku(entity, condition.UchiwakeList[7]);
                        args.NewValue = ClTool.GetDisplayString(kingaku, Digit.DEFAULTLENGTH, NumericEditType.MinusNoNeClear, false, false);
                    }
                    break;

                // On tax breakdown rows this column shows the tax label instead of an amount, left
                // aligned; on other rows except ZeiritsuNuchiGokei it shows the payment total
                // right aligned. The RowCell sets alignment for this row only, because the column
                // mixes text and numbers.
                case "NyukinGokei":
                    //入金合計（残り）
                    //課税売上の場合は消費税率を表示。他の場合は「非課税」と表示
                    if (this.ReportController.IsZeiUchiwakeKubun(entity.DataKubun)) {
                        // A rate of exactly 0 shows 非課税; any other rate goes through
                        // KomokuEdit.EditZeiSyubetsu with ※ as marker, the same rule as the foot
                        // and row copy.
                        if (entity.UriageZeiRitsu == 0) {
                            args.NewValue = "非課税";
                        } else {
                            args.NewValue = KomokuEdit.EditZeiSyubetsu(entity.UriageZeiRitsu, entity.UriageZeiSyubetsu, "※");
                        }

                        args.RowCell = new TormetoRowCell(args.Name);
                        args.RowCell.CellStyle.Alignment = StringAlignment.Near;
                    } else {
                        if (entity.DataKubun != BEH7400.DataKubunType.ZeiritsuNuchiGokei) {
                            args.NewValue = ClTool.GetDisplayString(entity.NyukinGokei, Digit.DEFAULTLENGTH, NumericEditType.MinusNoNeClear, false, false);
                            args.RowCell = new TormetoRowCell(args.Name);
                            args.RowCell.CellStyle.Alignment = StringAlignment.Far;
                        }
                    }
                    break;

                case "MisyuZandaka":
                    //未回収残高
                    if (entity.DataKubun != BEH7400.DataKubunType.ZeiritsuNuchiGokei && !this.ReportController.IsZeiUchiwakeKubun(entity.DataKubun)) {
                        args.NewValue = ClTool.GetDisplayString(entity.MikaisyuZandaka, Digit.DEFAULTLENGTH, NumericEditType.MinusNoNeClear, false, false);
                    }
                    break;

                // Sales and tax columns skip only ZeiritsuNuchiGokei rows, so tax breakdown rows
                // do show these amounts.
                case "ZeinukiUriagedaka":
                    //税抜売上高
                    if (entity.DataKubun != BEH7400.DataKubunType.ZeiritsuNuchiGokei) {
                        args.NewValue = ClTool.GetDisplayString(entity.Uriagedaka, Digit.DEFAULTLENGTH, NumericEditType.MinusNoNeClear, false, false);
                    }
                    break;

                case "Syohizei":
                    //消費税等
                    if (entity.DataKubun != BEH7400.DataKubunType.ZeiritsuNuchiGokei) {
                        args.NewValue = ClTool.GetDisplayString(entity.SyohizeiTo, Digit.DEFAULTLENGTH, NumericEditType.MinusNoNeClear, false, false);
                    }
                    break;

                case "ZeikomiUriagedaka":
                    //税込売上高
                    if (entity.DataKubun != BEH7400.DataKubunType.ZeiritsuNuchiGokei) {
                        args.NewValue = ClTool.GetDisplayString(entity.ZeikomiUriage, Digit.DEFAULTLENGTH, NumericEditType.MinusNoNeClear, false, false);
                    }
                    break;

                case "UchizeiTo":
                    //内消費税等
                    if (entity.DataKubun != BEH7400.DataKubunType.ZeiritsuNuchiGokei) {
                        // UchizeiTo shows SyohizeiTo, the same value as the Syohizei column;
                        // AmountDisplayType decides which of the two stays visible.
                        args.NewValue = ClTool.GetDisplayString(entity.SyohizeiTo, Digit.DEFAULTLENGTH, NumericEditType.MinusNoNeClear, false, false);
                    }
                    break;

                // Like the other balance columns, this skips ZeiritsuNuchiGokei and tax breakdown
                // rows.
                case "SashihikiZandaka":
                    //差引残高
                    if (entity.DataKubun != BEH7400.DataKubunType.ZeiritsuNuchiGokei && !this.ReportController.IsZeiUchiwakeKubun(entity.DataKubun)) {
                        args.NewValue = ClTool.GetDisplayString(entity.SashihikiZandaka, Digit.DEFAULTLENGTH, NumericEditType.MinusNoNeClear, false, false);
                    }
                    break;

                case "TegataZandaka":
                    //手形残高
                    if (entity.DataKubun != BEH7400.DataKubunType.ZeiritsuNuchiGokei && !this.ReportController.IsZeiUchiwakeKubun(entity.DataKubun)) {
                        args.NewValue = ClTool.GetDisplayString(entity.TegataZandaka, Digit.DEFAULTLENGTH, NumericEditType.MinusNoNeClear, false, false);
                    }
                    break;

                case "UriageSaiken":
                    //売上債権
                    if (entity.DataKubun != BEH7400.DataKubunType.ZeiritsuNuchiGokei && !this.ReportController.IsZeiUchiwakeKubun(entity.DataKubun)) {
                        args.NewValue = ClTool.GetDisplayString(entity.UriageSaiken, Digit.DEFAULTLENGTH, NumericEditType.MinusNoNeClear, false, false);
                    }
                    break;

                default:
                    // A cell name with no case throws, so every body cell added in
                    // CreateBodyColumns needs a case here.
                    throw new TORMETO.BaseFramework.TormetoException();
            }
        }
        #endregion
        #region 設定メニュー……共通の流れ
        /// <summary>
        /// 設定メニュー押下処理
        /// </summary>
        protected override void OnOutputSettings()
        {
            #region 残すためにバックアップ

            //設定メニュー呼び出し
            BEH7400Condition condition = this.ReportController.CurrentCondition.Clone() as BEH7400Condition;

            //一旦、列幅情報を保存
            this.PutColWidths();
            // Before the dialog the condition was cloned, to detect changes afterwards, and widths
            // were saved, so widths survive columns being hidden; any result other than OK leaves
            // the screen as it was.
            DialogResult showDialog = this.ReportController.ShowItemSelectDialog(this);

            if (showDialog != DialogResult.OK) {
                return;
            }
            #endregion

            //行番号は残したまま、列幅をユーザで再設定する
            this.SetColWidths();
            // Widths and hiding are reapplied for the new condition, then head captions pick up
            // breakdown names changed in the dialog.
            this.SetHeaderCaption();

            // Without a result only the layout is refreshed; the data is not reloaded.
            if (this.ViewDocument == null || this.ViewDocument.Result.Count == 0) {
                return;
            }

            //設定前と設定後で条件内容を比較（ここではクローン化したものをEqualsしているので、IsEmptyを使わない）
            if (!this.ReportController.CurrentCondition.Equals(condition)) {
                // Without Key1 the reload uses null, the ungrouped set; with Key1 the selected
                // node's Tag is used, so a node must be selected.
                string currentKomoku = (this.ReportController.CurrentCondition.Key1 == 0) ? null : (string)this.TreeViewSelectedNode.Tag;

                //内容が変わっていたら再計算シテ落ちついたら照会結果の再描画
                this.ViewDocument.DisplayEntity = this.ReportController.FindDisplayEntity(currentKomoku);

                //最小限行数が足りない場合、税率別内訳の行はない
                if (!CanDisplay(this.ViewDocument.DisplayEntity)) {
                    // Same handling as after a run: the grid is emptied and a warning shown when
                    // the foot totals do not fit.
                    this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
                    this.PelrinixInquiryTable.ViewMain.ClearCellValues();
                    this.PelrinixInquiryTable.ViewMain.Rows.Clear();
                    this.SetMinimumSize();
                    TormetoMessageBox.ShowExclamation(this, "照会画面の行数が足りないため、税率別内訳を表示できません。\r\n照会画面の行数を増やしてから、実行してください。", this.ReportController.Caption);
                    return;
                }

                //合計数を合計欄に表示する。
                this.PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count;

                // cancel is passed as true, so an empty set after a settings change shows no
                // message.
                this.UpdateViewHelper(true, this.ViewDocument);
                this.PelrinixInquiryTable.ViewMain.Focus();
            }
        }
        #endregion
        #region 行複写対応……これは修正必須なやつかな
        /// <summary>
        /// グリッドの行の値を複写データにセットし、複写データのリストを返す。
        /// </summary>
        /// <param name="rowIndex">対象の行Index</param>
        /// <param name="targetCellNames">複写対象のセル名のリスト。列Indexではなくセル名で処理する。</param>
        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            // The base class returns one string per target cell name in the same order; amount
            // cells are replaced below with copy-format strings, others keep the base text.
            List<string> result = base.GetRowCopyData(rowIndex, targetCellNames);
            var item = this.ViewDocument.DisplayEntity[rowIndex];
            var condition = this.ReportController.CurrentCondition;

            decimal uchiwake = default(decimal);

            // uchiwakeIndex is the position in result and targetCellNames, not a breakdown list
            // index; it advances once per name, including skipped ones.
            int uchiwakeIndex = 0;
            foreach (string colName in targetCellNames) {
                //空白セルはスキップ
                if (String.IsNullOrEmpty(result[uchiwakeIndex].Trim()) == true) {
                    // A blank cell stays blank in the copy, so values DemandCellData left empty,
                    // such as balances on breakdown rows, are not filled in from the entity.
                    uchiwakeIndex++;
                    continue;
                }

                // Amounts are written with GetCopyValueString at the same length used for display,
                // instead of the display-formatted text.
                switch (colName) {
                    case "KurikoshiZandaka":
                        //繰越残高
                        result[uchiwakeIndex] = TORMETO.Pelrinix.ClTools.ClTool.GetCopyValueString(item.KurikoshiZandaka, Digit.DEFAULTLENGTH);
                        break;

                    case "NyukinUchiwake1":
                        //入金内訳
                        uchiwake = this.ReportController.CalcUchiwakeKingaku(item, condition.UchiwakeList[0]);
                        // Each breakdown case reads the list item one below its column number, as
                        // in ViewMain_DemandCellData.
                        result[uchiwakeIndex] = TORMETO.Pelrinix.ClTools.ClTool.GetCopyValueString(uchiwake, Digit.DEFAULTLENGTH);
                        break;

                    case "NyukinUchiwake2":
                        //入金内訳
                        uchiwake = this.ReportController.CalcUchiwakeKingaku(item, condition.UchiwakeList[1]);
                        result[uchiwakeIndex] = TORMETO.Pelrinix.ClTools.ClTool.GetCopyValueString(uchiwake, Digit.DEFAULTLENGTH);
                        break;

                    case "NyukinUchiwake3":
                        //入金内訳
                        uchiwake = this.ReportController.CalcUchiwakeKingaku(item, condition.UchiwakeList[2]);
                        result[uchiwakeIndex] = TORMETO.Pelrinix.ClTools.ClTool.GetCopyValueString(uchiwake, Digit.DEFAULTLENGTH);
                        break;

                    case "NyukinUchiwake4":
                        //入金内訳
                        uchiwake = this.ReportController.CalcUchiwakeKingaku(item, condition.UchiwakeList[3]);
                        result[uchiwakeIndex] = TORMETO.Pelrinix.ClTools.ClTool.GetCopyValueString(uchiwake, Digit.DEFAULTLENGTH);
                        break;

                    case "NyukinUchiwake5":
                        //入金内訳
                        uchiwake = this.ReportController.CalcUchiwakeKingaku(item, condition.UchiwakeList[4]);
                        result[uchiwakeIndex] = TORMETO.Pelrinix.ClTools.ClTool.GetCopyValueString(uchiwake, Digit.DEFAULTLENGTH);
                        break;

                    case "NyukinUchiwake6":
                        //入金内訳
                        uchiwake = this.ReportController.CalcUchiwakeKingaku(item, condition.UchiwakeList[5]);
                        result[uchiwakeIndex] = TORMETO.Pelrinix.ClTools.ClTool.GetCopyValueString(uchiwake, Digit.DEFAULTLENGTH);
                        break;

                    case "NyukinUchiwake7":
                        //入金内訳
                        uchiwake = this.ReportController.CalcUchiwakeKingaku(item, condition.UchiwakeList[6]);
                        result[uchiwakeIndex] = TORMETO.Pelrinix.ClTools.ClTool.GetCopyValueString(uchiwake, Digit.DEFAULTLENGTH);
                        break;

                    case "NyukinUchiwake8":
                        //入金内訳
                        uchiwake = this.ReportController.CalcUchiwakeKingaku(item, condition.UchiwakeList[7]);
                        result[uchiwakeIndex] = TORMETO.Pelrinix.ClTools.ClTool.GetCopyValueString(uchiwake, Digit.DEFAULTLENGTH);
                        break;

                    case "NyukinGokei":
                        //入金合計（残り）
                        if (this.ReportController.IsZeiUchiwakeKubun(item.DataKubun)) {
                            // Tax breakdown rows copy the tax label text, built with the same rule
                            // as the displayed cell.
                            if (item.UriageZeiRitsu == 0) {
                                result[uchiwakeIndex] = "非課税";
                            } else {
                                result[uchiwakeIndex] = KomokuEdit.EditZeiSyubetsu(item.UriageZeiRitsu, item.UriageZeiSyubetsu, "※");
                            }
                        } else {
                            // Other rows copy the payment total as an amount.
                            result[uchiwakeIndex] = TORMETO.Pelrinix.ClTools.ClTool.GetCopyValueString(item.NyukinGokei, Digit.DEFAULTLENGTH);
                        }

                        break;

                    case "MisyuZandaka":
                        //未回収残高
                        result[uchiwakeIndex] = TORMETO.Pelrinix.ClTools.ClTool.GetCopyValueString(item.MikaisyuZandaka, Digit.DEFAULTLENGTH);
                        break;

                    case "ZeinukiUriagedaka":
                        //税抜売上高
                        result[uchiwakeIndex] = TORMETO.Pelrinix.ClTools.ClTool.GetCopyValueString(item.Uriagedaka, Digit.DEFAULTLENGTH);
                        break;

                    case "Syohizei":
                        //消費税等
                        result[uchiwakeIndex] = TORMETO.Pelrinix.ClTools.ClTool.GetCopyValueString(item.SyohizeiTo, Digit.DEFAULTLENGTH);
                        break;

                    case "ZeikomiUriagedaka":
                        //税込売上高
                        result[uchiwakeIndex] = TORMETO.Pelrinix.ClTools.ClTool.GetCopyValueString(item.ZeikomiUriage, Digit.DEFAULTLENGTH);
                        break;

                    case "UchizeiTo":
                        //内消費税等
                        result[uchiwakeIndex] = TORMETO.Pelrinix.ClTools.ClTool.GetCopyValueString(item.SyohizeiTo, Digit.DEFAULTLENGTH);
                        break;

                    case "SashihikiZandaka":
                        //差引残高
                        result[uchiwakeIndex] = TORMETO.Pelrinix.ClTools.ClTool.GetCopyValueString(item.SashihikiZandaka, Digit.DEFAULTLENGTH);
                        break;

                    case "TegataZandaka":
                        //手形残高
                        result[uchiwakeIndex] = TORMETO.Pelrinix.ClTools.ClTool.GetCopyValueString(item.TegataZandaka, Digit.DEFAULTLENGTH);
                        break;

                    case "UriageSaiken":
                        //売上債権
                        result[uchiwakeIndex] = TORMETO.Pelrinix.ClTools.ClTool.GetCopyValueString(item.UriageSaiken, Digit.DEFAULTLENGTH);
                        break;

                    default:
                        // Names without a case, such as TokuisakiKey, keep the text the base class
                        // returned.
                        break;
                }

                // The index advances after every handled name so result positions stay in step
                // with targetCellNames.
                uchiwakeIndex++;
            }

            return result;
        }
        #endregion 行複写対応
        #region 下のデータの判定……うーんよくわからないサブルーチン
        /// <summary>
        /// データが行数内に入るか
        /// </summary>
        private bool CanDisplay(IEnumerable<BEH7400> displayEntitie)
        {
            //参照画面の行数が、得意先行* 増加行　以上であること
            var entities = this.FindFooterDisplayEntities(displayEntitie);
            // Passes when visible rows plus foot height reach the foot total count plus one. For
            // example 5 rows plus a foot of 2 give 7, enough for 3 totals since 7 >= 4; 1 row plus
            // a foot of 1 gives 2, too few for 2 totals since 2 < 3.
            return PelrinixInquiryTable.ViewMain.ViewRowCount + PelrinixInquiryTable.ViewMain.FootTextHeight >= entities.Count() + 1;
        }

        /// <summary>
        /// Picks the foot rows from the full Result: first the group totals for the Key1Code of the
        /// first displayed entity, then the period-wide totals. Group totals are TokuisakiGokei
        /// rows, plus TokuisakiZeiritsuNuchiGokei when IsZeiritsuUchiwake is set, and are taken
        /// only when Key1 is not None; period totals are KikanGokei rows, plus
        /// KikanZeiritsuNuchiGokei under the same flag. First throws InvalidOperationException when
        /// displayEntitie is empty.
        /// </summary>
        private IEnumerable<BEH7400> FindFooterDisplayEntities(IEnumerable<BEH7400> displayEntitie)
        {
            //第２階層の行のあとにフッターを表示するので、それぞれ得意先番号であつまっているはずなので、１件目の得意先コードを取得
            var key1Code = displayEntitie.First().Key1Code;

            //第１階層の上部総合計欄
            var topEntities = this.ViewDocument.Result
                .Where(entity => this.ReportController.CurrentCondition.Key1 != KomokuID.None && entity.Key1Code == key1Code &&
                (entity.DataKubun == BEH7400.DataKubunType.TokuisakiGokei || (this.ReportController.CurrentCondition.IsZeiritsuUchiwake && entity.DataKubun == BEH7400.DataKubunType.TokuisakiZeiritsuNuchiGokei)));
            if (topEntities == null) {
                topEntities = new List<BEH7400>();
            }

            IEnumerable<BEH7400> trailerEntities = this.ViewDocument.Result
                .Where(entity => entity.DataKubun == BEH7400.DataKubunType.KikanGokei || (this.ReportController.CurrentCondition.IsZeiritsuUchiwake && entity.DataKubun == BEH7400.DataKubunType.KikanZeiritsuNuchiGokei))
                ?? new List<BEH7400>();

            // Group totals come before period totals, which is the order of the foot rows. Concat
            // is lazy, so each enumeration reruns both queries; UpdateViewHelper materializes it
            // with ToList.
            return topEntities.Concat(trailerEntities);
        }


        #endregion
        #region 拡大・該当データの呼び出し……該当する伝票画面に飛ぶよね？
        #region ズームの使用可否判定
        /// <summary>
        /// Zoom is offered only when the base allows it and the selected row, the Y of
        /// SelectedArea, is a Mimeisai or ZeiritsuNuchiDetail row.
        /// </summary>
        protected override bool GetZoomEnabled()
        {
            if (!base.GetZoomEnabled()) {
                return false;
            }

            // The top of the selected area is used as the row index into DisplayEntity.
            Rectangle rect = (this.PelrinixInquiryTable.ViewMain.SelectedArea);
            int selectRow = rect.Y;
            BEH7400 ent = this.ViewDocument.DisplayEntity[selectRow];
            if (ent.DataKubun != BEH7400.DataKubunType.Mimeisai && ent.DataKubun != BEH7400.DataKubunType.ZeiritsuNuchiDetail) {
                return false;
            }

            return true;
        }
        #endregion
        #region ズーム実行時処理
        /// <summary>
        /// Opens the H7300 client for the customer of the given row, with the same date range as
        /// this report.
        /// </summary>
        protected override void ExecuteZoom(int row)
        {
            base.ExecuteZoom(row);

            //該当の伝票を表示
            var condition = new BEH7300Condition {
                TokuisakiCode = this.ViewDocument.DisplayEntity[row].TokuisakiCode,
                CalcDateFrom = this.ReportController.CurrentCondition.CalcDateFrom,
                CalcDateTo = this.ReportController.CurrentCondition.CalcDateTo
            };
            // The condition passes only the customer code and the two dates; true is passed as the
            // third argument.
            this.ReportController.CallLaunchClient("H7300", condition, true);
        }
        #endregion
        #endregion

        #region デザイナ支援
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Releases the shared container together with the form.
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the date range control goes into panel2 beside the calculate button,
        /// the inquiry table and function bar are sized, and the zoom, settings and refer functions
        /// are made visible. Layout is suspended while properties are set and resumed at the end.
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
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(823, 205);
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.tormetoPanel1.Padding = new System.Windows.Forms.Padding(21, 19, 21, 19);
            this.tormetoPanel1.Size = new System.Drawing.Size(855, 283);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.RangeDate);
            this.panel2.Margin = new System.Windows.Forms.Padding(0, 24, 0, 0);
            this.panel2.Size = new System.Drawing.Size(824, 26);
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            this.panel2.Controls.SetChildIndex(this.RangeDate, 0);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new System.Drawing.Point(712, 0);
            this.ButtonCalc.Size = new System.Drawing.Size(112, 25);
            this.ButtonCalc.TabIndex = 1;
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Location = new System.Drawing.Point(16, 62);
            this.panelInquiryTable.Margin = new System.Windows.Forms.Padding(0, 35, 0, 0);
            this.panelInquiryTable.Size = new System.Drawing.Size(823, 205);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 349);
            this.FunctionBar.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.FunctionBar.Size = new System.Drawing.Size(855, 30);
            //RangeDate
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.ClientProcess = null;
            this.RangeDate.Holidays = null;
            this.RangeDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDate.Location = new System.Drawing.Point(0, 0);
            this.RangeDate.MaxLabelLength = 14;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "集計期間(&A)";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(452, 23);
            this.RangeDate.TabIndex = 0;
            this.FunctionZoom.Visible = true;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(855, 405);
            this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.MinimumSize = new System.Drawing.Size(863, 438);
            this.Name = "MainForm";
            this.OutputSettingsVisible = true;
            this.ProgressBarVisible = true;
            this.ReferVisible = true;
            this.Text = "売掛金残高表";
            this.ZoomVisible = true;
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
