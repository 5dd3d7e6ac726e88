/*
 * Base form for report inquiry screens: it lays out the condition panel, the inquiry table, the
 * function bar and the status bar, and hands report work to IPelrinixReportController. On load the
 * controller reads the print conditions; the form then builds the condition controls and the
 * table, records the initial widths, and fills in the conditions and saved widths; on show it
 * calls ShowInitialView. Derived screens override the empty virtual hooks, while the internal
 * Notify methods mark a calculation starting, finishing, showing nothing or failing. The flags
 * m_ShowingCondition, m_ClearingTree, m_PrintWaitsForView and m_ErrorShown keep change handlers,
 * tree events, printing and error display consistent across those calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Table;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 帳票の照会画面（メイン画面）の基本クラスです。上に条件、中に照会の表、下にファンクションバーと状態バーを置きます。
    /// ランチャーから起動され、表示すると印刷条件画面を開いて、計算した結果を表に表示します。
    /// </summary>
    public partial class PelrinixReportViewFormBase : Form, IClientProcess
    {
        #region 画面部品

        /// <summary>条件欄と照会の表を載せるパネル</summary>
        protected TormetoPanel tormetoPanel1;

        /// <summary>条件欄</summary>
        protected TormetoPanel panel2;

        /// <summary>照会の表のパネル</summary>
        protected Panel panelInquiryTable;

        /// <summary>照会の表</summary>
        protected PelrinixInquiryTable PelrinixInquiryTable;

        /// <summary>再計算ボタン</summary>
        protected TormetoButton ButtonCalc;

        /// <summary>ファンクションバー</summary>
        protected TormetoFunctionBar FunctionBar;

        /// <summary>状態バー</summary>
        protected StatusStrip StatusBar;

        /// <summary>状態バーのメッセージ</summary>
        protected ToolStripStatusLabel StatusMessage;

        /// <summary>状態バーの件数</summary>
        protected ToolStripStatusLabel RecordCount;

        /// <summary>
        /// A marquee bar, hidden until ProgressBarVisible turns it on during a calculation.
        /// </summary>
        private ToolStripProgressBar m_ProgressBar;

        /// <summary>空白（コピーの見出しから空白を除くため）</summary>
        protected readonly Regex SpaceRegex = new Regex(@"[\s\u3000]+");

        #endregion

        #region コンストラクタ

        /// <summary>コンストラクタ</summary>
        public PelrinixReportViewFormBase()
        {
            this.tormetoPanel1 = new TormetoPanel();
            this.panel2 = new TormetoPanel();
            this.panelInquiryTable = new Panel();
            this.PelrinixInquiryTable = new PelrinixInquiryTable();
            this.ButtonCalc = new TormetoButton();
            this.FunctionBar = new TormetoFunctionBar();
            this.StatusBar = new StatusStrip();
            this.StatusMessage = new ToolStripStatusLabel();
            this.RecordCount = new ToolStripStatusLabel();
            this.m_ProgressBar = new ToolStripProgressBar() { Style = ProgressBarStyle.Marquee, Visible = false };

            // Layout is suspended while docking and children are set up, then resumed without an
            // immediate layout pass.
            this.SuspendLayout();
            this.ButtonCalc.Text = "再計算(&R)";
            this.ButtonCalc.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ButtonCalc.Click += this.ButtonCalc_Click;
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Height = 64;
            this.panel2.Controls.Add(this.ButtonCalc);
            this.PelrinixInquiryTable.Dock = DockStyle.Fill;
            // DoubleClickCell goes to a private method that calls the virtual
            // ViewMainDoubleClickCell, and click, key and resize go through lambdas, so overrides
            // of the virtual hooks take effect without re-subscribing.
            this.PelrinixInquiryTable.ViewMain.DemandCellData += this.ViewMain_DemandCellData;
            this.PelrinixInquiryTable.ViewMain.DoubleClickCell += this.ViewMain_DoubleClickCell;
            this.PelrinixInquiryTable.ViewMain.ClickCell += (sender, e) => this.ViewMainClickCell(sender, e);
            this.PelrinixInquiryTable.ViewMain.KeyDown += (sender, e) => this.ViewMainKeyDown(sender, e);
            this.PelrinixInquiryTable.ViewMain.ColumnUserResized += (sender, e) => this.ViewMain_ColumnUserResized(sender, e);
            // Tree selections raised while NotifyViewStarting clears the tree are dropped here, as
            // they are in the TreeViewAfterSelect wrappers.
            this.PelrinixInquiryTable.TreeView.AfterSelect += (sender, e) => { if (!this.m_ClearingTree) this.MainForm_TreeViewAfterSelect(sender, e); };
            this.panelInquiryTable.Dock = DockStyle.Fill;
            this.panelInquiryTable.Controls.Add(this.PelrinixInquiryTable);
            this.tormetoPanel1.Dock = DockStyle.Fill;
            // The table is added before panel2 so it sits in front; WinForms docks back to front,
            // so panel2 takes the top strip first and the table fills what remains.
            this.tormetoPanel1.Controls.Add(this.panelInquiryTable);
            this.tormetoPanel1.Controls.Add(this.panel2);
            this.FunctionBar.Dock = DockStyle.Bottom;
            this.StatusMessage.Spring = true;
            this.StatusMessage.TextAlign = ContentAlignment.MiddleLeft;
            this.StatusBar.Items.AddRange(new ToolStripItem[] { this.StatusMessage, this.m_ProgressBar, this.RecordCount });
            // Added in this order, the status strip (docked at the bottom by default) docks first,
            // the function bar docks above it, and the main panel fills the rest.
            this.Controls.Add(this.tormetoPanel1);
            this.Controls.Add(this.FunctionBar);
            this.Controls.Add(this.StatusBar);
            // Function keys are registered once here; properties such as RecalcVisible and
            // PrintSupport later find them by key.
            this.AddFunctionCommand(FunctionKey.F2, "条件", (sender, e) => this.OnEditCondition());
            this.AddFunctionCommand(FunctionKey.F5, "再計算", (sender, e) => this.OnEditRecalc());
            this.AddFunctionCommand(FunctionKey.F6, "出力設定", (sender, e) => this.OnOutputSettings());
            // Must follow the F6 registration, because this setter looks the command up.
            this.OutputSettingsVisible = false;
            this.AddFunctionCommand(FunctionKey.F9, "印刷", (sender, e) => this.OnFilePrint());
            this.AddFunctionCommand(FunctionKey.F10, "PDF", (sender, e) => this.OnFilePdf());
            this.AddFunctionCommand(FunctionKey.F12, "閉じる", (sender, e) => this.Close());
            // KeyPreview makes the form receive key events before the focused control does.
            this.KeyPreview = true;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Builds a function-bar command for the key, wires its click handler and appends it to
        /// FunctionBar.
        /// </summary>
        private void AddFunctionCommand(FunctionKey key, string text, EventHandler click)
        {
            TormetoFunctionCommand command = new TormetoFunctionCommand() { FunctionKey = key, Text = text };
            command.Click += click;
            this.FunctionBar.Commands.Add(command);
        }

        #endregion

        #region IClientProcess

        /// <summary>起動のGUID</summary>
        public Guid ClientGuid { get; set; }

        /// <summary>プログラムID</summary>
        public string ProgramId { get; set; }

        /// <summary>呼び出しの受け手（ランチャー）</summary>
        public IClientCallReceiver CallReceiver { get; set; }

        /// <summary>呼出元ID</summary>
        public string CallerId { get; set; }

        #endregion

        #region プロパティ

        /// <summary>帳票のコントローラー</summary>
        public IPelrinixReportController ReportController { get; set; }

        /// <summary>画面に表示しているドキュメント</summary>
        public IViewDocument ViewDocument
        {
            // Null whenever no controller is set or the controller has no document yet.
            get { return this.ReportController != null ? this.ReportController.ViewDocument : null; }
        }

        /// <summary>計算中の表示をするなら true</summary>
        public bool ProgressBarVisible
        {
            get { return this.m_ProgressBar.Visible; }
            set { this.m_ProgressBar.Visible = value; }
        }

        #endregion

        #region 起動と終了

        /// <summary>
        /// 印刷条件を読み込み、表と条件欄を用意します。読み込めなければ画面を閉じます。見出しはランチャーのメニューの名前です。
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad runs first so Load handlers see the form before the layout adjustments
            // below.
            base.OnLoad(e);
            // 表（Fill）は上の欄（Top）より前に置きます。デザイナーが後ろに回すと（Z4A00）、表が先に全体を埋めて上の欄の下に隠れます。
            int top = this.tormetoPanel1.Controls.GetChildIndex(this.panel2, false);
            // GetChildIndex with false returns -1 instead of throwing when panel2 is not a child,
            // which skips the move. Example: panel2 at 0 and the table at 1 puts the table at 0
            // and pushes panel2 to 1.
            if (top >= 0 && this.tormetoPanel1.Controls.GetChildIndex(this.panelInquiryTable, false) > top)
            {
                this.tormetoPanel1.Controls.SetChildIndex(this.panelInquiryTable, top);
            }
            // 上の欄の前に重ねて置いた部品（Z4A00 の日付欄など）が表の見出しにかからないよう、上の欄をその下まで伸ばします。
            for (int i = this.tormetoPanel1.Controls.GetChildIndex(this.panel2) - 1; i >= 0; i--)
            {
                Control control = this.tormetoPanel1.Controls[i];
                // Only freely placed controls count; docked ones, including the table now in
                // front, are skipped. Example: panel2 with Top 0 and Height 64 and a field with
                // Bottom 80 and a bottom margin of 3 gives a Height of 83.
                if (control.Dock == DockStyle.None)
                {
                    this.panel2.Height = Math.Max(this.panel2.Height, control.Bottom + control.Margin.Bottom - this.panel2.Top);
                }
            }
            if (this.CallReceiver != null)
            {
                // A null caption from the launcher keeps the designer's title.
                this.Text = this.CallReceiver.GetCaption(this.ClientGuid) ?? this.Text;
            }
            // In the designer or without a controller, only the layout adjustments and the caption
            // apply.
            if (this.DesignMode || this.ReportController == null)
            {
                return;
            }
            // If the controller cannot load the conditions, Close is posted with BeginInvoke so it
            // runs after OnLoad returns rather than in the middle of loading.
            if (!this.ReportController.Load())
            {
                this.BeginInvoke(new MethodInvoker(this.Close));
                return;
            }
            // Order matters: controls, then the table, then the width snapshot taken from the
            // freshly built table, before the saved widths overwrite them.
            this.InitializeControls();
            this.InitializeTable();
            this.RememberInitialWidths();
            // 条件欄を入れてから、読み込んだ列幅（保存した幅、なければ既定の幅）を表に入れます（印刷条件により表の列を作り直す画面があります）。
            this.InitializeFormItemValues();
            this.SetColWidths();
        }

        /// <summary>表を用意します（InitializeMainView から。帳票は InitializeMainView か InitializeView を替えます）。</summary>
        protected virtual void InitializeTable()
        {
            this.InitializeMainView();
        }

        /// <summary>印刷条件を画面に表示している間は true（条件欄の変化で計算し直しません）</summary>
        private bool m_ShowingCondition;

        /// <summary>計算のエラーを画面が（ShowBusinessError で）表示したら true</summary>
        private bool m_ErrorShown;

        /// <summary>表示したら印刷条件画面を開きます（OK なら印刷条件を表示して計算します）。</summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Skipped when the controller has no KomokuColumnList, the same check OnFormClosing
            // uses.
            if (!this.DesignMode && this.ReportController != null && this.ReportController.KomokuColumnList != null)
            {
                this.ReportController.ShowInitialView(this);
            }
        }

        /// <summary>閉じる前に列幅を戻し、印刷条件を保存します。</summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (this.ReportController != null && this.ReportController.KomokuColumnList != null)
            {
                // Widths are taken out before Closing so the controller can save them along with
                // the conditions.
                this.PutColWidths();
                if (!this.ReportController.Closing())
                {
                    // A false result from Closing keeps the form open.
                    e.Cancel = true;
                }
            }
            // Called after Cancel may have been set, so FormClosing handlers see it.
            base.OnFormClosing(e);
        }

        /// <summary>ファンクションキーをファンクションバーに渡します。</summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Keys that the function bar handles are consumed and go no further.
            if (this.FunctionBar.ProcessFunctionKey(keyData))
            {
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        #region 条件と計算

        /// <summary>今の列幅を取り出してから印刷条件画面を開き、閉じたら印刷条件を画面に表示します（ファンクションキーの「条件」）。</summary>
        protected virtual void OnEditCondition()
        {
            // Current widths are captured first, because the conditions chosen in the dialog can
            // lead to columns being rebuilt.
            this.PutColWidths();
            this.ReportController.ShowConditionDialog(this);
        }

        /// <summary>印刷条件を画面に表示します（印刷条件画面の OK の後、計算の前）。表示の間の条件欄の変化では計算し直しません。</summary>
        internal void ShowConditionQuietly()
        {
            // While this is set, ReCalcValue_Changed ignores changes caused by filling in the
            // fields, so showing the conditions neither clears the table nor blocks printing;
            // finally resets it even if ShowCondition throws.
            this.m_ShowingCondition = true;
            try
            {
                this.ShowCondition();
            }
            finally
            {
                this.m_ShowingCondition = false;
            }
        }

        /// <summary>帳票を印刷します（ファンクションキーの「印刷」）。</summary>
        protected virtual void OnFilePrint()
        {
            this.ReportController.ShowOutputConditionDialog(this, OutputMethodType.Printer);
        }

        /// <summary>帳票を PDF に出力します（ファンクションキーの「PDF」）。</summary>
        protected virtual void OnFilePdf()
        {
            this.ReportController.ShowOutputConditionDialog(this, OutputMethodType.PdfFile);
        }

        /// <summary>印刷条件を画面（条件欄と見出し）に表示し、表の列をその条件に合わせます。印刷条件画面を閉じた後に呼ばれます。</summary>
        public virtual void ShowCondition()
        {
            // Fields come first, then widths, because filling in the conditions can rebuild the
            // columns that the widths apply to.
            this.InitializeFormItemValues();
            this.SetColWidths();
        }

        /// <summary>条件欄の部品を用意します（印刷条件を読み込んだ後、表を作る前に呼ばれます）。</summary>
        protected virtual void InitializeControls()
        {
        }

        /// <summary>表の件数の表示を更新します（計算の結果を表示用ドキュメントに入れた後、計算の終わりを知らせる前に呼ばれます）。</summary>
        protected virtual void UpdateRowCount()
        {
        }

        /// <summary>出力する項目や桁数を設定します（ファンクションキーの「出力設定」）。出力項目の選択画面を開き、OK なら表の列を選んだ項目に合わせます。</summary>
        protected virtual void OnOutputSettings()
        {
            // Widths are saved before the dialog and reapplied only on OK; cancelling leaves the
            // table as it was.
            this.PutColWidths();
            if (this.ReportController.ShowItemSelectDialog(this) == DialogResult.OK)
            {
                this.SetColWidths();
            }
        }

        /// <summary>利用者が表の列幅を変えたら呼ばれます（表はこの後に e.IncreasedWidth だけ幅を変えます）。</summary>
        protected virtual void ViewMain_ColumnUserResized(object sender, ColumnUserResizedEventArgs e)
        {
        }

        /// <summary>左のツリーで選ぶ項目が変わったら呼ばれます。</summary>
        protected virtual void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
        {
        }

        /// <summary>選んだ行の元の伝票などを開けるなら true（既定は表の行を選んでいれば true）</summary>
        protected virtual bool GetZoomEnabled()
        {
            // Example: with 5 data rows, a Y from 0 to 4 enables zoom; a Y of -1 or 5 does not,
            // and no row does while there is no document.
            int row = this.PelrinixInquiryTable.ViewMain.SelectedArea.Y;
            return this.ViewDocument != null && 0 <= row && row < this.PelrinixInquiryTable.ViewMain.DataRowCount;
        }

        /// <summary>行の元の伝票などを開きます。</summary>
        /// <param name="row">表の行</param>
        protected virtual void ExecuteZoom(int row)
        {
        }

        private void ViewMain_DoubleClickCell(object sender, CellEventArgs e)
        {
            // Forwards to the virtual hook so overrides replace the default zoom.
            this.ViewMainDoubleClickCell(sender, e);
        }

        /// <summary>表の行をダブルクリックしたとき（既定は行の元の伝票などを開きます）</summary>
        protected virtual void ViewMainDoubleClickCell(object sender, CellEventArgs e)
        {
            if (this.GetZoomEnabled())
            {
                this.ExecuteZoom(this.PelrinixInquiryTable.ViewMain.SelectedArea.Y);
            }
        }

        private void Recalculate()
        {
            // On failed validation nothing is copied, the progress bar is not shown and no
            // calculation starts.
            if (!this.ValidateFormItemValues())
            {
                return;
            }
            this.RetrieveFormItemValues();
            this.ProgressBarVisible = true;
            // The progress bar is turned off again by NotifyViewCompleted, NotifyViewNotShown or
            // DisplayConstraintError.
            this.ReportController.DisplayView();
        }

        private void ButtonCalc_Click(object sender, EventArgs e)
        {
            this.OnEditRecalc();
        }

        /// <summary>再計算（ファンクションキーと再計算ボタン）。条件欄の値で計算し直します。</summary>
        protected virtual void OnEditRecalc()
        {
            this.Recalculate();
        }

        /// <summary>条件欄の値が変わったら OnReCalcValueChanged を呼びます。</summary>
        protected void ReCalcValue_Changed(object sender, EventArgs e)
        {
            // Ignored before the first document exists and while ShowConditionQuietly fills in the
            // fields.
            if (this.ReportController != null && this.ReportController.ViewDocument != null && !this.m_ShowingCondition)
            {
                this.OnReCalcValueChanged();
            }
        }

        /// <summary>
        /// 計算に関わる条件欄の値が変わったときの処理。表示中の表は条件に合わなくなるので消します（再計算で計算し直します）。
        /// 印刷・PDF は計算した条件で出すので、次の計算が終わるまで使えなくします。
        /// </summary>
        protected virtual void OnReCalcValueChanged()
        {
            if (this.IsDisplayData())
            {
                this.ClearView(false);
            }
            // Setting m_PrintWaitsForView lets NotifyViewCompleted turn printing back on after the
            // next successful calculation.
            this.PrintEnabled = false;
            this.m_PrintWaitsForView = true;
        }

        /// <summary>条件欄の変化で印刷・PDF を止めているなら true（次の計算が終わったら使えるようにします）</summary>
        private bool m_PrintWaitsForView;

        /// <summary>照会の表を用意します（表の行を空にします。帳票がこの後に列を作ります）。</summary>
        protected virtual void InitializeView()
        {
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
        }

        /// <summary>照会の表の列を消してから、InitializeView で作り直します。</summary>
        protected virtual void InitializeMainView()
        {
            // All three column collections are emptied before InitializeView, so columns from an
            // earlier build are not kept.
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Clear();
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Clear();
            this.PelrinixInquiryTable.ViewMain.FootColumns.Clear();
            this.InitializeView();
        }

        /// <summary>印刷条件を条件欄に入れます。</summary>
        protected virtual void InitializeFormItemValues()
        {
        }

        /// <summary>条件欄の値を印刷条件に入れます。</summary>
        protected virtual void RetrieveFormItemValues()
        {
        }

        /// <summary>条件欄の値を確かめます。</summary>
        public virtual bool ValidateFormItemValues()
        {
            // Always passes unless overridden.
            return true;
        }

        /// <summary>保存された列幅を表に入れます。</summary>
        protected virtual void SetColWidths()
        {
        }

        /// <summary>表の列幅を保存用に取り出します。</summary>
        protected virtual void PutColWidths()
        {
        }

        /// <summary>表示する行がないとき（対象データなし、起動時の印刷条件画面のキャンセル）：計算中の表示を止め、次に計算して表示するまで印刷・PDF は使えません。</summary>
        internal void NotifyViewNotShown()
        {
            this.ProgressBarVisible = false;
            this.PrintEnabled = false;
            this.m_PrintWaitsForView = true;
        }

        /// <summary>
        /// Ends a calculation: it hides the progress bar, updates the count and printing on
        /// success, then runs ViewCompleted even on cancel. Example: a success with no added rows
        /// and nothing displayed turns printing on (if it was waiting), and then NotifyViewNotShown
        /// turns it off again, leaving it waiting.
        /// </summary>
        internal void NotifyViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            this.ProgressBarVisible = false;
            if (!cancel)
            {
                // 受け取った行を件数・ツリーに反映してから、完了を知らせます。
                this.UpdateRowCount();
                // Printing is switched on only when a condition change or an empty result switched
                // it off; otherwise PrintEnabled is left as it is.
                if (this.m_PrintWaitsForView)
                {
                    this.PrintEnabled = true;
                    this.m_PrintWaitsForView = false;
                }
            }
            this.ViewCompleted(cancel, viewDocument);
            // A null document skips the empty-result check.
            if (!cancel && viewDocument != null && viewDocument.AddedRecordCount == 0 && !this.IsDisplayData())
            {
                this.NotifyViewNotShown();
            }
        }

        internal void NotifyViewStarting()
        {
            // 前の計算の表示（行・合計・ツリー・件数）を消します。対象データがなければ、何も残しません。画面のモード（消込など）は続けます。
            // 項目を消すことは選び直しではありません（Mono のツリーは消すときにも AfterSelect を起こします）。
            this.m_ClearingTree = true;
            try
            {
                this.ClearRows();
            }
            finally
            {
                this.m_ClearingTree = false;
            }
        }

        internal void NotifyRowCount()
        {
            // Refreshes the count through the same virtual hook that NotifyViewCompleted uses.
            this.UpdateRowCount();
        }

        internal void NotifyConstraintError(object obj)
        {
            // 断られた計算の表は空です（前の計算の行を残しません）。
            // 画面が DisplayConstraintError で計算のエラー（キー・出力範囲の断りなど）を表示しなければ、ここで表示します。
            this.ClearView(false);
            // Reset before the hook so that only a ShowBusinessError call made during this error
            // counts.
            this.m_ErrorShown = false;
            this.DisplayConstraintError(obj);
            BusinessResult result = obj as BusinessResult;
            // An override that displays the error itself without ShowBusinessError leaves the flag
            // false, and a BusinessResult with a message is then shown again here.
            if (!this.m_ErrorShown && result != null && !string.IsNullOrEmpty(result.ErrorMessage))
            {
                this.ShowBusinessError(result);
            }
        }

        /// <summary>計算が終わったら呼ばれます。</summary>
        protected virtual void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // A cancelled calculation does not repaint the table.
            if (!cancel)
            {
                this.UpdateViewData();
            }
        }

        /// <summary>計算がエラーになったら呼ばれます。</summary>
        protected virtual void DisplayConstraintError(object obj)
        {
            // Overrides that skip base leave the progress bar as it is.
            this.ProgressBarVisible = false;
        }

        /// <summary>業務エラーを表示します。</summary>
        protected void ShowBusinessError(BusinessResult result)
        {
            // The flag is set before the box is shown, so NotifyConstraintError knows an error was
            // displayed.
            this.m_ErrorShown = true;
            TormetoBusinessErrorBox.Show(this, result);
        }

        /// <summary>表を描き直します。</summary>
        protected void UpdateViewData()
        {
            this.PelrinixInquiryTable.ViewMain.UpdateView();
        }

        /// <summary>表のセルの値を求められたら呼ばれます。</summary>
        protected virtual void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
        }

        #endregion

        #region 表の列

        /// <summary>固定の文字を表示するセルを作ります。</summary>
        protected TormetoCell CreateCellFixText(string name, string text)
        {
            // Fixed-text cells are always centred.
            TormetoCell cell = new TormetoCell(name, CellType.FixText);
            cell.CellStyle.FixText = text;
            cell.CellStyle.Alignment = StringAlignment.Center;
            return cell;
        }

        /// <summary>文字を表示するセルを作ります。</summary>
        protected TormetoCell CreateCellText(string name, StringAlignment alignment)
        {
            TormetoCell cell = new TormetoCell(name, CellType.Text);
            cell.CellStyle.Alignment = alignment;
            return cell;
        }

        /// <summary>数値を表示するセルを作ります。</summary>
        protected TormetoCell CreateCellNumber(string name, StringAlignment alignment)
        {
            TormetoCell cell = new TormetoCell(name, CellType.Number);
            cell.CellStyle.Alignment = alignment;
            return cell;
        }

        /// <summary>列の幅を利用者が変えられるようにします。</summary>
        protected void SetUserResize(TormetoColumnCollection columns)
        {
            foreach (TormetoColumn column in columns)
            {
                // Both flags are set on every column in the collection.
                column.AllowUserResize = true;
                column.CanResize = true;
            }
        }

        /// <summary>行のコピーの見出し</summary>
        protected virtual List<string> GetRowCopyHeaderList()
        {
            // No headers unless overridden.
            return new List<string>();
        }

        /// <summary>
        /// 行のコピーの値。既定では表に表示している文字です。
        /// </summary>
        protected virtual List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            List<string> values = new List<string>();
            foreach (string name in targetCellNames)
            {
                // Defaults to column 0 when no body column has a cell with this name.
                int columnIndex = 0;
                TormetoColumnCollection columns = this.PelrinixInquiryTable.ViewMain.BodyColumns;
                for (int i = 0; i < columns.Count; i++)
                {
                    // Takes the first column whose Cells[name] is not null. Example: for names A
                    // and B, with A in column 2 and B in no column, the indexes used are 2 and 0.
                    if (columns[i].Cells[name] != null)
                    {
                        columnIndex = i;
                        break;
                    }
                }
                DemandCellEventArgs args = new DemandCellEventArgs(rowIndex, columnIndex, name, null);
                // Calls the handler the view uses for cell values, so copied values come from the
                // same source as the display.
                this.ViewMain_DemandCellData(this.PelrinixInquiryTable.ViewMain, args);
                // A null value becomes an empty string, so the list has exactly one entry per
                // name.
                values.Add(args.NewValue == null ? string.Empty : args.NewValue.ToString());
            }
            return values;
        }

        #endregion
    }
}
