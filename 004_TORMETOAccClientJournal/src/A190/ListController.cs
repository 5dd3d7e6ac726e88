using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.Client.Journal.Common;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.A190
{
    /// <summary>
    /// 自動仕訳の一覧コントローラクラスです。
    /// </summary>
    public class ListController : EntityListController<BEAuto>
    {
        #region フィールドプロパティ

        /// <summary>
        /// Main form passed to the constructor; it supplies the caller identifiers copied into
        /// ClientInfo in PreLoad and is the owner window for the search dialog and several error
        /// boxes.
        /// </summary>
        MainForm m_MainForm;

        /// <summary>
        /// 検索条件のプロパティを取得/設定します。
        /// </summary>
        BEAutoCondition m_SearchCondition;

        /// <summary>
        /// 入力コントローラのプロパティを取得/設定します。
        /// </summary>
        public new InputController InputController
        {
            // Casts the base controller back to this screen's InputController type; the setter
            // below only ever stores that type.
            get
            {
                return (InputController)base.InputController;
            }
            // Each controller assigned here gets this list controller's UpdateTacitly handler
            // before it is stored, so a replacement controller is wired the same way as the first
            // one.
            set
            {
                value.UpdateTacitly += this.InputController_UpdateTacitly;
                base.InputController = value;
            }
        }

        /// <summary>
        /// Created in PreLoad from ClientInfo, shared with the input controller as JournalMasters,
        /// and re-initialized with the refilled lists after every master reload.
        /// </summary>
        public Masters Masters { get; set; }
        internal BEComp Comp { get; set; }
        /// <summary>
        /// These master lists are allocated once in the constructor and given to the input
        /// controller by reference in PreLoad; reload methods must refill them in place rather than
        /// assign new lists, or the two controllers would hold different data.
        /// </summary>
        internal List<BEBu> BuList { get; private set; }
        internal List<BEMgr> MgrList { get; private set; }
        internal List<BEKmk> KmkList { get; private set; }
        internal List<BEKmkAttributeGroup> KmkAttributeGroupList { get; private set; }
        internal List<BEHojoSimple> HojoList { get; private set; }
        internal List<BETaxClass> TaxClassList { get; private set; }
        internal List<BELabel> LabelList { get; private set; }
        internal List<BEInTranName> InTranNameList { get; private set; }
        internal List<BERem> RemList { get; private set; }
        internal List<BEJournalErrorMessage> JournalErrorMessageList { get; private set; }

        /// <summary>
        /// 自動仕訳の一覧リストです。
        /// </summary>
        internal List<BEAuto> AutoList { get; private set; }

        /// <summary>
        /// 登録貸借で参照する自動仕訳の一覧リストです。
        /// </summary>
        internal List<BEAuto> ForBinaryAutoList { get; private set; }

        /// <summary>
        /// ログオンユーザを取得します。
        /// </summary>
        internal BEAreaUser LogOnUser { get; private set; }

        /// <summary>
        /// Re-evaluated on every read; it is true only when ClientInfo reports a launch by another
        /// client and the invoking program id is not "AFG0". ClientInfo is created in PreLoad, so
        /// this must not be read before then.
        /// </summary>
        bool IsLaunchedByClient { get { return this.ClientInfo.IsLaunchedByClient && this.ClientInfo.InvocationChain.ProgramId != "AFG0"; } }
        #endregion

        /// <summary>
        /// 自動仕訳の一覧コントローラクラスのコンストラクタです。
        /// </summary>
        /// <param name="form"></param>
        public ListController(MainForm form) : base(form)
        {
            // コントローラを生成して、イベントハンドラを登録します
            this.InputController = new InputController(new InputForm());

            // The input side raises these two requests when it needs to know whether a code is
            // taken or differs only in letter case; the answers come from the lists held here.
            this.InputController.RequestCheckCodeUnique += this.InputController_RequestCheckCodeUnique;
            this.InputController.RequestCheckCodeDifferentCase += this.InputController_RequestCheckCodeDifferentCase;

            // Entities starts empty and is replaced by the filtered result of LoadAuto.
            this.Entities = new List<BEAuto>();

            this.Comp = new BEComp();
            this.BuList = new List<BEBu>();
            this.MgrList = new List<BEMgr>();
            this.KmkList = new List<BEKmk>();
            this.KmkAttributeGroupList = new List<BEKmkAttributeGroup>();
            this.HojoList = new List<BEHojoSimple>();
            this.TaxClassList = new List<BETaxClass>();
            this.LabelList = new List<BELabel>();
            this.InTranNameList = new List<BEInTranName>();
            this.RemList = new List<BERem>();
            this.JournalErrorMessageList = new List<BEJournalErrorMessage>();

            // SearchedEntities is cleared and refilled, not replaced, by FindEntitiesBySearch.
            this.SearchedEntities = new List<BEAuto>();

            // Placeholder user until LoadLogOnUser replaces it with the matching cached user.
            this.LogOnUser = new BEAreaUser();

            this.m_MainForm = form;
        }

        /// <summary>
        /// 初期処理を行います。
        /// </summary>
        /// <returns></returns>
        public override bool PreLoad()
        {
            // ClientProcessInfoオブジェクトを作る
            this.ClientInfo = new ClientProcessInfo();
            // ClientInfo must be filled from the main form before anything else, because the
            // Masters object, IsLaunchedByClient and every proxy call below use it.
            this.ClientInfo.CallerId = m_MainForm.CallerId;
            this.ClientInfo.CallReceiver = m_MainForm.CallReceiver;
            this.ClientInfo.ClientGuid = m_MainForm.ClientGuid;
            this.ClientInfo.ProgramId = m_MainForm.ProgramId;

            this.Masters = new Masters(this.ClientInfo);

            // Set only after ClientInfo exists, since the property reads its invocation chain.
            this.InputController.IsLaunchedByClient = IsLaunchedByClient;
            this.InputController.ProgramName = this.ClientInfo.Caption;

            // The input controller raises this when it detects a locked master; the handler turns
            // on the same banner that LoadAuto shows.
            this.InputController.UpdateMasterLockedEntity += this.InputController_UpdateMasterLockedEntity;

            this.InputController.JournalMasters = this.Masters;
            // From here on the input controller holds the same list instances;
            // LoadRelationalEntities fills them after this wiring, so the input side sees the
            // loaded data.
            this.InputController.KmkList = this.KmkList;
            this.InputController.KmkAttributeGroupList = this.KmkAttributeGroupList;
            this.InputController.BuList = this.BuList;
            this.InputController.MgrList = this.MgrList;
            this.InputController.HojoList = this.HojoList;
            this.InputController.TaxClassList = this.TaxClassList;
            this.InputController.LabelList = this.LabelList;
            this.InputController.InTranNameList = this.InTranNameList;
            this.InputController.RemList = this.RemList;
            this.InputController.JournalErrorMessageList = this.JournalErrorMessageList;
            this.InputController.AutoList = this.AutoList;

            this.InputController.ForBinaryAutoList = this.ForBinaryAutoList;

            // 必要な関連マスター情報をキャッシュから読み込む
            BusinessResult result = LoadRelationalEntities(true);
            // On a failed master load the error is shown over the list form and PreLoad returns
            // false before the columns or entries are set up.
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.ListForm, result, this.InputController.ProgramName);
                return false;
            }

            // 一覧の初期化を行う
            // クライアントプロセスオブジェクトを初期化後呼び出し
            InitializeListItems();

            // データを読み込む
            if (!LoadAuto())
            {
                return false;
            }
            // The default view pattern is applied only after the entries are in place.
            this.SetupDefaultViewPattern();

            // 計算機形状変更
            CalculatorSettings.SetCalculatorSettings(this.ClientInfo);

            // When launched by another program the input form is opened for the passed entry and
            // PreLoad returns false, so base.PreLoad is not run.
            if (IsLaunchedByClient)
            {
                DoLaunchedByClientProcess();
                return false;
            }

            return base.PreLoad();
        }

        /// <summary>
        /// データを読み込みます。
        /// </summary>
        /// <returns></returns>
        private bool LoadAuto()
        {
            //キャッシュのロード
            CPAuto proxyAuto = CPAutoFactory.Create();
            // The automatic journal cache is synced first so the following ByCache find reads
            // current data.
            var result = proxyAuto.SyncCache(this.ClientInfo.CallerId);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.ListForm, result, this.InputController.ProgramName);
                return false;
            }
            //一覧に表示するデータの読込
            List<BEAuto> allList = new List<BEAuto>();
            BEAutoCondition condition = new BEAutoCondition();
            // With ByCache set and no other criteria, the find returns every cached entry.
            condition.ByCache = true;
            var result2 = proxyAuto.Find(this.ClientInfo.CallerId, condition);
            if (result2.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.ListForm, result2, this.InputController.ProgramName);
                return false;
            }
            allList = result2.Target;
            // Only entries whose Bu, Kmk and Mgr lock types are all None are listed. For example,
            // 10 entries with 2 locked gives a list of 8, and the count mismatch below turns on
            // the notice banner.
            List<BEAuto> list = allList.FindAll(beAuto => beAuto.BuLockType == MasterLockType.None &&
                                                         beAuto.KmkLockType == MasterLockType.None &&
                                                         beAuto.MgrLockType == MasterLockType.None);

            if (list.Count != allList.Count)
            {
                this.ListForm.DisplayPanelSupport = true;
                // Comp is loaded in LoadRelationalEntities, so this runs correctly only after that
                // method. When Bu is not managed, the message names only the 会計区分 term; otherwise
                // it names both terms joined with "、".
                string entityTypeName = this.Comp.BuManageMode == BuManageMode.NotManage ?
                                  TermTool.会計区分 :
                                  string.Format("{0}、{1}", TermTool.会計区分, TermTool.事業);
                this.ListForm.DisplayText = JournalCommonMessage.HeaderLabel.GetExistLockedMasterMessage(entityTypeName, "自動仕訳");
            }
            else
            {
                // When nothing is hidden, the banner is cleared, so a reload after masters are
                // unlocked removes an earlier notice.
                this.ListForm.DisplayPanelSupport = false;
                this.ListForm.DisplayText = String.Empty;
            }

            this.Entities = list;
            // Sorts by the column and direction currently chosen in the list, using the client
            // collation, so a reload keeps the user's ordering.
            this.ListItems[this.ListItems.SortIndex].Sort(this.Entities, this.ListItems.Ascending, this.ClientInfo.Collation);

            //登録貸借で参照する自動仕訳には、ロックされたものも含めて渡す
            this.InputController.SetForBinaryAutoList(allList);

            return true;

        }

        /// <summary>
        /// 必要な関連マスター情報をキャッシュから読み込みます。
        /// </summary>
        /// <returns>読み込み処理の結果</returns>
        private BusinessResult LoadRelationalEntities(bool loadFixMaster)
        {
            // 必要な関連マスター情報をキャッシュから読み込む
            Cursor packCursor = Cursor.Current;
            // The finally block restores the caller's cursor on every exit, including the early
            // error returns inside the try.
            try
            {
                // マウスカーソルを待機にする
                Cursor.Current = Cursors.WaitCursor;

                string callerId = this.ClientInfo.CallerId;

                // キャッシュを作り直して、
                var syncCacheResult = this.SyncCacheMasters(loadFixMaster);
                if (syncCacheResult.Status == BusinessStatus.Error)
                {
                    return syncCacheResult;
                }

                // BeginFindを使用する
                var tempProxyKmk = CPKmkFactory.Create();
                var tempProxyKmkAttributeGroup = CPKmkAttributeGroupFactory.Create();
                var tempProxyHojo = CPHojoFactory.Create();
                var tempProxyBu = CPBuFactory.Create();
                var tempProxyMgr = CPMgrFactory.Create();
                var tempProxyTaxClass = CPTaxClassFactory.Create();
                var tempProxyLabel = CPLabelFactory.Create();
                var tempProxyInTranName = CPInTranNameFactory.Create();
                var tempProxyRem = CPRemFactory.Create();
                var tempProxyInitialBu = CPInitialBuFactory.Create();
                var tempProxyJournalErrorMessage = CPJournalErrorMessageFactory.Create();

                // Each master is requested with BeginFind first and collected with EndFind later,
                // so all queries run in parallel and the method waits only once per master.
                IAsyncResult taxClassAsyncResult = null;
                IAsyncResult kmkAttributeGroupAsyncResult = null;
                IAsyncResult kmkAsyncResult = null;
                IAsyncResult hojoAsyncResult = null;
                IAsyncResult buAsyncResult = null;
                IAsyncResult mgrAsyncResult = null;
                IAsyncResult remAsyncResult = null;
                IAsyncResult labelAsyncResult = null;
                IAsyncResult inTranNameAsyncResult = null;
                IAsyncResult initialBuAsyncResult = null;
                IAsyncResult journalErrorMessageAsyncResult = null;

                BusinessEntityResult<List<BETaxClass>> taxClassResult = null;
                BusinessEntityResult<List<BEKmkAttributeGroup>> kmkAttributeGroupResult = null;

                // 固定マスター利用フラグがTrueだったら、日付で取得するマスターを読み込む
                if (loadFixMaster)
                {
                    //法人、TaxClass、KmkAttributeGroup、ユーザー
                    BEComp targetComp;

                    // Comp is read synchronously before the parallel queries start, because the
                    // Kmk condition and the InitialBu branch below both depend on it.
                    var compResult = CPCompFactory.Create().GetCache(this.ClientInfo.CallerId);
                    if (compResult.Status == BusinessStatus.Error)
                    {
                        return compResult;
                    }
                    targetComp = compResult.Target;
                    this.Comp = targetComp;
                    this.InputController.Comp = this.Comp;

                    var temporaryTaxClassCondition = new BETaxClassCondition() { ByCache = true };
                    taxClassAsyncResult = tempProxyTaxClass.BeginFind(callerId, temporaryTaxClassCondition, null, null);

                    var temporaryKmkAttributeGroupCondition = new BEKmkAttributeGroupCondition()
                    {
                        ProductType = this.Comp.ProductType,
                        ByCache = true,
                        Rank = 1,
                    };
                    kmkAttributeGroupAsyncResult = tempProxyKmkAttributeGroup.BeginFind(callerId, temporaryKmkAttributeGroupCondition, null, null);

                    // The log-on user is loaded before the InitialBu query, which filters by
                    // LogOnUser.Id.
                    var logOnUserResult = this.LoadLogOnUser();
                    if (logOnUserResult.Status == BusinessStatus.Error)
                    {
                        return logOnUserResult;
                    }
                }

                // Kmk
                var temporaryKmkCondition = new BEKmkCondition() { Pattern = this.Comp.DefaultKmkAttributePattern, KmkGroupLevel = KmkGroupLevel.None, ByCache = true };
                kmkAsyncResult = tempProxyKmk.BeginFind(callerId, temporaryKmkCondition, null, null);

                // Hojo
                var temporaryHojoCondition = new BEHojoCondition() { ByCache = true };
                hojoAsyncResult = tempProxyHojo.BeginFindSimple(callerId, temporaryHojoCondition, null, null);

                // Bu
                var temporaryBuCondition = new BEBuCondition() { ByCache = true, IsSelectBuGroup = true };
                buAsyncResult = tempProxyBu.BeginFind(callerId, temporaryBuCondition, null, null);

                // Mgr
                var temporaryMgrCondition = new BEMgrCondition() { ByCache = true };
                mgrAsyncResult = tempProxyMgr.BeginFind(callerId, temporaryMgrCondition, null, null);

                // Rem
                var temporaryRemCondition = new BERemCondition() { ByCache = true };
                remAsyncResult = tempProxyRem.BeginFind(callerId, temporaryRemCondition, null, null);

                // Label
                var temporaryLabelCondition = new BELabelCondition();
                labelAsyncResult = tempProxyLabel.BeginFind(callerId, temporaryLabelCondition, false, null, null);

                // InTranName
                var temporaryInTranNameCondition = new BEInTranNameCondition() { };
                inTranNameAsyncResult = tempProxyInTranName.BeginFind(callerId, temporaryInTranNameCondition, false, null, null);

                // InitialBu
                if (this.Comp.BuManageMode != BuManageMode.NotManage)
                {
                    var temporaryInitialBuCondition = new BEInitialBuCondition() { AreaUserId = this.LogOnUser.Id };
                    initialBuAsyncResult = tempProxyInitialBu.BeginFind(callerId, temporaryInitialBuCondition, null, null);
                }

                var temporaryJournalErrorMessageCondition = new BEJournalErrorMessageCondition() { ByCache = true,UseMode = true, UseModeOperator = WhereQueryOperator.Equal };
                journalErrorMessageAsyncResult = tempProxyJournalErrorMessage.BeginFind(callerId, temporaryJournalErrorMessageCondition, null, null);

                // 非同期取得された情報を一覧に入力していく
                if (loadFixMaster)
                {
                    taxClassResult = tempProxyTaxClass.EndFind(taxClassAsyncResult);
                    kmkAttributeGroupResult = tempProxyKmkAttributeGroup.EndFind(kmkAttributeGroupAsyncResult);
                }

                var kmkResult = tempProxyKmk.EndFind(kmkAsyncResult);
                var hojoResult = tempProxyHojo.EndFindSimple(hojoAsyncResult);
                var buResult = tempProxyBu.EndFind(buAsyncResult);
                var mgrResult = tempProxyMgr.EndFind(mgrAsyncResult);
                var remResult = tempProxyRem.EndFind(remAsyncResult);
                var labelResult = tempProxyLabel.EndFind(labelAsyncResult);
                var inTranNameResult = tempProxyInTranName.EndFind(inTranNameAsyncResult);
                // Mirrors the condition at the BeginFind above, so EndFind is never called with a
                // null handle.
                BusinessEntityResult<List<BEInitialBu>> initialBuResult = null;
                if (this.Comp.BuManageMode != BuManageMode.NotManage)
                {
                    initialBuResult = tempProxyInitialBu.EndFind(initialBuAsyncResult);
                }
                var journalErrorMessageResult = tempProxyJournalErrorMessage.EndFind(journalErrorMessageAsyncResult);

                // Errors are checked in a fixed order after all queries end; on the first error
                // the method returns, so lists earlier in this order are already refilled while
                // later ones keep their old contents.
                if (loadFixMaster)
                {
                    if (taxClassResult.Status == BusinessStatus.Error)
                    {
                        return taxClassResult;
                    }
                    this.TaxClassList.Clear();
                    this.TaxClassList.AddRange(taxClassResult.Target);

                    if (kmkAttributeGroupResult.Status == BusinessStatus.Error)
                    {
                        return kmkAttributeGroupResult;
                    }
                    this.KmkAttributeGroupList.Clear();
                    this.KmkAttributeGroupList.AddRange(kmkAttributeGroupResult.Target);
                }

                if (kmkResult.Status == BusinessStatus.Error)
                {
                    return kmkResult;
                }
                this.KmkList.Clear();
                // Only Kmk entries with the 仕訳使用可 expansion flag are kept.
                this.KmkList.AddRange(kmkResult.Target.FindAll(kmk => kmk.IsExpansionType(KmkExpansionFlags.仕訳使用可)));
                if (hojoResult.Status == BusinessStatus.Error)
                {
                    return hojoResult;
                }
                this.HojoList.Clear();
                this.HojoList.AddRange(hojoResult.Target);

                if (buResult.Status == BusinessStatus.Error)
                {
                    return buResult;
                }
                this.BuList.Clear();
                this.BuList.AddRange(buResult.Target);

                if (mgrResult.Status == BusinessStatus.Error)
                {
                    return mgrResult;
                }
                this.MgrList.Clear();
                this.MgrList.AddRange(mgrResult.Target);

                if (remResult.Status == BusinessStatus.Error)
                {
                    return remResult;
                }
                this.RemList.Clear();
                this.RemList.AddRange(remResult.Target);

                if (labelResult.Status == BusinessStatus.Error)
                {
                    return labelResult;
                }
                this.LabelList.Clear();
                this.LabelList.AddRange(labelResult.Target);

                if (inTranNameResult.Status == BusinessStatus.Error)
                {
                    return inTranNameResult;
                }
                this.InTranNameList.Clear();
                this.InTranNameList.AddRange(inTranNameResult.Target);

                // Stays null when Bu is not managed; Masters.Initialize then receives null for the
                // initial Bu list.
                List<BEInitialBu> initialBuList = null;
                if (initialBuResult != null)
                {
                    if (initialBuResult.Status == BusinessStatus.Error)
                    {
                        return initialBuResult;
                    }
                    initialBuList = new List<BEInitialBu>();
                    initialBuList.AddRange(initialBuResult.Target);
                }

                if (journalErrorMessageResult.Status == BusinessStatus.Error)
                {
                    return journalErrorMessageResult;
                }
                this.JournalErrorMessageList.Clear();
                this.JournalErrorMessageList.AddRange(journalErrorMessageResult.Target);

                //こちらで保持しておいたMasterクラスに新しくロードした各マスタを渡す
                this.Masters.Initialize(this.KmkList,
                                this.HojoList,
                                this.BuList,
                                this.TaxClassList,
                                this.RemList,
                                this.MgrList,
                                initialBuList);

                //入力Formにも渡す
                this.InputController.InputForm.InitializeEntities();
            }
            finally
            {
                // 入力した時と同じカーソルに戻す
                Cursor.Current = packCursor;
            }
            // A fresh BusinessResult is the success value; callers test only for an Error status.
            return new BusinessResult();
        }

        /// <summary>
        /// ログオンユーザ情報を取得します。
        /// </summary>
        /// <returns>ログオンユーザ情報取得処理の結果</returns>
        private BusinessResult LoadLogOnUser()
        {
            // BeginFind is followed at once by EndFind, so this runs as one blocking call.
            var tempAreaUserProxy = CPAreaUserFactory.Create();

            IAsyncResult result = null;
            BusinessEntityResult<List<BEAreaUser>> areaUserResult = null;

            // ユーザ情報をキャッシュから取得
            result = tempAreaUserProxy.BeginFind(this.ClientInfo.CallerId, new BEAreaUserCondition()
            {
                OrderBy = BEAreaUserCondition.OrderByType.UserId,
                ByCache = true,
            }, null, null);
            areaUserResult = tempAreaUserProxy.EndFind(result);

            if (areaUserResult.Status == BusinessStatus.Error)
            {
                return areaUserResult;
            }

            // ログオン者情報を作り直しておく
            string logOnUserId = this.ClientInfo.CallReceiver.LogOnUserId;
            var collation = this.ClientInfo.CallReceiver.Collation;
            // The user is matched by id using the call receiver's collation, so whether case
            // matters follows that collation.
            this.LogOnUser = areaUserResult.Target.Find(user => StringTool.Equals(user.UserId, logOnUserId, collation));

            // The input controller gets the same user object.
            this.InputController.LogOnUser = this.LogOnUser;

            return new BusinessResult();
        }

        /// <summary>
        /// キャッシュを同期します。
        /// </summary>
        /// <param name="loadFixMaster"></param>
        /// <returns></returns>
        private BusinessResult SyncCacheMasters(bool loadFixMaster)
        {
            // Begins cache syncs for several masters in parallel, waits for all of them, then
            // returns the first error found in a fixed order, or a fresh success result.
            var tempProxyComp = CPCompFactory.Create();
            var tempProxyKmk = CPKmkFactory.Create();
            var tempProxyHojo = CPHojoFactory.Create();
            var tempProxyBu = CPBuFactory.Create();
            var tempProxyMgr = CPMgrFactory.Create();
            var tempProxyRem = CPRemFactory.Create();
            var tempProxyJournalErrorMessage = CPJournalErrorMessageFactory.Create();
            var tempProxyAreaUser = CPAreaUserFactory.Create();

            IAsyncResult compAsyncResult = null;
            IAsyncResult kmkAsyncResult = null;
            IAsyncResult hojoAsyncResult = null;
            IAsyncResult buAsyncResult = null;
            IAsyncResult mgrAsyncResult = null;
            IAsyncResult remAsyncResult = null;
            IAsyncResult journalErrorMessageAsyncResult = null;
            IAsyncResult areaUserAsyncResult = null;

            BusinessResult compSyncResult = null;
            BusinessResult kmkSyncResult = null;
            BusinessResult hojoSyncResult = null;
            BusinessResult buSyncResult = null;
            BusinessResult mgrSyncResult = null;
            BusinessResult remSyncResult = null;
            BusinessResult journalErrorMessageSyncResult = null;
            BusinessResult areaUserSyncResult = null;

            // 固定マスター利用フラグがTrueだったら、法人とユーザーのキャッシュも同期する
            if (loadFixMaster)
            {
                compAsyncResult = tempProxyComp.BeginSyncCache(this.ClientInfo.CallerId, null, null);
                areaUserAsyncResult = tempProxyAreaUser.BeginSyncCache(this.ClientInfo.CallerId, null, null);
            }
            kmkAsyncResult = tempProxyKmk.BeginSyncCache(this.ClientInfo.CallerId, null, null);
            hojoAsyncResult = tempProxyHojo.BeginSyncCache(this.ClientInfo.CallerId, null, null);
            buAsyncResult = tempProxyBu.BeginSyncCache(this.ClientInfo.CallerId, null, null);
            mgrAsyncResult = tempProxyMgr.BeginSyncCache(this.ClientInfo.CallerId, null, null);
            remAsyncResult = tempProxyRem.BeginSyncCache(this.ClientInfo.CallerId, null, null);
            journalErrorMessageAsyncResult = tempProxyJournalErrorMessage.BeginSyncCache(this.ClientInfo.CallerId, null, null);

            // 固定マスター利用フラグがTrueだったら、法人とユーザーのキャッシュも同期する
            if (loadFixMaster)
            {
                compSyncResult = tempProxyComp.EndSyncCache(compAsyncResult);
                areaUserSyncResult = tempProxyAreaUser.EndSyncCache(areaUserAsyncResult);
            }
            kmkSyncResult = tempProxyKmk.EndSyncCache(kmkAsyncResult);
            hojoSyncResult = tempProxyHojo.EndSyncCache(hojoAsyncResult);
            buSyncResult = tempProxyBu.EndSyncCache(buAsyncResult);
            mgrSyncResult = tempProxyMgr.EndSyncCache(mgrAsyncResult);
            remSyncResult = tempProxyRem.EndSyncCache(remAsyncResult);
            journalErrorMessageSyncResult = tempProxyJournalErrorMessage.EndSyncCache(journalErrorMessageAsyncResult);

            // Errors are reported in this list order (comp, kmk, hojo, bu, rem, error messages,
            // area user, mgr), not in the order the syncs were started.
            List<BusinessResult> resultList = new List<BusinessResult>();
            resultList.Add(compSyncResult);
            resultList.Add(kmkSyncResult);
            resultList.Add(hojoSyncResult);
            resultList.Add(buSyncResult);
            resultList.Add(remSyncResult);
            resultList.Add(journalErrorMessageSyncResult);
            resultList.Add(areaUserSyncResult);
            resultList.Add(mgrSyncResult);

            foreach (var item in resultList)
            {
                // The null test skips the company and user entries when they were not synced.
                if (item != null && item.Status == BusinessStatus.Error)
                {
                    return item;
                }
            }

            return new BusinessResult();
        }

        /// <summary>
        /// 入力コントローラのUpdateTacitlyイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントハンドラ</param>
        /// <param name="e">イベント変数</param>
        private void InputController_UpdateTacitly(object sender, EventArgs e)
        {
            //科目、補助、部門、担当者の更新を最新取得する
            BusinessResult result = LoadKmkHojoBuMgr();
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.InputController.InputForm, result, this.InputController.ProgramName);
            }
        }

        /// <summary>
        /// 科目、補助、部門、担当者のキャッシュを同期します。
        /// </summary>
        /// <returns></returns>
        private BusinessResult SyncCacheKmkHojoBuMgr()
        {
            // Same parallel begin/end pattern as SyncCacheMasters, limited to four masters; all
            // four results are always set, so no null check is needed.
            var tempProxyKmk = CPKmkFactory.Create();
            var tempProxyHojo = CPHojoFactory.Create();
            var tempProxyBu = CPBuFactory.Create();
            var tempProxyMgr = CPMgrFactory.Create();

            IAsyncResult kmkAsyncResult = tempProxyKmk.BeginSyncCache(this.ClientInfo.CallerId, null, null);
            IAsyncResult hojoAsyncResult = tempProxyHojo.BeginSyncCache(this.ClientInfo.CallerId, null, null);
            IAsyncResult buAsyncResult = tempProxyBu.BeginSyncCache(this.ClientInfo.CallerId, null, null);
            IAsyncResult mgrAsyncResult = tempProxyMgr.BeginSyncCache(this.ClientInfo.CallerId, null, null);

            BusinessResult kmkSyncResult = tempProxyKmk.EndSyncCache(kmkAsyncResult);
            BusinessResult hojoSyncResult = tempProxyHojo.EndSyncCache(hojoAsyncResult);
            BusinessResult buSyncResult = tempProxyBu.EndSyncCache(buAsyncResult);
            BusinessResult mgrSyncResult = tempProxyMgr.EndSyncCache(mgrAsyncResult);

            List<BusinessResult> resultList = new List<BusinessResult>();
            resultList.Add(kmkSyncResult);
            resultList.Add(hojoSyncResult);
            resultList.Add(buSyncResult);
            resultList.Add(mgrSyncResult);

            foreach (var item in resultList)
            {
                if (item.Status == BusinessStatus.Error)
                {
                    return item;
                }
            }

            return new BusinessResult();
        }

        /// <summary>
        /// 科目、補助、部門、担当者を最新取得をします
        /// </summary>
        /// <returns>読み込み処理の結果</returns>
        private BusinessResult LoadKmkHojoBuMgr()
        {
            // 科目、補助、部門、担当者をキャッシュから読み込む
            Cursor packCursor = Cursor.Current;
            try
            {
                // マウスカーソルを待機にする
                Cursor.Current = Cursors.WaitCursor;

                // キャッシュを作り直して、
                var syncCacheResult = this.SyncCacheKmkHojoBuMgr();
                // A failed sync returns before any list is cleared, so the previous master data
                // stays in place.
                if (syncCacheResult.Status == BusinessStatus.Error)
                {
                    return syncCacheResult;
                }

                // BeginFindを使用する
                var tempProxyKmk = CPKmkFactory.Create();
                var tempProxyHojo = CPHojoFactory.Create();
                var tempProxyBu = CPBuFactory.Create();
                var tempProxyMgr = CPMgrFactory.Create();

                IAsyncResult kmkAsyncResult = null;
                IAsyncResult hojoAsyncResult = null;
                IAsyncResult buAsyncResult = null;
                IAsyncResult mgrAsyncResult = null;

                // Kmk
                var temporaryKmkCondition = new BEKmkCondition() { Pattern = this.Comp.DefaultKmkAttributePattern, ByCache = true };
                kmkAsyncResult = tempProxyKmk.BeginFind(this.ClientInfo.CallerId, temporaryKmkCondition, null, null);

                // Hojo
                var temporaryHojoCondition = new BEHojoCondition() { ByCache = true };
                hojoAsyncResult = tempProxyHojo.BeginFindSimple(this.ClientInfo.CallerId, temporaryHojoCondition, null, null);

                // Bu
                var temporaryBuCondition = new BEBuCondition() { ByCache = true };
                buAsyncResult = tempProxyBu.BeginFind(this.ClientInfo.CallerId, temporaryBuCondition, null, null);

                // Mgr
                var temporaryMgrCondition = new BEMgrCondition() { ByCache = true };
                mgrAsyncResult = tempProxyMgr.BeginFind(this.ClientInfo.CallerId, temporaryMgrCondition, null, null);

                // 非同期取得された情報を一覧に入力していく
                var kmkResult = tempProxyKmk.EndFind(kmkAsyncResult);
                var hojoResult = tempProxyHojo.EndFindSimple(hojoAsyncResult);
                var buResult = tempProxyBu.EndFind(buAsyncResult);
                var mgrResult = tempProxyMgr.EndFind(mgrAsyncResult);

                // As in the full load, the lists are refilled one by one and the first error
                // returns early, leaving later lists unchanged.
                if (kmkResult.Status == BusinessStatus.Error)
                {
                    return kmkResult;
                }
                this.KmkList.Clear();
                this.KmkList.AddRange(kmkResult.Target.FindAll(kmk => kmk.IsExpansionType(KmkExpansionFlags.仕訳使用可)));
                if (hojoResult.Status == BusinessStatus.Error)
                {
                    return hojoResult;
                }
                this.HojoList.Clear();
                this.HojoList.AddRange(hojoResult.Target);

                if (buResult.Status == BusinessStatus.Error)
                {
                    return buResult;
                }
                this.BuList.Clear();
                this.BuList.AddRange(buResult.Target);

                if (mgrResult.Status == BusinessStatus.Error)
                {
                    return mgrResult;
                }
                this.MgrList.Clear();
                this.MgrList.AddRange(mgrResult.Target);

                //こちらで保持しておいたMasterクラスに新しくロードした各マスタを渡す
                this.Masters.Initialize(this.KmkList,
                                this.HojoList,
                                this.BuList,
                                this.TaxClassList,
                                this.RemList,
                                this.MgrList,
                                null);

                //入力Formにも渡す
                this.InputController.InputForm.InitializeEntities();
            }
            finally
            {
                // 入力した時と同じカーソルに戻す
                Cursor.Current = packCursor;
            }
            return new BusinessResult();
        }

        /// <summary>
        /// 必要な関連マスター情報をキャッシュから読み込みます。
        /// </summary>
        protected override void LoadRelativeEntities()
        {
            // Passes false, so Comp, tax classes, attribute groups and the log-on user are not
            // reloaded. Errors are shown over the main form and not returned to the caller.
            BusinessResult result = LoadRelationalEntities(false);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(m_MainForm, result, this.InputController.ProgramName);
            }
        }

        /// <summary>
        /// マスター排他状態が変更されたときのイベントを処理します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void InputController_UpdateMasterLockedEntity(object sender, EventArgs e)
        {
            // Same banner text as LoadAuto builds when entries are hidden, chosen by whether Bu is
            // managed.
            this.ListForm.DisplayPanelSupport = true;
            string entityTypeName = this.Comp.BuManageMode == BuManageMode.NotManage ?
                              TermTool.会計区分 :
                              string.Format("{0}、{1}", TermTool.会計区分, TermTool.事業);
            this.ListForm.DisplayText = JournalCommonMessage.HeaderLabel.GetExistLockedMasterMessage(entityTypeName, "自動仕訳");
        }

        /// <summary>
        /// 検索条件に合致する自動仕訳の一覧を読み込む。
        /// </summary>
        /// <param name="viewFilter"></param>
        protected override void FindEntities(ViewFilter<BEAuto> viewFilter)
        {
        }

        /// <summary>
        /// 一覧を初期化します。
        /// </summary>
        private void InitializeListItems()
        {
            // Clears any earlier columns, then sets the collation used by the custom sort columns.
            this.ListItems.Clear();
            this.ListItems.Collation = this.ClientInfo.Collation;

            // 1文字当たりのサイズ（全角文字と同じ幅）の取得
            int oneSize = ControlSizeUnit.CalculateSize(this.ListForm.ListEntities).Width;
            // Each width uses the header text length plus 2 plus 4 characters when that length
            // exceeds the threshold, otherwise a fixed count. With oneSize 12, a code header of
            // length 4 or less gives 10 * 12 = 120 pixels, while a length of 6 would give (6 + 2 +
            // 4) * 12 = 144.
            int codeWidth = (4 < StringTool.GetStringLength("コード")) ? (StringTool.GetStringLength("コード") + 2 + 4) * oneSize : 10 * oneSize;
            int nameWidth = (34 < StringTool.GetStringLength("自動仕訳名")) ? (StringTool.GetStringLength("自動仕訳名") + 2 + 4) * oneSize : 40 * oneSize;
            int kanaWidth = (5 < StringTool.GetStringLength("ｶﾅ索引")) ? (StringTool.GetStringLength("ｶﾅ索引") + 2 + 4) * oneSize : 11 * oneSize;
            // The Mgr column resolves names from MgrList, which is filled by the master load that
            // PreLoad runs before this method.
            var MgrItem = new MgrNameItem(this.MgrList);
            int mgrWidth = ClTool.CalculateListHeaderWidth(40, AccCommonTableDefine.HeaderString.MgrNameText, oneSize);

            // The three text columns sort with the comparers below; the Mgr column is a plain
            // ListItem with no custom comparer.
            this.ListItems.Add(new ListItemCustomSort<BEAuto>("コード", codeWidth, true, true, HorizontalAlignment.Left, new CodeItem(), this.CompareCode));
            this.ListItems.Add(new ListItemCustomSort<BEAuto>("自動仕訳名", nameWidth, true, true, HorizontalAlignment.Left, new NameItem(), this.CompareName));
            this.ListItems.Add(new ListItemCustomSort<BEAuto>("ｶﾅ索引", kanaWidth, true, true, HorizontalAlignment.Left, new KanaItem(), this.CompareKana));
            this.ListItems.Add(new ListItem<BEAuto>(AccCommonTableDefine.HeaderString.MgrNameText, mgrWidth, false, true, HorizontalAlignment.Left, MgrItem));

            // Widths are scaled for DPI before the header is built on the list control.
            this.ListItems.ScaleByDpi();
            this.ListItems.SetupListHeader(this.ListForm.ListEntities);
        }

        /// <summary>
        /// コードで比較する
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private int CompareCode(BEAuto x, BEAuto y)
        {
            // Sorts by Code, then Kana, then Name, using the client collation, and breaks
            // remaining ties by Id. For two entries both coded "001" with equal Kana and Name and
            // Ids 5 and 8, the result is 5 - 8 = -3, so Id 5 comes first.
            var collation = this.ClientInfo.Collation;
            int ret = StringTool.Compare(x.Code, y.Code, collation);
            if (ret == 0)
            {
                ret = StringTool.Compare(x.Kana, y.Kana, collation);
            }
            if (ret == 0)
            {
                ret = StringTool.Compare(x.Name, y.Name, collation);
            }
            if (ret == 0)
            {
                ret = x.Id - y.Id;
            }
            return ret;
        }

        /// <summary>
        /// 名で比較する
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private int CompareName(BEAuto x, BEAuto y)
        {
            // Sorts by Name, then Code, then Kana, and finally by the Id difference, so equal rows
            // still get a fixed order.
            var collation = this.ClientInfo.Collation;
            int ret = StringTool.Compare(x.Name, y.Name, collation);
            if (ret == 0)
            {
                ret = StringTool.Compare(x.Code, y.Code, collation);
            }
            if (ret == 0)
            {
                ret = StringTool.Compare(x.Kana, y.Kana, collation);
            }
            if (ret == 0)
            {
                ret = x.Id - y.Id;
            }
            return ret;
        }

        /// <summary>
        /// カナで比較する
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private int CompareKana(BEAuto x, BEAuto y)
        {
            // Sorts by Kana, then Code, then Name, and finally by the Id difference.
            var collation = this.ClientInfo.Collation;
            int ret = StringTool.Compare(x.Kana, y.Kana, collation);
            if (ret == 0)
            {
                ret = StringTool.Compare(x.Code, y.Code, collation);
            }
            if (ret == 0)
            {
                ret = StringTool.Compare(x.Name, y.Name, collation);
            }
            if (ret == 0)
            {
                ret = x.Id - y.Id;
            }
            return ret;
        }

        /// <summary>
        /// 一覧を更新する
        /// </summary>
        public override void Refresh()
        {
            // データを読み込む
            if (!LoadAuto())
            {
                return;
            }

            this.FindEntities(this.ListForm.GetSelectedViewFilter<BEAuto>());

            base.Refresh();

            //処理完了したらメイン画面をアクティブにしておく
            m_MainForm.Activate();
        }

        /// <summary>
        /// 印刷を行う
        /// </summary>
        public override void Print()
        {
            // After the base print runs, the program with id "A1A0" is launched; any result other
            // than Success is shown to the user with the program caption.
            base.Print();

            //出力パターン呼出
            var result = ClientInfo.LaunchClient("A1A0", null, false);
            if (result != ClientLaunchResult.Success)
            {
                TormetoMessageBox.ShowLaunchResult(this.ListForm, result, this.ClientInfo.Caption);
            }
        }

        /// <summary>
        /// 他のプロセスから起動したときの処理を行います。
        /// </summary>
        public void DoLaunchedByClientProcess()
        {
            // The calling program passes the entry to edit as InvocationState; a clone of it and
            // the current Entities are handed to the input controller.
            BEAuto entity = this.ClientInfo.InvocationState as BEAuto;

            this.InputController.ActiveInputFormByLaunched(entity.Clone(), this.Entities);
        }

        /// <summary>
        /// 自動仕訳情報が保存された時の処理を行います。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void InputController_Saved(object sender, EventArgs e)
        {
            // When launched by another program, saving closes the input form instead of running
            // the base save handling.
            if (IsLaunchedByClient)
            {
                this.InputController.InputForm.Close();
            }
            else
            {
                base.InputController_Saved(sender, e);
            }
        }

        /// <summary>
        /// 自動仕訳のコード一意チェックのリクエストを処理します
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InputController_RequestCheckCodeUnique(object sender, CheckCodeUniqueEventargs e)
        {
            // The match uses the call receiver's collation, so case sensitivity follows that
            // setting.
            var collation = this.ClientInfo.CallReceiver.Collation;
            List<BEAuto> checkList = this.InputController.ForBinaryAutoList ?? this.Entities;
            if (checkList != null)
            {
                // ForBinaryAutoList also holds templates tied to locked masters, so a code used
                // only by a hidden template is flagged as duplicated too. When no list is
                // available, Duplicated keeps whatever value the sender set.
                e.Duplicated = checkList.Exists(entity => StringTool.Equals(entity.Code, e.Code, collation));
            }
        }

        /// <summary>
        /// 自動仕訳のコード大文字小文字の重複チェックのリクエストを処理します
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InputController_RequestCheckCodeDifferentCase(object sender, CheckCodeDifferentCaseEventargs e)
        {
            // When ForBinaryAutoList is null, DifferentedCase keeps the value the sender set.
            if (this.InputController.ForBinaryAutoList != null)
            {
                // Collects every existing code that equals the input when case is ignored,
                // including entries hidden because of locked masters.
                List<BEAuto> foundList = this.InputController.ForBinaryAutoList.FindAll(entity =>
                                           {
                                               return StringTool.Equals(entity.Code,
                                                                        e.Code,
                                                                        DatabaseCollationType.NonCase
                                                                       );
                                           }
                            );

                // True when some code matches without regard to case but no single exact match
                // explains it. With "ab1" stored, input "AB1" gives true and "ab1" gives false;
                // with both "ab1" and "AB1" stored, any of those inputs gives true because two
                // entries match.
                e.DifferentedCase = (foundList.Count > 0 && 
                                     (foundList.Count != 1 ||
                                      !foundList.Exists(entity => StringTool.Equals(entity.Code,
                                                                                   e.Code,
                                                                                   DatabaseCollationType.Case
                                                                                  )
                                                    )
                                    ));
            }
        }


        /// <summary>
        /// 一覧から削除されたエンティティを処理する
        /// </summary>
        /// <param name="deletedEntity"></param>
        protected override void UpdateDeletedListItem(BEAuto deletedEntity)
        {
            base.UpdateDeletedListItem(deletedEntity);

            // The input controller also drops the deleted entry by Id, so its own copy of the list
            // stays in step.
            this.InputController.RemoveListErasedEntity(deletedEntity.Id);
        }

        /// <summary>
        /// 検索画面を表示する。
        /// </summary>
        /// <returns>検索を行う場合はtrue、そうでない場合はfalse</returns>
        protected override bool ShowSearchDialog()
        {
            // Only Mgr entries without a lock are offered in the dialog; the dialog is disposed
            // when the using block ends.
            using (JournalSearchConditionDialog<BEAutoCondition> dialog =
                                new JournalSearchConditionDialog<BEAutoCondition>(this.ClientInfo,this.MgrList.FindAll(mgr => mgr.MgrLockType == MasterLockType.None), "自動仕訳名"))
            {
                if (dialog.ShowDialog(this.m_MainForm) != DialogResult.OK)
                {
                    return false;
                }

                // The condition is stored only on OK; FindEntitiesBySearch later reads it.
                this.m_SearchCondition = dialog.Condition;
            }
            return true;
        }

        /// <summary>
        /// 指定した検索条件に合致するエンティティを検索する。
        /// </summary>
        protected override void FindEntitiesBySearch()
        {
            var proxy = CPAutoFactory.Create();
            // Uses the condition stored by ShowSearchDialog.
            var result = proxy.Find(this.ClientInfo.CallerId, m_SearchCondition);

            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.ListForm, result, this.ClientInfo.Caption);
                return;
            }

            // Applies the same lock filter as LoadAuto, so a search never shows an entry that the
            // list hides.
            var searchedList = result.Target.FindAll(beAuto => beAuto.BuLockType == MasterLockType.None &&
                                                         beAuto.KmkLockType == MasterLockType.None &&
                                                         beAuto.MgrLockType == MasterLockType.None);

            // SearchedEntities is refilled in place, the result is shown, and then it is sorted by
            // the current column.
            this.SearchedEntities.Clear();
            this.SearchedEntities.AddRange(searchedList);
            this.ShowSearchResult();
            this.ListItems.Sort(this.SearchedEntities);
        }

        /// <summary>
        /// 指定したコードに合致するエンティティを検索する。
        /// </summary>
        /// <param name="code">検索するコード</param>
        /// <param name="entity">取得したエンティティ</param>
        /// <returns>処理の成否</returns>
        protected override bool FindEntityByCode(string code, out BEAuto entity)
        {
            entity = null;

            //キャッシュのロード
            CPAuto proxyAuto = CPAutoFactory.Create();
            // The cache is synced first so the lookup by code reads current data; sync or find
            // errors show an error box and return false.
            var result = proxyAuto.SyncCache(this.ClientInfo.CallerId);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.m_MainForm, result, this.ClientInfo.Caption);
                return false;
            }
            //検索
            BEAutoCondition condition = new BEAutoCondition() { Code = code, ByCache = true };
            var result2 = proxyAuto.Find(this.ClientInfo.CallerId, condition);
            if (result2.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.m_MainForm, result2, this.ClientInfo.Caption);
                return false;
            }

            // Takes the first match. A locked match is reported as no entity, yet the method still
            // returns true, as it does when nothing matches; false means only a proxy error.
            if (result2.Target != null && result2.Target.Count > 0)
            {
                entity = result2.Target[0];
                if (entity.KmkLockType != MasterLockType.None ||
                     entity.BuLockType != MasterLockType.None ||
                     entity.MgrLockType != MasterLockType.None)
                {
                    entity = null;
                }
            }

            return true;
        }

        /// <summary>
        /// コードで検索するリクエストです。
        /// </summary>
        /// <param name="code">コード</param>
        public override void SearchCodeRequest(string code)
        {
            // A non-empty code marks the input as typed directly for the duration of the base
            // request; an empty code leaves the flag unchanged.
            if (!string.IsNullOrEmpty(code))
            {
                this.InputController.IsDirectCodeInput = true;
            }

            base.SearchCodeRequest(code);


            // The flag is cleared after the base call, so it applies only to this request.
            this.InputController.IsDirectCodeInput = false;
        }
    }
}
