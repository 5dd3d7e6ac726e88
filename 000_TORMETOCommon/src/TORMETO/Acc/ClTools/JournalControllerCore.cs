using System;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClCommon;
using TORMETO.BaseFramework;
using TORMETO.UITools;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 仕訳の画面のコントローラの、伝票の型によらない部分です。
    /// 画面（JournalCommonClientBase.Controller）から引け、状態、入力の変更、マスタ、プロファイルを持ちます。
    /// </summary>
    public abstract partial class JournalControllerCore : IComp
    {
        private readonly JournalCommonClientBase m_MainForm;
        private bool m_IsChanging;

        protected JournalControllerCore(JournalCommonClientBase mainForm)
        {
            m_MainForm = mainForm;
            mainForm.Controller = this;
            mainForm.ClientInfo.NotifyUpdate += (sender, e) => this.NotifyUpdate(e.SourceProgramId, e.State);
            this.State = JournalClientState.None;
            this.IsUpdateByConfirming = true;
            this.DefaultDate = IntDate.Empty;
        }

        #region 画面・起動情報

        /// <summary>クライアント処理情報（画面が持ちます）</summary>
        public ClientProcessInfo ClientInfo
        {
            get { return m_MainForm.ClientInfo; }
        }

        /// <summary>画面の状態</summary>
        public JournalClientState State { get; set; }

        /// <summary>伝票の状態</summary>
        public SlipState SlipState { get; set; }

        /// <summary>初期化中（入力の変更を記録しない）</summary>
        public bool IsInitializing { get; set; }

        /// <summary>入力を変更中</summary>
        public bool IsEditing { get; set; }

        /// <summary>検索モード</summary>
        public bool IsSearchModeOn { get; set; }

        /// <summary>入力表の表示形式</summary>
        public DisplaySlipStyle DisplaySlipStyle { get; set; }

        /// <summary>マスタを非同期で読み込む設定</summary>
        public bool IsAsyncLoad { get; set; }

        /// <summary>マスタを非同期で読み込み中</summary>
        public bool IsAsyncLoading { get; protected set; }

        /// <summary>登録前に確認する</summary>
        public bool IsUpdateByConfirming { get; set; }

        /// <summary>登録できる状態</summary>
        public bool SaveState { get; set; }

        /// <summary>元に戻せる状態</summary>
        public bool UndoState { get; set; }

        /// <summary>伝票番号（0 は未採番）</summary>
        public int JournalNumber { get; set; }

        /// <summary>伝票番号を自動で採番する</summary>
        public bool AutoNumberMode { get; set; }

        /// <summary>新規の伝票の日付の初期値</summary>
        public IntDate DefaultDate { get; set; }

        /// <summary>編集中の伝票の排他ロック</summary>
        public BEExclusiveRecord ExclusiveRecord { get; set; }

        /// <summary>伝票を修正できるか（ロックできたか、新規か）</summary>
        public bool ModifiableEntity { get; protected set; }

        /// <summary>マスタの名前（メッセージに使います）</summary>
        public virtual string MasterName
        {
            get { return "伝票"; }
        }

        /// <summary>別の処理から起動されたか</summary>
        public bool IsLaunchedByClient
        {
            get { return this.ClientInfo != null && this.ClientInfo.IsLaunchedByClient; }
        }

        /// <summary>帳票から起動されたか（起動時の引数が仕訳の指定）</summary>
        public bool IsLaunchedByReport { get; protected set; }

        /// <summary>起動元の帳票のプログラムID</summary>
        public string LaunchedByReportProgramId { get; protected set; }

        #endregion

        #region マスタ・プロファイル

        /// <summary>マスタ読み込みの結果</summary>
        public BusinessResult LoadMasterResult { get; protected set; }

        /// <summary>マスタのキャッシュ同期の結果</summary>
        public BusinessResult SyncMasterResult { get; protected set; }

        /// <summary>
        /// データ領域からマスタを読み込みます（JournalControllerBase.Masters.cs）。
        /// </summary>
        /// <param name="loadFixMaster">固定マスタを読み込むかどうか。</param>
        /// <param name="loadComp">会社マスタを読み込むかどうか。</param>
        public virtual void LoadMaster(bool loadFixMaster, bool loadComp)
        {
            BusinessResult result = new BusinessResult { Status = BusinessStatus.OK };
            this.LoadMasters(loadFixMaster, loadComp, ref result);
            this.LoadMasterResult = result;
        }

        /// <summary>
        /// マスタのキャッシュをデータ領域と同期してから読み込み直します。
        /// </summary>
        public virtual void SyncCacheMaster(bool loadFixMaster, bool loadComp)
        {
            BusinessResult result = new BusinessResult { Status = BusinessStatus.OK };
            this.SyncMasters(loadFixMaster, loadComp, ref result);
            this.SyncMasterResult = result;
            if (result.Status != BusinessStatus.Error)
            {
                this.LoadMaster(loadFixMaster, loadComp);
            }
        }

        /// <summary>マスタのキャッシュを同期して読み込み直します（会社・ユーザーは読み直しません）。</summary>
        public void SyncCacheMaster(bool loadFixMaster)
        {
            this.SyncCacheMaster(loadFixMaster, false);
        }

        partial void LoadMasters(bool loadFixMaster, bool loadComp, ref BusinessResult result);

        partial void SyncMasters(bool loadFixMaster, bool loadComp, ref BusinessResult result);

        /// <summary>画面の設定（プロファイル）を読み込みます。</summary>
        public virtual void LoadProfile()
        {
        }

        /// <summary>画面の設定（プロファイル）を保存します。</summary>
        public virtual void SaveProfile()
        {
        }

        #endregion

        /// <summary>会計会社（会社マスタを含みます）</summary>
        public BEXComp XComp { get; protected set; }

        /// <summary>会社</summary>
        public BEComp Comp { get { return this.XComp == null ? null : this.XComp.Comp; } }

        #region 状態

        /// <summary>伝票を修正できない理由を画面右上のラベルに出します。</summary>
        protected void SetHeaderLabelText(SlipState slipState)
        {
            string message;
            switch (slipState)
            {
                case SlipState.Locked:
                case SlipState.LockedMasterInput:
                case SlipState.AnotherInputProgram:
                    message = string.Format("この{0}は他のプログラムで編集中です。", this.MasterName);
                    break;
                case SlipState.Deleted:
                case SlipState.Vanished:
                    message = string.Format("この{0}は修正または削除されています", this.MasterName);
                    break;
                case SlipState.NoAlterRight:
                    message = "権限がないため編集・削除できません。";
                    break;
                case SlipState.Approved:
                    message = string.Format("承認済みの{0}のため編集・削除できません。", this.MasterName);
                    break;
                case SlipState.BeforeJournalLockDate:
                    message = "会計ロック日以前のため編集・削除できません。";
                    break;
                default:
                    message = string.Empty;
                    break;
            }
            m_MainForm.SetHeaderLabelInfoMessage(message);
        }

        #endregion

        #region 入力の開始・終了

        /// <summary>
        /// 入力の変更を始めます。参照中の伝票はロックして修正の状態にし、登録・元に戻すができる状態にします。ロックできなければ false です。
        /// </summary>
        public virtual bool BeginChanged()
        {
            if (this.IsInitializing)
            {
                return true;
            }
            if (!m_IsChanging)
            {
                if (!this.EnterInput())
                {
                    return false;
                }
                m_IsChanging = true;
            }
            this.IsEditing = true;
            this.SaveState = true;
            this.UndoState = true;
            return true;
        }

        /// <summary>
        /// 入力の変更を終えます（登録・新規・元に戻すの後で呼びます）。変更中でなければ（IsEditing が false）登録・元に戻すをできなくします。
        /// </summary>
        public virtual void EndChanged()
        {
            if (this.IsInitializing)
            {
                return;
            }
            m_IsChanging = false;
            this.SaveState = this.IsEditing;
            this.UndoState = this.IsEditing;
        }

        /// <summary>
        /// 入力を始めます。参照中の伝票はロックして修正の状態にします。
        /// </summary>
        public abstract bool EnterInput();

        /// <summary>入力の変更があるかを返します。</summary>
        public abstract bool CheckInputChanged();

        /// <summary>
        /// 入力を終えます。変更があれば（確認して）登録します。
        /// </summary>
        /// <returns>入力を終えてよい場合は true</returns>
        public virtual bool LeaveInput(bool withUnlock, LeaveInputCause leaveInputCause)
        {
            if (this.CheckInputChanged())
            {
                if (this.IsUpdateByConfirming)
                {
                    DialogResult answer = TormetoMessageBox.Show(m_MainForm,
                        string.Format("{0}が変更されています。登録しますか？", this.MasterName),
                        m_MainForm.ProgramName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (answer == DialogResult.Cancel)
                    {
                        return false;
                    }
                    if (answer == DialogResult.Yes && !m_MainForm.PerformSave())
                    {
                        return false;
                    }
                }
                else if (!m_MainForm.PerformSave())
                {
                    return false;
                }
            }
            if (withUnlock)
            {
                this.Unlock();
            }
            return true;
        }

        /// <summary>伝票のロックを解除します（排他制御レコードを消します）。</summary>
        protected virtual bool UnLockCore()
        {
            if (this.ExclusiveRecord != null)
            {
                BusinessResult result = CPAccExclusiveRecordFactory.Create().Unlock(this.ClientInfo.CallerId, this.ExclusiveRecord);
                if (result.Status == BusinessStatus.Error)
                {
                    TormetoBusinessErrorBox.Show(m_MainForm, result, m_MainForm.ProgramName);
                    return false;
                }
            }
            this.ExclusiveRecord = null;
            return true;
        }

        /// <summary>伝票のロックを解除します。</summary>
        public bool Unlock()
        {
            if (this.State == JournalClientState.New)
            {
                return true;
            }
            return this.UnLockCore();
        }

        #endregion

        #region 画面を閉じる

        /// <summary>画面を閉じる前: 入力中の伝票を（確認して）登録し、ロックを解除します。</summary>
        public virtual bool MainFormClosing()
        {
            if (!this.LeaveInput(true, LeaveInputCause.ExitApplication))
            {
                return false;
            }
            this.SaveProfile();
            return true;
        }

        /// <summary>画面を閉じた後。</summary>
        public virtual void MainFormClosed()
        {
        }

        #endregion

        #region 派生クラスのフック

        /// <summary>起動時の日付の初期値を決めます（今日を会計期間の範囲に収めます）。</summary>
        protected virtual void InitDefaultDate()
        {
            if (this.DefaultDate == IntDate.Empty)
            {
                IntDate today = IntDate.Today;
                this.DefaultDate = today < this.XComp.Comp.StartDate ? this.XComp.Comp.StartDate : today > this.XComp.Comp.EndDate ? this.XComp.Comp.EndDate : today;
            }
        }

        /// <summary>別の処理から起動されたときの初期化です。</summary>
        protected virtual void InitializeLaunchedByClient()
        {
        }

        /// <summary>起動してよいかを確かめます。</summary>
        protected virtual bool ConfirmStartup()
        {
            return true;
        }

        #endregion

        #region 読み直し・移動

        /// <summary>
        /// マスタをデータ領域と同期して読み込み直し、画面に反映します。
        /// </summary>
        public virtual bool Refresh()
        {
            this.SyncCacheMaster(true, true);
            BusinessResult error = this.SyncMasterResult != null && this.SyncMasterResult.Status == BusinessStatus.Error
                ? this.SyncMasterResult
                : this.LoadMasterResult != null && this.LoadMasterResult.Status == BusinessStatus.Error ? this.LoadMasterResult : null;
            if (error != null)
            {
                TormetoBusinessErrorBox.Show(m_MainForm, error, m_MainForm.ProgramName);
                return false;
            }
            m_MainForm.RefrectMaster();
            return true;
        }

        /// <summary>次の伝票へ移ります（派生クラスが読みます）。</summary>
        public virtual void NextJournal()
        {
        }

        /// <summary>前の伝票へ移ります（派生クラスが読みます）。</summary>
        public virtual void PreviousJournal()
        {
        }

        /// <summary>表示中の伝票を複写して新規入力にします（派生クラスが複写します）。</summary>
        public virtual void JournalCopy()
        {
        }

        /// <summary>
        /// 明細の付箋（ラベル）を変えます。この基底では画面の明細にだけ反映します（登録済みの伝票は派生クラスが登録します）。
        /// </summary>
        public virtual bool ModifyLabel(BEJournalLabel beJournalLabel, int row)
        {
            m_MainForm.UpdateLocalLabel(beJournalLabel, row);
            return true;
        }

        /// <summary>
        /// 明細の内部取引を変えます。この基底では画面の明細にだけ反映します（登録済みの伝票は派生クラスが登録します）。
        /// </summary>
        public virtual bool ModifyInTranName(BEJournalInTran journalInTran, int row)
        {
            m_MainForm.UpdateLocalInTran(journalInTran, row);
            return true;
        }

        /// <summary>
        /// 内部取引を伝票の全明細に設定します。この基底では画面の明細にだけ反映します。
        /// </summary>
        public virtual bool BatchModifyInTranName(BEJournalInTran journalInTran, int row)
        {
            m_MainForm.UpdateLocalInTranAll(journalInTran, row);
            return true;
        }

        /// <summary>
        /// 他の処理からの更新の知らせです。マスタが変わったので読み込み直します。
        /// </summary>
        protected virtual void NotifyUpdate(string callByProgramId, object callbackData)
        {
            if (!this.IsEditing)
            {
                this.Refresh();
            }
        }

        #endregion
    }
}
