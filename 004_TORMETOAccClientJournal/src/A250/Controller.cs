/*
 * Controls a journal book screen for the A230 and A240 programs: it builds new input slips,
 * creates, modifies and erases them through the CPJournal proxy, and keeps InputSlipList in step
 * with the rows shown on MainForm. Search fetches the matching journal id list, fills
 * InputSlipList with null slots sized by the summed data line counts, and hands the id list to a
 * BackgroundWorker that loads detail slips block by block from the end of the list. Each progress
 * report swaps one block into its slots on the UI thread and raises CalcResultChanged, and a
 * complete load raises CalcFinished. A create can also run in the background through a delegate,
 * tracked by JournalWorkerState, which blocks closing, further saves, ending the search and budget
 * balance calculation until its callback clears it. m_SelecteRow, set by ChangeSelectedJounral, is
 * the list index that Modify, Erase, LockCore, Undo and Refresh work on, so a row must be selected
 * before they run.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.Client.Journal.Common;
using TORMETO.UITools;
using TORMETO.Services;

namespace TORMETO.Acc.Client.Journal.A250
{
    public class Controller : JournalControllerBase<BEInputSlip>
    {
        /// <summary>
        /// Raised from the progress handler with each loaded block, its end index and the overall
        /// count, and from Sort with the whole list and IsSort set; subscribers redraw from these
        /// arguments.
        /// </summary>
        public event EventHandler<CalcResultChangedEventArgs> CalcResultChanged;

        /// <summary>
        /// Raised only when a search ends without error: straight from Search when the id list has
        /// no data lines, or from the completion handler after a full load; never on cancel or on a
        /// failed block.
        /// </summary>
        public event EventHandler CalcFinished;

        /// <summary>
        /// Filled by LoadMaster with the error-check rules read from the server; the list is
        /// cleared only after a successful read, so a failed read keeps the previous rules.
        /// </summary>
        public List<BEJournalErrorMessage> JournalErrorMessageList { get; private set; }

        /// <summary>
        /// Maps the running program id to its budget balance program id; any id other than A230 or
        /// A240 throws, the same two ids CreateInitialEntity accepts.
        /// </summary>
        protected override string BudgetBalanceProgramId
        {
            get
            {
                if (ClientInfo.ProgramId == "A230")
                {
                    return "A230Budget";
                }
                else if (ClientInfo.ProgramId == "A240")
                {
                    return "A240Budget";
                }
                throw new InvalidOperationException("想定外のプログラムIDです。");
            }
        }

        /// <summary>
        /// Runs the block-wise detail load started by Search; EndSearch and the window's closing
        /// handler stop it through cancellation.
        /// </summary>
        private BackgroundWorker m_BackgroundWorker;

        /// <summary>
        /// Number of journal ids sent per server call in the background load; read from the profile
        /// in Initialize and read again inside the worker under SaaS.
        /// </summary>
        private int m_BlockCount;
        /// <summary>
        /// Sum of JournalDataCount over the searched id list; it is the progress bar maximum, and
        /// zero ends Search without starting the worker.
        /// </summary>
        private int m_TotalCount;
        /// <summary>
        /// Delegate over CreateFromWorker; its BeginInvoke runs the background create on a
        /// thread-pool thread and calls CreateCallback when done.
        /// </summary>
        private Action<JournalWorkerState> CreateAction;

        /// <summary>
        /// Set in Search as DrOccur minus CrOccur, negated for a credit-side searched account;
        /// LastLineTotalMoney adds it to ZenZan while no last-line info is set.
        /// </summary>
        private decimal m_FindedOccor; // 見つかった借方記入を貸方正で符号変換した金額
        /// <summary>
        /// Index in InputSlipList of the row the user is on, -1 until ChangeSelectedJounral sets
        /// it; Create inserts at it when it is within the list and appends otherwise.
        /// </summary>
        private int m_SelecteRow = -1;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="mainForm">メインウィンドウ</param>
        public Controller(MainForm mainForm)
            : base(mainForm)
        {
            // Stored as the concrete MainForm type whose members this controller calls throughout;
            // hooking FormClosing lets a running background load be cancelled when the window
            // closes.
            MainForm = mainForm;
            MainForm.FormClosing += new FormClosingEventHandler(MainForm_FormClosing);

            InputSlipList = new List<BEInputSlip>();

            // Progress reporting carries each loaded block to the UI thread, and cancellation
            // support is what lets EndSearch and window closing stop the load between blocks.
            m_BackgroundWorker = new BackgroundWorker();

            m_BackgroundWorker.WorkerReportsProgress = true;
            m_BackgroundWorker.WorkerSupportsCancellation = true;

            m_BackgroundWorker.DoWork += new DoWorkEventHandler(BackgroundWorker_DoWork);
            m_BackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(BackgroundWorker_ProgressChanged);
            m_BackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker_RunWorkerCompleted);

            CreateAction = new Action<JournalWorkerState>(CreateFromWorker);

            JournalErrorMessageList = new List<BEJournalErrorMessage>();
        }

        /// <summary>
        /// 仮登録が有効かどうか
        /// </summary>
        public bool IsAsyncRegister { get; set; }

        /// <summary>
        /// 仮登録処理中の状態格納
        /// </summary>
        private JournalWorkerState JournalWorkerState { get; set; }

        /// <summary>
        /// 仮登録の状態
        /// </summary>
        public AsyncRegistorType AsyncRegistorType
        {
            get
            {
                // None means no background create is pending; a pending one reports Modify when
                // its captured SelectedEntity already has a nonzero header Id, otherwise Create,
                // e.g. a null SelectedEntity gives Create.
                AsyncRegistorType type = AsyncRegistorType.None;
                if (JournalWorkerState != null)
                {
                    if ((JournalWorkerState.SelectedEntity != null) && (JournalWorkerState.SelectedEntity.Header.Id != 0))
                    {
                        type = AsyncRegistorType.Modify;
                    }
                    else
                    {
                        type = AsyncRegistorType.Create;
                    }
                }

                return type;
            }
        }

        /// <summary>
        /// 非同期登録可能かどうか
        /// </summary>
        public override bool CanAsyncLoad
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 集計結果のリスト
        /// </summary>
        public List<BEInputSlip> InputSlipList { get; private set; }

        /// <summary>
        /// 前残高
        /// </summary>
        public decimal ZenZan { get; private set; }

        /// <summary>
        /// 最終行
        /// </summary>
        private LineTotalInfo LastLineTotalInfo { get; set; }

        /// <summary>
        /// 最終行集計額（金額）
        /// </summary>
        public decimal LastLineTotalMoney
        {
            get
            {
                // Uses the info supplied through SetLastLineTotalInfo when present; until then the
                // previous balance plus the searched movement is returned.
                if (LastLineTotalInfo != null)
                {
                    return LastLineTotalInfo.TotalMoney;
                }
                return ZenZan + m_FindedOccor;
            }
        }

        /// <summary>
        /// メインウィンドウを取得する
        /// </summary>
        public MainForm MainForm { get; private set; }

        /// <summary>
        /// 部門管理が可能であるか
        /// </summary>
        protected override bool UseBuGroupMaster
        {
            get { return true; }
        }

        /// <summary>
        /// A250起動を初期化する
        /// </summary>
        /// <returns>起動できる場合はtrue、そうでない場合はfalseを返す。</returns>
        /// <remarks>
        /// 個々の入力プログラムは、コンスタラクタ初期化不可能であったり
        /// マスタ読み込みを行った後でなければならない。という処理が
        /// 必要な場合はInitializeをオーバーライドして処理を実行するように作る。
        /// </remarks>
        public override bool Initialize()
        {
            // Stops before the form is touched when base initialisation fails; InitializeMainForm
            // then gets a fresh entity from CreateInitialEntity, which needs the program id to be
            // A230 or A240.
            if (!base.Initialize())
            {
                return false;
            }

            base.InitializeMainForm(CreateInitialEntity());

            // The block size is read after the form is set up; BackgroundWorker_DoWork replaces it
            // under SaaS.
            m_BlockCount = ClCommonProfile.GetBlockCount(ClientInfo);

            return true;
        }

        /// <summary>
        /// マスタ1非同期読み込み直前処理
        /// </summary>
        protected override void PreAsyncLoad()
        {
            // Base preparation runs first, then the form is asked to reflect the loaded master
            // data.
            base.PreAsyncLoad();

            MainForm.RefrectMaster();
        }

        /// <summary>
        /// 前行残高のための情報をセットする
        /// </summary>
        internal void SetLastLineTotalInfo(LineTotalInfo lastLineTotalInfo)
        {
            // Once set, LastLineTotalMoney returns its TotalMoney instead of ZenZan plus the
            // searched movement; Search sets it back to null.
            LastLineTotalInfo = lastLineTotalInfo;
        }

        /// <summary>
        /// マスタデータ読み込み
        /// </summary>
        public override void LoadMaster(bool loadFixMaster, bool loadCompAndAreaUser)
        {
            //エラーチェックルール読み込みの非同期呼出開始
            CPJournalErrorMessage cp = CPJournalErrorMessageFactory.Create();

            BEJournalErrorMessageCondition condition = new BEJournalErrorMessageCondition();
            condition.ByCache = true;
            condition.UseMode = true;
            condition.UseModeOperator = WhereQueryOperator.Equal;

            // The rule Find is started before the base master load so the two server reads
            // overlap; EndFind then waits for the rules to arrive.
            IAsyncResult cpAsyncResult = cp.BeginFind(ClientInfo.CallerId, condition, null, null);

            //同期呼出を実行
            base.LoadMaster(loadFixMaster, loadCompAndAreaUser);

            //エラーチェックルールの読み込み完了を取得
            BusinessEntityResult<List<BEJournalErrorMessage>> jourError = cp.EndFind(cpAsyncResult);

            //エラーチェックルールの読み込みが失敗した際は、呼び出し元に返却
            if (jourError.Status == BusinessStatus.Error)
            {
                // A failed rule read replaces whatever the base load stored in LoadMasterResult,
                // and the rule list keeps its earlier contents.
                base.LoadMasterResult = jourError;
                return;
            }

            // Clear then AddRange refills the same list object, so anyone holding
            // JournalErrorMessageList sees the new rules.
            JournalErrorMessageList.Clear();
            JournalErrorMessageList.AddRange(jourError.Target);
        }

        /// <summary>
        /// 同期的にローカルにキャッシュされたマスタデータを読み込みます。
        /// </summary>
        /// <param name="loadFixMaster">固定情報を読みこむかどうか。</param>
        /// <param name="loadComp">会社情報を読みこむかどうか。</param>
        public override void SyncCacheMaster(bool loadFixMaster, bool loadComp)
        {
            //エラーチェックルール読み込みの非同期呼出開始
            CPJournalErrorMessage cp = CPJournalErrorMessageFactory.Create();

            // Started before the base sync so both run at once; EndSyncCache waits for it even
            // when its result is then ignored.
            IAsyncResult cpAsyncResult = cp.BeginSyncCache(ClientInfo.CallerId, null, null);

            //同期呼出を実行
            base.SyncCacheMaster(loadFixMaster, loadComp);

            //エラーチェックルールの読み込み完了を取得
            BusinessIntResult jourError = cp.EndSyncCache(cpAsyncResult);

            //他のマスタで失敗している場合は、それを返す
            if ((SyncMasterResult != null) && (SyncMasterResult.Status == BusinessStatus.Error))
            {
                // An error from the base sync takes precedence: it stays in SyncMasterResult and
                // the rule sync outcome is dropped.
                return;
            }

            //エラーチェックルールの読み込みが失敗したら、それを返す
            if (jourError.Status == BusinessStatus.Error)
            {
                // The rule sync error is reported only when the base sync did not already fail.
                SyncMasterResult = jourError;
                return;
            }
        }

        /// <summary>
        /// 初期化データセットを作成する
        /// </summary>
        /// <returns>初期化データセット</returns>
        public override BEInputSlip CreateInitialEntity()
        {
            // Starts from the base entity, then fixes the tax flag, header state, date, program
            // class and main side for this screen.
            BEInputSlip entity = base.CreateInitialEntity();
            //初期状態では、内税額の計算は相殺科目しか参照していない。
            entity.TaxOrgMoneyCalcedByAs = false;
            
            // Header state follows the company approval mode, Temporary when approval is required
            // and Registered otherwise; UpdateActiveEntity applies the same rule to every slip it
            // activates.
            if (XComp.Comp.JournalApprovalMode == JournalApprovalMode.Approval) 
            {
                entity.Header.State = JournalState.Temporary;    // 未承認
            }
            else
            {
                entity.Header.State = JournalState.Registered; // 承認済
            }

            // DefaultDate is prepared by Search, InitDefaultDate and ChangeSelectedJounral, so a
            // new slip takes the date chosen there.
            entity.Header.Date = DefaultDate;
            // A230 gives Genkin and A240 gives Yokin; any other id throws. The progress handler
            // uses the same pairs to mark slips from other input programs.
            switch (ClientInfo.ProgramId)
            {
                case "A230":
                    entity.Header.InputProgramClass = InputProgramClass.Genkin;
                    break;
                case "A240":
                    entity.Header.InputProgramClass = InputProgramClass.Yokin;
                    break;
                default:
                    throw new TormetoArgumentException("想定していない入力プログラムが渡されました。");
            }

            //「入力項目群.主科目借貸区分 」に 1（「借方」）をセットする。
            entity.MainDrCrMode = DrCrMode.Dr;
            
            //「入力項目群.入力データ群.一行目.元貸借区分」をセットする。
            entity.SetDataLineNumber();
            
            return entity;
        }

        /// <summary>
        /// メインフレーム閉じる前処理
        /// </summary>
        /// <returns>閉じる処理を行わない場合はfalseを返す。</returns>
        public override bool MainFormClosing()
        {
            // Closing is refused while a background create is pending, since its callback still
            // writes to InputSlipList and MainForm.
            if (AsyncRegistorType != AsyncRegistorType.None)
            {
                TormetoMessageBox.ShowExclamation(MainForm, "登録中のため処理を閉じることはできません。", ClientInfo.Caption);
                return false;
            }
            return base.MainFormClosing();
        }

        /// <summary>
        /// 入力された内容を保存する処理を呼び出す。
        /// </summary>
        /// <param name="isShowMessage">処理成功時にメッセージを表示する場合は true を指定する。</param>
        /// <returns>保存に成功した場合は trueを返す。失敗した場合はfalseを返す。</returns>
        public override bool Save(bool isShowMessage)
        {
            // A plain save never tries background registration.
            return Save(isShowMessage, false);
        }

        /// <summary>
        /// 入力された内容を保存する処理を呼び出す。
        /// </summary>
        /// <param name="isShowMessage">処理成功時にメッセージを表示する場合は true を指定する。</param>
        /// <param name="tryAsyncRegister">仮登録を試す場合はtrue</param>
        /// <returns>保存に成功した場合は trueを返す。失敗した場合はfalseを返す。</returns>
        public Boolean Save(Boolean isShowMessage, Boolean tryAsyncRegister)
        {
            Boolean result = true;

            // New goes to Create and Modify to Modify; any other state, such as Selectable, fails
            // without calling the server.
            if (this.State == JournalClientState.New)
            {
                result = this.Create(isShowMessage, tryAsyncRegister);
            }
            else if (this.State == JournalClientState.Modify)
            {
                result = this.Modify(isShowMessage);
            }
            else
            {
                result = false;
            }

            if (result)
            {
                // EndChanged runs only on success, so a failed save keeps the edit marked as
                // changed; with background registration, success means the create was started, not
                // finished.
                this.EndChanged();
            }

            return result;
        }

        /// <summary>
        /// 適用保存時のエラーを表示する
        /// </summary>
        /// <param name="journalWorkerState">登録処理の状態</param>
        private void ShowWorkerError(JournalWorkerState journalWorkerState)
        {
            // Runs on the UI thread through BeginInvoke from CreateCallback; the failed entity is
            // looked up in InputSlipList by the == comparison, and FindIndex gives -1 when no row
            // matches.
            MainForm.SetErrorRowDisabled(
                InputSlipList.FindIndex(
                target => target == journalWorkerState.ModifiedEntity
                )
                );

            TormetoBusinessErrorBox.Show(MainForm, journalWorkerState.Result);
        }

        /// <summary>
        /// バックグラウンドでの帳簿作成
        /// </summary>
        /// <param name="journalWorkerState">登録処理の状態</param>
        private void CreateFromWorker(JournalWorkerState journalWorkerState)
        {
            try
            {
                // Runs on a thread-pool thread; it only stores the server result or the exception
                // in the shared state, and CreateCallback reads them afterwards.
                CPJournal journalProxy = CPJournalFactory.Create();
                BusinessEntityResult<BEInputSlip> createResult = journalProxy.Create(ClientInfo.CallerId, journalWorkerState.ModifiedEntity);

                journalWorkerState.Result = createResult;
            }
            catch (Exception e)
            {
                // Caught here so the exception is kept in the state for CreateCallback to show
                // instead of being lost on the worker thread.
                journalWorkerState.WorkerException = e;
            }
        }

        /// <summary>
        /// 適用保存時のコールバック
        /// </summary>
        /// <param name="result">処理結果</param>
        private void CreateCallback(IAsyncResult result)
        {
            // On an exception JournalWorkerState is cleared and the busy display hidden before
            // the exception is shown, so later saves, closing the form and the search go on.
            if (JournalWorkerState.WorkerException != null)
            {
                //処理自体での例外は、そのまま表示する
                Exception createException = JournalWorkerState.WorkerException;
                JournalWorkerState = null;
                this.MainForm.BeginInvoke((Action)this.MainForm.HideWorkerState);
                ShowMainFormException(createException);
                return;
            }

            // Copied to a local so the state stays usable after the field is cleared below and by
            // the queued ShowWorkerError call.
            JournalWorkerState localState = JournalWorkerState;
            if ((localState.Result != null) && (localState.Result.Status == BusinessStatus.Success))
            {
                // Keeps the created slip's date, as the synchronous path does after a create.
                LastJournalDate = localState.ModifiedEntity.Header.Date;

                // The selection moves to the server's slip only when the user is still on the slip
                // that was submitted; if another row was chosen meanwhile it is left alone.
                if ((SelectedEntity == localState.ModifiedEntity) ||
                    (ModifiedEntity == localState.ModifiedEntity))
                {
                    SelectedEntity = localState.Result.Target;
                }

                // The submitted entity still sits where Create put it, so its slot receives the
                // server result, e.g. a slip inserted at index 2 is replaced at index 2.
                Int32 index = InputSlipList.IndexOf(localState.ModifiedEntity);
                InputSlipList[index] = localState.Result.Target;

                //格納したのでこちらで返す
                MainForm.Invoke((Action<Int32, BEInputSlip>)this.MainForm.FinishedAsyncCreate, index, localState.Result.Target);
            }
            else
            {
                // Failures are shown later on the UI thread; the submitted entity stays in the
                // list so ShowWorkerError can find and disable its row.
                MainForm.BeginInvoke((Action<JournalWorkerState>)ShowWorkerError, localState);
            }

            // Clearing the state ends the busy period that Create, Modify, EndSearch,
            // MainFormClosing and CanCalculateBudgetBalance check.
            JournalWorkerState = null;

            this.MainForm.BeginInvoke((Action)this.MainForm.HideWorkerState);
        }

        /// <summary>
        /// 適用保存を開始する
        /// </summary>
        private void DoAsyncCreate()
        {
            // The form is told about the pending entity first, then the create starts off the UI
            // thread; JournalWorkerState must already be set, since both read it.
            MainForm.StartAsyncRegister(JournalWorkerState.ModifiedEntity);
            CreateAction.BeginInvoke(JournalWorkerState, CreateCallback, null);
        }

        /// <summary>
        /// 入力された内容で帳簿を作成する
        /// </summary>
        protected override bool Create(bool isShowMessage)
        {
            return Create(isShowMessage, false);
        }

        /// <summary>
        /// 入力された内容で帳簿を作成する
        /// </summary>
        protected bool Create(bool isShowMessage, bool tryAsyncRegister)
        {
            // Only one background create can be pending, so a new save is refused while
            // AsyncRegistorType is not None.
            if (AsyncRegistorType != AsyncRegistorType.None)
            {
                TormetoMessageBox.ShowExclamation(MainForm, "登録中のため登録を実行できません。", ClientInfo.Caption);
                return false;
            }

            // The base Create runs the shared checks first; a false result stops before any
            // numbering or server call.
            if (base.Create(isShowMessage) == false)
            {
                return false;
            }

            //後は「登録ボタン押下時（仕訳登録共通機能）」を行う
            Cursor cursor = MainForm.Cursor;
            try
            {
                MainForm.Cursor = Cursors.WaitCursor;
                //【STEP1】伝票番号の管理が「日付毎に振る」のとき（共-0250）
                if (XComp.Comp.JournalNumberMode == JournalNumberMode.DateIncrementMode 
                    && JournalNumber == 0)
                {
                    // With per-date numbering and no number entered yet, the next number for the
                    // slip's date is fetched: -1 means failure and aborts with the number reset to
                    // 0, 0 is taken as 1, and any other value is used as returned.
                    JournalNumber = this.GetNextJournalNumber(ModifiedEntity.Header.Date);
                    if (JournalNumber == -1)
                    {
                        //取得に失敗したので、中断する。
                        JournalNumber = 0;
                        return false;
                    }
                    else if (JournalNumber == 0)
                    {
                        // 取得できなかったので１をセット
                        JournalNumber = 1;
                    }
                    ModifiedEntity.Header.Number = JournalNumber;
                }

                // True when the header number differs from JournalNumberOriginal, e.g. original 5
                // and header 6.
                ModifiedEntity.ChangeJournalNumber = (ModifiedEntity.Header.Number != JournalNumberOriginal);

                // Background registration needs the caller's request, the profile switch read in
                // LoadProfile, and IsLaunchedByClient being false.
                if (tryAsyncRegister && IsAsyncRegister && !IsLaunchedByClient)
                {
                    // Captures the current selected and edited entities; the same ModifiedEntity
                    // object goes into the list, where CreateCallback later looks it up again.
                    JournalWorkerState = new JournalWorkerState();
                    JournalWorkerState.SelectedEntity = SelectedEntity;
                    JournalWorkerState.ModifiedEntity = ModifiedEntity;


                    // Inserting at the selected row keeps the new slip where the user is, e.g.
                    // with 5 rows and row 2 selected it becomes index 2 and the old row 2 moves to
                    // 3; a row of -1 or 5 appends instead.
                    if (m_SelecteRow >= 0 && m_SelecteRow < InputSlipList.Count)
                    {
                        // 選択行の位置に新規行データを挿入する
                        InputSlipList.Insert(m_SelecteRow, ModifiedEntity);

                    }
                    else
                    {
                        InputSlipList.Add(ModifiedEntity);
                    }

                    // Returns true at once; the server result arrives later in CreateCallback.
                    DoAsyncCreate();

                    return true;
                }

                //帳簿データを登録する
                CPJournal journalProxy = CPJournalFactory.Create();
                // Synchronous path: the server's created slip, not the edited entity, becomes the
                // active entity and is what enters the list.
                BusinessEntityResult<BEInputSlip> createResult =
                    journalProxy.Create(ClientInfo.CallerId, ModifiedEntity);

                if (createResult.Status == BusinessStatus.Error)
                {
                    TormetoBusinessErrorBox.Show(MainForm, createResult, MainForm.ProgramName);
                    return false;
                }

                //後で必要になるので入力日付を退避しておく
                LastJournalDate = ModifiedEntity.Header.Date;

                //最新の内容をセットして再描画
                UpdateActiveEntity(createResult.Target, createResult.Target.SlipState);

                // Same insert-or-append rule as the background path.
                if (m_SelecteRow >= 0 && m_SelecteRow < InputSlipList.Count)
                {
                    // 選択行の位置に新規行データを挿入する
                    InputSlipList.Insert(m_SelecteRow, createResult.Target);
                }
                else
                {
                    InputSlipList.Add(createResult.Target);
                }

                return true;
            }
            finally
            {
                MainForm.Cursor = cursor;
            }
        }

        /// <summary>
        /// 変更された入力内容で帳簿を更新する
        /// </summary>
        protected override bool Modify(bool isShowMessage)
        {
            // Same guard as Create, so a pending background create also blocks modification.
            if (AsyncRegistorType != AsyncRegistorType.None)
            {
                TormetoMessageBox.ShowExclamation(MainForm, "登録中のため登録を実行できません。", ClientInfo.Caption);
                return false;
            }

            if (base.Modify(isShowMessage) == false)
            {
                return false;
            }

            //後は「登録ボタン押下時（仕訳登録共通機能）」を行う
            Cursor cursor = MainForm.Cursor;
            try
            {
                MainForm.Cursor = Cursors.WaitCursor;
                //【STEP1】	変更チェック
                if (SelectedEntity.Equals(ModifiedEntity))
                {
                    //データが変更されていないので、DBに更新は行わなくて良いので、
                    //trueを返し、処理を終了する。
                    return true;
                }

                //帳簿データを更新する
                CPJournal journalProxy = CPJournalFactory.Create();
                BusinessEntityResult<BEInputSlip> result = journalProxy.Modify(ClientInfo.CallerId, ModifiedEntity, true);
                if (result.Status == BusinessStatus.Error)
                {
                    TormetoBusinessErrorBox.Show(MainForm, result, MainForm.ProgramName);
                    return false;
                }

                //最新の内容をセットして再描画
                InputSlipList[m_SelecteRow] = result.Target;
                // The row at m_SelecteRow now holds the server's slip, which also becomes
                // SelectedEntity and the source of a new edit copy.
                UpdateActiveEntity(result.Target, result.Target.SlipState);
                return true;
            }
            finally
            {
                MainForm.Cursor = cursor;
            }
        }

        /// <summary>
        /// 表示中の入力データを削除するための処理を呼び出す
        /// </summary>
        protected override bool Erase()
        {
            // The base Erase must succeed before the server delete is attempted.
            if (base.Erase() == false)
            {
                return false;
            }

            //後は「削除ボタン押下時（仕訳削除共通機能）」を行う
            Cursor cursor = MainForm.Cursor;
            try
            {
                MainForm.Cursor = Cursors.WaitCursor;

                //帳簿データを削除する
                BusinessResult result = CPJournalFactory.Create().Erase(ClientInfo.CallerId, SelectedEntity);
                // A failed delete leaves the lock and the list unchanged.
                if (result.Status == BusinessStatus.Error)
                {
                    TormetoBusinessErrorBox.Show(MainForm, result, MainForm.ProgramName);
                    return false;
                }

                // The row leaves InputSlipList only after both the delete and the unlock succeed.
                if (UnLockCore() == false)
                {
                    //ロック解除失敗
                    return false;
                }

                //一覧から削除する
                InputSlipList.RemoveAt(m_SelecteRow);
                return true;
            }
            finally
            {
                MainForm.Cursor = cursor;
            }
        }

        /// <summary>
        /// 登録データを集計する
        /// </summary>
        public override Boolean Search()
        {
            // AccLog laps only record timings through Search and do not change its result.
            AccLog.Lap("A250Controller Search 1");

            // The first line's default date is today when today lies in the searched period,
            // otherwise the period start; it then goes through AdjustRestrictDate and is pushed
            // past the lock date, e.g. with lock date day N a default on or before N becomes N+1.
            if ((SearchCondition.DateCollection[0] <= IntDate.Today) &&
                (IntDate.Today <= SearchCondition.DateCollection[1]))
            {
                //１行目の日付に表示すべき日付を初期値とする
                DefaultDate = IntDate.Today;
            }
            else
            {
                DefaultDate = SearchCondition.DateCollection[0];
            }

            DefaultDate = ClTool.AdjustRestrictDate(DefaultDate, LogOnUser);

            if (DefaultDate <= XComp.Comp.JournalLockDate)
            {
                DefaultDate = XComp.Comp.JournalLockDate.AddDays(1);
            }

            // Search also returns true when a load is already running, in which case only
            // DefaultDate has changed.
            Boolean result = true;
            AccLog.Lap("A250Controller Search 2");

            // A running background load is never restarted; the whole search is skipped until it
            // completes or is cancelled.
            if (!m_BackgroundWorker.IsBusy)
            {
                IsSearchModeOn = true;
                AccLog.Lap("A250Controller Search 3");

                // Form values, the list and the last-line info are cleared so nothing from the
                // previous search mixes with the new blocks.
                MainForm.ClearFormItemValues();
                InputSlipList.Clear();
                LastLineTotalInfo = null;

                MgrBuCondition mgrBuCondition = new MgrBuCondition();
                // A main department id of 0 searches by MgrId alone; otherwise the department or
                // its group is used, chosen by IsGroup.
                if (MainForm.MainBu.BuId == 0)
                {
                    mgrBuCondition.Type = MgrBuConditionType.One;
                    mgrBuCondition.Id = MgrId;
                }
                else
                {
                    mgrBuCondition.Type = MainForm.MainBu.IsGroup ? MgrBuConditionType.MgrGroup : MgrBuConditionType.Bu;
                    mgrBuCondition.Id = MainForm.MainBu.BuId;
                }

                // Reset before the server call so a failed search adds no earlier movement to
                // LastLineTotalMoney.
                m_FindedOccor = 0;
                AccLog.Lap("A250Controller Search 4");

                //索引を使用した検索が可能であること。索引は以下の項目を含む：
                //主キー＋借方科目ID＋貸方科目ID＋借方補でも区分＋貸方補助区分
                SearchCondition.OrderBy = BEInputSlipCondition.OrderByType.Id;

                //指定した条件に絞られた仕訳IDリストを取得
                CPJournal journalProxy = CPJournalFactory.Create();
                // Returns the matching journal ids with a data line count per journal, the
                // previous balance and the debit and credit totals; an error ends Search with
                // false.
                BusinessEntityResult<BIJournalIdListResult> IdListResult = journalProxy.FindIdList(
                    ClientInfo.CallerId, SearchCondition, mgrBuCondition
                );
                AccLog.Lap("A250Controller Search 5");

                if (IdListResult.Status == BusinessStatus.Error)
                {
                    TormetoBusinessErrorBox.Show(MainForm, IdListResult, MainForm.ProgramName);
                    return false;
                }
                // Reserves one null slot per data line, e.g. counts 2, 3 and 1 give six nulls; the
                // progress handler later swaps each loaded block into its slots, and
                // ChangeSelectedJounral treats a still-null slot as Modifiable.
                InputSlipList.AddRange(new BEInputSlip[(
                    from target in IdListResult.Target.IdList
                    select target.JournalDataCount).Sum()]);
                AccLog.Lap("A250Controller Search 6");

                ZenZan = IdListResult.Target.ZenZan;
                // Debit minus credit, sign-flipped for a credit-side searched account, e.g.
                // DrOccur 500 and CrOccur 200 give 300, or -300 for a credit account; with ZenZan
                // 1000 LastLineTotalMoney is then 1300 or 700.
                Decimal findedOccor = IdListResult.Target.DrOccur - IdListResult.Target.CrOccur;
                if (KmkList.Find(target => target.Id == SearchCondition.KmkId).DrCrMode == DrCrMode.Cr)
                {
                    findedOccor *= -1;
                }
                m_FindedOccor = findedOccor;

                m_TotalCount = 0;
                // Same sum as the slot count; it becomes the progress bar maximum because the
                // worker reports cumulative data line counts, not percentages.
                IdListResult.Target.IdList.ForEach(target => m_TotalCount += target.JournalDataCount);
                AccLog.Lap("A250Controller Search 7");

                //3.件数が挙がらないときは「集計」ボタンは活性している状態で、
                //データ件数が0件ですとメッセージを出して終了しています。
                //※帳簿の表示件数は0件です。
                if (m_TotalCount == 0)
                {
                    // With no data lines the worker never starts, so CalcFinished is raised here
                    // and the form never enters the calculating state.
                    if (CalcFinished != null)
                    {
                        CalcFinished(this, new EventArgs());
                    }

                    return true;
                }
                AccLog.Lap("A250Controller Search 8");
                //0件でない場合、カウント、集計を行ってから、バックグラウンドワーカーの開始

                MainForm.ChangeCalclatingState(true);

                // プログレスバーをマーキー表示にするか
                if (ServiceHelper.IsSaaS)
                {
                    // Under SaaS the bar is a Marquee, which moves on its own and does not show
                    // the Value set by progress reports.
                    MainForm.ProgressBar.Style = ProgressBarStyle.Marquee;
                }

                //取得件数分、プログレスバーを表示する
                MainForm.ProgressBar.Maximum = m_TotalCount;
                MainForm.ProgressBar.Visible = true;

                MainForm.StatusMessage = "集計中です... 実行を中止するにはESCキーを押してください。";
                // The worker receives the Clone() of the id list result, which it locks and reads
                // while this thread goes on.
                AccLog.Lap("A250Controller Search 9");

                //【STEP5】	集計を伴うので、バックグラウンドワーカーの実行
                m_BackgroundWorker.RunWorkerAsync(IdListResult.Target.Clone());
            }
            AccLog.Lap("A250Controller Search 10");

            return result;
        }

        /// <summary>
        /// 集計結果を並べ替える
        /// </summary>
        public void Sort()
        {
            // InputSlipCompare decides the order; subscribers receive the whole list with its
            // count as both index and total, and IsSort set.
            InputSlipList.Sort(new InputSlipCompare());
            if (CalcResultChanged != null)
            {
                CalcResultChangedEventArgs e = new CalcResultChangedEventArgs(InputSlipList, InputSlipList.Count, InputSlipList.Count);
                e.IsSort = true;
                CalcResultChanged(this, e);
            }
        }

        /// <summary>
        /// 集計条件を終了する
        /// </summary>
        public override void EndSearch()
        {
            // A pending background create also blocks ending the search.
            if (AsyncRegistorType != AsyncRegistorType.None)
            {
                TormetoMessageBox.ShowExclamation(MainForm, "登録中のため集計を中断することはできません。", ClientInfo.Caption);
                return;
            }

            //動いてたら止める
            if (m_BackgroundWorker.IsBusy)
            {
                // Cancelling only requests a stop; the completion handler then clears the list and
                // restores the default state. When nothing is running the same cleanup happens
                // here at once.
                m_BackgroundWorker.CancelAsync();
            }
            else
            {
                //集計指示出したけど止めた場合
                InputSlipList.Clear();
                MainForm.ChangeDefaultState();
                IsSearchModeOn = false;
            }
        }

        /// <summary>
        /// 帳簿の更新日を比較して変更が無いか確認して、開き直す
        /// </summary>
        /// <returns>変更の確認を行った場合はtrueを返す</returns>
        public override bool Refresh()
        {
            //再表示する処理は共通クラスで行っているため、ここでは現在の入力状態で
            //新規状態になっている場合に入力されている値が消えないように設定を行う

            if (base.Refresh())
            {
                //AR2表示状態遷移追加対応
                if (State == JournalClientState.Selectable)
                {
                    // In Selectable state nothing is being edited, so the base refresh is all that
                    // is needed.
                    return true;
                }

                // Works on a clone of the edited slip filled from the form, so the user's entries
                // survive while ids whose masters no longer resolve are set to 0.
                BEInputSlip newEntity = ModifiedEntity.Clone();
                MainForm.RetrieveFormItemValues(newEntity);

                // 主科目貸借区分を退避する
                DrCrMode mainDrCr = newEntity.MainDrCrMode;

                // For each line of the edited slip, a missing debit or credit account clears that
                // side's KmkId, HojoId, BuId and TaxClassId, and the other ids are then checked
                // one by one; the ShoId is checked only on the side opposite the main side, e.g.
                // DrShoId when the main side is credit.
                newEntity.DataList.ForEach(entity =>
                {
                    if (JournalMasters.GetKmk(entity.DrKmkId, true) == null)
                    {
                        entity.DrKmkId = 0;
                        entity.DrHojoId = 0;

                        // DrShoId is cleared with the account only when the main side is credit,
                        // matching the later check that looks at DrShoId only in that case.
                        if (mainDrCr == DrCrMode.Cr)
                        {
                            entity.DrShoId = 0;
                        }

                        entity.DrBuId = 0;
                        entity.DrTaxClassId = 0;
                    }
                    if (JournalMasters.GetKmk(entity.CrKmkId, true) == null)
                    {
                        entity.CrKmkId = 0;
                        entity.CrHojoId = 0;
                        if (mainDrCr == DrCrMode.Dr)
                        {
                            entity.CrShoId = 0;
                        }

                        entity.CrBuId = 0;
                        entity.CrTaxClassId = 0;
                    }
                    if (JournalMasters.GetHojo(entity.DrHojoId) == null)
                    {
                        entity.DrHojoId = 0;
                    }

                    if (JournalMasters.GetHojo(entity.CrHojoId) == null)
                    {
                        entity.CrHojoId = 0;
                    }

                    if (mainDrCr == DrCrMode.Cr && JournalMasters.GetHojo(entity.DrShoId) == null)
                    {
                        entity.DrShoId = 0;
                    }
                    else if (mainDrCr == DrCrMode.Dr && JournalMasters.GetHojo(entity.CrShoId) == null)
                    {
                        entity.CrShoId = 0;
                    }

                    if (JournalMasters.GetBu(entity.DrBuId, true) == null)
                    {
                        entity.DrBuId = 0;
                    }

                    if (JournalMasters.GetBu(entity.CrBuId, true) == null)
                    {
                        entity.CrBuId = 0;
                    }

                    if (JournalMasters.GetTaxClass(entity.DrTaxClassId) == null)
                    {
                        entity.DrTaxClassId = 0;
                    }

                    if (JournalMasters.GetTaxClass(entity.CrTaxClassId) == null)
                    {
                        entity.CrTaxClassId = 0;
                    }
                });

                // Listed slips get the same clearing, with false instead of true passed to GetKmk
                // and GetBu, and a line whose account is missing returns early so its remaining
                // ids are not checked.
                InputSlipList.ForEach(inputSlip =>
                {
                    inputSlip.DataList.ForEach(entity =>
                    {
                        //引き継がない場合は、科目データは引き継がない
                        if (JournalMasters.GetKmk(entity.DrKmkId, false) == null)
                        {
                            entity.DrKmkId = 0;
                            entity.DrHojoId = 0;

                            if (mainDrCr == DrCrMode.Cr)
                            {
                                entity.DrShoId = 0;
                            }

                            entity.DrBuId = 0;
                            entity.DrTaxClassId = 0;
                            return;
                        }
                        if (JournalMasters.GetKmk(entity.CrKmkId, false) == null)
                        {
                            entity.CrKmkId = 0;
                            entity.CrHojoId = 0;
                            if (mainDrCr == DrCrMode.Dr)
                            {
                                entity.CrShoId = 0;
                            }

                            entity.CrBuId = 0;
                            entity.CrTaxClassId = 0;
                            return;
                        }
                        if (JournalMasters.GetHojo(entity.DrHojoId) == null)
                        {
                            entity.DrHojoId = 0;
                        }

                        if (JournalMasters.GetHojo(entity.CrHojoId) == null)
                        {
                            entity.CrHojoId = 0;
                        }

                        if (mainDrCr == DrCrMode.Cr && JournalMasters.GetHojo(entity.DrShoId) == null)
                        {
                            entity.DrShoId = 0;
                        }
                        else if (mainDrCr == DrCrMode.Dr && JournalMasters.GetHojo(entity.CrShoId) == null)
                        {
                            entity.CrShoId = 0;
                        }

                        if (JournalMasters.GetBu(entity.DrBuId, false) == null)
                        {
                            entity.DrBuId = 0;
                        }

                        if (JournalMasters.GetBu(entity.CrBuId, false) == null)
                        {
                            entity.CrBuId = 0;
                        }

                        if (JournalMasters.GetTaxClass(entity.DrTaxClassId) == null)
                        {
                            entity.DrTaxClassId = 0;
                        }

                        if (JournalMasters.GetTaxClass(entity.CrTaxClassId) == null)
                        {
                            entity.CrTaxClassId = 0;
                        }
                    });
                });

                // The cleaned clone is shown in the selected row and becomes the form's local
                // entity; ModifiedEntity itself is not replaced here.
                MainForm.SetViewData(m_SelecteRow, newEntity);
                MainForm.UpdateLocalEntity(newEntity);

                return true;
            }

            return false;
        }

        /// <summary>
        /// 現在表示している入力データをロックする
        /// </summary>
        protected override Boolean LockCore(BEInputSlip entity)
        {
            // Reads the slip again from the server and keeps its ExclusiveRecord; an error is
            // shown and the lock is refused.
            BusinessEntityWithLockResult<BEInputSlip> result =
                CPJournalFactory.Create().Get(ClientInfo.CallerId, entity.Header.Id, true, false);

            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(MainForm, result, MainForm.ProgramName);
                return false;
            }

            ExclusiveRecord = result.ExclusiveRecord;

            //主科目借貸区分を退避して、元に戻す
            result.Target.MainDrCrMode = InputSlipList[m_SelecteRow].MainDrCrMode;
            // The server slip replaces the list row after taking over that row's MainDrCrMode, so
            // the side the row was shown from is kept.
            InputSlipList[m_SelecteRow] = result.Target;

            // A slip that is not Modifiable is still shown with its state label, but Unlock is
            // called, the budget cells are cleared and false is returned.
            if (result.Target.SlipState != SlipState.Modifiable)
            {
                SetHeaderLabelText(result.Target.SlipState);

                UpdateActiveEntity(result.Target, result.Target.SlipState);
                Unlock();
                MainForm.BudgetView.ClearCellValues();

                //通常の場合はロックは不要
                return false;
            }

            UpdateActiveEntity(result.Target, result.Target.SlipState);
            return true;
        }

        /// <summary>
        /// 直前の内容に戻す
        /// </summary>
        /// <returns>元に戻す処理が成功した場合はtrue、そうでない場合はfalseを返す。</returns>
        public override bool Undo(Boolean showMessage)
        {
            // Asks for confirmation only when showMessage is true; a refusal leaves everything as
            // it is.
            if (showMessage)
            {
                if (!TormetoMessageBox.ShowQuestion(MainForm, "入力前の状態に戻ります。編集中の内容を破棄してよろしいですか？", MainForm.ProgramName, true))
                {
                    return false;
                }
            }

            // Rebuilds the edit copy from SelectedEntity, shows it in the selected row and clears
            // the changed flag.
            UpdateActiveEntity(SelectedEntity, SelectedEntity.SlipState);
            MainForm.SetViewData(m_SelecteRow, SelectedEntity);
            EndChanged();
            return true;
        }

        /// <summary>
        /// 表示している入力帳簿を更新する
        /// </summary>
        /// <param name="activeEntity">入力データ。発生している集計条件が新規登録時に使用する条件であればnull</param>
        /// <param name="slipState">帳簿の状態。</param>
        /// <remarks>このメソッド内で編集中の入力データ(ModifiedEntity)の処理も行われる。</remarks>
        public override void UpdateActiveEntity(BEInputSlip activeEntity, SlipState slipState)
        {
            // A non-null slip is normalised like CreateInitialEntity before it becomes
            // SelectedEntity, and ModifiedEntity comes from CreateCloneEntity, so edits go to that
            // result while SelectedEntity stays the reference for Equals in Modify and for Undo.
            if (activeEntity != null)
            {
                activeEntity.TaxOrgMoneyCalcedByAs = false;
                if (XComp.Comp.JournalApprovalMode == JournalApprovalMode.Approval)
                {
                    activeEntity.Header.State = JournalState.Temporary;    // 未承認
                }
                else
                {
                    activeEntity.Header.State = JournalState.Registered; // 承認済
                }

                SelectedEntity = activeEntity;
                ModifiedEntity = CreateCloneEntity(activeEntity);
                // Only a Modifiable slip can be edited.
                ModifiableEntity = (slipState == SlipState.Modifiable);
                SlipState = slipState;
                MainForm.UpdateLocalEntity(ModifiedEntity);

                //上段の伝票番号のテキストボックスを更新
                JournalNumber = activeEntity.Header.Number;

                //予算残の自動集計の内容は編集中帳簿に対して行われるが、表示している候補は
                //以前との同一確認のことがあるでの、選択帳簿で整合性の確認と、差し替えを行う
                BudgetBalanceCondition.SelectedLine = 1;
                UpdateBudgetBlanceSelectedEntity();

                RefreshBudgetBalanceKmkDict();
            }
            else
            {
                // With null the selection is emptied and the state set back to Modifiable for a
                // fresh entry.
                SelectedEntity = null;
                ModifiedEntity = null;
                ModifiableEntity = false;
                SlipState = SlipState.Modifiable;

                //予測残表示中に予測残表示指定された行のデータを削除した時は、予測残表示を削除してよいので、
                //予測残集計条件をクリアする。
                BudgetBalanceCondition.SelectedLine = 0;
            }
        }

        /// <summary>
        /// 表示対象を切り替える
        /// </summary>
        /// <param name="isNewRecord">表示対象を切り替える帳簿が新規データかどうか</param>
        /// <param name="row">切り替え先の表示すべき行</param>
        public void ChangeSelectedJounral(Boolean isNewRecord, Int32 row)
        {
            BEInputSlip inputSlip = null;

            // The row is stored before unlocking, so it stays recorded even when unlocking fails
            // and the method returns.
            this.m_SelecteRow = row;

            // The lock on the previously shown slip must be released before another one is shown.
            if (UnLockCore() == false)
            {
                //ロック解除できなかったので、終了。
                return;
            }

            //０行目が指定されたら、０行前を指すので、常設行を選択したものとしてデフォルトを取得しなおす
            if (isNewRecord)
            {
                // A negative row keeps the current DefaultDate; row 0 uses the search-period rule
                // of Search, and any later row takes the date of the row above, e.g. row 3 takes
                // the date of InputSlipList[2].
                if (row >= 0)
                {
                    if (row == 0)
                    {
                        //０行目が指定された場合の存在表示可能最終行よりも後であれば、デフォルトの戻す
                        if ((SearchCondition.DateCollection[0] <= IntDate.Today) &&
                            (IntDate.Today <= SearchCondition.DateCollection[1]))
                        {
                            //１行目の日付に表示すべき日付を初期値とする
                            DefaultDate = IntDate.Today;
                        }
                        else
                        {
                            DefaultDate = SearchCondition.DateCollection[0];
                        }
                    }
                    else
                    {
                        //ひとつ前の行
                        DefaultDate = InputSlipList[row - 1].Header.Date;
                    }

                    //入力範囲クラスが無地日だった場合は次の営業日を求める
                    DefaultDate = ClTool.AdjustRestrictDate(DefaultDate, LogOnUser);

                    // Then the same lock-date push as in Search.
                    if (DefaultDate <= XComp.Comp.JournalLockDate)
                    {
                        DefaultDate = XComp.Comp.JournalLockDate.AddDays(1);
                    }
                }

                // Created only after DefaultDate is settled, since CreateInitialEntity writes it
                // into the header date.
                inputSlip = CreateInitialEntity();

                // With a main account chosen, MainDrCrMode comes from DefineMainKmkDrCrMode for
                // that account, its Hojo and the book type, and a first data line is prefilled
                // with the main account on that side.
                if (MainForm.MainKmk != null)
                {
                    JournalBookInfo journalBookInfo = new JournalBookInfo();
                    journalBookInfo.MainKmkId = MainForm.MainKmk.Id;
                    journalBookInfo.MainHojoId = MainForm.MainHojo != null ? MainForm.MainHojo.Id : 0;
                    inputSlip.MainDrCrMode = JournalCommonTools.DefineMainKmkDrCrMode(journalBookInfo, JournalMasters, MainForm.BookType);

                    BEInputSlipData entity = new BEInputSlipData();

                    Int32 kmkId = MainForm.MainKmk != null ? MainForm.MainKmk.Id : 0;
                    Int32 hojoId = MainForm.MainHojo != null ? MainForm.MainHojo.Id : 0;
                    // A group department is not put on the line, so buId is 0 for a group.
                    Int32 buId = MainForm.MainBu.IsGroup == false ? MainForm.MainBu.BuId : 0;

                    // The main side's TaxCalcMode is the Hojo's when the account has Hojo entries,
                    // a Hojo is chosen and its mode is not ByKmkHojo; else the account's when not
                    // ByKmkHojo; else the company's. E.g. account ByKmkHojo with a Hojo set to
                    // another mode gives the Hojo's mode.
                    TaxCalcMode taxCalcMode = TaxCalcMode.ByKmkHojo;

                    if (MainForm.MainKmk != null)
                    {
                        // 補助金額がある場合は補助の内税計算モード小計単位が「科目単位」以外の場合は補助の計算モードによって登録
                        if (MainForm.MainKmk.HojoCount > 0
                            && MainForm.MainHojo != null
                            && MainForm.MainHojo.TaxCalcMode != TaxCalcMode.ByKmkHojo)
                        {
                            taxCalcMode = MainForm.MainHojo.TaxCalcMode;
                            // 補助金額がない場合は科目の内税計算モード小計単位が「科目単位」以外の場合は科目の計算モードによって登録
                        }
                        else if (MainForm.MainKmk.TaxCalcMode != TaxCalcMode.ByKmkHojo)
                        {
                            taxCalcMode = MainForm.MainKmk.TaxCalcMode;
                        }
                        else // 科目、補助両方とも　科目単位では自勘の計算モードによって登録
                        {
                            taxCalcMode = XComp.Comp.TaxCalcMode;
                        }
                    }
                    else // 科目は自勘定科目
                    {
                        taxCalcMode = XComp.Comp.TaxCalcMode;
                    }

                    // The main side takes the account, Hojo, department and chosen mode; the
                    // opposite side always takes the company TaxCalcMode.
                    if (inputSlip.MainDrCrMode == DrCrMode.Dr)
                    {
                        entity.DrKmkId = kmkId;
                        entity.DrHojoId = hojoId;
                        entity.DrBuId = buId;
                        entity.DrTaxCalcMode = taxCalcMode;
                        entity.CrTaxCalcMode = XComp.Comp.TaxCalcMode;
                    }
                    else
                    {
                        entity.CrKmkId = kmkId;
                        entity.CrHojoId = hojoId;
                        entity.CrBuId = buId;
                        entity.CrTaxCalcMode = taxCalcMode;
                        entity.DrTaxCalcMode = XComp.Comp.TaxCalcMode;
                    }

                    inputSlip.DataList.Add(entity);
                }

                // The new slip becomes active with its own SlipState and the form switches to
                // new-entry mode.
                UpdateActiveEntity(inputSlip, inputSlip.SlipState);
                MainForm.ChangeNewState();
            }
            else
            {
                //なにかをしていされていなければ
                //「新規」ボタン、「確定」ボタン、「ｷｬﾝｾﾙ」ボタンは非活性
                //「複写」ボタン、「削除」ボタン、「表作成」ボタンは活性にします
                if (row < 0 || row >= InputSlipList.Count)
                {
                    // An out-of-range row changes nothing beyond the unlock already done.
                    return;
                }
                inputSlip = InputSlipList[row];
                // A null entry is a slot still waiting for its block from the background load; it
                // is treated as Modifiable and passed on as null, so UpdateActiveEntity clears the
                // selection.
                var slipState = inputSlip == null ?
                    SlipState.Modifiable : // 仕訳理想状態を作る確定前AR2
                    inputSlip.SlipState;
                UpdateActiveEntity(inputSlip, slipState);
                MainForm.ChangeReferState();

                // 帳簿状態を確認が必要
                SetHeaderLabelText(slipState);
            }
        }

        /// <summary>
        /// PCA独自のラベルを変更する
        /// </summary>
        /// <param name="beJournalLabel">ラベル情報</param>
        public override bool ModifyLabel(BEJournalLabel beJournalLabel, Int32 row)
        {
            // Sends the label change with XComp; on success the returned UpdateTime and label go
            // into both SelectedEntity and ModifiedEntity, on the data line whose RemId equals the
            // returned Id.
            BusinessEntityResult<BEJournalLabel> result = CPJournalFactory.Create().ModifyLabel(ClientInfo.CallerId, beJournalLabel, XComp);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(MainForm, result, MainForm.ProgramName);
                return false;
            }

            SelectedEntity.Header.UpdateTime = result.Target.UpdateTime;
            BEInputSlipData entity = SelectedEntity.DataList.Find(target => target.RemId == result.Target.Id);
            if (entity != null)
            {
                entity.LabelId = result.Target.LabelId;
                entity.LabelString = result.Target.LabelString;
            }

            ModifiedEntity.Header.UpdateTime = result.Target.UpdateTime;
            entity = ModifiedEntity.DataList.Find(target => target.RemId == result.Target.Id);
            if (entity != null)
            {
                entity.LabelId = result.Target.LabelId;
                entity.LabelString = result.Target.LabelString;
            }

            // The first listed slip with the same journal number but the opposite MainDrCrMode
            // gets the new UpdateTime as well.
            BEInputSlip anotherSlip = InputSlipList.FirstOrDefault(target => target.Header.Number == SelectedEntity.Header.Number && target.MainDrCrMode != SelectedEntity.MainDrCrMode);
            if (anotherSlip != null)
            {
                anotherSlip.Header.UpdateTime = result.Target.UpdateTime;
            }

            //更新が完了したので、帳簿のラベル情報を更新する
            MainForm.UpdateLocalLabel(result.Target, row);

            return true;
        }

        /// <summary>
        /// Same flow as ModifyLabel but for the InTranType of one data line, without the
        /// opposite-side slip update.
        /// </summary>
        public override bool ModifyInTranName(BEJournalInTran journalIntran, Int32 row)
        {
            BusinessEntityResult<BEJournalInTran> result = CPJournalFactory.Create().ModifyInTran(ClientInfo.CallerId, journalIntran);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(MainForm, result, MainForm.ProgramName);
                return false;
            }

            SelectedEntity.Header.UpdateTime = result.Target.UpdateTime;
            BEInputSlipData entity = SelectedEntity.DataList.Find(target => target.RemId == result.Target.Id);
            if (entity != null)
            {
                entity.InTranType = result.Target.InTranType;
            }

            ModifiedEntity.Header.UpdateTime = result.Target.UpdateTime;
            entity = ModifiedEntity.DataList.Find(target => target.RemId == result.Target.Id);
            if (entity != null)
            {
                entity.InTranType = result.Target.InTranType;
            }

            //更新が完了したので、帳簿の情報を更新する
            MainForm.UpdateLocalInTran(result.Target, row);

            return true;
        }

        /// <summary>
        /// 集計処理を行う
        /// </summary>
        /// <param name="sender">通知を発行したオブジェクト</param>
        /// <param name="e">バックグラウンドワーカーの引数</param>
        private void BackgroundWorker_DoWork(Object sender, DoWorkEventArgs e)
        {
            try
            {
                AccLog.Lap("A250Controller BackgroundWorker_DoWork 1");
                //事前に取得した仕訳IDリストを受け取る
                BIJournalIdListResult arg = (BIJournalIdListResult)e.Argument;

                //集計済み件数
                Int32 calcedCount = 0;

                //集計取得結果を格納
                BusinessEntityResult<List<BEInputSlip>> result = null;

                BackgroundWorker backgroundWorker = (BackgroundWorker)sender;

                List<Int32> journalIdList = new List<Int32>();

                AccLog.Lap("A250Controller BackgroundWorker_DoWork 2");
                // 初期値はデスクトップ用で分割単位を求めているが、
                // SaaS用はローカルファイルを見に行かないため、３０００行進まない問題の調整
                // DoWork初回処理時に調整する
                Boolean saasFlg = ServiceHelper.IsSaaS;
                // saasFlg2 marks the first block: under SaaS the block size is read with 20 before
                // it and with 10000 right after it, so only the first request uses the first size.
                Boolean saasFlg2 = true;
                if (saasFlg)
                {
                    m_BlockCount = ClCommonProfile.GetBlockCount(ClientInfo, 20);

                }

                // The argument object is locked for the whole loop.
                lock (arg)
                {
                    // target counts the id list entries not yet loaded; blocks are taken from the
                    // end of the list towards index 0.
                    Int32 target = arg.IdList.Count;

                    Int32 allCount = 0;
                    if (arg.IdList.Count > 0)
                    {
                        allCount = (from filter in arg.IdList
                                    select filter.JournalDataCount).Sum();
                    }
                    // prevFindTopIndex starts at the total data line count and drops by each
                    // block's count, marking the end of the slot range the next block fills.
                    Int32 prevFindTopIndex = allCount;

                    // Example with 7 ids and a block size of 3: GetRange(4, 3), then GetRange(1,
                    // 3), then the remaining GetRange(0, 1), after which target is 0.
                    while (target > 0)
                    {
                        // Cancellation is checked only between blocks, so a server call in
                        // progress finishes first; e.Cancel tells the completion handler the load
                        // was stopped.
                        if (backgroundWorker.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }
                        Int32 addCount = 0;

                        //ブロック単位で詳細を検索する
                        if (target - m_BlockCount < 0)
                        {
                            //これまでで使用していた取得リストで残りの処理をして終了する
                            List<BEJournalId> localTarget = arg.IdList.GetRange(0, target);
                            addCount = (from filter in localTarget
                                        select filter.JournalDataCount).Sum();
                            journalIdList = localTarget.ConvertAll<Int32>(item => item.JournalHeaderId);
                            target = 0;
                        }
                        else
                        {
                            //指定された件数ずつの検索を行い続行
                            List<BEJournalId> localTarget = arg.IdList.GetRange(target - m_BlockCount, m_BlockCount);
                            addCount = (from filter in localTarget
                                        select filter.JournalDataCount).Sum();
                            journalIdList = localTarget.ConvertAll<Int32>(item => item.JournalHeaderId);
                            target -= m_BlockCount;
                        }

                        // calcedCount is cumulative and is what the progress bar shows.
                        calcedCount += addCount;

                        if (saasFlg && saasFlg2)
                        {
                            m_BlockCount = ClCommonProfile.GetBlockCount(ClientInfo, 10000);
                            saasFlg2 = false;
                        }

                        AccLog.Lap("A250Controller BackgroundWorker_DoWork 3-1");
                        // Loads the detail slips for this block's ids for the searched KmkId and
                        // HojoId and the MgrBu carried in the argument.
                        result = CPJournalFactory.Create().Find_Tyobo(ClientInfo.CallerId,
                                                             journalIdList,
                                                             SearchCondition.KmkId,
                                                             SearchCondition.HojoId,
                                                             arg.MgrBu);
                        AccLog.Lap("A250Controller BackgroundWorker_DoWork 3-2");

                        // A failed block stops the loop; that failed result becomes e.Result and
                        // the completion handler shows it.
                        if (result.Status != BusinessStatus.Success)
                        {
                            //失敗した時点で中断
                            break;
                        }

                        //進捗を通知する
                        //呼び出し先ではprogressBarの値を更新する
                        //また取得した情報から集計処理内容で画面を更新する
                        backgroundWorker.ReportProgress(
                            calcedCount,
                            new BlockFindResult
                            {
                                AllCount = allCount,
                                Result = result,
                                PrevFindTopIndex = prevFindTopIndex
                            }
                        );
                        // Moves the index down by this block's data lines, e.g. a total of 10 and
                        // a last block of 4 lines reports 10 and leaves 6 for the block before it.
                        prevFindTopIndex -= addCount;
                    }
                }
                AccLog.Lap("A250Controller BackgroundWorker_DoWork 4");
                //最終結果を伝えて終了
                e.Result = result;
            }
            // ウィンドウが閉じたとき
            catch
            {
                // Exceptions are rethrown to the completion handler while the window is alive;
                // once it is disposed they are dropped.
                if (!MainForm.IsDisposed)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// プログレスバーの表示を変更する
        /// </summary>
        /// <param name="sender">通知を発行したオブジェクト</param>
        /// <param name="e">進捗状況と、集計途中結果そのもの</param>
        private void BackgroundWorker_ProgressChanged(Object sender, ProgressChangedEventArgs e)
        {
            // Reports arriving before the window's handle exists or after it is disposed are
            // ignored.
            if (!MainForm.IsHandleCreated || MainForm.IsDisposed)
            {
                return;
            }

            // The value is the cumulative data line count, matching the maximum set from
            // m_TotalCount.
            MainForm.ProgressBar.Value = e.ProgressPercentage;

            BlockFindResult blockFindResult = e.UserState as BlockFindResult;
            BusinessEntityResult<List<BEInputSlip>> result = blockFindResult.Result;
            result.Target.ForEach(inputSlip =>
            {
                // Modifiable slips whose input program class differs from this screen's (Genkin
                // for A230, Yokin for A240) are marked AnotherInputProgram.
                if (inputSlip.SlipState == SlipState.Modifiable)
                {

                    //他の入力プログラムで入力された仕訳は状態を変更する
                    if ((ClientInfo.ProgramId == "A230" && inputSlip.Header.InputProgramClass != InputProgramClass.Genkin) ||
                        (ClientInfo.ProgramId == "A240" && inputSlip.Header.InputProgramClass != InputProgramClass.Yokin))
                    {
                        inputSlip.SlipState = SlipState.AnotherInputProgram;
                    }
                }
            });
            // The block's slots end at PrevFindTopIndex, so they start that many slots earlier,
            // e.g. index 10 and 4 slips replace indices 6 to 9; this lines up with the nulls from
            // Search when a block returns as many slips as its JournalDataCount sum.
            int prevTop = blockFindResult.PrevFindTopIndex - result.Target.Count;   //前回のtopindex
            InputSlipList.RemoveRange(prevTop, result.Target.Count);
            InputSlipList.InsertRange(prevTop, result.Target);

            // Subscribers get the block, its end index and the overall data line count.
            if (CalcResultChanged != null)
            {
                CalcResultChangedEventArgs eve = new CalcResultChangedEventArgs(
                    result.Target,
                    blockFindResult.PrevFindTopIndex,
                    blockFindResult.AllCount
                );
                CalcResultChanged(this, eve);
            }
        }

        /// <summary>
        /// 処理完了時の処理
        /// </summary>
        /// <param name="sender">通知を発行したオブジェクト</param>
        /// <param name="e">集計の戻り値として返されているはずの集計結果</param>
        private void BackgroundWorker_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            if (!MainForm.IsHandleCreated || MainForm.IsDisposed)
            {
                return;
            }

            if (e.Error != null)
            {
                // Errors from DoWork are rethrown here on the UI thread.
                throw e.Error;
            }

            bool isFinised = false;
            // Cancellation clears the partial list and ends search mode, as EndSearch does when
            // nothing is running.
            if (e.Cancelled)
            {
                //中止された
                MainForm.StatusMessage = "集計は中止されました。";
                InputSlipList.Clear();
                MainForm.ChangeDefaultState();
                IsSearchModeOn = false;
            }
            else
            {
                //集計結果の取得
                BusinessEntityResult<List<BEInputSlip>> result = e.Result as BusinessEntityResult<List<BEInputSlip>>;
                // result is the last block's result stored by DoWork; an error shows the message
                // and leaves the blocks already loaded in the list.
                if (result.Status == BusinessStatus.Error)
                {
                    TormetoBusinessErrorBox.Show(MainForm, result, MainForm.ProgramName);
                }
                else
                {
                    MainForm.StatusMessage = "集計が完了しました。";
                    isFinised = true;
                }
            }

            //プログレスバーを非表示にして終了
            MainForm.ProgressBar.Visible = false;
            MainForm.ProgressBar.Value = 0;
            // The progress bar is hidden and reset and the calculating state ends in every case.
            MainForm.ChangeCalclatingState(false);

            // Focus returns to the first control after a cancel; CalcFinished is raised only after
            // a complete load without error.
            if (e.Cancelled)
            {
                MainForm.FocusFirst();
            }
            else
            {
                if (isFinised)
                {
                    if (CalcFinished != null)
                    {
                        CalcFinished(this, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// メインウィンドウ終了処理を操作、集計時実行したら止める
        /// </summary>
        /// <param name="sender">通知を発行したオブジェクト</param>
        /// <param name="e">メインウィンドウ画面閉じるイベント</param>
        private void MainForm_FormClosing(Object sender, FormClosingEventArgs e)
        {
            //動いてたら止める
            if (m_BackgroundWorker.IsBusy)
            {
                // Only requests cancellation; the worker stops at its next block boundary.
                m_BackgroundWorker.CancelAsync();
            }
        }

        /// <summary>
        /// 個人別設定プロファイルを読み込む
        /// </summary>
        /// <remarks>
        /// 業種プロジェクトで個別に読みたい項目がある場合はこのメソッドをオーバーライ
        /// ドして必要なプロファイルを業種プロジェクト側で読みこませる。
        /// オーバーライドされているので、必要な場合は基底クラスの読み込み処理を実行
        /// すべき
        /// </remarks>
        public override void LoadProfile()
        {
            // Base profile first, then the background registration switch that Create checks.
            base.LoadProfile();

            this.IsAsyncRegister = JournalProfile.GetAsyncRegister(ClientInfo);
        }

        /// <summary>
        /// デフォルト日付を初期化する
        /// </summary>
        protected override void InitDefaultDate()
        {
            // Today is adjusted, pushed past the lock date, then clamped to StartDate and EndDate;
            // the clamp runs last, so a lock date at or after EndDate still gives EndDate.
            IntDate date = ClTool.AdjustRestrictDate(IntDate.Today, LogOnUser);

            if (date <= XComp.Comp.JournalLockDate)
            {
                date = XComp.Comp.JournalLockDate.AddDays(1);
            }

            if (date < XComp.Comp.StartDate)
            {
                date = XComp.Comp.StartDate;
            }
            else if (date > XComp.Comp.EndDate)
            {
                date = XComp.Comp.EndDate;
            }

            DefaultDate = date;
        }

        /// <summary>
        /// 予算残表示を初期化する
        /// </summary>
        protected override void InitializeBudgetBalanceView()
        {
            MainForm.BudgetView.Initialize(XComp.Comp, true);
        }

        /// <summary>
        /// 予算残表示可能であるか
        /// </summary>
        /// <returns>予算残表示可能である場合はtrue、そうでない場合はfalseを返す。</returns>
        protected override Boolean CanCalculateBudgetBalance()
        {
            // Besides the base checks, budget balance is skipped while a background create is
            // pending, while the form reports IsLeaveInputRow, and in Selectable state.
            if (!base.CanCalculateBudgetBalance())
            {
                return false;
            }

            if (AsyncRegistorType != AsyncRegistorType.None)
            {
                return false;
            }

            //帳簿アクティブ行変更中は予測残表示以降を行わない
            if (MainForm.IsLeaveInputRow)
            {
                return false;
            }

            //選択可能状態なら処理を行わない
            if (State == JournalClientState.Selectable)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// バックグラウンドワーカー用集計結果格納クラス
        /// </summary>
        private class BlockFindResult
        {
            /// <summary>
            /// 集計結果そのもの
            /// </summary>
            public BusinessEntityResult<List<BEInputSlip>> Result { get; set; }

            /// <summary>
            /// ブロック単位集計前の集計対象総数
            /// </summary>
            public Int32 AllCount { get; set; }

            /// <summary>
            /// ブロック集計結果を格納した場合の先頭INDEX
            /// </summary>
            public Int32 PrevFindTopIndex { get; set; }
        }
    }
}
