/*
 * Holds the shared behaviour of the journal entry main form: it keeps the launcher's client
 * process info and exposes the hooks the controller calls to switch state, move values between a
 * slip and the screen, validate and save. Each state change writes both the controller's State and
 * the header label's state, and InitializeFormItemValues re-applies the controller's current state
 * behind a reentry guard. The form lifecycle is tied to the controller: reference dialogs are
 * built on load only when masters were read synchronously, otherwise
 * InitializeFormAsyncLoadCallback builds them later, and closing goes ahead only if the controller
 * agrees. Message boxes titled with the program name, the status bar text and a focus backup and
 * restore used around layout changes round it out.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts.Label;
using TORMETO.BaseFramework;
using TORMETO.UITools;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 仕訳の画面のメインフォームの基底クラスです。
    /// ランチャーから受け取ったクライアント処理情報（ClientInfo）を持ち、コントローラ（JournalControllerBase）が
    /// 呼ぶ画面側のフック（状態の切り替え、伝票と画面の値のやり取り、検証、登録）と、メッセージ・ステータス表示・
    /// フォーカスの共通処理を持ちます。
    /// </summary>
    public abstract partial class JournalCommonClientBase : ClientBase, IClientProcess
    {
        /// <summary>
        /// Created once and never replaced, so the IClientProcess properties below read and write
        /// through it without a null check.
        /// </summary>
        private readonly ClientProcessInfo m_ClientInfo = new ClientProcessInfo();
        /// <summary>
        /// Innermost control captured by BackupLastFocus; it may be disposed or hidden by the time
        /// RestoreLastFocus runs, which checks for both.
        /// </summary>
        private Control m_LastFocusControl;
        /// <summary>
        /// Never null, because the StatusMessage setter turns null into an empty string.
        /// </summary>
        private string m_StatusMessage = string.Empty;
        /// <summary>InitializeFormItemValues が状態を切り替えている最中か</summary>
        private bool m_IsChangingStateByFormItemValues;

        #region IClientProcess

        /// <summary>クライアント処理情報</summary>
        public ClientProcessInfo ClientInfo
        {
            get { return m_ClientInfo; }
        }

        public Guid ClientGuid
        {
            get { return m_ClientInfo.ClientGuid; }
            set { m_ClientInfo.ClientGuid = value; }
        }

        public string ProgramId
        {
            get { return m_ClientInfo.ProgramId; }
            set { m_ClientInfo.ProgramId = value; }
        }

        public IClientCallReceiver CallReceiver
        {
            get { return m_ClientInfo.CallReceiver; }
            set { m_ClientInfo.CallReceiver = value; }
        }

        public string CallerId
        {
            get { return m_ClientInfo.CallerId; }
            set { m_ClientInfo.CallerId = value; }
        }

        /// <summary>プログラム名（メッセージの標題）</summary>
        public string ProgramName
        {
            // The launcher's Caption is used only when a call receiver is set; a form started
            // without one uses its own window text as the message title.
            get { return m_ClientInfo.CallReceiver != null ? m_ClientInfo.Caption : this.Text; }
        }

        #endregion

        /// <summary>コントローラ（JournalControllerCore を作ると設定されます）</summary>
        public JournalControllerCore Controller { get; protected internal set; }

        #region 画面の部品

        /// <summary>ステータスバー（派生クラスのデザイナが設定します）</summary>
        protected StatusStrip StatusBar { get; set; }

        /// <summary>画面右上の状態ラベル（派生クラスのデザイナが設定します）</summary>
        protected internal AccHeaderLabel StateLabel { get; set; }

        /// <summary>登録中などを出すステータスバーのラベル</summary>
        protected ToolStripStatusLabel BusyStatusLabel { get; set; }

        /// <summary>新規入力の最初にフォーカスするコントロール</summary>
        protected Control FirstFocusControl { get; set; }

        /// <summary>起動中の表示をするか</summary>
        protected bool UseStartupStatus { get; set; }

        /// <summary>選択している仕訳区分</summary>
        public JournalClass SelectedJournalClass { get; set; }

        /// <summary>ステータスバーに出す案内</summary>
        public string StatusMessage
        {
            get { return m_StatusMessage; }
            set
            {
                m_StatusMessage = value ?? string.Empty;
                if (this.StatusBar != null)
                {
                    // The text goes to the first ToolStripStatusLabel that is not the busy label;
                    // if the bar holds only the busy label or no status labels, the message is
                    // stored but shown nowhere.
                    var label = this.StatusBar.Items.OfType<ToolStripStatusLabel>().FirstOrDefault(item => item != this.BusyStatusLabel);
                    if (label != null)
                    {
                        label.Text = m_StatusMessage;
                    }
                }
            }
        }

        /// <summary>ステータスバーに置く、登録中などを出すラベルを作ります（初めは隠れています）。</summary>
        protected ToolStripStatusLabel CreateBusyStatusLabel(string name, ToolStripItemDisplayStyle displayStyle)
        {
            // Starts hidden, so until something makes it visible the status bar shows only the
            // message label.
            return new ToolStripStatusLabel
            {
                Name = name,
                DisplayStyle = displayStyle,
                Visible = false,
            };
        }

        /// <summary>画面右上のラベルに案内を出します。</summary>
        public void SetHeaderLabelInfoMessage(string message)
        {
            if (this.StateLabel != null)
            {
                // A null message clears the left text instead of being passed on.
                this.StateLabel.LeftText = message ?? string.Empty;
            }
        }

        #endregion

        #region メッセージ

        public void ShowInformationMessage(string message)
        {
            TormetoMessageBox.ShowInformation(this, message, this.ProgramName);
        }

        public void ShowExclamationMessage(string message)
        {
            TormetoMessageBox.ShowExclamation(this, message, this.ProgramName);
        }

        /// <summary>はい・いいえで尋ねます。</summary>
        /// <param name="isDefaultButtonOK">「はい」を既定のボタンにするか</param>
        public bool ShowQuestionMessage(string message, bool isDefaultButtonOK)
        {
            return TormetoMessageBox.ShowQuestion(this, message, this.ProgramName, isDefaultButtonOK);
        }

        #endregion

        #region フォーカス

        /// <summary>新規入力の最初の項目にフォーカスします。</summary>
        public virtual void FocusFirst()
        {
            // Nothing happens when no first control is set or it cannot take focus, for example
            // while it is hidden or disabled.
            if (this.FirstFocusControl != null && this.FirstFocusControl.CanFocus)
            {
                this.FirstFocusControl.Focus();
            }
        }

        /// <summary>入力中の項目からフォーカスを外します（入力の確定）。</summary>
        public void FocusOut()
        {
            // Clearing ActiveControl makes the current editor lose focus, so its own leave
            // handling commits the pending input before the caller goes on.
            this.ActiveControl = null;
        }

        /// <summary>最後にフォーカスがあったコントロールを退避します。</summary>
        public virtual void BackupLastFocus()
        {
            Control control = this.ActiveControl;
            // Walks down through nested ContainerControls to the innermost focused control; for a
            // form holding a UserControl holding a TextBox, the TextBox is stored rather than the
            // UserControl.
            while (control is ContainerControl && ((ContainerControl)control).ActiveControl != null)
            {
                control = ((ContainerControl)control).ActiveControl;
            }
            m_LastFocusControl = control;
        }

        /// <summary>退避したコントロールにフォーカスを戻します。</summary>
        public virtual void RestoreLastFocus()
        {
            // Skipped when nothing was backed up, the control has been disposed, or it can no
            // longer take focus after the screen changed.
            if (m_LastFocusControl != null && !m_LastFocusControl.IsDisposed && m_LastFocusControl.CanFocus)
            {
                m_LastFocusControl.Focus();
            }
        }

        #endregion

        #region 起動・終了

        /// <summary>
        /// 読み込み時: マスタを同期で読んだときは、ここで参照ダイアログを用意します
        /// （非同期のときは読み終えてからコントローラが呼びます）。
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // While masters load asynchronously the dialogs are built instead by
            // InitializeFormAsyncLoadCallback, so each path builds and fills them once; without a
            // controller nothing is built here.
            if (this.Controller != null && !this.Controller.IsAsyncLoading)
            {
                this.InitRefDialog();
                this.InitRefDialogItem();
            }
        }

        /// <summary>閉じる前: 入力中の伝票を（確認して）登録し、ロックを解除します。取り消されたら閉じません。</summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // The controller is asked only when no earlier handler cancelled the close and no
            // asynchronous load is running; a false result from MainFormClosing keeps the form
            // open.
            if (!e.Cancel && this.Controller != null && !this.Controller.IsAsyncLoading && !this.Controller.MainFormClosing())
            {
                e.Cancel = true;
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (this.Controller != null)
            {
                // The controller's close handling runs before base.OnFormClosed raises FormClosed
                // to other subscribers.
                this.Controller.MainFormClosed();
            }
            base.OnFormClosed(e);
        }

        #endregion

        #region 状態の切り替え（コントローラが呼びます）

        /// <summary>新規入力の状態にします。</summary>
        public virtual void ChangeNewState()
        {
            // The controller state is set before the label; only the new state also clears the
            // label's left text, so an info message set through SetHeaderLabelInfoMessage is
            // dropped here but kept by the refer and modify states.
            if (this.Controller != null)
            {
                this.Controller.State = JournalClientState.New;
            }
            if (this.StateLabel != null)
            {
                this.StateLabel.State = LabelStateType.New;
                this.StateLabel.LeftText = string.Empty;
            }
        }

        /// <summary>参照の状態にします。</summary>
        public virtual void ChangeReferState()
        {
            if (this.Controller != null)
            {
                this.Controller.State = JournalClientState.Refer;
            }
            if (this.StateLabel != null)
            {
                this.StateLabel.State = LabelStateType.Refer;
            }
        }

        /// <summary>修正の状態にします。</summary>
        public virtual void ChangeModifyState()
        {
            if (this.Controller != null)
            {
                this.Controller.State = JournalClientState.Modify;
            }
            if (this.StateLabel != null)
            {
                this.StateLabel.State = LabelStateType.Modify;
            }
        }

        /// <summary>起動時の状態にします。</summary>
        public virtual void ChangeDefaultState()
        {
            // The base starts in new entry; derived forms can override to open in another state.
            this.ChangeNewState();
        }

        #endregion

        #region 伝票と画面の値（コントローラが呼びます）

        /// <summary>画面の入力項目を消します。</summary>
        public abstract void ClearFormItemValues();

        /// <summary>伝票の値を画面に出します。既定では、見出しの状態表示をコントローラの状態（新規・修正・参照）に合わせます。</summary>
        public virtual void InitializeFormItemValues<T>(T entity)
        {
            // 状態の切り替え（ChangeNewState など）が伝票を替えて、ここへ戻ってくることがあるため、入れ子では切り替えません。
            if (m_IsChangingStateByFormItemValues)
            {
                return;
            }
            // The flag is set before any state change, so an override that swaps the slip and
            // calls back here returns at the check above instead of recursing.
            m_IsChangingStateByFormItemValues = true;
            try
            {
                // Without a controller the state is None, which matches no case and changes
                // nothing; with the controller in Modify, ChangeModifyState writes Modify back to
                // it and sets the label to Modify.
                switch (this.Controller == null ? JournalClientState.None : this.Controller.State)
                {
                    case JournalClientState.New: this.ChangeNewState(); break;
                    case JournalClientState.Modify: this.ChangeModifyState(); break;
                    case JournalClientState.Refer: this.ChangeReferState(); break;
                }
            }
            finally
            {
                // Cleared in finally so an exception from a state change does not leave every
                // later call silently skipped.
                m_IsChangingStateByFormItemValues = false;
            }
        }

        /// <summary>画面の値を伝票に取り込みます。</summary>
        public abstract void RetrieveFormItemValues<T>(T entity);

        /// <summary>画面の値を検証します。</summary>
        public abstract bool ValidateFormItemValues<T>(T entity);

        /// <summary>入力中の伝票を検証して登録します。</summary>
        public abstract bool PerformSave();

        /// <summary>
        /// フォームが手元に持つ伝票の写し（表の行の編集先）を entity で置き換えます。コントローラが表示する伝票を替えるとき、
        /// 画面を初期化する前に呼びます。写しを持たないフォームには何もすることがありません。
        /// </summary>
        public virtual void UpdateLocalEntity<T>(T entity)
        {
        }

        /// <summary>伝票の日付と税区分の組み合わせを確かめます。</summary>
        public virtual bool CheckInputDateAndTaxClass<T>(T entity, ref bool isShowMessage)
        {
            // The base accepts every date and tax class pair and leaves isShowMessage as it was.
            return true;
        }

        /// <summary>伝票の明細に行番号を振ります。</summary>
        public virtual void SetDataLineNumber<T>(T entity)
        {
        }

        /// <summary>読み込んだマスタを画面の選択項目に反映します。</summary>
        public virtual void RefrectMaster()
        {
        }

        /// <summary>部門グループが変わったときの反映です。</summary>
        public virtual void UpdateBuGroup()
        {
            // The base treats a department group change as a full master refresh.
            this.RefrectMaster();
        }

        /// <summary>コードセットの項目を初期化します。</summary>
        public virtual void InitializeCodeSetItems()
        {
        }

        /// <summary>管理区分の項目を初期化します。</summary>
        public virtual void InitializeMgrItems()
        {
        }

        /// <summary>
        /// 使う参照ダイアログ（RefDlg～Support）を作ります（JournalCommonClientBase.RefDialogs.cs）。
        /// 閉じたときは RefDialog～Closed を、「すべて表示」を切り替えたときは On～RefDlgShowAll～CheckedChanged を呼びます。
        /// </summary>
        public virtual void InitRefDialog()
        {
            // Forwards to the partial CreateRefDialogs; if no part implements it, the call does
            // nothing.
            this.CreateRefDialogs();
        }

        /// <summary>参照ダイアログの項目をコントローラの読んだマスタで埋めます。</summary>
        public virtual void InitRefDialogItem()
        {
            // Forwards to the partial FillRefDialogs; call it after InitRefDialog, as OnLoad and
            // InitializeFormAsyncLoadCallback do.
            this.FillRefDialogs();
        }

        /// <summary>
        /// Partial methods return void and have no access modifier; with no implementing
        /// declaration, calls to them are dropped.
        /// </summary>
        partial void CreateRefDialogs();

        partial void FillRefDialogs();

        /// <summary>明細の付箋（ラベル）を画面の明細に反映します。</summary>
        public virtual void UpdateLocalLabel(BEJournalLabel beJournalLabel, int row)
        {
        }

        /// <summary>明細の内部取引を画面の明細に反映します。</summary>
        public virtual void UpdateLocalInTran(BEJournalInTran beJournalInTran, int row)
        {
        }

        /// <summary>内部取引を全明細に反映します。</summary>
        public virtual void UpdateLocalInTranAll(BEJournalInTran beJournalInTran, int row)
        {
            // The base applies the internal transaction to the given row only; a form that shows
            // it on every row has to override this.
            this.UpdateLocalInTran(beJournalInTran, row);
        }

        /// <summary>科目の窓口ロックを画面に反映します。</summary>
        protected virtual void UpdateKmkWindLock()
        {
        }

        /// <summary>伝票の表示形式が変わったときの反映です。</summary>
        protected virtual void OnDisplaySlipStyleChanged()
        {
        }

        /// <summary>
        /// 表示メニューで表示形式を選んだとき: 編集中の伝票を（確認して）登録してから表示形式を切り替えます。
        /// </summary>
        protected virtual void OnDisplayMenuItemSlipStyleClick(DisplaySlipStyle displaySlipStyle)
        {
            // Nothing happens without a controller or when the chosen style is already the current
            // one.
            if (this.Controller == null || this.Controller.DisplaySlipStyle == displaySlipStyle)
            {
                return;
            }
            // The prompt appears only while editing with changed input: Yes saves and stops if the
            // save fails, No goes on without saving, Cancel stops.
            if (this.Controller.IsEditing && this.Controller.CheckInputChanged())
            {
                DialogResult answer = TormetoMessageBox.Show(this, "編集中の内容は未登録です。登録してもよろしいですか？",
                    this.ProgramName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (answer == DialogResult.Cancel || (answer == DialogResult.Yes && !this.PerformSave()))
                {
                    return;
                }
            }
            // Editing ends on every path that reaches here, including a No answer, where the
            // changes are not registered.
            this.Controller.IsEditing = false;
            this.Controller.DisplaySlipStyle = displaySlipStyle;
            // Focus is saved and the active editor left before the layout changes, then returned
            // to the same innermost control if it still exists and can take focus.
            this.BackupLastFocus();
            this.FocusOut();
            this.OnDisplaySlipStyleChanged();
            this.RestoreLastFocus();
        }

        /// <summary>マスタの非同期読み込みが終わった後に、コントローラが呼びます。</summary>
        internal void InitializeFormAsyncLoadCallback()
        {
            // Same order as OnLoad's synchronous path: build the dialogs, fill them from the
            // masters, then run the derived initialisation, whose base reflects the masters on the
            // screen.
            this.InitRefDialog();
            this.InitRefDialogItem();
            this.InitializeForm_AsyncLoadCallbackCore();
        }

        /// <summary>マスタの非同期読み込みが終わった後の画面の初期化です。</summary>
        protected virtual void InitializeForm_AsyncLoadCallbackCore()
        {
            this.RefrectMaster();
        }

        /// <summary>入力中の摘要</summary>
        public virtual string ActiveSummary
        {
            // The base reports no active summary, pattern, reservation or focused side; forms with
            // a detail grid override these.
            get { return string.Empty; }
        }

        /// <summary>入力中の行の入力支援パターン</summary>
        public virtual BEAuto AutoEntity
        {
            get { return null; }
        }

        /// <summary>入力中の行の予約</summary>
        public virtual BEReserve ReserveEntity
        {
            get { return null; }
        }

        /// <summary>フォーカスのある貸借</summary>
        protected virtual DrCrMode FocusDrCrMode
        {
            get { return DrCrMode.None; }
        }

        #endregion

        #region 参照ダイアログを閉じたとき

        // 派生クラスが入力中のセル（InputName/InputRow）に選ばれた項目を入れ、フォーカスを移します。
        // ここでフォーカスを戻すと（開く前に退避していないので）最初の項目へ移り、入力中のセルが変わってしまいます。
        protected virtual void RefDialogAutoClosed(DialogResult dialogResult) { }
        protected virtual void RefDialogBuClosed(DialogResult dialogResult) { }
        protected virtual void RefDialogEntityExClosed(DialogResult dialogResult) { }
        protected virtual void RefDialogHojoClosed(DialogResult dialogResult) { }
        protected virtual void RefDialogHojoExClosed(DialogResult dialogResult) { }
        protected virtual void RefDialogMgrBuEntityExClosed(DialogResult dialogResult) { }
        protected virtual void RefDialogMgrClosed(DialogResult dialogResult) { }
        protected virtual void RefDialogRemClosed(DialogResult dialogResult) { }
        protected virtual void RefDialogReserveClosed(DialogResult dialogResult) { }
        protected virtual void RefDialogTaxClassClosed(DialogResult dialogResult) { }

        #endregion
    }
}
