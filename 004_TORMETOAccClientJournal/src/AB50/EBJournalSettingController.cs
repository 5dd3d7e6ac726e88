/*
 * Drives a modal dialog for creating, editing, browsing and erasing journal setting entities, and
 * keeps that dialog in step with the server and the master lists held by MasterManager. Two copies
 * of the current record are kept: TargetEntity holds the record as loaded, and ModifiedEntity is a
 * clone that the dialog reads from and writes to. Create, modify and erase go through a proxy
 * factory, and each success patches JournalSettingList in place instead of reloading it. Opening
 * in modify mode first takes one shared exclusive lock, which Closing releases, or
 * ShowDialogModifyEBJournalSetting releases when the lock or the re-fetch fails. A typical call
 * order is Load (reads the profile), then a ShowDialog method, then Shown, then Closing (asks
 * about unsaved edits and unlocks), then Closed (saves the profile).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Acc.ClientProxy;
using TORMETO.BaseFramework;
using TORMETO.UITools;
using System.Windows.Forms;
using System.Drawing;

namespace TORMETO.Acc.Client.Journal.AB50
{
    /// <summary>
    /// 「入出金仕訳設定」画面のコントローラです。
    /// </summary>
    internal class EBJournalSettingController : IDisposable
    {
        #region フィールド
        #region プロパティバッキングフィールド
        /// <summary>
        /// 「入出金仕訳設定」画面を破棄したかどうかを示す値を取得または設定します。
        /// </summary>
        /// <remarks>
        /// <para>「入出金仕訳設定」画面を破棄したかどうかを示す値を取得または設定します。</para>
        /// </remarks>
        private bool m_Disposed;

        /// <summary>
        /// 「入出金仕訳設定」画面を取得または設定します。
        /// </summary>
        /// <remarks>
        /// <para>「入出金仕訳設定」画面を取得または設定します。</para>
        /// </remarks>
        private EBJournalSettingDialog m_EBJournalSettingDialog;

        /// <summary>
        /// <see cref="BEExclusiveRecord"/> を取得または設定します。
        /// </summary>
        /// <remarks>
        /// <para><see cref="BEExclusiveRecord"/> を取得または設定します。</para>
        /// </remarks>
        private BEExclusiveRecord m_BEExclusiveRecord;
        #endregion

        #region プロパティ
        /// <summary>
        /// 「クライアント起動情報」を取得または設定します。
        /// </summary>
        /// <value>「クライアント起動情報」を取得または設定します。</value>
        /// <remarks>
        /// <para>「クライアント起動情報」を取得または設定します。</para>
        /// </remarks>
        public ClientProcessInfo ClientInfo { get; set; }

        /// <summary>
        /// マスターマネージャを取得または設定します。
        /// </summary>
        /// <value>マスターマネージャを取得または設定します。</value>
        /// <remarks>
        /// <para>マスターマネージャを取得または設定します。</para>
        /// </remarks>
        private MasterManager MasterManager { get; set; }

        /// <summary>
        /// 費目クラス編集画面のコントローラを取得または設定します。
        /// </summary>
        /// <value>費目クラス編集画面のコントローラを取得または設定します。</value>
        /// <remarks>
        /// <para>費目クラス編集画面のコントローラを取得または設定します。</para>
        /// </remarks>
        private EditFeeClassController EditFeeClassController { get; set; }

        /// <summary>
        /// 「入出金仕訳設定」画面の状態を取得または設定します。
        /// </summary>
        /// <value>「入出金仕訳設定」画面の状態を取得または設定します。</value>
        /// <remarks>
        /// <para>「入出金仕訳設定」画面の状態を取得または設定します。</para>
        /// </remarks>
        public JournalSettingStateType EBJournalSettingStateType { get; private set; }

        /// <summary>
        /// 「入出金仕訳設定」画面が編集中かどうかを示す値を取得します。
        /// </summary>
        /// <value>「入出金仕訳設定」画面が編集中かどうかを示す値を取得します。</value>
        /// <remarks>
        /// <para>「入出金仕訳設定」画面が編集中かどうかを示す値を取得します。</para>
        /// </remarks>
        public bool IsEditing { get; private set; }

        /// <summary>
        /// 登録確認を行うかどうかを示す値を取得または設定します。
        /// </summary>
        /// <value>登録確認を行うかどうかを示す値を取得または設定します。</value>
        /// <remarks>
        /// <para>登録確認を行うかどうかを示す値を取得または設定します。</para>
        /// </remarks>
        public bool IsConfirmRegistSetting { get; set; }

        /// <summary>
        /// 起動時に入出金仕訳設定の参照画面を表示するかどうかを示す値を取得または設定します。
        /// </summary>
        /// <value>起動時に入出金仕訳設定の参照画面を表示するかどうかを示す値を取得または設定します。</value>
        /// <remarks>
        /// <para>起動時に入出金仕訳設定の参照画面を表示するかどうかを示す値を取得または設定します。</para>
        /// </remarks>
        private bool IsStartupShowRefDialog { get; set; }

        /// <summary>
        /// 編集対象となっている「入出金仕訳設定エンティティクラス」を取得または設定します。
        /// </summary>
        /// <value>編集対象となっている「入出金仕訳設定エンティティクラス」を取得または設定します。</value>
        /// <remarks>
        /// <para>編集対象となっている「入出金仕訳設定エンティティクラス」を取得または設定します。</para>
        /// </remarks>
        private TORMETO.Acc.BusinessEntity.BEEBJournalSetting TargetEntity { get; set; }

        /// <summary>
        /// 編集中の「入出金仕訳設定エンティティクラス」を取得または設定します。
        /// </summary>
        /// <value>編集中の「入出金仕訳設定エンティティクラス」を取得または設定します。</value>
        /// <remarks>
        /// <para>編集中の「入出金仕訳設定エンティティクラス」を取得または設定します。</para>
        /// </remarks>
        private TORMETO.Acc.BusinessEntity.BEEBJournalSetting ModifiedEntity { get; set; }

        /// <summary>
        /// 会社情報。
        /// </summary>
        /// <value>会社情報。</value>
        /// <remarks>
        /// <para>会社情報。</para>
        /// </remarks>
        internal TORMETO.Acc.BusinessEntity.BEComp Comp
        {
            // This property and the ones that follow only read through to MasterManager. Nothing
            // is cached here, so each one reflects whatever the most recent LoadMasters call on
            // MasterManager left behind.
            get { return this.MasterManager.Comp; }
        }

        /// <summary>
        /// 科目リスト。
        /// </summary>
        /// <value>科目リスト。</value>
        /// <remarks>
        /// <para>科目リスト。</para>
        /// </remarks>
        internal System.Collections.Generic.IList<TORMETO.Acc.BusinessEntity.BEKmk> KmkList
        {
            get { return this.MasterManager.KmkList; }
        }

        /// <summary>
        /// 補助簡易リスト。
        /// </summary>
        /// <value>補助簡易リスト。</value>
        /// <remarks>
        /// <para>補助簡易リスト。</para>
        /// </remarks>
        internal System.Collections.Generic.IList<TORMETO.Acc.BusinessEntity.BEHojoSimple> HojoSimpleList
        {
            get { return this.MasterManager.HojoSimpleList; }
        }

        /// <summary>
        /// 部門リスト。
        /// </summary>
        /// <value>部門リスト。</value>
        /// <remarks>
        /// <para>部門リスト。</para>
        /// </remarks>
        internal System.Collections.Generic.IList<TORMETO.Acc.BusinessEntity.BEBu> BuList
        {
            get { return this.MasterManager.BuList; }
        }

        /// <summary>
        /// 費目クラスリスト。
        /// </summary>
        /// <value>費目クラスリスト。</value>
        /// <remarks>
        /// <para>費目クラスリスト。</para>
        /// </remarks>
        internal System.Collections.Generic.IList<TORMETO.Acc.BusinessEntity.BEFeeClass> FeeClassList
        {
            get { return this.MasterManager.FeeClassList; }
        }

        /// <summary>
        /// 入出金仕訳設定リスト。
        /// </summary>
        /// <value>入出金仕訳設定リスト。</value>
        /// <remarks>
        /// <para>入出金仕訳設定リスト。</para>
        /// </remarks>
        internal System.Collections.Generic.IList<TORMETO.Acc.BusinessEntity.BEEBJournalSetting> JournalSettingList
        {
            // CreateCore, ModifyCore and EraseCore add to, replace in and remove from the list
            // this property returns. They do not work on a local copy.
            get { return this.MasterManager.JournalSettingList; }
        }

        /// <summary>
        /// 管理区分リスト。
        /// </summary>
        /// <value>管理区分リスト。</value>
        /// <remarks>
        /// <para>管理区分リスト。</para>
        /// </remarks>
        internal System.Collections.Generic.IList<TORMETO.Acc.BusinessEntity.BEMgr> MgrList
        {
            get { return this.MasterManager.MgrList; }
        }

        /// <summary>
        /// 科目属性グループリスト。
        /// </summary>
        /// <value>科目属性グループリスト。</value>
        /// <remarks>
        /// <para>科目属性グループリスト。</para>
        /// </remarks>
        internal IList<BEKmkAttributeGroup> KmkAttributeGroupList
        {
            get { return this.MasterManager.KmkAttributeGroupList; }
        }

        /// <summary>
        /// ブランド情報。
        /// </summary>
        /// <value>ブランド情報。</value>
        /// <remarks>
        /// <para>ブランド情報。</para>
        /// </remarks>
        internal BEAreaUser AreaUser
        {
            get { return this.MasterManager.AreaUser; }
        }
        #endregion
        #endregion

        #region コンストラクタ
        /// <summary>
        /// <see cref="EBJournalSettingController"/> のインスタンスを初期化します。
        /// </summary>
        /// <param name="clientInfo">クライアント起動情報。</param>
        /// <param name="masterManager">マスターマネージャ。</param>
        /// <param name="editFeeClassController">費目クラス編集画面のコントローラ。</param>
        /// <remarks>
        /// <para><see cref="EBJournalSettingController"/> のインスタンスを初期化します。</para>
        /// </remarks>
        public EBJournalSettingController(ClientProcessInfo clientInfo, MasterManager masterManager, EditFeeClassController editFeeClassController)
        {
            // The dialog is created first and is handed this controller. Dispose(true) later
            // disposes it.
            this.m_EBJournalSettingDialog = new EBJournalSettingDialog(this);

            this.ClientInfo = clientInfo;
            this.MasterManager = masterManager;
            this.EditFeeClassController = editFeeClassController;
        }
        #endregion

        #region デストラクタ
        /// <summary>
        /// このインスタンスが破棄されるときに <see cref="EBJournalSettingController"/> の内部で確保された使用中のリソースを解放し、その他のアンマネージリソースを解放します。
        /// </summary>
        /// <remarks>
        /// <para>このインスタンスが破棄されるときに <see cref="EBJournalSettingController"/> の内部で確保された使用中のリソースを解放し、その他のアンマネージリソースを解放します。</para>
        /// </remarks>
        ~EBJournalSettingController()
        {
            // The finalizer passes false, so it only marks the instance as disposed and never
            // touches the managed dialog.
            this.Dispose(false);
        }
        #endregion

        #region Disposeメソッド
        /// <summary>
        /// <see cref="EBJournalSettingController"/> で使用されているすべてのリソースを解放します。
        /// </summary>
        /// <remarks>
        /// <para><see cref="EBJournalSettingController"/> で使用されているすべてのリソースを解放します。</para>
        /// </remarks>
        public void Dispose()
        {
            this.Dispose(true);
            // The disposing work has already been done by Dispose(true), so the finalizer is
            // suppressed and will not repeat it.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// <see cref="EBJournalSettingController"/> によって使用されているリソースを解放します。
        /// </summary>
        /// <param name="disposing"><see langword="true"/> はマネージ リソースとアンマネージ リソースの両方を解放します。<see langword="false"/> はアンマネージ リソースだけを解放します。</param>
        /// <remarks>
        /// <para><see cref="EBJournalSettingController"/> によって使用されているリソースを解放します。</para>
        /// </remarks>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.m_Disposed)
            {
                if (disposing)
                {
                    // マネージリソースのクリーン
                    if (this.m_EBJournalSettingDialog != null && !this.m_EBJournalSettingDialog.Disposing && !this.m_EBJournalSettingDialog.IsDisposed)
                    {
                        // A dialog that is already disposing or has been disposed is skipped, so
                        // Dispose is not run on it a second time.
                        this.m_EBJournalSettingDialog.Dispose();
                        this.m_EBJournalSettingDialog = null;
                    }
                }
            }
            // The flag is set on both the disposing and the finalizer paths.
            this.m_Disposed = true;
        }
        #endregion

        #region 公開メソッド
        /// <summary>
        /// 「入出金仕訳設定」画面のインスタンスの生成が完了し、「クライアント起動情報」が設定された
        /// 直後であり、まだ「入出金仕訳設定」画面のコンストラクタが終了していないタイミングで呼内部処理を行います。
        /// </summary>
        /// <remarks>
        /// <para>「入出金仕訳設定」画面のインスタンスの生成が完了し、「クライアント起動情報」が設定された
        /// 直後であり、まだ「入出金仕訳設定」画面のコンストラクタが終了していないタイミングで呼内部処理を行います。</para>
        /// </remarks>
        public void Load()
        {
            // プロファイルの読み込み
            this.LoadProfile();
        }

        /// <summary>
        /// <see cref="EBJournalSettingDialog.Shown"/> を処理します。
        /// </summary>
        /// <remarks>
        /// <para><see cref="EBJournalSettingDialog.Shown"/> を処理します。</para>
        /// </remarks>
        public void Shown()
        {
            // IsStartupShowRefDialog is true only after ShowDialogModifyEBJournalSetting was
            // called with a null entity. In that case the reference list opens centred on the
            // dialog, and cancelling it closes the settings dialog.
            if (this.IsStartupShowRefDialog) this.ShowRefDialogEBJournalSettingCore(FormStartPosition.CenterParent, Point.Empty, true);
        }

        /// <summary>
        /// <see cref="EBJournalSettingDialog.Closed"/> を処理します。
        /// </summary>
        /// <remarks>
        /// <para><see cref="EBJournalSettingDialog.Closed"/> を処理します。</para>
        /// </remarks>
        public void Closed()
        {
            // The ConfirmSave choice is written back when the process was not launched by a
            // client, or when the invocation chain's ProgramId is "AFG0". In every other case the
            // value from this session is dropped.
            if (!this.ClientInfo.IsLaunchedByClient || this.ClientInfo.InvocationChain.ProgramId == "AFG0")
            {
                // プロファイルの保存
                this.SaveProfile();
            }
        }

        /// <summary>
        /// プロファイルを読み込みます。
        /// </summary>
        /// <remarks>
        /// <para>プロファイルを読み込みます。</para>
        /// </remarks>
        private void LoadProfile()
        {
            // The profile is a roaming user profile stored per caller. It is opened inside a using
            // block so it is released after the single read.
            using (TORMETO.BaseFramework.ProfileSettings profile = TORMETO.BaseFramework.ProfileSettings.CreateRoamingUserProfile(this.ClientInfo, ProfileStorageUnit.PerCaller))
            {
                string sectionName = this.ClientInfo.ProgramId;
                // Reads the same section (named by ProgramId) and the same ConfirmSave key that
                // SaveProfile writes, so the setting carries over between sessions.
                this.IsConfirmRegistSetting = profile.Sections[sectionName].Entries["ConfirmSave"].GetBool(true);
            }
        }

        /// <summary>
        /// プロファイルを保存します。
        /// </summary>
        /// <remarks>
        /// <para>プロファイルを保存します。</para>
        /// </remarks>
        private void SaveProfile()
        {
            using (TORMETO.BaseFramework.ProfileSettings profile = TORMETO.BaseFramework.ProfileSettings.CreateRoamingUserProfile(this.ClientInfo, ProfileStorageUnit.PerCaller))
            {
                string sectionName = this.ClientInfo.ProgramId;
                // Mirrors LoadProfile, writing the current IsConfirmRegistSetting under the same
                // section and key.
                profile.Sections[sectionName].Entries["ConfirmSave"].SetBool(this.IsConfirmRegistSetting);
            }
        }

        /// <summary>
        /// 「入出金仕訳設定」作成画面を表示します。
        /// </summary>
        /// <param name="parent">親ウィンドウ。</param>
        /// <param name="beEBJournalSetting">対象の入出金仕訳設定。</param>
        /// <remarks>
        /// <para>「入出金仕訳設定」作成画面を表示します。</para>
        /// </remarks>
        public void ShowDialogCreateEBJournalSetting(IWin32Window parent, TORMETO.Acc.BusinessEntity.BEEBJournalSetting beEBJournalSetting)
        {
            // Create mode never opens the reference list from Shown.
            this.IsStartupShowRefDialog = false;
            // beEBJournalSetting must not be null, because SetTargetEntity calls Clone on it.
            this.SetTargetEntity(beEBJournalSetting);
            // The form fields are filled from the fresh clone, and the state becomes New.
            this.InitializeFormItemValues(JournalSettingStateType.New);
            this.m_EBJournalSettingDialog.FocusFirst();
            // parent must actually be a Form, because it is cast to Form to copy its icon and
            // font.
            this.m_EBJournalSettingDialog.Icon = ((Form)parent).Icon;
            this.m_EBJournalSettingDialog.Font = this.GetDialogFont(((Form)parent).Font);

            // The call blocks until the dialog closes. Closing and Closed run inside this call.
            this.m_EBJournalSettingDialog.ShowDialog(parent);
        }

        /// <summary>
        /// 「入出金仕訳設定」編集画面を表示します。
        /// </summary>
        /// <param name="parent">親ウィンドウ。</param>
        /// <param name="beEBJournalSetting">対象の入出金仕訳設定。</param>
        /// <remarks>
        /// <para>「入出金仕訳設定」編集画面を表示します。</para>
        /// </remarks>
        public void ShowDialogModifyEBJournalSetting(IWin32Window parent, TORMETO.Acc.BusinessEntity.BEEBJournalSetting beEBJournalSetting)
        {
            // A null entity means no record is chosen yet. LockCore then installs a blank entity,
            // and Shown opens the reference list so the user can pick one.
            this.IsStartupShowRefDialog = (beEBJournalSetting == null);
            if (!this.LockCore(beEBJournalSetting))
            {
                // Locking can succeed and the re-fetch can still fail. Unlocking here releases a
                // lock that was taken, and the dialog is not shown.
                this.UnLockCore();
                return;
            }
            // By this point LockCore has already set TargetEntity and ModifiedEntity to the
            // re-fetched record, or to a blank one.
            this.InitializeFormItemValues(JournalSettingStateType.Modify);
            this.m_EBJournalSettingDialog.FocusFirst();
            this.m_EBJournalSettingDialog.Icon = ((Form)parent).Icon;
            this.m_EBJournalSettingDialog.Font = this.GetDialogFont(((Form)parent).Font);

            this.m_EBJournalSettingDialog.ShowDialog(parent);
        }

        /// <summary>
        /// ダイアログ表示に適したフォントを取得します。
        /// </summary>
        /// <param name="ownerFont">親ウィンドウのフォント。</param>
        /// <returns>ダイアログ表示に適したフォント。</returns>
        /// <remarks>
        /// <para>ダイアログ表示に適したフォントを取得します。</para>
        /// </remarks>
        private Font GetDialogFont(Font ownerFont)
        {
            // The size is capped at 10 in the owner font's own unit. For example, a 12 pt owner
            // font gives 10, and a 9 pt owner font stays 9.
            float fontSize = ownerFont.Size < 10 ? ownerFont.Size : 10;
            // A new Font is built on every show. Only the size may differ from the owner font.
            return new System.Drawing.Font(ownerFont.FontFamily, fontSize, ownerFont.Style, ownerFont.Unit, ownerFont.GdiCharSet, ownerFont.GdiVerticalFont);
        }

        /// <summary>
        /// 「入出金仕訳設定参照」画面を表示します。
        /// </summary>
        /// <remarks>
        /// <para>「入出金仕訳設定参照」画面を表示します。</para>
        /// </remarks>
        public void ShowRefDialogEBJournalSetting()
        {
            // The list opens at the position the dialog supplies, and cancelling it leaves the
            // settings dialog open.
            this.ShowRefDialogEBJournalSettingCore(FormStartPosition.Manual, this.m_EBJournalSettingDialog.RefDialogLocation, false);
        }

        /// <summary>
        /// 「入出金仕訳設定参照」画面を表示する内部処理を行います。
        /// </summary>
        /// <remarks>
        /// <para>「入出金仕訳設定参照」画面を表示する内部処理を行います。</para>
        /// </remarks>
        private void ShowRefDialogEBJournalSettingCore(FormStartPosition startPosition, Point location, bool closeSettingForCancel)
        {
            // 対象データがなければ参照画面を開かずに終了する
            if (this.JournalSettingList.Count == 0)
            {
                // When the list is empty, nothing changes. This also holds when the call comes
                // from Shown, so the settings dialog stays open with a blank entity.
                TormetoMessageBox.ShowInformation(this.m_EBJournalSettingDialog, "表示できるデータがありません。", this.ClientInfo.Caption);
                return;
            }

            // The reference dialog is disposed when the using block ends, whichever way the method
            // exits.
            using (AccRefDialog<TORMETO.Acc.BusinessEntity.BEEBJournalSetting> refDialog = new AccRefDialog<TORMETO.Acc.BusinessEntity.BEEBJournalSetting>(this.ClientInfo))
            {
                refDialog.Items.AddRange(this.JournalSettingList);
                // The current target is preselected. After a create or an erase the target is a
                // blank entity.
                refDialog.SelectedItem = this.TargetEntity;

                refDialog.AutoStartPosition = false;
                refDialog.StartPosition = startPosition;
                refDialog.Location = location;

                // In New state the list is opened with IsReferenceOnly set to true.
                if (this.EBJournalSettingStateType == JournalSettingStateType.New)
                {
                    refDialog.IsReferenceOnly = true;
                }

                if (refDialog.ShowDialog(this.m_EBJournalSettingDialog) != DialogResult.OK)
                {
                    // Only the startup path (Shown) passes true, so cancelling the list there also
                    // closes the settings dialog.
                    if (closeSettingForCancel)
                    {
                        this.m_EBJournalSettingDialog.Close();
                    }

                    return;
                }

                // 編集中確認
                if (this.IsEditing)
                {
                    // Yes registers the edits first, No discards them, and Cancel keeps the
                    // current record.
                    var confirmResult = TormetoMessageBox.Show(this.m_EBJournalSettingDialog, "編集中の内容は未登録です。登録してもよろしいですか？",
                        this.ClientInfo.Caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    // Execution stops in two cases: on Cancel, or on Yes when Regist fails (for
                    // example, validation fails). In both cases the unsaved edits stay on screen.
                    if ((confirmResult == DialogResult.Yes && !this.Regist()) || confirmResult == DialogResult.Cancel)
                    {
                        return;
                    }
                }

                // SetTargetEntity clears IsEditing and clones the selected record into
                // ModifiedEntity.
                this.SetTargetEntity(refDialog.SelectedItem);
                // The selected record is always loaded in Modify state, whatever state the dialog
                // was in before.
                this.InitializeFormItemValues(JournalSettingStateType.Modify);
                this.m_EBJournalSettingDialog.FocusCodeSetSelectMaster();
            }
        }

        /// <summary>
        /// 同じ内容が存在するかどうかを取得します。
        /// </summary>
        /// <returns>同じ内容が存在する場合は <see langword="true"/>、それ以外の場合は <see langword="false"/>。</returns>
        /// <remarks>
        /// <para>同じ内容が存在するかどうかを取得します。</para>
        /// </remarks>
        public bool ExistsSameEntity()
        {
            // The current field values are copied into ModifiedEntity first, so the check sees the
            // unsaved input.
            this.m_EBJournalSettingDialog.RetrieveFormItemValues(this.ModifiedEntity);
            DatabaseCollationType collationType = this.ClientInfo.Collation;
            // A match needs a different Id and equal PayerMyNumber, SenderName, EDIInformation and
            // Summary under the database collation. The record being edited never matches itself
            // because its Id is equal. An empty list gives false.
            return this.JournalSettingList.Any(beEBJournalSetting =>
                    beEBJournalSetting.Id != this.ModifiedEntity.Id
                    && StringTool.Equals(beEBJournalSetting.PayerMyNumber, this.ModifiedEntity.PayerMyNumber, collationType)
                    && StringTool.Equals(beEBJournalSetting.SenderName, this.ModifiedEntity.SenderName, collationType) 
                    && StringTool.Equals(beEBJournalSetting.EDIInformation, this.ModifiedEntity.EDIInformation, collationType)
                    && StringTool.Equals(beEBJournalSetting.Summary, this.ModifiedEntity.Summary, collationType));
        }

        /// <summary>
        /// 編集画面の状態に関わらず編集画面を終了できるかどうかを取得します。
        /// </summary>
        /// <returns>編集画面の状態に関わらず編集画面を終了できる場合は <see langword="true"/>、まだ編集中のみ終了を中止する場合は <see langword="false"/> を返します。</returns>
        /// <remarks>
        /// <para>編集画面の状態に関わらず編集画面を終了できるかどうかを取得します。</para>
        /// </remarks>
        public bool Closing()
        {
            // The prompt appears only after BeginEdit has set IsEditing.
            if (this.IsEditing)
            {
                this.m_EBJournalSettingDialog.RetrieveFormItemValues(this.ModifiedEntity);
                // The check compares against a freshly built entity, so a form whose fields all
                // still hold default values closes without asking.
                if (!this.ModifiedEntity.Equals(new BEEBJournalSetting())) // ModifiedEntityを入力できるフィールドが複数あるのでキーで判断するのは無理な場合を考慮
                {
                    var confirmResult = TormetoMessageBox.Show(this.m_EBJournalSettingDialog, "編集中の内容は未登録です。登録してもよろしいですか？",
                        this.ClientInfo.Caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    // Returning false keeps the dialog open. This happens on Cancel, or on Yes
                    // when Regist fails.
                    if ((confirmResult == DialogResult.Yes && !this.Regist()) || confirmResult == DialogResult.Cancel)
                    {
                        return false;
                    }
                }
            }

            // The lock is released on every path that returns true. The result of UnLockCore is
            // not checked, so the dialog closes even if the release reports an error.
            this.UnLockCore();

            return true;
        }

        /// <summary>
        /// 入出金仕訳設定の登録を行います。
        /// </summary>
        /// <returns>登録に成功した場合は <see langword="true"/>、それ以外の場合は <see langword="false"/> を返します。</returns>
        /// <remarks>
        /// <para>入出金仕訳設定の登録を行います。</para>
        /// </remarks>
        public bool Regist()
        {
            // Nothing is sent to the server when validation fails, and the form is left as it is.
            if (!this.m_EBJournalSettingDialog.ValidateFormItemValues()) return false;

            // The field values are copied into ModifiedEntity before it is passed to CreateCore or
            // ModifyCore.
            this.m_EBJournalSettingDialog.RetrieveFormItemValues(this.ModifiedEntity);
            bool result = false;
            // The state picks the operation: New creates a record, and any other state modifies
            // one.
            if (this.EBJournalSettingStateType == JournalSettingStateType.New)
            {
                result = this.CreateCore(this.ModifiedEntity);
            }
            else
            {
                result = this.ModifyCore(this.ModifiedEntity);
            }
            // The form is refilled from ModifiedEntity in the same state. After a success the Core
            // method has already replaced ModifiedEntity (a blank entity after a create, the
            // server copy after a modify). After a failure ModifiedEntity still holds the user's
            // input, so the fields are kept.
            this.InitializeFormItemValues(this.EBJournalSettingStateType);

            // Focus moves to the first field only on success.
            if (result) this.m_EBJournalSettingDialog.FocusFirst();

            return result;
        }

        /// <summary>
        /// 入出金仕訳設定の削除を行います。
        /// </summary>
        /// <returns>削除に成功した場合は <see langword="true"/>、それ以外の場合は <see langword="false"/> を返します。</returns>
        /// <remarks>
        /// <para>入出金仕訳設定の削除を行います。</para>
        /// </remarks>
        public bool Erase()
        {
            // TargetEntity is erased, which is the record as loaded, not the edited fields.
            if (!this.EraseCore(this.TargetEntity)) return false;

            return true;
        }

        /// <summary>
        /// マスターデータを再読み込みします。
        /// </summary>
        /// <remarks>
        /// <para>マスターデータを再読み込みします。</para>
        /// </remarks>
        public void Reload()
        {
            this.m_EBJournalSettingDialog.RetrieveFormItemValues(this.ModifiedEntity);
            // The result is not checked, and the form is refilled even after an error. The flags
            // passed do not include the journal setting list itself.
            this.LoadMasters();
            this.InitializeFormItemValues(this.EBJournalSettingStateType);
        }

        /// <summary>
        /// 費目クラス編集画面を表示します。
        /// </summary>
        /// <remarks>
        /// <para>費目クラス編集画面を表示します。</para>
        /// </remarks>
        public void ShowEditFeeClassDialog()
        {
            this.m_EBJournalSettingDialog.RetrieveFormItemValues(this.ModifiedEntity);
            this.EditFeeClassController.ShowDialog(this.m_EBJournalSettingDialog);

            // Masters are reloaded only when the fee class dialog reports that something was
            // erased.
            if (this.EditFeeClassController.IsErase)
            {
                // 費目クラスと入出金仕訳設定を再取得
                var businessResult = this.MasterManager.LoadMasters(MasterFlags.FeeClass | MasterFlags.EBJournalSetting);
                if (businessResult.Status == BusinessStatus.Error)
                {
                    // On error the method returns before the form is refilled, so the fields keep
                    // showing what they showed before.
                    TormetoBusinessErrorBox.Show(this.m_EBJournalSettingDialog, businessResult, this.ClientInfo.Caption);
                    return;
                }

                // 編集中の入出金仕訳設定が費目クラスを参照している場合はクリアする
                if (this.EBJournalSettingStateType == JournalSettingStateType.Modify
                    && this.MasterManager.JournalSettingList.Any(target => target.Id == this.TargetEntity.Id))
                {
                    var journalSetting = this.MasterManager.JournalSettingList.FirstOrDefault(target => target.Id == this.TargetEntity.Id);
                    // Only the fee fields and UpdateTime are copied into ModifiedEntity, so the
                    // user's other edits stay. UpdateTime is taken from the server copy, so the
                    // next ModifyCore call sends the current value.
                    this.TargetEntity = journalSetting;
                    this.ModifiedEntity.FeeType = journalSetting.FeeType;
                    this.ModifiedEntity.FeeClassId = journalSetting.FeeClassId;
                    this.ModifiedEntity.UpdateTime = journalSetting.UpdateTime;
                }
                else if (!this.MasterManager.FeeClassList.Any(target => target.Id == this.ModifiedEntity.FeeClassId))
                {
                    // In New state, or when the record was not in the reloaded list, a fee class
                    // id that no longer exists is cleared. For example, FeeClassId 5 with class 5
                    // erased becomes FeeType None and FeeClassId 0.
                    this.ModifiedEntity.FeeType = FeeType.None;
                    this.ModifiedEntity.FeeClassId = 0;
                }
            }

            // The form is refilled from ModifiedEntity, including any fee fields changed above.
            this.InitializeFormItemValues(this.EBJournalSettingStateType);
        }

        /// <summary>
        /// 編集を開始します。
        /// </summary>
        /// <remarks>
        /// <para>編集を開始します。</para>
        /// </remarks>
        public void BeginEdit()
        {
            // BeginEdit is ignored in None state, which InitializeFormItemValues sets while it
            // fills the fields. Loading values therefore never marks the form as edited through
            // this method.
            if (this.EBJournalSettingStateType == JournalSettingStateType.New
                || this.EBJournalSettingStateType == JournalSettingStateType.Modify)
            {
                this.IsEditing = true;
            }
        }
        #endregion

        #region 内部メソッド
        /// <summary>
        /// 画面アイテムの値を初期化します。
        /// </summary>
        /// <param name="type">入出金仕訳設定画面の種類。</param>
        /// <remarks>
        /// <para>画面アイテムの値を初期化します。</para>
        /// </remarks>
        private void InitializeFormItemValues(JournalSettingStateType type)
        {
            // The state is None only for the duration of the field fill below.
            this.EBJournalSettingStateType = JournalSettingStateType.None;

            this.m_EBJournalSettingDialog.InitializeFormItemValues(this.ModifiedEntity);

            // The requested state is restored after the fields are filled.
            this.EBJournalSettingStateType = type;
        }

        /// <summary>
        /// 編集対象とするエンティティを設定します。
        /// </summary>
        /// <param name="beEBJournalSetting">入出金仕訳設定。</param>
        /// <remarks>
        /// <para>編集対象とするエンティティを設定します。</para>
        /// </remarks>
        private void SetTargetEntity(TORMETO.Acc.BusinessEntity.BEEBJournalSetting beEBJournalSetting)
        {
            // Loading any record, including a blank one, clears the editing flag.
            this.IsEditing = false;
            this.TargetEntity = beEBJournalSetting;
            // The dialog writes into this clone, so TargetEntity, which may be the object held in
            // the shared list, is not changed until the server accepts the edit.
            this.ModifiedEntity = beEBJournalSetting.Clone();
        }

        /// <summary>
        /// データベースへ入出金仕訳設定情報の登録を行います。
        /// </summary>
        /// <param name="beEBJournalSetting">登録対象の入出金仕訳設定。</param>
        /// <returns>登録に成功した場合は <see langword="true"/>、それ以外の場合は <see langword="false"/> を返します。</returns>
        /// <remarks>
        /// <para>データベースへ入出金仕訳設定情報の登録を行います。</para>
        /// </remarks>
        private bool CreateCore(TORMETO.Acc.BusinessEntity.BEEBJournalSetting beEBJournalSetting)
        {
            // The server's returned entity, not the local input, is the one added to the list.
            BusinessEntityResult<TORMETO.Acc.BusinessEntity.BEEBJournalSetting> createResult = CPEBJournalSettingFactory.Create().Create(this.ClientInfo.CallerId, beEBJournalSetting);
            if (createResult.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.m_EBJournalSettingDialog, createResult, this.ClientInfo.Caption);
                return false;
            }

            // The new record is added to the shared list right away, so the reference list and the
            // duplicate check see it without a reload.
            this.JournalSettingList.Add(createResult.Target);
            // The form is reset to a blank entity for the next entry, and Regist keeps the state
            // as New.
            this.SetTargetEntity(new TORMETO.Acc.BusinessEntity.BEEBJournalSetting());
            return true;
        }

        /// <summary>
        /// データベースへ入出金仕訳設定情報の変更を行います。
        /// </summary>
        /// <param name="beEBJournalSetting">変更する入出金仕訳設定情報。</param>
        /// <returns>変更に成功した場合は <see langword="true"/>、それ以外の場合は <see langword="false"/> を返します。</returns>
        /// <remarks>
        /// <para>データベースへ入出金仕訳設定情報の変更を行います。</para>
        /// </remarks>
        private bool ModifyCore(TORMETO.Acc.BusinessEntity.BEEBJournalSetting beEBJournalSetting)
        {
            // The edited clone is sent. It carries TargetEntity's Id and UpdateTime unless
            // ShowEditFeeClassDialog refreshed them.
            BusinessEntityResult<TORMETO.Acc.BusinessEntity.BEEBJournalSetting> modifyResult = CPEBJournalSettingFactory.Create().Modify(this.ClientInfo.CallerId, beEBJournalSetting);
            if (modifyResult.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.m_EBJournalSettingDialog, modifyResult, this.ClientInfo.Caption);
                return false;
            }

            // FindIndex runs on a ToList copy to get a position, and that position is then
            // replaced in the shared list, so the Id must be present there.
            int index = this.JournalSettingList.ToList().FindIndex(journalSetting => journalSetting.Id == beEBJournalSetting.Id);
            this.JournalSettingList[index] = modifyResult.Target;

            // The server copy becomes both the target and a new clone, so later edits start from
            // the stored values.
            this.SetTargetEntity(modifyResult.Target);
            return true;
        }

        /// <summary>
        /// データベースから入出金仕訳設定情報の削除を行います。
        /// </summary>
        /// <param name="beEBJournalSetting">削除する入出金仕訳設定情報。</param>
        /// <returns>削除に成功した場合は <see langword="true"/>、それ以外の場合は <see langword="false"/> を返します。</returns>
        /// <remarks>
        /// <para>データベースから入出金仕訳設定情報の削除を行います。</para>
        /// </remarks>
        private bool EraseCore(TORMETO.Acc.BusinessEntity.BEEBJournalSetting beEBJournalSetting)
        {
            // The erase uses the entity passed in. Erase passes TargetEntity.
            BusinessResult eraseResult = CPEBJournalSettingFactory.Create().Erase(this.ClientInfo.CallerId, beEBJournalSetting);
            if (eraseResult.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.m_EBJournalSettingDialog, eraseResult, this.ClientInfo.Caption);
                return false;
            }

            int index = this.JournalSettingList.ToList().FindIndex(journalSetting => journalSetting.Id == beEBJournalSetting.Id);
            // The record is removed from the shared list by the position of its Id, which must be
            // present.
            this.JournalSettingList.RemoveAt(index);
            // The form state is left unchanged here, but the entities become a blank record.
            this.SetTargetEntity(new TORMETO.Acc.BusinessEntity.BEEBJournalSetting());
            return true;
        }

        /// <summary>
        /// マスターデータを再取得します。
        /// </summary>
        /// <returns>取得に成功した場合は <see langword="true"/>、それ以外の場合は <see langword="false"/> を返します。</returns>
        /// <remarks>
        /// <para>マスターデータを再取得します。</para>
        /// </remarks>
        private bool LoadMasters()
        {
            MasterFlags masterFlags = MasterFlags.Kmk | MasterFlags.HojoSimple | MasterFlags.FeeClass | MasterFlags.Mgr;
            // The Bu flag is added only when the company's BuManageMode is not NotManage. Company
            // data itself is not reloaded.
            if (this.MasterManager.Comp.BuManageMode != BuManageMode.NotManage)
            {
                masterFlags |= MasterFlags.Bu;
            }

            var businessResult = this.MasterManager.LoadMasters(masterFlags);
            if (businessResult.Status == BusinessStatus.Error)
            {
                // On error the message is shown and false is returned. Lists that were already
                // loaded stay as they were.
                TormetoBusinessErrorBox.Show(this.m_EBJournalSettingDialog, businessResult, this.ClientInfo.Caption);
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// 指定された入出金仕訳設定情報の再取得を行います。
        /// </summary>
        /// <param name="beEBJournalSetting">取得する入出金仕訳設定情報。</param>
        /// <returns>取得に成功した場合は <see langword="true"/>、それ以外の場合は <see langword="false"/> を返します。</returns>
        /// <remarks>
        /// <para>指定された入出金仕訳設定情報の再取得を行います。</para>
        /// </remarks>
        private bool Get(TORMETO.Acc.BusinessEntity.BEEBJournalSetting beEBJournalSetting)
        {
            // Re-fetches the record by Id. On success it replaces both entities. On error it shows
            // the message and leaves the current state untouched.
            BusinessEntityWithLockResult<TORMETO.Acc.BusinessEntity.BEEBJournalSetting> getResult = CPEBJournalSettingFactory.Create().Get(this.ClientInfo.CallerId, beEBJournalSetting.Id, false);
            if (getResult.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.m_EBJournalSettingDialog, getResult, this.ClientInfo.Caption);
                return false;
            }

            this.SetTargetEntity(getResult.Target);
            return true;
        }

        /// <summary>
        /// 指定された入出金仕訳設定情報の排他ロックを行います。
        /// </summary>
        /// <param name="beEBJournalSetting">処理対象の入出金仕訳設定情報。</param>
        /// <returns>ロックに成功した場合は <see langword="true"/>、それ以外の場合は <see langword="false"/> を返します。</returns>
        /// <remarks>
        /// <para>指定された入出金仕訳設定情報の排他ロックを行います。</para>
        /// </remarks>
        private bool LockCore(TORMETO.Acc.BusinessEntity.BEEBJournalSetting beEBJournalSetting)
        {
            // A lock is requested only when none is held. The key is always "EBJournalSetting"
            // with 0, whichever record is passed, so one lock covers every setting.
            if (null == this.m_BEExclusiveRecord)
            {
                // 排他ロック
                BIExclusiveRecordResult lockResult = CPAccExclusiveRecordFactory.Create().Lock(this.ClientInfo.CallerId, new BEExclusiveRecord("EBJournalSetting", 0));
                // When the lock is refused, the user who holds it is looked up by the first
                // exclusive record's UserId, and that name is shown in the message.
                if (!lockResult.IsLocked)
                {
                    BusinessEntityResult<List<BEAreaUser>> areaUserResult = CPAreaUserFactory.Create().Find(this.ClientInfo.CallerId,
                        new BEAreaUserCondition { UserId = lockResult.ExclusiveRecords[0].UserId });
                    if (areaUserResult.Status == BusinessStatus.Error)
                    {
                        TormetoBusinessErrorBox.Show(this.m_EBJournalSettingDialog, areaUserResult, this.ClientInfo.Caption);
                        return false;
                    }
                    // The placeholder name is shown when no matching user is found.
                    string userName = "不明";
                    if (areaUserResult.Target.Count > 0)
                    {
                        userName = areaUserResult.Target[0].NameCache;
                    }
                    var message = string.Format("ユーザー '{0}' が{1}を修正しているため編集を行うことができません。\r\nしばらく待ってから操作を実行してください。", userName, "入出金仕訳設定");
                    TormetoMessageBox.ShowExclamation(this.m_EBJournalSettingDialog, message, this.ClientInfo.Caption);
                    // Returning false makes the caller unlock, which does nothing here because
                    // m_BEExclusiveRecord was never set.
                    return false;
                }

                // The lock is kept for later calls and released only by UnLockCore.
                this.m_BEExclusiveRecord = lockResult.LockedRecord;
            }

            if (null == beEBJournalSetting)
            {
                // A null request keeps the lock and installs a blank entity. Shown then opens the
                // reference list.
                this.SetTargetEntity(new BEEBJournalSetting());
                return true;
            }

            // 再取得をして、本当に存在するかどうか確認する
            BusinessEntityWithLockResult<TORMETO.Acc.BusinessEntity.BEEBJournalSetting> getResult =
                CPEBJournalSettingFactory.Create().Get(this.ClientInfo.CallerId, beEBJournalSetting.Id, false);
            // The re-fetch confirms the record still exists on the server. On error the caller
            // unlocks and does not show the dialog.
            if (getResult.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.m_EBJournalSettingDialog, getResult, this.ClientInfo.Caption);
                return false;
            }

            int index = this.JournalSettingList.ToList().FindIndex(journalSetting => journalSetting.Id == beEBJournalSetting.Id);
            // The index comes from JournalSettingList, and the write goes to
            // MasterManager.JournalSettingList, which that property returns.
            this.MasterManager.JournalSettingList[index] = getResult.Target;

            // 再取得した入出金仕訳設定が参照しているマスターを取得する
            var masterFlags = MasterFlags.None;
            // A reference adds a flag only when it is non-zero and missing from the cached list.
            // For example, KmkId 12 that is not in KmkList adds Kmk, while KmkId 0 adds nothing.
            if (getResult.Target.KmkId != default(int)
                && !this.MasterManager.KmkList.Any(kmk => kmk.Id == getResult.Target.KmkId))
            {
                masterFlags |= MasterFlags.Kmk;
            }

            if (getResult.Target.HojoId != default(int)
                && !this.MasterManager.HojoSimpleList.Any(hojo => hojo.Id == getResult.Target.HojoId))
            {
                masterFlags |= MasterFlags.HojoSimple;
            }

            // Bu is checked only when the company's BuManageMode is not NotManage.
            if (getResult.Target.BuId != default(int)
                && this.MasterManager.Comp.BuManageMode != BuManageMode.NotManage
                && !this.MasterManager.BuList.Any(bu => bu.Id == getResult.Target.BuId))
            {
                masterFlags |= MasterFlags.Bu;
            }

            if (getResult.Target.FeeClassId != default(int)
                && !this.MasterManager.FeeClassList.Any(feeClass => feeClass.Id == getResult.Target.FeeClassId))
            {
                masterFlags |= MasterFlags.FeeClass;
            }

            if (getResult.Target.MgrId != default(int)
                && !this.MasterManager.MgrList.Any(mgr => mgr.Id == getResult.Target.MgrId))
            {
                masterFlags |= MasterFlags.Mgr;
            }

            // 取得したマスターを再取得する
            if (masterFlags != MasterFlags.None)
            {
                // Only the lists with missing entries are reloaded. When no flag was set, no call
                // is made.
                var businessResult = this.MasterManager.LoadMasters(masterFlags);
                if (businessResult.Status == BusinessStatus.Error)
                {
                    TormetoBusinessErrorBox.Show(this.m_EBJournalSettingDialog, businessResult, this.ClientInfo.Caption);
                    return false;
                }
            }

            // The re-fetched record becomes the target, which also clears IsEditing.
            this.SetTargetEntity(getResult.Target);
            return true;
        }

        /// <summary>
        /// 指定された入出金仕訳設定情報の排他ロックを解除します。
        /// </summary>
        /// <returns>ロック解除に成功した場合は <see langword="true"/>、それ以外の場合は <see langword="false"/> を返します。</returns>
        /// <remarks>
        /// <para>指定された入出金仕訳設定情報の排他ロックを解除します。</para>
        /// </remarks>
        private bool UnLockCore()
        {
            // With no lock held, this returns success without contacting the server.
            if (null == this.m_BEExclusiveRecord) return true;

            CPAccExclusiveRecord exclusiveRecord = CPAccExclusiveRecordFactory.Create();
            // Unlock is called only if the record is still reported as locked. Otherwise the
            // stored record is simply cleared.
            if (exclusiveRecord.IsLocking(this.ClientInfo.CallerId, this.m_BEExclusiveRecord).BusinessValue)
            {
                BusinessResult unLockResult = exclusiveRecord.Unlock(this.ClientInfo.CallerId, this.m_BEExclusiveRecord);
                if (unLockResult.Status == BusinessStatus.Error)
                {
                    TormetoBusinessErrorBox.Show(this.m_EBJournalSettingDialog, unLockResult, this.ClientInfo.Caption);
                    // On error m_BEExclusiveRecord is kept, so a later call can try the release
                    // again.
                    return false;
                }
            }
            // Clearing the record lets the next LockCore call request a fresh lock.
            this.m_BEExclusiveRecord = null;
            return true;
        }
        #endregion
    }
}
