/*
 * Implements the part of a master-record input controller that does not depend on the entity type.
 * The constructor binds the controller to one EntityInputForm by setting that form's Controller
 * property. From then on, the form's commands call the abstract save, new, erase, undo and refresh
 * operations that derived controllers implement. The controller shares three things with the form
 * and the list: the change flag, the ConfirmSave setting, which is copied to and from the form's
 * settings menu item, and the NeighborRequested delegate that the list supplies for moving to the
 * previous or next entity. MoveNeighbor runs ConfirmDiscard before any move, so pending changes
 * are resolved first.
 */
using System;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.UITools
{
    /// <summary>
    /// マスター登録の入力フォーム（EntityInputForm）を操作するコントローラの、エンティティの型によらない部分。
    /// 入力フォームのコマンド（保存・新規・削除・コード変更・元に戻す・前へ・次へ・最新の情報に更新）はここから呼ばれます。
    /// </summary>
    public abstract class EntityInputControllerCore
    {
        private readonly EntityInputForm m_Form;
        private bool m_IsChanged;

        /// <summary>
        /// Setting the form's Controller here is what routes the form's command handlers to this
        /// instance, so the form must not be null. ConfirmSave starts true, matching the form's
        /// settings item, which also starts checked.
        /// </summary>
        protected EntityInputControllerCore(EntityInputForm inputForm)
        {
            m_Form = inputForm;
            m_Form.Controller = this;
            this.ConfirmSave = true;
        }

        /// <summary>入力フォーム</summary>
        internal EntityInputForm Form
        {
            get { return m_Form; }
        }

        /// <summary>クライアントの情報</summary>
        public ClientProcessInfo ClientInfo { get; set; }

        /// <summary>入力フォームの持ち主（一覧のフォーム）</summary>
        public Form Owner { get; set; }

        /// <summary>メッセージボックスの親（入力フォームが表示中なら入力フォーム、でなければ持ち主）</summary>
        public IWin32Window MessageBoxOwner
        {
            get
            {
                // The input form is returned whenever it is shown or no owner is set, so a hidden
                // form with no owner still parents the box; the owner list is used only when the
                // form is hidden and an owner exists.
                if (m_Form.Visible || this.Owner == null)
                {
                    return m_Form;
                }
                return this.Owner;
            }
        }

        /// <summary>新規入力で、コードのほかに何も入力していなくても保存できるか</summary>
        public bool CanSaveCodeOnly { get; set; }

        /// <summary>変更の破棄の前に保存するかを確認するか（設定メニューの「保存の確認」）</summary>
        public bool ConfirmSave { get; set; }

        /// <summary>入力内容を変更したか</summary>
        public bool IsChanged
        {
            get { return m_IsChanged; }
            protected set { m_IsChanged = value; }
        }

        /// <summary>いまの状態の状態ラベル</summary>
        public abstract LabelStateType LabelState { get; }

        /// <summary>保存・削除・コード変更でエンティティが変わったときに発生します。</summary>
        public event EventHandler Saved;

        /// <summary>エンティティを削除したときに発生します。</summary>
        public event EventHandler Erased;

        /// <summary>前後のエンティティへの移動を一覧に求めます（引数は移動量、移動したら true）。</summary>
        internal Func<int, bool> NeighborRequested { get; set; }

        /// <summary>Saved イベントを発生させます。</summary>
        protected void InvokeSavedEvent()
        {
            this.Saved?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Erased イベントを発生させます。</summary>
        protected void InvokeErasedEvent()
        {
            this.Erased?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>入力の開始を知らせます。参照中ならエンティティをロックして変更の状態にします。</summary>
        public void EnterInput()
        {
            // Whether input could begin is discarded here; callers that need that result use the
            // ref overload.
            bool canEnterInput = true;
            this.EnterInput(ref canEnterInput);
        }

        /// <summary>入力の開始を知らせます。入力を始められなければ canEnterInput が false になります。</summary>
        public abstract void EnterInput(ref bool canEnterInput);

        /// <summary>入力内容の変更を知らせます。</summary>
        public abstract void BeginChanged();

        /// <summary>入力内容を保存します。</summary>
        public abstract void Save();

        /// <summary>関連するマスターと表示中のエンティティを取得し直します。</summary>
        public abstract void Refresh();

        /// <summary>新規入力にします（変更があれば保存を確認します）。</summary>
        public abstract void New();

        /// <summary>表示中のエンティティを削除します。</summary>
        public abstract void Erase();

        /// <summary>表示中のエンティティのコードを変更します。</summary>
        public abstract void ChangeCode();

        /// <summary>入力内容を取り消し、入力前に戻します。</summary>
        public abstract void Undo();

        /// <summary>変更を破棄してよいか確認します（保存するなら保存します）。続けてよければ true。</summary>
        public abstract bool ConfirmDiscard();

        /// <summary>入力フォームを閉じるときの後始末（ロックの解除）をします。</summary>
        internal abstract void Closed();

        /// <summary>表示中のエンティティがあるか（削除・コード変更・元に戻すの可否）</summary>
        internal abstract bool HasSelectedEntity { get; }

        /// <summary>一覧の前（offset が -1）または次（1）のエンティティへ移動します。</summary>
        public bool MoveNeighbor(int offset)
        {
            // A null delegate means there is no list to move through, so the method returns false
            // without showing the save confirmation. When ConfirmDiscard returns false, the move
            // is also abandoned and false is returned.
            if (this.NeighborRequested == null || !this.ConfirmDiscard())
            {
                return false;
            }
            return this.NeighborRequested(offset);
        }

        /// <summary>一覧のフォームを前面にします。</summary>
        public void ActivateList()
        {
            if (this.Owner != null && !this.Owner.IsDisposed)
            {
                this.Owner.Activate();
            }
        }

        /// <summary>
        /// ログオンエリアユーザーが処理の権限（"save" など）を持つか、処理レベルの権限で確かめます。権限がなければ false を返します。
        /// </summary>
        public virtual bool VerifyPermission(string permType, string programId)
        {
            // Without ClientInfo every permission check fails, whatever the permission type.
            return this.ClientInfo != null && this.ClientInfo.HasPermission(permType, programId);
        }

        /// <summary>設定を読み込みます（保存の確認の設定を入力フォームに反映します）。</summary>
        protected virtual void LoadSettings()
        {
            // Changing Checked raises the form item's CheckedChanged handler, which calls
            // SaveSettings. That handler reads back the value just written, so ConfirmSave is left
            // unchanged.
            m_Form.SettingsItemConfirmSave.Checked = this.ConfirmSave;
        }

        /// <summary>設定を書き戻します（入力フォームの保存の確認の設定を取り込みます）。</summary>
        protected virtual void SaveSettings()
        {
            this.ConfirmSave = m_Form.SettingsItemConfirmSave.Checked;
        }

        /// <summary>設定を書き戻します（入力フォームが呼びます）。</summary>
        internal void SaveSettingsFromForm()
        {
            // The form's menu handler cannot reach the protected SaveSettings, so this internal
            // entry point forwards to it and keeps any override in effect.
            this.SaveSettings();
        }
    }
}
