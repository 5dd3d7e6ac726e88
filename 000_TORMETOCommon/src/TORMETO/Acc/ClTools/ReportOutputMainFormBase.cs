/*
 * Drives a report screen from load to displayed result. On load, the controller is loaded, the
 * view document's Completed event is hooked and controls are initialised; master data is either
 * marked ready at once or awaited through NotifyStartingAsyncMaster. Work that needs masters goes
 * through MasterCompletedAcion, which queues it until CompleteMasters runs. A total validates the
 * on-screen conditions, copies them into the condition entity, clears the display and asks the
 * controller to display the view. The Completed handler then sets m_IsDisplayData and calls
 * FinishSetting or FinishSettingNoData, and that flag enables print, row copy and select all.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 会計の集計して表示・入力する画面のメイン フォームの基本クラスです。コントローラは ReportOutputControllerBaseEx です。
    /// 読み込み時にコントローラを読み（Load）コントロールを初期化し（InitializeControlsCore）、集計（OnEditTotal）では条件を検証して
    /// （ValidateConditionControls）画面の条件を集計条件に入れ（RetrieveCondition）、表示を消して（ClearData）集計します。
    /// 集計が終わると表示ドキュメントの結果で仕上げます（FinishSetting、結果がなければ FinishSettingNoData）。
    /// コマンド（MainCommandManager）は派生クラス（その Designer）が OnCommand・OnUpdateCommandUI につなぎます。
    /// </summary>
    public abstract partial class ReportOutputMainFormBase : ClientBase, IClientProcess, IOutputMainForm
    {
        /// <summary>
        /// Most members dereference this without a null check, so it must be set before OnLoad
        /// runs.
        /// </summary>
        private ReportOutputControllerBaseEx m_Controller;
        /// <summary>
        /// Taken from the controller in OnLoad and null until then, which ClearView and
        /// MainViewClick allow for.
        /// </summary>
        private IAccViewDocument m_ViewDocument;
        /// <summary>
        /// Actions waiting for master data; the list is emptied each time CompleteMasters runs.
        /// </summary>
        private readonly List<Action> m_MasterCompletedActions = new List<Action>();
        /// <summary>
        /// Once true it is never reset here, so later MasterCompletedAcion calls run their action
        /// immediately.
        /// </summary>
        private bool m_IsMasterCompleted;
        /// <summary>
        /// True only from a completed total with at least one row until the next ClearData.
        /// </summary>
        private bool m_IsDisplayData;

        #region IClientProcess

        /// <summary>
        /// Each IClientProcess property passes through to the controller's ClientInfo, so accessing
        /// it while Controller is null throws NullReferenceException.
        /// </summary>
        public Guid ClientGuid
        {
            get { return this.Controller.ClientInfo.ClientGuid; }
            set { this.Controller.ClientInfo.ClientGuid = value; }
        }

        public string ProgramId
        {
            get { return this.Controller.ClientInfo.ProgramId; }
            set { this.Controller.ClientInfo.ProgramId = value; }
        }

        public IClientCallReceiver CallReceiver
        {
            get { return this.Controller.ClientInfo.CallReceiver; }
            set { this.Controller.ClientInfo.CallReceiver = value; }
        }

        public string CallerId
        {
            get { return this.Controller.ClientInfo.CallerId; }
            set { this.Controller.ClientInfo.CallerId = value; }
        }

        #endregion

        #region 派生クラスが決めるもの

        /// <summary>コントローラ（派生クラスのコンストラクタが設定します）</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ReportOutputControllerBaseEx Controller
        {
            get { return m_Controller; }
            set { m_Controller = value; }
        }

        /// <summary>集計結果を表示するビュー</summary>
        protected abstract TormetoView MainTormetoView { get; }

        /// <summary>画面のコマンド</summary>
        protected abstract TormetoCommandManager MainCommandManager { get; }

        /// <summary>画面のタブ（なければ null）</summary>
        protected virtual TormetoTabControl MainTabControl
        {
            get { return null; }
        }

        /// <summary>会計区分・部門の条件のコントロール（なければ null）</summary>
        protected virtual AccLabeledCodeSetting MgrBuLabeledCodeSetting
        {
            get { return null; }
        }

        /// <summary>伝票の表示のしかた</summary>
        public virtual DisplaySlipStyle DisplaySlipStyle { get; protected set; }

        #endregion

        /// <summary>表示ドキュメント</summary>
        protected IAccViewDocument ViewDocument
        {
            get { return m_ViewDocument; }
        }

        /// <summary>集計結果を表示しているか</summary>
        protected bool IsDisplayData
        {
            get { return m_IsDisplayData; }
        }

        #region 起動・終了

        protected override void OnLoad(EventArgs e)
        {
            // In the designer there is no controller, so only the base load runs.
            if (this.DesignMode)
            {
                base.OnLoad(e);
                return;
            }
            // A failed controller load closes the form before any handler or control is set up.
            if (!this.Controller.Load())
            {
                this.Close();
                return;
            }
            m_ViewDocument = this.Controller.ViewDocument;
            m_ViewDocument.Completed += this.ViewDocument_Completed;
            if (this.MgrBuLabeledCodeSetting != null)
            {
                this.MgrBuLabeledCodeSetting.SelectedMgrChanged += this.MgrBuLabeledCodeSetting_SelectedMgrChanged;
            }
            this.InitializeControlsCore();
            this.InitializeMainView();
            // With asynchronous masters, completion arrives later through
            // NotifyStartingAsyncMaster; otherwise queued actions are released here, after the
            // controls are initialised.
            if (!this.Controller.UseStartingAsyncMaster)
            {
                this.CompleteMasters();
            }
            base.OnLoad(e);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The form may already be closed, for example after a failed Controller.Load, so
            // launch work is skipped.
            if (this.IsDisposed || this.Disposing)
            {
                return;
            }
            this.OnShownForLaunch();
        }

        /// <summary>表示された直後の処理です: 集計条件を画面に出して最初の項目にフォーカスします（起動時に集計する条件なら集計します）。</summary>
        protected virtual void OnShownForLaunch()
        {
            this.ShowCondition();
            this.FocusFirst();
            // When launched from another client or with LoadOnInit set, the total starts right
            // after the conditions are shown and focus is placed.
            if (this.Controller.IsLaunchedByClient || this.Controller.Condition.LoadOnInit)
            {
                this.OnEditTotal();
            }
        }

        /// <summary>別スレッドでのマスタの読み込みが終わった（コントローラが知らせます）。</summary>
        public void NotifyStartingAsyncMaster()
        {
            // BeginInvoke posts CompleteMasters to the UI thread, so queued actions run there
            // rather than on the loading thread.
            this.BeginInvoke((Action)this.CompleteMasters);
        }

        private void CompleteMasters()
        {
            // The flag is set before the actions run, so an action that itself calls
            // MasterCompletedAcion runs at once instead of being queued.
            m_IsMasterCompleted = true;
            // The queue is copied and cleared first, so actions run in the order they were added,
            // and a second call finds nothing left to run.
            List<Action> actions = new List<Action>(m_MasterCompletedActions);
            m_MasterCompletedActions.Clear();
            actions.ForEach(action => action());
        }

        /// <summary>マスタを読み終えてからする処理です（読み終えていればすぐにします）。</summary>
        protected void MasterCompletedAcion(Action action)
        {
            if (m_IsMasterCompleted)
            {
                action();
            }
            else
            {
                m_MasterCompletedActions.Add(action);
            }
        }

        /// <summary>閉じる前の確認です。閉じてよければ true。</summary>
        protected virtual bool BeforeClosing()
        {
            // With no controller there is nothing to confirm, so closing is allowed.
            return this.Controller == null || this.Controller.Closing();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // Skipped when the close is already cancelled, in the designer, or when there is no
            // controller.
            if (!e.Cancel && !this.DesignMode && this.Controller != null)
            {
                if (!this.BeforeClosing())
                {
                    e.Cancel = true;
                    return;
                }
                // The running view is cancelled only after closing is confirmed; a refused close
                // leaves it untouched.
                this.Controller.CancelView();
            }
        }

        #endregion

        #region 条件

        /// <summary>コントロールを初期化します（読み込み時）。会計区分・部門の条件を集計条件とつなぎます。</summary>
        protected virtual void InitializeControlsCore()
        {
            AccLabeledCodeSetting mgrBu = this.MgrBuLabeledCodeSetting;
            if (mgrBu != null)
            {
                mgrBu.ClientProcess = this.Controller.ClientInfo;
                mgrBu.MessageCaption = this.Controller.Caption;
                mgrBu.ProgramName = this.Controller.Caption;
                // The Condition entity is what BindData later reads from and writes to.
                mgrBu.BindingEntity = this.Controller.Condition;
            }
        }

        /// <summary>集計結果のビューを初期化します。</summary>
        protected virtual void InitializeMainView()
        {
        }

        /// <summary>集計条件を画面のコントロールに出します。</summary>
        public virtual void ShowCondition()
        {
            AccLabeledCodeSetting mgrBu = this.MgrBuLabeledCodeSetting;
            if (mgrBu != null)
            {
                // Deferred until masters are loaded: queued if called earlier, run at once
                // afterwards.
                this.MasterCompletedAcion(() => mgrBu.BindData(DataBindingDirection.EntityToControl));
            }
        }

        /// <summary>画面のコントロールの条件を検証します。集計してよければ true。</summary>
        protected virtual bool ValidateConditionControls()
        {
            AccLabeledCodeSetting mgrBu = this.MgrBuLabeledCodeSetting;
            // A disabled control is not checked; a failed check focuses the control and stops the
            // total before anything is cleared.
            if (mgrBu != null && mgrBu.Enabled && !mgrBu.CheckItem(true))
            {
                mgrBu.Focus();
                return false;
            }
            return true;
        }

        /// <summary>画面のコントロールの条件を集計条件に入れます。</summary>
        protected virtual void RetrieveCondition()
        {
            AccLabeledCodeSetting mgrBu = this.MgrBuLabeledCodeSetting;
            if (mgrBu != null)
            {
                mgrBu.BindData(DataBindingDirection.ControlToEntity);
            }
        }

        /// <summary>空白（見出しの文字から空白を除くときに使います）</summary>
        protected Regex SpaceRegex
        {
            get { return s_SpaceRegex; }
        }

        /// <summary>
        /// Matches one whitespace character and is shared by every form; SpaceRegex.Replace("部 門",
        /// "") gives "部門".
        /// </summary>
        private static readonly Regex s_SpaceRegex = new Regex(@"\s");

        /// <summary>条件のコントロールと集計条件の間で値をやりとりします。</summary>
        protected void DataBinding(Control control, DataBindingDirection direction)
        {
            // Controls that do not implement IAccDataBinding are ignored.
            var binding = control as IAccDataBinding;
            if (binding != null)
            {
                binding.BindData(direction);
            }
        }

        /// <summary>会計区分が変わった</summary>
        protected virtual void MgrBuLabeledCodeSetting_SelectedMgrChanged(object sender, EventArgs e)
        {
            this.ValueChanged();
        }

        /// <summary>条件が変わった: 表示している集計結果は古いので消します。</summary>
        protected virtual void ValueChanged()
        {
            // Clears only while a result is shown, so editing conditions on an empty screen does
            // not cancel a running view.
            if (m_IsDisplayData)
            {
                this.ClearView(true);
            }
        }

        #endregion

        #region 集計・表示

        /// <summary>集計（一括）: 条件を検証して集計条件に入れ、表示を消して集計します。</summary>
        public virtual void OnEditTotal()
        {
            // A validation failure returns before anything changes, keeping the current display.
            if (!this.ValidateConditionControls())
            {
                return;
            }
            // Conditions are copied into the entity before the clear and the controller call, so
            // DisplayView works from the values on screen.
            this.RetrieveCondition();
            this.ClearView(true);
            // The cursor is restored in ViewDocument_Completed.
            this.Cursor = Cursors.WaitCursor;
            this.Controller.DisplayView(this);
        }

        /// <summary>集計結果のない表示をクリックした: 集計します。</summary>
        protected void MainViewClick()
        {
            // A click runs a total only when nothing is displayed and no report is being created;
            // while State is CreateReport the click is ignored.
            if (!m_IsDisplayData && (m_ViewDocument == null || m_ViewDocument.State != ViewDocumentState.CreateReport))
            {
                this.OnEditTotal();
            }
        }

        /// <summary>表示を消します。</summary>
        /// <param name="isInitializeView">表示ドキュメントも始めからにするか</param>
        protected void ClearView(bool isInitializeView)
        {
            if (this.Controller != null)
            {
                // The controller's running view is cancelled before the document is reset and the
                // display flag is cleared.
                this.Controller.CancelView();
            }
            if (isInitializeView && m_ViewDocument != null)
            {
                m_ViewDocument.InitializeView();
            }
            this.ClearData();
        }

        /// <summary>表示している集計結果を消します。</summary>
        protected virtual void ClearData()
        {
            m_IsDisplayData = false;
        }

        private void ViewDocument_Completed(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                // Completed may be raised off the UI thread; the handler re-posts itself with the
                // same arguments and returns.
                this.BeginInvoke((EventHandler)this.ViewDocument_Completed, sender, e);
                return;
            }
            this.Cursor = Cursors.Default;
            // A closed form or a result that is not Complete only restores the cursor. For a
            // ReportViewDocument, the handler added in its constructor runs before this one, so
            // State has already been set.
            if (this.IsDisposed || m_ViewDocument.State != ViewDocumentState.Complete)
            {
                return;
            }
            // Zero rows leave m_IsDisplayData false, so print, row copy and select all stay
            // disabled.
            if (m_ViewDocument.DataRowCount > 0)
            {
                m_IsDisplayData = true;
                this.FinishSetting();
            }
            else
            {
                this.FinishSettingNoData();
            }
        }

        /// <summary>集計結果を表示します（集計が終わったとき）。</summary>
        protected virtual void FinishSetting()
        {
        }

        /// <summary>集計結果がなかったときの表示です。</summary>
        protected virtual void FinishSettingNoData()
        {
            TormetoMessageBox.ShowInformation(this, "該当するデータがありません。", this.Controller.Caption);
            this.FocusFirst();
        }

        /// <summary>最初の項目にフォーカスします。</summary>
        protected virtual void FocusFirst()
        {
            if (this.MgrBuLabeledCodeSetting != null && this.MgrBuLabeledCodeSetting.CanFocus)
            {
                this.MgrBuLabeledCodeSetting.Focus();
            }
        }

        #endregion

        #region コマンド

        /// <summary>コマンドを実行します（閉じる・印刷・集計・行複写・すべて選択）。</summary>
        protected virtual void OnCommand(TormetoCommandItem commandItem)
        {
            // Unknown command names fall through and do nothing.
            switch (commandItem.CommandName)
            {
                case "Close":
                    this.Close();
                    break;
                case "Print":
                    this.OnFilePrint();
                    break;
                case "Total":
                    this.OnEditTotal();
                    break;
                case "RowCopy":
                    this.OnEditRowCopy();
                    break;
                case "SelectAll":
                    this.OnEditAllSelect();
                    break;
            }
        }

        /// <summary>コマンドの状態を更新します（集計結果がないときは行複写・すべて選択・印刷はできません）。</summary>
        protected virtual void OnUpdateCommandUI(TormetoCommandItem commandItem)
        {
            switch (commandItem.CommandName)
            {
                case "RowCopy":
                case "SelectAll":
                case "Print":
                    // Other commands keep whatever Enabled state they already have.
                    commandItem.Enabled = m_IsDisplayData;
                    break;
            }
        }

        /// <summary>印刷します。</summary>
        protected virtual void OnFilePrint()
        {
        }

        /// <summary>すべて選択します。</summary>
        protected virtual void OnEditAllSelect()
        {
            TormetoView view = this.MainTormetoView;
            if (view != null && view.DataRowCount > 0)
            {
                // The selection spans column 0 with width 1 across every row; with 25 rows the
                // rectangle is (0, 0, 1, 25).
                view.SelectedArea = new System.Drawing.Rectangle(0, 0, 1, view.DataRowCount);
            }
        }

        /// <summary>行複写: 入力行の値（TargetCellNames の列）をタブ区切りでクリップボードに入れます。</summary>
        protected void OnEditRowCopy()
        {
            TormetoView view = this.MainTormetoView;
            // Nothing happens when there is no view, no rows, or no input row (InputRow below 0).
            if (view == null || view.DataRowCount == 0 || view.InputRow < 0)
            {
                return;
            }
            List<string> data = this.GetRowCopyData(view.InputRow, this.TargetCellNames());
            if (data.Count > 0)
            {
                // Values are joined with tabs, so ["101", "Cash", "5000"] becomes
                // "101\tCash\t5000"; an empty list leaves the clipboard unchanged.
                Clipboard.SetText(string.Join("\t", data.ToArray()));
            }
        }

        /// <summary>行複写する列の名前です。</summary>
        protected virtual List<string> TargetCellNames()
        {
            // The default is empty, so row copy does nothing until a derived form overrides this
            // and GetRowCopyData.
            return new List<string>();
        }

        /// <summary>行複写する行の、列ごとの値です。</summary>
        protected virtual List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            return new List<string>();
        }

        #endregion
    }
}
