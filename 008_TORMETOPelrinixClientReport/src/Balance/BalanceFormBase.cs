/*
 * Base window for a balance report: the user enters a totalling term, the controller totals the
 * data on a worker thread, and the BalanceView grid shows the result. A derived class passes in a
 * BalanceControllerBase, which holds the condition, the settings and the totalled rows (Targets);
 * the form reads and writes all of this through the controller. Calls run in a fixed order: the
 * constructor maps commands to handlers, Load initializes the controller and then the grid, and
 * Shown copies the term into the date range and may open the condition dialog. Only the latest
 * background run is tracked, in m_CalculateTask and m_CancellationTokenSource. A new run or the
 * Escape key cancels the run in progress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.UITools;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Pelrinix.Common;
using System.Threading;
using System.Threading.Tasks;
using TORMETO.Controls;
using System.ComponentModel;
using TORMETO.Pelrinix.Client.Report.Properties;


namespace TORMETO.Pelrinix.Client.Report.Balance
{
    public class BalanceFormBase : ClientBase, IClientProcess, IOutputMainForm
    {
        /// <summary>
        /// Only builds the designer controls. The protected constructor chains here first so the
        /// command items exist before they are used as dictionary keys.
        /// </summary>
        private BalanceFormBase()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// コントローラを指定して初期化します。
        /// </summary>
        /// <param name="controller">コントローラ</param>
        protected BalanceFormBase(BalanceControllerBase controller) : this()
        {
            // Everything the form shows or edits later is read from this controller, so it has to
            // be set before Load.
            m_Controller = controller;

            // Keys are the command item instances created by InitializeComponent. Command items
            // missing from this map, such as Cut, Copy, Paste, Help and Refer, do nothing in
            // CommandManager_Command. The method groups are bound now, so ClientProcessInfo must
            // already be non-null here, and ActivateLauncherMenu stays bound to that instance.
            m_Commands = new Dictionary<TormetoCommandItem, Action>()
            {
                { CommandClose, this.ExecuteFileClose },
                { CommandPrint, this.ExecuteFilePrint },
                { CommandPreview, this.ExecuteFilePreview },
                { CommandPrintSetting, this.ExecuteFilePrintSetting },
                { CommandCondition, this.ExecuteEditCondition },
                { CommandRecalc, this.ExecuteEditRecalc },
                { CommandRowCopy, () =>
                    {
                        // The lambda builds the copy text when the command fires, so it copies the
                        // rows selected at that moment.
                        ClipboardHelper.SetDataObject(BalanceView.CreateRowCopyText(), this, m_Controller.ClientProcessInfo);
                    }
                },
                { CommandAllSelect, BalanceView.SelectAllRow },
                { CommandOutputSettings, this.ExecuteEditOutputItems },
                { CommandActiveMenu, m_Controller.ClientProcessInfo.ActivateLauncherMenu }
            };

            // Only these two commands get their Enabled state recomputed. The grid decides whether
            // row copy and select all are available.
            m_UpdateUICommands = new Dictionary<TormetoCommandItem, Func<bool>>()
            {
                { CommandRowCopy, () => BalanceView.EnabledRowCopy },
                { CommandAllSelect, () => BalanceView.EnabledAllSelect }
            };
        }

        /// <summary>
        /// クライアント呼出しIDを取得、設定する。
        /// </summary>
        /// <value>IDを入力</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string CallerId
        {
            // None of these four properties stores anything on the form. Each reads or writes the
            // controller's ClientProcessInfo, and they are hidden from designer serialization so
            // the designer never touches the controller.
            get { return m_Controller.ClientProcessInfo.CallerId; }
            set { m_Controller.ClientProcessInfo.CallerId = value; }
        }

        /// <summary>
        /// 呼出し元クライアントを取得、設定する。
        /// </summary>
        /// <value>呼出し元クライアント</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IClientCallReceiver CallReceiver
        {
            get { return m_Controller.ClientProcessInfo.CallReceiver; }
            set { m_Controller.ClientProcessInfo.CallReceiver = value; }
        }

        /// <summary>
        /// 起動元の識別ＩＤを取得、設定する。
        /// </summary>
        /// <value>識別ＩＤ</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Guid ClientGuid
        {
            get { return m_Controller.ClientProcessInfo.ClientGuid; }
            set { m_Controller.ClientProcessInfo.ClientGuid = value; }
        }

        /// <summary>
        /// プログラムＩＤを取得、設定する。
        /// </summary>
        /// <value>プログラムID</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ProgramId
        {
            get { return m_Controller.ClientProcessInfo.ProgramId; }
            set { m_Controller.ClientProcessInfo.ProgramId = value; }
        }

        /// <summary>
        /// フォームが閉じられる前の処理
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            // The controller has a veto. If its Closing returns false, the close is cancelled, but
            // the column widths are saved either way.
            base.OnClosing(e);

            if (!m_Controller.Closing())
            {
                e.Cancel = true;
            }

            BalanceView.SaveColumnWidth(m_Controller.ClientProcessInfo);
        }

        /// <summary>
        /// Shown イベントの処理
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // The range control must show the condition's term before the optional dialog reads it
            // back in ShowConditionDialog.
            SetCalculateTerm(m_Controller.Condition);

            // The condition dialog opens by itself only when the condition requests loading at
            // start-up and the launch test on ClientProcessInfo passes.
            if (m_Controller.Condition.LoadOnInit && ClTool.IsGenerallyLaunched(m_Controller.ClientProcessInfo))
            {
                ShowConditionDialog();
            }
        }

        /// <summary>
        /// 集計期間を設定します。
        /// </summary>
        /// <param name="condition">取引先別試算表条件</param>
        private void SetCalculateTerm(BalanceConditionBase condition)
        {
            // Explicit casts from the condition's stored dates into the DateTime properties of the
            // range control.
            RangeDateCalcTerm.FromDate = (DateTime)condition.CalcDateFrom;
            RangeDateCalcTerm.ToDate = (DateTime)condition.CalcDateTo;
        }

        /// <summary>
        /// The progress bar and the record count share one place in the status bar. Showing one
        /// always hides the other.
        /// </summary>
        private bool ProgressBarVisible
        {
            get { return ToolStripProgressBar.Visible; }
            set
            {
                ToolStripProgressBar.Visible = value;
                RecordCount.Visible = !ToolStripProgressBar.Visible;
            }
        }

        /// <summary>
        /// 集計期間を取得する。
        /// </summary>
        /// <returns>集計期間</returns>
        private Tuple<IntDate, IntDate> RetrieveCalculateTerm()
        {
            // Commits any value still being typed in the range control, so a half-edited date is
            // not lost when the term is read.
            RangeDateCalcTerm.CompleteCurrent();
            return new Tuple<IntDate, IntDate>((IntDate)RangeDateCalcTerm.FromDate, (IntDate)RangeDateCalcTerm.ToDate);
        }

        /// <summary>
        /// 集計期間を検証します。
        /// </summary>
        /// <returns>集計期間が正しいか。</returns>
        private bool ValidateCalculateTerm()
        {
            // Commits the typed value and calls Exchange before any date is compared.
            RangeDateCalcTerm.CompleteCurrent();
            RangeDateCalcTerm.Exchange();

            // The test is inclusive, so a From date equal to DelYMD fails and only a later one
            // passes. From is checked first, so when both dates fail only From gets the message
            // and focus.
            if (RangeDateCalcTerm.FromIntDate <= m_Controller.SysInfo.DelYMD)
            {
                TORMETO.UITools.TormetoMessageBox.ShowExclamation(this, "「データ削除日」以前の日付は指示できません。"
                    , this.m_Controller.ClientProcessInfo.Caption);
                RangeDateCalcTerm.FocusFrom();
                return false;
            }

            if (RangeDateCalcTerm.ToIntDate <= m_Controller.SysInfo.DelYMD)
            {
                TORMETO.UITools.TormetoMessageBox.ShowExclamation(this, "「データ削除日」以前の日付は指示できません。"
                    , this.m_Controller.ClientProcessInfo.Caption);
                RangeDateCalcTerm.FocusTo();
                return false;
            }

            return true;
        }

        /// <summary>
        ///	画面を再表示します。
        /// </summary>
        private void RefleshView()
        {
            // Resets the form to the controller's condition. The term is copied back, old results
            // are cleared in both the controller and the grid, and the columns are rebuilt from
            // the current view settings.
            SetCalculateTerm(m_Controller.Condition);

            m_Controller.ClearValue();
            BalanceView.ClearValue();

            BalanceView.Initialize(m_Controller.ViewColumnSettings, m_Controller.SysInfo, m_Controller.Condition, m_Controller.ClientProcessInfo, m_Controller.Condition.SystemKubun);
        }

        /// <summary>
        /// 印刷権限をチェックします。
        /// </summary>
        /// <param name="owner">オーナーウィンドウ</param>
        /// <returns>権限状態</returns>
        private bool HasPermission(IWin32Window owner)
        {
            // Checks the "output" permission for this ProgramId. The message uses the owner passed
            // in, so when called from the condition dialog it appears over that dialog.
            bool hasPermission = m_Controller.ClientProcessInfo.HasPermission("output", this.ProgramId);

            if (!hasPermission)
            {
                TORMETO.UITools.TormetoMessageBox.ShowExclamation(owner, "権限がないため実行できません。", this.m_Controller.ClientProcessInfo.Caption);
            }

            return hasPermission;
        }

        /// <summary>
        /// フォームのロード時の処理
        /// </summary>
        private void BalanceFormBase_Load(object sender, EventArgs e)
        {
            // The controller must initialize first, because SysInfo, Condition and
            // ViewColumnSettings are read right below.
            this.m_Controller.Initialize(this, components);

            RangeDateCalcTerm.CalendarStyle = m_Controller.SysInfo.CalendarStyle;
            RangeDateCalcTerm.FirstFocusItem = InputDateSettingProfile.GetInputDateSetting(m_Controller.ClientProcessInfo).FirstFocusCondition;

            this.RangeDateCalcTerm.DateChangedFrom += RangeDateCalcTerm_Changed;
            this.RangeDateCalcTerm.DateChangedTo += RangeDateCalcTerm_Changed;

            // The grid takes the panel's size before it lays out its columns.
            BalanceView.Size = PanelBalanceView.Size;
            BalanceView.Initialize(m_Controller.ViewColumnSettings, m_Controller.SysInfo, m_Controller.Condition, m_Controller.ClientProcessInfo, m_Controller.Condition.SystemKubun);
            // The grid can ask for a recalculation itself, and that request takes the same path as
            // F5 and the button.
            this.BalanceView.Recalc += this.BalanceView_Recalc;
            this.BalanceView.ChangeRecordCount += this.BalanceView_ChangeRecordCount;
        }

        /// <summary>
        /// Any change to either date drops the current figures, so the grid never shows totals for
        /// a term other than the one on screen.
        /// </summary>
        private void RangeDateCalcTerm_Changed(object sender, EventArgs e)
        {
            this.m_Controller.ClearValue();
            BalanceView.ClearValue();
        }

        private void BalanceView_ChangeRecordCount(object sender, BalanceView.ChangeRecordCountEventArgs e)
        {
            // Zero leaves the label blank, and for example 12 shows as "12件". Update repaints the
            // status bar at once instead of waiting for the next paint.
            this.RecordCount.Text = e.RecordCount == 0 ? string.Empty : string.Format("{0}件", e.RecordCount);
            this.StatusBar.Update();
        }

        /// <summary>
        /// 「集計開始」のイベント処理
        /// </summary>
        private void ButtonCalc_Click(object sender, EventArgs e)
        {
            this.ExecuteEditRecalc();
        }

        private void BalanceView_Recalc(object sender, EventArgs e)
        {
            this.ExecuteEditRecalc();
        }

        /// <summary>
        /// フォームのキー入力時の処理
        /// </summary>
        private void BalanceFormBase_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                // Escape does something only while a run is still in progress. Cancel only sets
                // the flag that the awaiting code checks afterwards.
                if (m_CalculateTask != null && !m_CalculateTask.IsCompleted)
                {
                    m_CancellationTokenSource.Cancel();
                }
            }
        }

        private void CommandManager_Command(object sender, CommandItemEventArgs e)
        {
            // Unmapped command items are ignored here.
            if (m_Commands.ContainsKey(e.CommandItem))
            {
                m_Commands[e.CommandItem]();
            }
        }

        private void CommandManager_UpdateCommandUI(object sender, CommandItemEventArgs e)
        {
            if (m_UpdateUICommands.ContainsKey(e.CommandItem))
            {
                // Command items without an entry keep whatever Enabled value they already have.
                e.CommandItem.Enabled = m_UpdateUICommands[e.CommandItem]();
            }
        }

        private void ExecuteFileClose()
        {
            this.Close();
        }

        private void ExecuteFilePrint()
        {
            // Print and Preview follow the same order: permission check, then term validation,
            // then the term is handed to the controller before output. A failed check stops the
            // whole action.
            if (!this.HasPermission(this))
            {
                return;
            }

            if (!this.ValidateCalculateTerm())
            {
                return;
            }

            var calculateTerm = this.RetrieveCalculateTerm();
            this.m_Controller.SetCalculateTerm(calculateTerm.Item1, calculateTerm.Item2);

            this.m_Controller.Output(this);
        }

        private void ExecuteFilePreview()
        {
            if (!this.HasPermission(this))
            {
                return;
            }

            if (!this.ValidateCalculateTerm())
            {
                return;
            }

            var calculateTerm = this.RetrieveCalculateTerm();
            this.m_Controller.SetCalculateTerm(calculateTerm.Item1, calculateTerm.Item2);

            this.m_Controller.Preview(this);
        }

        /// <summary>
        /// Printer settings need only the output permission. The term is not validated.
        /// </summary>
        private void ExecuteFilePrintSetting()
        {
            if (!this.HasPermission(this))
            {
                return;
            }

            this.m_Controller.PrintSettings(this);
        }

        /// <summary>
        /// Runs only when the typed term passes validation. ShowConditionDialog itself skips this
        /// check, because it is also called from OnShown.
        /// </summary>
        private void ExecuteEditCondition()
        {
            if (!this.ValidateCalculateTerm())
            {
                return;
            }

            this.ShowConditionDialog();
        }

        /// <summary>
        /// Async void, so an exception after an await is not returned to any caller. The handlers
        /// below show their own message boxes instead of throwing.
        /// </summary>
        private async void ShowConditionDialog()
        {
            // Hands the typed term to the controller before the dialog controller is created from
            // it.
            var calculateTerm = this.RetrieveCalculateTerm();
            this.m_Controller.SetCalculateTerm(calculateTerm.Item1, calculateTerm.Item2);

            IBalanceConditionDialogController dialogController = this.m_Controller.CreateBalanceConditionDialogController();

            using (BalanceConditionDialog form = new BalanceConditionDialog(dialogController))
            {
                // Both subscriptions end with the dialog, which the using block disposes.
                form.PrinterOrElseClicked += this.BalanceConditionDialog_PrinterOrElseClicked;
                form.OutputItemsInput += this.BalanceConditionDialog_OutputItemsInput;

                // Only OK with OutputCategoryType.None goes on to total on screen. Cancel, or OK
                // with any other output category, returns after the dialog is disposed.
                if (form.ShowDialog(this) != DialogResult.OK || m_Controller.Condition.OutputCategoryType != OutputCategoryType.None)
                {
                    return;
                }
            }

            // A run still in progress is cancelled and awaited before the new one starts, so two
            // runs never write results at the same time.
            if (m_CalculateTask != null && !m_CalculateTask.IsCompleted)
            {
                m_CancellationTokenSource.Cancel();
                await m_CalculateTask;
            }

            // The dialog may have changed the condition, so its term is copied back into the range
            // control.
            this.SetCalculateTerm(m_Controller.Condition);

            BalanceView.ClearValue();

            // Shows the progress bar only if its hosted ProgressBar control exists.
            if (this.ToolStripProgressBar.ProgressBar != null)
            {
                ProgressBarVisible = true;
            }

            // The local copy is captured by the continuation, so it disposes the source it created
            // even if a later run has already replaced the field.
            var cancellationTokenSource = new CancellationTokenSource();
            m_CancellationTokenSource = cancellationTokenSource;
            BusinessEntityResult<List<BEBalance>> beResult = new BusinessEntityResult<List<BEBalance>>();
            Exception calculateError = null;
            // Runs the totalling off the UI thread. The token only stops a task that has not yet
            // started; the controller call itself is not handed the token. The ContinueWith runs
            // whatever the outcome, so awaiting m_CalculateTask never rethrows a failure; the
            // failure is kept in calculateError, and the result is read from beResult.
            m_CalculateTask = Task.Run(() => beResult = m_Controller.EditCondition(dialogController.Condition), cancellationTokenSource.Token)
                .ContinueWith((task) =>
                {
                    if (task.IsFaulted) calculateError = task.Exception.GetBaseException();
                    cancellationTokenSource.Dispose();
                    cancellationTokenSource = null;
                });

            await m_CalculateTask;

            // The form may have been closed during the await. In that case the controller's
            // Closing is called and no control is touched.
            if (this.IsDisposed)
            {
                m_Controller.Closing();
                return;
            }

            ProgressBarVisible = false;

            // Because the token does not stop a run that has already started, a run cancelled by
            // Escape or by a newer run still finishes. This check then discards its result.
            if (m_CancellationTokenSource.IsCancellationRequested)
            {
                return;
            }

            if (calculateError != null)
            {
                TormetoMessageBox.ShowExclamation(this, calculateError.Message, m_Controller.ClientProcessInfo.Caption);
                return;
            }

            // A result with error status goes to the business error box and does not reach the
            // grid.
            if (beResult.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this, beResult, m_Controller.ClientProcessInfo.Caption);
                return;
            }

            // The columns are rebuilt before the values are set, because the dialog may have
            // changed the condition. With no target rows the empty grid is still filled, and the
            // message follows.
            BalanceView.Initialize(m_Controller.ViewColumnSettings, m_Controller.SysInfo, m_Controller.Condition, m_Controller.ClientProcessInfo, m_Controller.Condition.SystemKubun);
            BalanceView.SetValue(m_Controller.Targets, m_Controller.SysInfo, m_Controller.Condition, false);
            if (!m_Controller.Targets.Any())
            {
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", m_Controller.ClientProcessInfo.Caption);
                RangeDateCalcTerm.FocusFrom();
            }
        }

        /// <summary>
        /// Lets the condition dialog open the output-item editor with itself as owner.
        /// </summary>
        private void BalanceConditionDialog_OutputItemsInput(object sender, BalanceConditionDialog.OutputItemsInputEventArgs e)
        {
            this.m_Controller.EditOutputItems(e.Owner);
        }

        private void BalanceConditionDialog_PrinterOrElseClicked(object sender, ConditionEventArgs e)
        {
            // The sender is the condition dialog, so the permission message and the output both
            // use the dialog as owner.
            var form = (Form)sender;
            if (!this.HasPermission(form))
            {
                return;
            }

            // Resets the main form to the controller's condition and clears the old figures before
            // output starts.
            this.RefleshView();

            this.m_Controller.Output(form);
        }

        /// <summary>
        /// Any run in progress is cancelled and awaited before validation, so a rejected term still
        /// stops the earlier run. Unlike the condition path, the columns are not rebuilt, and empty
        /// results return before SetValue.
        /// </summary>
        private async void ExecuteEditRecalc()
        {
            if (m_CalculateTask != null && !m_CalculateTask.IsCompleted)
            {
                m_CancellationTokenSource.Cancel();
                await m_CalculateTask;
            }

            if (!this.ValidateCalculateTerm())
            {
                return;
            }

            var calculateTerm = this.RetrieveCalculateTerm();
            m_Controller.SetCalculateTerm(calculateTerm.Item1, calculateTerm.Item2);

            this.BalanceView.ClearValue();

            if (this.ToolStripProgressBar.ProgressBar != null)
            {
                ProgressBarVisible = true;
            }

            var cancellationTokenSource = new CancellationTokenSource();
            m_CancellationTokenSource = cancellationTokenSource;
            BusinessEntityResult<List<BEBalance>> beResult = new BusinessEntityResult<List<BEBalance>>();
            Exception calculateError = null;
            // Calls the controller's Recalculate, which needs no dialog condition. Failures and
            // the result come back through calculateError and beResult.
            m_CalculateTask = Task.Run(() => beResult = m_Controller.Recalculate(), cancellationTokenSource.Token)
                .ContinueWith((task) =>
                {
                    if (task.IsFaulted) calculateError = task.Exception.GetBaseException();
                    cancellationTokenSource.Dispose();
                    cancellationTokenSource = null;
                });

            await m_CalculateTask;

            // Closing during the run leaves the controls alone, as in ShowConditionDialog.
            if (this.IsDisposed)
            {
                m_Controller.Closing();
                return;
            }

            ProgressBarVisible = false;

            // A cancelled run that still finished has its result discarded here.
            if (m_CancellationTokenSource.IsCancellationRequested)
            {
                return;
            }

            if (calculateError != null)
            {
                TormetoMessageBox.ShowExclamation(this, calculateError.Message, m_Controller.ClientProcessInfo.Caption);
                return;
            }

            if (beResult.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this, beResult, m_Controller.ClientProcessInfo.Caption);
                return;
            }

            // With no rows the grid stays cleared from the start of the run, and focus goes to the
            // From date.
            if (!m_Controller.Targets.Any())
            {
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", m_Controller.ClientProcessInfo.Caption);
                RangeDateCalcTerm.FocusFrom();
                return;
            }

            this.BalanceView.SetValue(m_Controller.Targets, m_Controller.SysInfo, m_Controller.Condition, false);
        }

        private void ExecuteEditOutputItems()
        {
            // Anything other than OK leaves the grid unchanged.
            if (m_Controller.EditOutputItems(this) != DialogResult.OK)
            {
                return;
            }

            BalanceView.ClearValue();

            // New output items can change the columns, so the grid is rebuilt before the existing
            // Targets are shown again. No totalling is rerun.
            this.BalanceView.Initialize(m_Controller.ViewColumnSettings, m_Controller.SysInfo, m_Controller.Condition, m_Controller.ClientProcessInfo, m_Controller.Condition.SystemKubun);

            if (!m_Controller.Targets.Any())
            {
                return;
            }

            // The last argument is true here, while both totalling paths pass false.
            this.BalanceView.SetValue(m_Controller.Targets, m_Controller.SysInfo, m_Controller.Condition, true);
        }

        public void ShowCondition()
        {
        }

        #region "デザイナ生成インジケータ"

        /// <summary>
        /// Holds every piece of data the form uses. It is set only by the protected constructor.
        /// </summary>
        private BalanceControllerBase m_Controller;
        private Dictionary<TormetoCommandItem, Action> m_Commands;
        private Dictionary<TormetoCommandItem, Func<bool>> m_UpdateUICommands;
        /// <summary>
        /// Belongs to the most recent run and is replaced each time a run starts. The continuation
        /// disposes each source it captured, so this field can refer to a disposed source.
        /// </summary>
        private CancellationTokenSource m_CancellationTokenSource;
        /// <summary>
        /// Null until the first run. Escape and each new run check it to find out whether a run is
        /// still in progress.
        /// </summary>
        private Task m_CalculateTask;

        //Form はコンポーネント一覧に後始末を実行するための 'Dispose' メソッドをオーバーライドします。
        protected override void Dispose(bool disposing)
        {
            try
            {
                // Disposing components also disposes the CommandManager and the table context
                // menu, because both were created with this container.
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                // In the finally block, so the base form is disposed even if disposing a component
                // throws.
                base.Dispose(disposing);
            }
        }
        
        //コンポーネント デザイナで必要です。
        private System.ComponentModel.IContainer components;

        #endregion
        #region "WinDesigner generated code"

        /// <summary>
        /// Fills PanelBalanceView, uses ContextMenuStripTable as its right-click menu, and raises
        /// Recalc and ChangeRecordCount back to this form.
        /// </summary>
        private BalanceView BalanceView;
        /// <summary>
        /// Routes clicks and shortcut keys from the menus, toolbar, function bar and context menu
        /// to the command items bound to them.
        /// </summary>
        protected TormetoCommandManager CommandManager;
        private TormetoCommandItem CommandOutputSettings;
        private TormetoCommandItem CommandClose;
        private TormetoCommandItem CommandCut;
        private TormetoCommandItem CommandCopy;
        private TormetoCommandItem CommandPaste;
        private TormetoCommandItem CommandActiveMenu;
        private TormetoCommandItem CommandHelpContents;
        private TormetoCommandItem CommandHelpSearch;
        private TormetoCommandItem CommandHelpKeyword;
        private TormetoCommandItem CommandPrint;
        private TormetoCommandItem CommandPreview;
        private TormetoCommandItem CommandCondition;
        private TormetoCommandItem CommandRecalc;
        private TormetoCommandItem CommandAllSelect;
        private TormetoCommandItem CommandPrintSetting;
        private TormetoFunctionCommand FunctionRecalc;
        private TormetoFunctionCommand FunctionPrint;
        private TormetoFunctionCommand FunctionPreview;
        private TormetoFunctionCommand FunctionClose;
        private TormetoFunctionCommand FunctionRefer;
        protected TormetoFunctionCommand FunctionCondition;
        private TormetoFunctionCommand FunctionHelp;
        private TormetoFunctionCommand FunctionActiveMenu;
        /// <summary>
        /// Holds StatusMessage, the progress bar and the record count, in that order.
        /// </summary>
        protected StatusStrip StatusBar;
        protected ToolStripStatusLabel StatusMessage;
        /// <summary>
        /// Marquee style and hidden at start. Only ProgressBarVisible changes its visibility.
        /// </summary>
        protected ToolStripProgressBar ToolStripProgressBar;
        protected ToolStrip ToolBar;
        private ToolStripButton ToolItemClose;
        private ToolStripSeparator ToolItemPrintSeparator;
        private ToolStripButton ToolItemPrint;
        private ToolStripButton ToolItemPreview;
        private ToolStripSeparator ToolItemConditionSeparator;
        protected ToolStripButton ToolItemCondition;
        private ToolStripButton ToolItemRecalc;
        private ToolStripSeparator ToolItemRowCopySeparator;
        private ToolStripButton ToolItemRowCopy;
        private ToolStripSeparator ToolItemOutputSettingsSeparator;
        private ToolStripButton ToolItemOutputSettings;
        private ToolStripSeparator ToolItemHelpSeparator;
        private ToolStripButton ToolItemHelp;
        protected MenuStrip MainMenu;
        protected ToolStripMenuItem FileMenu;
        private ToolStripMenuItem FileItemPrint;
        private ToolStripMenuItem FileItemPrintPreview;
        private ToolStripMenuItem FileItemPrintSet;
        private ToolStripSeparator FileItemCloseSeparator;
        private ToolStripMenuItem FileItemClose;
        protected ToolStripMenuItem EditMenu;
        protected ToolStripMenuItem EditItemCondition;
        private ToolStripMenuItem EditItemRecalc;
        private ToolStripSeparator EditItemCutSeparator;
        private ToolStripMenuItem EditItemCut;
        private ToolStripMenuItem EditItemCopy;
        private ToolStripMenuItem EditItemPaste;
        private ToolStripSeparator EditItemRowCopySeparator;
        private ToolStripMenuItem EditItemRowCopy;
        private ToolStripMenuItem EditItemAllSelect;
        private ToolStripSeparator EditItemOutputSettingsSeparator;
        private ToolStripMenuItem EditItemOutputSettings;
        private ToolStripSeparator EditItemReferSeparator;
        private ToolStripMenuItem EditItemRefer;
        private ToolStripMenuItem ViewMenu;
        private ToolStripMenuItem ViewItemMenuActive;
        private ToolStripMenuItem HelpMenu;
        private ToolStripMenuItem HelpItemContents;
        private ToolStripMenuItem HelpItemSearch;
        private ToolStripMenuItem HelpItemKeyword;
        private TormetoCommandItem CommandRowCopy;
        private TormetoCommandItem CommandRefer;

        void IOutputMainForm.Close()
        {
            this.Close();
        }

        /// <summary>
        /// Its Click handler runs the same recalculation as F5 and the Recalc command.
        /// </summary>
        private TormetoButton ButtonCalc;
        /// <summary>
        /// The typed term here is what gets validated and sent to the controller. SetCalculateTerm
        /// overwrites it from the condition.
        /// </summary>
        private TormetoRangeDate RangeDateCalcTerm;
        protected TormetoFunctionBar FunctionBar;

        private TormetoCommandItem CommandRestoreWidth;

        /// <summary>
        /// Anchored on all four sides, so the docked grid grows and shrinks with the form.
        /// </summary>
        private TormetoPanel PanelBalanceView;
        private TormetoPanel PanelMain;
        private TormetoPanel PanelAbove;
        protected ContextMenuStrip ContextMenuStripTable;
        private ToolStripMenuItem ContextRowCopy;
        private ToolStripMenuItem ContextAllSelect;
        private ToolStripSeparator ContextConditionSeparator;
        protected ToolStripMenuItem ContextCondition;
        private ToolStripMenuItem ContextRecalc;
        private ToolStripSeparator ContextOutputSettingsSeparator;
        private ToolStripMenuItem ContextOutputSettings;
        /// <summary>
        /// Empty when the grid has no rows, and hidden while the progress bar is shown.
        /// </summary>
        private ToolStripStatusLabel RecordCount;
        //メモ: 以下のプロシージャはコンポーネント デザイナで必要です。
        //変更するには、コンポーネント デザイナを使用してください。
        //コード エディタでは変更しないでください。
        //Windows フォーム デザイナなどで修正できます。
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.CommandManager = new TormetoCommandManager(this.components);
            this.CommandManager.Command += this.CommandManager_Command;
            this.CommandManager.UpdateCommandUI += this.CommandManager_UpdateCommandUI;
            this.CommandOutputSettings = new TormetoCommandItem();
            this.CommandClose = new TormetoCommandItem();
            this.CommandCut = new TormetoCommandItem();
            this.CommandCopy = new TormetoCommandItem();
            this.CommandPaste = new TormetoCommandItem();
            this.CommandActiveMenu = new TormetoCommandItem();
            this.CommandHelpContents = new TormetoCommandItem();
            this.CommandHelpSearch = new TormetoCommandItem();
            this.CommandHelpKeyword = new TormetoCommandItem();
            this.CommandPrint = new TormetoCommandItem();
            this.CommandPreview = new TormetoCommandItem();
            this.CommandCondition = new TormetoCommandItem();
            this.CommandRecalc = new TormetoCommandItem();
            this.CommandRowCopy = new TormetoCommandItem();
            this.CommandAllSelect = new TormetoCommandItem();
            this.CommandPrintSetting = new TormetoCommandItem();
            this.CommandRefer = new TormetoCommandItem();
            this.CommandRestoreWidth = new TormetoCommandItem();
            this.StatusMessage = new ToolStripStatusLabel();
            this.ToolStripProgressBar = new ToolStripProgressBar();
            this.RecordCount = new ToolStripStatusLabel();
            this.ToolItemClose = new ToolStripButton();
            this.ToolItemPrintSeparator = new ToolStripSeparator();
            this.ToolItemPrint = new ToolStripButton();
            this.ToolItemPreview = new ToolStripButton();
            this.ToolItemConditionSeparator = new ToolStripSeparator();
            this.ToolItemCondition = new ToolStripButton();
            this.ToolItemRecalc = new ToolStripButton();
            this.ToolItemRowCopySeparator = new ToolStripSeparator();
            this.ToolItemRowCopy = new ToolStripButton();
            this.ToolItemOutputSettingsSeparator = new ToolStripSeparator();
            this.ToolItemOutputSettings = new ToolStripButton();
            this.ToolItemHelpSeparator = new ToolStripSeparator();
            this.ToolItemHelp = new ToolStripButton();
            this.FileMenu = new ToolStripMenuItem();
            this.FileItemPrint = new ToolStripMenuItem();
            this.FileItemPrintPreview = new ToolStripMenuItem();
            this.FileItemPrintSet = new ToolStripMenuItem();
            this.FileItemCloseSeparator = new ToolStripSeparator();
            this.FileItemClose = new ToolStripMenuItem();
            this.EditMenu = new ToolStripMenuItem();
            this.EditItemCondition = new ToolStripMenuItem();
            this.EditItemRecalc = new ToolStripMenuItem();
            this.EditItemCutSeparator = new ToolStripSeparator();
            this.EditItemCut = new ToolStripMenuItem();
            this.EditItemCopy = new ToolStripMenuItem();
            this.EditItemPaste = new ToolStripMenuItem();
            this.EditItemRowCopySeparator = new ToolStripSeparator();
            this.EditItemRowCopy = new ToolStripMenuItem();
            this.EditItemAllSelect = new ToolStripMenuItem();
            this.EditItemOutputSettingsSeparator = new ToolStripSeparator();
            this.EditItemOutputSettings = new ToolStripMenuItem();
            this.EditItemReferSeparator = new ToolStripSeparator();
            this.EditItemRefer = new ToolStripMenuItem();
            this.ViewMenu = new ToolStripMenuItem();
            this.ViewItemMenuActive = new ToolStripMenuItem();
            this.HelpMenu = new ToolStripMenuItem();
            this.HelpItemContents = new ToolStripMenuItem();
            this.HelpItemSearch = new ToolStripMenuItem();
            this.HelpItemKeyword = new ToolStripMenuItem();
            this.ButtonCalc = new TormetoButton();
            this.ButtonCalc.Click += this.ButtonCalc_Click;
            this.FunctionRecalc = new TormetoFunctionCommand();
            this.FunctionCondition = new TormetoFunctionCommand();
            this.FunctionRefer = new TormetoFunctionCommand();
            this.FunctionPrint = new TormetoFunctionCommand();
            this.FunctionPreview = new TormetoFunctionCommand();
            this.FunctionClose = new TormetoFunctionCommand();
            this.FunctionHelp = new TormetoFunctionCommand();
            this.FunctionActiveMenu = new TormetoFunctionCommand();
            this.ContextRowCopy = new ToolStripMenuItem();
            this.ContextAllSelect = new ToolStripMenuItem();
            this.ContextConditionSeparator = new ToolStripSeparator();
            this.ContextCondition = new ToolStripMenuItem();
            this.ContextRecalc = new ToolStripMenuItem();
            this.ContextOutputSettingsSeparator = new ToolStripSeparator();
            this.ContextOutputSettings = new ToolStripMenuItem();
            this.StatusBar = new StatusStrip();
            this.ToolBar = new ToolStrip();
            this.MainMenu = new MenuStrip();
            this.RangeDateCalcTerm = new TormetoRangeDate();
            this.FunctionBar = new TormetoFunctionBar();
            this.BalanceView = new BalanceView();
            this.PanelBalanceView = new TormetoPanel();
            this.ContextMenuStripTable = new ContextMenuStrip(this.components);
            this.PanelMain = new TormetoPanel();
            this.PanelAbove = new TormetoPanel();
            this.StatusBar.SuspendLayout();
            this.ToolBar.SuspendLayout();
            this.MainMenu.SuspendLayout();
            this.PanelBalanceView.SuspendLayout();
            this.ContextMenuStripTable.SuspendLayout();
            this.PanelMain.SuspendLayout();
            this.PanelAbove.SuspendLayout();
            this.SuspendLayout();
            // 
            // CommandManager
            // 
            this.CommandManager.CommandItems.AddRange(new TormetoCommandItem[] { this.CommandOutputSettings, this.CommandClose, this.CommandCut, this.CommandCopy, this.CommandPaste, this.CommandActiveMenu, this.CommandHelpContents, this.CommandHelpSearch, this.CommandHelpKeyword, this.CommandPrint, this.CommandPreview, this.CommandCondition, this.CommandRecalc, this.CommandRowCopy, this.CommandAllSelect, this.CommandPrintSetting, this.CommandRefer, this.CommandRestoreWidth });
            this.CommandManager.Parent = this;
            // 
            // CommandClose
            // 
            this.CommandClose.CommandName = "Close";
            // 
            // CommandCut
            // 
            this.CommandCut.CommandItemType = TORMETO.Controls.CommandItemType.EditCut;
            this.CommandCut.CommandName = "Cut";
            // 
            // CommandCopy
            // 
            this.CommandCopy.CommandItemType = TORMETO.Controls.CommandItemType.EditCopy;
            this.CommandCopy.CommandName = "Copy";
            // 
            // CommandPaste
            // 
            this.CommandPaste.CommandItemType = TORMETO.Controls.CommandItemType.EditPaste;
            this.CommandPaste.CommandName = "Paste";
            // 
            // CommandHelpContents
            // 
            this.CommandHelpContents.CommandItemType = TORMETO.Controls.CommandItemType.HelpContents;
            this.CommandHelpContents.CommandName = "HelpContents";
            // 
            // CommandHelpSearch
            // 
            this.CommandHelpSearch.CommandItemType = TORMETO.Controls.CommandItemType.HelpSearch;
            this.CommandHelpSearch.CommandName = "HelpSearch";
            // 
            // CommandHelpKeyword
            // 
            this.CommandHelpKeyword.CommandItemType = TORMETO.Controls.CommandItemType.HelpKeyWord;
            this.CommandHelpKeyword.CommandName = "HelpKeyword";
            // 
            // CommandRefer
            // 
            this.CommandRefer.CommandItemType = TORMETO.Controls.CommandItemType.Refer;
            this.CommandRefer.CommandName = "Refer";
            // 
            // StatusMessage
            // 
            this.CommandManager.SetCommandItem(this.StatusMessage, null);
            this.StatusMessage.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.StatusMessage.Name = "StatusMessage";
            this.StatusMessage.Size = new System.Drawing.Size(627, 17);
            this.StatusMessage.Spring = true;
            this.StatusMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ToolStripProgressBar
            // 
            this.ToolStripProgressBar.AutoSize = false;
            this.CommandManager.SetCommandItem(this.ToolStripProgressBar, null);
            this.ToolStripProgressBar.Name = "ToolStripProgressBar";
            this.ToolStripProgressBar.Size = new System.Drawing.Size(100, 16);
            this.ToolStripProgressBar.Style = ProgressBarStyle.Marquee;
            this.ToolStripProgressBar.Visible = false;
            // 
            // RecordCount
            // 
            this.CommandManager.SetCommandItem(this.RecordCount, null);
            this.RecordCount.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.RecordCount.Name = "RecordCount";
            this.RecordCount.Size = new System.Drawing.Size(0, 17);
            this.RecordCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ToolItemClose
            // 
            this.CommandManager.SetCommandItem(this.ToolItemClose, this.CommandClose);
            this.ToolItemClose.Image = (System.Drawing.Image)Resources.File_閉じる;
            this.ToolItemClose.ImageScaling = ToolStripItemImageScaling.None;
            this.ToolItemClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemClose.Name = "ToolItemClose";
            this.ToolItemClose.Size = new System.Drawing.Size(41, 39);
            this.ToolItemClose.Text = "閉じる";
            this.ToolItemClose.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // ToolItemPrintSeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolItemPrintSeparator, this.CommandPrint);
            this.ToolItemPrintSeparator.Name = "ToolItemPrintSeparator";
            this.ToolItemPrintSeparator.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolItemPrint
            // 
            this.CommandManager.SetCommandItem(this.ToolItemPrint, this.CommandPrint);
            this.ToolItemPrint.Image = (System.Drawing.Image)Resources.Print_印刷;
            this.ToolItemPrint.ImageScaling = ToolStripItemImageScaling.None;
            this.ToolItemPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemPrint.Name = "ToolItemPrint";
            this.ToolItemPrint.Size = new System.Drawing.Size(47, 39);
            this.ToolItemPrint.Text = "印刷等";
            this.ToolItemPrint.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // ToolItemPreview
            // 
            this.CommandManager.SetCommandItem(this.ToolItemPreview, this.CommandPreview);
            this.ToolItemPreview.Image = (System.Drawing.Image)Resources.Print_印刷プレビュー;
            this.ToolItemPreview.ImageScaling = ToolStripItemImageScaling.None;
            this.ToolItemPreview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemPreview.Name = "ToolItemPreview";
            this.ToolItemPreview.Size = new System.Drawing.Size(53, 39);
            this.ToolItemPreview.Text = "ﾌﾟﾚﾋﾞｭｰ";
            this.ToolItemPreview.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // ToolItemConditionSeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolItemConditionSeparator, null);
            this.ToolItemConditionSeparator.Name = "ToolItemConditionSeparator";
            this.ToolItemConditionSeparator.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolItemCondition
            // 
            this.CommandManager.SetCommandItem(this.ToolItemCondition, this.CommandCondition);
            this.ToolItemCondition.Image = (System.Drawing.Image)Resources.Calc_条件;
            this.ToolItemCondition.ImageScaling = ToolStripItemImageScaling.None;
            this.ToolItemCondition.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemCondition.Name = "ToolItemCondition";
            this.ToolItemCondition.Size = new System.Drawing.Size(59, 39);
            this.ToolItemCondition.Text = "集計条件";
            this.ToolItemCondition.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // ToolItemRecalc
            // 
            this.CommandManager.SetCommandItem(this.ToolItemRecalc, this.CommandRecalc);
            this.ToolItemRecalc.Image = (System.Drawing.Image)Resources.Calc_集計;
            this.ToolItemRecalc.ImageScaling = ToolStripItemImageScaling.None;
            this.ToolItemRecalc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemRecalc.Name = "ToolItemRecalc";
            this.ToolItemRecalc.Size = new System.Drawing.Size(47, 39);
            this.ToolItemRecalc.Text = "再集計";
            this.ToolItemRecalc.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // ToolItemRowCopySeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolItemRowCopySeparator, null);
            this.ToolItemRowCopySeparator.Name = "ToolItemRowCopySeparator";
            this.ToolItemRowCopySeparator.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolItemRowCopy
            // 
            this.CommandManager.SetCommandItem(this.ToolItemRowCopy, this.CommandRowCopy);
            this.ToolItemRowCopy.Image = (System.Drawing.Image)Resources.Edit_行コピー;
            this.ToolItemRowCopy.ImageScaling = ToolStripItemImageScaling.None;
            this.ToolItemRowCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemRowCopy.Name = "ToolItemRowCopy";
            this.ToolItemRowCopy.Size = new System.Drawing.Size(50, 39);
            this.ToolItemRowCopy.Text = "行コピー";
            this.ToolItemRowCopy.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // ToolItemOutputSettingsSeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolItemOutputSettingsSeparator, this.CommandOutputSettings);
            this.ToolItemOutputSettingsSeparator.Name = "ToolItemOutputSettingsSeparator";
            this.ToolItemOutputSettingsSeparator.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolItemOutputSettings
            // 
            this.CommandManager.SetCommandItem(this.ToolItemOutputSettings, this.CommandOutputSettings);
            this.ToolItemOutputSettings.Image = (System.Drawing.Image)Resources.Setting_設定;
            this.ToolItemOutputSettings.ImageScaling = ToolStripItemImageScaling.None;
            this.ToolItemOutputSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemOutputSettings.Name = "ToolItemOutputSettings";
            this.ToolItemOutputSettings.Size = new System.Drawing.Size(59, 39);
            this.ToolItemOutputSettings.Text = "出力項目";
            this.ToolItemOutputSettings.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // ToolItemHelpSeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolItemHelpSeparator, null);
            this.ToolItemHelpSeparator.Name = "ToolItemHelpSeparator";
            this.ToolItemHelpSeparator.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolItemHelp
            // 
            this.CommandManager.SetCommandItem(this.ToolItemHelp, this.CommandHelpContents);
            this.ToolItemHelp.Image = (System.Drawing.Image)Resources.Help_ヘルプ;
            this.ToolItemHelp.ImageScaling = ToolStripItemImageScaling.None;
            this.ToolItemHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemHelp.Name = "ToolItemHelp";
            this.ToolItemHelp.Size = new System.Drawing.Size(40, 39);
            this.ToolItemHelp.Text = "ヘルプ";
            this.ToolItemHelp.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // FileMenu
            // 
            this.CommandManager.SetCommandItem(this.FileMenu, null);
            this.FileMenu.DropDownItems.AddRange(new ToolStripItem[] { this.FileItemPrint, this.FileItemPrintPreview, this.FileItemPrintSet, this.FileItemCloseSeparator, this.FileItemClose });
            this.FileMenu.Name = "FileMenu";
            this.FileMenu.Size = new System.Drawing.Size(70, 20);
            this.FileMenu.Text = "ファイル(&F)";
            // 
            // FileItemPrint
            // 
            this.CommandManager.SetCommandItem(this.FileItemPrint, this.CommandPrint);
            this.FileItemPrint.Name = "FileItemPrint";
            this.FileItemPrint.ShortcutKeys = Keys.F9;
            this.FileItemPrint.Size = new System.Drawing.Size(218, 22);
            this.FileItemPrint.Text = "印刷等(&P)...";
            // 
            // FileItemPrintPreview
            // 
            this.CommandManager.SetCommandItem(this.FileItemPrintPreview, this.CommandPreview);
            this.FileItemPrintPreview.Name = "FileItemPrintPreview";
            this.FileItemPrintPreview.ShortcutKeys = Keys.F9 | Keys.Shift;
            this.FileItemPrintPreview.Size = new System.Drawing.Size(218, 22);
            this.FileItemPrintPreview.Text = "印刷プレビュー(&V)";
            // 
            // FileItemPrintSet
            // 
            this.CommandManager.SetCommandItem(this.FileItemPrintSet, this.CommandPrintSetting);
            this.FileItemPrintSet.Name = "FileItemPrintSet";
            this.FileItemPrintSet.Size = new System.Drawing.Size(218, 22);
            this.FileItemPrintSet.Text = "印刷設定(&R)...";
            // 
            // FileItemCloseSeparator
            // 
            this.CommandManager.SetCommandItem(this.FileItemCloseSeparator, this.CommandPrint);
            this.FileItemCloseSeparator.Name = "FileItemCloseSeparator";
            this.FileItemCloseSeparator.Size = new System.Drawing.Size(215, 6);
            // 
            // FileItemClose
            // 
            this.CommandManager.SetCommandItem(this.FileItemClose, this.CommandClose);
            this.FileItemClose.Name = "FileItemClose";
            this.FileItemClose.ShortcutKeys = Keys.F12;
            this.FileItemClose.Size = new System.Drawing.Size(218, 22);
            this.FileItemClose.Text = "閉じる(&X)";
            // 
            // EditMenu
            // 
            this.CommandManager.SetCommandItem(this.EditMenu, null);
            this.EditMenu.DropDownItems.AddRange(new ToolStripItem[] { this.EditItemCondition, this.EditItemRecalc, this.EditItemCutSeparator, this.EditItemCut, this.EditItemCopy, this.EditItemPaste, this.EditItemRowCopySeparator, this.EditItemRowCopy, this.EditItemAllSelect, this.EditItemOutputSettingsSeparator, this.EditItemOutputSettings, this.EditItemReferSeparator, this.EditItemRefer });
            this.EditMenu.Name = "EditMenu";
            this.EditMenu.Size = new System.Drawing.Size(60, 20);
            this.EditMenu.Text = "編集(&E)";
            // 
            // EditItemCondition
            // 
            this.CommandManager.SetCommandItem(this.EditItemCondition, this.CommandCondition);
            this.EditItemCondition.Name = "EditItemCondition";
            this.EditItemCondition.ShortcutKeys = Keys.F7;
            this.EditItemCondition.Size = new System.Drawing.Size(191, 22);
            this.EditItemCondition.Text = "集計条件(&J)...";
            // 
            // EditItemRecalc
            // 
            this.CommandManager.SetCommandItem(this.EditItemRecalc, this.CommandRecalc);
            this.EditItemRecalc.Name = "EditItemRecalc";
            this.EditItemRecalc.ShortcutKeys = Keys.F5;
            this.EditItemRecalc.Size = new System.Drawing.Size(191, 22);
            this.EditItemRecalc.Text = "再集計(&R)";
            // 
            // EditItemCutSeparator
            // 
            this.CommandManager.SetCommandItem(this.EditItemCutSeparator, null);
            this.EditItemCutSeparator.Name = "EditItemCutSeparator";
            this.EditItemCutSeparator.Size = new System.Drawing.Size(188, 6);
            // 
            // EditItemCut
            // 
            this.CommandManager.SetCommandItem(this.EditItemCut, this.CommandCut);
            this.EditItemCut.Name = "EditItemCut";
            this.EditItemCut.ShortcutKeys = Keys.X | Keys.Control;
            this.EditItemCut.Size = new System.Drawing.Size(191, 22);
            this.EditItemCut.Text = "切り取り(&T)";
            // 
            // EditItemCopy
            // 
            this.CommandManager.SetCommandItem(this.EditItemCopy, this.CommandCopy);
            this.EditItemCopy.Name = "EditItemCopy";
            this.EditItemCopy.ShortcutKeys = Keys.C | Keys.Control;
            this.EditItemCopy.Size = new System.Drawing.Size(191, 22);
            this.EditItemCopy.Text = "コピー(&C)";
            // 
            // EditItemPaste
            // 
            this.CommandManager.SetCommandItem(this.EditItemPaste, this.CommandPaste);
            this.EditItemPaste.Name = "EditItemPaste";
            this.EditItemPaste.ShortcutKeys = Keys.V | Keys.Control;
            this.EditItemPaste.Size = new System.Drawing.Size(191, 22);
            this.EditItemPaste.Text = "貼り付け(&P)";
            // 
            // EditItemRowCopySeparator
            // 
            this.CommandManager.SetCommandItem(this.EditItemRowCopySeparator, null);
            this.EditItemRowCopySeparator.Name = "EditItemRowCopySeparator";
            this.EditItemRowCopySeparator.Size = new System.Drawing.Size(188, 6);
            // 
            // EditItemRowCopy
            // 
            this.CommandManager.SetCommandItem(this.EditItemRowCopy, this.CommandRowCopy);
            this.EditItemRowCopy.Name = "EditItemRowCopy";
            this.EditItemRowCopy.ShortcutKeys = Keys.G | Keys.Control;
            this.EditItemRowCopy.Size = new System.Drawing.Size(191, 22);
            this.EditItemRowCopy.Text = "行コピー(&G)";
            // 
            // EditItemAllSelect
            // 
            this.CommandManager.SetCommandItem(this.EditItemAllSelect, this.CommandAllSelect);
            this.EditItemAllSelect.Name = "EditItemAllSelect";
            this.EditItemAllSelect.ShortcutKeys = Keys.A | Keys.Control;
            this.EditItemAllSelect.Size = new System.Drawing.Size(191, 22);
            this.EditItemAllSelect.Text = "すべて選択(&A)";
            // 
            // EditItemOutputSettingsSeparator
            // 
            this.CommandManager.SetCommandItem(this.EditItemOutputSettingsSeparator, this.CommandOutputSettings);
            this.EditItemOutputSettingsSeparator.Name = "EditItemOutputSettingsSeparator";
            this.EditItemOutputSettingsSeparator.Size = new System.Drawing.Size(188, 6);
            // 
            // EditItemOutputSettings
            // 
            this.CommandManager.SetCommandItem(this.EditItemOutputSettings, this.CommandOutputSettings);
            this.EditItemOutputSettings.Name = "EditItemOutputSettings";
            this.EditItemOutputSettings.Size = new System.Drawing.Size(191, 22);
            this.EditItemOutputSettings.Text = "出力項目の選択(&Y)...";
            // 
            // EditItemReferSeparator
            // 
            this.CommandManager.SetCommandItem(this.EditItemReferSeparator, this.CommandRefer);
            this.EditItemReferSeparator.Name = "EditItemReferSeparator";
            this.EditItemReferSeparator.Size = new System.Drawing.Size(188, 6);
            // 
            // EditItemRefer
            // 
            this.CommandManager.SetCommandItem(this.EditItemRefer, this.CommandRefer);
            this.EditItemRefer.Name = "EditItemRefer";
            this.EditItemRefer.ShortcutKeys = Keys.F8;
            this.EditItemRefer.Size = new System.Drawing.Size(191, 22);
            this.EditItemRefer.Text = "参照(&U)...";
            // 
            // ViewMenu
            // 
            this.CommandManager.SetCommandItem(this.ViewMenu, null);
            this.ViewMenu.DropDownItems.AddRange(new ToolStripItem[] { this.ViewItemMenuActive });
            this.ViewMenu.Name = "ViewMenu";
            this.ViewMenu.Size = new System.Drawing.Size(61, 20);
            this.ViewMenu.Text = "表示(&V)";
            // 
            // ViewItemMenuActive
            // 
            this.CommandManager.SetCommandItem(this.ViewItemMenuActive, this.CommandActiveMenu);
            this.ViewItemMenuActive.Name = "ViewItemMenuActive";
            this.ViewItemMenuActive.ShortcutKeys = Keys.F4 | Keys.Shift;
            this.ViewItemMenuActive.Size = new System.Drawing.Size(187, 22);
            this.ViewItemMenuActive.Text = "メニュー(&M)";
            // 
            // HelpMenu
            // 
            this.CommandManager.SetCommandItem(this.HelpMenu, null);
            this.HelpMenu.DropDownItems.AddRange(new ToolStripItem[] { this.HelpItemContents, this.HelpItemSearch, this.HelpItemKeyword });
            this.HelpMenu.Name = "HelpMenu";
            this.HelpMenu.Size = new System.Drawing.Size(67, 20);
            this.HelpMenu.Text = "ヘルプ(&H)";
            // 
            // HelpItemContents
            // 
            this.CommandManager.SetCommandItem(this.HelpItemContents, this.CommandHelpContents);
            this.HelpItemContents.Name = "HelpItemContents";
            this.HelpItemContents.ShortcutKeys = Keys.F1;
            this.HelpItemContents.Size = new System.Drawing.Size(149, 22);
            this.HelpItemContents.Text = "目次(&C)...";
            // 
            // HelpItemSearch
            // 
            this.CommandManager.SetCommandItem(this.HelpItemSearch, this.CommandHelpSearch);
            this.HelpItemSearch.Name = "HelpItemSearch";
            this.HelpItemSearch.Size = new System.Drawing.Size(149, 22);
            this.HelpItemSearch.Text = "検索(&S)...";
            // 
            // HelpItemKeyword
            // 
            this.CommandManager.SetCommandItem(this.HelpItemKeyword, this.CommandHelpKeyword);
            this.HelpItemKeyword.Name = "HelpItemKeyword";
            this.HelpItemKeyword.Size = new System.Drawing.Size(149, 22);
            this.HelpItemKeyword.Text = "キーワード(&I)...";
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.CommandManager.SetCommandItem(this.ButtonCalc, null);
            this.ButtonCalc.Location = new System.Drawing.Point(536, 0);
            this.ButtonCalc.Margin = new Padding(0, 6, 0, 6);
            this.ButtonCalc.MaxTextLength = 14;
            this.ButtonCalc.Name = "ButtonCalc";
            this.ButtonCalc.Size = new System.Drawing.Size(84, 22);
            this.ButtonCalc.TabIndex = 1;
            this.ButtonCalc.Text = "集計開始(F5)";
            this.ButtonCalc.UseVisualStyleBackColor = true;
            // 
            // FunctionRecalc
            // 
            this.CommandManager.SetCommandItem(this.FunctionRecalc, this.CommandRecalc);
            this.FunctionRecalc.FunctionKey = TORMETO.Controls.FunctionKey.F5;
            this.FunctionRecalc.Tag = null;
            this.FunctionRecalc.Text = "再集計";
            // 
            // FunctionCondition
            // 
            this.CommandManager.SetCommandItem(this.FunctionCondition, this.CommandCondition);
            this.FunctionCondition.FunctionKey = TORMETO.Controls.FunctionKey.F7;
            this.FunctionCondition.Tag = null;
            this.FunctionCondition.Text = "集計条件";
            // 
            // FunctionRefer
            // 
            this.CommandManager.SetCommandItem(this.FunctionRefer, this.CommandRefer);
            this.FunctionRefer.FunctionKey = TORMETO.Controls.FunctionKey.F8;
            this.FunctionRefer.Tag = null;
            this.FunctionRefer.Text = "参照";
            // 
            // FunctionPrint
            // 
            this.CommandManager.SetCommandItem(this.FunctionPrint, this.CommandPrint);
            this.FunctionPrint.FunctionKey = TORMETO.Controls.FunctionKey.F9;
            this.FunctionPrint.Tag = null;
            this.FunctionPrint.Text = "印刷等";
            // 
            // FunctionPreview
            // 
            this.CommandManager.SetCommandItem(this.FunctionPreview, this.CommandPreview);
            this.FunctionPreview.FunctionKey = TORMETO.Controls.FunctionKey.F9;
            this.FunctionPreview.ModifierKeys = TORMETO.Controls.FunctionModifierKeys.Shift;
            this.FunctionPreview.Tag = null;
            this.FunctionPreview.Text = "ﾌﾟﾚﾋﾞｭｰ";
            // 
            // FunctionClose
            // 
            this.CommandManager.SetCommandItem(this.FunctionClose, this.CommandClose);
            this.FunctionClose.FunctionKey = TORMETO.Controls.FunctionKey.F12;
            this.FunctionClose.Tag = null;
            this.FunctionClose.Text = "閉じる";
            // 
            // FunctionHelp
            // 
            this.CommandManager.SetCommandItem(this.FunctionHelp, this.CommandHelpContents);
            this.FunctionHelp.Tag = null;
            this.FunctionHelp.Text = "ﾍﾙﾌﾟ";
            // 
            // FunctionActiveMenu
            // 
            this.CommandManager.SetCommandItem(this.FunctionActiveMenu, this.CommandActiveMenu);
            this.FunctionActiveMenu.FunctionKey = TORMETO.Controls.FunctionKey.F4;
            this.FunctionActiveMenu.ModifierKeys = TORMETO.Controls.FunctionModifierKeys.Shift;
            this.FunctionActiveMenu.Tag = null;
            this.FunctionActiveMenu.Text = "ﾒﾆｭｰ";
            // 
            // ContextRowCopy
            // 
            this.CommandManager.SetCommandItem(this.ContextRowCopy, this.CommandRowCopy);
            this.ContextRowCopy.Name = "ContextRowCopy";
            this.ContextRowCopy.Size = new System.Drawing.Size(152, 22);
            this.ContextRowCopy.Text = "行コピー(&G)";
            // 
            // ContextAllSelect
            // 
            this.CommandManager.SetCommandItem(this.ContextAllSelect, this.CommandAllSelect);
            this.ContextAllSelect.Name = "ContextAllSelect";
            this.ContextAllSelect.Size = new System.Drawing.Size(152, 22);
            this.ContextAllSelect.Text = "すべて選択(&A)";
            // 
            // ContextConditionSeparator
            // 
            this.CommandManager.SetCommandItem(this.ContextConditionSeparator, null);
            this.ContextConditionSeparator.Name = "ContextConditionSeparator";
            this.ContextConditionSeparator.Size = new System.Drawing.Size(149, 6);
            // 
            // ContextCondition
            // 
            this.CommandManager.SetCommandItem(this.ContextCondition, this.CommandCondition);
            this.ContextCondition.Name = "ContextCondition";
            this.ContextCondition.Size = new System.Drawing.Size(152, 22);
            this.ContextCondition.Text = "集計条件(&J)...";
            // 
            // ContextRecalc
            // 
            this.CommandManager.SetCommandItem(this.ContextRecalc, this.CommandRecalc);
            this.ContextRecalc.Name = "ContextRecalc";
            this.ContextRecalc.Size = new System.Drawing.Size(152, 22);
            this.ContextRecalc.Text = "再集計(&R)";
            // 
            // ContextOutputSettingsSeparator
            // 
            this.CommandManager.SetCommandItem(this.ContextOutputSettingsSeparator, null);
            this.ContextOutputSettingsSeparator.Name = "ContextOutputSettingsSeparator";
            this.ContextOutputSettingsSeparator.Size = new System.Drawing.Size(149, 6);
            // 
            // ContextOutputSettings
            // 
            this.CommandManager.SetCommandItem(this.ContextOutputSettings, this.CommandOutputSettings);
            this.ContextOutputSettings.Name = "ContextOutputSettings";
            this.ContextOutputSettings.Size = new System.Drawing.Size(152, 22);
            this.ContextOutputSettings.Text = "出力項目(&Y)...";
            // 
            // StatusBar
            // 
            this.StatusBar.Items.AddRange(new ToolStripItem[] { this.StatusMessage, this.ToolStripProgressBar, this.RecordCount });
            this.StatusBar.Location = new System.Drawing.Point(0, 302);
            this.StatusBar.Name = "StatusBar";
            this.StatusBar.Padding = new Padding(1, 0, 13, 0);
            this.StatusBar.Size = new System.Drawing.Size(641, 22);
            this.StatusBar.TabIndex = 19;
            // 
            // ToolBar
            // 
            this.ToolBar.Items.AddRange(new ToolStripItem[] { this.ToolItemClose, this.ToolItemPrintSeparator, this.ToolItemPrint, this.ToolItemPreview, this.ToolItemConditionSeparator, this.ToolItemCondition, this.ToolItemRecalc, this.ToolItemRowCopySeparator, this.ToolItemRowCopy, this.ToolItemOutputSettingsSeparator, this.ToolItemOutputSettings, this.ToolItemHelpSeparator, this.ToolItemHelp });
            this.ToolBar.Location = new System.Drawing.Point(0, 24);
            this.ToolBar.Name = "ToolBar";
            this.ToolBar.Size = new System.Drawing.Size(641, 42);
            this.ToolBar.TabIndex = 22;
            this.ToolBar.Text = "閉じる";
            // 
            // MainMenu
            // 
            this.MainMenu.Items.AddRange(new ToolStripItem[] { this.FileMenu, this.EditMenu, this.ViewMenu, this.HelpMenu });
            this.MainMenu.Location = new System.Drawing.Point(0, 0);
            this.MainMenu.Name = "MainMenu";
            this.MainMenu.Padding = new Padding(4, 2, 0, 2);
            this.MainMenu.Size = new System.Drawing.Size(641, 24);
            this.MainMenu.TabIndex = 23;
            this.MainMenu.Text = "menuStrip1";
            // 
            // RangeDateCalcTerm
            // 
            this.RangeDateCalcTerm.AutoTopMargin = false;
            this.RangeDateCalcTerm.ClientProcess = null;
            this.RangeDateCalcTerm.Holidays = null;
            this.RangeDateCalcTerm.ImeMode = ImeMode.Disable;
            this.RangeDateCalcTerm.Location = new System.Drawing.Point(0, 0);
            this.RangeDateCalcTerm.MaxLabelLength = 14;
            this.RangeDateCalcTerm.Name = "RangeDateCalcTerm";
            this.RangeDateCalcTerm.RangeGroupBoxText = "集計期間(&A)";
            this.RangeDateCalcTerm.RangeGroupBoxVisible = false;
            this.RangeDateCalcTerm.Size = new System.Drawing.Size(350, 20);
            this.RangeDateCalcTerm.TabIndex = 0;
            // 
            // FunctionBar
            // 
            this.FunctionBar.Commands.AddRange(new TormetoFunctionCommand[] { this.FunctionHelp, this.FunctionActiveMenu, this.FunctionRecalc, this.FunctionCondition, this.FunctionRefer, this.FunctionPrint, this.FunctionPreview, this.FunctionClose });
            this.FunctionBar.Dock = DockStyle.Bottom;
            this.FunctionBar.Location = new System.Drawing.Point(0, 278);
            this.FunctionBar.Margin = new Padding(3, 4, 3, 4);
            this.FunctionBar.Name = "FunctionBar";
            this.FunctionBar.Size = new System.Drawing.Size(641, 24);
            this.FunctionBar.TabIndex = 24;
            this.FunctionBar.TabStop = false;
            // 
            // PanelBalanceView
            // 
            this.PanelBalanceView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.PanelBalanceView.Controls.Add(this.BalanceView);
            this.PanelBalanceView.Location = new System.Drawing.Point(12, 50);
            this.PanelBalanceView.Margin = new Padding(0, 28, 0, 0);
            this.PanelBalanceView.Name = "PanelBalanceView";
            this.PanelBalanceView.Padding = new Padding(0);
            this.PanelBalanceView.Size = new System.Drawing.Size(620, 150);
            this.PanelBalanceView.TabIndex = 25;
            // 
            // ContextMenuStripTable
            // 
            this.ContextMenuStripTable.Items.AddRange(new ToolStripItem[] { this.ContextRowCopy, this.ContextAllSelect, this.ContextConditionSeparator, this.ContextCondition, this.ContextRecalc, this.ContextOutputSettingsSeparator, this.ContextOutputSettings });
            this.ContextMenuStripTable.Name = "ContextMenuStripTable";
            this.ContextMenuStripTable.Size = new System.Drawing.Size(153, 126);
            // 
            // PanelMain
            // 
            this.PanelMain.Controls.Add(this.PanelAbove);
            this.PanelMain.Controls.Add(this.PanelBalanceView);
            this.PanelMain.Dock = DockStyle.Fill;
            this.PanelMain.Location = new System.Drawing.Point(0, 66);
            this.PanelMain.Margin = new Padding(3, 2, 3, 2);
            this.PanelMain.Name = "PanelMain";
            this.PanelMain.Padding = new Padding(16, 15, 16, 15);
            this.PanelMain.Size = new System.Drawing.Size(641, 212);
            this.PanelMain.TabIndex = 26;
            // 
            // PanelAbove
            // 
            this.PanelAbove.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.PanelAbove.Controls.Add(this.RangeDateCalcTerm);
            this.PanelAbove.Controls.Add(this.ButtonCalc);
            this.PanelAbove.Location = new System.Drawing.Point(12, 12);
            this.PanelAbove.Margin = new Padding(0, 19, 0, 0);
            this.PanelAbove.Name = "PanelAbove";
            this.PanelAbove.Padding = new Padding(0);
            this.PanelAbove.Size = new System.Drawing.Size(629, 21);
            this.PanelAbove.TabIndex = 26;
            // 
            // BalanceView
            // 
            this.BalanceView.ContextMenuStrip = this.ContextMenuStripTable;
            this.BalanceView.Dock = DockStyle.Fill;
            this.BalanceView.Location = new System.Drawing.Point(0, 0);
            this.BalanceView.Margin = new Padding(5, 22, 5, 5);
            this.BalanceView.Name = "BalanceView";
            this.BalanceView.Size = new System.Drawing.Size(620, 150);
            this.BalanceView.TabIndex = 0;
            // 
            // BalanceFormBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 12.0f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(641, 324);
            this.Controls.Add(this.PanelMain);
            this.Controls.Add(this.FunctionBar);
            this.Controls.Add(this.ToolBar);
            this.Controls.Add(this.MainMenu);
            this.Controls.Add(this.StatusBar);
            this.MinimumSize = new System.Drawing.Size(651, 358);
            this.Name = "BalanceFormBase";
            this.Text = "BalanceFormBase";
            this.Load += this.BalanceFormBase_Load;
            this.KeyDown += this.BalanceFormBase_KeyDown;
            this.StatusBar.ResumeLayout(false);
            this.StatusBar.PerformLayout();
            this.ToolBar.ResumeLayout(false);
            this.ToolBar.PerformLayout();
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.PanelBalanceView.ResumeLayout(false);
            this.ContextMenuStripTable.ResumeLayout(false);
            this.PanelMain.ResumeLayout(false);
            this.PanelAbove.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
