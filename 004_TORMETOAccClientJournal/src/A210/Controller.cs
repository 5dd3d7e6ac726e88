/*
 * Runs the journal slip entry screen: it loads and saves profile settings, locks a slip or a
 * reserve before editing, saves according to the current state, and on success moves on to the
 * next reserve or the next slip passed in by another program. Locks on slips and reserves are held
 * as exclusive records, and UnlockReserve releases the reserve lock before a new one is taken and
 * after an undo. Asynchronous creation goes through the JournalWorkerState property: DoAsyncCreate
 * runs CreateFromWorker on a worker thread, which registers the slip, uploads e-document items and
 * puts every result or exception on the state for CreateCallback to read. The worker reads the
 * e-document settings under the m_EDocObject lock and reaches the form only through Invoke or
 * BeginInvoke.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.Client.Journal.Common;
using TORMETO.Acc.UIParts.Journal;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.Journal;
using TORMETO.Controls;
using TORMETO.EDocIntegration;
using TORMETO.EDocIntegration.Models;
using TORMETO.OutputTools;
using TORMETO.UITools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TORMETO.Acc.Client.Journal.A210
{
    /// <summary>
    /// 伝票入力のコントローラクラス
    /// </summary>
    public partial class Controller : JournalControllerBase<BEInputSlip>, IInitialBuController<JournalMasters>
    {
        /// <summary>
        /// 登録処理のデリゲート
        /// </summary>
        private Action<JournalWorkerState> CreateAction;
        /// <summary>
        /// 修正処理のデリゲート
        /// </summary>
        private Action<JournalWorkerState> ModifyAction;
        /// <summary>
        /// 条件設定画面から抽出が実行されたか。再登録時、最新の伝票を抽出する様にする判定に使用する。
        /// </summary>
        private bool m_SearchFromConditionDlg = false;

        /// <summary>
        /// 予約レコード排他用情報
        /// </summary>
        private BEExclusiveRecord m_ReseveExclusiveRecord;

        /// <summary>
        /// 前伝票の伝票IDを保持します。
        /// </summary>
        private int m_PrevSearchJournalHeaderId;

        /// <summary>
        /// 他処理から渡された伝票を、自処理で登録完了した数。
        /// </summary>
        private int m_CreatedKickedInputSlipCount = 0;

        private bool m_IsLaunchedByClientJournalCopy = false;

        internal EventHandler CellsEnableChangeRequired;

        /// <summary>
        /// Area user Id resolved from the profile by GetInputUserId in LoadProfile, 0 when no
        /// match; SaveProfile turns it back into a user code.
        /// </summary>
        private int m_SelectedInputAreaUser;

        private Dictionary<string, Func<int, EDocBatchJobUserState, string>> m_EDocMapItemValueDict;

        /// <summary>
        /// ワーカースレッド用の電子証憑連携クラス
        /// </summary>
        private EDocIntegrator EDocIntegratorForWorker { get; set; }

        /// <summary>
        /// 非同期登録を行うか
        /// </summary>
        private bool IsAsyncRegister { get; set; }

        /// <summary>
        /// 非同期登録中の伝票の情報
        /// </summary>
        private JournalWorkerState JournalWorkerState { get; set; }

        /// <summary>
        /// 非同期登録のタイプを取得します。
        /// </summary>
        public AsyncRegistorType AsyncRegistorType
        {
            // Reads JournalWorkerState once into a local, so both checks look at the same state
            // object even if the property is replaced meanwhile.
            get
            {
                AsyncRegistorType value = AsyncRegistorType.None;
                JournalWorkerState journalWorkerState = JournalWorkerState;

                if (journalWorkerState != null)
                {
                    // A selected slip with a nonzero Id is already registered, so the job is a
                    // modification; a missing slip or Id 0 means a new slip is being created.
                    if ((journalWorkerState.SelectedEntity != null) && (journalWorkerState.SelectedEntity.Header.Id != 0))
                    {
                        value = AsyncRegistorType.ModifyJournal;
                    }
                    else
                    {
                        value = AsyncRegistorType.CreateJournal;
                    }
                }

                return value;
            }
        }

        /// <summary>
        /// 表示中の伝票が非同期登録中かを取得します。
        /// </summary>
        /// <returns>
        /// true: 表示中の伝票が非同期登録中。
        /// false: 表示中の伝票が非同期登録中ではない</returns>
        public bool IsDisplayingModifiedJournalAsyncRegistering
        {
            // True only when the worker's modified slip has the same nonzero Id as the displayed
            // slip; with displayed Id 120 and worker Id 120 it is true, but two unsaved slips with
            // Id 0 never match.
            get
            {
                if (JournalWorkerState == null)
                {
                    return false;
                }

                if ((JournalWorkerState.ModifiedEntity == null) || (this.SelectedEntity == null))
                {
                    return false;
                }

                return ((this.SelectedEntity.Header.Id != 0) && (JournalWorkerState.ModifiedEntity.Header.Id == this.SelectedEntity.Header.Id));
            }
        }

        /// <summary>
        /// 他処理から渡された伝票の処理結果を取得、設定します。
        /// </summary>
        private BusinessResult ErrorJournalResult { get; set; }

        /// <summary>
        /// 起動時の行
        /// </summary>
        public int LaunchedLine { get; private set; }

        /// <summary>
        /// メインフォーム
        /// </summary>
        public MainForm MainForm { get; private set; }

        /// <summary>
        /// 予約の通知から起動された場合はtrue
        /// </summary>
        public bool IsLaunchedByReserevAnnounce { get; private set; }

        /// <summary>
        /// エラー伝票から起動した場合はtrue
        /// </summary>
        public bool IsLaunchedByErrorJournal { get; private set; }

        /// <summary>
        /// 複数の伝票を渡されて起動された場合はtrue
        /// </summary>
        public bool IsLaunchedWithJournalList { get; private set; }
        
        /// <summary>
        /// 前回選択時の伝票区分
        /// </summary>
        public JournalClass LastSelectJournalClass { get; set; }

        /// <summary>
        /// 編集する伝票の明細数
        /// </summary>
        public int DataCount { get; private set; }

        /// <summary>
        /// 電子証憑アップロードデータの領域情報
        /// </summary>
        public BEEDocUploadDataArea EDocUploadDataArea { get; private set; }

        /// <summary>
        /// 電子証憑アップロードの設定
        /// </summary>
        public BEEDocUploadSetting EDocUploadSetting { get; private set; }

        /// <summary>
        /// 電子証憑連携クラス
        /// </summary>
        public EDocIntegrator EDocIntegrator { get; private set; }

        private EDocIntegrator m_EDocIntegratorForImmediateJob { get; set; }

        /// <summary>
        /// 非同期読込ができるか
        /// </summary>
        public override bool CanAsyncLoad
        {
            get { return true; }
        }

        /// <summary>
        /// 予約マスタを使用するか
        /// </summary>
        protected override bool UseReserveMaster
        {
            get { return true; }
        }

        /// <summary>
        /// Closing-output flag, read from and written to the journal profile in LoadProfile and
        /// SaveProfile.
        /// </summary>
        public bool IsClosingOutput { get; set; }

        /// <summary>
        /// 確認帳票を出力するか
        /// </summary>
        public bool IsConfirmOutput { get; set; }

        /// <summary>
        /// When set, SaveProfile stores OutputCondition into it; when null, the output condition is
        /// not saved.
        /// </summary>
        private ConditionProfile ConditionProfile { get; set; }

        /// <summary>
        /// 出力デザインカタログの一覧
        /// </summary>
        private List<BECommonOutputDesignCatalog> OutputDesignCatalogList { get; set; }

        private OutputConditionEx OutputCondition { get; set; }

        /// <summary>
        /// 登録した伝票IDの一覧
        /// </summary>
        private List<int> RegisteredJournalIdList { get; set; }

        /// <summary>
        /// 出力対象の伝票があるか
        /// </summary>
        public bool HasOutputTargetJournal
        {
            // Becomes true once at least one registered slip Id has been recorded; the list is
            // created empty in the constructor.
            get { return RegisteredJournalIdList.Count > 0; }
        }

        private JournalOutputController OutputController { get; set; }

        /// <summary>
        /// 次の伝票を表示するときにメッセージを表示するか
        /// </summary>
        public bool IsNextKickJournal { get; set; }

        /// <summary>
        /// 他処理から渡された伝票の一覧
        /// </summary>
        private List<BEInputSlip> KickedInputSlipList { get; set; }

        /// <summary>
        /// 他処理から渡された伝票の残数
        /// </summary>
        public int KickedInputSlipRemainingCount
        {
            // Save reads this list's count to decide whether another passed-in slip must be shown.
            get { return KickedInputSlipList.Count; }
        }

        /// <summary>
        /// 伝票のエラーメッセージの一覧
        /// </summary>
        public List<BEJournalErrorMessage> JournalErrorMessageList { get; private set; }

        /// <summary>
        /// 行削除時に確認するか
        /// </summary>
        public bool IsLineDeleteByConfirming { get; set; }

        /// <summary>
        /// 予算残高のプログラムID
        /// </summary>
        protected override string BudgetBalanceProgramId
        {
            // Each of the four known program Ids maps to its own budget Id, for example A220 gives
            // A220Budget; any other program Id throws InvalidOperationException.
            get
            {
                if (this.ClientInfo.ProgramId == "A210")
                {
                    return "A210Budget";
                }
                else if (this.ClientInfo.ProgramId == "A220")
                {
                    return "A220Budget";
                }
                else if (this.ClientInfo.ProgramId == "A710")
                {
                    return "A710Budget";
                }
                else if (this.ClientInfo.ProgramId == "A720")
                {
                    return "A720Budget";
                }
                else { throw new InvalidOperationException("想定外のプログラムIDです。"); }
            }
        }
        
        /// <summary>
        /// 前回の会社情報
        /// </summary>
        public BEXComp PreviousXComp { get; private set; }

        /// <summary>
        /// 前回のエリアユーザーの一覧
        /// </summary>
        public List<BEAreaUser> PreviousAreaUsers { get; private set; }

        /// <summary>
        /// 前回の入力者の一覧
        /// </summary>
        public List<int> PreviousInputUsers { get; private set; }

        /// <summary>
        /// 前回の取引名の一覧
        /// </summary>
        public List<BEInTranName> PreviousInTranNameList { get; private set; }

        /// <summary>
        /// 前回のラベルの一覧
        /// </summary>
        public List<BELabel> PreviousLabelList { get; private set; }

        /// <summary>
        /// 前回の管理項目の一覧
        /// </summary>
        public List<BEMgr> PreviousMgrList { get; private set; }

        /// <summary>
        /// 前回の部門の一覧
        /// </summary>
        public List<BEBu> PreviousBuList { get; private set; }

        /// <summary>
        /// 前回の科目の一覧
        /// </summary>
        public List<BEKmk> PreviousKmkList { get; private set; }

        /// <summary>
        /// 前回の補助科目の一覧
        /// </summary>
        public List<BEHojo> PreviousHojoList { get; private set; }

        /// <summary>
        /// 前回のエリアのエラーメッセージ
        /// </summary>
        public string PreviousAreaErrorMessage { get; private set; }

        /// <summary>
        /// 当期の伝票が選択されているか
        /// </summary>
        public bool CurrentTermEntitySelected
        {
            // With no slip selected or the state None, the answer is true; otherwise the slip date
            // must fall within the company's period.
            get
            {
                if (this.SelectedEntity == null)
                {
                    return true;
                }

                if (this.State == JournalClientState.None)
                {
                    return true;
                }

                return this.ConfirmCurrentTerm(this.SelectedEntity.Header.Date);
            }
        }

        /// <summary>
        /// Both ends of the period are inclusive, so a date equal to EndDate counts as the current
        /// term.
        /// </summary>
        public bool ConfirmCurrentTerm(IntDate date)
        {
            return (this.XComp.Comp.StartDate <= date && date <= this.XComp.Comp.EndDate);
        }

        /// <summary>
        /// Lock object that CreateFromWorker takes while reading EDocUploadDataArea.Enabled and
        /// EDocIntegratorForWorker from the worker thread.
        /// </summary>
        private object m_EDocObject = new object();

        private List<int> m_InputUserList = new List<int>();

        /// <summary>
        /// 電子証憑の一覧
        /// </summary>
        public List<JournalEDocItem> EDocItems { get; } = new List<JournalEDocItem>();

        /// <summary>
        /// A210Controllerクラスのインスタンスを初期化します。
        /// </summary>
        public Controller(MainForm mainForm)
            : base(mainForm)
        {
            this.MainForm = mainForm;
            // The Shown handler runs after the form first appears, not during construction.
            this.MainForm.Shown += new EventHandler(MainForm_Shown);

            this.LaunchedLine = 0;
            // Default journal class until the user picks another.
            this.LastSelectJournalClass = JournalClass.BuyKekka;

            // The delegates are built once here; DoAsyncCreate calls BeginInvoke on CreateAction
            // to run CreateFromWorker off the UI thread.
            this.CreateAction = new Action<JournalWorkerState>(CreateFromWorker);
            this.ModifyAction = new Action<JournalWorkerState>(ModifyFromWorker);
            
            // Created here so HasOutputTargetJournal and the error message list can be read
            // without a null check.
            this.RegisteredJournalIdList = new List<int>();
            this.JournalErrorMessageList = new List<BEJournalErrorMessage>();

            // Starts the integrator's preload without waiting for it, so construction does not
            // block on it.
            EDocIntegrator.PreloadAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// 渡された伝票でエラーが発生したとき、エラーメッセージを表示します
        /// </summary>
        public void ShowKickError()
        {
            // エラーメッセージを表示します。
            TormetoBusinessErrorBox.Show(this.MainForm, this.ErrorJournalResult, this.ClientInfo.Caption);
            // Only the lock error built for current select on BCJNL leads to an undo and a return
            // to reference mode; any other error is only shown.
            if (this.ErrorJournalResult.ErrorCode == ErrorCode.GetErrorCodeString(FunctionType.CurrentSelect, ErrorType.Lock, "BCJNL"))  //エラーメッセージ付き排他エラーのとき
            {
                // 表示しようとした伝票を取り消す
                this.Undo(false);
                // Cleared after the undo so no exclusive record remains for the discarded slip.
                this.ExclusiveRecord = null;
                //参照モードに戻す。
                this.MainForm.ChangeReferState();
            }
        }

        /// <summary>
        /// 画面が閉じられたとき、複数伝票を渡されていた場合は、呼出し元に登録完了した件数を渡します。
        /// </summary>
        public override void MainFormClosed()
        {
            // The base close logic runs first; the caller then gets the count that Save increments
            // for each passed-in slip it registered.
            base.MainFormClosed();
            if (this.IsLaunchedWithJournalList)
            {
                // 呼出し元の処理に、登録した伝票の件数を通知する
                base.ClientInfo.UpdateMultipleClients(new string[] { base.ClientInfo.InvocationChain.ProgramId }, new CallbackInfoCreatedCount { Count = this.m_CreatedKickedInputSlipCount });
            }
        }

        #region プロファイル ロード セーブ

        /// <summary>
        /// プロファイル情報を読み込みます。
        /// </summary>
        public override void LoadProfile()
        {
            // The base profile is loaded first, then this screen's own flags and the slip order
            // used by SearchCondition.
            base.LoadProfile();
            this.IsAsyncRegister = JournalProfile.GetAsyncRegister(ClientInfo);
            this.IsClosingOutput = JournalProfile.GetClosingOutput(ClientInfo);
            this.IsConfirmOutput = JournalProfile.GetConfirmOutput(ClientInfo);
            this.IsNextKickJournal = JournalProfile.GetNextKickedJournal(this.ClientInfo);
            this.IsLineDeleteByConfirming = JournalProfile.GetConfirmLineDelete(ClientInfo);
            this.SearchCondition.OrderBy = JournalProfile.GetInputSlipOrder(ClientInfo);
            // Turns the user code saved in the profile into an area user Id.
            this.m_SelectedInputAreaUser = GetInputUserId();
        }

        /// <summary>
        /// 前回選択した入力者のIDを取得します。
        /// </summary>
        /// <returns></returns>
        private int GetInputUserId()
        {
            // An empty saved code gives 0 at once; a code that matches no area user falls back to
            // the logon user, so saved U01 missing while logon U02 has Id 7 gives 7.
            string inputUser = JournalProfile.GetAreaUserId(ClientInfo);
            if (inputUser == string.Empty)
            {
                return 0;
            }

            // 前回情報のユーザーIDと一致するエリアユーザーを探す
            if (!string.IsNullOrEmpty(inputUser))
            {
                // User codes are compared with the client's collation, not with ordinal equality.
                var selectedUser = this.AreaUserList.FirstOrDefault(areaUser => StringTool.Equals(areaUser.UserId, inputUser, this.ClientInfo.Collation));
                if (selectedUser != null)
                {
                    return selectedUser.Id;
                }
            }

            // 一致しなかったときは、ログオンユーザーと一致するエリアユーザーを探す
            var logOnAreaUser = this.AreaUserList.FirstOrDefault(areaUser => StringTool.Equals(areaUser.UserId, this.LogOnUser.UserId, this.ClientInfo.Collation));
            if (logOnAreaUser != null)
            {
                return logOnAreaUser.Id;
            }

            // 0 means neither the saved user nor the logon user is an area user.
            return 0;
        }

        /// <summary>
        /// プロファイル情報をセーブします。
        /// </summary>
        public override void SaveProfile()
        {
            // Writes the output condition only if a ConditionProfile was set, then the flags that
            // LoadProfile reads back.
            base.SaveProfile();
            if (this.ConditionProfile != null)
            {
                this.ConditionProfile.SetOutputCondition(this.OutputCondition);
            }

            JournalProfile.SetClosingOutput(this.ClientInfo, this.IsClosingOutput);
            JournalProfile.SetConfirmOutput(this.ClientInfo, this.IsConfirmOutput);
            JournalProfile.SetConfirmLineDelete(this.ClientInfo, this.IsLineDeleteByConfirming);
            JournalProfile.SetInputSlipOrder(this.ClientInfo, this.SearchCondition.OrderBy);

            // The code stays empty when the search has no input user filter (Id 0); otherwise it
            // is the code of m_SelectedInputAreaUser, or the logon user's code if no area user has
            // that Id.
            string inputUserCode = string.Empty;
            if (this.SearchCondition.InputAreaUserId != 0)
            {
                var codeEntity = this.AreaUserList.FirstOrDefault(areaUser => areaUser.Id == m_SelectedInputAreaUser);
                inputUserCode = codeEntity?.UserId ?? this.LogOnUser.UserId;
            }
            JournalProfile.SetAreaUserId(this.ClientInfo, inputUserCode);

            // 複数伝票を渡されて起動した場合
            if (IsLaunchedWithJournalList)
            {
                // The next-slip message flag is stored only when several slips were passed in,
                // because only then can Save change it.
                JournalProfile.SetNextKickedJournal(ClientInfo, IsNextKickJournal);
            }
        }
        #endregion

        #region イベント
        /// <summary>
        /// 他処理からの更新通知を受けたときの処理
        /// </summary>
        /// <param name="callByProgramId">通知元のプログラムID</param>
        /// <param name="callbackData">通知元から渡されたエンティティ</param>
        protected override void NotifyUpdate(string callByProgramId, object callbackData)
        {
            // Only notifications sent by this same program carrying a slip are handled here;
            // everything else goes to the base class.
            if (callByProgramId == this.ClientInfo.ProgramId && callbackData is BEInputSlip)
            {
                BEInputSlip slip = callbackData as BEInputSlip;
                if (slip == null)
                {
                    return;
                }

                // Math.Log10(99999) is about 4.99999, which Convert.ToInt32 rounds to 5, so the
                // number is passed with a width of 5.
                if (this.AutoNumberMode)
                {
                    // 前回登録伝票番号の表示を更新
                    string number = StringTool.PadLeftSpace(slip.Header.Number.ToString(), Convert.ToInt32(Math.Log10(99999)));
                    // BeginInvoke posts the label update to the form's UI thread and does not wait
                    // for it.
                    this.MainForm.BeginInvoke(new Action<string>(this.MainForm.SetHeaderLabelInfoMessage), string.Format("前回登録伝票番号 [{0}]", number));
                }

                // 予約から新規登録したときは、予約の情報を更新する
                if (slip.Header.Id == slip.Header.OrgId
                    && slip.Header.AuxiliaryInputMode == AuxiliaryInputMode.Reserve)
                {
                    CPReserve cpReserve = CPReserveFactory.Create();
                    // Fetched without a lock (false), only to refresh the local copy.
                    BusinessEntityWithLockResult<BEReserve> getReserveResult = cpReserve.Get(this.ClientInfo.CallerId, slip.ReserveId, false);

                    if (getReserveResult.Status == BusinessStatus.Error)
                    {
                        // エラー処理
                        this.MainForm.BeginInvoke(new Func<IWin32Window, BusinessResult, string, bool>(TormetoBusinessErrorBox.Show), this.MainForm, getReserveResult, this.MainForm.ProgramName);
                        return;
                    }

                    // 予約が取得できたときは予約の一覧を置き換える
                    if (getReserveResult.Target != null)
                    {
                        // Only an entry already in ReserveList is replaced; at index -1 nothing is
                        // updated and the UI is not refreshed.
                        int reserveIndex = base.ReserveList.FindIndex(delegate(BEReserve target)
                        {
                            return (target.Id == getReserveResult.Target.Id);
                        });

                        if (reserveIndex != -1)
                        {
                            base.ReserveList[reserveIndex] = getReserveResult.Target;
                            // Masters are re-initialized so the dialog and grid built from them
                            // see the new reserve.
                            this.JournalMasters.Initialize(this.KmkList, null, this.HojoList, this.BuList, this.TaxClassList, this.RemList);

                            // Off the UI thread the two refreshes are posted in order; on it they
                            // run at once.
                            if (this.MainForm.InvokeRequired)
                            {
                                this.MainForm.BeginInvoke(new Action(this.MainForm.InitRefDialogItem));
                                this.MainForm.BeginInvoke(new Action(this.MainForm.RefrectMaster));
                            }
                            else
                            {
                                this.MainForm.InitRefDialogItem();
                                this.MainForm.RefrectMaster();
                            }
                        }
                    }
                }
            }
            else
            {
                base.NotifyUpdate(callByProgramId, callbackData);
            }
        }
        #endregion

        /// <summary>
        /// 伝票をロックします。
        /// </summary>
        /// <param name="entity">ロックする伝票</param>
        /// <returns>編集できる場合はtrue</returns>
        protected override bool LockCore(BEInputSlip entity)
        {
            // 非同期登録中の伝票は編集できない
            JournalWorkerState workerState = this.JournalWorkerState;
            // A slip that the worker is still modifying (same Id) cannot be opened for editing.
            if (workerState != null && workerState.ModifiedEntity.Header.Id == this.SelectedEntity.Header.Id)
            {
                TormetoMessageBox.ShowInformation(this.MainForm, string.Format("登録中の{0}は編集できません。", this.MasterName), this.ClientInfo.Caption);
                return false;
            }

            // 他のモジュールで入力された伝票は修正するか確認する
            if (entity.Header.InputMode == JournalInputMode.Other
                && entity.Header.InputProgramClass == InputProgramClass.Other
                && !this.RefAndInputSetting.SuppressionOtherModulesMessage)
            {
                string message = string.Format(JournalCommonMessage.Question.ConfirmModifyByInputModeOther, this.SelectedEntity.Header.InputModuleName, this.MasterName);
                if (!TormetoMessageBox.ShowQuestion(this.MainForm, message, this.MainForm.ProgramName, false))
                {
                    return false;
                }
            }

            // Reloads the slip from the server with the lock flag set, so the edit starts from
            // current data.
            BusinessEntityWithLockResult<BEInputSlip> getResult = CPJournalFactory.Create().Get(this.ClientInfo.CallerId, entity.Header.Id, true, false);
            if (getResult.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, getResult, this.MainForm.ProgramName);
                return false;
            }

            // DataCount takes the reloaded slip's detail count.
            this.DataCount = getResult.Target.DataList.Count;
            // The exclusive record is kept only when the server did not report the slip as Locked.
            if (getResult.Target.SlipState != SlipState.Locked)
            {
                this.ExclusiveRecord = getResult.ExclusiveRecord;
            }

            UpdateActiveEntity(getResult.Target, getResult.Target.SlipState);

            // 編集できない状態の伝票
            if (getResult.Target.SlipState != SlipState.Modifiable)
            {
                this.SetHeaderLabelText(getResult.Target.SlipState);
                bool headerEnabled = getResult.Target.Header.LockType != MasterLockType.None;
                this.MainForm.ChangeControlsEnabled(false, headerEnabled);
                base.Unlock();
                return false;
            }

            // Editing is allowed: body and header are both enabled.
            this.MainForm.ChangeControlsEnabled(true, true);
            return true;
        }

        /// <summary>
        /// 予約をロックします。
        /// </summary>
        /// <param name="beReserve">ロックする予約</param>
        /// <returns>ロックできた場合はtrue</returns>
        public bool LockReserve(BEReserve beReserve)
        {
            // Any reserve lock held earlier is released first; if that fails, no new lock is
            // taken.
            if (!this.UnlockReserve())
            {
                return false;
            }

            BusinessEntityWithLockResult<BEReserve> reserveResult = CPReserveFactory.Create().Get(this.ClientInfo.CallerId, beReserve.Id, true);
            if (reserveResult.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, reserveResult, this.MainForm.ProgramName);
                return false;
            }

            // 他で使用中の予約は使用できない
            if (reserveResult.IsRepeatedLock == true)
            {
                TormetoMessageBox.ShowInformation(this.MainForm, string.Format("登録中{0}、またはエラー{0}で使用されているため使えません。", this.MasterName), this.ClientInfo.Caption);
                return false;
            }

            // Stored so UnlockReserve can release this lock later.
            this.m_ReseveExclusiveRecord = reserveResult.ExclusiveRecord;

            // 予約が変更されていたときは、マスタを読み直すか確認する
            TimeSpan difference = reserveResult.Target.UpdateTime - beReserve.UpdateTime;
            // A gap over 50 ms either way counts as a change; 30 ms is ignored, 200 ms asks
            // whether to reload masters.
            if (Math.Abs(difference.TotalMilliseconds) > 50)
            {
                if (!TormetoMessageBox.ShowQuestion(this.MainForm, JournalCommonMessage.Question.ReserveChanged, this.MainForm.ProgramName, true))
                {
                    // Declining releases the lock just taken, so a refused reserve stays unlocked.
                    this.UnlockReserve();
                    return false;
                }

                // The cursor is restored in finally, also when a master load fails and returns
                // false.
                Cursor cursor = this.MainForm.Cursor;
                try
                {
                    this.MainForm.Cursor = Cursors.WaitCursor;
                    this.MainForm.BackupLastFocus();

                    // Cache sync first, then master load; each step's result property is checked
                    // before going on.
                    this.SyncCacheMaster(false);
                    if (this.SyncMasterResult != null && this.SyncMasterResult.Status == BusinessStatus.Error)
                    {
                        TormetoBusinessErrorBox.Show(this.MainForm, this.SyncMasterResult, this.MainForm.ProgramName);
                        return false;
                    }

                    this.LoadMaster(false);
                    if (this.LoadMasterResult != null && this.LoadMasterResult.Status == BusinessStatus.Error)
                    {
                        TormetoBusinessErrorBox.Show(this.MainForm, this.LoadMasterResult, this.MainForm.ProgramName);
                        return false;
                    }

                    // After the reload the reference dialog is rebuilt, the view refreshed, and
                    // focus returned to where BackupLastFocus saved it.
                    this.MainForm.InitRefDialogItem();
                    this.MainForm.Controller.Refresh();
                    this.MainForm.RestoreLastFocus();
                }
                finally
                {
                    this.MainForm.Cursor = cursor;
                }
            }

            return true;
        }

        internal bool UnlockReserve()
        {
            // No record held means nothing to release, which counts as success.
            if (this.m_ReseveExclusiveRecord == null)
            {
                return true;
            }

            CPAccExclusiveRecord cpExclusiveRecord = CPAccExclusiveRecordFactory.Create();
            // Unlocks only if the server still reports the record as locked.
            if (cpExclusiveRecord.IsLocking(this.ClientInfo.CallerId, this.m_ReseveExclusiveRecord).BusinessValue)
            {
                // ロック中であれば解除する
                BusinessResult result = cpExclusiveRecord.Unlock(this.ClientInfo.CallerId, this.m_ReseveExclusiveRecord);

                // On error the record is kept and false is returned, so the caller stops.
                if (result.Status == BusinessStatus.Error)
                {
                    TormetoBusinessErrorBox.Show(this.MainForm, result, this.MainForm.ProgramName);
                    return false;
                }
            }
            // Cleared only after a successful unlock, or when the lock had already gone.
            m_ReseveExclusiveRecord = null;
            return true;
        }

        private BusinessResult Unlock(BEExclusiveRecord reserveLock)
        {
            // Shows no message and keeps no field; it returns a new BusinessResult when the record
            // is no longer locked, otherwise the unlock result. CreateFromWorker stores that
            // result on the worker state.
            BusinessResult result = new BusinessResult();
            CPAccExclusiveRecord cpExclusiveRecord = CPAccExclusiveRecordFactory.Create();
            if (cpExclusiveRecord.IsLocking(this.ClientInfo.CallerId, reserveLock).BusinessValue)
            {
                // ロック中であれば解除する
                result = cpExclusiveRecord.Unlock(this.ClientInfo.CallerId, reserveLock);
            }
            return result;
        }

        /// <summary>
        /// 編集中の伝票を取り消します。
        /// </summary>
        /// <param name="showMessage">メッセージを表示するか</param>
        /// <returns>取り消した場合はtrue</returns>
        public override bool Undo(bool showMessage)
        {
            // The reserve lock is released and the slip state refreshed only when the base undo
            // succeeded.
            bool result = base.Undo(showMessage);

            // 予約のロックを解除
            if (result)
            {
                this.UnlockReserve();
            }

            // 複数伝票を渡されて起動した場合
            if (IsLaunchedWithJournalList)
            {
                // Set whenever several slips were passed in, whether or not the undo succeeded.
                SaveState = true;
            }

            // 表示中の伝票の状態を更新
            if (result)
            {
                UpdateActiveEntity(base.SelectedEntity, (SelectedEntity).SlipState);
            }

            return result;
        }

        /// <summary>
        /// 伝票を保存します。
        /// </summary>
        /// <param name="isShowMessage">メッセージを表示するか</param>
        /// <param name="tryAsyncRegister">非同期登録を試みるとき true</param>
        public bool Save(bool isShowMessage, bool tryAsyncRegister)
        {
            // New slips go to Create, modified slips to Modify; any other state saves nothing and
            // returns false.
            bool result = true;
            if (base.State == JournalClientState.New)
            {
                result = Create(isShowMessage, tryAsyncRegister);
            }
            else if (base.State == JournalClientState.Modify)
            {
                result = Modify(isShowMessage, tryAsyncRegister);
            }
            else
            {
                result = false;
            }

            // EndChanged runs only after a successful save.
            if (result)
            {
                // 変更の終了
                this.EndChanged();
            }

            // When launched from a reserve notice, the next due reserve is shown if one remains,
            // where due means a scheduled date that is set and not after today; otherwise the form
            // closes.
            if (result && this.IsLaunchedByReserevAnnounce)
            {
                // 予約の通知から起動したとき

                // 予定日を迎えた予約が残っていれば次の予約を表示する
                if (base.ReserveList.Exists(beReserve => beReserve.ScheduledDate != IntDate.Empty && beReserve.ScheduledDate <= IntDate.Today))
                {
                    this.MainForm.EnsureTopColumnVisible();
                    this.MainForm.OnReserve();
                }
                else
                {
                    this.MainForm.Close();
                    return true;
                }
            }
            else if (result && this.IsLaunchedWithJournalList && KickedInputSlipList.Count > 0)
            {
                // 他処理から複数伝票を渡されている場合

                if (IsNextKickJournal && !MainForm.IsClosing)
                {   // 次の伝票を表示することを通知する
                    TormetoMessageBox e = new TormetoMessageBox(this.MainForm);
                    e.Text = "他処理から渡された伝票が残っているので、次の伝票を表示します。";
                    e.Caption = this.ClientInfo.Caption;
                    e.OptionChecked = false;
                    e.OptionMessage = "以後、このメッセージを表示しない。(&A)";
                    e.ShowInformation();

                    // Ticking the do-not-show option sets the flag to false, so later saves skip
                    // the message; SaveProfile stores the flag.
                    IsNextKickJournal = !e.OptionChecked;
                }

                // Counted here and reported to the caller in MainFormClosed.
                ++m_CreatedKickedInputSlipCount;
                // The next slip is loaded only while the form is not closing.
                if (!MainForm.IsClosing)
                {
                    this.SetNextKeckedInputSlip();
                }
            }

            return result;
        }

        /// <summary>
        /// 伝票を保存します。
        /// </summary>
        /// <param name="isShowMessage">メッセージを表示するか</param>
        public override bool Save(bool isShowMessage)
        {
            // The override never tries asynchronous registration.
            return Save(isShowMessage, false);
        }

        #region 非同期登録処理

        /// <summary>
        /// The worker state panel is shown first; CreateAction then runs CreateFromWorker on a
        /// worker thread with the current JournalWorkerState, and CreateCallback runs when it ends.
        /// </summary>
        private void DoAsyncCreate()
        {
            this.MainForm.ShowWorkerState();

            // 登録処理を非同期で実行する。
            this.CreateAction.BeginInvoke(JournalWorkerState, new AsyncCallback(CreateCallback), null);
        }

        /// <summary>
        /// ワーカースレッドで伝票の登録処理を行います。
        /// 登録後、電子証憑の連携が有効なときは証憑をアップロードします。
        /// </summary>
        /// <param name="journalWorkerState">非同期登録する伝票の情報</param>
        private void CreateFromWorker(JournalWorkerState journalWorkerState)
        {
            // Results are put on journalWorkerState, not returned, so CreateCallback can read them
            // after the worker ends.
            BusinessEntityResult<BEInputSlip> result;

            try
            {
                // 登録処理を実行
                result = CPJournalFactory.Create().Create(ClientInfo.CallerId, journalWorkerState.ModifiedEntity);

                journalWorkerState.Result = result;

                // On a registration error the e-document and reserve steps are skipped, and their
                // fields on the state stay unset.
                if (journalWorkerState.Result.Status == BusinessStatus.Error)
                {
                    // 登録エラーのときは終了
                    return;
                }

                // 電子証憑連携の設定を取得
                bool enabled = false;
                EDocIntegrator eDocIntegrator = null;
                // Both values are read together under the lock, and the rest of the upload uses
                // these local copies.
                lock (m_EDocObject)
                {
                    enabled = EDocUploadDataArea.Enabled;
                    eDocIntegrator = EDocIntegratorForWorker;
                }

                if (enabled)           // 電子証憑連携が有効なとき
                {
                    // 登録完了した伝票と、明細との連携キーを設定
                    journalWorkerState.EDocItems.ForEach(eDocItem =>
                    {
                        if (eDocItem.CurrentLineNumber != 0)
                        {
                            eDocItem.LinkDetailId = result.Target.DataList[eDocItem.CurrentLineNumber - 1].RemId;
                        }
                    });

                    // 連携する証憑を設定
                    eDocIntegrator.Items.Clear();
                    eDocIntegrator.Items.AddRange(
                        journalWorkerState.EDocItems.Select(eDocItem => eDocItem.DocumentItem));

                    // 進捗画面の表示位置を取得
                    Point lowerRightPoint = Point.Empty;
                    // Invoke reads the panel position on the UI thread and waits, so
                    // lowerRightPoint is set before the job starts.
                    this.MainForm.Invoke(new Action(() =>
                        {
                            lowerRightPoint = MainForm.PanelLowerRightPoint;
                        }));

                    // 証憑をアップロード
                    eDocIntegrator.BatchJob(
                        new EDocBatchJobUserState(result.Target, result.Target, journalWorkerState.EDocItems),
                        ShowUI.AfterSave,
                        args => args.Location = new Point(lowerRightPoint.X - args.Size.Width, lowerRightPoint.Y - args.Size.Height));
                    eDocIntegrator.JoinBatchJob();
                }

                // For a slip registered from a reserve, the reserve is fetched again without a
                // lock so the callback can update its copy.
                if (journalWorkerState.Result.Target.Header.AuxiliaryInputMode == AuxiliaryInputMode.Reserve)
                {
                    journalWorkerState.ReserveResult = (CPReserveFactory.Create()).Get(ClientInfo.CallerId, journalWorkerState.Result.Target.ReserveId, false);
                }

                // The result of releasing the reserve lock is put on the state and not shown here.
                if (journalWorkerState.ReserveLock != null)
                {
                    // 予約マスタのロックを解除
                    journalWorkerState.ReserveUnlockResult = (Unlock(JournalWorkerState.ReserveLock));
                }
            }
            catch (Exception ex)
            {
                // Any exception is put on the state and not rethrown, so the callback decides how
                // to report it.
                journalWorkerState.WorkerException = ex;
            }
        }
        #endregion
    }
}
