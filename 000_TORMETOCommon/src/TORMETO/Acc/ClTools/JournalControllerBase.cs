/*
 * Runs a journal entry screen over two copies of the slip: SelectedEntity is the loaded slip and
 * ModifiedEntity is a clone the form edits. Initialize loads masters, optionally on a
 * BackgroundWorker, and shows a new entity through UpdateActiveEntity, which sets both copies and
 * resets the state flags. EnterInput locks the slip on the first edit in refer or search state,
 * Save routes to Create or Modify by state, and Undo re-clones SelectedEntity. IsInitializing is
 * raised while the form is filled, so value changes during that time do not start an edit.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.UITools;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 仕訳の画面のコントローラの基底クラス（伝票の型ごと）です。
    /// 画面（JournalCommonClientBase）の状態（新規・参照・修正・検索）と、入力中の伝票（ModifiedEntity）と
    /// 読み込んだ伝票（SelectedEntity）を持ち、登録・修正・削除・元に戻すの流れを派生クラスのフック
    /// （Create / Modify / Erase / LockCore / UnLockCore / CreateInitialEntity）で行います。
    /// </summary>
    /// <typeparam name="T">仕訳の画面が編集する伝票のエンティティ</typeparam>
    public abstract partial class JournalControllerBase<T> : JournalControllerCore where T : class, new()
    {
        /// <summary>
        /// Every retrieve, validate and prompt in this class goes through this form.
        /// </summary>
        private readonly JournalCommonClientBase m_MainForm;

        protected JournalControllerBase(JournalCommonClientBase mainForm)
            : base(mainForm)
        {
            m_MainForm = mainForm;
        }

        /// <summary>読み込んだ（登録済みの）伝票</summary>
        public T SelectedEntity { get; protected set; }

        /// <summary>入力中の伝票</summary>
        public T ModifiedEntity { get; protected set; }


        #region 派生クラスのフック

        /// <summary>新規の伝票を作ります。</summary>
        public virtual T CreateInitialEntity()
        {
            // Relies on the new() constraint on T.
            return new T();
        }

        /// <summary>伝票の複製を作ります。</summary>
        public virtual T CreateCloneEntity(T entity)
        {
            var cloneable = entity as ICloneable;
            // A T that does not implement ICloneable returns the same instance. The result of
            // Clone is cast back to T and throws InvalidCastException if it is another type.
            return cloneable == null ? entity : (T)cloneable.Clone();
        }

        /// <summary>
        /// 新規の伝票を登録する前に、画面の値を取り込んで検証し、確認します（派生クラスが登録します）。登録を続けてよければ true です。
        /// </summary>
        protected virtual bool Create(bool isShowMessage)
        {
            // The base only validates and confirms; derived classes do the registration.
            return this.ConfirmSave(isShowMessage, "登録");
        }

        /// <summary>
        /// 読み込んだ伝票を修正登録する前に、画面の値を取り込んで検証し、確認します（派生クラスが登録します）。修正を続けてよければ true です。
        /// </summary>
        protected virtual bool Modify(bool isShowMessage)
        {
            return this.ConfirmSave(isShowMessage, "修正");
        }

        /// <summary>
        /// 読み込んだ伝票を削除する前の確認です（派生クラスが削除します）。削除を続けてよければ true です。
        /// </summary>
        protected virtual bool Erase(bool isShowMessage)
        {
            // With isShowMessage false the delete proceeds without a prompt; MasterName fills the
            // question.
            return !isShowMessage || m_MainForm.ShowQuestionMessage(string.Format("この{0}を削除しますか？", this.MasterName), false);
        }

        /// <summary>読み込んだ伝票を（確認して）削除します。</summary>
        protected virtual bool Erase()
        {
            return this.Erase(true);
        }

        private bool ConfirmSave(bool isShowMessage, string operation)
        {
            // 画面の値を入力中の伝票に取り込み、検証してから確認します。
            m_MainForm.RetrieveFormItemValues(this.ModifiedEntity);
            // A validation failure returns false before any prompt, whatever isShowMessage says.
            if (!m_MainForm.ValidateFormItemValues(this.ModifiedEntity))
            {
                return false;
            }
            // The question appears only when both isShowMessage and IsUpdateByConfirming are true;
            // otherwise a valid entity proceeds. With operation "登録" it reads MasterName +
            // "を登録しますか？".
            return !isShowMessage || !this.IsUpdateByConfirming
                || m_MainForm.ShowQuestionMessage(string.Format("{0}を{1}しますか？", this.MasterName, operation), true);
        }

        /// <summary>伝票をロックします。</summary>
        protected virtual bool LockCore(T entity)
        {
            // The base lock always succeeds.
            return true;
        }

        /// <summary>入力の変更があるかを返します。</summary>
        public override bool CheckInputChanged()
        {
            // Outside editing, no change is reported and the form is not read.
            if (!this.IsEditing)
            {
                return false;
            }
            // Form values are pulled in first so unsaved edits are compared. object.Equals uses
            // T's Equals override, or reference equality if T has none.
            m_MainForm.RetrieveFormItemValues(this.ModifiedEntity);
            return !object.Equals(this.SelectedEntity, this.ModifiedEntity);
        }

        #endregion

        #region 初期化・状態

        /// <summary>
        /// 起動時の初期化: マスタを読み込み、新規の伝票で画面を初期化します。
        /// 非同期読み込み（CanAsyncLoad かつ IsAsyncLoad）のときはマスタを別スレッドで読み、読み終えてから
        /// 画面を初期化して InitializeForm_AsyncLoadCallbackCore を呼びます。
        /// </summary>
        public virtual bool Initialize()
        {
            // The company is loaded and startup is confirmed before the profile and masters; a
            // refusal ends with false.
            this.LoadCompForStartup();
            if (!this.ConfirmStartup())
            {
                return false;
            }
            this.LoadProfile();
            if (this.CanAsyncLoad && this.IsAsyncLoad)
            {
                // Set before the worker starts and cleared in its completion handler.
                this.IsAsyncLoading = true;
                var worker = new BackgroundWorker();
                // DoWork runs on a thread-pool thread. RunWorkerCompleted is raised through the
                // synchronization context of the starting thread, so the form work below runs on
                // the UI thread.
                worker.DoWork += (sender, e) => this.LoadMaster(true, true);
                worker.RunWorkerCompleted += (sender, e) =>
                {
                    worker.Dispose();
                    this.IsAsyncLoading = false;
                    // The form may close while masters load; nothing more is done then.
                    if (m_MainForm.IsDisposed)
                    {
                        return;
                    }
                    if (e.Error != null)
                    {
                        // An exception from LoadMaster becomes an error result, so
                        // InitializeEntity shows it and the form closes.
                        this.LoadMasterResult = new BusinessResult { Status = BusinessStatus.Error, ErrorMessage = e.Error.Message };
                    }
                    this.PreAsyncLoad();
                    if (!this.InitializeEntity())
                    {
                        m_MainForm.Close();
                        return;
                    }
                    m_MainForm.InitializeFormAsyncLoadCallback();
                };
                worker.RunWorkerAsync();
                // Here true only means loading has started; failure is handled later in the
                // callback.
                return true;
            }
            this.LoadMaster(true, true);
            return this.InitializeEntity();
        }

        /// <summary>非同期読み込みを使えるか</summary>
        public virtual bool CanAsyncLoad
        {
            // Off by default; derived controllers opt in.
            get { return false; }
        }

        /// <summary>マスタを読み終えて画面を初期化する直前の処理です（非同期読み込みのとき）。</summary>
        protected virtual void PreAsyncLoad()
        {
        }

        /// <summary>
        /// 読み込んだマスタを確かめ、新規の伝票で画面を初期化します。
        /// </summary>
        private bool InitializeEntity()
        {
            // A master load error shows the error box and returns false before the form is
            // touched.
            if (this.LoadMasterResult != null && this.LoadMasterResult.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(m_MainForm, this.LoadMasterResult, m_MainForm.ProgramName);
                return false;
            }
            // The finally block resets IsInitializing even if a step throws.
            this.IsInitializing = true;
            try
            {
                this.InitDefaultDate();
                this.InitSearchCondition();
                m_MainForm.RefrectMaster();

                T entity = this.CreateInitialEntity();
                // The new entity is shown as modifiable before the form switches to the new state.
                this.UpdateActiveEntity(entity, SlipState.Modifiable);
                m_MainForm.ChangeNewState();
                if (this.IsLaunchedByClient)
                {
                    this.InitializeLaunchedByClient();
                }
            }
            finally
            {
                this.IsInitializing = false;
            }
            return true;
        }

        /// <summary>
        /// 表示する伝票を替えます。変更可能（SlipState.Modifiable）な伝票だけを修正できます。
        /// </summary>
        public virtual void UpdateActiveEntity(T activeEntity, SlipState slipState)
        {
            // JournalNumberOriginal is read from the selected slip, or is 0 for a T that is not
            // BEInputSlip.
            this.SelectedEntity = activeEntity;
            BEInputSlip inputSlip = activeEntity as BEInputSlip;
            this.JournalNumberOriginal = inputSlip == null ? 0 : inputSlip.Header.Number;
            this.ModifiedEntity = this.CreateCloneEntity(activeEntity);
            this.SlipState = slipState;
            // Only the Modifiable state allows edits.
            this.ModifiableEntity = slipState == SlipState.Modifiable;
            // The dirty flags are cleared, as after a successful save.
            this.SaveState = false;
            this.UndoState = false;
            this.IsEditing = false;
            // The form receives the clone, so edits do not go to SelectedEntity.
            m_MainForm.UpdateLocalEntity(this.ModifiedEntity);
            this.InitializeMainForm(this.ModifiedEntity);
            this.SetHeaderLabelText(slipState);
        }

        /// <summary>伝票の内容で画面を初期化します。</summary>
        protected void InitializeMainForm<TEntity>(TEntity entity) where TEntity : T
        {
            // The previous flag is saved and restored, so a call inside InitializeEntity does not
            // clear IsInitializing early.
            bool backup = this.IsInitializing;
            this.IsInitializing = true;
            try
            {
                // The form is cleared before filling, so no value from the previous slip remains.
                m_MainForm.ClearFormItemValues();
                m_MainForm.InitializeFormItemValues(entity);
            }
            finally
            {
                this.IsInitializing = backup;
            }
        }

        #endregion

        #region 入力の開始・終了

        /// <summary>
        /// 入力を始めます。参照中の伝票はロックし、修正の状態にします。
        /// 伝票の値を画面に出している間（IsInitializing）の値の変化では始めません（BeginChanged と同じく）。
        /// </summary>
        public override bool EnterInput()
        {
            // New-state input is always allowed; in any other state the slip must be modifiable.
            if (!this.ModifiableEntity && this.State != JournalClientState.New)
            {
                return false;
            }
            if (this.State == JournalClientState.Refer || this.State == JournalClientState.Search)
            {
                // While IsInitializing is set, or when the lock fails, input is refused and the
                // state stays refer or search.
                if (this.IsInitializing || !this.Lock())
                {
                    return false;
                }
                // The form moves to modify state only after a successful lock.
                m_MainForm.ChangeModifyState();
            }
            return true;
        }

        /// <summary>読み込んだ伝票をロックします。</summary>
        public bool Lock()
        {
            if (this.SelectedEntity == null)
            {
                return false;
            }
            return this.Lock(this.SelectedEntity);
        }

        /// <summary>指定した伝票をロックします。</summary>
        public bool Lock(T entity)
        {
            // The lock result also decides editability, so a failed lock makes the slip read-only.
            this.ModifiableEntity = this.LockCore(entity);
            return this.ModifiableEntity;
        }

        #endregion

        #region 登録・削除・元に戻す

        /// <summary>
        /// 入力中の伝票を登録します（新規は Create、既存は Modify）。
        /// </summary>
        public override bool Save(bool isShowMessage)
        {
            // New state goes to Create; every other state goes to Modify.
            bool saved = this.State == JournalClientState.New ? this.Create(isShowMessage) : this.Modify(isShowMessage);
            if (saved)
            {
                // Flags are cleared only on success, so a cancelled or failed save keeps the edit
                // pending.
                this.IsEditing = false;
                this.SaveState = false;
                this.UndoState = false;
            }
            return saved;
        }

        /// <summary>読み込んだ伝票を（確認して）削除します。</summary>
        public bool Delete()
        {
            return this.Delete(true);
        }

        /// <summary>読み込んだ伝票を削除します。</summary>
        public bool Delete(bool isShowMessage)
        {
            // A new-state slip, or a missing SelectedEntity, cannot be deleted.
            if (this.State == JournalClientState.New || this.SelectedEntity == null)
            {
                return false;
            }
            // Both paths end in Erase(bool); overriding Erase() changes only the prompted path.
            return isShowMessage ? this.Erase() : this.Erase(false);
        }

        /// <summary>
        /// 検索を始めます（入力中の伝票を確かめてから検索の状態にします）。検索を続けてよければ true です。
        /// </summary>
        public override bool Search()
        {
            // The current input is settled first; a refusal keeps the current state.
            if (!this.LeaveInput(true, LeaveInputCause.Search))
            {
                return false;
            }
            this.IsSearchModeOn = true;
            this.State = JournalClientState.Search;
            return true;
        }

        /// <summary>
        /// 入力を離れた後で検索を始めます（検索条件を受けて伝票を探します）。探せたら検索の状態にして true です。
        /// </summary>
        public virtual bool BeginSearch()
        {
            if (!this.Search())
            {
                return false;
            }
            this.IsSearchModeOn = true;
            return true;
        }

        /// <summary>検索を終えます。</summary>
        public override void EndSearch()
        {
            // The lock is released before the search condition is reset.
            this.Unlock();
            this.IsSearchModeOn = false;
            this.InitSearchCondition();
        }

        /// <summary>
        /// 入力を元に戻します（読み込んだ伝票の内容に戻します）。
        /// </summary>
        public virtual bool Undo(bool showMessage)
        {
            // With nothing to undo it returns false without prompting.
            if (!this.UndoState)
            {
                return false;
            }
            if (showMessage && !m_MainForm.ShowQuestionMessage("入力内容を元に戻しますか？", false))
            {
                return false;
            }
            // A new clone of the loaded slip replaces the edited one, so each undo starts from
            // SelectedEntity.
            this.ModifiedEntity = this.CreateCloneEntity(this.SelectedEntity);
            m_MainForm.UpdateLocalEntity(this.ModifiedEntity);
            this.InitializeMainForm(this.ModifiedEntity);
            this.IsEditing = false;
            this.SaveState = false;
            this.UndoState = false;
            return true;
        }

        #endregion

        /// <summary>予算残の集計条件の表示伝票を、選択中の伝票にします。</summary>
        protected void UpdateBudgetBlanceSelectedEntity()
        {
            // A T that is not BEInputSlip leaves SelectedSlip null.
            this.BudgetBalanceCondition.SelectedSlip = this.SelectedEntity as BEInputSlip;
        }
    }
}
