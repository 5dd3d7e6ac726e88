/*
 * Runs the screen for entering balances of past fiscal years. Master lists are loaded through
 * CachedList objects; each list's Retrieve handler queries the service layer. On first show the
 * screen checks that past company terms exist and are chained correctly. DisplayView clones the
 * report condition into an OutputWorkerState, takes an exclusive lock keyed by the Mgr and Bu IDs,
 * and starts BeginCalculate on a pool thread, which fills the state's ViewDocument unless Cancel
 * is set. Save, ReflectMoney, BatchErase and CalculateFromDataArea send changes to the server.
 * Save, ReflectMoney and BatchErase then call CreateLog, which writes one operation log per Mgr/Bu
 * condition; m_ViewStateLock guards the DisplayViewState that DisplayView, CancelView and Closing
 * share.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Acc.UIParts.TreeTable;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.ClientProxy;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.N150
{
    /// <summary>
    /// 年度前残高入力のコントローラーです。
    /// </summary>
    public class Controller : AccOutputControllerBase
    {
        #region メンバ

        /// <summary>
        /// Load compares XComp.Comp.Number with this value and refuses to start when they are
        /// equal, because no earlier term exists to enter balances for.
        /// </summary>
        const int NumberMinValue = 1;

        /// <summary>
        /// Guards reads and writes of DisplayViewState and its Cancel flag from the UI side.
        /// BeginCalculate reads Cancel on the worker thread without taking this lock.
        /// </summary>
        private object m_ViewStateLock;
        /// <summary>
        /// Each list is filled on demand by the Retrieve handler bound in the constructor. The Bu,
        /// Kmk and Hojo handlers ask only for rows updated since the last cache time when the list
        /// does not need all items.
        /// </summary>
        private readonly CachedList<BEMgr> m_BEMgrList;
        private readonly CachedList<BEBu> m_BEBuList;
        private readonly CachedList<BEKmk> m_BEKmkList;
        private readonly CachedList<BEHojoSimple> m_BEHojoList;
        private readonly CachedList<BEAreaUser> m_BEAreaUserList;
        private readonly CachedList<BEPastCompTerm> m_BEPastCompTermList;
        private readonly CachedList<BEKmkAttribute> m_BEKmkAttributeList;
        /// <summary>
        /// Serialises the read-then-set of IsExistsInputLockKmk in BEKmkList_RetrieveN150, which
        /// can run from asynchronous sync calls.
        /// </summary>
        private object m_LockObjectKmkCheck;

        /// <summary>
        /// Holds the Mgr/Bu condition of the last displayed view. It is a separate instance whose
        /// Type and Id are copied in, so edits to ReportCondition do not change it.
        /// </summary>
        private MgrBuCondition m_CalcMgrBuCondition;
        
        #endregion

        #region プロパティ

        /// <summary>
        /// View の状況を取得します。
        /// </summary>
        private OutputWorkerState DisplayViewState { get; set; }
        /// <summary>
        /// レポート条件を取得します。
        /// </summary>
        public BEPastZanReportCondition ReportCondition { get; private set; }
        /// <summary>
        /// 前残データのロック状況を取得、設定します。
        /// </summary>
        private BEExclusiveRecord PastZanLockRecord { get; set; }
        /// <summary>
        /// データの修正が行われた TreeData を取得、設定します。
        /// </summary>
        public AccTreeData ModifiedTreeData { get; private set; }
        /// <summary>
        /// メインフォームを取得します。
        /// </summary>
        /// <value>メインフォーム</value>
        public new MainForm MainForm
        {
            get { return (MainForm)base.MainForm; }
        }

        protected override TormetoConditionDialog ConditionDialog
        {
            get { return null; }
        }

        protected override TormetoOutputConditionDialog OutputConditionDialog
        {
            // A new dialog instance is built on every access.
            get { return new TormetoOutputConditionDialog(); }
        }

        /// <summary>
        /// クローズ中かどうか。
        /// </summary>
        private bool IsClosing { get; set; }

        /// <summary>
        /// 過年度実績入力修正 ログ作成済みかどうか
        /// </summary>
        private bool IsCreatedModifyPastCompTermLog { get; set; }

        /// <summary>
        /// データ領域選択ダイアログのサイズ
        /// </summary>
        private Size DataAreaDialogSize { get; set; }

        /// <summary>
        /// 集計対象部門を取得、設定します。
        /// </summary>
        private MgrBuCondition CalcMgrBuCondition
        {
            get { return this.m_CalcMgrBuCondition; }
            set
            {
                // Only a real change in Type or Id copies the fields and clears IsCreatedLog, so
                // the next edit writes a fresh operation log. For example, switching from Mgr 5 to
                // Bu 5 differs by Type and resets the flag, while reassigning Mgr 5 keeps it.
                if (this.m_CalcMgrBuCondition.Type != value.Type || this.m_CalcMgrBuCondition.Id != value.Id)
                {
                    this.m_CalcMgrBuCondition.Type = value.Type;
                    this.m_CalcMgrBuCondition.Id = value.Id;
                    this.IsCreatedLog = false;
                }
            }
        }

        /// <summary>
        /// ログ作成済みかどうか
        /// </summary>
        public bool IsCreatedLog { get; set; }

        /// <summary>
        /// 入力ロックが掛かっているかどうか
        /// </summary>
        public bool IsExistsInputLockKmk { get; private set; }

        #endregion

        #region コンストラクタ
        /// <summary>
        /// コントローラーを生成します。
        /// </summary>
        /// <param name="mainForm">使用するフォーム。</param>
        /// <param name="container"></param>
        public Controller(MainForm mainForm, System.ComponentModel.IContainer container)
            : base(mainForm, container)
        {
            // 排他ロックと並列計算用のロック
            this.m_ViewStateLock = new object();

            // BECache
            this.m_BEMgrList = new CachedList<BEMgr>();
            // These lists are later shared with ConditionData in InitializeConditionData, so both
            // see the same cached rows.
            this.m_BEBuList = new CachedList<BEBu>();
            this.m_BEKmkList = new CachedList<BEKmk>();
            this.m_BEHojoList = new CachedList<BEHojoSimple>();
            this.m_BEAreaUserList = new CachedList<BEAreaUser>();
            this.m_BEPastCompTermList = new CachedList<BEPastCompTerm>();
            this.m_BEKmkAttributeList = new CachedList<BEKmkAttribute>();
            m_LockObjectKmkCheck = new object();

            // Must exist before CalcMgrBuCondition is first assigned, because its setter reads
            // this object's Type and Id.
            this.m_CalcMgrBuCondition = new MgrBuCondition();

            // Retrieve イベントに処理をバインド
            this.m_BEMgrList.Retrieve += new EventHandler<CachedListEventArgs<BEMgr>>(this.BEMgrList_Retrieve);
            // The Bu, Kmk and Hojo lists use the handlers in this class's N150 region.
            this.m_BEBuList.Retrieve += new EventHandler<CachedListEventArgs<BEBu>>(this.BEBuList_RetrieveN150);
            this.m_BEKmkList.Retrieve += new EventHandler<CachedListEventArgs<BEKmk>>(this.BEKmkList_RetrieveN150);
            this.m_BEHojoList.Retrieve += new EventHandler<CachedListEventArgs<BEHojoSimple>>(this.BEHojoSimpleList_RetrieveN150);
            this.m_BEAreaUserList.Retrieve += this.BEAreaUserList_Retrieve;
            this.m_BEPastCompTermList.Retrieve += new EventHandler<CachedListEventArgs<BEPastCompTerm>>(this.PastCompTermList_Retrieve);
            this.m_BEKmkAttributeList.Retrieve += new EventHandler<CachedListEventArgs<BEKmkAttribute>>(this.BEKmkAttributeList_Retrieve);
            
            // レポート条件
            this.ReportCondition = new BEPastZanReportCondition();
        }
        #endregion

        #region Load
        /// <summary>
        /// Load 前に共通の設定を行います。
        /// </summary>
        /// <returns>
        /// 成功の場合は true 。
        /// 失敗の場合は false 。
        /// </returns>
        public override bool Load()
        {
            // Any failure in the base load stops startup before the term check and the user
            // lookup.
            if (!base.Load())
            {
                return false;
            }
            // 決算期数が第１期である場合はワーニング。
            if (XComp.Comp.Number == NumberMinValue)
            {
                // The message is shown and false is returned, so startup is refused for a company
                // still in its first term.
                TormetoMessageBox.ShowExclamation(this.MainForm, "[決算期数] が '第１期' であり過去の会計期間が存在しないため、処理を起動できません。", ClientInfo.Caption);
                return false;
            }
            // ユーザー情報を取得した上でデフォルトの条件を表示する
            BEAreaUser user = ConditionData.AreaUserList.Find(target => target.UserId == ClientInfo.CallReceiver.LogOnUserId);
            // AreaUserList is the list InitializeConditionData assigns from m_BEAreaUserList,
            // whose handler asks only for the logged-on user. Null here means that user's row was
            // not returned.
            if (user == null)
            {
                TormetoMessageBox.ShowExclamation(this.MainForm, "起動ユーザーの取得に失敗しました。", ClientInfo.Caption);
                return false;
            }
            
            // The initial condition is the user's InitMgrId as a Mgr condition. It is checked
            // against the Mgr master only later, in the action below.
            this.Condition.MgrBu.Id = user.InitMgrId;
            this.Condition.MgrBu.Type = MgrBuConditionType.Mgr;

            //部門が見つからないか利用不可の場合は初期表示の部門を全部門にする
            Action masterCompletedAcion = () =>
                    {
                        // This needs m_BEMgrList loaded, which is why it is handed to
                        // MasterCompletedAcion instead of running now. A missing Mgr, or one whose
                        // MgrLockType is Reference, sets the Id to 0.
                        BEMgr mgr = m_BEMgrList.Find(target => target.Id == this.Condition.MgrBu.Id);
                        if (mgr == null || mgr.MgrLockType == MasterLockType.Reference)
                        {
                            this.Condition.MgrBu.Id = 0;
                        }
                    };
            
             // Registers the check; Load returns true without waiting for the masters.
             this.MasterCompletedAcion(masterCompletedAcion); 

            return true;

        }
        #endregion

        #region 抽象メンバ実装
        /// <summary>
        /// 起動前に行われるマスターのロードを非同期で行うかどうか。
        /// </summary>
        public override bool UseStartingAsyncMaster
        {
            // Whether startup masters load asynchronously is read from the client profile for this
            // ClientInfo.
            get { return ClCommonProfile.GetAsyncMasterEnabled(ClientInfo); }
        }
        /// <summary>
        /// 起動前に行われるマスターのロードを行う。
        /// </summary>
        protected sealed override void NotifyStartingAsyncMasterOnForm()
        {
            this.MainForm.NotifyStartingAsyncMaster();
        }
        /// <summary>
        /// 起動前に行われるマスターのロードを同期で行う（MasterList以外）。
        /// </summary>
        /// <returns></returns>
        protected override bool LoadMustMasters()
        {
            // CPAreaUser は UIMaster でもロード可。他のコンポーネント(PsAcc20)でコミットされた情報取得をGCP(Cache)では取得できないため同期する様、修正。
            BusinessIntResult backgroundResult = CPAreaUserFactory.Create().SyncCache(this.CallerId);
            // The area-user cache is synced on the server before the three list loads below, so
            // m_BEAreaUserList reads rows committed elsewhere. A failure shows the error and
            // aborts startup.
            if (backgroundResult.Status == BusinessStatus.Failure)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, backgroundResult, this.Caption);
                return false;
            }

            // メインマスターとユーザー情報のロードを非同期で実行
            IAsyncResult resultPastCompTermList =
                this.m_BEPastCompTermList.BeginSync(null, null);
            // All three syncs are started before any is awaited, so they run side by side.
            IAsyncResult resultUserList =
                this.m_BEAreaUserList.BeginSync(null, null);
            IAsyncResult resultKmkAttributeList =
                this.m_BEKmkAttributeList.BeginSync(null, null);

            // 完了を待機し、エラーをチェック
            BusinessResult pastCompTermResult = m_BEPastCompTermList.EndSync(resultPastCompTermList);
            // Results are checked in start order: past terms, then area users, then Kmk
            // attributes. The first failure shows its error and returns false.
            if (pastCompTermResult.Status == BusinessStatus.Failure)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, pastCompTermResult, this.Caption);
                return false;
            }
            BusinessResult areaUserResult = m_BEAreaUserList.EndSync(resultUserList);
            if (areaUserResult.Status == BusinessStatus.Failure)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, areaUserResult, this.Caption);
                return false;
            }
            BusinessResult kmkAttributeResult = m_BEKmkAttributeList.EndSync(resultKmkAttributeList);
            if (kmkAttributeResult.Status == BusinessStatus.Failure)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, kmkAttributeResult, this.Caption);
                return false;
            }
            return true;
        }
        /// <summary>
        /// 帳票プレビューを開始する際に、事前にロードするエンティティリストの集合を返します。
        /// </summary>
        /// <param name="isInitialize">初期表示時かどうか。</param>
        /// <returns>エンティティリスト群</returns>
        protected override List<ICachedList> GetMasterList(bool isInitialize)
        {
            // Mgr and Bu lists are loaded only on the initial call, and Bu only when BuManageMode
            // is not NotManage. Kmk and Hojo are loaded on every call.
            List<ICachedList> list = new List<ICachedList>();
            if (isInitialize)
            {
                list.Add(this.m_BEMgrList);
                if (this.XComp.Comp.BuManageMode != BuManageMode.NotManage)
                {
                    list.Add(this.m_BEBuList);
                }
            }

            list.Add(this.m_BEKmkList);
            list.Add(this.m_BEHojoList);

            return list;
        }

        protected override SyncCacheMasterFlags GetSyncCacheMasterFlags(bool isInitialize)
        {
            // Mirrors GetMasterList. For example, an initial call under NotManage yields Kmk |
            // Hojo | Mgr, and a later call yields Kmk | Hojo.
            SyncCacheMasterFlags flags = SyncCacheMasterFlags.Kmk | SyncCacheMasterFlags.Hojo;

            if (isInitialize)
            {
                flags |= SyncCacheMasterFlags.Mgr;

                if (this.XComp.Comp.BuManageMode != BuManageMode.NotManage)
                {
                    flags |= SyncCacheMasterFlags.Bu;
                }
            }

            return flags;
        }

        /// <summary>
        /// 起動条件を初期化する。
        /// </summary>
        protected override void InitializeConditionData()
        {
            // Most lists are assigned by reference, so lookups through ConditionData in CreateLog,
            // Save, BatchErase and DisplayView read the controller's own caches.
            this.ConditionData.Comp = this.XComp.Comp;
            this.ConditionData.MonthRangeList = new CachedList<BEMonthRange>(this.XComp.MonthRanges);
            this.ConditionData.MgrList = this.m_BEMgrList;
            this.ConditionData.BuList = this.m_BEBuList;
            this.ConditionData.KmkList = this.m_BEKmkList;
            this.ConditionData.HojoSimpleList = this.m_BEHojoList;
            this.ConditionData.AreaUserList = this.m_BEAreaUserList;
            // Past terms are copied with AddRange rather than shared; InitializePastCompTerm
            // appends to this copy again after reloading.
            this.ConditionData.PastCompTermList.AddRange(this.m_BEPastCompTermList);
        }
        /// <summary>
        /// 帳票アプリケーションが終了できるかどうかを判定する。
        /// </summary>
        /// <returns>終了できる場合は true 、できない場合は false 。</returns>
        public override bool Closing()
        {
            // IsClosing is set before the running view is cancelled and the lock is released, so a
            // DisplayView arriving meanwhile returns early. If the base class refuses to close,
            // the flag is reset so the screen can be used again, and the lock that was held is
            // taken again.
            this.IsClosing = true;

            lock (this.m_ViewStateLock)
            {
                if (this.DisplayViewState != null)
                {
                    this.DisplayViewState.Cancel = true;
                }
            }

            // The record is captured before UnlockPastZan clears PastZanLockRecord, so its keys
            // are still available for relocking if closing is refused.
            BEExclusiveRecord heldRecord = this.PastZanLockRecord;
            this.UnlockPastZan();
            if (!base.Closing())
            {
                this.IsClosing = false;
                lock (this.m_ViewStateLock)
                {
                    if (heldRecord != null && this.DisplayViewState != null)
                    {
                        // IntKey1 holds the Mgr ID and IntKey2 the Bu ID, matching the MultipleKey
                        // built in Lock; a null key becomes 0.
                        this.DisplayViewState.ViewDocument.IsLocked = this.Lock(heldRecord.TargetMultipleKey.IntKey1.GetValueOrDefault(), heldRecord.TargetMultipleKey.IntKey2.GetValueOrDefault());
                    }
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// ビューの生成をキャンセルする。
        /// </summary>
        public override void CancelView()
        {
            // Only the flag is set. The worker stops at its next Cancel check, and the
            // ViewDocument is still completed with the cancel state in BeginCalculate's finally
            // block.
            lock (this.m_ViewStateLock)
            {
                if (this.DisplayViewState != null)
                {
                    this.DisplayViewState.Cancel = true;
                }
            }
        }
        #endregion

        #region マスター再読込
        /// <summary>
        /// マスターを再読込します。
        /// </summary>
        public void RefreshEntity()
        {
            // NPC版は部門・勘定科目等のキャッシュを同期更新してから、再度ロードする
            this.SyncCacheMasterRefresh();

            // After the server caches are synced, each list reloads in full. Bu reloads only when
            // BuManageMode is not NotManage, matching GetMasterList.
            this.m_BEKmkList.SyncFull();
            this.m_BEHojoList.SyncFull();
            this.m_BEMgrList.SyncFull();
            if (this.XComp.Comp.BuManageMode != BuManageMode.NotManage)
            {
                this.m_BEBuList.SyncFull();
            }
        }
        /// <summary>
        /// マスターの更新を行います。（待ち合わせを行わない）
        /// </summary>
        /// <returns>成否</returns>
        private bool SyncCacheMasterRefresh()
        {
            // 「画面の更新時に、勘定科目、補助科目、管理先、部門等のキャッシュを更新する」ようにしたため、内訳詳細画面のロード時に時間を要しているという事。同期更新に変更。
            CPKmk factoryKmk = CPKmkFactory.Create();
            // The four factories are created up front so all cache syncs can be started before any
            // is awaited.
            CPHojo factoryHojo = CPHojoFactory.Create();
            CPMgr factoryMgr = CPMgrFactory.Create();
            CPBu factoryBu = CPBuFactory.Create();

            // Kmk, Hojo and Mgr syncs start together. The Bu sync starts only when Bu is managed;
            // otherwise resultBu stays null.
            IAsyncResult resultKmk = factoryKmk.BeginSyncCache(this.CallerId, null, null);
            IAsyncResult resultHojo = factoryHojo.BeginSyncCache(this.CallerId, null, null);
            IAsyncResult resultMgr = factoryMgr.BeginSyncCache(this.CallerId, null, null);
            IAsyncResult resultBu = null;

            if (this.XComp.Comp.BuManageMode != BuManageMode.NotManage)
            {
                resultBu = factoryBu.BeginSyncCache(this.CallerId, null, null);
            }

            // EndSyncCache blocks until each sync finishes, so every started sync has ended before
            // any result is checked.
            BusinessResult syncBackResultKmk = factoryKmk.EndSyncCache(resultKmk);
            BusinessResult syncBackResultHojo = factoryHojo.EndSyncCache(resultHojo);
            BusinessResult syncBackResultMgr = factoryMgr.EndSyncCache(resultMgr);
            BusinessResult syncBackResultBu = null;

            // Under NotManage no Bu sync was started and its result stays null.
            if (resultBu != null)
            {
                syncBackResultBu = factoryBu.EndSyncCache(resultBu);
            }

            List<BusinessResult> syncCacheResults = new List<BusinessResult>();
            syncCacheResults.Add(syncBackResultKmk);
            syncCacheResults.Add(syncBackResultHojo);
            syncCacheResults.Add(syncBackResultMgr);
            // The Bu result may be null; the loop skips null entries instead of treating them as
            // failures.
            syncCacheResults.Add(syncBackResultBu);
            // The first failure, taken in Kmk, Hojo, Mgr, Bu order, is shown and the method
            // returns false; later failures are not shown.
            foreach (BusinessResult result in syncCacheResults)
            {
                if (result != null && result.Status == BusinessStatus.Failure)
                {
                    TormetoBusinessErrorBox.Show(this.MainForm, result, this.ClientInfo.Caption);
                    return false;
                }
            }
            return true;

        }
        #endregion
        
        #region LoadProfile/SaveProfile
        /// <summary>
        /// プロファイルをビューに読み込みます。
        /// </summary>
        internal void LoadProfile()
        {
            // The program ID names the profile section, so these settings are kept per program.
            string feature = ClientInfo.ProgramId;

            // ローミングプロファイルから入力方向を読み込む
            using (ProfileSettings settings = ProfileSettings.CreateRoamingUserProfile(this.ClientInfo))
            {
                // Right is passed as the default when the entry holds no value.
                MovingDirectionType movingDirectionType = (MovingDirectionType)settings.Sections[feature].Entries["MovingDirectionType"].GetEnum(MovingDirectionType.Right);
                this.MainForm.SetInputDirection(movingDirectionType);

                // If this yields Size.Empty, CalculateFromDataArea keeps the data-area dialog's
                // own size and font.
                this.DataAreaDialogSize = settings.Sections[feature].Entries["DataAreaDialogSize"].GetDpiSize();

            }

            // データ領域単位のプロファイルから自動反映を読み込む
            using (ProfileSettings settings = ProfileSettings.CreateRoamingUserProfile(this.ClientInfo, ProfileStorageUnit.Area))
            {
                // AutoReflect is kept per data-area unit, defaulting to false; Save passes it to
                // the server's Modify call.
                this.MainForm.AutoReflect = settings.Sections[feature].Entries["AutoReflect"].GetBool(false);
            }
        }

        /// <summary>
        /// ビューからプロファイルに保存します。
        /// </summary>
        internal void SaveProfile()
        {
            // Uses the same section and entry names that LoadProfile reads, so values round-trip.
            string feature = ClientInfo.ProgramId;

            // 入力方向をローミングプロファイルに保存する
            using (ProfileSettings settings = ProfileSettings.CreateRoamingUserProfile(this.ClientInfo))
            {
                // DataAreaDialogSize is the size left by the last data-area dialog, set at the end
                // of CalculateFromDataArea.
                settings.Sections[feature].Entries["MovingDirectionType"].SetEnum(this.MainForm.MovingDirectionType);
                settings.Sections[feature].Entries["DataAreaDialogSize"].SetDpiSize(this.DataAreaDialogSize);

                settings.Save();
            }
            // 自動反映をデータ領域単位のプロファイルに保存する
            using (ProfileSettings settings = ProfileSettings.CreateRoamingUserProfile(this.ClientInfo, ProfileStorageUnit.Area))
            {
                // The area-unit profile is saved explicitly here, like the roaming profile above.
                settings.Sections[feature].Entries["AutoReflect"].SetBool(this.MainForm.AutoReflect);

                settings.Save();
            }

        }
        #endregion

        /// <summary>
        /// 編集対象データを決定する。
        /// </summary>
        /// <param name="treeData">編集対象スマートグリッドの TreeData。</param>
        /// <returns>成功の場合は true 、失敗の場合は false 。</returns>
        public bool EnterInputModifyEntity(AccTreeData treeData)
        {
            // 編集対象が確定している場合は何もしない
            if (treeData == this.ModifiedTreeData)
            {
                // The same reference means the edit target is already fixed; nothing changes.
                return true;
            }

            // Tag が null の場合は何もしない
            if (treeData.Tag == null)
            {
                // A row without a Tag leaves the previous ModifiedTreeData in place. Every path
                // returns true.
                return true;
            }

            // 編集対象の TreeData を記録
            this.ModifiedTreeData = treeData;

            return true;
        }

        /// <summary>
        /// フォームが表示された。
        /// </summary>
        /// <returns>表示に成功した場合は true 。表示に失敗した場合は false 。</returns>
        public bool FormShown()
        {
            // An empty term list asks the server to initialise terms. Otherwise CheckChain tests
            // the cached terms against XComp and opens the edit dialog when they fail, while still
            // returning true.
            if (this.m_BEPastCompTermList.Count == 0)
            {
                if (!InitializePastCompTerm())
                {
                    return false;
                }
            }
            else
            {
                if (!BEPastCompTerm.CheckChain(this.XComp, this.m_BEPastCompTermList))
                {
                    this.EditPastCompTerm();
                }
            }
            return true;
        }

        /// <summary>
        /// 過年度期首日付・過年度期末日付の設定を行う際に、対象とするエンティティを取得します。
        /// </summary>
        /// <param name="yearBefore">対象年度。</param>
        /// <returns>該当する <see cref="BEPastCompTerm"/>。見つからない場合は null 。</returns>
        public BEPastCompTerm GetTargetPastCompTerm(YearBefore yearBefore)
        {
            // Returns the first cached term whose YearBefore matches, or null when none does.
            return this.m_BEPastCompTermList.Find(target => target.YearBefore == yearBefore);
        }

        #region 過年度期首日付・過年度期末日付の設定
        /// <summary>
        /// 過年度期首日付・過年度期末日付を初期化します。
        /// </summary>
        /// <returns>真偽値。</returns>
        public bool InitializePastCompTerm()
        {
            // The server creates the initial terms. On failure the cache is left unchanged.
            var res = CPPastCompTermFactory.Create().Initialize(this.CallerId);
            if (res.Status == BusinessStatus.Failure)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, res, this.ClientInfo.Caption);
                return false;
            }
            // The cache contents are replaced, not merged, with the server result.
            this.m_BEPastCompTermList.Clear();
            this.m_BEPastCompTermList.AddRange(res.Target);
            // Appended to ConditionData's own copy, which InitializeConditionData filled
            // separately.
            this.ConditionData.PastCompTermList.AddRange(this.m_BEPastCompTermList);
            return true;
        }

        /// <summary>
        /// 過年度期首日付・過年度期末日付の編集ダイアログを表示します。
        /// </summary>
        public void EditPastCompTerm()
        {
            // The view is cleared before the dialog opens, because edited terms can change which
            // past years apply.
            this.MainForm.ClearView(false, true);
            this.MainForm.FocusFirst();
            PastCompTermDialogController controller = new PastCompTermDialogController(ClientInfo, XComp, this.m_BEPastCompTermList);
            // The log flag is passed in before Execute and read back afterwards, so it carries
            // across openings of the dialog.
            controller.IsCreatedLog = this.IsCreatedModifyPastCompTermLog;
            controller.Execute(this.MainForm);
            this.IsCreatedModifyPastCompTermLog = controller.IsCreatedLog;
        }
        #endregion

        #region 前年度残に反映
        /// <summary>
        /// 科目残データ⇒前年度残データに金額を反映します。
        /// </summary>
        /// <returns>処理された場合は true 、失敗した場合は false 。</returns>
        public bool ReflectMoney(AccTreeData treeData)
        {
            // With no treeData, kmkId and hojoId stay 0 and the server call covers all data.
            BEPastZanReport target = null;
            int kmkId = 0;
            int hojoId = 0;

            // treeData が指定されていない場合は全データを対象とする。
            if (treeData != null)
            {
                // A row whose Tag is not a BEPastZanReport returns false without calling the
                // server.
                target = treeData.Tag as BEPastZanReport;
                if (target == null)
                {
                    return false;
                }

                kmkId = target.KmkId;
                hojoId = target.HojoId;
            }

            CPPastZan factory = CPPastZanFactory.Create();
            this.MainForm.RetrieveCondition(false);
            // The Kmk and Hojo IDs narrow the reflection to one row. 0 and 0 is the all-data case.
            BIPastZanReportResult result = factory.ReflectKmkMoneyFromHojo(this.CallerId, this.ReportCondition, kmkId, hojoId);
            if (result.Status == BusinessStatus.Failure)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, result, this.ClientInfo.Caption);
                return false;
            }

            // ログ作成
            this.CreateLog();

            // Non-zero IDs mean a row was given, so target is non-null here. In the all-data case
            // nothing in the view is patched by this method.
            if (kmkId != 0 || hojoId != 0)
            {
                // 対象データの月別金額を更新する
                target.MonthlyItem = result.Target.MonthlyItem;

                if (result.ReflectKmkPastZanReportList != null)
                {
                    result.ReflectKmkPastZanReportList.ForEach(list =>
                    {
                        // Reflected rows are matched to view rows on KmkId, HojoId and ShoId. Rows
                        // not present in ReportList are skipped.
                        BEPastZanReport kmk = this.MainForm.ViewDocument.ReportList.Find(target1 => target1.KmkId == list.KmkId && target1.HojoId == list.HojoId && target1.ShoId == list.ShoId);

                        if (kmk != null)
                        {
                            kmk.MonthlyItem = list.MonthlyItem;
                            // Each matched row is redrawn individually after its monthly items are
                            // replaced.
                            this.MainForm.AdjustDataView(kmk);
                        }
                    });
                }
            }
            return true;
        }
        #endregion

        #region データ領域から集計
        /// <summary>
        /// 現在の部門・部署・補助の条件のもと、他データ領域からデータを集計し指定場所に格納します。
        /// </summary>
        /// <returns>正常終了の場合は true 。</returns>
        public bool CalculateFromDataArea()
        {
            var success = false;

            // The view is cleared and the condition read before the data areas are searched.
            this.MainForm.ClearView(false, true);
            this.MainForm.FocusFirst();
            this.MainForm.RetrieveCondition(false);

            // 過去年度に該当する期間を持つデータ領域一覧を取得
            List<BECommonDataArea> areaList;
            // FindDataArea has already shown the error when it returns false.
            if (!this.FindDataArea(out areaList))
            {
                return success;
            }
            if (areaList == null)
            {
                return success;
            }
            // Uses the term matching the selected YearBefore; areas are kept only when both their
            // start and end equal that term.
            var compTerm = this.GetTargetPastCompTerm(this.ReportCondition.YearBefore);
            areaList.RemoveAll(target => target.CompanyTermStart != compTerm.StartDate || target.CompanyTermEnd != compTerm.EndDate);
            // Under app ID Psc20, areas are further narrowed to those whose CompanyString1 equals
            // the text of the company's product type.
            if (ApplicationConfig.AppId == "Psc20")
            {
                // 各データ領域の業務名と現在の製品の業務名を突合し、対象のデータ領域に絞り込む
                areaList.RemoveAll(target => target.CompanyString1 != TermTool.GetEnumFieldText(this.XComp.Comp.ProductType));
            }
            // Nothing left after filtering shows an information message and returns false.
            if (areaList.Count == 0)
            {
                TormetoMessageBox.Show(this.MainForm, "選択可能なデータ領域はありません。", ClientInfo.Caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return success;
            }

            // データ領域の一覧を表示＋選択
            AccDataAreaDialog dialog = new AccDataAreaDialog();
            dialog.CompanyListVisible = false;
            dialog.DataAreas = areaList;
            // The saved size and font are applied only when a size was stored. The font is capped
            // at 10 points with the same family and style, so a 12-point form font becomes 10
            // points.
            if (this.DataAreaDialogSize != Size.Empty)
            {
                dialog.Font = this.MainForm.Font;
                if (dialog.Font.Size > 10)
                {
                    //アプリのフォントサイズが１０ポイントより大きかったら、同じフォントでサイズを１０ポイントに変更
                    dialog.Font = new Font(dialog.Font.FontFamily, 10,
                        dialog.Font.Style, dialog.Font.Unit, dialog.Font.GdiCharSet,
                        dialog.Font.GdiVerticalFont);
                }
                dialog.Size = this.DataAreaDialogSize;
            }
            // The calculation runs only when the dialog returns OK; the && stops it otherwise.
            if (dialog.ShowDialog(this.MainForm) == DialogResult.OK && CalculateFromDataAreaCore(dialog.SelectedDataArea.Name))
            {
                success = true;
            }
            // The size is kept whether or not the dialog was confirmed, and SaveProfile persists
            // it.
            this.DataAreaDialogSize = dialog.Size;
            return success;
        }
        #endregion

        #region C050
        /// <summary>
        /// 勘定科目属性コードに該当する属性があるときに表示文字を返す
        /// </summary>
        public string GetKmkAttributeName(BEKmk beKmk)
        {
            // Matches the Kmk's KmkAttributeLinkNumber to LinkNumber in the attribute list, which
            // the Retrieve handler has already filtered by GetNpcProductType.
            BEKmkAttribute kmkAttribute
                = m_BEKmkAttributeList.Find(target => target.LinkNumber == beKmk.KmkAttributeLinkNumber);
            if (kmkAttribute == null)
            {
                // No matching attribute yields an empty string rather than null.
                return string.Empty;
            }
            // The result reads like "勘定科目属性：GroupA（NameB）" for GroupName GroupA and Name NameB.
            return string.Format("勘定科目属性：{0}（{1}）", kmkAttribute.GroupName, kmkAttribute.Name);
        }

        /// <summary>
        /// 伝票計上金額を複写する勘定科目かどうか
        /// </summary>
        public bool IsMoneyCopyKmk(BEKmk beKmk)
        {
            // 部門管理モードが管理部門のときは常に false
            if (XComp.Comp.BuManageMode == BuManageMode.NotManage)
            {
                // Under NotManage the answer is false, whatever the product type.
                return false;
            }

            // The product type depends on the running application ID; see GetNpcProductType.
            NpcProductType productType = GetNpcProductType();

            if (productType == NpcProductType.Npc31)
            {
                // Npc31 accepts three link numbers and Scm accepts one. Any other product type,
                // including Unclear, falls through to false.
                if (beKmk.KmkAttributeLinkNumber == 269500
                    || beKmk.KmkAttributeLinkNumber == 269600
                    || beKmk.KmkAttributeLinkNumber == 689900)
                {
                    // 勘定科目属性が支払手形・売掛金・消費税または支払手形・買掛金・消費税
                    return true;
                }
            }
            else if (productType == NpcProductType.Scm)
            {
                if (beKmk.KmkAttributeLinkNumber == 689900)
                {
                    // 勘定科目属性が一般販売管理費[消費税振替]の場合
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region 利用不可
        /// <summary>
        /// 部門以下でロックされているデータ（部署・補助）があるか
        /// </summary>
        public bool HasLockMgrBu(int mgrId)
        {
            // Any BuManageMode other than NotManage returns true without checking any Bu.
            if (base.ConditionData.Comp.BuManageMode != BuManageMode.NotManage)
            {
                return true;
            }

            // Under NotManage, true when any Bu of this Mgr fails FilterBu, that is, has
            // BuLockType Reference.
            return m_BEBuList.Any(bu => bu.MgrId == mgrId && !FilterBu(bu));
        }

        /// <summary>
        /// 指定した部門が利用可能な部門か
        /// </summary>
        public bool FilterMgr(BEMgr mgr)
        {
            // Only the Reference lock type makes a Mgr unusable; every other lock type passes.
            return mgr.MgrLockType != MasterLockType.Reference;
        }

        /// <summary>
        /// 指定した部署が利用可能な部署か
        /// </summary>
        public bool FilterBu(BEBu bu)
        {
            // Same rule as FilterMgr, applied to BuLockType.
            return bu.BuLockType != MasterLockType.Reference;
        }
        #endregion

        #region Private メンバ
        /// <summary>
        /// データの集計を行います。
        /// </summary>
        /// <param name="dataAreaName">データ領域名。</param>
        /// <returns>真偽値。</returns>
        private bool CalculateFromDataAreaCore(string dataAreaName)
        {
            // 利用不可、部門の集約をするかどうか
            bool isBanUsePermitted = TormetoMessageBox.ShowQuestion(this.MainForm, DefMessage.CalculateFromDataAreaInTax, this.ClientInfo.Caption, (this.XComp.Comp.TaxAccountMode == TaxAccountMode.Include));

            // 指定されたデータ領域から集計を行う
            CPPastZan factory = CPPastZanFactory.Create();
            // The answer to the question above is negated before it is sent as the last argument.
            BusinessResult result =
                factory.CalculateFromDataArea(this.CallerId, ReportCondition.YearBefore, dataAreaName, !isBanUsePermitted);

            // Only the error is reported here. The caller shows no success message and reloads
            // nothing.
            if (result.Status == BusinessStatus.Failure)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, result, this.ClientInfo.Caption);
                return false;
            }

            return true;
        }

        private bool FindDataArea(out List<BECommonDataArea> dataAreaList)
        {
            // Two searches are made: first the logged-on data area by name, then every area
            // sharing its CompanyChainId.
            var factory = CPCommonDataAreaFactory.Create();

            // 現在起動している年のデータ領域を探します。
            var thisYear = factory.Find(this.MainForm.CallerId, new BECommonDataAreaCondition()
            {
                Name = ClientInfo.CallReceiver.LogOnDataArea,
            });
            // On failure the out list is null and the error has already been shown, so callers
            // only need to check the return value.
            if (thisYear.Status == BusinessStatus.Failure)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, thisYear, ClientInfo.Caption);
                dataAreaList = null;
                return false;
            }

            // 現在起動している年のデータ領域と同じ連鎖IDをもつデータ領域一覧を取得
            var all = factory.Find(this.MainForm.CallerId, new BECommonDataAreaCondition()
            {
                CompanyChainId = thisYear.Target[0].CompanyChainId,
            });
            // The chain search is based on the first row the name search returned.
            if (all.Status == BusinessStatus.Failure)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, all, this.ClientInfo.Caption);
                dataAreaList = null;
                return false;
            }

            // The list includes every area in the chain. CalculateFromDataArea filters it by term
            // dates and product.
            dataAreaList = all.Target;
            return true;
        }

        private bool IsModified(BEPastZan bePastZan, BEPastZan editedPastZan)
        {
            // Only Money is compared, so a difference in TaxMoney alone makes this return false
            // and Save skips the server call.
            if (bePastZan.Money != editedPastZan.Money)
                return true;

            return false;
        }

        /// <summary>
        /// ログ作成
        /// </summary>
        private void CreateLog()
        {
            // Once written, the log is not repeated until the CalcMgrBuCondition setter clears the
            // flag or a caller resets the public IsCreatedLog.
            if (IsCreatedLog)
            {
                return;
            }
            string log = string.Empty;

            // 部署指定のときは部署が指定されるので、管理先部門の情報も追記する
            if (this.ReportCondition.MgrBuCondition.Type == MgrBuConditionType.Bu)
            {
                // Under a Bu condition, the Bu is found first and its MgrId then gives the Mgr.
                // Both codes and names go into the summary, as in "過年度実績[100 A 110 B]を修正".
                BEBu bu = this.ConditionData.BuList.Find(target => target.Id == this.ReportCondition.MgrBuCondition.Id);
                BEMgr mgr = this.ConditionData.MgrList.Find(target => target.Id == bu.MgrId);
                log = string.Format("過年度実績[{0} {1} {2} {3}]を修正", mgr.Code, mgr.Name, bu.Code, bu.Name);
            }
            else
            {
                // Under any other condition type, the condition's Id is looked up directly as a
                // Mgr.
                BEMgr mgr = this.ConditionData.MgrList.Find(target => target.Id == this.ReportCondition.MgrBuCondition.Id);
                log = string.Format("過年度実績[{0} {1}]を修正", mgr.Code, mgr.Name);
            }

            // The log is written with type ModifyPastZan.
            AccOperationLog.Write(this.CallerId, new BEOperationLog()
            {
                Type = OperationLogType.ModifyPastZan,
                Summary = log
            });

            // ログを作成したことを記録
            this.IsCreatedLog = true;
        }

        /// <summary>
        /// 指定した月を保存します。
        /// </summary>
        /// <param name="month">月（0=年度）</param>
        /// <returns></returns>
        public bool Save(int month)
        {
            // With no edit target there is nothing to save, and true lets the caller proceed.
            if (this.ModifiedTreeData == null)
            {
                return true;
            }
            BEPastZanReport report = this.ModifiedTreeData.Tag as BEPastZanReport;
            BEKmk kmk = null;
            BEHojoSimple hojo = null;
            BEHojoSimple sho = null;

            if (report == null)
            {
                return true;
            }

            // Kmk, Hojo and Sho lines each supply their own IDs. Any other data type returns true
            // without saving.
            if (report.DataType == DataType.KmkLine)
            {
                kmk = report.Kmk;
            }
            else if (report.DataType == DataType.HojoLine)
            {
                kmk = report.Kmk;
                hojo = report.Hojo;
            }
            else if (report.DataType == DataType.ShoLine)
            {
                kmk = report.Kmk;
                hojo = report.Hojo;
                sho = report.Sho;
            }
            else
            {
                return true;
            }

            // Month 0 selects the year item, as the parameter describes. The month must exist in
            // the row's MonthlyItem list.
            BEPastZanMonthlyItem monthlyItem = report.MonthlyItem.Find(target => target.Month == month);

            // The entity is built from the row's current values; TaxCalcMode is always 0 here.
            BEPastZan bePastZan = new BEPastZan()
            {
                YearBefore = this.ReportCondition.YearBefore,
                Month = monthlyItem.Month,
                JournalClass = this.ReportCondition.JournalClass,
                TaxCalcMode = 0,
                KmkId = kmk.Id,
                DrCrMode = report.DrCrMode,
                Money = monthlyItem.Money,
                TaxMoney = monthlyItem.TaxMoney
            };

            // The year item is always stored as JournalClass Zan, whatever the condition's
            // JournalClass.
            if (bePastZan.Month == 0)
            {
                bePastZan.JournalClass = JournalClass.Zan;
            }

            #region 部門・部署の設定
            // 部署指定のときは部門だけでなく、部署の情報も保存する
            if (this.ReportCondition.MgrBuCondition.Type == MgrBuConditionType.Bu)
            {
                // Under a Bu condition, MgrId comes from the Bu's own MgrId.
                bePastZan.MgrId = this.ConditionData.BuList.Find(target => target.Id == this.ReportCondition.MgrBuCondition.Id).MgrId;
                bePastZan.BuId = this.ReportCondition.MgrBuCondition.Id;
            }
            else
            {
                // Under a Mgr condition, BuId is 0, matching the lock key DisplayView builds.
                bePastZan.MgrId = this.ReportCondition.MgrBuCondition.Id;
                bePastZan.BuId = 0;
            }
            #endregion

            #region 補助科目・諸口の設定
            // For a Kmk line, HojoId and ShoId keep their defaults; Sho is set only for Sho lines.
            if (hojo != null)
            {
                bePastZan.HojoId = hojo.Id;
            }
            if (sho != null)
            {
                bePastZan.ShoId = sho.Id;
            }
            #endregion

            // The clone goes to MainForm.RetrievePastZan and the original is kept unchanged, so
            // IsModified can compare the two.
            BEPastZan targetPastZan = bePastZan.Clone();

            // A false from the form stops the save and returns false without a server call.
            if (!this.MainForm.RetrievePastZan(targetPastZan))
            {
                return false;
            }

            // An unchanged Money returns true without calling the server or writing a log.
            if (!this.IsModified(bePastZan, targetPastZan))
            {
                return true;
            }

            CPPastZan factory = CPPastZanFactory.Create();
            // AutoReflect, read from the area profile, is sent with the change.
            BIPastZanResult result = factory.Modify(this.CallerId, targetPastZan, this.MainForm.AutoReflect);
            if (result.Status == BusinessStatus.Failure)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, result, this.ClientInfo.Caption);
                return false;
            }

            // ログ作成
            this.CreateLog();

            // The server's Money, not the form's value, is written back into the row's monthly
            // item.
            monthlyItem.Money = result.Target.Money;

            #region 反映処理

            // Rows returned for reflection are matched on KmkId, HojoId and ShoId, their matching
            // month is updated, and each is redrawn.
            if (result.ReflectKmkPastZanList != null)
            {
                result.ReflectKmkPastZanList.ForEach(list =>
                {
                    BEPastZanReport reflectReport = this.MainForm.ViewDocument.ReportList.Find(target => target.KmkId == list.KmkId && target.HojoId == list.HojoId && target.ShoId == list.ShoId);

                    if (reflectReport != null)
                    {
                        BEPastZanMonthlyItem item = reflectReport.MonthlyItem.Find(target => target.Month == list.Month);
                        item.Money = list.Money;

                        this.MainForm.AdjustDataView(reflectReport);
                    }
                });
            }
            #endregion

            // Report totals are recalculated once, after the edited row and all reflected rows are
            // updated.
            this.MainForm.ReCalcReportList();
            
            return true;
        }
        #endregion

        #region ロック解除
        /// <summary>
        /// ロックされている前残エンティティをアンロックします。
        /// </summary>
        /// <returns>成否</returns>
        public bool UnlockPastZan()
        {
            // No held record counts as success. A successful server unlock clears the record, and
            // a failed one keeps it and returns false.
            if (this.PastZanLockRecord == null || this.UnlockCore(this.PastZanLockRecord))
            {
                this.PastZanLockRecord = null;
                return true;
            }
            return false;
        }
        /// <summary>
        /// 指定した排他ロック情報を破棄します。
        /// </summary>
        /// <param name="record">排他ロック情報。</param>
        /// <returns>成否</returns>
        private bool UnlockCore(BEExclusiveRecord record)
        {
            // The server unlocks the record; a failure shows the error and returns false.
            BusinessResult result = CPAccExclusiveRecordFactory.Create().Unlock(this.ClientInfo.CallerId, record);
            if (result.Status == BusinessStatus.Failure)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, result, ClientInfo.Caption);
                return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// 出力条件にもとづき、前年度残データを一括消去します。
        /// </summary>
        /// <returns></returns>
        public bool BatchErase()
        {
            int mgrId;
            int buId;

            // Mgr and Bu IDs are taken from the condition in the same way Save takes them.
            if (this.ReportCondition.MgrBuCondition.Type == MgrBuConditionType.Bu)
            {
                var bu = ConditionData.BuList.Find(target => target.Id == ReportCondition.MgrBuCondition.Id);
                mgrId = bu.MgrId;
                buId = ReportCondition.MgrBuCondition.Id;
            }
            else
            {
                mgrId = ReportCondition.MgrBuCondition.Id;
                buId = 0;
            }

            JournalClassFlags jc;
            // Each JournalClass maps to its matching flag; any other value throws.
            switch (ReportCondition.JournalClass)
            {
                case JournalClass.Zan:
                    jc = JournalClassFlags.Zan;
                    break;
                case JournalClass.Begin:
                    jc = JournalClassFlags.Begin;
                    break;
                case JournalClass.Normal:
                    jc = JournalClassFlags.Normal;
                    break;
                case JournalClass.Close1:
                    jc = JournalClassFlags.Close1;
                    break;
                case JournalClass.Close2:
                    jc = JournalClassFlags.Close2;
                    break;
                case JournalClass.Close3:
                    jc = JournalClassFlags.Close3;
                    break;
                default:
                    throw new TormetoArgumentException("想定外の JournalClass が指定されました。");
            }
            // Zan is always added. For example, Close1 erases Close1 | Zan, and Zan erases only
            // Zan.
            jc |= JournalClassFlags.Zan;

            YearBefore yearBefore = ReportCondition.YearBefore;
            // The erase covers the selected YearBefore for this Mgr and Bu.
            BusinessResult result =
                CPPastZanFactory.Create().BatchErase(CallerId, mgrId, buId, yearBefore, jc);

            if (result.Status == BusinessStatus.Failure)
            {
                TormetoBusinessErrorBox.Show(MainForm, result, ClientInfo.Caption);
                return false;
            }

            // ログ作成
            CreateLog();
            return true;
        }
        #region ロック
        /// <summary>
        /// 指定した部門、指定した部署で前残データを同時に編集できないよう、排他ロックを行います。
        /// </summary>
        /// <param name="mgrId">部門 ID。</param>
        /// <param name="buId">部署 ID。</param>
        /// <returns>ロックされた場合は true 、ロックされなかった場合は false 。</returns>
        private bool Lock(int mgrId, int buId)
        {
            // A held record with the same Mgr and Bu keys returns true without a server call.
            if (this.PastZanLockRecord != null &&
                this.PastZanLockRecord.TargetMultipleKey.IntKey1 == mgrId &&
                this.PastZanLockRecord.TargetMultipleKey.IntKey2 == buId)
            {
                return true;
            }
            // Any record for other keys is released first. If that fails, no new lock is tried.
            if (!this.UnlockPastZan())
            {
                return false;
            }

            // Every lock is named "PastZan" and keyed by (mgrId, buId); the Closing method reads
            // IntKey1 and IntKey2 back from this key.
            BEExclusiveRecord ex = new BEExclusiveRecord();
            ex.Name = "PastZan";
            ex.TargetMultipleKey = new MultipleKey(mgrId, buId);
            BIExclusiveRecordResult result =
                CPAccExclusiveRecordFactory.Create().Lock(this.CallerId, ex);

            // The server's LockedRecord is kept so UnlockPastZan can release it later.
            if (result.IsLocked)
            {
                this.PastZanLockRecord = result.LockedRecord;
            }
            else
            {
                // The holder is looked up from the first entry of ExclusiveRecords to name them in
                // the message.
                BusinessEntityResult<List<BEAreaUser>> areaUser = CPAreaUserFactory.Create().Find(CallerId, new BEAreaUserCondition()
                {
                    UserId = result.ExclusiveRecords[0].UserId,
                });
                // The name stays "不明" when the holder's user row is not found.
                string name = "不明";
                if (areaUser.Target.Count > 0)
                {
                    name = areaUser.Target[0].NameCache;
                }
                TormetoMessageBox.ShowExclamation(this.MainForm, string.Format("ユーザー '{0}' が{1}を修正しているため編集を行うことができません。\r\nしばらく待ってから操作を実行してください。", name, "過年度実績データ"), this.ClientInfo.Caption);
            }
            return result.IsLocked;
        }
        #endregion
 
        #region 並列計算
        /// <summary>
        /// 前年度残レポートの擬似非同期（並列）計算を行います。
        /// </summary>
        /// <param name="state">ビューレポート設定情報。</param>
        private void BeginCalculate(object state)
        {
            // Runs on a pool thread started by StartDisplayViewAsync. Cancel is checked between
            // the steps, so a replaced or cancelled state stops early.
            OutputWorkerState workerState = (OutputWorkerState)state;
            // Stays true unless the server call fails. The finally block uses it to choose between
            // Complete and the Failure already reported.
            bool isComplete = true;
            try
            {
                if (workerState.Cancel)
                {
                    return;
                }
                BusinessEntityWithLockResult<List<BEPastZanReport>> result = null;
                // The fetch runs inside CalclateScope; a false result from the lambda, on cancel
                // or on failure, ends the method.
                if (!this.CalclateScope(() =>
                {
                    // The state's cloned condition is sent, not ReportCondition, so later edits on
                    // the form do not change this request.
                    result = CPPastZanFactory.Create().GetBalanceList(this.CallerId, workerState.Condition, false);

                    if (workerState.Cancel)
                    {
                        return false;
                    }

                    if (result.Status == BusinessStatus.Failure)
                    {
                        isComplete = false;
                        // 失敗した条件は覚えない（同じ条件の入力開始で集計し直す）
                        workerState.Condition = null;
                        // After Failure, isComplete is false, so the finally block does not also
                        // call Complete.
                        workerState.ViewDocument.Failure(result);
                        return false;
                    }
                    // Masters are loaded after the balance list arrives and before Join reads
                    // m_BEKmkList and m_BEHojoList.
                    this.LoadMasters(false);
                    return true;
                }))
                {
                    return;
                }
                if (workerState.Cancel)
                {
                    return;
                }
                //-- キャッシュを引いて、勘定科目に名称やコード等をセットします。
                result.Target.Join(this.m_BEKmkList,this.m_BEHojoList);
                if (workerState.Cancel)
                {
                    return;
                }
                //-- レポートリストに結果を設定します。
                workerState.ViewDocument.ReportList.AddRange(result.Target);
            }
            finally
            {
                // Complete also runs on every cancel path, and when an exception leaves the try
                // while isComplete is still true.
                if (isComplete)
                {
                    workerState.ViewDocument.Complete(workerState.Cancel);
                }
            }
        }
        #endregion

        #region 表示
        /// <summary>
        /// 前年度残レポートを非同期で生成し、ビューを表示します。
        /// </summary>
        /// <param name="owner">親画面。</param>
        public override void DisplayView(Form owner)
        {
            // Once Closing has started, no new view or lock is begun.
            if (this.IsClosing)
            {
                return;
            }

            lock (this.m_ViewStateLock)
            {
                if (this.DisplayViewState != null)
                {
                    // 集計を行う必要がない場合（同じ条件で集計中）はスキップ
                    if (!this.DisplayViewState.ViewDocument.IsCompleted && !this.CanDisplayView(this.ReportCondition, this.DisplayViewState.Condition))
                    {
                        return;
                    }

                    // The running state is cancelled and replaced. Its worker keeps writing to its
                    // own ViewDocument, which is no longer shown.
                    this.DisplayViewState.Cancel = true;
                }

                // The new state clones ReportCondition, and the form switches to the new document
                // before the lock is taken.
                this.DisplayViewState = new OutputWorkerState(this.ReportCondition);
                this.MainForm.ViewDocument = this.DisplayViewState.ViewDocument;

                #region Lock
                // A Bu condition locks the Bu and its Mgr, a Mgr condition locks only the Mgr, and
                // any other type leaves both keys at 0.
                int mgrId = 0;
                int buId = 0;
                // 部署指定のときは部門だけでなく、部署もロック対象とする
                if (this.ReportCondition.MgrBuCondition.Type == MgrBuConditionType.Bu)
                {
                    buId = this.ReportCondition.MgrBuCondition.Id;
                    mgrId = this.ConditionData.BuList.Find(target => target.Id == buId).MgrId;
                }
                else if (this.ReportCondition.MgrBuCondition.Type == MgrBuConditionType.Mgr)
                {
                    mgrId = this.ReportCondition.MgrBuCondition.Id;
                }
                // 指定したロック情報が既にロック済みかどうかを判定する
                if (this.PastZanLockRecord != null &&
                    this.PastZanLockRecord.TargetMultipleKey.IntKey1 != mgrId &&
                    this.PastZanLockRecord.TargetMultipleKey.IntKey2 != buId &&
                    !this.UnlockPastZan())
                {
                    return;
                }
                // The view is initialised before IsLocked is set from the lock result.
                this.MainForm.ViewDocument.InitializeView();
                // Lock releases a record held for other keys and reports whether this user now
                // holds the lock for these keys.
                this.DisplayViewState.ViewDocument.IsLocked = this.Lock(mgrId, buId);
                #endregion
                
                // Assigning the condition resets IsCreatedLog only when the Mgr/Bu condition
                // changed.
                this.CalcMgrBuCondition = this.ReportCondition.MgrBuCondition;

                // The worker is started while the lock is still held; BeginCalculate never takes
                // m_ViewStateLock.
                this.StartDisplayViewAsync(this.DisplayViewState);
            }
        }
        /// <summary>
        /// 出力データの更新を別スレッドで実行します。
        /// </summary>
        /// <param name="state"></param>
        private void StartDisplayViewAsync(OutputWorkerState state)
        {
            // The delegate's BeginInvoke runs BeginCalculate on a thread-pool thread.
            Action viewCalc = delegate { this.BeginCalculate(state); };
            AsyncCallback endAsyncInvoke = result =>
            {
                try
                {
                    // EndInvoke rethrows any exception from BeginCalculate, and the catch passes
                    // it to ThrowException.
                    viewCalc.EndInvoke(result);
                }
                catch (Exception ex)
                {
                    this.ThrowException(ex);
                }
            };

            viewCalc.BeginInvoke(endAsyncInvoke, null);
        }
        #endregion

        #region CachedList/Retrieve
        private void PastCompTermList_Retrieve(object sender, CachedListEventArgs<BEPastCompTerm> e)
        {
            // Past terms are loaded with no condition. Result is always set, and Items only on
            // success.
            e.Result = CPPastCompTermFactory.Create().Find(this.CallerId, null);
            if (e.Result.Status == BusinessStatus.Success)
            {
                e.Items = ((BusinessEntityResult<List<BEPastCompTerm>>)e.Result).Target;
            }
        }

        private void BEAreaUserList_Retrieve(object sender, CachedListEventArgs<BEAreaUser> args)
        {
            // Only the logged-on user's row is requested, read from the cache.
            BEAreaUserCondition condition = new BEAreaUserCondition()
            {
                UserId = this.ClientInfo.CallReceiver.LogOnUserId,
                UserIdOperator = WhereQueryOperator.Equal,
                ByCache = true
            };

            args.Result = CPAreaUserFactory.Create().Find(this.CallerId, condition);
            if (args.Result.Status == BusinessStatus.Success)
            {
                args.Items = ((BusinessEntityResult<List<BEAreaUser>>)args.Result).Target;
            }
        }

        /// <summary>
        /// 起動中のアプリケーションに応じた製品タイプを取得します。
        /// </summary>
        /// <returns></returns>
        private NpcProductType GetNpcProductType()
        {
            // Under Psc20 the company's own product type is used, under Ssc20 it is always Scm,
            // and any other application gets Unclear.
            NpcProductType productType = NpcProductType.Unclear;
            if (ApplicationConfig.AppId == "Psc20")
            {
                productType = this.XComp.Comp.ProductType;
            }
            else if (ApplicationConfig.AppId == "Ssc20")
            {
                productType = NpcProductType.Scm;
            }
            return productType;
        }

        private void BEKmkAttributeList_Retrieve(object sender, CachedListEventArgs<BEKmkAttribute> args)
        {
            // Attributes are fetched only for the current product type; IsMoneyCopyKmk and
            // GetKmkAttributeName depend on this filter.
            BEKmkAttributeCondition condition = new BEKmkAttributeCondition()
            {
                ProductType = GetNpcProductType(),
                ProductTypeOperator = WhereQueryOperator.Equal,
                ByCache = true
            };
            args.Result = CPKmkAttributeFactory.Create().Find(this.CallerId, condition);
            if (args.Result.Status == BusinessStatus.Success)
            {
                args.Items = ((BusinessEntityResult<List<BEKmkAttribute>>)args.Result).Target;
            }
        }

        #region 納期決算用(C020・C050)
        /// <summary>
        /// C020・C050で使用する部署検索用の処理
        /// </summary>
        private void BEBuList_RetrieveN150(object sender, CachedListEventArgs<BEBu> args)
        {
            // A full request takes every row. Otherwise only rows whose UpdateTime meets
            // LastCachedTime under the MoreThanOrEqualOver operator are returned.
            BEBuCondition condition = new BEBuCondition();
            condition.ByCache = true;
            condition.IsSelectBuGroup = true; //ルートグループを含めて取得する
            if (!args.IsAllItemsRequired)
            {
                condition.UpdateTime = args.LastCachedTime;
                condition.UpdateTimeOperator = WhereQueryOperator.MoreThanOrEqualOver;
            }

            args.Result = CPBuFactory.Create().Find(this.CallerId, condition);
            if (args.Result.Status == BusinessStatus.Success)
            {
                args.Items = ((BusinessEntityResult<List<BEBu>>)args.Result).Target;
            }
        }

        /// <summary>
        /// C020・C050で使用する勘定科目検索用の処理
        /// </summary>
        private void BEKmkList_RetrieveN150(object sender, CachedListEventArgs<BEKmk> args)
        {           
            // Follows the same full-or-since-last-cache pattern as the Bu handler.
            var condition = new BEKmkCondition();
            condition.UseMode = true;  // 利用可のみを対象とする
            condition.ByCache = true;  // キャッシュを取得する
            condition.RequireMemo = false; // メモは不要
            if (!args.IsAllItemsRequired)
            {
                condition.UpdateTime = args.LastCachedTime;
                condition.UpdateTimeOperator = WhereQueryOperator.MoreThanOrEqualOver; // 最終キャッシュ日時以降に更新されたものを対象とする
            }

            args.Result = CPKmkFactory.Create().Find(this.CallerId, condition);
            if (args.Result.Status == BusinessStatus.Success)
            {
                var bes = ((BusinessEntityResult<List<BEKmk>>)args.Result).Target;
                args.Items = bes;

                // The flag only ever moves from false to true. Because later retrievals may return
                // only changed rows, it stays true even if a lock on a Kmk is later removed.
                lock (m_LockObjectKmkCheck)
                {
                    if (!IsExistsInputLockKmk)
                    {
                        IsExistsInputLockKmk = bes.Exists(target => target.KmkLockType != MasterLockType.None);
                    }
                }
            }
        }

        /// <summary>
        /// C020・C050で使用する補助科目検索用の処理
        /// </summary>
        private void BEHojoSimpleList_RetrieveN150(object sender, CachedListEventArgs<BEHojoSimple> args)
        {
            // Follows the same pattern as the Kmk handler, using FindSimple for the lighter Hojo
            // entity.
            var condition = new BEHojoCondition();
            // 処理の高速化のため、キャッシュを取得する
            condition.ByCache = true;
            // メモは不要
            condition.RequireMemo = false;
            if (!args.IsAllItemsRequired)
            {
                condition.UpdateTime = args.LastCachedTime;
                condition.UpdateTimeOperator = WhereQueryOperator.MoreThanOrEqualOver; // 最終キャッシュ日時以降に更新されたものを対象とする
            }

            // Items are set only on success; a failed result leaves Items unset.
            args.Result = CPHojoFactory.Create().FindSimple(this.CallerId, condition);
            if (args.Result.Status == BusinessStatus.Success)
            {
                args.Items = ((BusinessEntityResult<List<BEHojoSimple>>)args.Result).Target;
            }
        }
        #endregion
        #endregion

        #region OutputWorkerState
        /// <summary>
        /// 前年度残レポートを作成する際のビュー設定の状況を取得します。
        /// </summary>
        private class OutputWorkerState
        {

            /// <summary>
            /// コンストラクタです。
            /// </summary>
            /// <param name="condition">ビュー設定情報。</param>
            public OutputWorkerState(BEPastZanReportCondition condition)
            {
                // The condition is cloned so that later edits to ReportCondition do not affect a
                // running calculation. DisplayView compares against this copy through
                // CanDisplayView.
                this.Condition = condition.Clone();
                // Each state gets its own document, so a cancelled worker cannot write into the
                // document now shown.
                this.ViewDocument = new ViewDocument();
            }

            #region プロパティ
            /// <summary>
            /// ビュー設定情報を取得します。
            /// </summary>
            public BEPastZanReportCondition Condition { get; set; }
            /// <summary>
            /// ビュードキュメントを取得します。
            /// </summary>
            public ViewDocument ViewDocument { get; set; }
            /// <summary>
            /// キャンセルを要求されたかどうかを取得します。
            /// </summary>
            public bool Cancel { get; set; }
            /// <summary>
            /// 待機中ダイアログを取得、設定します。
            /// </summary>
            public WaitDialog WaitDialog { get; set; }
            #endregion

            #region メソッド
            /// <summary>
            /// 待機中ダイアログのスタイルを変更します。
            /// </summary>
            /// <param name="style">スタイル。</param>
            public void WaitDialogStyleChange(ProgressBarStyle style)
            {
                // When called from a thread other than the dialog's, the change is posted to the
                // dialog's thread with BeginInvoke and not awaited.
                if (this.WaitDialog.InvokeRequired)
                {
                    this.WaitDialog.BeginInvoke(new Action<ProgressBarStyle>(this.WaitDialogStyleChangeCore), style);
                    return;
                }
                this.WaitDialogStyleChangeCore(style);
            }
            /// <summary>
            /// 待機中ダイアログのスタイルを変更します。
            /// </summary>
            /// <param name="style">スタイル。</param>
            private void WaitDialogStyleChangeCore(ProgressBarStyle style)
            {
                if (this.WaitDialog == null)
                {
                    return;
                }
                // Sets the dialog's progress bar style; this runs on the dialog's thread.
                this.WaitDialog.ProgressBarStyle = style;
            }
            #endregion
        }
        #endregion
    }
}
