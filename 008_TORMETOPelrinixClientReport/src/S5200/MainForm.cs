/*
 * Drives a settlement-list inquiry screen that fetches payment records for a period and shows them
 * as a grid with a footer of totals. It works in two modes chosen by the condition's OutputTarget:
 * with OutputA the user picks a two-digit payment closing-day code and the settlement period
 * follows from it; otherwise a settlement-date range is typed directly. InitializeView builds the
 * head and body columns, ShowCondition loads the controls from the condition, and
 * RetrieveFormItemValues writes them back before the search. When the document finishes loading,
 * ViewCompleted leads to UpdateViewData, which filters ReportResult into DisplayEntity, checks
 * that the grid has room for the footer totals and then rebuilds the footer. Cell text is supplied
 * on demand through ViewMain_DemandCellData. Column widths pass between the grid and
 * ReportController.KomokuColumnList through PutColWidths and SetColWidths, and a width of zero
 * hides a column.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.S5200
{
    /// <summary>
    /// メニューから実行するメインフォームです。
    /// </summary>
    public class MainForm : PelrinixReportViewFormBase
    {
        /// <summary>
        /// 日付の編集形式（年月）です。
        /// </summary>
        private const short DateDisplayYear = 0;

        /// <summary>
        /// 日付の編集形式（年月日）です。
        /// </summary>
        private const short DateDisplayYearMonthDay = 1;

        /// <summary>
        /// 実装のプロパティにアクセスします。
        /// 帳票照会画面の詳細と帳票出力制御の詳細は実装しています。
        /// </summary>
        internal new ViewDocument ViewDocument
        {
            // The explicit cast means base.ViewDocument must hold this report's own ViewDocument
            // type; any other type would make the getter throw InvalidCastException.
            get { return (ViewDocument)base.ViewDocument; }
        }

        /// <summary>
        /// 実装のプロパティにアクセスするためのプロパティです。
        /// </summary>
        internal new ReportController ReportController
        {
            // The setter stores the controller in the base class, and the constructor assigns it
            // once. Every later call in this form reads it back through this typed getter.
            get { return (ReportController)base.ReportController; }
            set { base.ReportController = value; }
        }

        /// <summary>
        /// 期間選択メニューアイテムです。
        /// </summary>
        private ToolStripMenuItem KikanSelectMenu;

        /// <summary>
        /// 帳票条件ダイアログが開いているかどうかです。帳票条件ダイアログを
        /// 開いている場合はTrue、そうでない場合はFalseです。
        /// </summary>
        private bool m_IsConditionDialogOpening = false;

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// InitializeComponent never assigns this container, so the constructor creates it when it
        /// is still null. Dispose releases it together with whatever the controller registered in
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合はTrue</param>
        protected override void Dispose(bool disposing)
        {
            // Only an explicit dispose with a container present releases the components. The base
            // cleanup runs on every path, including finalizer calls where disposing is false.
            if (disposing && components != null)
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
            this.CodeSetSmb = new TORMETO.Controls.TormetoCodeSet();
            this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.ButtonRangeSelect = new TORMETO.Controls.TormetoButton();
            this.CommandKikanSelect = new TORMETO.Controls.TormetoCommandItem();
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            this.CommandManager.CommandItems.AddRange(new TORMETO.Controls.TormetoCommandItem[] {this.CommandKikanSelect});
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Size = new System.Drawing.Size(674, 231);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.panel2.Size = new System.Drawing.Size(650, 47);
            this.panel2.TabIndex = 0;
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            this.panel2.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new System.Drawing.Point(566, 0);
            this.ButtonCalc.TabIndex = 1;
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Size = new System.Drawing.Size(650, 144);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 302);
            this.FunctionBar.Size = new System.Drawing.Size(674, 24);
            // 
            // FunctionZoom
            // 
            this.FunctionZoom.Visible = true;
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(650, 144);
            this.PelrinixInquiryTable.TabIndex = 1;
            // 
            // CodeSetSmb
            // 
            this.CodeSetSmb.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.Numeric;
            this.CodeSetSmb.AutoRestore = true;
            this.CodeSetSmb.AutoTopMargin = false;
            this.CodeSetSmb.ClientProcess = null;
            this.CodeSetSmb.FillZeroFlag = true;
            this.CodeSetSmb.FillZeroLength = 2;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.CodeSetSmb, true);
            this.CodeSetSmb.GroupBoxVisible = false;
            this.CodeSetSmb.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.CodeSetSmb.LimitLength = 2;
            this.CodeSetSmb.Location = new System.Drawing.Point(0, 0);
            this.CodeSetSmb.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.CodeSetSmb.MaxNameLength = 33;
            this.CodeSetSmb.Name = "CodeSetSmb";
            this.CodeSetSmb.Size = new System.Drawing.Size(360, 20);
            this.CodeSetSmb.TabIndex = 0;
            this.CodeSetSmb.Text = "支払締日(&A)";
            this.CodeSetSmb.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetSmb_ClickReferButton2);
            this.CodeSetSmb.CodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.CodeSetSmb_CodeTextValidating2);
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.CodeSetSmb);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(461, 47);
            this.tormetoFlowLayoutPanel1.TabIndex = 0;
            // 
            // RangeDate
            // 
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.ClientProcess = null;
            this.RangeDate.DirectInput = false;
            this.RangeDate.EmptyIfDisabled = true;
            this.RangeDate.Holidays = null;
            this.RangeDate.Location = new System.Drawing.Point(0, 1);
            this.RangeDate.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "精算期間(&B)";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.ShowCalendar = false;
            this.RangeDate.Size = new System.Drawing.Size(348, 20);
            this.RangeDate.TabIndex = 2;
            // 
            // ButtonRangeSelect
            // 
            this.CommandManager.SetCommandItem(this.ButtonRangeSelect, this.CommandKikanSelect);
            this.ButtonRangeSelect.Location = new System.Drawing.Point(359, 0);
            this.ButtonRangeSelect.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.ButtonRangeSelect.MaxTextLength = 17;
            this.ButtonRangeSelect.Name = "ButtonRangeSelect";
            this.ButtonRangeSelect.Size = new System.Drawing.Size(102, 22);
            this.ButtonRangeSelect.TabIndex = 0;
            this.ButtonRangeSelect.Text = "期間選択(&Q)...";
            this.ButtonRangeSelect.UseVisualStyleBackColor = true;
            // 
            // CommandKikanSelect
            // 
            this.CommandKikanSelect.CommandName = "KikanSelect";
            this.CommandKikanSelect.Enabled = false;
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDate);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.ButtonRangeSelect);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(0, 25);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(461, 22);
            this.tormetoFlowLayoutPanel2.TabIndex = 3;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(674, 348);
            this.MinimumSize = new System.Drawing.Size(640, 384);
            this.Name = "MainForm";
            this.OutputSettingsVisible = true;
            this.ProgressBarVisible = true;
            this.ReferVisible = true;
            this.Text = "精算一覧表";
            this.ZoomVisible = true;
            this.Controls.SetChildIndex(this.FunctionBar, 0);
            this.Controls.SetChildIndex(this.tormetoPanel1, 0);
            this.tormetoPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInquiryTable.ResumeLayout(false);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Holds the closing-day code set and the second flow panel. The flow break set on the code
        /// set pushes the date range and range button onto a second line.
        /// </summary>
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        /// <summary>
        /// Closing-day code entry. It accepts digits only, is limited to 2 characters and is
        /// zero-filled to 2, so a typed "5" becomes "05". Its refer button and its validation are
        /// handled by CodeSetSmb_ClickReferButton2 and CodeSetSmb_CodeTextValidating2.
        /// </summary>
        private TORMETO.Controls.TormetoCodeSet CodeSetSmb;
        /// <summary>
        /// Settlement date range. It starts without direct input or calendar, and
        /// InitializeFormItemValues switches both on only outside OutputA. Because EmptyIfDisabled
        /// is set, disabling it in OutputA clears what it shows.
        /// </summary>
        private TORMETO.Controls.TormetoRangeDate RangeDate;
        /// <summary>
        /// The CommandManager binds this button to CommandKikanSelect. A click therefore reaches
        /// OnCommand and opens the range dialog, and the button follows the command's enabled
        /// state.
        /// </summary>
        private TORMETO.Controls.TormetoButton ButtonRangeSelect;
        /// <summary>
        /// The period-selection command is shared by the button and by the edit-menu item added in
        /// OnCreateControl. It starts disabled and is enabled only by UpdateSeisanKikan or
        /// RestoreRMSJyoken once a closing-day code is in place.
        /// </summary>
        private TORMETO.Controls.TormetoCommandItem CommandKikanSelect;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;

        #endregion

        #region イベント

        /// <summary>
        /// The constructor order matters. InitializeComponent must create the controls first, then
        /// the container is ensured, then the controller is built with this form and that
        /// container, and only then are the change handlers attached.
        /// </summary>
        public MainForm()
        {
            // この呼び出しは、Windows フォーム デザイナで必要です。
            InitializeComponent();

            // The designer never fills components, so without this step the controller would
            // receive a null container here.
            if (components == null) { components = new Container(); }
            // ReportController is set before any event can fire. Every handler below reads
            // CurrentCondition and RMSJyoken through it.
            this.ReportController = new ReportController(this, components);
            // 精算締日、期間の仕様変更対応。
            CodeSetSmb.CodeTextChanged += this.ReCalcValue_Changed;
            // Changes to the closing-day code (attached on the line above) and to either end of
            // the date range all go to the same ReCalcValue_Changed handler.
            RangeDate.DateChangedFrom += this.ReCalcValue_Changed;
            RangeDate.DateChangedTo += this.ReCalcValue_Changed;
        }

        /// <summary>
        /// フォームの既定の構成要素を初期化します。
        /// </summary>
        /// <remarks>継承クラスで初期化処理を行う場合、初期化の一番最後に呼び出してください。</remarks>
        protected override void InitializeView()
        {
            // The base view is initialised first, and this method then adds the report's columns.
            // The head, body and foot sections each use the same column names, such as
            // "ColSeisanbi", because SetColWidths and PutColWidths look each name up in all three
            // collections.
            base.InitializeView();
            // ViewMainのヘッダーデータの追加
            // 支払先
            TormetoColumn headColumn = new TormetoColumn("ColShiharaisakiKey");
            // Each header column holds one fixed-text cell. The cell names mirror the body cell
            // names that ViewMain_DemandCellData switches on, such as "ShiharaisakiKeyCell".
            TormetoCell headCell = this.CreateCellFixText("ShiharaisakiKeyCell", "支払先");
            headColumn.Cells.Add(headCell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColumn);

            // 精算日
            headColumn = new TormetoColumn("ColSeisanbi");
            headCell = this.CreateCellFixText("SeisanbiCell", "精算日");
            headColumn.Cells.Add(headCell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColumn);

            // 前月残高
            headColumn = new TormetoColumn("ColZengetsuZandaka");
            headCell = this.CreateCellFixText("ZengetsuZandakaCell", "前月残高");
            headColumn.Cells.Add(headCell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColumn);

            // 支払額
            headColumn = new TormetoColumn("ColShiharaiGaku");
            headCell = this.CreateCellFixText("ShiharaiGakuCell", "支払額");
            headColumn.Cells.Add(headCell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColumn);

            // 支払調整額
            headColumn = new TormetoColumn("ColShiharaiChoseigaku");
            headCell = this.CreateCellFixText("ShiharaiChoseigakuCell", "支払調整額");
            headColumn.Cells.Add(headCell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColumn);

            // 繰越金額
            headColumn = new TormetoColumn("ColKurikoshiKingaku");
            headCell = this.CreateCellFixText("KurikoshiKingakuCell", "繰越金額");
            headColumn.Cells.Add(headCell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColumn);

            // 税率
            headColumn = new TormetoColumn("ColZeiRitsu_KeigenZeiRitsuMark");
            headCell = this.CreateCellFixText("ZeiRitsuCell", "税率");
            headColumn.Cells.Add(headCell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColumn);

            // 税抜仕入高
            headColumn = new TormetoColumn("ColShiredaka");
            headCell = this.CreateCellFixText("ShiredakaCell", "税抜仕入高");
            headColumn.Cells.Add(headCell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColumn);

            // 消費税等
            headColumn = new TormetoColumn("ColSyohizei");
            headCell = this.CreateCellFixText("SyohizeiCell", "消費税等");
            headColumn.Cells.Add(headCell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColumn);

            // 税込仕入高
            headColumn = new TormetoColumn("ColZeikomiShiredaka");
            headCell = this.CreateCellFixText("ZeikomiShiredakaCell", "税込仕入高");
            headColumn.Cells.Add(headCell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColumn);

            // 内消費税等
            headColumn = new TormetoColumn("ColUchiSyohizei");
            headCell = this.CreateCellFixText("UchiSyohizeiCell", "内消費税等");
            headColumn.Cells.Add(headCell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColumn);

            // 差引残高
            headColumn = new TormetoColumn("ColSashihikiZandaka");
            // This header text is only the starting label. SetColWidths replaces it with either
            // the marked or the plain label, depending on the condition's IsInsatsuFlg.
            headCell = this.CreateCellFixText("SashihikiZandakaCell", "差引残高(発行印)");
            headColumn.Cells.Add(headCell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColumn);

            // 残高調整
            headColumn = new TormetoColumn("ColZandakaChosei");
            headCell = this.CreateCellFixText("ZandakaChoseiCell", "残高調整");
            headColumn.Cells.Add(headCell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColumn);

            // 支払予定
            headColumn = new TormetoColumn("ColShiharaiYoteibi");
            headCell = this.CreateCellFixText("ShiharaiYoteibiCell", "支払予定");
            headColumn.Cells.Add(headCell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColumn);

            // 支払方法
            headColumn = new TormetoColumn("ColShiharaiHoho");
            headCell = this.CreateCellFixText("ShiharaiHohoCell", "支払方法");
            headColumn.Cells.Add(headCell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColumn);

            // 伝票枚数
            headColumn = new TormetoColumn("ColDenpyoMaisu");
            headCell = this.CreateCellFixText("DenpyoMaisuCell", "伝票枚数");
            headColumn.Cells.Add(headCell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColumn);

            // 消費税調整額
            headColumn = new TormetoColumn("ColSyohizeiChoseigaku");
            headCell = this.CreateCellFixText("SyohizeiChoseigakuCell", "消費税調整額");
            headColumn.Cells.Add(headCell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColumn);

            // ColWidthがWidth以上の値の時にユーザーによるカラム幅の自動調整を許可する
            this.SetUserResize(PelrinixInquiryTable.ViewMain.HeadColumns);

            // ViewMainのボディデータの追加
            // 支払先
            var bodyColumn = new TormetoColumn("ColShiharaisakiKey");
            // Body cells are text cells that ViewMain_DemandCellData fills row by row. Name-like
            // columns (supplier, tax rate, payment method) are aligned Near, and amounts and dates
            // are aligned Far.
            var bodyCell = this.CreateCellText("ShiharaisakiKeyCell", StringAlignment.Near);
            bodyColumn.Cells.Add(bodyCell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColumn);

            // 精算日
            bodyColumn = new TormetoColumn("ColSeisanbi");
            bodyCell = CreateCellText("SeisanbiCell", StringAlignment.Far);
            bodyColumn.Cells.Add(bodyCell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColumn);

            // 前月残高
            bodyColumn = new TormetoColumn("ColZengetsuZandaka");
            bodyCell = CreateCellText("ZengetsuZandakaCell", StringAlignment.Far);
            bodyColumn.Cells.Add(bodyCell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColumn);

            // 支払額
            bodyColumn = new TormetoColumn("ColShiharaiGaku");
            bodyCell = CreateCellText("ShiharaiGakuCell", StringAlignment.Far);
            bodyColumn.Cells.Add(bodyCell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColumn);

            // 支払調整額
            bodyColumn = new TormetoColumn("ColShiharaiChoseigaku");
            bodyCell = CreateCellText("ShiharaiChoseigakuCell", StringAlignment.Far);
            bodyColumn.Cells.Add(bodyCell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColumn);

            // 繰越金額
            bodyColumn = new TormetoColumn("ColKurikoshiKingaku");
            bodyCell = CreateCellText("KurikoshiKingakuCell", StringAlignment.Far);
            bodyColumn.Cells.Add(bodyCell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColumn);

            // 税率
            bodyColumn = new TormetoColumn("ColZeiRitsu_KeigenZeiRitsuMark");
            bodyCell = CreateCellText("ZeiRitsuCell", StringAlignment.Near);
            bodyColumn.Cells.Add(bodyCell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColumn);

            // 税抜仕入高
            bodyColumn = new TormetoColumn("ColShiredaka");
            bodyCell = CreateCellText("ShiredakaCell", StringAlignment.Far);
            bodyColumn.Cells.Add(bodyCell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColumn);

            // 消費税等
            bodyColumn = new TormetoColumn("ColSyohizei");
            bodyCell = CreateCellText("SyohizeiCell", StringAlignment.Far);
            bodyColumn.Cells.Add(bodyCell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColumn);

            // 税込仕入高
            bodyColumn = new TormetoColumn("ColZeikomiShiredaka");
            bodyCell = CreateCellText("ZeikomiShiredakaCell", StringAlignment.Far);
            bodyColumn.Cells.Add(bodyCell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColumn);

            // 内消費税等
            bodyColumn = new TormetoColumn("ColUchiSyohizei");
            bodyCell = CreateCellText("UchiSyohizeiCell", StringAlignment.Far);
            bodyColumn.Cells.Add(bodyCell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColumn);

            // 差引残高
            bodyColumn = new TormetoColumn("ColSashihikiZandaka");
            bodyCell = CreateCellText("SashihikiZandakaCell", StringAlignment.Far);
            bodyColumn.Cells.Add(bodyCell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColumn);

            // 残高調整
            bodyColumn = new TormetoColumn("ColZandakaChosei");
            bodyCell = CreateCellText("ZandakaChoseiCell", StringAlignment.Far);
            bodyColumn.Cells.Add(bodyCell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColumn);

            // 支払予定
            bodyColumn = new TormetoColumn("ColShiharaiYoteibi");
            bodyCell = CreateCellText("ShiharaiYoteibiCell", StringAlignment.Far);
            bodyColumn.Cells.Add(bodyCell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColumn);

            // 支払方法
            bodyColumn = new TormetoColumn("ColShiharaiHoho");
            bodyCell = CreateCellText("ShiharaiHohoCell", StringAlignment.Near);
            bodyColumn.Cells.Add(bodyCell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColumn);

            // 伝票枚数
            bodyColumn = new TormetoColumn("ColDenpyoMaisu");
            // The slip-count column is the only numeric body cell with comma formatting.
            // DemandCellData passes entity.DenpyoMaisu to it as a raw value instead of a
            // preformatted string.
            bodyCell = new TormetoCell("DenpyoMaisuCell", CellType.Numeric);
            bodyCell.CellStyle.Alignment = StringAlignment.Far; // デフォルトの右揃え
            bodyCell.CellStyle.LineAlignment = StringAlignment.Center; // デフォルトの中央揃え
            bodyCell.FormatComma = true;

            bodyColumn.Cells.Add(bodyCell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColumn);

            // 消費税調整額
            bodyColumn = new TormetoColumn("ColSyohizeiChoseigaku");
            bodyCell = CreateCellText("SyohizeiChoseigakuCell", StringAlignment.Far);
            bodyColumn.Cells.Add(bodyCell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColumn);

            // ColWidthがWidth以上の値の時にユーザーによるカラム幅の自動調整を許可する
            this.SetUserResize(PelrinixInquiryTable.ViewMain.BodyColumns);

            // ViewMainのフッターカラムの追加
            this.InitializeFootColumn(
                this.ReportController.CurrentCondition.Key1 == KomokuID.None ? 1 : 2);
            // ViewMainのフッターテキストの設定
            this.InitializeFootText();
        }

        private void AddTextFootCell(TormetoColumn column,
            string cell1Name, string cell2Name, StringAlignment alignment)
        {
            var topHalfCell = this.CreateCellText(cell1Name, alignment);
            topHalfCell.TextHeight = 1.0f;
            column.Cells.Add(topHalfCell);

            var bottomHalfCell = this.CreateCellText(cell2Name, alignment);
            bottomHalfCell.TextLocation = new PointF(0, 1);
            bottomHalfCell.TextHeight = 1.0f;
            column.Cells.Add(bottomHalfCell);
        }

        private void AddTextFootCell(TormetoColumn column,
            string cell1Name, string cell2Name, string formatStyle)
        {
            var topHalfCell = this.CreateCellText(cell1Name, StringAlignment.Far);
            topHalfCell.CellStyle.FormatStyle = formatStyle;
            topHalfCell.TextHeight = 1.0f;
            column.Cells.Add(topHalfCell);

            var bottomHalfCell = this.CreateCellText(cell2Name, StringAlignment.Far);
            bottomHalfCell.CellStyle.FormatStyle = formatStyle;
            bottomHalfCell.TextLocation = new PointF(0, 1);
            bottomHalfCell.TextHeight = 1.0f;
            column.Cells.Add(bottomHalfCell);
        }

        #endregion

        #region フォーム初期化

        /// <summary>
        /// 帳票条件画面を表示します。
        /// </summary>
        public override void ShowCondition()
        {
            // 画面初期化
            this.InitializeFormItemValues();
            // カラム幅
            this.SetColWidths();
        }

        /// <summary>
        /// 期間選択ダイアログを表示します。
        /// </summary>
        /// <param name="referButton">参照ボタン</param>
        private void ShowRangeSelectDialog(Control referButton)
        {
            // The period dialog reads and writes the controller's state. The form only reacts when
            // the user confirms with OK.
            DialogResult result =
                this.ReportController.ShowRangeSelectDialog(this, referButton);
            if (result != DialogResult.OK)
            {
                return;
            }

            // After OK the date range and the command are refreshed from RMSJyoken. If no
            // closing-day code is entered, UpdateSeisanKikan instead leaves the range untouched
            // and disables the command.
            UpdateSeisanKikan();
        }

        /// <summary>
        /// 帳票処理時の制約エラー表示を行います。
        /// </summary>
        /// <param name="obj">設定する値</param>
        protected override void DisplayConstraintError(object obj)
        {
            // The base display always runs first. The business-error dialog is shown only for
            // results of type BusinessEntityResult<List<BES5200>>; any other object ends here.
            base.DisplayConstraintError(obj);

            var result = obj as BusinessEntityResult<List<BES5200>>;
            if (result == null)
            {
                return;
            }

            this.ShowBusinessError(result);
        }

        /// <summary>
        /// ビュー ドキュメントの初期化が完了したときに発生するイベントです。
        /// </summary>
        /// <param name="cancel">キャンセル有無</param>
        /// <param name="viewDocument">ビュー ドキュメント</param>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // A completion from any document other than the form's current ViewDocument is
            // ignored, so it cannot overwrite the current grid.
            if (viewDocument != this.ViewDocument) return;

            var document = viewDocument as ViewDocument;
            // The progress bar and status text are reset before the cancel check, so a cancelled
            // run also leaves the status area clean.
            this.ProgressBarVisible = false;
            this.StatusMessage.Text = string.Empty;
            if (document.Canceled) return;

            // With no result rows the user is told there is no data and focus goes back to the
            // date range. The grid is not updated, so it keeps whatever it held before.
            if (document.ReportResult.Count() == 0)
            {
                // 対象データがありませんでした。
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
                this.RangeDate.Focus();
                return;
            }
            // Only a non-empty result reaches the display pipeline of filtering, the footer-room
            // check, the footer and focus.
            this.UpdateViewData();
        }

        #endregion

        #region 画面表示

        /// <summary>
        /// フォームの帳票条件以外の入力された項目の値を初期化します。
        /// </summary>
        protected override void InitializeFormItemValues()
        {

            // These two settings also run in OnShown. They make the date range use the system's
            // era setting and first-focus rule every time the condition is shown.
            this.RangeDate.CalendarStyle = this.ReportController.SysInfo.Nengo;
            this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

            // OutputA mode: the closing-day code drives the period. The range stays disabled and
            // out of the tab order, and only the period dialog or a code change fills it.
            // UpdateSeisanShimebi then loads the stored code and, if one exists, its period.
            if (this.ReportController.CurrentCondition.OutputTarget == OutputTargetRMSJ.OutputA)
            {
                CodeSetSmb.Visible = true;
                CodeSetSmb.Enabled = true;
                RangeDate.RangeGroupBoxText = "精算期間(&B)";
                RangeDate.TabStop = false;
                RangeDate.Enabled = false;
                RangeDate.DirectInput = false;
                RangeDate.ShowCalendar = false;
                ButtonRangeSelect.Visible = true;
                UpdateSeisanShimebi();
            }
            else
            {
                // Direct-date mode: the closing-day code is cleared and hidden, the range becomes
                // directly editable with a calendar, and the period command and its button are
                // turned off.
                CodeSetSmb.CodeText = string.Empty;
                CodeSetSmb.NameText = string.Empty;
                CodeSetSmb.Visible = false;
                CodeSetSmb.Enabled = false;
                RangeDate.RangeGroupBoxText = "精算日(&A)";
                RangeDate.TabStop = true;
                RangeDate.Enabled = true;
                RangeDate.DirectInput = true;
                RangeDate.ShowCalendar = true;
                CommandKikanSelect.Enabled = false;
                ButtonRangeSelect.Visible = false;
                // Loads the stored settlement-date range. Either end that is IntDate.Empty
                // defaults to today.
                this.UpdateSeisanbiRange();
            }

            // ツリービューのタイトル
            if(this.ReportController.CurrentCondition.Key1 == KomokuID.None)
            {
                // With no Key1 grouping the tree has no title. Otherwise its title is the system's
                // name for the grouping item, and UpdateRowCount fills the tree nodes.
                PelrinixInquiryTable.TreeViewTitle = string.Empty;
            }
            else
            {
                // GetName resolves the Key1 item ID to the label shown above the tree.
                PelrinixInquiryTable.TreeViewTitle = ReportController.SysInfo.GetName(this.ReportController.CurrentCondition.Key1);
            }

            // 集計項目が設定されている場合
            this.InitializeFootColumn(ReportController.CurrentCondition.Key1 == KomokuID.None || PelrinixInquiryTable.ViewMain.ViewRowCount + PelrinixInquiryTable.ViewMain.FootTextHeight <= 2 ? 1 : 2);

            // This must follow the footer rebuild on the line above. Both apply the same rule, a
            // single row when Key1 is None or when visible rows plus footer height are at most 2,
            // so the label cells it writes to exist.
            this.InitializeFootText();
        }

        /// <summary>
        /// Rebuilds the footer from scratch with rowCount rows per column. Cell names get the
        /// suffixes 1..rowCount, so rowCount 2 yields "ShiharaisakiKeyCell1" at row 0 and
        /// "ShiharaisakiKeyCell2" at row 1. SetFooterCellValue and InitializeFootText address cells
        /// by these names.
        /// </summary>
        private void InitializeFootColumn(int rowCount)
        {
            PelrinixInquiryTable.ViewMain.FootColumns.Clear();
            // フッターのカラム名の取得
            foreach (var column in this.CreateFootColumns(rowCount))
            {
                PelrinixInquiryTable.ViewMain.FootColumns.Add(column);
            }

            // ColWidthがWidth以上の値の時にユーザーによるカラム幅の自動調整を許可する
            this.SetUserResize(PelrinixInquiryTable.ViewMain.FootColumns);
        }
        
        /// <summary>
        /// The order of the yielded columns matches the head and body columns. The sequence is
        /// lazy, so every call to InitializeFootColumn builds fresh column objects.
        /// </summary>
        private IEnumerable<TormetoColumn> CreateFootColumns(int rowCount)
        {
            yield return this.CreateFootShiharaisakiColumn(rowCount);
            yield return this.CreateFootColumnText("ColSeisanbi", "SeisanbiCell", rowCount);
            yield return this.CreateFootColumnText("ColZengetsuZandaka", "ZengetsuZandakaCell", rowCount);
            yield return this.CreateFootColumnText("ColShiharaiGaku", "ShiharaiGakuCell", rowCount);
            yield return this.CreateFootColumnText("ColShiharaiChoseigaku", "ShiharaiChoseigakuCell", rowCount);
            yield return this.CreateFootColumnText("ColKurikoshiKingaku", "KurikoshiKingakuCell", rowCount);
            yield return this.CreateFootColumnText("ColZeiRitsu_KeigenZeiRitsuMark", "ZeiRitsuCell", rowCount);
            yield return this.CreateFootColumnText("ColShiredaka", "ShiredakaCell", rowCount);
            yield return this.CreateFootColumnText("ColSyohizei", "SyohizeiCell", rowCount);
            yield return this.CreateFootColumnText("ColZeikomiShiredaka", "ZeikomiShiredakaCell", rowCount);
            yield return this.CreateFootColumnText("ColUchiSyohizei", "UchiSyohizeiCell", rowCount);
            yield return this.CreateFootColumnText("ColSashihikiZandaka", "SashihikiZandakaCell", rowCount);
            yield return this.CreateFootColumnText("ColZandakaChosei", "ZandakaChoseiCell", rowCount);
            yield return this.CreateFootColumnText("ColShiharaiYoteibi", "ShiharaiYoteibiCell", rowCount);
            yield return this.CreateFootColumnText("ColShiharaiHoho", "ShiharaiHohoCell", rowCount);
            yield return this.CreateFootColumnText("ColDenpyoMaisu", "DenpyoMaisuCell", rowCount);
            yield return this.CreateFootColumnText("ColSyohizeiChoseigaku", "SyohizeiChoseigakuCell", rowCount);
        }

        /// <summary>
        /// The label column of the footer uses the report-title colours and sunken borders. Its
        /// cells are CellType.None and get text only through FixText, which InitializeFootText or
        /// SetFooterCellValue sets.
        /// </summary>
        private TormetoColumn CreateFootShiharaisakiColumn(int rowCount)
        {
            var footColumn = new TormetoColumn("ColShiharaisakiKey");
            footColumn.Style = new TormetoColumnStyle(
                DefaultLabelStyle.ReportTitleForeColor,
                DefaultLabelStyle.ReportTitleBackColor);
            for (var i = 0; i < rowCount; i++)
            {
                // The names are 1-based while TextLocation is 0-based, so "ShiharaisakiKeyCell1"
                // sits on footer row 0.
                var cell = new TormetoCell("ShiharaisakiKeyCell" + (i + 1), CellType.None);
                cell.CellStyle.FixText = string.Empty;
                cell.CellStyle.Alignment = StringAlignment.Center;
                cell.CellStyle.LineAlignment = StringAlignment.Center;
                cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top |
                                            CellBorderSide.Right | CellBorderSide.Bottom;
                cell.CellStyle.BorderColor = SystemColors.Window;
                cell.CellStyle.Border = BorderStyle.Fixed3D;
                cell.TextLocation = new PointF(0, i);
                cell.TextHeight = 1;
                footColumn.Cells.Add(cell);
            }
            return footColumn;
        }

        /// <summary>
        /// Builds one right-aligned text cell per footer row, with the same naming scheme as the
        /// label column. SetFooterCellValue may change alignment later, as it does for the tax-rate
        /// column.
        /// </summary>
        private TormetoColumn CreateFootColumnText(string columnName, string cellName, int rowCount)
        {
            var column = new TormetoColumn(columnName);
            for (var i = 0; i < rowCount; i++)
            {
                var cell = CreateCellText(cellName + (i + 1));
                cell.CellStyle.Alignment = StringAlignment.Far;
                cell.TextLocation = new PointF(0, i);
                cell.TextHeight = 1;
                column.Cells.Add(cell);
            }
            return column;
        }

        /// <summary>
        /// 編集フッターの高さと合計欄の見出しを初期化します。
        /// </summary>
        private void InitializeFootText()
        {
            // 照会用のレイアウトを取得（編集フッターの高さを取得したい）
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.None || PelrinixInquiryTable.ViewMain.ViewRowCount + PelrinixInquiryTable.ViewMain.FootTextHeight <= 2)
            {
                // Single-row case: only the period-total label is shown, and the footer is one
                // line high.
                PelrinixInquiryTable.ViewMain.FootTextHeight = 1;
                PelrinixInquiryTable.ViewMain.FootColumns["ColShiharaisakiKey"].Cells["ShiharaisakiKeyCell1"].CellStyle.FixText = "期 間  合 計";
                return;
            }
            // Two-row case: row 1 carries the grouping name plus "計" and row 2 the period total.
            // This assumes InitializeFootColumn built two label cells, which the matching
            // condition in InitializeFormItemValues ensures.
            string gokei = KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, true) + "計";
            PelrinixInquiryTable.ViewMain.FootTextHeight = 2;
            PelrinixInquiryTable.ViewMain.FootColumns["ColShiharaisakiKey"].Cells["ShiharaisakiKeyCell1"].CellStyle.FixText = gokei;
            PelrinixInquiryTable.ViewMain.FootColumns["ColShiharaisakiKey"].Cells["ShiharaisakiKeyCell2"].CellStyle.FixText = "期 間  合 計";
        }

        #endregion

        #region カラム幅

        /// <summary>
        /// フォームに入力された値を帳票条件に保存します。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // OutputA stores the period together with the closing-day code and name. Direct-date
            // mode stores only the settlement-date range and leaves the OutputA fields as they
            // were.
            if (this.ReportController.CurrentCondition.OutputTarget == OutputTargetRMSJ.OutputA)
            {
                this.ReportController.CurrentCondition.SeisanKikanFrom = this.RangeDate.FromIntDate;
                this.ReportController.CurrentCondition.SeisanKikanTo = this.RangeDate.ToIntDate;
                // The code is trimmed first. An empty code is stored as 0, and any other value is
                // parsed, which the numeric-only code entry keeps to digits, so "05" becomes 5.
                var shimebi = CodeSetSmb.CodeText.Trim();
                this.ReportController.CurrentCondition.SeisanShimebi =
                    string.IsNullOrEmpty(shimebi) ? 0 : int.Parse(shimebi);
                this.ReportController.CurrentCondition.SeisanShimebiMei =
                    CodeSetSmb.NameText;
            }
            else
            {
                // In direct-date mode the range's integer dates go straight into SeisanbiFrom and
                // SeisanbiTo.
                this.ReportController.CurrentCondition.SeisanbiFrom = this.RangeDate.FromIntDate;
                this.ReportController.CurrentCondition.SeisanbiTo = this.RangeDate.ToIntDate;
            }
        }

        /// <summary>
        /// 帳票に設定されている表示項目幅設定を、帳票に反映します。
        /// </summary>
        protected override void SetColWidths()
        {
            // 差引残高の項目名の表示/非表示
            this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSashihikiZandaka"].Cells["SashihikiZandakaCell"].CellStyle.FixText =
                this.ReportController.CurrentCondition.IsInsatsuFlg ? "差引残高(発行印)" : "差引残高";

            // Saved widths are applied first. An entry whose name matches a head column sets the
            // same width in head, body and foot, and the entry named "TreeView" sets the splitter
            // position instead. The visibility rules below then overwrite widths with 0 to hide
            // columns.
            foreach (var item in this.ReportController.KomokuColumnList)
            {
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.FootColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    continue;
                }

                if (item.Name != "TreeView") continue;

                // The stored float width is truncated to an int splitter distance, so 180.7
                // becomes 180. The tree is shown only when a Key1 grouping exists.
                this.PelrinixInquiryTable.SplitterDistance = (int)item.ColumnWidth;
                // ツリービューの初期表示
                this.PelrinixInquiryTable.TreeViewVisible = this.ReportController.CurrentCondition.Key1 != KomokuID.None;
            }

            // In OutputA the settlement-date column is hidden in all three sections.
            if (this.ReportController.CurrentCondition.OutputTarget == OutputTargetRMSJ.OutputA)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSeisanbi"].TextWidth = 0.0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSeisanbi"].TextWidth = 0.0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSeisanbi"].TextWidth = 0.0f;
            }

            // 前月残高
            if (!this.ReportController.CurrentCondition.IsZengetsuZandaka)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColZengetsuZandaka"].TextWidth = 0.0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColZengetsuZandaka"].TextWidth = 0.0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColZengetsuZandaka"].TextWidth = 0.0f;
            }

            // 支払額、支払調整額
            if (!this.ReportController.CurrentCondition.IsShiharaigaku)
            {
                // Turning payment amounts off hides both the payment and the adjustment column.
                // With payments on, the adjustment column is hidden only when IsShiharaiChoseigaku
                // is off.
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShiharaiGaku"].TextWidth = 0.0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShiharaiGaku"].TextWidth = 0.0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColShiharaiGaku"].TextWidth = 0.0f;

                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShiharaiChoseigaku"].TextWidth = 0.0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShiharaiChoseigaku"].TextWidth = 0.0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColShiharaiChoseigaku"].TextWidth = 0.0f;
            }
            else if (!this.ReportController.CurrentCondition.IsShiharaiChoseigaku)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShiharaiChoseigaku"].TextWidth = 0.0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShiharaiChoseigaku"].TextWidth = 0.0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColShiharaiChoseigaku"].TextWidth = 0.0f;
            }

            // 繰越金額
            if (!this.ReportController.CurrentCondition.IsKurikoshiKingaku)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKurikoshiKingaku"].TextWidth = 0.0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKurikoshiKingaku"].TextWidth = 0.0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColKurikoshiKingaku"].TextWidth = 0.0f;
            }

            // 内訳
            if (!this.ReportController.CurrentCondition.IsZeiRitsuBetsuUchiwake)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColZeiRitsu_KeigenZeiRitsuMark"].TextWidth = 0.0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColZeiRitsu_KeigenZeiRitsuMark"].TextWidth = 0.0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColZeiRitsu_KeigenZeiRitsuMark"].TextWidth = 0.0f;
            }

            // 仕入高
            if (this.ReportController.CurrentCondition.ShiredakaType == AmountDisplayType.Nothing ||
                this.ReportController.CurrentCondition.ShiredakaType == AmountDisplayType.Uchi)
            {
                // The purchase type decides which tax columns stay visible. For example, Uchi
                // hides the tax-excluded and tax columns, and the block below keeps the
                // internal-tax column, so it shows tax-included purchases plus internal tax.
                // ZeikomiUchiSyohizeiTo hides only the tax-included column.
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShiredaka"].TextWidth = 0.0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShiredaka"].TextWidth = 0.0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColShiredaka"].TextWidth = 0.0f;

                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohizei"].TextWidth = 0.0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohizei"].TextWidth = 0.0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyohizei"].TextWidth = 0.0f;
            }
            else if (this.ReportController.CurrentCondition.ShiredakaType == AmountDisplayType.ZeikomiUchiSyohizeiTo)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColZeikomiShiredaka"].TextWidth = 0.0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColZeikomiShiredaka"].TextWidth = 0.0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColZeikomiShiredaka"].TextWidth = 0.0f;
            }

            // 内消費税等
            if (this.ReportController.CurrentCondition.ShiredakaType != AmountDisplayType.Uchi)
            {
                // The internal-tax column is visible only for AmountDisplayType.Uchi and is hidden
                // for every other purchase type.
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUchiSyohizei"].TextWidth = 0.0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUchiSyohizei"].TextWidth = 0.0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColUchiSyohizei"].TextWidth = 0.0f;
            }

            // 残高調整
            if (!this.ReportController.CurrentCondition.IsZandakaChosei)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColZandakaChosei"].TextWidth = 0.0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColZandakaChosei"].TextWidth = 0.0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColZandakaChosei"].TextWidth = 0.0f;
            }

            // 支払予定
            if(!this.ReportController.CurrentCondition.IsShiharaiYoteibi)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShiharaiYoteibi"].TextWidth = 0.0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShiharaiYoteibi"].TextWidth = 0.0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColShiharaiYoteibi"].TextWidth = 0.0f;
            }

            // 支払方法
            if(!this.ReportController.CurrentCondition.IsShiharaiHoho)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShiharaiHoho"].TextWidth = 0.0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShiharaiHoho"].TextWidth = 0.0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColShiharaiHoho"].TextWidth = 0.0f;
            }

            // 伝票枚数
            if (!this.ReportController.CurrentCondition.IsDenpyoMaisu)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColDenpyoMaisu"].TextWidth = 0.0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColDenpyoMaisu"].TextWidth = 0.0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColDenpyoMaisu"].TextWidth = 0.0f;
            }

            // 消費税調整額
            if (!this.ReportController.CurrentCondition.IsSyohizeiChoseigaku)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohizeiChoseigaku"].TextWidth = 0.0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohizeiChoseigaku"].TextWidth = 0.0f;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyohizeiChoseigaku"].TextWidth = 0.0f;
            }
        }

        /// <summary>
        /// 画面の表示項目幅を、帳票の表示項目幅設定に保存します。
        /// </summary>
        protected override void PutColWidths()
        {
            // Without a width list there is nothing to save.
            if (this.ReportController.KomokuColumnList == null) return;
            this.ReportController.KomokuColumnList.ForEach(item =>
            {
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
                {
                    // A width of 0 means the column was hidden by SetColWidths, so it is not
                    // saved. The entry keeps its last real width, which SetColWidths can restore
                    // when the column is shown again.
                    if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth != 0.0f)
                    {
                        item.ColumnWidth =
                            this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth;
                    }
                    return;
                }

                if (item.Name != "TreeView") return;

                // The tree entry stores the current splitter distance as its width.
                item.ColumnWidth = this.PelrinixInquiryTable.SplitterDistance;
            });
        }
        #endregion

        #region 明細表示

        /// <summary>
        /// 帳票の行数を設定します。
        /// </summary>
        protected override void UpdateRowCount()
        {
            // The base row handling runs first. With a Key1 grouping, tree nodes are then added
            // for every Key1 code that has a group-total row.
            base.UpdateRowCount();

            // ツリービューが表示される場合は、TreeViewに区分ノードを追加します。
            if (this.ReportController.CurrentCondition.Key1 != KomokuID.None)
            {
                string ctlKey1Name = string.Empty;

                // Only group-total rows are read and grouped by Key1Code, which gives one node per
                // code. Codes already present are skipped, so repeated calls add no duplicates.
                foreach (var group in this.ViewDocument.ReportResult.Where(be => be.DataKubun == BES5200.DataKubunType.ShiharaisakiBunruiKingaku).GroupBy(be => be.Key1Code))
                {
                    // TreeViewに項目CODEのノードを作成
                    if (!this.PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary(group.Key))
                    {
                        // Year-month grouping shows the code as an era-aware year-month date.
                        // Other groupings show the code with the first group row's Key1Mei1 as
                        // name, and department codes are edited with the system's BumonKeta
                        // digits.
                        if (this.ReportController.CurrentCondition.Key1 == KomokuID.SeisanbiYM)
                        {
                            ctlKey1Name = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo,
                                DateDisplayYear, group.Key);
                        }
                        else
                        {
                            var defaultMei = group.First().Key1Mei1;
                            if (this.ReportController.CurrentCondition.Key1 == KomokuID.BumonCode)
                            {
                                ctlKey1Name = KomokuEdit.EditFormBumonGroupCode(this.ReportController.SysInfo.BumonKeta, group.Key, defaultMei);
                            }
                            else
                            {
                                ctlKey1Name = KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo,
                                    group.Key, defaultMei);
                            }
                        }

                        // The node key and Tag are both the Key1 code. SetDisplayEntity compares
                        // each row's Key1Code with (string)Tag, so the Tag must stay this string.
                        var node = this.PelrinixInquiryTable.TreeView.Nodes.Add(group.Key, ctlKey1Name);
                        node.Tag = group.Key;
                    }
                }

                // When at least one node exists, the first one becomes the selected node, which
                // SetDisplayEntity needs in grouped mode.
                if (0 < this.PelrinixInquiryTable.TreeView.Nodes.Count)
                {
                    this.TreeViewSelectedNode = this.PelrinixInquiryTable.TreeView.Nodes[0];
                }
            }
        }
        
        /// <summary>
        /// 編集フッターの内容を更新します。
        /// </summary>
        private void UpdateFooter()
        {
            // Rebuilds the footer for the current display. The number of footer rows equals the
            // number of total rows found, and the widths are preserved across the rebuild.
            if (this.ViewDocument == null) return;

            // The list is materialised once, because its count sets both the footer height and the
            // number of cells filled.
            var footerCollection = this.FindFooterDisplayEntities(this.ViewDocument.DisplayEntity).ToList();
            int rowCount = footerCollection.Count;
            // Widths are saved before the footer columns are recreated, because the new columns
            // start without widths. After UpdateView, SetColWidths copies the saved widths and the
            // zero widths of hidden columns onto the new cells.
            this.PutColWidths();
            this.InitializeFootColumn(rowCount);
            this.PelrinixInquiryTable.ViewMain.UpdateView();
            this.SetColWidths();
            // The footer height follows the row count. For example, one group total and one period
            // total give a height of 2.
            this.PelrinixInquiryTable.ViewMain.FootTextHeight = rowCount;
            this.SetFooterCellValue(footerCollection, rowCount);
        }

        /// <summary>
        /// 編集フッターのセルの値を設定する
        /// </summary>
        /// <param name="footerCollection">編集フッター対象データ</param>
        /// <param name="rowCount">編集フッターの高さ</param>
        private void SetFooterCellValue(List<BES5200> footerCollection, int rowCount)
        {
            // An empty list leaves the freshly built footer blank. Otherwise row i of the footer
            // shows entity i, so the order from FindFooterDisplayEntities (group rows first, then
            // period rows) is the order on screen.
            if (!footerCollection.Any()) return;
            for (var i = 0; i < rowCount; i++)
            {
                var entity = footerCollection[i];
                // Group-total rows get the grouping name plus "計", period-total rows get the
                // period-total label, and breakdown rows get no label.
                bool isBunrui = entity.DataKubun == BES5200.DataKubunType.ShiharaisakiBunruiKingaku;
                bool isGokei = entity.DataKubun == BES5200.DataKubunType.GokeiKingaku;
                
                string shiharaisaki = isBunrui ? KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, true) + "計" :
                                                isGokei ? "期 間  合 計" :
                                                        string.Empty;
                // Tax-rate breakdown rows leave the balance-type columns empty. The previous
                // balance is blanked explicitly, and the payment amount stays at 0 and is
                // formatted with the breakdown flag.
                bool isUchiwake = entity.IsZeiUchiwake();

                string entityZengetsuZandaka = isUchiwake ? string.Empty : entity.ZengetsuZandaka.GetDisplayString(Digit.Keta3, NumericEditType.Plain4);

                decimal shiharaigaku = default(decimal);
                string shiharaiChoseigaku = string.Empty;
                if (!isUchiwake)
                {
                    // When the adjustment column is enabled, the payment cell shows Shiharaigaku2
                    // and the adjustment cell its own amount. Otherwise the payment cell shows
                    // Shiharaigaku and the adjustment cell stays empty.
                    if (this.ReportController.CurrentCondition.IsShiharaiChoseigaku)
                    {
                        shiharaigaku = entity.Shiharaigaku2; // 支払額 + 支払調整額
                        shiharaiChoseigaku = entity.ShiharaiChoseigaku.GetDisplayString(Digit.Keta3, NumericEditType.Plain4);
                    }
                    else
                    {
                        shiharaigaku = entity.Shiharaigaku;
                    }
                }
                string entityShiharaigaku = shiharaigaku.GetDisplayString(Digit.Keta3, NumericEditType.Plain4, isUchiwake);

                string entityKurikoshi = entity.KurikoshiKingaku.GetDisplayString(Digit.Keta3, NumericEditType.Plain4, isUchiwake);

                string entityZeiritsu;
                // Only breakdown rows carry a tax-rate label. A rate of exactly 0.00 shows "非課税",
                // and any other rate is edited with the tax type and the system's reduced-rate
                // mark.
                if (isUchiwake)
                {
                    if (entity.ZeiRitsu == 0.00m)
                    {
                        entityZeiritsu = "非課税";
                    }
                    else
                    {
                        entityZeiritsu = KomokuEdit.EditZeiSyubetsu(entity.ZeiRitsu, entity.ShireZeiSyubetsu,
                            this.ReportController.SysInfo.KeigenZeiritsuMark);
                    }
                }
                else
                {
                    entityZeiritsu = string.Empty;
                }

                string entityShiredaka = entity.Shiredaka.GetDisplayString(Digit.Keta3, NumericEditType.Plain4);
                string entitySyohizei = entity.SyohizeiTo.GetDisplayString(Digit.Keta3, NumericEditType.Plain4);
                string entityZeikomiShiredaka = entity.ZeikomiShiredaka.GetDisplayString(Digit.Keta3, NumericEditType.Plain4);
                // The difference balance gets the controller's print mark appended. GetRowCopyData
                // appends it only when IsInsatsuFlg is set.
                string entitySashihikiZandaka = entity.SashihikiZandaka.GetDisplayString(Digit.Keta3, NumericEditType.Plain4, isUchiwake) + this.ReportController.GetInsatuMark(entity);

                // The label column's cells are CellType.None, so their text goes through FixText.
                // All other footer cells are set by name through SetFootCellValue.
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColShiharaisakiKey"].Cells["ShiharaisakiKeyCell" + (i + 1)].CellStyle.FixText = shiharaisaki;
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue("ZengetsuZandakaCell" + (i + 1), entityZengetsuZandaka);
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue("ShiharaiGakuCell" + (i + 1), entityShiharaigaku);
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue("ShiharaiChoseigakuCell" + (i + 1), shiharaiChoseigaku);
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KurikoshiKingakuCell" + (i + 1), entityKurikoshi);
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue("ZeiRitsuCell" + (i + 1), entityZeiritsu);
                // Tax-rate labels are left-aligned, overriding the Far alignment that
                // CreateFootColumnText gave every footer text cell.
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColZeiRitsu_KeigenZeiRitsuMark"].Cells["ZeiRitsuCell" + (i + 1)].CellStyle.Alignment = StringAlignment.Near;
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue("ShiredakaCell" + (i + 1), entityShiredaka);
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue("SyohizeiCell" + (i + 1), entitySyohizei);
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue("ZeikomiShiredakaCell" + (i + 1), entityZeikomiShiredaka);
                // Like the body cells, the internal-tax cell shows the same SyohizeiTo value as
                // the tax cell. SetColWidths decides which of the two columns is visible.
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue("UchiSyohizeiCell" + (i + 1), entitySyohizei);
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue("SashihikiZandakaCell" + (i + 1), entitySashihikiZandaka);
            }
        }
        
        /// <summary>
        /// 明細表示を更新します。
        /// </summary>
        private void UpdateViewData()
        {
            // The grid is emptied before the null check, so without a document it stays blank
            // instead of showing old rows.
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();
            if (this.ViewDocument == null) return;
            // DisplayEntity must be set before CanDisplay, because the footer count is based on
            // its first row's Key1 code.
            this.SetDisplayEntity();
            if (!this.CanDisplay(this.ViewDocument.DisplayEntity))
            {
                // When the footer would not fit, the grid is cleared and a message is shown only
                // in ungrouped mode. In grouped mode this method returns quietly, and
                // MainForm_TreeViewAfterSelect shows the same message for a node change.
                if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
                {
                    this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
                    this.PelrinixInquiryTable.ViewMain.ClearCellValues();
                    this.PelrinixInquiryTable.ViewMain.Rows.Clear();

                    this.SetMinimumSize();
                    TormetoMessageBox.ShowExclamation(
                        this,
                        "照会画面の行数が足りないため、税率別内訳を表示できません。" + "\r\n" +
                        "照会画面の行数を増やしてから、実行してください。",
                        this.ReportController.Caption
                    );
                }
                return;
            }
            // Only a display that passed the footer-room check reaches the row count, the footer
            // rebuild and the focus step.
            this.UpdateViewHelper();
        }

        private void SetDisplayEntity()
        {
            // Ungrouped mode: period-total rows are left out of the grid because the footer shows
            // them. With the breakdown on, the breakdown rows stay except the period-total
            // breakdown. With it off, every row for which IsZeiUchiwake is true is dropped.
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
            {
                this.ViewDocument.DisplayEntity = this.ReportController.CurrentCondition.IsZeiRitsuBetsuUchiwake
                           ? this.ViewDocument.ReportResult
                                    .Where(entity =>
                                        entity.DataKubun != BES5200.DataKubunType.GokeiKingaku &&
                                        entity.DataKubun != BES5200.DataKubunType.GokeiKingakuUchiwake)
                                    .ToList()
                           : this.ViewDocument.ReportResult
                                    .Where(entity =>
                                        entity.DataKubun != BES5200.DataKubunType.GokeiKingaku &&
                                        !entity.IsZeiUchiwake())
                                    .ToList();
            }
            else
            {
                // Grouped mode: only rows of the selected node's Key1 code are kept, and group and
                // period totals, including their breakdowns, are removed for the footer.
                // TreeViewSelectedNode must not be null here, because its Tag is read for every
                // row.
                this.ViewDocument.DisplayEntity = this.ReportController.CurrentCondition.IsZeiRitsuBetsuUchiwake
                           ? this.ViewDocument.ReportResult
                                    .Where(entity =>
                                        entity.Key1Code == (string)this.TreeViewSelectedNode.Tag &&
                                        entity.DataKubun != BES5200.DataKubunType.ShiharaisakiBunruiKingaku &&
                                        entity.DataKubun != BES5200.DataKubunType.ShiharaisakiBunruiKingakuUchiwake &&
                                        entity.DataKubun != BES5200.DataKubunType.GokeiKingaku &&
                                        entity.DataKubun != BES5200.DataKubunType.GokeiKingakuUchiwake)
                                    .ToList()
                            : this.ViewDocument.ReportResult
                                    .Where(entity =>
                                        entity.Key1Code == (string)this.TreeViewSelectedNode.Tag &&
                                        entity.DataKubun != BES5200.DataKubunType.ShiharaisakiBunruiKingaku &&
                                        entity.DataKubun != BES5200.DataKubunType.GokeiKingaku &&
                                        !entity.IsZeiUchiwake())
                                    .ToList();
            }
        }
        private void UpdateViewHelper()
        {
            // The row count is set only for a non-empty display, because the callers have already
            // reset it to 0.
            if (this.ViewDocument.DisplayEntity.Count > 0)
            {
                PelrinixInquiryTable.ViewMain.DataRowCount = ViewDocument.DisplayEntity.Count;
                UpdateKensu(ViewDocument.DisplayEntity);
            }

            this.PelrinixInquiryTable.ViewMain.TabStop = true;
            this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.End);
            // The footer is rebuilt after the rows, then the minimum size is adjusted. Focus goes
            // to the grid when ungrouped and to the tree when grouped.
            this.UpdateFooter();
            this.SetMinimumSize();

            if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
                this.PelrinixInquiryTable.ViewMain.Focus();
            else
                this.PelrinixInquiryTable.TreeView.Select();
        }

        /// <summary>
        /// 件数を更新します。
        /// </summary>
        /// <param name="displayEntity">件数を表示する明細情報</param>
        private void UpdateKensu(List<BES5200> displayEntity)
        {
            // A null list leaves the count label unchanged.
            if (displayEntity == null) return;

            // Only detail rows of kind Data are counted. Headings, subtotals and breakdown rows
            // are not, so 3 Data rows plus a Key2Midashi and a Key2Kingaku row show "3件".
            RecordCount.Text = string.Format("{0}件", displayEntity.Count(entity => entity.DataKubun == BES5200.DataKubunType.Data));
            this.StatusBar.Update();
        }

        /// <summary>
        /// 精算締日、期間の表示を更新します。
        /// </summary>
        private void UpdateSeisanShimebi()
        {
            // The closing day is loaded from the controller's RMSJyoken state. An empty
            // closing-day name counts as no closing day: the code entry is cleared and the range
            // is disabled.
            var seisanShimebiMei = this.ReportController.RMSJyoken.SeisanShimebiMei;
            if (string.IsNullOrEmpty(seisanShimebiMei))
            {
                RangeDate.Enabled = false;
                this.CodeSetSmb.CodeText = string.Empty;
                this.CodeSetSmb.NameText = string.Empty;
                return;
            }

            // The stored day is shown with two digits, so 5 becomes "05", as the code entry's
            // fill-zero setting expects. The period is then loaded from the same state.
            this.CodeSetSmb.CodeText =
                string.Format("{0:00}", this.ReportController.RMSJyoken.SeisanShimebi);
            this.CodeSetSmb.NameText = seisanShimebiMei;
            this.UpdateSeisanKikan();
        }

        /// <summary>
        /// 精算日の表示を更新します。
        /// </summary>
        private void UpdateSeisanbiRange()
        {
            // Each end is loaded from the condition separately, and an empty stored date defaults
            // to today.
            RangeDate.Enabled = true;
            RangeDate.FromIntDate =
                this.ReportController.CurrentCondition.SeisanbiFrom == IntDate.Empty
                ? IntDate.Today
                : this.ReportController.CurrentCondition.SeisanbiFrom;
            RangeDate.ToIntDate =
                this.ReportController.CurrentCondition.SeisanbiTo == IntDate.Empty
                ? IntDate.Today
                : this.ReportController.CurrentCondition.SeisanbiTo;
        }        

        /// <summary>
        /// 精算期間の表示を更新します。
        /// 支払締日コードが未入力だったらFALSEを返します。
        /// </summary>
        private bool UpdateSeisanKikan()
        {
            // Without a code there is no period: the command is disabled and false is returned.
            // ValidateCodeSetSmb passes this result on as its own.
            if (string.IsNullOrEmpty(this.CodeSetSmb.CodeText))
            {
                this.CommandKikanSelect.Enabled = false;
                return false;
            }
            // The range is enabled only to show the period, and it stays out of the tab order. Its
            // dates come from RMSJyoken, and the period command becomes available.
            RangeDate.TabStop = false;
            RangeDate.Enabled = true;
            RangeDate.FromIntDate = ReportController.RMSJyoken.SeisanKikanFrom;
            RangeDate.ToIntDate = ReportController.RMSJyoken.SeisanKikanTo;
            this.CommandKikanSelect.Enabled = true;
            return true;
        }

        #endregion

        #region フォームイベントハンドラ

        protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
        {
            // Switching nodes follows the same steps as UpdateViewData: clear, filter for the new
            // node, check that the footer fits, then display. This handler shows the too-few-rows
            // message in grouped mode as well.
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();
            if (this.ViewDocument == null) return;

            this.SetDisplayEntity();
            if (!this.CanDisplay(this.ViewDocument.DisplayEntity))
            {
                this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
                this.PelrinixInquiryTable.ViewMain.ClearCellValues();
                this.PelrinixInquiryTable.ViewMain.Rows.Clear();
                this.SetMinimumSize();
                TormetoMessageBox.ShowExclamation(
                    this,
                    "照会画面の行数が足りないため、税率別内訳を表示できません。" + "\r\n" +
                    "照会画面の行数を増やしてから、実行してください。",
                    this.ReportController.Caption
                );
                return;
            }

            this.UpdateViewHelper();
        }

        /// <summary>
        /// ビュー明細のセルデータ要求イベントを処理します。
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="args">イベントデータ</param>
        /// <remarks>
        /// 帳票照会で表示する項目が求められたときに発生します。
        /// 一覧型の照会画面を作成した場合は、このメソッドで項目の取得を制御します。
        /// </remarks>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // The grid can ask for rows beyond DisplayEntity. Those requests return with no value
            // set.
            if (this.ViewDocument == null) return;

            if (args.RowIndex >= this.ViewDocument.DisplayEntity.Count) return;

            var entity = this.ViewDocument.DisplayEntity[args.RowIndex];
            // Breakdown rows skip the balance-type cells in the branches below.
            bool isUchiwake = entity.IsZeiUchiwake();

            // 支払先列
            if (args.Name == "ShiharaisakiKeyCell")
            {
                // 区分Noが1「見出し」の場合
                if (entity.DataKubun == BES5200.DataKubunType.Key2Midashi)
                {
                    // 集計項目
                    if (this.ReportController.CurrentCondition.Key2 == KomokuID.BumonCode)
                    {
                        args.NewValue = "■" + KomokuEdit.EditFormBumonGroupCode(
                            this.ReportController.SysInfo.BumonKeta,
                            entity.Key2Code, entity.Key2Mei1);
                    }
                    else
                    {
                        args.NewValue = "■" + KomokuEdit.EditCode(
                            this.ReportController.CurrentCondition.Key2,
                            this.ReportController.SysInfo,
                            entity.Key2Code, entity.Key2Mei1);
                    }

                    return;
                }

                // 区分Noが10が「支払先別金額」の場合
                if (entity.DataKubun == BES5200.DataKubunType.Data &&
                    !string.IsNullOrEmpty(entity.ShiharaisakiCode))
                {
                    args.NewValue =
                        KomokuEdit.EditCode(
                            KomokuID.ShiharaisakiKey,
                            this.ReportController.SysInfo,
                            entity.ShiharaisakiCode,
                            entity.ShiharaisakiMei1,
                            entity.ShiharaisakiMei2);
                    return;
                }

                // 区分Noが20「分類計金額」の場合
                if (entity.DataKubun == BES5200.DataKubunType.Key2Kingaku)
                {
                    var cell = new TormetoRowCell(args.Name);
                    cell.CellStyle.Alignment = StringAlignment.Center;
                    args.RowCell = cell;

                    args.NewValue = "【" + KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key2,
                                                                   this.ReportController.SysInfo,
                                                                   true) + "計】";
                    return;
                }
            }
            else
            {
                // 区分Noが1「見出し」の場合は処理なし
                if (entity.DataKubun == BES5200.DataKubunType.Key2Midashi)
                {
                    // Heading rows leave every non-supplier cell empty.
                    return;
                }
                // 精算日
                if (args.Name == "SeisanbiCell" && !isUchiwake)
                {
                    // The settlement date shows the period-end date as an era-aware
                    // year-month-day, and an empty date leaves the cell blank.
                    if (entity.SeisanKikanSyuryo != IntDate.Empty)
                    {
                        args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo,
                            DateDisplayYearMonthDay, (int)entity.SeisanKikanSyuryo);
                    }
                }
                // 前月残高
                else if (args.Name == "ZengetsuZandakaCell" && !isUchiwake)
                {
                    args.NewValue = entity.ZengetsuZandaka.GetDisplayString(
                        Digit.Keta3, NumericEditType.Plain4);
                }
                // 支払額
                else if (args.Name == "ShiharaiGakuCell" && !isUchiwake)
                {
                    // The payment cell follows the same rule as the footer: Shiharaigaku2 while
                    // the adjustment column is enabled, plain Shiharaigaku otherwise.
                    if(this.ReportController.CurrentCondition.IsShiharaiChoseigaku)
                    {
                        args.NewValue = entity.Shiharaigaku2.GetDisplayString(
                            Digit.Keta3, NumericEditType.Plain4);
                    }
                    else
                    {
                        args.NewValue = entity.Shiharaigaku.GetDisplayString(
                            Digit.Keta3, NumericEditType.Plain4);
                    }
                }
                //支払調整額
                else if (args.Name == "ShiharaiChoseigakuCell" && !isUchiwake)
                {
                    args.NewValue = entity.ShiharaiChoseigaku.GetDisplayString(
                        Digit.Keta3, NumericEditType.Plain4);
                }
                // 繰越金額
                else if (args.Name == "KurikoshiKingakuCell" && !isUchiwake)
                {
                    args.NewValue = entity.KurikoshiKingaku.GetDisplayString(
                        Digit.Keta3, NumericEditType.Plain4);
                }
                else if (args.Name == "ZeiRitsuCell" && isUchiwake)
                {
                    // The tax-rate label appears only on breakdown rows. A rate of exactly 0.00
                    // shows "非課税".
                    args.NewValue = entity.ZeiRitsu == 0.00m ? "非課税"
                                    : KomokuEdit.EditZeiSyubetsu(
                                     entity.ZeiRitsu, entity.ShireZeiSyubetsu,
                                     this.ReportController.SysInfo.KeigenZeiritsuMark);
                }
                // 仕入高
                else if (args.Name == "ShiredakaCell")
                {
                    // The purchase and tax amounts are filled for every non-heading row, breakdown
                    // rows included.
                    args.NewValue = entity.Shiredaka.GetDisplayString(
                        Digit.Keta3, NumericEditType.Plain4);
                }
                // 消費税等
                // 内消費税等
                else if (args.Name == "SyohizeiCell" || args.Name == "UchiSyohizeiCell")
                {
                    // Both tax columns show SyohizeiTo. Column visibility decides which one the
                    // user sees.
                    args.NewValue = entity.SyohizeiTo.GetDisplayString(
                        Digit.Keta3, NumericEditType.Plain4);
                }
                // 税込仕入高
                else if (args.Name == "ZeikomiShiredakaCell")
                {
                    args.NewValue = entity.ZeikomiShiredaka.GetDisplayString(
                        Digit.Keta3, NumericEditType.Plain4);
                }
                // 差引残高
                else if (args.Name == "SashihikiZandakaCell" && !isUchiwake)
                {
                    // The print mark is always appended in the grid, unlike the copy path, which
                    // checks IsInsatsuFlg.
                    args.NewValue = entity.SashihikiZandaka.GetDisplayString(
                        Digit.Keta3, NumericEditType.Plain4) + this.ReportController.GetInsatuMark(entity);
                }
                else
                {
                    // 区分Noが10が「支払先別金額」でない場合は処理なし
                    if (entity.DataKubun != BES5200.DataKubunType.Data) return;
                    // 残高調整
                    if (args.Name == "ZandakaChoseiCell")
                    {
                        // Adjustment amounts are formatted with the extra flag set to true, and a
                        // null or empty result becomes an empty string.
                        var str = entity.ZandakaChosei.GetDisplayString(
                            Digit.Keta3, NumericEditType.Plain4, true);
                        args.NewValue = str.IsNullOrEmpty() ? string.Empty : str;
                    }
                    // 支払予定
                    else if (args.Name == "ShiharaiYoteibiCell")
                    {
                        // A payment date appears only when the difference balance is positive. A
                        // balance of 0 or below leaves the cell blank.
                        if(entity.SashihikiZandaka > 0)
                        {
                            args.NewValue = KomokuEdit.EditDate( this.ReportController.SysInfo.Nengo,
                                DateDisplayYearMonthDay,
                                entity.ShiharaiYoteibi,
                                DateDisplayStyle.ShortDateDay);
                        }
                    }
                    // 支払方法
                    else if(args.Name == "ShiharaiHohoCell")
                    {
                        // The payment method appears only for a positive balance whose payment
                        // type is none of Furikomi, TerminalFurikomi or Furikae.
                        if (entity.SashihikiZandaka > 0
                            && entity.ShiharaiSyubetsu != PaymentType.Furikomi
                            && entity.ShiharaiSyubetsu != PaymentType.TerminalFurikomi
                            && entity.ShiharaiSyubetsu != PaymentType.Furikae)
                        {
                            args.NewValue = this.ReportController.GetShiharaiHoho(entity);                            
                        }
                    }
                    // 伝票枚数
                    else if(args.Name == "DenpyoMaisuCell")
                    {
                        // The raw count goes into the numeric, comma-formatted cell that
                        // InitializeView set up.
                        args.NewValue = entity.DenpyoMaisu;
                    }
                    // 消費税調整額
                    else if (args.Name == "SyohizeiChoseigakuCell")
                    {
                        var str = entity.Hosei.GetDisplayString(
                            Digit.Keta3, NumericEditType.Plain4, true);
                        args.NewValue = str.IsNullOrEmpty() ? string.Empty : str;
                    }
                }
            }
        }

        #endregion
        /// <summary>
        /// 支払締日参照ボタンのクリックイベントを処理するメソッドです。
        /// </summary>
        /// <param name="sender">イベントのオブジェクトです。</param>
        /// <param name="e">イベントのデータです。</param>
        private void CodeSetSmb_ClickReferButton2(object sender, CancelEventArgs e)
        {
            // A cancelled closing-day dialog sets e.Cancel so the code set keeps its state. After
            // OK the code, name and period are reloaded from RMSJyoken.
            DialogResult result =
                this.ReportController.ShowShimebiSelectDialog(this, this.CodeSetSmb.ReferButton);
            if (result != DialogResult.OK)
            {
                e.Cancel = true;
                return;
            }

            this.UpdateSeisanShimebi();
        }        

        /// <summary>
        /// 締日の検証を行います。
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">検証イベントパラメータ</param>
        private void CodeSetSmb_CodeTextValidating2(object sender, ValidatingEventArgs e)
        {
            // Leaving the field triggers the full check, and a failure cancels the event with
            // AutoRestore on. Other triggers in OutputA only clear the closing-day state when the
            // code is empty.
            if (e.Trigger == ValidatingTrigger.LostFocus)
            {
                // 入力データのチェック処理に失敗の場合は、フォーカス制御します
                if (!this.ValidateCodeSetSmb())
                {
                    CodeSetSmb.AutoRestore = true;
                    e.Cancel = true;
                }
                return;
            }
            if (this.ReportController.CurrentCondition.OutputTarget == OutputTargetRMSJ.OutputA)
            {
                if (this.CodeSetSmb.CodeText.IsNullOrEmpty())
                {
                    this.ClearRMSJyoken();
                }
            }
        }
        /// <summary>
        /// 締日を検証します。
        /// </summary>
        /// <returns>検証に成功した場合はTrue、そうでない場合はFalse</returns>
        private bool ValidateCodeSetSmb()
        {
            // While the condition dialog is open, an empty code passes so the dialog's own flow is
            // not blocked. Other empty codes fail the parse below.
            bool isEmpty = this.CodeSetSmb.CodeText.IsNullOrEmpty();
            if (this.m_IsConditionDialogOpening && isEmpty) return true;

            short newSeisanShimebi = -1;
            if (short.TryParse(CodeSetSmb.CodeText.Trim(), out newSeisanShimebi))
            {

                // Code 0 is rejected with a message even though it parses.
                if (newSeisanShimebi == 0)
                {
                    TormetoMessageBox.ShowExclamation(this, string.Format("{0}締日00コードは入力できません。", "支払"), this.ReportController.Caption);
                    return false;
                }

                // Re-entering the stored day, for example "15" when 15 is stored, restores the
                // stored name and period instead of asking the controller again, so a period the
                // user picked stays in place.
                if (newSeisanShimebi == this.ReportController.RMSJyoken.SeisanShimebi)
                {
                    // 締日が変更されていない場合、精算期間をそのままにしておく
                    this.RestoreRMSJyoken();
                    return true;
                }
            }
            else
            {
                // Text that does not parse, including an empty code, shows a missing-input
                // message, clears the closing-day state and switches AutoRestore off.
                TormetoMessageBox.ShowExclamation(this, string.Format("{0}締日が未入力です。", "支払"), this.ReportController.Caption);
                this.ClearRMSJyoken();
                this.CodeSetSmb.BackupCodeText();
                this.CodeSetSmb.NameTextWithEmptyCode = string.Empty;
                this.CodeSetSmb.AutoRestore = false;
                return false;
            }

            // A new day goes to the controller by its text. If the controller rejects it,
            // validation fails. If it accepts, the name and period come from the updated
            // RMSJyoken.
            if (!this.ReportController.SetShimebi(this, CodeSetSmb.CodeText))
            {
                return false;
            }
            CodeSetSmb.NameText = this.ReportController.RMSJyoken.SeisanShimebiMei;
            return UpdateSeisanKikan();
        }
        private void RestoreRMSJyoken()
        {
            // Puts back the stored code, name and period, using explicit casts from the stored
            // dates to DateTime, and enables the range and the period command.
            this.CodeSetSmb.CodeText =
                string.Format("{0:00}", this.ReportController.RMSJyoken.SeisanShimebi);
            this.CodeSetSmb.NameText =
                this.ReportController.RMSJyoken.SeisanShimebiMei;
            this.RangeDate.Enabled = true;
            this.RangeDate.FromDate = (DateTime)this.ReportController.RMSJyoken.SeisanKikanFrom;
            this.RangeDate.ToDate = (DateTime)this.ReportController.RMSJyoken.SeisanKikanTo;
            this.CommandKikanSelect.Enabled = true;
        }
        private void ClearRMSJyoken()
        {
            // Clears the code and name and disables both the range and the period command, which
            // is the same empty state that UpdateSeisanShimebi sets.
            CodeSetSmb.CodeText = string.Empty;
            CodeSetSmb.NameText = string.Empty;
            RangeDate.Enabled = false;
            CommandKikanSelect.Enabled = false;
        }
        #region コマンド・メソッド

        #region 初期化

        /// <summary>
        /// コントロールの作成時に、期間選択メニューを追加します。
        /// </summary>
        protected override void OnCreateControl()
        {
            // The menu item is created once the control handle exists, after the base setup.
            base.OnCreateControl();

            //期間選択メニューの追加
            this.KikanSelectMenu = new ToolStripMenuItem("期間選択(&Q)...");
            // The command is added here as well as in InitializeComponent; the menu item is then
            // bound to the same command so it follows its Enabled state. The menu item is placed
            // under the edit menu.
            this.CommandManager.CommandItems.Add(this.CommandKikanSelect);
            this.CommandManager.SetCommandItem(this.KikanSelectMenu, CommandKikanSelect);
            // The item is appended to the base form's edit menu.
            var menu =
                this.EditMenu;
            menu.DropDownItems.Add(this.KikanSelectMenu);

            // The command starts disabled. Only a valid closing-day code enables it, through
            // UpdateSeisanKikan or RestoreRMSJyoken.
            this.CommandKikanSelect.Enabled = false;
        }

        #endregion

        #region メニューから検索(TORMETO.Controls.Command.Search) / メニューオン:第一精算期間選択

        protected override void OnCommand(TormetoCommandItem commandItem)
        {
            // Both the button and the menu item arrive here through the shared command. The dialog
            // is anchored to the button, and every other command goes to the base.
            if (commandItem == this.CommandKikanSelect)
            {
                this.ShowRangeSelectDialog(this.ButtonRangeSelect);
                return;
            }

            base.OnCommand(commandItem);
        }

        #endregion

        #region メニューの更新 / メニューオン:第一精算期間選択
        /// <summary>
        /// メニューの使用可否を更新します。
        /// </summary>
        protected override void OnUpdateCommandUI(TormetoCommandItem commandItem)
        {

            // The period command is visible only in OutputA. Its enabled state is left as the
            // closing-day code logic set it, and the base update is not applied to it.
            if (commandItem == this.CommandKikanSelect)
            {
                commandItem.Visible = this.ReportController.CurrentCondition.OutputTarget ==
                                      OutputTargetRMSJ.OutputA;
                return;
            }

            base.OnUpdateCommandUI(commandItem);
        }
        #endregion

        #region メニューから帳票条件 / メニューオン:帳票条件

        /// <summary>
        /// メニューから帳票条件を選択した時の処理を行います。
        /// </summary>
        protected override void OnEditCondition()
        {
            // The flag is set only for the length of the base condition dialog, so
            // ValidateCodeSetSmb accepts an empty code during it.
            this.m_IsConditionDialogOpening = true;
            base.OnEditCondition();
            this.m_IsConditionDialogOpening = false;
        }

        #endregion

        #region フォームの入力項目チェック

        /// <summary>
        /// フォーム上の入力項目を検証します。
        /// </summary>
        /// <returns>失敗：False  / 成功：True</returns>
        public override bool ValidateFormItemValues()
        {
            // In OutputA a partially typed code is completed and validated first. On failure focus
            // returns to the code entry and the form is reported as invalid.
            if (this.ReportController.CurrentCondition.OutputTarget
                == OutputTargetRMSJ.OutputA)
            {
                this.CodeSetSmb.CompleteCodeText();
                if (!ValidateCodeSetSmb())
                {
                    CodeSetSmb.Focus();
                    return false;
                }
            }

            // The date range is finalised in both modes before the base validation runs.
            this.RangeDate.CompleteCurrent();
            this.RangeDate.Exchange();

            return base.ValidateFormItemValues();
        }

        #endregion

        #region フォームイベントハンドラ

        /// <summary>
        /// フォームの表示時に、日付入力の暦と初期フォーカス位置を設定します。
        /// </summary>
        /// <param name="e">System.EventArgs</param>
        protected override void OnShown(EventArgs e)
        {
            // The era setting and first-focus rule are applied again before the base shows the
            // form, so they are set even before the first ShowCondition.
            this.RangeDate.CalendarStyle = this.ReportController.SysInfo.Nengo;
            this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
            base.OnShown(e);
        }

        #endregion

        #region 帳票詳細設定 / メニューオン:印刷
        /// <summary>
        /// 帳票詳細設定メニューを選択した時の処理を行います。
        /// </summary>
        protected override void OnOutputSettings()
        {

            // 変更前の帳票条件を取得します。
            BES5200Condition beforeCondition =
                this.ReportController.CurrentCondition.Clone();

            // The current widths are saved before the dialog so that any width changes the user
            // made in the grid go into the settings being edited.
            PutColWidths();

            // 呼び出し元の帳票詳細設定(表示項目設定)を呼び出します。
            DialogResult result =
                ReportController.ShowItemSelectDialog(this);
            // A cancelled settings dialog changes nothing.
            if (result != DialogResult.OK)
            {
                return;
            }

            // The possibly changed visibility settings are applied right away. The data is
            // reworked only when results exist.
            SetColWidths();
            if (this.ViewDocument == null)
                return;
            // The condition from before the dialog, cloned above, is compared by Equals with the
            // current one. Only a difference leads to any rework of the display.
            if (this.ViewDocument.ReportResult.Count == 0)
                return;

            //帳票条件を取得します。
            var afterCondition = this.ReportController.CurrentCondition;

            // 変更前の帳票条件と比較します。
            if (beforeCondition.Equals(afterCondition) == false)
            {
                // 設定が変更されていた場合は帳票情報を
                // 再検索し画面更新を行います。
                var displayEntities = this.ViewDocument.DisplayEntity;

                // Switching the tax-rate breakdown changes which rows exist. ReportResult is
                // therefore rebuilt from AllResult through CreateDisplayData before the
                // footer-room check.
                if(beforeCondition.IsZeiRitsuBetsuUchiwake != afterCondition.IsZeiRitsuBetsuUchiwake)
                {
                    this.ViewDocument.ReportResult.Clear();
                    displayEntities = this.ReportController.CreateDisplayData(this.ViewDocument.AllResult);
                    this.ViewDocument.ReportResult.AddRange(displayEntities);
                }
                
                // With the breakdown unchanged, the check uses the current DisplayEntity. Too
                // little room clears the grid and shows the same message as the other display
                // paths.
                if(!this.CanDisplay(displayEntities))
                {
                    this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
                    this.PelrinixInquiryTable.ViewMain.ClearCellValues();
                    this.PelrinixInquiryTable.ViewMain.Rows.Clear();
                    this.SetMinimumSize();
                    TormetoMessageBox.ShowExclamation(
                        this,
                        "照会画面の行数が足りないため、税率別内訳を表示できません。" + "\r\n" +
                        "照会画面の行数を増やしてから、実行してください。",
                        this.ReportController.Caption
                    );
                    return;
                }
                // UpdateViewData filters again and rebuilds the rows and footer for the new
                // settings.
                UpdateViewData();
            }
        }
        #endregion
        /// <summary>
        /// The visible rows plus the footer height must cover every footer total plus one header
        /// line. For example, 3 rows plus a footer of 1 give 4, while 4 totals need 5, so the
        /// display is refused.
        /// </summary>
        private bool CanDisplay(IEnumerable<BES5200> displayEntities)
        {
            return this.PelrinixInquiryTable.ViewMain.ViewRowCount + this.PelrinixInquiryTable.ViewMain.FootTextHeight
                >= this.FindFooterDisplayEntities(displayEntities).Count() + 1/*header*/;
        }
        private IEnumerable<BES5200> FindFooterDisplayEntities(IEnumerable<BES5200> displayEntities)
        {
            // The Key1 code is taken from the first display row. In grouped mode all display rows
            // share the selected node's code.
            var key1Code = displayEntities.First().Key1Code;
            // Group totals count only in grouped mode and only for that Key1 code. Their breakdown
            // rows are added when the tax-rate breakdown is on.
            var gokeiEntities = this.ViewDocument.ReportResult.Where(entity =>
                this.ReportController.CurrentCondition.Key1 != KomokuID.None
                && entity.Key1Code == key1Code
                && (entity.DataKubun == BES5200.DataKubunType.ShiharaisakiBunruiKingaku
                    || this.ReportController.CurrentCondition.IsZeiRitsuBetsuUchiwake
                       && entity.DataKubun == BES5200.DataKubunType.ShiharaisakiBunruiKingakuUchiwake
               ));
            // Period totals are always included, and their breakdown rows are added when the
            // breakdown is on.
            var kikanEntities = this.ViewDocument.ReportResult.Where(entity =>
                entity.DataKubun == BES5200.DataKubunType.GokeiKingaku
                || this.ReportController.CurrentCondition.IsZeiRitsuBetsuUchiwake 
                    && entity.DataKubun == BES5200.DataKubunType.GokeiKingakuUchiwake
            );

            // Group rows come before period rows, which decides the top-to-bottom order of the
            // footer in SetFooterCellValue.
            return gokeiEntities.Concat(kikanEntities);
        }

        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            // The base supplies the displayed text of each requested cell. Only non-empty entries
            // are replaced below with copy-friendly values from the row's entity, so blank cells
            // stay blank.
            List<string> resultValue = base.GetRowCopyData(rowIndex, targetCellNames);
            var meisai = new BES5200();
            // The row index is used directly on DisplayEntity, the same list that the grid's rows
            // were built from.
            meisai = this.ViewDocument.DisplayEntity[rowIndex];

            int i = 0;
            foreach (string CellName in targetCellNames)
            {
                if (!resultValue[i].IsNullOrEmpty())
                {
                    switch (CellName)
                    {
                        // Dates are copied as yyyy/MM/dd, whatever era format the screen uses.
                        case "SeisanbiCell"://精算日
                            resultValue[i] = meisai.SeisanKikanSyuryo.ToString("yyyy/MM/dd");
                            break;
                        case "ZengetsuZandakaCell"://前月残高
                            resultValue[i] = meisai.ZengetsuZandaka.GetCopyValueString(Digit.Keta3);
                            break;
                        case "ShiharaiGakuCell": //支払額
                            // The copied payment follows the same choice between Shiharaigaku2 and
                            // Shiharaigaku as the grid.
                            decimal shiharaigaku = this.ReportController.CurrentCondition.IsShiharaiChoseigaku ? meisai.Shiharaigaku2 : meisai.Shiharaigaku;
                            resultValue[i] = shiharaigaku.GetCopyValueString(Digit.Keta3);
                            break;
                        case "ShiharaiChoseigakuCell": //支払調整額
                            resultValue[i] = meisai.ShiharaiChoseigaku.GetCopyValueString(Digit.Keta3);
                            break;
                        case "KurikoshiKingakuCell": //繰越金額
                            resultValue[i] = meisai.KurikoshiKingaku.GetCopyValueString(Digit.Keta3);
                            break;
                        case "ShiredakaCell": //仕入高
                            resultValue[i] = meisai.Shiredaka.GetCopyValueString(Digit.Keta3);
                            break;
                        case "SyohizeiCell":
                        case "UchiSyohizeiCell": //消費税等
                            resultValue[i] = meisai.SyohizeiTo.GetCopyValueString(Digit.Keta3);
                            break;
                        case "ZeikomiShiredakaCell": //税込仕入高
                            resultValue[i] = meisai.ZeikomiShiredaka.GetCopyValueString(Digit.Keta3);
                            break;
                        case "SashihikiZandakaCell": //差引残高
                            string insatsuMark = string.Empty;
                            // The print mark is added to the copied balance only when IsInsatsuFlg
                            // is set.
                            if (this.ReportController.CurrentCondition.IsInsatsuFlg)
                            {
                                insatsuMark = this.ReportController.GetInsatuMark(meisai);
                            }
                            resultValue[i] = meisai.SashihikiZandaka.GetCopyValueString(Digit.Keta3) + (insatsuMark.IsNullOrEmpty() ? string.Empty : insatsuMark);
                            break;
                        case "ZandakaChoseiCell": //残高調整
                            resultValue[i] = meisai.ZandakaChosei.GetCopyValueString(Digit.Keta3);
                            break;
                        case "ShiharaiYoteibiCell": //支払予定
                            resultValue[i] = meisai.ShiharaiYoteibi.ToString("yyyy/MM/dd");
                            break;
                        case "SyohizeiChoseigakuCell": //消費税調整額
                            resultValue[i] = meisai.Hosei.GetCopyValueString(Digit.Keta3);
                            break;
                    }
                }
                // The index moves in step with targetCellNames, so the result list must have at
                // least as many entries as there are names.
                i++;
            }

            return resultValue;
        }

        protected override void ExecuteZoom(int row)
        {
            // After the base step the dialog opens for the display row at the same index.
            base.ExecuteZoom(row);
            this.ZoomRowData(this.ViewDocument.DisplayEntity[row]);
        }

        protected override bool GetZoomEnabled()
        {
            // Zoom additionally requires the selected row to be a detail or detail-breakdown row.
            // Headings and totals cannot be zoomed.
            if (!base.GetZoomEnabled()) return false;

            // The top of the selected area is used as the row index into DisplayEntity.
            Rectangle selectedArea = PelrinixInquiryTable.ViewMain.SelectedArea;
            int selectedRow = selectedArea.Y;

            var rowData = this.ViewDocument.DisplayEntity[selectedRow];
            if (rowData.DataKubun == BES5200.DataKubunType.Data
                || rowData.DataKubun == BES5200.DataKubunType.DataUchiwake)
            {
                return true;
            }
            return false;
        }

        private void ZoomRowData(BES5200 rowData)
        {
            // The detail dialog gets the row and the current condition plus the form's program,
            // caller, client and receiver identifiers. It is shown modally and disposed when the
            // using block ends.
            using (S5200ShiharaiDialog zoomDialog = new S5200ShiharaiDialog(rowData, this.ReportController.CurrentCondition))
            {
                zoomDialog.ProgramId = ProgramId;
                zoomDialog.CallerId = CallerId;
                zoomDialog.ClientGuid = ClientGuid;
                zoomDialog.CallReceiver = CallReceiver;
                zoomDialog.ShowDialog(this);
            }
        }
        #endregion
    }
}
