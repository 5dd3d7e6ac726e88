/*
 * Drives a master-entry input form through init, new, refer and modify states held in State, while
 * derived classes do the server work in the *Core methods. Form loads run inside RunUndoState,
 * which sets Form.InputUndoState so that BeginChanged ignores them. Only real input sets
 * IsChanged, and the first input in refer state locks the entity and switches to modify.
 * ReleaseLock unlocks only what UpdateLockedEntity recorded, and ChangeNew, ChangeRefer,
 * ChangeInit, EraseEntity and Closed all call it. Save hands the work to the current state, then
 * raises Saved and runs that state's Initialize.
 */
using System.Reflection;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.UITools
{
    /// <summary>
    /// マスター登録の入力フォームを操作するコントローラ。
    /// 状態（初期・新規・参照・変更）を持ち、読み込み → 入力 → 検証 → 保存の流れを進めます。
    /// サーバーへの登録・更新・削除・ロック・ロック解除・再取得・コード変更は派生クラスの *Core メソッドが行います。
    /// </summary>
    /// <typeparam name="T">エンティティの型</typeparam>
    public abstract class EntityInputController<T> : EntityInputControllerCore where T : BusinessEntityBase, new()
    {
        /// <summary>
        /// Set only by UpdateLockedEntity and cleared by ReleaseLock. While it is non-null, the
        /// controller holds a lock that still has to be released.
        /// </summary>
        private T m_LockedEntity;

        protected EntityInputController(EntityInputForm inputForm)
            : base(inputForm)
        {
            // Starting in init state means LabelState is None and HasSelectedEntity is false until
            // an entity is shown or a new entry begins.
            this.State = new EntityInitState<T>();
        }

        #region プロパティ

        /// <summary>いまの状態</summary>
        protected internal EntityState<T> State { get; private set; }

        /// <summary>表示中（一覧で選んだ）のエンティティ</summary>
        public T SelectedEntity { get; set; }

        /// <summary>入力フォームから取り出した、保存するエンティティ（保存後は保存したエンティティ）</summary>
        public T ModifiedEntity { get; protected set; }

        public override LabelStateType LabelState
        {
            get { return this.State.LabelState; }
        }

        internal override bool HasSelectedEntity
        {
            // False in new and init states even when SelectedEntity is set, so Erase and
            // ChangeCode act only on an entity shown in refer or modify state.
            get { return this.SelectedEntity != null && !(this.State is EntityNewState<T>) && !(this.State is EntityInitState<T>); }
        }

        #endregion

        #region 派生クラスが実装する処理

        /// <summary>エンティティを登録します。</summary>
        protected abstract bool CreateCore(T newEntity);

        /// <summary>エンティティを更新します。</summary>
        protected abstract bool ModifyCore(T targetEntity);

        /// <summary>エンティティを削除します。</summary>
        protected abstract bool EraseCore(T targetEntity);

        /// <summary>エンティティをロックします（成功したら UpdateLockedEntity を呼びます）。</summary>
        protected abstract bool LockCore(T targetEntity);

        /// <summary>エンティティのロックを解除します。</summary>
        protected abstract bool UnlockCore(T targetEntity);

        /// <summary>エンティティのコードを変更します。</summary>
        protected abstract bool ChangeCodeCore(T targetEntity, string newCode);

        /// <summary>2 つのエンティティの主キーが等しいか</summary>
        public abstract bool EqualEntityKeys(T entity1, T entity2);

        /// <summary>エンティティを取得し直します（取得したら UpdateRefreshedEntity を呼びます）。既定は表示中のエンティティのままです。</summary>
        protected virtual bool RefreshCore(T targetEntity)
        {
            // The default treats the shown object as current, redisplays it and always reports
            // success.
            this.UpdateRefreshedEntity(targetEntity);
            return true;
        }

        /// <summary>新規入力の初期値のエンティティを作成します。</summary>
        protected virtual T CreateInitialEntityCore()
        {
            return new T();
        }

        /// <summary>新規入力で入力内容が初期値から変わったか</summary>
        protected virtual bool IsChangedNewEntity()
        {
            // Both defaults use only the IsChanged flag that BeginChanged sets.
            return this.IsChanged;
        }

        /// <summary>変更で入力内容が表示中のエンティティから変わったか</summary>
        protected virtual bool IsChangedModifiedEntity()
        {
            return this.IsChanged;
        }

        /// <summary>表示中のエンティティを複製して ModifiedEntity にします（変更の開始時）。</summary>
        protected virtual void CloneModifiedEntity()
        {
            // Runs after the lock, when UpdateLockedEntity may have replaced SelectedEntity, so
            // the copy reflects the locked version.
            this.ModifiedEntity = CopyEntity(this.SelectedEntity);
        }

        /// <summary>入力フォームの見出しにエンティティを表示します。</summary>
        protected virtual void DisplayText(T entity)
        {
            this.Form.DisplayText = entity == null ? string.Empty : entity.ToString();
        }

        /// <summary>コード変更のダイアログを作成します。</summary>
        protected virtual CodeChangeDialog CreateCodeChangeDialog()
        {
            return new CodeChangeDialog();
        }

        #endregion

        #region 状態の切り替え

        /// <summary>新規入力の状態にし、初期値を入力フォームに表示します。</summary>
        public virtual void ChangeNew()
        {
            // Any lock is released before the state changes, since new state never holds one.
            this.ReleaseLock();
            this.State = new EntityNewState<T>();
            this.SelectedEntity = null;
            T initialEntity = this.CreateInitialEntityCore();
            // ModifiedEntity gets its own copy, and the form is filled from the initial entity
            // itself.
            this.ModifiedEntity = CopyEntity(initialEntity);
            this.RunUndoState(() =>
            {
                this.Form.ClearFormItemValues();
                this.Form.InitializeFormItemValues(initialEntity);
            });
            // The code field is editable only in new state; refer and modify turn it off, so a
            // shown entity's code changes only through ChangeCode.
            this.Form.CodeEnabled = true;
            this.DisplayText(null);
            // Reset after filling, so the loaded initial values do not count as user changes.
            this.IsChanged = false;
            this.UpdateFormState();
        }

        /// <summary>変更の状態にします（ロックは呼び出し側が済ませます）。</summary>
        public virtual void ChangeModify()
        {
            // There is no ReleaseLock here, because the lock taken in EnterInput must stay held
            // throughout modify state.
            this.State = new EntityModifyState<T>();
            this.CanSaveCodeOnly = false;
            this.Form.CodeEnabled = false;
            this.CloneModifiedEntity();
            this.UpdateFormState();
        }

        /// <summary>参照の状態にします（ロックしていれば解除します）。</summary>
        protected virtual void ChangeRefer()
        {
            this.ReleaseLock();
            this.State = new EntityReferState<T>();
            this.CanSaveCodeOnly = false;
            this.Form.CodeEnabled = false;
            this.IsChanged = false;
            this.UpdateFormState();
        }

        /// <summary>何も表示していない状態にします。</summary>
        protected virtual void ChangeInit()
        {
            // Drops the lock, both entity references and the form values together, back to the
            // state the constructor sets.
            this.ReleaseLock();
            this.State = new EntityInitState<T>();
            this.CanSaveCodeOnly = false;
            this.SelectedEntity = null;
            this.ModifiedEntity = null;
            this.RunUndoState(() => this.Form.ClearFormItemValues());
            this.DisplayText(null);
            this.IsChanged = false;
            this.UpdateFormState();
        }

        /// <summary>変更を保存した後、保存したエンティティを参照の状態で表示します。</summary>
        internal void ChangeReferAfterSave()
        {
            this.ChangeRefer();
        }

        private void UpdateFormState()
        {
            // The form's label follows the state object; for example, EntityInitState reports
            // None.
            this.Form.SetLabelState(this.State.LabelState);
        }

        #endregion

        #region 表示と入力

        /// <summary>SelectedEntity を参照の状態で入力フォームに表示し、入力フォームを前面にします。</summary>
        public void ActiveInputForm()
        {
            // ChangeRefer runs first, so any lock is released and IsChanged is reset before the
            // form is refilled.
            this.ChangeRefer();
            // The form is filled from a copy, not from SelectedEntity itself.
            T entity = CopyEntity(this.SelectedEntity);
            this.RunUndoState(() =>
            {
                this.Form.ClearFormItemValues();
                this.Form.InitializeFormItemValues(entity);
            });
            this.DisplayText(this.SelectedEntity);
            this.ShowForm();
            this.Form.SetCurrentFocus();
        }

        /// <summary>新規入力の状態で入力フォームを表示します。code を指定すると初期値のコードにします。</summary>
        public void ActiveInputFormNew(string code)
        {
            this.ChangeNew();
            if (!string.IsNullOrEmpty(code))
            {
                // The property is found by reflection, and only a writable string property named
                // Code receives the value. Otherwise the code argument is ignored.
                PropertyInfo codeProperty = typeof(T).GetProperty("Code", typeof(string));
                if (codeProperty != null && codeProperty.CanWrite)
                {
                    // A fresh initial entity carrying the code is loaded over the form. For
                    // example, code "A001" shows the default values with Code set to A001. The
                    // load runs in undo state, so BeginChanged ignores any change it triggers.
                    T entity = this.CreateInitialEntityCore();
                    codeProperty.SetValue(entity, code, null);
                    this.RunUndoState(() => this.Form.InitializeFormItemValues(entity));
                }
            }
            this.ShowForm();
            this.Form.FocusFirst();
        }

        private void ShowForm()
        {
            // Settings are loaded and the owner's font is copied only when the form is first
            // shown. Activate runs every time, to bring an already open form forward.
            if (!this.Form.Visible)
            {
                this.LoadSettings();
                if (this.Owner != null && this.Form.Font != this.Owner.Font)
                {
                    this.Form.Font = this.Owner.Font;
                }
                this.Form.Show(this.Owner);
            }
            this.Form.Activate();
        }

        public override void EnterInput(ref bool canEnterInput)
        {
            // New and modify states allow input without locking, and init state refuses it.
            if (!(this.State is EntityReferState<T>))
            {
                canEnterInput = !(this.State is EntityInitState<T>);
                return;
            }
            // Refer state needs the lock first, and a failed lock keeps the form in refer state.
            if (!this.LockCore(this.SelectedEntity))
            {
                canEnterInput = false;
                return;
            }
            this.ChangeModify();
            canEnterInput = true;
        }

        public override void BeginChanged()
        {
            // Programmatic loads (undo state) and an empty form never count as changes.
            if (this.Form.InputUndoState || this.State is EntityInitState<T>)
            {
                return;
            }
            if (this.State is EntityReferState<T>)
            {
                bool canEnterInput = true;
                // The first edit in refer state locks the entity and switches to modify. If that
                // fails, IsChanged stays false.
                this.EnterInput(ref canEnterInput);
                if (!canEnterInput)
                {
                    return;
                }
            }
            this.IsChanged = true;
        }

        /// <summary>ロックしたエンティティを受け取ります（ロックできなければ null）。</summary>
        protected void UpdateLockedEntity(T lockedEntity)
        {
            // A null argument clears the recorded lock but keeps the current SelectedEntity.
            m_LockedEntity = lockedEntity;
            if (lockedEntity != null)
            {
                this.SelectedEntity = lockedEntity;
            }
        }

        /// <summary>取得し直したエンティティを受け取り、表示し直します（取得できなければ null）。</summary>
        protected void UpdateRefreshedEntity(T refreshedEntity)
        {
            if (refreshedEntity == null)
            {
                // A null result leaves SelectedEntity and the form unchanged.
                return;
            }
            this.SelectedEntity = refreshedEntity;
            T entity = CopyEntity(refreshedEntity);
            this.RunUndoState(() => this.Form.InitializeFormItemValues(entity));
            this.DisplayText(refreshedEntity);
        }

        /// <summary>保存したエンティティを受け取ります。変更の保存なら表示中のエンティティにもします。</summary>
        protected void UpdateSavedEntity(T savedEntity, bool created)
        {
            this.ModifiedEntity = savedEntity;
            // For a new entry, SelectedEntity is left as it is, which is null after ChangeNew.
            if (!created)
            {
                this.SelectedEntity = savedEntity;
            }
            this.IsChanged = false;
        }

        private void ReleaseLock()
        {
            if (m_LockedEntity != null)
            {
                // The field is cleared before UnlockCore, so the lock is forgotten even if
                // unlocking throws, and a second call does nothing.
                T locked = m_LockedEntity;
                m_LockedEntity = null;
                this.UnlockCore(locked);
            }
        }

        private void RunUndoState(System.Action action)
        {
            // The previous flag is restored in finally, so nested calls keep an outer undo state
            // and an exception cannot leave the form ignoring input.
            bool undoState = this.Form.InputUndoState;
            this.Form.InputUndoState = true;
            try
            {
                action();
            }
            finally
            {
                this.Form.InputUndoState = undoState;
            }
        }

        #endregion

        #region 保存

        public override void Save()
        {
            if (this.State == null)
            {
                return;
            }
            // A state that declines to save stops here without the Saved event; init state always
            // declines.
            if (!this.State.Save(this))
            {
                return;
            }
            this.InvokeSavedEvent();
            this.State.Initialize(this);
        }

        /// <summary>新規入力を検証して登録します。</summary>
        internal bool SaveNewEntity()
        {
            // The permission, change and validation checks each return false before anything
            // reaches CreateCore.
            if (!this.VerifyPermission("save", this.ClientInfo.ProgramId))
            {
                return false;
            }
            this.Form.FixFormItemValues();
            // An unchanged new entry is still saved when CanSaveCodeOnly is true. The flag is
            // reset after a successful create.
            if (!this.IsChangedNewEntity() && !this.CanSaveCodeOnly)
            {
                return false;
            }
            if (!this.Form.ValidateFormItemValues())
            {
                return false;
            }
            // The entity is built from a fresh initial entity, so fields the form does not write
            // keep their initial values.
            T newEntity = this.CreateInitialEntityCore();
            this.Form.RetrieveFormItemValues(newEntity);
            if (!this.CreateCore(newEntity))
            {
                return false;
            }
            this.CanSaveCodeOnly = false;
            return true;
        }

        /// <summary>変更を検証して更新します。</summary>
        internal bool SaveModifiedEntity()
        {
            if (!this.VerifyPermission("save", this.ClientInfo.ProgramId))
            {
                return false;
            }
            this.Form.FixFormItemValues();
            if (!this.IsChangedModifiedEntity())
            {
                return false;
            }
            if (!this.Form.ValidateFormItemValues())
            {
                return false;
            }
            // Form values are written onto a copy of ModifiedEntity, which is set when modify
            // began, or of SelectedEntity when ModifiedEntity is null, not onto either entity
            // itself.
            T targetEntity = CopyEntity(this.ModifiedEntity ?? this.SelectedEntity);
            this.Form.RetrieveFormItemValues(targetEntity);
            return this.ModifyCore(targetEntity);
        }

        /// <summary>変更があれば保存するか確認します。続けてよければ true。</summary>
        public override bool ConfirmDiscard()
        {
            bool changed;
            // Only new and modify states can hold unsaved input, so every other state continues
            // without asking.
            if (this.State is EntityNewState<T>)
            {
                changed = this.IsChanged && this.IsChangedNewEntity();
            }
            else if (this.State is EntityModifyState<T>)
            {
                changed = this.IsChanged && this.IsChangedModifiedEntity();
            }
            else
            {
                return true;
            }
            // With nothing to lose, or with ConfirmSave off, the method continues without asking
            // and without saving.
            if (!changed || !this.ConfirmSave)
            {
                return true;
            }
            DialogResult answer = TormetoMessageBox.Show(this.MessageBoxOwner, "変更内容を保存しますか？", this.ClientInfo.Caption,
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            // Cancel stops the caller and No continues, discarding the input. Yes saves, and
            // continues only if the save succeeds.
            if (answer == DialogResult.Cancel)
            {
                return false;
            }
            if (answer == DialogResult.Yes)
            {
                if (!this.State.Save(this))
                {
                    return false;
                }
                this.InvokeSavedEvent();
                this.State.Initialize(this);
            }
            return true;
        }

        #endregion

        #region コマンド

        public override void New()
        {
            if (!this.ConfirmDiscard())
            {
                return;
            }
            // Reached only after any pending input was saved or discarded.
            this.ChangeNew();
            this.Form.FocusFirst();
        }

        public override void Undo()
        {
            // In new state, Undo restarts the entry. Otherwise it redisplays SelectedEntity in
            // refer state, which drops the edits and the lock. With nothing selected, it does
            // nothing.
            if (this.State is EntityNewState<T>)
            {
                this.ChangeNew();
                this.Form.FocusFirst();
            }
            else if (this.SelectedEntity != null)
            {
                this.ActiveInputForm();
            }
        }

        public override void Refresh()
        {
            // Related form items are refreshed in any state, but the entity is fetched again only
            // in refer state, so input in modify state is not overwritten.
            this.Form.RefreshRelationalFormItems();
            if (this.State is EntityReferState<T> && this.SelectedEntity != null)
            {
                this.RefreshCore(this.SelectedEntity);
            }
        }

        public override void Erase()
        {
            if (!this.HasSelectedEntity)
            {
                return;
            }
            if (!TormetoMessageBox.ShowQuestion(this.MessageBoxOwner, "表示中のデータを削除しますか？", this.ClientInfo.Caption, false))
            {
                return;
            }
            // In modify state the lock is already held; refer state must lock before erasing.
            if (this.State is EntityReferState<T> && !this.LockCore(this.SelectedEntity))
            {
                return;
            }
            T target = this.SelectedEntity;
            if (!this.EraseCore(target))
            {
                return;
            }
            // ModifiedEntity keeps the erased entity so it is available when the Erased event is
            // raised. ChangeNew then releases the lock and starts a fresh entry.
            this.ModifiedEntity = target;
            this.InvokeErasedEvent();
            this.ChangeNew();
        }

        public override void ChangeCode()
        {
            // ConfirmDiscard may save or drop pending input before the dialog opens.
            if (!this.HasSelectedEntity || !this.ConfirmDiscard())
            {
                return;
            }
            using (CodeChangeDialog dialog = this.CreateCodeChangeDialog())
            {
                if (dialog.ShowDialog(this.MessageBoxOwner) != DialogResult.OK)
                {
                    return;
                }
                // Locking waits until the user confirms the new code, so cancelling the dialog
                // never takes a lock.
                if (this.State is EntityReferState<T> && !this.LockCore(this.SelectedEntity))
                {
                    return;
                }
                if (!this.ChangeCodeCore(this.SelectedEntity, dialog.NewCode))
                {
                    return;
                }
            }
            this.InvokeSavedEvent();
            // ChangeRefer releases the lock taken for the code change.
            this.ChangeRefer();
        }

        /// <summary>一覧から選んだエンティティをロックして削除します。</summary>
        internal bool EraseEntity(T entity)
        {
            // The lock is released whatever EraseCore returns, and SelectedEntity is cleared
            // either way.
            if (!this.LockCore(entity))
            {
                return false;
            }
            bool erased = this.EraseCore(entity);
            this.ReleaseLock();
            this.SelectedEntity = null;
            return erased;
        }

        internal override void Closed()
        {
            // Settings are saved, any lock is released and the controller goes back to init state.
            this.SaveSettings();
            this.ReleaseLock();
            this.State = new EntityInitState<T>();
        }

        #endregion

        /// <summary>エンティティの完全なコピー（シリアル化できない型は簡易コピー）</summary>
        private static T CopyEntity(T entity)
        {
            if (entity == null)
            {
                return null;
            }
            // Serializable types are copied through CloneBySerializer, and other types fall back
            // to Clone. A null entity stays null.
            return (T)(entity.GetType().IsSerializable ? entity.CloneBySerializer() : entity.Clone());
        }
    }
}
