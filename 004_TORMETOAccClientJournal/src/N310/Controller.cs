/*
 * Runs the journal-slip entry screen. It loads masters and settings, builds a blank six-row slip,
 * and saves a new or edited slip either on the UI thread or through a background delegate. Save
 * sends the work to Create or Modify by client state. The background path puts the slips, the lock
 * record and the attached documents into m_JournalWorkerState, and while that field is set a
 * second save, editing, deleting and closing are all refused. Two EDocIntegrator instances share
 * one set of handlers: one serves the screen and one serves the worker. IDs of slips saved in this
 * session build up in m_RegisteredJournalIdList, which the output controller can print when the
 * form closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.Client.Journal.Common;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.ClientProxy;
using TORMETO.ClientTemplates;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Controls;
using TORMETO.EDocIntegration;
using TORMETO.EDocIntegration.ClientProxy;
using TORMETO.EDocIntegration.Models;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.N310
{
    /// <summary>
    /// Fills in the generic journal controller for BEInputSlip. Operations that change or replace
    /// the shown slip first check m_JournalWorkerState, because a background save may still be
    /// working on that slip.
    /// </summary>
    public class Controller : JournalControllerBase<BEInputSlip>
    {
        #region メンバ変数宣言
        /// <summary>
        /// Both delegates are bound in the constructor to CreateFromWorker and ModifyFromWorker.
        /// DoAsyncCreate and DoAsyncModify call BeginInvoke on them to run the save on a
        /// thread-pool thread. Asynchronous delegate invocation of this kind is supported only on
        /// the .NET Framework runtime.
        /// </summary>
        private Action<JournalWorkerState> CreateAction;
        private Action<JournalWorkerState> ModifyAction;
        /// <summary>
        /// Only CreateFromWorker uses this integrator, and it reads it under m_EDocObject together
        /// with EDocUploadDataArea.Enabled. Create refuses to start while this integrator's batch
        /// job is running, because the worker clears and refills its Items.
        /// </summary>
        private EDocIntegrator m_EDocIntegratorForWorker;
        /// <summary>
        /// Read from the profile in LoadProfile. Create and Modify take the background path only
        /// when this flag is true, the caller passed tryAsyncRegister as true, and
        /// IsLaunchedByClient is false.
        /// </summary>
        private bool m_IsAsyncRegister;
        //非同期登録で利用するメンバー
        private JournalWorkerState m_JournalWorkerState;
        //仕訳連携後エラー時に利用起動するメンバー    
        private BusinessResult m_ErrorJournalResult;
        //仕訳検索時に最初に使用する伝票ヘッダIDを保持する変数    
        private int m_PrevSearchJournalHeaderId;
        /// <summary>
        /// 条件画面に入力した条件かどうか
        /// </summary>            
        private bool m_SearchFromConditionDlg;
        /// <summary>
        /// プロファイル管理。
        /// </summary>
        private ConditionProfile m_ConditionProfile;
        /// <summary>
        /// 様式一覧。
        /// </summary>
        private List<BECommonOutputDesignCatalog> m_OutputDesignCatalogList;
        /// <summary>
        /// 出力範囲。
        /// </summary>
        private OutputConditionEx m_OutputCondition;
        /// <summary>
        /// 出力コントローラ。
        /// </summary>
        private OutputController m_OutputController;
        /// <summary>
        /// 登録された仕訳のID。
        /// </summary>
        private List<int> m_RegisteredJournalIdList;

        /// <summary>
        /// この操作で追加された添付ファイルのリスト:
        /// </summary>
        private List<DocumentItem> m_ModifiedDocumentItemList = new List<DocumentItem>();

        /// <summary>
        /// 入力者の一覧。
        /// </summary>
        private List<int> m_InputUserList = new List<int>();

        /// <summary>
        /// eDOC連動の排他用オブジェクト。
        /// </summary>
        private object m_EDocObject = new object();

        /// <summary>
        /// クライアントから伝票コピー起動：
        /// </summary>
        private bool m_IsLaunchedByClientJournalCopy;
        #endregion

        #region 各種プロパティ
        /// <summary>
        /// Sets up the worker delegates and creates empty lists here, so HasOutputTargetJournal and
        /// JournalErrorMessageList work before LoadMaster has run.
        /// </summary>
        public Controller(MainForm mainForm) : base(mainForm)
        {
            this.MainForm = mainForm;
            // Zero-based row to focus. It stays 0 unless
            // InitializeLaunchedByClient_LaunchedByReport receives a one-based LineNumber above
            // zero.
            this.LaunchedLine = 0;
            CreateAction = CreateFromWorker;
            ModifyAction = ModifyFromWorker;
            m_RegisteredJournalIdList = new List<int>();
            this.JournalErrorMessageList = new List<BEJournalErrorMessage>();
        }
        /// <summary>
        /// 現在の非同期処理設定を表す値を取得します。
        /// </summary>
        /// <value></value>
        public AsyncRegistorType AsyncRegistorType
        {
            // The value comes only from m_JournalWorkerState. A null field gives None. A worker
            // whose selected slip has a nonzero header Id is modifying an existing slip. Any other
            // worker, including one with no selected slip, is adding a new slip. Create, Modify,
            // MainFormClosing and CanCalculateBudgetBalance compare this value against None to
            // block work while a background save runs.
            get
            {
                var registorType = AsyncRegistorType.None;

                // 非同期処理中でなければ、中断。
                var workerState = this.m_JournalWorkerState;
                // The field is copied into a local first because the completion callback sets it
                // to null on a thread-pool thread. Checking the local keeps the null test and the
                // Header read on the same object.
                if (workerState == null)
                    return registorType;

                if (workerState.SelectedEntity != null && workerState.SelectedEntity.Header.Id != 0)
                {
                    //仕訳登録しながら、仕訳修正もできるので、AsyncRegistor.Modifingを追加
                    registorType = AsyncRegistorType.Modifying;
                }
                else
                {
                    registorType = AsyncRegistorType.Adding;
                }

                return registorType;
            }
        }

        /// <summary>
        /// 起動明細行を示すプロパティ。他の帳票から入力画面を起動したときに使う。
        /// </summary>
        /// <value></value>
        public int LaunchedLine { get; private set; }

        /// <summary>
        /// メイン画面。
        /// </summary>
        /// <value></value>
        public MainForm MainForm { get; private set; }

        /// <summary>
        /// エラー仕訳照会より起動されたかどうか
        /// </summary>
        public bool IsLaunchedByErrorJournal { get; private set; }

        /// <summary>
        /// データ件数を取得。
        /// </summary>
        public int DataCount { get; private set; }

        /// <summary>
        /// eDOC連動の共通設定マスタの読み込み結果を保持します。
        /// </summary>
        public BEEDocUploadDataArea EDocUploadDataArea { get; private set; }

        /// <summary>
        /// eDOC連動のプログラム設定の読み込み結果を保持します。
        /// </summary>
        public BEEDocUploadSetting EDocUploadSetting { get; private set; }

        /// <summary>
        /// eDOC連動を保持します。
        /// </summary>
        public EDocIntegrator EDocIntegrator { get; private set; }

        /// <summary>
        /// 現在処理を実行可能な状態かを表す値を取得します。
        /// </summary>
        /// <value>常に true を返します。</value>
        public override bool CanAsyncLoad
        {
            // Always true. LoadMaster sets up document integration only when the base reports
            // IsAsyncLoading as false.
            get { return true; }
        }

        ///<summary>
        ///仕訳出力機能を利用するかどうかを取得設定します。
        ///</summary>
        ///<returns></returns>
        public bool IsClosingOutput { get; set; }
        /// <summary>
        /// 出力を確認するかどうかを取得設定します。
        /// </summary>
        /// <value>「true」の場合は、確認する /
        /// 「false」の場合は、確認しない。</value>
        /// <returns></returns>
        public bool IsConfirmOutput { get; set; }
        /// <summary>
        /// 出力対象の仕訳があるかどうかを示す値を取得します。
        /// </summary>
        /// <value>「true」の場合は、対象の仕訳がある /
        /// 「false」の場合は、対象の仕訳がない。</value>
        public bool HasOutputTargetJournal
        {
            // Erase and Modify remove IDs from the list, and MainFormClosing clears it after
            // printing has been chosen. So this is true only while a saved slip from this session
            // is still waiting to be printed.
            get { return m_RegisteredJournalIdList.Count > 0; }
        }

        /// <summary>
        /// 次伝票を起動するかどうかを取得設定します。
        /// </summary>
        /// <returns></returns>
        public bool IsNextKickJournal { get; set; }

        /// <summary>
        /// LoadMaster clears this list and then adds the fetched messages, so a second load
        /// replaces the list instead of adding to it.
        /// </summary>
        public List<BEJournalErrorMessage> JournalErrorMessageList { get; private set; }

        /// <summary>
        /// 明細行の削除時に確認するかどうか。
        /// </summary>
        /// <value></value>
        public bool IsLineDeleteByConfirming { get; set; }

        /// <summary>
        /// 初期部門マスタを使用するかどうか。
        /// </summary>
        protected override bool UseInitialBuMaster
        {
            get { return false; }
        }

        /// <summary>
        /// 予算残のプログラムID。
        /// </summary>
        protected override string BudgetBalanceProgramId
        {
            // Given to the base class as the program ID for budget-balance lookups on this screen.
            get { return "N310Budget"; }
        }
        #endregion

        #region 読込
        /// <summary>
        /// マスター情報を取得します。
        /// </summary>
        /// <param name="loadFixMaster"></param>
        public override void LoadMaster(bool loadFixMaster, bool loadCompAndAreaUser)
        {
            // Three fetches start without waiting: the input users, the output design catalog
            // (only when loadFixMaster is true), and the error messages. The base load and the
            // synchronous integration reads then run while they are in flight. On every exit path,
            // each BeginX is matched by an EndX, including the three early error returns, so no
            // pending call is left without its End call.
            var client = CPJournalFactory.Create();

            /// 仕訳入力者情報取得。
            var inputUserIAsyncResult = client.BeginGetInputUserList(this.ClientInfo.CallerId, null, null);

            #region データエリアの非固定マスタ情報取得                      
            // 仕訳入力画面で利用する様式として、プログラムIDがN340の様式一覧を取得する。
            Func<BusinessEntityResult<List<BECommonOutputDesignCatalog>>> getCatalogItem = () =>
            {
                var catalogCondition = new BECommonOutputDesignCondition();
                // The catalog is fetched for program ID N340, not for this screen's own ID. The
                // list it returns becomes m_OutputDesignCatalogList, which LoadOutputCondition
                // turns into format files and CreateOutputController passes on.
                catalogCondition.ProgramId = "N340";

                return CPCommonOutputDesignFactory.Create().Find(ClientInfo.CallerId, catalogCondition);
            };

            //固定マスタ情報取得スレッド。
            BusinessEntityResult<List<BECommonOutputDesignCatalog>> catalogResult = null;
            Func<BusinessEntityResult<List<BECommonOutputDesignCatalog>>> nonFixMasterAction = null;
            IAsyncResult nonFixMasterResult = null;
            if (loadFixMaster)
            {
                nonFixMasterAction =
                    () =>
                    {
                        // The lambda stores its result in the captured catalogResult, so the value
                        // can be read after EndInvoke without keeping the return value of
                        // EndInvoke.
                        catalogResult = getCatalogItem();
                        return catalogResult;
                    };

                // BeginInvoke runs the lambda on the thread pool. The later EndInvoke waits for it
                // to finish and rethrows any exception it raised, so a catalog failure by
                // exception surfaces inside LoadMaster.
                nonFixMasterResult = nonFixMasterAction.BeginInvoke(null, null);
            }
            #endregion

            #region 仕訳エラーメッセージ取得
            var client2 = CPJournalErrorMessageFactory.Create();
            // The filter uses the cached lookup with UseMode compared by Equal. The callback and
            // state arguments are null because EndFind is called directly later.
            var result = client2.BeginFind(ClientInfo.CallerId, new BEJournalErrorMessageCondition()
            {
                ByCache = true,
                UseMode = true,
                UseModeOperator = WhereQueryOperator.Equal,
            }, null, null);
            #endregion

            //基本情報の共通情報等の取得は非同期で行われる。
            base.LoadMaster(loadFixMaster, true);

            //非同期取得中でなければ、eDOC連動の設定を取得する。
            if (this.IsAsyncLoading == false)
            {
                #region eDOC連動の共通設定取得

                // This block runs only when the base load is not asynchronous. Otherwise the
                // upload settings and both integrators are not assigned in this call. The base
                // LoadMaster just above always receives true as its second argument, whatever
                // loadCompAndAreaUser holds.
                var uploadDataArea = CPEDocUploadDataAreaFactory.Create().Get(ClientInfo.CallerId);
                // The three reads here share one pattern. On an error the result goes into
                // LoadMasterResult, the pending calls are ended and their results thrown away, and
                // the method returns before assigning any later setting.
                if (uploadDataArea.Status == BusinessStatus.Error)
                {
                    LoadMasterResult = uploadDataArea;
                    if (loadFixMaster) { nonFixMasterAction.EndInvoke(nonFixMasterResult); }
                    client.EndGetInputUserList(inputUserIAsyncResult);
                    client2.EndFind(result);
                    return;
                }
                this.EDocUploadDataArea = uploadDataArea.Target;

                // eDOC連動のプログラム設定を取得します。
                BusinessEntityResult<List<BEEDocUploadSetting>> uploadSetting = CPEDocUploadSettingFactory.Create().Find(ClientInfo.CallerId, new BEEDocUploadSettingCondition
                {
                    ProgramId = this.ClientInfo.ProgramId,
                });
                if (uploadSetting.Status == BusinessStatus.Error)
                {
                    LoadMasterResult = uploadSetting;
                    if (loadFixMaster) { nonFixMasterAction.EndInvoke(nonFixMasterResult); }
                    client.EndGetInputUserList(inputUserIAsyncResult);
                    client2.EndFind(result);
                    return;
                }
                // SingleOrDefault gives null when this program has no upload setting. It throws if
                // more than one setting matches the ProgramId.
                this.EDocUploadSetting = uploadSetting.Target.SingleOrDefault();

                var dataArea = CPCommonDataAreaFactory.Create().Find(ClientInfo.CallerId, new BECommonDataAreaCondition
                {
                    Name = ClientInfo.CallReceiver.LogOnDataArea,
                });
                if (dataArea.Status == BusinessStatus.Error)
                {
                    LoadMasterResult = dataArea;
                    if (loadFixMaster) { nonFixMasterAction.EndInvoke(nonFixMasterResult); }
                    client.EndGetInputUserList(inputUserIAsyncResult);
                    client2.EndFind(result);
                    return;
                }
                // The data area is matched by the logged-on area name. The result may be null and
                // is passed unchanged to CreateLinkArea.
                var area = dataArea.Target.SingleOrDefault();

                // メイン画面のイベントハンドラを設定する。
                {
                    // Both integrators get the same URL, account, settings, link area and
                    // handlers. This one serves the screen: its jobs run with ShowUI.Yes, and
                    // ItemsAdded and Items_CollectionChanged act only when this instance is the
                    // sender.
                    EDocIntegrator integratorForController = new EDocIntegrator(EDocUploadDataArea.Url, ClientInfo.CallReceiver.GetIntegrationAccount(), this.MainForm);
                    integratorForController.ClientInfo = ClientInfo;
                    integratorForController.UploadDataArea = EDocUploadDataArea;
                    integratorForController.UploadSetting = EDocUploadSetting;
                    integratorForController.LinkArea = EDocIntegrationTools.CreateLinkArea(this.XComp.Comp, EDocUploadDataArea, area);
                    integratorForController.ItemJobStart += this.EDocIntegrator_ItemJobStart;
                    integratorForController.ItemJobCompleted += this.EDocIntegrator_ItemJobCompleted;
                    integratorForController.ItemUnLinkStart += this.EDocIntegrator_ItemUnLinkStart;
                    integratorForController.ItemsUnLinked += this.EDocIntegrator_ItemsUnLinked;
                    integratorForController.Items.CollectionChanged += this.EDocIntegrator_Items_CollectionChanged;
                    integratorForController.ItemsAdded += this.EDocIntegrator_ItemsAdded;

                    EDocIntegrator = integratorForController;
                }

                // ワーカースレッド用のイベントハンドラを設定する。
                {
                    // This one is used only by the background create, with ShowUI.Auto. Because it
                    // is separate, the worker can clear and refill its Items without touching the
                    // list the screen shows and counts.
                    EDocIntegrator integratorForWorker = new EDocIntegrator(EDocUploadDataArea.Url, ClientInfo.CallReceiver.GetIntegrationAccount(), this.MainForm);
                    integratorForWorker.ClientInfo = ClientInfo;
                    integratorForWorker.UploadDataArea = EDocUploadDataArea;
                    integratorForWorker.UploadSetting = EDocUploadSetting;
                    integratorForWorker.LinkArea = EDocIntegrationTools.CreateLinkArea(this.XComp.Comp, EDocUploadDataArea, area);
                    integratorForWorker.ItemJobStart += this.EDocIntegrator_ItemJobStart;
                    integratorForWorker.ItemJobCompleted += this.EDocIntegrator_ItemJobCompleted;
                    integratorForWorker.ItemUnLinkStart += this.EDocIntegrator_ItemUnLinkStart;
                    integratorForWorker.ItemsUnLinked += this.EDocIntegrator_ItemsUnLinked;
                    integratorForWorker.Items.CollectionChanged += this.EDocIntegrator_Items_CollectionChanged;
                    integratorForWorker.ItemsAdded += this.EDocIntegrator_ItemsAdded;

                    m_EDocIntegratorForWorker = integratorForWorker;
                }

                #endregion
            }

            //固定マスタ情報処理待ち処理。
            if (loadFixMaster)
                nonFixMasterAction.EndInvoke(nonFixMasterResult);

            #region 諸情報結果取得
            // Results are collected only now, so the remote calls overlap the synchronous work
            // above. The input-user error is checked before the error-message error, so only the
            // first failure ends up in LoadMasterResult.
            var inputUserResult = client.EndGetInputUserList(inputUserIAsyncResult);

            var journalErrorMessageResult = client2.EndFind(result);
            #endregion

            #region エラーチェック
            if (inputUserResult.Status == BusinessStatus.Error)
            {
                LoadMasterResult = inputUserResult;
                return;
            }
            if (journalErrorMessageResult.Status == BusinessStatus.Error)
            {
                LoadMasterResult = journalErrorMessageResult;
                return;
            }
            #endregion

            #region 様式情報取得
            // When loadFixMaster is false, the catalog is not fetched again and
            // m_OutputDesignCatalogList keeps its earlier value.
            if (loadFixMaster)
            {
                //固定マスタ情報が取得できていることを確認。
                if (catalogResult.Status == BusinessStatus.Error)
                {
                    LoadMasterResult = catalogResult;
                    return;
                }

                m_OutputDesignCatalogList = catalogResult.Target;
            }
            #endregion

            #region 仕訳入力者情報取得

            // The list is refilled in place rather than replaced. Create and Modify later append
            // the logged-on user's ID if it is missing, so Search and the output conditions also
            // list people who entered slips in this session.
            this.m_InputUserList.Clear();
            this.m_InputUserList.AddRange(inputUserResult.BusinessValue);

            #endregion

            #region 仕訳エラーメッセージ取得

            this.JournalErrorMessageList.Clear();
            this.JournalErrorMessageList.AddRange(journalErrorMessageResult.Target);

            #endregion

        }

        /// <summary>
        /// キャッシュのマスター情報を更新します。
        /// </summary>
        /// <param name="loadFixMaster">固定マスタ情報取得するかどうか</param>
        /// <param name="loadComp">会社情報取得するかどうか</param>
        public override void SyncCacheMaster(bool loadFixMaster, bool loadComp)
        {
            // Starts the error-message cache sync, runs the base sync meanwhile, then waits for
            // the first. A failure the base already stored in SyncMasterResult wins. The
            // error-message sync failure is stored only when the base had none.
            var cacheClient = CPJournalErrorMessageFactory.Create();

            var syncCacheResult = cacheClient.BeginSyncCache(ClientInfo.CallerId, null, null);

            //仕訳入力特有のキャッシュ以外を取得。
            base.SyncCacheMaster(loadFixMaster, loadComp);

            var result = cacheClient.EndSyncCache(syncCacheResult);
            if (this.SyncMasterResult != null && this.SyncMasterResult.Status == BusinessStatus.Error)
                return;

            if (result.Status == BusinessStatus.Error)
            {
                this.SyncMasterResult = result;
                return;
            }
        }

        /// <summary>
        /// 更新マスタ情報を取得します。
        /// </summary>
        /// <returns></returns>
        private bool SyncCacheMasterRefresh()
        {
            //キャッシュクライアントを作成する。
            var kmkSync = CPKmkFactory.Create();
            // Syncs the account and sub-account caches, and the department cache when departments
            // are managed, all in parallel. It shows the first failure in list order (account,
            // sub-account, department) in an error box and returns false. It returns true when
            // every sync that ran succeeded.
            var hojoSync = CPHojoFactory.Create();
            var buSync = CPBuFactory.Create();

            IAsyncResult kmkIAsyncResult = null, hojoAsyncResult = null, buIAsyncResult = null;

            //科目の同期キャッシュを取得する。

            kmkIAsyncResult = kmkSync.BeginSyncCache(this.MainForm.CallerId, null, null);

            //補助の同期キャッシュを取得する。

            hojoAsyncResult = hojoSync.BeginSyncCache(this.MainForm.CallerId, null, null);

            //部門の同期キャッシュを取得する。
            if (this.XComp.Comp.BuManageMode != BuManageMode.NotManage)
            {
                // Skipped when the company does not manage departments. buIAsyncResult then stays
                // null, EndSyncCache is not called for it, and buResult stays null.
                buIAsyncResult = buSync.BeginSyncCache(this.MainForm.CallerId, null, null);
            }

            var kmkResult = kmkSync.EndSyncCache(kmkIAsyncResult);

            var hojoResult = hojoSync.EndSyncCache(hojoAsyncResult);

            BusinessResult buResult = null;
            if (buIAsyncResult != null)
            {
                buResult = buSync.EndSyncCache(buIAsyncResult);
            }

            var clientResults = new List<BusinessResult>() { kmkResult, hojoResult, buResult };
            // The Where clause drops the null department result. The loop returns on its first
            // item, so only one error box appears even when several syncs failed.
            foreach (var clientResult in clientResults.Where(target => target != null && target.Status == BusinessStatus.Error))
            {
                TormetoBusinessErrorBox.Show(this.MainForm, clientResult, ClientInfo.Caption);

                return false;
            }

            return true;
        }
        #endregion

        #region エントリ操作
        /// <summary>
        /// 新規登録に使用する初期化された仕訳を取得します。
        /// </summary>
        /// <returns></returns>
        public override BEInputSlip CreateInitialEntity()
        {
            // Starts from the base initial slip. The approval mode picks Temporary or Registered.
            // The manager is the selected manager when one is set and unlocked, otherwise the
            // user's default manager. The date is DefaultDate, and the detail rows are padded to
            // six.
            DataCount = 0;
            BEInputSlip beJournal = base.CreateInitialEntity();

            //税額計算再計算フラグ(税込金額をもとに消費税金額を設定した時は、[False])
            beJournal.TaxOrgMoneyCalcedByAs = false;

            //ステータス
            //「承認ルートなし」なら、正式に
            //承認ルートありなら、下書きに
            if (base.XComp.Comp.JournalApprovalMode == JournalApprovalMode.Approval)
            {
                beJournal.Header.State = JournalState.Temporary;//下書き              
            }
            else
            {
                beJournal.Header.State = JournalState.Registered;//正式
            }

            //管理設定
            if (base.Mgr != null && base.Mgr.MgrLockType == MasterLockType.None)
            {
                //選択中の管理がロックされていない
                beJournal.Header.MgrId = base.MgrId;
            }
            else
            {
                //ログオンユーザの初期管理
                beJournal.Header.MgrId = base.LogOnUser.InitMgrId;
            }

            // Marks the slip as entered on this screen. InitSearchCondition limits searches to the
            // same InputProgramClass, so navigation here only finds slips entered this way.
            beJournal.Header.InputProgramClass = InputProgramClass.Keiri;

            /// 指定日付
            beJournal.Header.Date = base.DefaultDate;

            /// 明細を6行まで増やし。
            for (int i = 6 - beJournal.DataList.Count, j = 0; j < i; j++)
            {
                // The loop pads the rows up to six. With 2 rows, i is 4 and four blank rows are
                // added. With 6 or more rows, i is zero or negative and nothing is added or
                // removed. Each new row takes the company's tax calculation mode for both the
                // debit and credit side.
                beJournal.DataList.Add(new BEInputSlipData() { DrTaxCalcMode = base.XComp.Comp.TaxCalcMode, CrTaxCalcMode = base.XComp.Comp.TaxCalcMode });
            }
            // Called after padding so that the added rows are included.
            beJournal.SetDataLineNumber();

            return beJournal;
        }

        /// <summary>
        /// アクティブな仕訳を更新します。
        /// </summary>
        /// <returns></returns>
        public override void UpdateActiveEntity(BEInputSlip activeEntity, SlipState slipState)
        {
            //税額計算再計算フラグ(税込金額をもとに消費税金額を設定した時は、[False])
            activeEntity.TaxOrgMoneyCalcedByAs = false;

            //ステータス
            //「承認ルートなし」なら正式、「承認ルートあり」なら下書き
            if (base.Comp.JournalApprovalMode == JournalApprovalMode.Approval)
            {
                activeEntity.Header.State = JournalState.Temporary;//下書き              
            }
            else
            {
                activeEntity.Header.State = JournalState.Registered;//正式
            }
            
            // The state is set from the approval mode before the base call, so every slip passed
            // in, including search results and server replies, gets Temporary or Registered
            // written to its header.
            base.UpdateActiveEntity(activeEntity, slipState);

            // Set from the slip just passed in. JournalCopy later sets it again from the copy's
            // number, which is 0.
            base.JournalNumber = activeEntity.Header.Number;
        }
        /// <summary>
        /// 仕訳ラベル変更を行います。
        /// </summary>
        /// <param name="beJournalLabel">更新対象の仕訳ラベル</param>
        /// <param name="row"></param>
        /// <returns>O.K:true,NG:false</returns>
        public override bool ModifyLabel(BEJournalLabel beJournalLabel, int row)
        {
            // Saves the label on the server, then copies the returned UpdateTime and label onto
            // both the selected and the edited slip and onto the grid row. This keeps both slips
            // in line with the server's header time.
            var result = CPJournalFactory.Create().ModifyLabel(this.ClientInfo.CallerId, beJournalLabel, this.XComp);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, result, this.MainForm.ProgramName);                
                return false;
            }

            //伝票ヘッダの更新日時を更新.
            base.SelectedEntity.Header.UpdateTime = result.Target.UpdateTime;
            //ラベル名を更新
            var selectedData = base.SelectedEntity.DataList.Find(target => target.RemId == result.Target.Id);
            // Rows are matched by RemId against the returned Id. When no row matches, that copy
            // keeps its old label, but the header time is still updated.
            if (selectedData != null)
            {
                selectedData.LabelId = result.Target.LabelId;
                selectedData.LabelString = result.Target.LabelString;
            }

            //伝票ヘッダの更新日時を更新.
            base.ModifiedEntity.Header.UpdateTime = result.Target.UpdateTime;
            //ラベル名を更新
            var modifiedData = base.ModifiedEntity.DataList.Find(target => target.RemId == result.Target.Id);
            if (modifiedData != null)
            {
                modifiedData.LabelId = result.Target.LabelId;
                modifiedData.LabelString = result.Target.LabelString;
            }

            //ラベル名を更新
            this.MainForm.UpdateLocalLabel(result.Target, row);

            return true;
        }

        /// <summary>
        /// 相手科目摘要の変更を行います。
        /// </summary>
        /// <param name="journalIntran">更新対象の相手科目摘要</param>
        /// <param name="row"></param>
        /// <returns>O.K:true,NG:false</returns>
        public override bool ModifyInTranName(BEJournalInTran journalIntran, int row)
        {
            // Same flow as ModifyLabel, but only InTranType is copied to the matching row of each
            // slip and to the grid.
            var result = CPJournalFactory.Create().ModifyInTran(this.ClientInfo.CallerId, journalIntran);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, result, this.MainForm.ProgramName);
                return false;
            }

            //伝票ヘッダの更新日時を更新.
            base.SelectedEntity.Header.UpdateTime = result.Target.UpdateTime;
            //PCA相手科目摘要の変更を更新
            var selectedData = base.SelectedEntity.DataList.Find(target => target.RemId == result.Target.Id);
            if (selectedData != null)
            {
                selectedData.InTranType = result.Target.InTranType;
            }

            //伝票ヘッダの更新日時を更新.
            base.ModifiedEntity.Header.UpdateTime = result.Target.UpdateTime;
            //PCA相手科目摘要の変更を更新
            var modifiedData = base.ModifiedEntity.DataList.Find(target => target.RemId == result.Target.Id);
            if (modifiedData != null)
            {
                modifiedData.InTranType = result.Target.InTranType;
            }

            //PCA相手科目摘要の変更を更新
            this.MainForm.UpdateLocalInTran(result.Target, row);

            return true;
        }

        /// <summary>
        /// 相手科目摘要の一括変更を行います。
        /// </summary>
        /// <param name="journalInTran">更新対象の相手科目摘要</param>
        /// <param name="row"></param>
        /// <returns>O.K:true,NG:false</returns>
        public override bool BatchModifyInTranName(BEJournalInTran journalInTran, int row)
        {
            // Batch version. The server returns one InTranType, which is then written to the
            // filled rows and to the edited row of both slips.
            var result = CPJournalFactory.Create().BatchModifyInTran(this.ClientInfo.CallerId, journalInTran);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, result, this.MainForm.ProgramName);
                return false;
            }

            //伝票ヘッダの更新日時を更新.
            base.SelectedEntity.Header.UpdateTime = result.Target.UpdateTime;
            //PCA相手科目摘要の一括変更を更新
            for (int i = 0; i < base.SelectedEntity.DataList.Count; i++)
            {
                BEInputSlipData data = base.SelectedEntity.DataList[i];
                // A row is skipped when all its account, sub-account and Sho IDs and both amounts
                // are zero, unless it is row itself. For example, with rows 0 and 1 filled and row
                // 3 blank, row = 3 updates rows 0, 1 and 3 and leaves the other blank rows alone.
                if (data.DrKmkId == 0 && data.CrKmkId == 0 &&
                    data.DrHojoId == 0 && data.CrHojoId == 0 &&
                    data.DrShoId == 0 && data.CrShoId == 0 &&
                    data.DrMoney == 0 && data.CrMoney == 0 &&
                    row != i)
                    continue;
                data.InTranType = result.Target.InTranType;
            }

            //伝票ヘッダの更新日時を更新.
            base.ModifiedEntity.Header.UpdateTime = result.Target.UpdateTime;
            for (int i = 0; i < base.ModifiedEntity.DataList.Count; i++)
            {
                BEInputSlipData data = base.ModifiedEntity.DataList[i];
                if (data.DrKmkId == 0 && data.CrKmkId == 0 &&
                    data.DrHojoId == 0 && data.CrHojoId == 0 &&
                    data.DrShoId == 0 && data.CrShoId == 0 &&
                    data.DrMoney == 0 && data.CrMoney == 0 &&
                    row != i)
                    continue;
                data.InTranType = result.Target.InTranType;
            }

            //PCA相手科目摘要の変更を更新
            this.MainForm.UpdateLocalInTranAll(result.Target, row);

            return true;
        }

        /// <summary>
        /// 登録を行います。
        /// </summary>
        /// <param name="isShowMessage"></param>
        /// <param name="tryAsyncRegister"></param>
        /// <returns></returns>
        public bool Save(bool isShowMessage, bool tryAsyncRegister)
        {
            // Chooses the path by client state. Any state other than New or Modify returns false
            // without saving. EndChanged runs only on success, so a failed save leaves change
            // tracking as it was.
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

            if (result)
            {
                this.EndChanged();
            }

            return result;
        }
        
        /// <summary>
        /// 登録を行います。
        /// </summary>
        /// <param name="isShowMessage"></param>
        /// <returns></returns>
        public override bool Save(bool isShowMessage)
        {
            // The base-class overload always passes false for tryAsyncRegister, so it never takes
            // the background path.
            return Save(isShowMessage, false);
        }

        /// <summary>
        /// 非同期登録を開始する。
        /// </summary>
        private void DoAsyncCreate()
        {
            //非同期処理表示。
            this.MainForm.ShowWorkerState();

            // ShowWorkerState runs first on the UI thread because CreateCallback hides it again.
            // The state argument is null since the callback reads m_JournalWorkerState directly,
            // and the callback runs on a thread-pool thread.
            CreateAction.BeginInvoke(m_JournalWorkerState, this.CreateCallback, null);
        }

        /// <summary>
        /// 非同期仕訳登録。
        /// </summary>
        /// <param name="journalWorkerState"></param>
        private void CreateFromWorker(JournalWorkerState journalWorkerState)
        {
            // Runs off the UI thread. It creates the slip, stores the result on the worker state
            // and, when upload is enabled, uploads the captured document items through the worker
            // integrator. Exceptions are stored in WorkerException instead of being thrown,
            // because CreateCallback reads that field first. An exception escaping a BeginInvoke
            // target would only come back at EndInvoke.
            try
            {
                /// 仕訳登録を行う。
                var result = CPJournalFactory.Create().Create(this.ClientInfo.CallerId, journalWorkerState.ModifiedEntity);
                journalWorkerState.Result = result;

                //仕訳登録が失敗。
                if (journalWorkerState.Result.Status == BusinessStatus.Error)
                {
                    // A server error leaves Result set with Status Error, and CreateCallback then
                    // routes it to ShowWorkerError.
                    return;
                }

                var uploadDataArea = false;
                var integrator = default(EDocIntegrator);
                
                // The enabled flag and the worker integrator are read together under m_EDocObject.
                // The code here takes this lock nowhere else.
                lock (this.m_EDocObject)
                {
                    uploadDataArea = this.EDocUploadDataArea.Enabled;
                    integrator = this.m_EDocIntegratorForWorker;
                }
                
                if (uploadDataArea == true)
                {
                    // Clearing and then adding makes the worker integrator hold exactly the items
                    // copied when the save started, not items the screen added afterwards.
                    integrator.Items.Clear();
                    integrator.Items.AddRange(journalWorkerState.ModifiedDocumentItemList);

                    var lowerRightPoint = Point.Empty;
                    // Invoke reads PanelLowerRightPoint on the UI thread and waits for it. The
                    // callback then places the window with its lower-right corner at that point.
                    // For example, the point (800, 600) with a 300×200 window gives the location
                    // (500, 400).
                    this.MainForm.Invoke(new Action(() =>
                    {
                        lowerRightPoint = this.MainForm.PanelLowerRightPoint;
                    }));
                    // The header passed here comes back as UserState in ItemJobStart,
                    // ItemJobCompleted and the unlink handlers. They cast it to BEInputSlipHeader
                    // and do nothing when the cast fails.
                    integrator.BatchJob(journalWorkerState.Result.Target.Header.Clone(), ShowUI.Auto, (args) =>
                    {
                        args.Location = new Point(lowerRightPoint.X - args.Size.Width, lowerRightPoint.Y - args.Size.Height);
                    });
                    integrator.JoinBatchJob();
                }
            }
            catch (Exception ex)
            {
                journalWorkerState.WorkerException = ex;
            }

        }

        /// <summary>
        /// 非同期仕訳登録失敗時のエラーメッセージを表示する。
        /// </summary>
        /// <param name="journalWorkerState"></param>
        private void ShowWorkerError(JournalWorkerState journalWorkerState)
        {
            // Runs on the UI thread through Invoke. After the warning it relaunches this same
            // program with a KickInfoJournalError holding the original slip, the failed edit, the
            // server result, the lock record and the documents.
            // InitializeLaunchedByClient_LaunchedByErrorJournal uses these to restore the edit.
            this.MainForm.ShowExclamationMessage(string.Format(JournalCommonMessage.Exclamation.RegistrationFailure, this.MasterName));

            //仕訳連携エラー伝票照会情報を作成。
            KickInfoJournalError kickInfo = new KickInfoJournalError();
            kickInfo.SelectedInputSlip = journalWorkerState.SelectedEntity;
            kickInfo.ErrorInputSlip = journalWorkerState.ModifiedEntity;
            kickInfo.ErrorResult = journalWorkerState.Result;
            kickInfo.JournalLockRecord = journalWorkerState.JournalLock;
            kickInfo.ModifiedDocumentItemList = journalWorkerState.ModifiedDocumentItemList;
            ClientInfo.LaunchClient(ClientInfo.ProgramId, kickInfo, true);
        }

        /// <summary>
        /// 非同期仕訳登録コールバックメソッド。
        /// </summary>
        /// <param name="result"></param>
        private void CreateCallback(IAsyncResult result)
        {
            // Runs on a thread-pool thread when CreateFromWorker returns. A stored exception hides
            // the busy display, clears the worker field so AsyncRegistorType goes back to None,
            // and goes to ShowMainFormException instead of being rethrown.
            if (m_JournalWorkerState.WorkerException != null)
            {
                var workerException = m_JournalWorkerState.WorkerException;
                this.MainForm.Invoke(new Action(this.MainForm.HideWorkerState));
                // Cleared before the exception is shown, so AsyncRegistorType already reads None
                // while the message is displayed.
                m_JournalWorkerState = null;
                ShowMainFormException(workerException);
                return;
            }

            //主画面一時ロック解除。
            this.MainForm.Invoke(new Action(this.MainForm.HideWorkerState));

            // Kept in a local before the field is cleared, so the rest of the callback can use it
            // while AsyncRegistorType already reports None. Success here means Result is not null
            // and its Status is None.
            var journalWorkerState = m_JournalWorkerState;
            //ワーカー状態情報破棄。
            m_JournalWorkerState = null;

            //仕訳登録成功なら。
            if (journalWorkerState.Result != null && journalWorkerState.Result.Status == BusinessStatus.None)
            {
                //登録した仕訳ID記録。
                m_RegisteredJournalIdList.Add(journalWorkerState.Result.Target.Header.Id);

                //自動採番なら。
                if (this.AutoNumberMode == true)
                {
                    //仕訳情報表示フォーマット。
                    var number = StringTool.PadLeftSpace(journalWorkerState.Result.Target.Header.Number.ToString(),
                                                         Convert.ToInt32(Math.Log10(99999)));
                    // Math.Log10(99999) is about 4.99999, which Convert.ToInt32 rounds to 5, so
                    // width 5 is passed to PadLeftSpace. A number such as 123 needs two more
                    // characters to reach that width.
                    this.MainForm.Invoke(new Action<string>(this.MainForm.SetHeaderLabelInfoMessage), string.Format("前回登録伝票番号 [{0}]", number));
                }

                //最終入力日付を更新。
                base.LastJournalDate = journalWorkerState.ModifiedEntity.Header.Date;

                //仕訳登録は成功。しかし関連処理にエラーあり。 
                if (journalWorkerState.ExistsRelatedError())
                {
                    // Reached only after a successful save whose unlock or link step recorded an
                    // error. ShowWorkerRelatedError shows it on the UI thread.
                    this.MainForm.Invoke(new Action<JournalWorkerState>(ShowWorkerRelatedError), journalWorkerState);
                }
            }
            else
            {
                // A null Result or any status other than None relaunches the program in error mode
                // through ShowWorkerError.
                this.MainForm.Invoke(new Action<JournalWorkerState>(ShowWorkerError), journalWorkerState);
            }
        }

        /// <summary>
        /// 伝票登録を行います。
        /// </summary>
        /// <param name="isShowMessage"></param>
        /// <param name="tryAsyncRegister"></param>
        /// <returns></returns>
        private bool Create(bool isShowMessage, bool tryAsyncRegister)
        {
            // 非同期伝票登録中に再度登録しようとした。
            if (this.AsyncRegistorType != AsyncRegistorType.None)
            {
                // Only one JournalWorkerState exists, so a second background save would overwrite
                // the first. The check also blocks the synchronous path while a background save
                // runs.
                this.MainForm.ShowExclamationMessage("登録中のため登録を実行できません。");

                // 処理を中断。
                return false;
            }

            // Refused while the worker integrator's batch is still running, because
            // CreateFromWorker clears and refills that integrator's Items.
            if (this.m_EDocIntegratorForWorker.BatchJobStatus == BatchJobStatus.Running)
            {
                this.MainForm.ShowExclamationMessage("TORMETO eDOC 連動の画面を閉じてから実行してください。");
                return false;
            }

            // The base Create result decides whether to go on. When it is false, the edited slip
            // has not yet been trimmed by AdjustData.
            bool bResult = base.Create(isShowMessage);
            if (bResult == false)
                return false;

            try
            {
                /// 不要な明細が発生する可能性があるので、ここで修正。
                this.AdjustData(base.ModifiedEntity, false);

                // 伝票番号が変更されたかどうかを設定する。
                this.ModifiedEntity.ChangeJournalNumber = (base.ModifiedEntity.Header.Number != base.JournalNumberOriginal);

                // By this point AdjustData has removed blank rows using the narrow test, which
                // ignores labels, Number1, Number2 and InTranType. ChangeJournalNumber records
                // whether the number differs from JournalNumberOriginal. the stays null on the
                // background path, which returns before it is read.
                BEInputSlip the = null;

                /// 確定仕訳実行処理。
                if (tryAsyncRegister && m_IsAsyncRegister && this.IsLaunchedByClient == false)
                {
                    // The condition requires the caller's request, the profile setting and no
                    // launch by another client. The worker state takes the current selected and
                    // edited slips plus a new list built from the document items. The new list
                    // matters because the finally block clears m_ModifiedDocumentItemList right
                    // after this.
                    m_JournalWorkerState = new JournalWorkerState();

                    m_JournalWorkerState.SelectedEntity = base.SelectedEntity;

                    m_JournalWorkerState.ModifiedEntity = base.ModifiedEntity;

                    m_JournalWorkerState.ModifiedDocumentItemList = new List<DocumentItem>(this.m_ModifiedDocumentItemList);

                    //非同期登録を開始する。
                    DoAsyncCreate();

                    //新規仕訳入力項目を表示。
                    var beJournal = CreateInitialEntity();
                    // The screen switches to a fresh slip before the server answers, so the user
                    // can keep entering. The result is handled later in CreateCallback. The report
                    // and error-journal close steps below are not reached on this path, but the
                    // finally block still runs.
                    UpdateActiveEntity(beJournal, beJournal.SlipState);

                    return true;
                }
                else
                {

                    // Synchronous path. The slip the server returns supplies the new Id, used for
                    // the registered list and the upload, and the number shown on the header
                    // label.
                    var result = CPJournalFactory.Create().Create(this.ClientInfo.CallerId, base.ModifiedEntity);
                    if (result.Status == BusinessStatus.Error)
                    {
                        TormetoBusinessErrorBox.Show(this.MainForm, result, this.MainForm.ProgramName);
                        return false;
                    }
                    the = result.Target;

                    m_RegisteredJournalIdList.Add(the.Header.Id);

                    // Uploads through the screen integrator with ShowUI.Yes, on the UI thread,
                    // unlike the worker path, which uses ShowUI.Auto.
                    if (this.EDocUploadDataArea.Enabled)
                    {
                        this.EDocIntegrator.BatchJob(the.Header.Clone(), ShowUI.Yes, null);
                        this.EDocIntegrator.JoinBatchJob();
                    }

                    //入力者記録。
                    if (m_InputUserList.Exists(inputUserId => inputUserId == this.LogOnUser.Id) == false)
                    {
                        // Added only once per user, so Search and the output conditions can offer
                        // this user as an input user.
                        m_InputUserList.Add(this.LogOnUser.Id);
                    }

                    //最終入力日付を更新。
                    base.LastJournalDate = base.ModifiedEntity.Header.Date;

                    /// 自動採番なら。
                    if (this.AutoNumberMode == true)
                    {
                        var number = StringTool.PadLeftSpace(the.Header.Number.ToString(),
                                                             Convert.ToInt32(Math.Log10(99999)));
                        this.MainForm.Invoke(new Action<string>(this.MainForm.SetHeaderLabelInfoMessage), string.Format("前回登録伝票番号 [{0}]", number));
                    }

                    //新規仕訳入力項目を表示。
                    var beJournal = CreateInitialEntity();
                    UpdateActiveEntity(beJournal, beJournal.SlipState);
                }

                //他の帳票から起動されたなら、帳票クライアント通知して、自分を閉じる。
                if (IsLaunchedByReport)
                {
                    // When the form was opened from a report, the saved slip is sent back to the
                    // launching program and the form closes. On this path the fresh slip set just
                    // above is never shown.
                    MainForm.FocusOut();
                    ClientInfo.UpdateMultipleClients(new[] { LaunchedByReportProgramId }, the.Clone());
                    MainForm.Close();
                    return true;
                }
                // 仕訳連携エラー処理より起動された。
                else if (IsLaunchedByErrorJournal)
                {
                    MainForm.FocusOut();
                    // In error mode the saved slip is sent to the program found in
                    // InvocationChain. NotifyUpdate in that program then shows the saved number.
                    ClientInfo.UpdateMultipleClients(new[] { ClientInfo.InvocationChain.ProgramId }, the.Clone());
                    MainForm.Close();
                    return true;
                }
            }
            finally
            {
                // Runs on every exit, whether success, failure or exception, so attachments
                // collected for this save never carry over to the next slip. The background path
                // has already made its own list from them.
                m_ModifiedDocumentItemList.Clear();
            }

            return true;
        }

        /// <summary>
        /// 新規登録を行います。
        /// </summary>
        /// <returns></returns>
        protected override bool Create(bool isShowMessage)
        {
            return Create(isShowMessage, false);
        }

        /// <summary>
        /// 非同期仕訳修正。
        /// </summary>
        /// <param name="journalWorkerState"></param>
        private void ModifyFromWorker(JournalWorkerState journalWorkerState)
        {
            // Modify is called with true as the third argument, the same as the synchronous path.
            // Unlike CreateFromWorker, no integrator batch runs here. Exceptions are stored for
            // ModifyCallback in the same way.
            try
            {
                //仕訳修正を行う。
                var result = CPJournalFactory.Create().Modify(this.ClientInfo.CallerId, journalWorkerState.ModifiedEntity, true);
                journalWorkerState.Result = result;
                var status = journalWorkerState.Result.Status;
            }
            catch (Exception ex)
            {
                journalWorkerState.WorkerException = ex;
            }
        }

        /// <summary>
        /// 非同期仕訳修正コールバックメソッド。
        /// </summary>
        /// <param name="asyncResult"></param>
        private void ModifyCallback(IAsyncResult asyncResult)
        {
            // Mirrors CreateCallback. The difference is that success means a non-null Result and
            // Result.Target rather than Status None, and the displayed slip may be refreshed.
            if (m_JournalWorkerState.WorkerException != null)
            {
                var workerException = m_JournalWorkerState.WorkerException;
                MainForm.Invoke(new Action(() => MainForm.HideWorkerState()));
                m_JournalWorkerState = null;
                ShowMainFormException(workerException);
                return;
            }

            //主画面一時ロック解除。
            MainForm.Invoke(new Action(() => MainForm.HideWorkerState()));

            var workerState = m_JournalWorkerState;
            //ワーカー状態情報破棄。
            m_JournalWorkerState = null;

            //仕訳登録成功なら。
            if (workerState.Result != null && workerState.Result.Target != null)
            {
                //登録した仕訳ID記録。
                m_RegisteredJournalIdList.RemoveAll(targetId => targetId == workerState.Result.Target.Header.OrgId || targetId == workerState.Result.Target.Header.OldId);
                // Removing entries matching OrgId or OldId and then adding the new Id keeps one
                // entry per edited slip. For example, if the list holds 10 and the modify returns
                // Id 11 with OldId 10, the list ends up holding 11.
                m_RegisteredJournalIdList.Add(workerState.Result.Target.Header.Id);

                if (m_InputUserList.Exists(inputUserId => inputUserId == this.LogOnUser.Id) == false)
                {
                    m_InputUserList.Add(this.LogOnUser.Id);
                }

                //主画面に表示されている仕訳が修正した仕訳なら、表示を更新する。
                if (base.SelectedEntity == workerState.ModifiedEntity)
                {
                    // Refreshed only when base.SelectedEntity compares equal (==) to the slip that
                    // was sent to the worker. This callback runs on a thread-pool thread, so
                    // InvokeRequired is normally true and the update goes through Invoke.
                    if (MainForm.InvokeRequired)
                        MainForm.Invoke(new Action<BEInputSlip, SlipState>(UpdateActiveEntity), workerState.Result.Target, workerState.Result.Target.SlipState);
                    else
                        UpdateActiveEntity(workerState.Result.Target, workerState.Result.Target.SlipState);
                }

                //仕訳登録は成功。しかし関連処理にエラーあり。
                if (workerState.ExistsRelatedError())
                {
                    MainForm.Invoke(new Action<JournalWorkerState>(ShowWorkerRelatedError), workerState);
                }
            }
            else
            {
                MainForm.Invoke(new Action<JournalWorkerState>(ShowWorkerError), workerState);
            }
        }

        /// <summary>
        /// 非同期修正を開始する。
        /// </summary>
        private void DoAsyncModify()
        {
            //非同期処理表示。
            this.MainForm.ShowWorkerState();

            // Same pattern as DoAsyncCreate, with ModifyCallback handling the completion.
            ModifyAction.BeginInvoke(m_JournalWorkerState, ModifyCallback, null);
        }

        /// <summary>
        /// 伝票修正を行います。
        /// </summary>
        /// <param name="isShowMessage"></param>
        /// <returns></returns>
        /// <param name="tryAsyncRegister"></param>
        private bool Modify(bool isShowMessage, bool tryAsyncRegister)
        {
            // 非同期伝票登録中に再度登録しようとした。
            if (this.AsyncRegistorType != AsyncRegistorType.None)
            {
                // Same guard as Create: an edit cannot start while a background save still holds
                // m_JournalWorkerState.
                this.MainForm.ShowExclamationMessage("登録中のため登録を実行できません。");

                // 処理を中断。
                return false;
            }

            bool bResult = base.Modify(isShowMessage);
            if (bResult == false)
                return false;

            try
            {
                BEInputSlip the = null;
                /// 余分な明細を除いて比較する。
                this.AdjustData(base.SelectedEntity, true);
                // Both slips are trimmed with the full test, which counts label, Number1, Number2
                // and InTranType, before Equals. Rows that differ only by being blank therefore do
                // not count as a change. These calls change both DataLists in place.
                this.AdjustData(base.ModifiedEntity, true);
                if (base.SelectedEntity.Equals(base.ModifiedEntity) == false)
                {
                    /// 余分な明細を除去。
                    this.AdjustData(base.SelectedEntity, true);

                    // The selected slip is trimmed again and compared again. If the two now match,
                    // true is returned without saving or unlocking, and the finally block still
                    // clears the pending documents.
                    if (base.SelectedEntity.Equals(base.ModifiedEntity) == true)
                    {
                        /// 変更がなければ終了。
                        return true;
                    }
                    // Before this branch or the synchronous one, the edited slip is trimmed again
                    // with the narrow test. This drops rows that hold only a label, numbers or
                    // InTranType, which the comparison above had kept.
                    if (tryAsyncRegister && m_IsAsyncRegister && this.IsLaunchedByClient == false)
                    {
                        /// 余分な明細を消去。
                        this.AdjustData(base.ModifiedEntity, false);

                        //ワーカー状態情報。
                        m_JournalWorkerState = new JournalWorkerState();
                        // JournalLock carries the exclusive record to the worker. ShowWorkerError
                        // passes it on, so an error-mode relaunch takes over the same lock.
                        m_JournalWorkerState.SelectedEntity = base.SelectedEntity;
                        m_JournalWorkerState.ModifiedEntity = base.ModifiedEntity;
                        m_JournalWorkerState.JournalLock = base.ExclusiveRecord;

                        //非同期修正を開始する。
                        DoAsyncModify();

                        // The controller drops its reference right after the worker starts, so the
                        // lock is now held only through the worker state.
                        base.ExclusiveRecord = null;

                        this.MainForm.ChangeReferState();

                        //入力項目をクリアして切り替え。
                        UpdateActiveEntity(base.ModifiedEntity, base.ModifiedEntity.SlipState);
                        // The edited slip is shown in reference state straight away.
                        // ModifyCallback later replaces it with the server's version if it is
                        // still displayed.
                        base.IsEditing = false;

                        return true;
                    }
                    else
                    {
                        /// 余分な明細を消去。
                        this.AdjustData(base.ModifiedEntity, false);

                        var result = CPJournalFactory.Create().Modify(this.ClientInfo.CallerId, base.ModifiedEntity, true);
                        if (result.Status == BusinessStatus.Error)
                        {
                            TormetoBusinessErrorBox.Show(this.MainForm, result, this.MainForm.ProgramName);

                            //締切済みの場合は、編集を取り消して照会状態にする。
                            if (result.ErrorCode == BusinessEntity.ErrorCode.GetErrorCodeString(FunctionType.Database, ErrorType.Closed, "BCJNL"))
                            {
                                // Only for the error code for a closed period: the edit is undone,
                                // the lock reference dropped and the form set to reference state.
                                // ShowKickError applies the same handling.
                                Undo(false);
                                base.ExclusiveRecord = null;
                                this.MainForm.ChangeReferState();
                            }
                            return false;
                        }
                        the = result.Target;
                    }

                    //登録した仕訳ID記録。
                    m_RegisteredJournalIdList.RemoveAll(targetId => targetId == the.Header.OrgId || targetId == the.Header.OldId);
                    m_RegisteredJournalIdList.Add(the.Header.Id);

                    if (m_InputUserList.Exists(inputUserId => inputUserId == this.LogOnUser.Id) == false)
                    {
                        m_InputUserList.Add(this.LogOnUser.Id);
                    }

                    //ロック解除
                    base.Unlock();
                    // Unlock is reached only on the synchronous path, before the display switches
                    // to the saved slip. On the background path the lock travels with the worker
                    // state instead.
                    this.MainForm.ChangeReferState();
                    UpdateActiveEntity(the, the.SlipState);
                    base.IsEditing = false;

                    //他の帳票から起動されたなら、帳票クライアント通知して、自分を閉じる。
                    if (IsLaunchedByReport)
                    {
                        ClientInfo.UpdateMultipleClients(new[] { LaunchedByReportProgramId }, the.Clone());

                        // When this save was started from JournalCopy's prompt, the report is
                        // still notified but the form stays open so the copy can go on.
                        if (m_IsLaunchedByClientJournalCopy == false)
                        {
                            //伝票コピーからの登録ならクローズしない。
                            MainForm.Close();
                        }
                    }
                    // 仕訳連携エラー処理より起動された。
                    else if (IsLaunchedByErrorJournal)
                    {
                        // Error-mode launches close after a successful modify without notifying
                        // another program.
                        MainForm.Close();
                    }
                }

                return true;
            }
            finally
            {
                // Clears the pending documents on every exit, as in Create.
                m_ModifiedDocumentItemList.Clear();
            }
        }

        /// <summary>
        /// 修正を行います。
        /// </summary>
        /// <returns></returns>
        protected override bool Modify(bool isShowMessage)
        {
            return Modify(isShowMessage, false);
        }

        /// <summary>
        /// 伝票削除を実行。
        /// </summary>
        /// <returns></returns>
        protected override bool Erase(bool isShowMessage)
        {
            /// 削除対象が非同期仕訳実行中なら削除できない。
            var workerState = m_JournalWorkerState;
            // Deletion is refused while the worker's edited slip has the same Id as the shown
            // slip, because that slip is still being saved in the background.
            if (workerState != null && workerState.ModifiedEntity.Header.Id == base.SelectedEntity.Header.Id)
            {
                this.MainForm.ShowExclamationMessage(string.Format("登録中の{0}は削除できません。", this.MasterName));

                return false;
            }

            if (base.Erase(isShowMessage) == false)
            {
                return false;
            }
            // An empty slip is filled from the form's current values. After the erase it is marked
            // Deleted and becomes the displayed slip. The slip actually erased on the server is
            // SelectedEntity.
            BEInputSlip beInputSlip = new BEInputSlip();
            this.MainForm.RetrieveFormItemValues(beInputSlip);

            var result = CPJournalFactory.Create().Erase(this.ClientInfo.CallerId, base.SelectedEntity);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, result, this.MainForm.ProgramName);
                return false;
            }
            //登録した仕訳ID削除。
            m_RegisteredJournalIdList.RemoveAll(targetId => targetId == base.SelectedEntity.Header.Id || 
                                                             targetId == base.SelectedEntity.Header.OrgId || 
                                                             targetId == base.SelectedEntity.Header.OldId );

            // By now every session ID matching the erased slip's Id, OrgId or OldId has been
            // removed, so the slip will not be printed when the form closes.
            this.MainForm.ChangeReferState();
            /// 主画面を初期化。
            beInputSlip.SlipState = SlipState.Deleted;
            UpdateActiveEntity(beInputSlip, SlipState.Deleted);
            this.MainForm.SetHeaderLabelInfoMessage(string.Format("この{0}は修正または削除されています", this.MasterName));
            // Both flags are false. The second flag elsewhere controls the edit and delete
            // buttons, so a deleted slip cannot be acted on again.
            this.MainForm.ChangeControlsEnabled(false, false);

            //他の帳票から起動されたなら、帳票クライアント通知して、自分を閉じる。
            if (IsLaunchedByReport)
            {
                ClientInfo.UpdateMultipleClients(new[] { LaunchedByReportProgramId }, base.SelectedEntity.Clone());
                MainForm.Close();
                return true;
            }
            // 仕訳連携エラー処理より起動された。
            else if (IsLaunchedByErrorJournal)
            {
                MainForm.Close();
            }
            return true;
        }

        /// <summary>
        /// 現在編集中の仕訳の編集を取り消して、検索時点の状態に戻します。
        /// </summary>
        /// <returns></returns>
        public override bool Undo(bool showMessage)
        {
            return base.Undo(showMessage);
        }
        #endregion

        #region 画面移動
        /// <summary>
        /// 主画面を表示しているフォームから呼ばれます。
        /// </summary>
        /// <returns></returns>
        public override bool Refresh()
        {
            if (base.Refresh() == false)
            {
                return false;
            }

            // Works on ModifiedEntity.Clone() after it is filled from the form. Manager, account,
            // sub-account, Sho, department and tax-class IDs that the masters no longer hold are
            // set to 0 on this object.
            BEInputSlip journal = base.ModifiedEntity.Clone();
            this.MainForm.RetrieveFormItemValues(journal);
            BEMgr beMgr = base.JournalMasters.GetMgr(journal.Header.MgrId, true);
            // A missing manager clears the manager, every row's departments on both sides, and the
            // controller's Mgr.
            if (beMgr == null)
            {
                journal.Header.MgrId = 0;
                journal.DataList.ForEach(entity =>
                {
                    entity.DrBuId = 0;
                    entity.CrBuId = 0;
                });
                base.Mgr = null;
            }
            journal.DataList.ForEach(entity =>
                    {
                        // Each ID is checked on its own. A missing account clears that side's
                        // account, sub-account, Sho and tax class. Sub-account and Sho IDs are
                        // both looked up with GetHojo, and departments with GetBu.
                        var drKmk = base.JournalMasters.GetKmk(entity.DrKmkId, true);
                        if (drKmk == null)
                        {
                            entity.DrKmkId = 0;
                            entity.DrHojoId = 0;
                            entity.DrShoId = 0;
                            entity.DrTaxClassId = 0;
                        }

                        var crKmk = base.JournalMasters.GetKmk(entity.CrKmkId, true);
                        if (crKmk == null)
                        {
                            entity.CrKmkId = 0;
                            entity.CrHojoId = 0;
                            entity.CrShoId = 0;
                            entity.CrTaxClassId = 0;
                        }

                        var beDrHojo = base.JournalMasters.GetHojo(entity.DrHojoId);
                        if (beDrHojo == null)
                        {
                            entity.DrHojoId = 0;
                        }

                        var beCrHojo = base.JournalMasters.GetHojo(entity.CrHojoId);
                        if (beCrHojo == null)
                        {
                            entity.CrHojoId = 0;
                        }

                        var beDrSho = base.JournalMasters.GetHojo(entity.DrShoId);
                        if (beDrSho == null)
                        {
                            entity.DrShoId = 0;
                        }

                        var beCrSho = base.JournalMasters.GetHojo(entity.CrShoId);
                        if (beCrSho == null)
                        {
                            entity.CrShoId = 0;
                        }

                        BEBu beDrBu = base.JournalMasters.GetBu(entity.DrBuId, true);
                        if (beDrBu == null)
                        {
                            entity.DrBuId = 0;
                        }

                        BEBu beCrBu = base.JournalMasters.GetBu(entity.CrBuId, true);
                        if (beCrBu == null)
                        {
                            entity.CrBuId = 0;
                        }

                        BETaxClass beDrTaxClass = base.JournalMasters.GetTaxClass(entity.DrTaxClassId);
                        if (beDrTaxClass == null)
                        {
                            entity.DrTaxClassId = 0;
                        }

                        BETaxClass beCrTaxClass = base.JournalMasters.GetTaxClass(entity.CrTaxClassId);
                        if (beCrTaxClass == null)
                        {
                            entity.CrTaxClassId = 0;
                        }
                    });
            this.InitializeMainForm(journal.Clone());
            
            // After the form is rebuilt, the pending attachments are added back to the screen
            // integrator. Items_CollectionChanged then updates the document count shown on the
            // form.
            this.EDocIntegrator.Items.AddRange(this.m_ModifiedDocumentItemList);

            return true;
        }
        #endregion

        #region エントリ検索
        /// <summary>
        /// 仕訳コピーを実行します。
        /// </summary>
        public override void JournalCopy()
        {
            base.JournalCopy();

            //修正状態ならば、確認メッセージを出します（yes/no/cancel）。
            if (base.IsEditing
                && this.CheckInputChanged()
                && this.VerifyPermission("save", this.ClientInfo.ProgramId, false))
            {
                // Asked only when editing, the input has changed and the user may save. Yes saves
                // through the form, No continues and throws the edit away, and Cancel stops the
                // copy.
                DialogResult result = TormetoMessageBox.Show(this.MainForm, "編集中の内容は未登録です。登録してもよろしいですか？",
                    this.MainForm.ProgramName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                switch (result)
                {
                    case DialogResult.Yes:
                        // While this flag is true, Modify still notifies a launching report but
                        // does not close the form, so the copy can continue after the save.
                        m_IsLaunchedByClientJournalCopy = true;

                        bool successfullyExecuted = false;
                        try
                        {
                            //更新処理
                            successfullyExecuted = this.MainForm.PerformSave();
                        }
                        finally
                        {
                            // Reset in finally so that a failed or throwing save does not leave
                            // later saves from a report keeping the form open.
                            m_IsLaunchedByClientJournalCopy = false;
                        }

                        //失敗したらコピーを中止
                        if (successfullyExecuted == false)
                            return;

                        break;
                    case DialogResult.Cancel:
                        //キャンセルならコピーを中止
                        return;
                }
            }

            // The lock on the current slip is released before the copy replaces it. A false result
            // abandons the copy.
            if (UnLockCore() == false)
                return;
            //検索モード解除
            base.IsSearchModeOn = false;
            //検索条件初期化
            InitSearchCondition();
            //コピー伝票作成
            BEInputSlip copyEntity = TORMETO.Acc.ClTools.JournalCommonTools.CreateCopyJournal(base.ModifiedEntity);
            copyEntity.Header.InputProgramClass = InputProgramClass.Keiri;
            //もとのデータの入力形式・摘要をコピーする
            copyEntity.Keiri.DetailInputStyle = base.ModifiedEntity.Keiri.DetailInputStyle;
            copyEntity.Keiri.Remarks = base.ModifiedEntity.Keiri.Remarks;
            //新規登録なので番号を0にする
            copyEntity.Header.Number = 0;
            //税額計算再計算フラグ(税込金額をもとに消費税金額を設定した時は、[False])
            copyEntity.TaxOrgMoneyCalcedByAs = false;
            
            //ステータス
            //「承認ルートなし」なら正式、「承認ルートあり」なら下書き
            if (base.XComp.Comp.JournalApprovalMode == JournalApprovalMode.Approval)
            {
                copyEntity.Header.State = JournalState.Temporary;//下書き              
            }
            else
            {
                copyEntity.Header.State = JournalState.Registered;//正式
            }

            // New state plus a fresh initial slip as SelectedEntity make the copy a new entry. Its
            // date is taken from that fresh slip, which means the default date rather than the
            // source slip's date.
            this.MainForm.ChangeNewState();
            //起動日付で新規伝票の日付を初期化
            base.SelectedEntity = CreateInitialEntity();
            copyEntity.Header.Date = base.SelectedEntity.Header.Date;
            //変換テーブルが変わっていたら、税区分を変換の上、金額計算を行う
            TORMETO.Acc.ClTools.JournalCommonTools.ReAdjustTaxClassForInvoice(copyEntity, base.JournalMasters);
            //コピー伝票を編集対象にする。
            base.ModifiedEntity = base.CreateCloneEntity(copyEntity);
            // ModifiableEntity and SlipState follow the copy, and the budget-balance state is
            // rebuilt for it before the form is filled.
            base.ModifiableEntity = (copyEntity.SlipState == SlipState.Modifiable);
            base.SlipState = copyEntity.SlipState;
            this.UpdateBudgetBlanceSelectedEntity();
            this.MainForm.UpdateLocalEntity(base.ModifiedEntity);
            this.RefreshBudgetBalanceKmkDict();
            this.RefreshBudgetBalanceCondition();
            //主画面初期化
            try
            {
                // Reset in finally so that an exception while filling the form does not leave
                // IsInitializing set.
                base.IsInitializing = true;
                this.MainForm.InitializeFormItemValues(base.ModifiedEntity);
            }
            finally
            {
                base.IsInitializing = false;
            }
            this.SetBudgetBalanceKmkAndHojoDictionaryByModifiedEntity(base.BudgetBalanceCondition.ModifiedSlip.DataList);
            this.MainForm.CalcMoney();
            // JournalNumber becomes the copy's cleared number, 0. BeginChanged then marks the copy
            // as being edited.
            base.JournalNumber = copyEntity.Header.Number;
            this.BeginChanged();
        }

        /// <summary>
        /// 次の伝票を参照します。
        /// </summary>
        public override void NextJournal()
        {
            //次伝票検索
            base.SearchCondition.HeaderId = m_PrevSearchJournalHeaderId;
            // Asks FindNeighbor for a slip whose header Id is greater than the last one shown.
            // InitSearchCondition sets the starting bound to 0. The journal class is always
            // limited to Normal.
            base.SearchCondition.HeaderIdOperator = WhereQueryOperator.GreaterThan;
            base.SearchCondition.JournalClass = JournalClass.Normal;
            base.SearchCondition.JournalClassOperator = WhereQueryOperator.Equal;
            if (this.m_SearchFromConditionDlg == false)
            {
                // When the current condition did not come from the search dialog, the input-date
                // range is widened to the full IntDate range. Otherwise the dialog's range is
                // kept.
                base.SearchCondition.InputDateTimeCollection[0] = (DateTime)IntDate.MinDate;
                base.SearchCondition.InputDateTimeCollection[1] = (DateTime)IntDate.MaxDate;
            }

            /// 次の伝票を取りに行く。
            var result = CPJournalFactory.Create().FindNeighbor(this.ClientInfo.CallerId, base.SearchCondition);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, result, this.MainForm.ProgramName);
                return;
            }

            /// 次の伝票が取れない場合、メッセージ表示。
            if (result.Target == null)
            {
                // No result in New state means nothing matches at all. In any other state, the end
                // of the range has been reached.
                if (base.State == JournalClientState.New)
                {
                    this.MainForm.ShowInformationMessage("条件にあったデータはありません。");
                    return;
                }
                else
                {
                    this.MainForm.ShowInformationMessage("これ以上先には進めません。");
                    return;
                }
            }

            // The current slip's lock is released only after a neighbor has been found. A failed
            // release keeps the current slip shown.
            if (UnLockCore() == false)
                return;

            DataCount = result.Target.DataList.Count;

            base.SetBudgetBalanceSelectedLine(0);

            if (base.IsSearchModeOn == false)
            {
                //検索モード設定
                base.IsSearchModeOn = true;
            }

            //再照会モード。
            this.MainForm.ChangeReferState();
            //入力項目をクリアして切り替え。
            UpdateActiveEntity(result.Target, result.Target.SlipState);

            if (result.Target.SlipState != SlipState.Modifiable)
            {
                //仕訳修正ロックなら、修正ボタンは有効状態にしない
                bool editDeleteButtonEnable = !(result.Target.Header.LockType == MasterLockType.Reference);
                // A slip that cannot be modified disables editing. The edit/delete flag stays on
                // unless the slip has a Reference lock type.
                this.MainForm.ChangeControlsEnabled(false, editDeleteButtonEnable);
            }
            else
            {
                //通常は修正ボタンが有効状態
                this.MainForm.ChangeControlsEnabled(true, true);

            }
            base.SetHeaderLabelText(result.Target.SlipState);

            // Stored as the bound for the next NextJournal or PreviousJournal call.
            m_PrevSearchJournalHeaderId = result.Target.Header.Id;
        }

        /// <summary>
        /// 前の伝票を参照します。
        /// </summary>
        public override void PreviousJournal()
        {
            //前伝票検索
            base.SearchCondition.HeaderId = m_PrevSearchJournalHeaderId;
            // Mirror of NextJournal, using LessThan against the same stored header Id.
            base.SearchCondition.HeaderIdOperator = WhereQueryOperator.LessThan;
            base.SearchCondition.JournalClass = JournalClass.Normal;
            base.SearchCondition.JournalClassOperator = WhereQueryOperator.Equal;
            if (this.m_SearchFromConditionDlg == false)
            {
                base.SearchCondition.InputDateTimeCollection[0] = (DateTime)IntDate.MinDate;
                base.SearchCondition.InputDateTimeCollection[1] = (DateTime)IntDate.MaxDate;
            }

            /// 前の伝票を取りに行く。
            var result = CPJournalFactory.Create().FindNeighbor(this.ClientInfo.CallerId, base.SearchCondition);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, result, this.MainForm.ProgramName);
                return;
            }

            /// 前の伝票が取れない場合、メッセージ表示。
            if (result.Target == null)
            {
                if (base.State == JournalClientState.New)
                {
                    this.MainForm.ShowInformationMessage("条件にあったデータはありません。");
                    return;
                }
                else
                {
                    this.MainForm.ShowInformationMessage("これ以上先には進めません。");
                    return;
                }
            }

            if (UnLockCore() == false)
                return;

            DataCount = result.Target.DataList.Count;

            base.SetBudgetBalanceSelectedLine(0);

            if (base.IsSearchModeOn == false)
            {
                //検索モード設定
                base.IsSearchModeOn = true;
            }

            //再照会モード。
            this.MainForm.ChangeReferState();
            //入力項目をクリアして切り替え。
            UpdateActiveEntity(result.Target, result.Target.SlipState);

            if (result.Target.SlipState != SlipState.Modifiable)
            {
                //仕訳修正ロックなら、修正ボタンは有効状態にしない
                bool editDeleteButtonEnable = !(result.Target.Header.LockType == MasterLockType.Reference);
                this.MainForm.ChangeControlsEnabled(false, editDeleteButtonEnable);
            }
            else
            {
                //通常は修正ボタンが有効状態
                this.MainForm.ChangeControlsEnabled(true, true);

            }
            base.SetHeaderLabelText(result.Target.SlipState);

            m_PrevSearchJournalHeaderId = result.Target.Header.Id;
        }

        /// <summary>
        /// 仕訳の検索を行います。
        /// </summary>
        /// <returns>検索 True,キャンセル False</returns>
        public override bool Search()
        {
            // The dialog's choice lists leave out managers, departments and accounts whose lock
            // type is Reference. The input-user list includes users recorded in this session.
            var conditionData = new ConditionData();
            conditionData.Comp = base.XComp.Comp;
            conditionData.MgrList.AddRange(base.MgrList.FindAll(mgr => mgr.MgrLockType != MasterLockType.Reference));
            conditionData.BuList.AddRange(base.BuList.FindAll(bu => bu.BuLockType != MasterLockType.Reference));
            conditionData.KmkAttributeGroupList.AddRange(base.KmkAttributeGroupList);
            conditionData.KmkList.AddRange(base.KmkList.FindAll(kmk => kmk.KmkLockType != MasterLockType.Reference));
            conditionData.HojoList.AddRange(base.HojoList);
            conditionData.MonthRangeList.AddRange(base.XComp.MonthRanges);
            conditionData.AreaUserList.AddRange(base.AreaUserList);
            conditionData.InputUserIdList.AddRange(m_InputUserList);
            conditionData.LabelList.AddRange(base.LabelList);
            conditionData.InTranNameList.AddRange(base.InTranNameList);
            conditionData.RemList.AddRange(base.RemList);


            FindConditionEx condition = new FindConditionEx();
            condition.ConditionData = conditionData;
            condition.MgrCondition.MgrId = base.SearchCondition.MgrId;
            // A zero manager in the current condition falls back to the screen's current manager.
            if (condition.MgrCondition.MgrId == 0)
            {
                condition.MgrCondition.MgrId = base.MgrId;
            }

            condition.Bu1 = new BuCondition();
            condition.Bu1.BuId = base.SearchCondition.BuId;
            condition.Bu1.IsGroup = false;

            condition.Kmk1 = base.SearchCondition.KmkId;
            condition.Hojo1 = base.SearchCondition.HojoId;
            condition.Sho1 = base.SearchCondition.ShoId;
            condition.CalcDateFrom = base.SearchCondition.DateCollection[0];
            condition.CalcDateTo = base.SearchCondition.DateCollection[1];
            condition.JournalNumFrom = base.SearchCondition.NumberCollection[0];
            condition.JournalNumTo = base.SearchCondition.NumberCollection[1];
            condition.InputDateFrom = (IntDate)base.SearchCondition.InputDateTimeCollection[0];
            condition.InputDateTo = (IntDate)base.SearchCondition.InputDateTimeCollection[1];
            condition.LabelSetting = new LabelSetting();
            condition.LabelSetting.IdList = base.SearchCondition.LabelIdCollection;
            condition.LabelSetting.Text = base.SearchCondition.LabelString;
            condition.LabelSetting.IncludeNoLabel = base.SearchCondition.IncludeNoLabel;
            // Each chosen InTranType is OR'ed into the flag field. For example, choosing Debit and
            // Loan gives Debit | Loan.
            base.SearchCondition.InTranTypeCollection.ForEach(target =>
            {
                switch (target)
                {
                    case InTranType.None:
                        condition.InTranType |= InTranTypeFlags.None;
                        break;
                    case InTranType.Debit:
                        condition.InTranType |= InTranTypeFlags.Debit;
                        break;
                    case InTranType.Loan:
                        condition.InTranType |= InTranTypeFlags.Loan;
                        break;
                    case InTranType.Regist:
                        condition.InTranType |= InTranTypeFlags.Regist;
                        break;
                }
            });
            condition.Number1 = base.SearchCondition.Number1;
            condition.Number2 = base.SearchCondition.Number2;
            condition.Rem = base.SearchCondition.Summary;
            condition.MoneyFrom = base.SearchCondition.MoneyCollection[0];
            condition.MoneyTo = base.SearchCondition.MoneyCollection[1];
            //仕訳クラス設定。
            base.SearchCondition.JournalClass = JournalClass.Normal;
            base.SearchCondition.JournalClassOperator = WhereQueryOperator.Equal;

            //仕訳検索条件ダイアログを開く。
            DialogResult result;
            using (SearchDialog dialog = new SearchDialog(this.ClientInfo.ProgramId, this.ClientInfo))
            {
                dialog.BindingEntity = condition;
                result = dialog.ShowDialog(this.MainForm);
                // Cancel returns false. SearchCondition then differs only in the JournalClass
                // settings written just above.
                if (result != DialogResult.OK)
                    return false;
            }
            // From here the dialog's values are copied back. While this flag is true, NextJournal
            // and PreviousJournal keep the dialog's input-date range.
            this.m_SearchFromConditionDlg = true;
            /// 検索条件に値を代入する。
            base.SearchCondition.MgrId = condition.MgrCondition.MgrId;
            // A zero ID means no filter, so its operator is set to None. For a nonzero ID the
            // operator is left as it was. Department, account, sub-account and Sho follow the same
            // rule.
            if(base.SearchCondition.MgrId == 0)
            {
                base.SearchCondition.MgrIdOperator = WhereQueryOperator.None;
            }
            base.SearchCondition.BuId = condition.Bu1 == null ? 0 : condition.Bu1.BuId;
            if (base.SearchCondition.BuId == 0)
            {
                base.SearchCondition.BuIdOperator = WhereQueryOperator.None;
            }
            base.SearchCondition.KmkId = condition.Kmk1;

            if (base.SearchCondition.KmkId == 0)
            {
                base.SearchCondition.KmkIdOperator = WhereQueryOperator.None;
            }
            base.SearchCondition.HojoId = condition.Hojo1;

            if (base.SearchCondition.HojoId == 0)
            {
                base.SearchCondition.HojoIdOperator = WhereQueryOperator.None;
            }
            base.SearchCondition.ShoId = condition.Sho1;

            if (base.SearchCondition.ShoId == 0)
            {
                base.SearchCondition.ShoIdOperator = WhereQueryOperator.None;
            }
            base.SearchCondition.DateCollection[0] = condition.CalcDateFrom;
            base.SearchCondition.DateCollection[1] = condition.CalcDateTo;
            base.SearchCondition.NumberCollection[0] = condition.JournalNumFrom;
            base.SearchCondition.NumberCollection[1] = condition.JournalNumTo;
            base.SearchCondition.InputDateTimeCollection[0] = (DateTime)condition.InputDateFrom;
            // The end date becomes the last millisecond of that day. It converts to midnight, then
            // adding one day and subtracting 1 ms gives 23:59:59.999, so slips entered at any time
            // that day match.
            base.SearchCondition.InputDateTimeCollection[1] = 
                ((DateTime)condition.InputDateTo).AddDays(1).AddMilliseconds(-1);
            base.SearchCondition.InputAreaUserId = condition.InputUser;
            base.SearchCondition.InputAreaUserIdOperator = (base.SearchCondition.InputAreaUserId == 0 ? WhereQueryOperator.None : WhereQueryOperator.Equal);
            base.SearchCondition.MoneyCollection[0] = condition.MoneyFrom;
            base.SearchCondition.MoneyCollection[1] = condition.MoneyTo;
            base.SearchCondition.HeaderId = 0;
            // HeaderId 0 with LessThan is the bound for the first FindNeighbor call of this
            // search. NextJournal and PreviousJournal later replace it with the Id found.
            base.SearchCondition.HeaderIdOperator = WhereQueryOperator.LessThan;
            //ラベルの検索条件設定
            if (condition.LabelSetting.IdList.Count > 0 || condition.LabelSetting.IncludeNoLabel == true)
            {
                // The label filter uses In when label IDs are chosen or unlabelled slips are
                // included. Otherwise the ID list is still copied, but with operator None.
                base.SearchCondition.IncludeNoLabel = condition.LabelSetting.IncludeNoLabel;
                base.SearchCondition.LabelIdCollection = condition.LabelSetting.IdList;
                base.SearchCondition.LabelIdOperator = WhereQueryOperator.In;
            }
            else
            {
                base.SearchCondition.IncludeNoLabel = false;
                base.SearchCondition.LabelIdCollection = condition.LabelSetting.IdList;
                base.SearchCondition.LabelIdOperator = WhereQueryOperator.None;
            }
            base.SearchCondition.LabelString = condition.LabelSetting.Text;
            base.SearchCondition.LabelStringOperator = (string.IsNullOrEmpty(base.SearchCondition.LabelString) ? WhereQueryOperator.None : WhereQueryOperator.Like);
            base.SearchCondition.InTranTypeCollection.Clear();
            // x == (x | flag) is true when all of flag's bits are already set in x. The collection
            // is rebuilt in the order None, Regist, Loan, Debit, and an empty result sets the
            // operator to None.
            if (condition.InTranType == (condition.InTranType | InTranTypeFlags.None))
            {
                base.SearchCondition.InTranTypeCollection.Add(InTranType.None);
            }
            if (condition.InTranType == (condition.InTranType | InTranTypeFlags.Regist))
            {
                base.SearchCondition.InTranTypeCollection.Add(InTranType.Regist);
            }
            if (condition.InTranType == (condition.InTranType | InTranTypeFlags.Loan))
            {
                base.SearchCondition.InTranTypeCollection.Add(InTranType.Loan);
            }
            if (condition.InTranType == (condition.InTranType | InTranTypeFlags.Debit))
            {
                base.SearchCondition.InTranTypeCollection.Add(InTranType.Debit);
            }
            if (base.SearchCondition.InTranTypeCollection.Count > 0)
            {
                base.SearchCondition.InTranTypeOperator = WhereQueryOperator.In;
            }
            else
            {
                base.SearchCondition.InTranTypeOperator = WhereQueryOperator.None;
            }

            base.SearchCondition.Number1 = condition.Number1;
            // Number1, Number2 and Summary use Like when they are not empty and None when they are
            // empty.
            base.SearchCondition.Number1Operator = (string.IsNullOrEmpty(base.SearchCondition.Number1) ? WhereQueryOperator.None : WhereQueryOperator.Like);

            base.SearchCondition.Number2 = condition.Number2;
            base.SearchCondition.Number2Operator = (string.IsNullOrEmpty(base.SearchCondition.Number2) ? WhereQueryOperator.None : WhereQueryOperator.Like);


            base.SearchCondition.Summary = condition.Rem;
            base.SearchCondition.SummaryOperator = (string.IsNullOrEmpty(base.SearchCondition.Summary) ? WhereQueryOperator.None : WhereQueryOperator.Like);

            var nextResult = CPJournalFactory.Create().FindNeighbor(this.ClientInfo.CallerId, base.SearchCondition);
            if (nextResult.Status == BusinessStatus.Error)
            {
                /// エラーが出た場合は、メッセージ表示。
                TormetoBusinessErrorBox.Show(this.MainForm, nextResult, this.MainForm.ProgramName);
                return false;
            }

            /// 伝票が取れなかった場合は、メッセージ表示。
            if (nextResult.Target == null)
            {
                this.MainForm.ShowInformationMessage("条件にあったデータはありません。");
                // When nothing matches, the search condition is reset, and the current slip stays
                // shown and locked.
                InitSearchCondition();
                return false;
            }

            if (UnLockCore() == false)
                return false;

            DataCount = nextResult.Target.DataList.Count;

            base.IsSearchModeOn = true;

            /// 再照会モード。
            this.MainForm.ChangeReferState();

            UpdateActiveEntity(nextResult.Target, nextResult.Target.SlipState);

            if (nextResult.Target.SlipState != SlipState.Modifiable)
            {
                //仕訳修正ロックなら、修正ボタンは有効状態にしない
                bool editDeleteButtonEnable = !(nextResult.Target.Header.LockType == MasterLockType.Reference);
                this.MainForm.ChangeControlsEnabled(false, editDeleteButtonEnable);
            }
            else
            {
                //通常は修正ボタンが有効状態
                this.MainForm.ChangeControlsEnabled(true, true);
            }
            base.SetHeaderLabelText(nextResult.Target.SlipState);

            m_PrevSearchJournalHeaderId = nextResult.Target.Header.Id;
            return true;
        }

        public override void EndSearch()
        {
            // Clearing the dialog flag makes Next and Previous use the full input-date range
            // again. The screen then goes back to a blank new slip.
            base.EndSearch();
            this.m_SearchFromConditionDlg = false;

            this.MainForm.ChangeNewState();
            var beJournal = CreateInitialEntity();
            UpdateActiveEntity(beJournal, beJournal.SlipState);

            this.MainForm.FocusFirst();
        }

        /// <summary>
        /// 検索モード終了時や、初期化時に検索条件の初期化を行います。
        /// </summary>
        public override void InitSearchCondition()
        {
            /// 仕訳エントリクラスの設定。
            base.InitSearchCondition();
            // Every search is limited to slips whose InputProgramClass is Keiri, the class written
            // by CreateInitialEntity and JournalCopy.
            base.SearchCondition.InputProgramClassOperator = WhereQueryOperator.In;
            base.SearchCondition.InputProgramClassCollection.Add(InputProgramClass.Keiri);
            // Resetting the bound to 0 restarts navigation from the beginning.
            m_PrevSearchJournalHeaderId = 0;
        }
        #endregion

        #region eDOC の処理
        public void AddDocumentItem(DocumentItem documentItem)
        {
            // Null items are ignored. Other items wait in the pending list until the next Create
            // or Modify hands them over or clears them.
            if (documentItem == null)
                return;

            this.m_ModifiedDocumentItemList.Add(documentItem);
        }

        public void EDocIntegrator_ItemJobAdd_ForDragDrop()
        {
            // Uploads straight away against the displayed slip's header through the screen
            // integrator, with visible UI.
            this.EDocIntegrator.BatchJob(this.SelectedEntity.Header.Clone(), ShowUI.Yes, null);
            this.EDocIntegrator.JoinBatchJob();
        }

        private void EDocIntegrator_Items_CollectionChanged(object sender, EventArgs e)
        {
            // Only the screen integrator's list updates the count. The worker integrator raises
            // the same event, but its list is a different object, so it returns here.
            if (sender != this.EDocIntegrator.Items)
                return;

            if (this.MainForm.InvokeRequired)
            {
                // When raised off the UI thread, BeginInvoke queues the count update without
                // waiting for the form.
                this.MainForm.BeginInvoke(new Action(() =>
                {
                    this.MainForm.SetEDocDocumentCount(this.EDocIntegrator.Items.Count);
                }));
            }
            else
            {
                this.MainForm.SetEDocDocumentCount(this.EDocIntegrator.Items.Count);
            }
        }

        private void EDocIntegrator_ItemsAdded(object sender, ItemsAddedEventArgs e)
        {
            // Only the screen integrator's additions are handled. The worker integrator raises
            // this event too, but returns here.
            if (sender != this.EDocIntegrator)
                return;

            var integrator = (sender as EDocIntegrator);
            if (integrator == null)
                return;

            // Collects the integrator items whose Url matches any of the new URLs and adds them to
            // the pending list for the next save.
            var newDocumentItems = integrator.Items.FindAll(item =>
            {
                foreach (var url in e.NewUrls)
                {
                    if (url == item.Url)
                        return true;
                }
                return false;
            });
            this.m_ModifiedDocumentItemList.AddRange(newDocumentItems);

            // Uploaded at once only when editing an existing slip, or when viewing a slip whose
            // SlipState is not None. For a new slip the items wait until Create passes them on.
            if (this.State == JournalClientState.Modify ||
                (this.State == JournalClientState.Refer && this.SelectedEntity.SlipState != SlipState.None))
            {
                this.EDocIntegrator.BatchJob(this.SelectedEntity.Header.Clone(), ShowUI.Yes, null);
                this.EDocIntegrator.JoinBatchJob();
            }
        }

        private void EDocIntegrator_ItemJobStart(object sender, ItemJobStartEventArgs e)
        {
            var header = e.UserState as BEInputSlipHeader;
            if (header == null)
                return;

            // LinkDataKey is the header Id as text. ItemUnLinkStart sets the same key for
            // unlinking.
            e.Summary = string.Format("仕訳伝票 伝票日付 {0}, 伝票番号 {1}", header.Date.ToAccSeirekiString(), header.Number);
            e.LinkDataKey = header.Id.ToString();

            var tags = new Dictionary<string, string>();
            // First requires the slip's manager to be present in MgrList.
            var mgr = this.MgrList.First(target => target.Id == header.MgrId);
            // Each mapping's Value names which slip field to use, and its Key becomes the tag
            // name. Values not listed in the switch add no tag.
            foreach (var setting in this.EDocUploadSetting.GetMap(this.EDocUploadDataArea.ServiceType))
            {
                switch (setting.Value)
                {
                    // The first two cases both give the manager's name.
                    case "会計名":
                    case "事業名":
                        tags[setting.Key] = mgr.Name;
                        break;
                    case "伝票日付":
                        tags[setting.Key] = header.Date.ToAccSeirekiString();
                        break;
                    case "伝票番号":
                        tags[setting.Key] = header.Number.ToString();
                        break;
                    case "入力担当者":
                        var inputUser = this.AreaUserList.Find(entity => entity.Id == header.InputAreaUserId);
                        // An input user missing from AreaUserList gives an empty tag value.
                        tags[setting.Key] = (inputUser != null ? inputUser.NameCache : string.Empty);
                        break;
                    case "仕訳区分":
                        tags[setting.Key] = header.JournalClass.ToStringEx();
                        break;
                }
            }
            e.Tags = tags;
        }

        private void EDocIntegrator_ItemJobCompleted(object sender, ItemJobCompletedEventArgs e)
        {
            var header = e.UserState as BEInputSlipHeader;
            var integrator = (EDocIntegrator)sender;

            // For the screen integrator, a skipped item is removed from its list and no link is
            // made. For the worker integrator, Skipped is not checked here.
            if (this.EDocIntegrator == integrator
                && e.Result.Skipped == true)
            {
                this.EDocIntegrator.Items.Remove(e.Item);
                return;
            }

            // 通信に失敗した場合は、中止して処理を返します。
            if (e.Result.Status == BusinessStatus.Error)
                return;

            // リンクを作成します。
            var link = new BEEDocLink
            {
                LinkType = EDocLinkType.Journal,
                LinkId = header.Id,
                URL = e.Item.Url,
            };

            // Looks for a link with the same type, Id and URL. When one exists the handler stops,
            // so running a job again does not create a duplicate link.
            Func<BusinessEntityResult<List<BEEDocLink>>> find = () =>
            {
                var client = CPEDocLinkFactory.Create();
                var result = client.Find(ClientInfo.CallerId, new BEEDocLinkCondition
                {
                    LinkId = link.LinkId,
                    URL = link.URL,
                    LinkType = link.LinkType,
                });
                return result;
            };

            var findResult = find();
            if (findResult.Status == BusinessStatus.Error)
            {
                // Error boxes appear only for the screen integrator. For either integrator, the
                // batch is cancelled and, while a worker state exists, the failure is stored for
                // ShowWorkerRelatedError.
                if (sender == this.EDocIntegrator)
                {
                    TormetoBusinessErrorBox.Show(this.MainForm, findResult, this.MainForm.ProgramName);
                }
                integrator.CancelBatchJob();
                
                if (this.m_JournalWorkerState != null)
                    this.m_JournalWorkerState.LinkFailureResult = findResult;
                
                return;
            }
            else if (findResult.Target.Count > 0)
            {
                // An existing link counts as success.
                return;
            }

            Func<BusinessEntityResult<BEEDocLink>> create = () =>
            {
                var client = CPEDocLinkFactory.Create();
                return client.Create(ClientInfo.CallerId, link);
            };

            var createResult = create();
            if (createResult.Status == BusinessStatus.Error)
            {
                if (sender == this.EDocIntegrator)
                {
                    TormetoBusinessErrorBox.Show(this.MainForm, createResult, this.MainForm.ProgramName);
                }
                integrator.CancelBatchJob();

                if (this.m_JournalWorkerState != null)
                    this.m_JournalWorkerState.LinkFailureResult = createResult;

                return;
            }

            // この時点で、eDOC 連動では、登録処理が完了しています。
        }

        private void EDocIntegrator_ItemUnLinkStart(object sender, ItemUnLinkStartEventArgs e)
        {
            var header = e.UserState as BEInputSlipHeader;
            if (header == null)
                return;

            e.LinkDataKey = header.Id.ToString();
        }

        private void EDocIntegrator_ItemsUnLinked(object sender, ItemsUnLinkedEventArgs e)
        {
            var header = e.UserState as BEInputSlipHeader;
            if (header == null)
                return;

            // リンク解除を行います。
            foreach (var url in e.UnLinkedUrls)
            {
                // Each unlinked URL is handled on its own: find the link, erase it if found, then
                // drop it from the pending list.
                Func<BusinessEntityResult<List<BEEDocLink>>> find = () =>
                {
                    var client = CPEDocLinkFactory.Create();
                    var result = client.Find(ClientInfo.CallerId, new BEEDocLinkCondition
                    {
                        LinkType = EDocLinkType.Journal,
                        LinkId = header.Id,
                        URL = url,
                    });
                    return result;
                };

                var findResult = find();
                if (findResult.Status == BusinessStatus.Error)
                {
                    // A failed lookup skips this URL without a message, and it stays in the
                    // pending list.
                    continue;
                }

                var entity = findResult.Target.FirstOrDefault();
                if (entity != null)
                {
                    var eraseResult = CPEDocLinkFactory.Create().Erase(ClientInfo.CallerId, entity);
                    if (eraseResult.Status == BusinessStatus.Error)
                    {
                        TormetoBusinessErrorBox.Show(this.MainForm, eraseResult, MainForm.ProgramName);
                        // A failed erase shows the error and stops the loop, so later URLs are not
                        // processed.
                        return;
                    }
                }

                // Removed from the pending list whether or not a stored link existed.
                this.m_ModifiedDocumentItemList.RemoveAll(item => item.Url == url);
            }
        }

        /// <summary>
        /// 表示中の仕訳の eDOC 連動のリンクを読み込み直します。
        /// </summary>
        internal void RefreshEDockLink()
        {
            if (this.EDocIntegrator == null)
                return;

            // Always emptied first, so new slips, and areas with upload disabled, show no
            // documents.
            this.EDocIntegrator.Items.Clear();

            // Links are reloaded only for an existing slip. Items are created with state None, so
            // CheckInputChanged does not count them as edits.
            if (this.EDocUploadDataArea.Enabled
                && this.State != JournalClientState.New)
            {
                var entity = this.ModifiedEntity;
                Func<BusinessEntityResult<List<BEEDocLink>>> find = () =>
                {
                    var client = CPEDocLinkFactory.Create();
                    var result = client.Find(ClientInfo.CallerId, new BEEDocLinkCondition
                    {
                        LinkType = EDocLinkType.Journal,
                        LinkId = entity.Header.Id,
                    });
                    return result;
                };

                var findResult = find();
                if (findResult.Status == BusinessStatus.Error)
                {
                    TormetoBusinessErrorBox.Show(this.MainForm, findResult, this.MainForm.ProgramName);
                    return;
                }

                foreach (var link in findResult.Target)
                {
                    this.EDocIntegrator.Items.Add(new DocumentItem(link.URL, DocumentItemState.None, 0));
                }
            }
        }
        #endregion

        #region 固有処理
        /// <summary>
        /// 仕訳連携エラーがあった場合のエラー情報を表示する。
        /// </summary>
        public void ShowKickError()
        {
            // Shows the result handed over from the failed background save. For the closed-period
            // code it applies the same undo handling as Modify.
            TormetoBusinessErrorBox.Show(this.MainForm, m_ErrorJournalResult, ClientInfo.Caption);

            //締切済みの場合は、編集を取り消して照会状態にする。
            if (m_ErrorJournalResult.ErrorCode == BusinessEntity.ErrorCode.GetErrorCodeString(FunctionType.Database, ErrorType.Closed, "BCJNL"))
            {
                Undo(false);
                base.ExclusiveRecord = null;
                this.MainForm.ChangeReferState();
            }
        }

        /// <summary>
        /// クライアントプロファイルを読み込みます。
        /// </summary>
        public override void LoadProfile()
        {
            base.LoadProfile();

            // Sets whether Create and Modify may use the background path.
            m_IsAsyncRegister = JournalProfile.GetAsyncRegister(this.ClientInfo);
            this.IsClosingOutput = JournalProfile.GetClosingOutput(this.ClientInfo);
            this.IsConfirmOutput = JournalProfile.GetConfirmOutput(this.ClientInfo);
            this.IsNextKickJournal = JournalProfile.GetNextKickedJournal(this.ClientInfo);
            this.IsLineDeleteByConfirming = JournalProfile.GetConfirmLineDelete(this.ClientInfo);
        }

        /// <summary>
        /// クライアントプロファイルを保存します。
        /// </summary>
        public override void SaveProfile()
        {
            base.SaveProfile();

            // 出力範囲のプロファイルの保存。
            if (m_ConditionProfile != null)
            {
                // The output range is saved only after LoadOutputCondition has created
                // m_ConditionProfile.
                m_ConditionProfile.SetOutputCondition(m_OutputCondition);
            }

            JournalProfile.SetClosingOutput(this.ClientInfo, this.IsClosingOutput);
            JournalProfile.SetConfirmOutput(this.ClientInfo, this.IsConfirmOutput);
            JournalProfile.SetConfirmLineDelete(this.ClientInfo, this.IsLineDeleteByConfirming);
        }

        /// <summary>
        /// 通知更新メソッド。
        /// </summary>
        /// <param name="callByProgramId"></param>
        /// <param name="callbackData"></param>
        protected override void NotifyUpdate(string callByProgramId, object callbackData)
        {
            //自プログラムからの通知なら、前回登録伝票番号を表示する。
            if (callByProgramId == this.ClientInfo.ProgramId)
            {
                // Notices from this same program come from an instance started in error mode,
                // which returns its saved slip to the invoking program. This window then shows
                // that slip's number on the header label.
                BEInputSlip beUpdatedJournal = callbackData as BEInputSlip;
                if (beUpdatedJournal == null)
                    return;

                /// 自動採番なら。
                if (this.AutoNumberMode == true)
                {
                    var number = StringTool.PadLeftSpace(beUpdatedJournal.Header.Number.ToString(),
                                                         Convert.ToInt32(Math.Log10(99999)));
                    // BeginInvoke queues the label update instead of waiting for the form. The pad
                    // width is the same 5 used in Create.
                    this.MainForm.BeginInvoke(new Action<string>(this.MainForm.SetHeaderLabelInfoMessage), string.Format("前回登録伝票番号 [{0}]", number));
                }
            }
            else
            {
                // Notices from other programs go to the base handler first, then the form
                // refreshes its data for that program.
                base.NotifyUpdate(callByProgramId, callbackData);
                this.MainForm.UpdateCallBackData(callByProgramId);
            }
        }
        #endregion

        #region 内部メソッド
        /// <summary>
        /// テーブルロックを行います。
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        protected override bool LockCore(BEInputSlip entity)
        {
            /// 編集対象が非同期仕訳実行中なら編集できない。
            var workerState = m_JournalWorkerState;
            if (workerState != null && workerState.ModifiedEntity.Header.Id == base.SelectedEntity.Header.Id)
            {
                this.MainForm.ShowExclamationMessage(string.Format("登録中の{0}は編集できません。", this.MasterName));

                return false;
            }

            // Gets the slip with the third argument true. The ExclusiveRecord from that result is
            // kept below, except when the slip is deleted.
            var result = CPJournalFactory.Create().Get(this.ClientInfo.CallerId, entity.Header.Id, true, false);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, result, this.MainForm.ProgramName);
                return false;
            }
            DataCount = result.Target.DataList.Count;

            // For a deleted slip, ExclusiveRecord is not updated from this result.
            if (result.Target.SlipState != SlipState.Deleted)
            {
                /// 削除の場合はロックしないで取得する。
                base.ExclusiveRecord = result.ExclusiveRecord;
            }
            UpdateActiveEntity(result.Target, result.Target.SlipState);

            // A slip that cannot be modified is shown with its state label, its lock is released
            // at once, and false is returned, so editing does not start.
            if (result.Target.SlipState != SlipState.Modifiable)
            {
                base.SetHeaderLabelText(result.Target.SlipState);

                bool editDeleteButtonEnable = !(result.Target.Header.LockType == MasterLockType.Reference);
                this.MainForm.ChangeControlsEnabled(false, editDeleteButtonEnable);
                base.Unlock();
                return false;
            }
            else
            {
                this.MainForm.ChangeControlsEnabled(true, true);
            }
            return true;
        }

        /// <summary>
        /// 仕訳登録に付随する処理のエラーを表示する。
        /// </summary>
        /// <param name="journalWorkerState"></param>
        private void ShowWorkerRelatedError(JournalWorkerState journalWorkerState)
        {
            // Only the unlock result and the link result are shown here, each in its own box when
            // present.
            if (journalWorkerState.ExistsRelatedError() == false)
                return;

            if (journalWorkerState.JournalUnlockResult != null && journalWorkerState.JournalUnlockResult.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, journalWorkerState.JournalUnlockResult);
            }
            if (journalWorkerState.LinkFailureResult != null)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, journalWorkerState.LinkFailureResult);
            }
        }

        /// <summary>
        /// 入力内容が変更されているかを判定します。
        /// </summary>
        /// <returns></returns>
        public override bool CheckInputChanged()
        {
            /// 編集中のときにだけ判定を行う。
            if (base.IsEditing == false)
            {
                return false;
            }

            // When upload is enabled, any integrator item whose state is not None counts as a
            // change, even before any field is compared.
            if (this.EDocUploadDataArea.Enabled)
            {
                if (this.EDocIntegrator.Items.Where(i => i.State != DocumentItemState.None).Any())
                {
                    return true;
                }
            }

            if (this.State == JournalClientState.New)
            {
                /// 主画面のコントロールからなる判定。
                if (this.MainForm.IsHeaderControlChanged())
                {
                    return true;
                }
            }

            // Writes the form's values into ModifiedEntity, so this check also updates the edited
            // slip.
            this.MainForm.RetrieveFormItemValues(base.ModifiedEntity);

            /// 削除状態のときは、管理を比較対象から除外する。
            if (this.MainForm.StateLabel.State == UIParts.Label.LabelStateType.Delete)
            {
                // In delete state the selected slip gets the edited manager, so the manager never
                // causes a difference.
                base.SelectedEntity.Header.MgrId = base.ModifiedEntity.Header.MgrId;
            }

            // Both slips are trimmed with the full test before Equals, which changes both
            // DataLists in place.
            this.AdjustData(base.SelectedEntity, true);
            this.AdjustData(base.ModifiedEntity, true);

            return (base.SelectedEntity.Equals(base.ModifiedEntity) == false);
        }

        /// <summary>
        /// エントリの調整を行います。
        /// </summary>
        /// <param name="beInputSlip"></param>
        private void AdjustData(BEInputSlip beInputSlip, bool checkAllItem)
        {
            /// 余分な仕訳明細行を消し去ります。
            var addEntries = new List<BEInputSlipData>();
            // A row is kept when any ID, amount, tax amount or summary is set. With checkAllItem
            // true, a row with only a label, Number1, Number2 or a non-None InTranType is also
            // kept. For example, a row holding only Number1 survives with true but is dropped with
            // false, the mode used right before saving.
            beInputSlip.DataList.ForEach(beInputSlipData =>
            {
                if (beInputSlipData.DrKmkId != 0 || beInputSlipData.CrKmkId != 0 ||
                    beInputSlipData.DrHojoId != 0 || beInputSlipData.CrHojoId != 0 ||
                    beInputSlipData.DrShoId != 0 || beInputSlipData.CrShoId != 0 ||
                    beInputSlipData.DrMoney != 0 || beInputSlipData.CrMoney != 0 ||
                    beInputSlipData.DrBuId != 0 || beInputSlipData.CrBuId != 0 ||
                    beInputSlipData.DrTaxClassId != 0 || beInputSlipData.CrTaxClassId != 0 ||
                    /* 科目にデータがある場合以外の判定 */
                    (checkAllItem ? ((beInputSlipData.LabelId != 0 || string.IsNullOrEmpty(beInputSlipData.LabelString) == false)) : false) ||
                    (beInputSlipData.DrTaxMoney != 0 || beInputSlipData.CrTaxMoney != 0) ||
                    string.IsNullOrEmpty(beInputSlipData.Summary) == false ||
                    (checkAllItem ? string.IsNullOrEmpty(beInputSlipData.Number1) == false : false) ||
                    (checkAllItem ? string.IsNullOrEmpty(beInputSlipData.Number2) == false : false) ||
                    (checkAllItem ? (beInputSlipData.InTranType != InTranType.None) : false)
                )
                {
                    // Each kept row's HeaderId is set to the slip's header Id.
                    beInputSlipData.HeaderId = beInputSlip.Header.Id;
                    addEntries.Add(beInputSlipData);
                }
            });

            // The rows are rebuilt in place. A slip whose rows are all blank ends up with an empty
            // DataList.
            beInputSlip.DataList.Clear();
            beInputSlip.DataList.AddRange(addEntries);
        }

        /// <summary>
        /// 他のプログラムから起動された場合の初期化を行う。
        /// </summary> 
        protected override void InitializeLaunchedByClient()
        {
            /// 仕訳照会から伝票データを持って起動？
            if (this.IsLaunchedByReport)
            {
                // A report launch whose InvocationState is not a KickInfoJournal still returns
                // here, without checking for an error-mode launch.
                KickInfoJournal kickInfo = this.ClientInfo.InvocationState as KickInfoJournal;
                if (kickInfo != null)
                {
                    /// 検索モードに入る。
                    base.IsSearchModeOn = true;

                    InitializeLaunchedByClient_LaunchedByReport(kickInfo);
                }
                // When the report launch is handled, the error-mode check below is not reached.
                return;
            }

            // Launched from ShowWorkerError with the data of a failed background save.
            KickInfoJournalError kickInfoError = this.ClientInfo.InvocationState as KickInfoJournalError;
            if (kickInfoError != null)
            {
                IsLaunchedByErrorJournal = true;
                InitializeLaunchedByClient_LaunchedByErrorJournal(kickInfoError);
                return;
            }
        }

        /// <summary>
        /// 帳票から起動されたときの初期化。
        /// </summary>
        /// <param name="kickInfoJournal"></param>
        private void InitializeLaunchedByClient_LaunchedByReport(KickInfoJournal kickInfoJournal)
        {
            //主画面表示時の先頭フォーカス設定を行わないようにしておく
            this.MainForm.IsFocusFirstByShown = false;

            bool isActiveLocked = false;
            // First tries a locked fetch. The Logic error code closes the form. Any other error
            // falls through to an unlocked fetch, and a failure there also closes the form.
            var result = CPJournalFactory.Create().Get(this.ClientInfo.CallerId, kickInfoJournal.JournalHeaderId, true, false);
            if (result.Status == BusinessStatus.Error)
            {
                //起動に失敗した場合は閉じる。
                if (result.ErrorCode == BusinessEntity.ErrorCode.GetErrorCodeString(FunctionType.Other, ErrorType.Logic, "BCJNL"))
                {
                    MainForm.Close();
                    return;
                }

                //起動した伝票がロックできない場合は閲覧状態で起動する。
                if (result.ErrorCode == BusinessEntity.ErrorCode.GetErrorCodeString(FunctionType.Other, ErrorType.CacheSize, "BCJNL"))
                {
                    // The CacheSize code marks the slip as not lockable, so it opens in reference
                    // state later even though it can be modified.
                    isActiveLocked = true;
                }

                // The third argument false fetches the slip without taking the lock.
                result = CPJournalFactory.Create().Get(this.ClientInfo.CallerId, kickInfoJournal.JournalHeaderId, false, false);
                if (result.Status == BusinessStatus.Error)
                {
                    TormetoBusinessErrorBox.Show(this.MainForm, result, this.MainForm.ProgramName);
                    MainForm.Close();
                    return;
                }
            }

            BEInputSlip beUpdatedJournal = result.Target;
            DataCount = beUpdatedJournal.DataList.Count;

            if (result.Target.SlipState != SlipState.Deleted)
            {
                //削除の場合はロックしないで取得する。
                base.ExclusiveRecord = result.ExclusiveRecord;
            }
            UpdateActiveEntity(beUpdatedJournal, beUpdatedJournal.SlipState);

            // A slip that cannot be modified opens in reference state and releases any lock. A
            // lockable one opens in modify state with the focus on the first field.
            if (beUpdatedJournal.SlipState != SlipState.Modifiable)
            {
                this.MainForm.ChangeReferState();
                base.SetHeaderLabelText(beUpdatedJournal.SlipState);

                base.Unlock();
            }
            else if (isActiveLocked) 
            {
                ///　ロックできない場合は閲覧状態で起動。
                this.MainForm.ChangeReferState();
            }
            else
            {
                this.MainForm.ChangeModifyState();
                this.MainForm.FocusFirst();
            }

            // 起動元の行番号は(1, 2, 3, …)、
            // プログラムが使う行番号は(0, 1, 2, …)なので
            if (kickInfoJournal.LineNumber > 0)
            {
                // The caller's LineNumber is one-based. For example, 3 becomes LaunchedLine 2.
                // Zero or a negative value leaves it at 0.
                LaunchedLine = kickInfoJournal.LineNumber - 1;
            }
        }

        /// <summary>
        /// 仕訳入力連携エラーより起動時の初期化。
        /// </summary>
        /// <param name="kickInfoJournalError"></param>
        private void InitializeLaunchedByClient_LaunchedByErrorJournal(KickInfoJournalError kickInfoJournalError)
        {
            // The originally selected slip is shown first, and then ModifiedEntity is replaced by
            // the failed edit. From then on errEntity is the object being cleaned and put into the
            // form.
            this.MainForm.ChangeNewState();

            BEInputSlip errEntity = kickInfoJournalError.ErrorInputSlip;
            DataCount = errEntity.DataList.Count;

            //エラー仕訳照会で選択された行情報
            BEInputSlip selectedEntity = kickInfoJournalError.SelectedInputSlip;

            /// 主画面を初期化。
            UpdateActiveEntity(selectedEntity, selectedEntity.SlipState);
            // 起動時の仕訳情報を退避
            base.ModifiedEntity = errEntity;

            #region 存在しないマスタを解除する処理
            //管理
            if (base.JournalMasters.GetMgr(errEntity.Header.MgrId, true) == null)
            {
                // A missing manager clears the manager and every row's departments.
                errEntity.Header.MgrId = 0;
                errEntity.DataList.ForEach(target =>
                {
                    target.DrBuId = 0;
                    target.CrBuId = 0;
                });
            }

            errEntity.DataList.ForEach(target =>
            {
                //借方科目
                BEKmk drKmk = base.JournalMasters.GetKmk(target.DrKmkId, true);
                // Cleaning here is done in levels. A missing account clears that side's account,
                // sub-account, Sho, department and tax class. A missing sub-account also clears
                // Sho. Sho is checked only when the sub-account exists.
                if (drKmk == null)
                {
                    target.DrKmkId = 0;
                    target.DrHojoId = 0;
                    target.DrShoId = 0;
                    target.DrBuId = 0;
                    target.DrTaxClassId = 0;
                }
                else
                {
                    if (base.JournalMasters.GetHojo(target.DrHojoId) == null)
                    {
                        target.DrHojoId = 0;
                        target.DrShoId = 0;
                    }
                    else if (base.JournalMasters.GetHojo(target.DrShoId) == null)
                    {
                        target.DrShoId = 0;//借方
                    }
                    if (base.JournalMasters.GetBu(target.DrBuId, true) == null)
                    {
                        target.DrBuId = 0;
                    }
                }

                //貸方科目
                BEKmk crKmk = base.JournalMasters.GetKmk(target.CrKmkId, true);
                if (crKmk == null)
                {
                    target.CrKmkId = 0;
                    target.CrHojoId = 0;
                    target.CrShoId = 0;
                    target.CrBuId = 0;
                    target.CrTaxClassId = 0;
                }
                else
                {
                    if (base.JournalMasters.GetHojo(target.CrHojoId) == null)
                    {
                        target.CrHojoId = 0;
                        target.CrShoId = 0;
                    }
                    else if (base.JournalMasters.GetHojo(target.CrShoId) == null)
                    {
                        target.CrShoId = 0;//貸方
                    }

                    if (base.JournalMasters.GetBu(target.CrBuId, true) == null)
                    {
                        target.CrBuId = 0;
                    }
                }
            });
            #endregion

            // A failed edit of an existing slip (nonzero Id) turns search mode on.
            if (selectedEntity != null && selectedEntity.Header.Id != 0)
            {
                /// 番号があったら照会状態で開く
                base.IsSearchModeOn = true;
            }

            this.MainForm.UpdateLocalEntity(errEntity);
            try
            {
                base.IsInitializing = true;
                this.MainForm.InitializeFormItemValues(errEntity);
            }
            finally
            {
                base.IsInitializing = false;
            }

            // テーブルロックレコードを保持。非同期修正登録の際のロックを引き継ぐ為
            base.ExclusiveRecord = kickInfoJournalError.JournalLockRecord;

            // eDOC の処理
            if (kickInfoJournalError.ModifiedDocumentItemList != null)
            {
                // The handed-over documents go back into both the pending list and the screen
                // integrator, so they are saved or uploaded on the next Create or Modify.
                this.m_ModifiedDocumentItemList.AddRange(kickInfoJournalError.ModifiedDocumentItemList);
                this.EDocIntegrator.Items.Clear();
                this.EDocIntegrator.Items.AddRange(this.m_ModifiedDocumentItemList);
            }

            // Kept for ShowKickError, which reads this result to show the server error.
            m_ErrorJournalResult = kickInfoJournalError.ErrorResult;
            //新規伝票なら新規状態、既存伝票なら修正状態とする。
            if (selectedEntity == null || selectedEntity.Header.Id == 0)
            {
                this.MainForm.ChangeNewState();
            }
            else
            {
                /// 修正状態に入るようにする。
                this.MainForm.ChangeModifyState();

                //EDocリンク表示
                this.RefreshEDockLink();
            }

            // IsEditing is set last, so CheckInputChanged treats the restored edit as unsaved.
            this.MainForm.FocusFirst();

            /// 入力状態にある。
            base.IsEditing = true;
        }

        /// <summary>
        /// 主画面クローズ時に必ず呼ばれるメソッドです
        /// 閉じてはいけない条件がある場合には、Falseを返します
        /// </summary>
        /// <returns></returns>
        public override bool MainFormClosing()
        {
            //非同期登録中なら、終了不可
            if (this.AsyncRegistorType != AsyncRegistorType.None)
            {
                // Closing is refused while a background save is running, because its callback
                // still needs the form.
                this.MainForm.ShowExclamationMessage("登録中のため処理を閉じることはできません。");

                return false;
            }

            //出力範囲指定画面が開かれている場合は、そちらをアクティブにする
            var form = this.MainForm.OwnedForms.FirstOrDefault(target => target is OutputConditionDialog);
            if (form != null)
            {
                form.Activate();

                return false;
            }

            /// 下位プログラムからの情報で閉じてはいけない場合がある。
            bool bResult = base.MainFormClosing();

            //終了時に仕訳出力を行うかどうか。
            if (bResult && this.IsClosingOutput == true &&
                this.m_RegisteredJournalIdList.Count > 0)
            {
                //出力するなら
                bool outputYes = true;

                //他プログラム呼び出し時なら確認しない。
                if (this.IsLaunchedByClient == false)
                {
                    // Instances launched by another client print without asking. Otherwise
                    // IsConfirmOutput decides whether the user is asked.
                    if (this.IsConfirmOutput == true)
                    {
                        // 設定により出力するかどうかを尋ねる
                        outputYes = this.MainForm.ShowQuestionMessage("仕訳伝票を発行しますか？", true);
                    }
                }

                /// 登録した仕訳を出力する。
                if (outputYes)
                {
                    // isClosing true sets ClosingMode for this dialog. Once printing is chosen the
                    // ID list is cleared, whatever happens in the dialog.
                    this.ShowRegisteredJournalOutputConditionDialog(true);

                    // 処理済みの対象仕訳はクリア。
                    this.m_RegisteredJournalIdList.Clear();
                }
            }

            // 仕訳出力系の処理の終了。
            if (bResult && m_OutputController != null)
            {
                // The output controller can still refuse the close.
                bResult = m_OutputController.Closing();
            }

            return bResult;
        }


        protected override bool CanCalculateBudgetBalance()
        {
            //非同期登録中なら予算残再集計しない
            if (base.CanCalculateBudgetBalance() == false)
                return false;

            // Budget balance is not recalculated while a background save is running.
            return (this.AsyncRegistorType == AsyncRegistorType.None);
        }

        protected Action<string> TransferRemark
        {
            get
            {
                // Exposes the form's SetRemarks method as a delegate.
                return this.MainForm.SetRemarks;
            }
        }

        /// <summary>
        /// 出力範囲の読み込みを行います。
        /// </summary>
        internal void LoadOutputCondition()
        {
            // Reads m_OutputDesignCatalogList, so it relies on a LoadMaster call with
            // loadFixMaster true having filled it.
            var conditionData = new ConditionData
            {
                Comp = this.XComp.Comp,
            };
            conditionData.MgrList.AddRange(this.MgrList);
            conditionData.KmkList.AddRange(this.KmkList);
            conditionData.HojoList.AddRange(this.HojoList);
            conditionData.MonthRangeList.AddRange(this.XComp.MonthRanges);
            conditionData.AreaUserList.AddRange(this.AreaUserList);
            conditionData.InputUserIdList.AddRange(this.m_InputUserList);
            conditionData.BuList.AddRange(this.BuList);
            conditionData.BuGroupList.AddRange(this.BuGroupList);
            conditionData.TaxClassList.AddRange(this.TaxClassList);
            conditionData.ApprovalSealList.AddRange(this.XComp.ApprovalSeals);
            conditionData.LabelList.AddRange(this.LabelList);

            // A design becomes a format file only when no file with the same DisplayName and
            // output type is already listed.
            this.m_OutputDesignCatalogList.ForEach(delegate (BECommonOutputDesignCatalog design)
            {
                if (conditionData.FormatFileList.Any(file => file.DisplayName == design.DisplayName && file.OutpuType == design.DesignType) == false)
                {
                    BEFormatFile newFile = new BEFormatFile();
                    newFile.Flag = design.Flag1;
                    newFile.DisplayName = design.DisplayName;
                    newFile.OutpuType = design.DesignType;
                    conditionData.FormatFileList.Add(newFile);
                }
            });

            // The profile builds on this condition data, and the output condition it returns is
            // what SaveProfile stores later.
            m_ConditionProfile = new ConditionProfile(this.ClientInfo, conditionData);
            m_OutputCondition = m_ConditionProfile.GetOutputCondition();
        }

        /// <summary>
        /// 出力範囲のコンボボックスの値を最新化します。
        /// </summary>
        /// <param name="conditionData"></param>
        private void AdjustConditionData(ConditionData conditionData)
        {
            // Refreshes the choice lists on the stored condition before each dialog. Month ranges,
            // tax classes, approval seals and format files are left as loaded.
            conditionData.MgrList.Clear();
            conditionData.MgrList.AddRange(this.MgrList);

            conditionData.KmkList.Clear();
            conditionData.KmkList.AddRange(this.KmkList);

            conditionData.HojoList.Clear();
            conditionData.HojoList.AddRange(this.HojoList);

            conditionData.AreaUserList.Clear();
            conditionData.AreaUserList.AddRange(this.AreaUserList);

            conditionData.InputUserIdList.Clear();
            conditionData.InputUserIdList.AddRange(this.m_InputUserList);

            conditionData.BuList.Clear();
            conditionData.BuList.AddRange(this.BuList);

            conditionData.BuGroupList.Clear();
            conditionData.BuGroupList.AddRange(this.BuGroupList);

            conditionData.LabelList.Clear();
            conditionData.LabelList.AddRange(this.LabelList);
        }


        /// <summary>
        /// 登録された仕訳を対象に出力を行う。
        /// </summary>
        internal void ShowRegisteredJournalOutputConditionDialog(bool isClosing)
        {
            // コンボボックスの値を最新化します。
            AdjustConditionData(this.m_OutputCondition.ConditionData);

            // 出力コントローラを作成。
            if (m_OutputController == null)
            {
                var outputController = this.CreateOutputController();
                // The controller is kept only after a successful load, so a failed load is
                // retried on the next call.
                if (outputController.Load() == false)
                {
                    return;
                }
                m_OutputController = outputController;
            }

            // 出力条件を設定。
            m_OutputController.ClosingMode = isClosing;
            // 0 here, compared with the shown slip's Id in ShowRefJournalOutputConditionDialog.
            m_OutputController.TargetJournalId = 0;
            m_OutputController.SetDrCrMoneyMode(this.MainForm.DrCrMoneyMode);
            // 出力範囲指定画面を表示。
            try
            {
                m_OutputController.ShowOutputConditionDialog(this.MainForm, OutputMethodType.Immediate);
            }
            finally
            {
                // Reset in finally, so that a later printout of a single slip does not run in
                // closing mode.
                m_OutputController.ClosingMode = false;
            }
        }

        /// <summary>
        /// 参照中の仕訳を対象に出力を行う。
        /// </summary>
        public void ShowRefJournalOutputConditionDialog()
        {
            // コンボボックスの値を最新化します。
            AdjustConditionData(this.m_OutputCondition.ConditionData);

            // 出力コントローラを作成。
            if (m_OutputController == null)
            {
                var outputController = this.CreateOutputController();
                if (outputController.Load() == false)
                {
                    return;
                }
                m_OutputController = outputController;
            }

            // 出力条件を設定。
            m_OutputController.SetDrCrMoneyMode(this.MainForm.DrCrMoneyMode);
            // Targets only the displayed slip. ClosingMode is not changed here.
            m_OutputController.TargetJournalId = base.SelectedEntity.Header.Id;
            // 出力範囲指定画面を表示。
            m_OutputController.ShowOutputConditionDialog(this.MainForm, OutputMethodType.Immediate);
        }

        private OutputController CreateOutputController()
        {
            // The controller is built from the stored output condition, the design catalog and the
            // registered-ID list.
            var outputController = new OutputController(this.MainForm, m_OutputCondition,
                    this.m_OutputDesignCatalogList, this.m_RegisteredJournalIdList);

            // Integration settings are attached only when EDocIntegrator exists, that is, when
            // LoadMaster ran the integration setup.
            if (this.EDocIntegrator != null)
            {
                outputController.EDocUploadDataArea = this.EDocUploadDataArea;
                outputController.EDocUploadSetting = this.EDocUploadSetting;
                outputController.EDocIntegrationId = this.EDocIntegrator.LinkArea.IntegrationId;
            }

            return outputController;
        }
        #endregion
    }
}
