/*
 * Runs the allocation basis list screen. It loads related master data through client proxies into
 * lists that it shares with an InputController, and lists only the allocation bases whose Bu, Kmk
 * and Mgr lock types are all None. PreLoad must run first, because it builds ClientInfo and
 * Masters, and LoadRelationalEntities depends on both. Loading first syncs the master caches, then
 * starts several asynchronous finds together, ends them in a fixed order, and stops at the first
 * result with Error status. The input controller raises events that this class answers: code
 * uniqueness checks, case-difference checks, a locked-master notice and tacit updates that reload
 * master data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.Client.Journal.Common;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;
using TORMETO.UITools;

using TORMETO.Acc.Client.Journal.A280;
namespace TORMETO.Acc.Client.Journal.A1G0
{
    /// <summary>配賦基準情報一覧画面のコントローラです。</summary>
    public class ListController : EntityListController<BEAllocationBasis>
    {
        #region Fields

        /// <summary>
        /// Kept for wait-cursor scopes, as the owner of the search dialog, and as the source of the
        /// caller and program values copied into ClientInfo in PreLoad.
        /// </summary>
        private MainForm m_MainForm;
        /// <summary>
        /// Replaced in LoadRelationalEntities only when loadFixMaster is true. Its ProductType,
        /// AccLayoutPattern, DefaultKmkAttributePattern and BuManageMode feed later queries and the
        /// locked-master notice, so it must be loaded before those steps run.
        /// </summary>
        private BEComp m_Comp = new BEComp();
        private BEAreaUser m_AreaUser;
        /// <summary>
        /// Set by ShowSearchDialog when the dialog returns OK, and read by FindEntitiesBySearch.
        /// </summary>
        private BEAllocationBasisCondition m_SearchCondition;
        /// <summary>
        /// The constructor hands these list instances to the InputController.
        /// LoadRelationalEntities refills them with Clear and AddRange instead of reassigning them,
        /// so the InputController sees the new contents through the same references.
        /// </summary>
        private readonly List<BEMgr> m_MgrList = new List<BEMgr>();
        private List<BEBu> m_BuList = new List<BEBu>();
        private List<BEKmk> m_KmkList = new List<BEKmk>();
        private List<BEKmkAttributeGroup> m_KmkAttributeGroupList = new List<BEKmkAttributeGroup>();
        private List<BEHojoSimple> m_HojoList = new List<BEHojoSimple>();
        /// <summary>
        /// This field is reassigned rather than refilled, so LoadRelationalEntities also pushes
        /// each new pattern to InputController.TrialBalancePattern.
        /// </summary>
        private BETrialBalancePattern m_TrialBalancePattern = new BETrialBalancePattern();
        private readonly List<BEPaperTitle> m_PaperTitleList = new List<BEPaperTitle>();

        #endregion

        #region Constructor

        /// <summary>初期化処理を行います。</summary>
        /// <param name="mainForm">一覧画面のフォーム</param>
        public ListController(MainForm mainForm) : base(mainForm)
        {
            // Setting the property runs the overriding setter below, which subscribes
            // UpdateTacitly before storing the controller in the base class. The initializer
            // passes the current master list references.
            InputController = new InputController(new InputForm())
            {
                Comp = m_Comp,
                MgrList = m_MgrList,
                BuList = m_BuList,
                KmkList = m_KmkList,
                KmkAttributeGroupList = m_KmkAttributeGroupList,
                HojoList = m_HojoList,
                TrialBalancePattern = m_TrialBalancePattern,
                PaperTitleList = m_PaperTitleList,
            };

            // Both lists start empty, so the code-uniqueness handler and searches have a list to
            // work on before PreLoad fetches any data.
            Entities = new List<BEAllocationBasis>();
            SearchedEntities = new List<BEAllocationBasis>();
            // These handlers answer validation requests from the input form, using the entities
            // this list controller holds.
            this.InputController.RequestCheckCodeUnique += InputController_RequestCheckCodeUnique;
            this.InputController.RequestCheckCodeDifferentCase += InputController_RequestCheckCodeDifferentCase;
            this.m_MainForm = mainForm;
        }

        #endregion

        #region IEntityListController members

        /// <summary>登録入力コントローラを取得・設定します。</summary>
        public new InputController InputController
        {
            // Hides the base property, so callers get the typed InputController. The getter casts
            // whatever the base class stores.
            get { return (InputController)base.InputController; }
            set
            {
                // Every controller assigned here gets the UpdateTacitly handler, so a tacit update
                // reloads master data through LoadRelationalEntities(false).
                value.UpdateTacitly += InputController_UpdateTacitly;
                base.InputController = value;
            }
        }

        /// <summary>入力画面用マスタを取得・設定します。</summary>
        public Masters Masters { get; set; }

        /// <summary>
        /// True only when the client launch flag is set and the invocation chain's ProgramId is not
        /// "AFG0". PreLoad uses it both to configure the InputController and to switch to the
        /// direct-launch path.
        /// </summary>
        private bool IsLaunchedByClient
        {
            get
            {
                return this.ClientInfo.IsLaunchedByClient &&
                       this.ClientInfo.InvocationChain.ProgramId != "AFG0";
            }
        }

        /// <summary>指定位置の項目を移動先でアクティブにします。</summary>
        /// <param name="targetIndex">移動先のインデックス</param>
        /// <returns>移動の成否</returns>
        protected override bool MoveNeighbor(int targetIndex)
        {
            // Valid indexes run from 0 to ListEntitiesCount - 1. For example, with 5 rows, index 5
            // or -1 returns false and leaves the focus unchanged.
            if (targetIndex < 0 || ListForm.ListEntitiesCount <= targetIndex)
            {
                return false;
            }

            // Focus moves before the entity is read, so a null entity still leaves the target row
            // focused while the method returns false.
            ListForm.UpdateListEntityFocused(targetIndex);

            BEAllocationBasis entity = ListForm.GetListEntity<BEAllocationBasis>(targetIndex);
            if (entity == null)
            {
                return false;
            }
            // The chosen entity becomes the input form's selection before the form is activated,
            // so the form shows the neighbour.
            InputController.SelectedEntity = entity;
            InputController.ActiveInputForm();

            return true;
        }

        /// <summary>アクティブとなる前のイベントを扱います。</summary>
        /// <returns>アクティブとなるかどうか</returns>
        public override bool PreLoad()
        {
            // A fresh ClientInfo is built on each PreLoad. Every later proxy call uses its
            // CallerId, so it must be filled before anything else runs.
            ClientInfo = new ClientProcessInfo();

            ClientInfo.CallerId = this.m_MainForm.CallerId;
            ClientInfo.CallReceiver = this.m_MainForm.CallReceiver;
            ClientInfo.ClientGuid = this.m_MainForm.ClientGuid;
            ClientInfo.ProgramId = this.m_MainForm.ProgramId;

            // Masters must exist before LoadRelationalEntities runs, because that method finishes
            // by calling Masters.Initialize.
            this.Masters = new Masters(this.ClientInfo);
            this.InputController.Masters = this.Masters;

            this.InputController.IsLaunchedByClient = this.IsLaunchedByClient;
            this.InputController.ProgramName = this.ClientInfo.Caption;
            // This subscription happens in PreLoad, not in the constructor, so each PreLoad call
            // adds one more handler.
            InputController.UpdateMasterLockedEntity += InputController_UpdateMasterLockedEntity;

            var result = new BusinessResult();
            // Passing true also loads the fixed masters: company, area user and Kmk attribute
            // groups. On an error, the error box is shown and PreLoad returns false, so the screen
            // does not become active.
            this.m_MainForm.WaitCursorScope(
                () => result = this.LoadRelationalEntities(true));
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.ListForm, result, InputController.ProgramName);
                return false;
            }

            // Columns are built only after the masters load without error.
            this.InitializeListItems();

            // An empty condition fetches every allocation basis.
            BEAllocationBasisCondition serachConditionDefault = new BEAllocationBasisCondition();
            BusinessEntityResult<List<BEAllocationBasis>> resultFind =
                CPAllocationBasisFactory.Create().Find(this.ClientInfo.CallerId, serachConditionDefault);
            if (resultFind.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.ListForm, resultFind, InputController.ProgramName);
                return false;
            }

            // Entries locked on any of Bu, Kmk or Mgr are left out of the visible list.
            List<BEAllocationBasis> entities = resultFind.Target.FindAll(
                (beAllocationBasis) =>
                {
                    return beAllocationBasis.BuLockType == MasterLockType.None &&
                        beAllocationBasis.KmkLockType == MasterLockType.None &&
                        beAllocationBasis.MgrLockType == MasterLockType.None;
                });
            // A count mismatch means some entries were dropped. For example, if 10 are fetched and
            // 2 have a lock type other than None, 8 are shown and the locked-master notice
            // appears. Otherwise the notice panel is cleared.
            if (entities.Count != resultFind.Target.Count)
            {
                this.ShowDisplayText();
            }
            else
            {
                this.ListForm.DisplayPanelSupport = false;
                this.ListForm.DisplayText = string.Empty;
            }
            this.Entities = entities;
            // The list is sorted by the current sort column and direction, using the client's
            // collation.
            this.ListItems[this.ListItems.SortIndex].Sort(
                this.Entities, this.ListItems.Ascending, this.ClientInfo.Collation);

            // The InputController receives the full, unfiltered result, locked entries included.
            // InputController_RequestCheckCodeDifferentCase reads it back through
            // ForBinaryAllocationBasisList.
            this.InputController.SetForBinaryList(resultFind.Target);

            this.SetupDefaultViewPattern();

            // When started by another client program, the input form opens directly on the passed
            // entity. PreLoad then returns false, so base.PreLoad and list activation are skipped.
            if (this.IsLaunchedByClient)
            {
                this.DoLaunchedByClientProcess();
                return false;
            }

            return base.PreLoad();
        }

        /// <summary>
        /// Reloads the non-fixed masters after the base reload. An error is shown, but execution
        /// continues, unlike PreLoad.
        /// </summary>
        protected override void LoadRelativeEntities()
        {
            base.LoadRelativeEntities();
            var result = new BusinessResult();
            this.m_MainForm.WaitCursorScope(
                () => result = this.LoadRelationalEntities(false));
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.ListForm, result, InputController.ProgramName);
            }
        }

        /// <summary>一覧のエンティティを再取得し、
        /// リストを再描画する。</summary>
        public override void Refresh()
        {
            // Repeats PreLoad's fetch, lock filter, notice update and sort, so a refresh picks up
            // entries that were added or unlocked.
            BEAllocationBasisCondition condition = new BEAllocationBasisCondition();
            BusinessEntityResult<List<BEAllocationBasis>> resultFind =
                CPAllocationBasisFactory.Create().Find(this.ClientInfo.CallerId, condition);
            if (resultFind.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.ListForm, resultFind, InputController.ProgramName);
                return;
            }

            List<BEAllocationBasis> entities = resultFind.Target.FindAll(
                (beAllocationBasis) =>
                {
                    return beAllocationBasis.BuLockType == MasterLockType.None &&
                        beAllocationBasis.KmkLockType == MasterLockType.None &&
                        beAllocationBasis.MgrLockType == MasterLockType.None;
                });
            if (entities.Count != resultFind.Target.Count)
            {
                this.ShowDisplayText();
            }
            else
            {
                this.ListForm.DisplayPanelSupport = false;
                this.ListForm.DisplayText = string.Empty;
            }
            this.Entities = entities;
            ListItems[ListItems.SortIndex].Sort(Entities, ListItems.Ascending, ClientInfo.Collation);
            // FindEntities is overridden to do nothing here, so only ShowFilterResult acts on the
            // selected view filter.
            FindEntities(ListForm.GetSelectedViewFilter<BEAllocationBasis>());
            ShowFilterResult(ListForm.GetSelectedViewFilter<BEAllocationBasis>());
            base.Refresh();
            ((Form)this.m_MainForm).Activate();
        }

        /// <summary>削除された項目を一覧と入力コントローラから取り除きます。</summary>
        /// <param name="deletedEntity">削除された項目</param>
        protected override void UpdateDeletedListItem(BEAllocationBasis deletedEntity)
        {
            base.UpdateDeletedListItem(deletedEntity);

            // Keeps the InputController's own entity list in step with the list after a deletion,
            // by Id.
            this.InputController.RemoveListErasedEntity(deletedEntity.Id);
        }

        /// <summary>表示フィルタによる絞り込みは行いません。</summary>
        /// <param name="viewFilter">検索条件</param>
        protected override void FindEntities(ViewFilter<BEAllocationBasis> viewFilter)
        { }

        /// <summary>配賦分類一覧の出力処理</summary>
        public override void Print()
        {
            // After the base print step, this launches the A1A0 program, passing null and false to
            // LaunchClient. Any result other than Success is reported through ShowLaunchResult.
            base.Print();

            ClientLaunchResult result = this.ClientInfo.LaunchClient("A1A0", null, false);
            if (result != ClientLaunchResult.Success)
            {
                TormetoMessageBox.ShowLaunchResult(this.ListForm, result, this.ClientInfo.Caption);
            }
        }

        /// <summary>
        /// All cache syncs start before any of them is ended, so the server calls overlap. Company
        /// and area user are synced only when loadFixMaster is true.
        /// </summary>
        private BusinessResult SyncCacheMasters(bool loadFixMaster)
        {
            var compProxy = CPCompFactory.Create();
            var kmkProxy = CPKmkFactory.Create();
            var hojoProxy = CPHojoFactory.Create();
            var buProxy = CPBuFactory.Create();
            var mgrProxy = CPMgrFactory.Create();
            var areaUserProxy = CPAreaUserFactory.Create();
            var paperTitleProxy = CPPaperTitleFactory.Create();

            IAsyncResult beginCompResult = null;
            IAsyncResult beginAreaUserResult = null;
            if (loadFixMaster)
            {
                beginCompResult = compProxy.BeginSyncCache(this.ClientInfo.CallerId, null, null);
                beginAreaUserResult = areaUserProxy.BeginSyncCache(this.ClientInfo.CallerId, null, null);
            }
            IAsyncResult beginKmkResult =
                kmkProxy.BeginSyncCache(this.ClientInfo.CallerId, null, null);
            IAsyncResult beginHojoResult =
                hojoProxy.BeginSyncCache(this.ClientInfo.CallerId, null, null);
            IAsyncResult beginBuResult =
                buProxy.BeginSyncCache(this.ClientInfo.CallerId, null, null);
            IAsyncResult beginMgrResult =
                mgrProxy.BeginSyncCache(this.ClientInfo.CallerId, null, null);
            IAsyncResult beginPaperTitleResult =
                paperTitleProxy.BeginSyncCache(this.ClientInfo.CallerId, null, null);

            // These stay null when loadFixMaster is false. The loop below skips null entries.
            BusinessResult syncCompResult = null;
            BusinessResult syncAreaUserResult = null;
            if (loadFixMaster)
            {
                syncCompResult = compProxy.EndSyncCache(beginCompResult);
                syncAreaUserResult = areaUserProxy.EndSyncCache(beginAreaUserResult);
            }

            BusinessIntResult syncKmkResult =
                kmkProxy.EndSyncCache(beginKmkResult);
            BusinessIntResult syncHojoResult =
                hojoProxy.EndSyncCache(beginHojoResult);
            BusinessIntResult syncBuResult =
                buProxy.EndSyncCache(beginBuResult);
            BusinessIntResult syncMgrResult =
                mgrProxy.EndSyncCache(beginMgrResult);
            BusinessIntResult syncPaperTitleResult =
                paperTitleProxy.EndSyncCache(beginPaperTitleResult);

            // The list order sets which error wins: comp, kmk, hojo, bu, mgr, areaUser,
            // paperTitle. For example, if both hojo and mgr fail, the hojo result is returned.
            var resultList = new List<BusinessResult>()
            {
                syncCompResult,
                syncKmkResult,
                syncHojoResult,
                syncBuResult,
                syncMgrResult,
                syncAreaUserResult,
                syncPaperTitleResult
            };

            foreach (var result in resultList)
            {
                if (result == null)
                {
                    continue;
                }
                if (result.Status == BusinessStatus.Error)
                {
                    return result;
                }
            }
            // Returned when no non-null result has Error status. Callers only test for
            // BusinessStatus.Error.
            return new BusinessResult();
        }

        /// <summary>
        /// Syncs the caches, then loads the masters. It returns the first error result, or a new
        /// BusinessResult when nothing failed. Lists are replaced one by one, so an error part-way
        /// through leaves the earlier lists refreshed and the later ones untouched.
        /// </summary>
        private BusinessResult LoadRelationalEntities(bool loadFixMaster)
        {
            BusinessResult syncResult = this.SyncCacheMasters(loadFixMaster);
            if (syncResult.Status == BusinessStatus.Error)
            {
                return syncResult;
            }

            var kmkProxy = CPKmkFactory.Create();
            var kmkAttributeGroupProxy = CPKmkAttributeGroupFactory.Create();
            var hojoProxy = CPHojoFactory.Create();
            var buProxy = CPBuFactory.Create();
            var mgrProxy = CPMgrFactory.Create();
            var areaUserProxy = CPAreaUserFactory.Create();
            var trialBalancePatternProxy = CPTrialBalancePatternFactory.Create();
            var paperTitleProxy = CPPaperTitleFactory.Create();

            IAsyncResult beginAreaUserResult = null;
            IAsyncResult beginKmkAttributeGroupResult = null;
            if (loadFixMaster)
            {
                // The company is read synchronously before any other find is started, because the
                // attribute group, trial balance and Kmk conditions read m_Comp fields. When
                // loadFixMaster is false, the existing m_Comp is used.
                var compResult = CPCompFactory.Create().GetCache(this.ClientInfo.CallerId);
                if (compResult.Status == BusinessStatus.Error)
                {
                    return compResult;
                }

                m_Comp = compResult.Target;
                // m_Comp now refers to a new object, so the InputController must be given it
                // explicitly.
                this.InputController.Comp = m_Comp;

                // Asks for the activated area user records of the logged-on user, served from the
                // cache.
                beginAreaUserResult =
                    areaUserProxy.BeginFind(this.ClientInfo.CallerId,
                                            new BEAreaUserCondition
                                            {
                                                OrderBy = BEAreaUserCondition.OrderByType.UserId,
                                                Status = AreaUserStatus.Activated,
                                                UserId = this.ClientInfo.CallReceiver.LogOnUserId,
                                                ByCache = true
                                            },
                                            null, null);
                // Asks for rank 1 attribute groups for the company's product type.
                beginKmkAttributeGroupResult =
                kmkAttributeGroupProxy.BeginFind(this.ClientInfo.CallerId,
                    new BEKmkAttributeGroupCondition()
                    {
                        ProductType = m_Comp.ProductType,
                        ByCache = true,
                        Rank = 1
                    },
                    null, null);
            }

            // This find runs synchronously, because its first result's Id is needed for both
            // GetPaperTypeList and BeginGet below.
            BusinessEntityResult<List<BETrialBalanceHeader>> resultFindTrialBalancePattern =
                    trialBalancePatternProxy.Find(this.ClientInfo.CallerId,
                                            new BETrialBalancePatternCondition
                                            {
                                                LayoutPattern = m_Comp.AccLayoutPattern,
                                                LayoutPatternOperator = WhereQueryOperator.Defferent,
                                                ProductType = m_Comp.ProductType,
                                                ProductTypeOperator = WhereQueryOperator.Defferent,
                                            });
            if (resultFindTrialBalancePattern.Status == BusinessStatus.Error)
            {
                return resultFindTrialBalancePattern;
            }

            // The paper types are read for the first pattern found, with true as the third
            // argument.
            BusinessEntityResult<List<NpcPaperType>> resultGetPaperTypeList =
                trialBalancePatternProxy.GetPaperTypeList(this.ClientInfo.CallerId, resultFindTrialBalancePattern.Target[0].Id, true);
            if (resultGetPaperTypeList.Status == BusinessStatus.Error)
            {
                return resultGetPaperTypeList;
            }

            // The flags derived from the paper types select which output sheets BeginGet loads
            // with the pattern.
            OutputSheetTypeFlags outputSheetType =
                JournalCommonTools.SettingOutputSheetType(resultGetPaperTypeList.Target);

            // This is started here but ended last, after all the list results have been processed.
            IAsyncResult beginGetTrialBalancePatternResult =
                    trialBalancePatternProxy.BeginGet(this.ClientInfo.CallerId,
                                            resultFindTrialBalancePattern.Target[0].Id, false,
                                            outputSheetType,
                                            AllocationDefine.AxisOptionFlags,
                                            null, null);

            // From here, the Kmk, Hojo, Bu, Mgr and paper title finds run concurrently, each
            // served from the cache.
            IAsyncResult beginKmkResult =
                kmkProxy.BeginFind(this.ClientInfo.CallerId,
                                   new BEKmkCondition
                                       {
                                           Pattern = this.m_Comp.DefaultKmkAttributePattern,
                                           UseMode = true,
                                           ByCache = true
                                       },
                                   null,
                                   null);
            IAsyncResult beginHojoResult =
                hojoProxy.BeginFindSimple(this.ClientInfo.CallerId, new BEHojoCondition { ByCache = true },
                                          null, null);
            // IsSelectBuGroup is set to true.
            IAsyncResult beginBuResult =
                buProxy.BeginFind(this.ClientInfo.CallerId,
                                  new BEBuCondition
                                  {
                                      ByCache = true,
                                      IsSelectBuGroup = true,
                                  },
                                  null,
                                  null);
            IAsyncResult beginMgrResult =
                mgrProxy.BeginFind(this.ClientInfo.CallerId,
                                   new BEMgrCondition
                                   {
                                       ByCache = true,
                                   },
                                   null,
                                   null);
            // Reads the paper titles for the program id "A3B0", with false as the third argument.
            IAsyncResult beginPaperTitleResult =
                    paperTitleProxy.BeginGet(this.ClientInfo.CallerId,
                                             "A3B0", false,
                                             null, null);

            // These stay null when loadFixMaster is false, and their status checks below are
            // skipped.
            BusinessEntityResult<List<BEAreaUser>> resultFindAreaUser = null;
            BusinessEntityResult<List<BEKmkAttributeGroup>> resultFindKmkAttributePattern = null;
            if (loadFixMaster)
            {
                resultFindAreaUser = areaUserProxy.EndFind(beginAreaUserResult);
                resultFindKmkAttributePattern = kmkAttributeGroupProxy.EndFind(beginKmkAttributeGroupResult);
            }
            BusinessEntityResult<List<BEKmk>> resultFindKmkList =
                kmkProxy.EndFind(beginKmkResult);
            BusinessEntityResult<List<BEHojoSimple>> resultFindHojoList =
                hojoProxy.EndFindSimple(beginHojoResult);
            BusinessEntityResult<List<BEBu>> resultFindBuList =
                buProxy.EndFind(beginBuResult);
            BusinessEntityResult<List<BEMgr>> resultFindMgrList =
                mgrProxy.EndFind(beginMgrResult);
            BusinessEntityResult<List<BEPaperTitle>> resultFindPaperTitle =
                    paperTitleProxy.EndGet(beginPaperTitleResult);

            // Results are checked in a fixed order: area user, attribute groups, Kmk, Hojo, Bu,
            // Mgr, paper titles, trial balance pattern.
            if (loadFixMaster)
            {
                if (resultFindAreaUser.Status == BusinessStatus.Error)
                {
                    return resultFindAreaUser;
                }
                // Only the first matching area user is kept and passed to the InputController.
                this.m_AreaUser = resultFindAreaUser.Target[0];
                this.InputController.AreaUser = this.m_AreaUser;

                if (resultFindKmkAttributePattern != null)
                {
                    if (resultFindKmkAttributePattern.Status == BusinessStatus.Error)
                    {
                        return resultFindKmkAttributePattern;
                    }
                    // The list is refilled in place so the InputController's shared reference
                    // stays valid.
                    this.m_KmkAttributeGroupList.Clear();
                    this.m_KmkAttributeGroupList.AddRange(resultFindKmkAttributePattern.Target);
                }
            }

            if (resultFindKmkList.Status == BusinessStatus.Error)
            {
                return resultFindKmkList;
            }
            this.m_KmkList.Clear();
            this.m_KmkList.AddRange(resultFindKmkList.Target);

            if (resultFindHojoList.Status == BusinessStatus.Error)
            {
                return resultFindHojoList;
            }
            this.m_HojoList.Clear();
            this.m_HojoList.AddRange(resultFindHojoList.Target);

            if (resultFindBuList.Status == BusinessStatus.Error)
            {
                return resultFindBuList;
            }
            this.m_BuList.Clear();
            this.m_BuList.AddRange(resultFindBuList.Target);
            // The batch setting gets only Bu entries whose lock type is None, while m_BuList keeps
            // them all.
            this.InputController.BatchSettingEntity.UpdateMaster(this.m_BuList.FindAll(bu => bu.BuLockType == MasterLockType.None));

            if (resultFindMgrList.Status == BusinessStatus.Error)
            {
                return resultFindMgrList;
            }
            this.m_MgrList.Clear();
            this.m_MgrList.AddRange(resultFindMgrList.Target);

            if (resultFindPaperTitle.Status == BusinessStatus.Error)
            {
                return resultFindPaperTitle;
            }
            this.m_PaperTitleList.Clear();
            this.m_PaperTitleList.AddRange(resultFindPaperTitle.Target);

            BusinessEntityWithLockResult<BETrialBalancePattern> resultGet =
                trialBalancePatternProxy.EndGet(beginGetTrialBalancePatternResult);
            if (resultGet.Status == BusinessStatus.Error)
            {
                return resultGet;
            }

            // Stored and pushed together, because the field is reassigned rather than refilled.
            this.m_TrialBalancePattern = resultGet.Target;
            this.InputController.TrialBalancePattern = this.m_TrialBalancePattern;

            // Join links the pattern items to the loaded Kmk and Hojo lists. Afterwards, Kmk-type
            // items left with neither a Kmk nor a Hojo are removed.
            BETrialBalanceItem.Join(this.m_TrialBalancePattern.Item, this.m_KmkList, this.m_HojoList);
            m_TrialBalancePattern.Item.RemoveAll(item => item.DisplayItemType == DisplayItemType.Kmk &&
                                                         BEKmk.IsNullOrEmpty(item.Kmk) &&
                                                         BEHojoSimple.IsNullOrEmpty(item.Hojo));

            // Masters is initialized from the refreshed lists before the input form rebuilds its
            // entities from them. Masters must already be set, which PreLoad ensures.
            this.Masters.Initialize(this.m_KmkList,
                                    this.m_HojoList,
                                    this.m_BuList,
                                    this.m_TrialBalancePattern,
                                    this.m_MgrList);
            this.InputController.InputForm.InitializeEntities();

            return new BusinessResult();
        }

        private void InitializeListItems()
        {
            // The columns are cleared first, so calling this again does not duplicate headers.
            this.ListItems.Clear();
            this.ListItems.Collation = this.ClientInfo.Collation;

            Size itemSize = ControlSizeUnit.CalculateSize(ListForm.ListEntities);

            // Each width is label length plus 6 units when the label is longer than its threshold,
            // or else a fixed count. For example, with itemSize.Width of 8 and a "コード" length of 4
            // or less, the width is 10 * 8 = 80.
            int jigyokbColumnWidth =
                4 < StringTool.GetStringLength("コード")
                    ? (StringTool.GetStringLength("コード") + 6) * itemSize.Width
                    : 10 * itemSize.Width;
            int kmkbColumnWidth =
                40 < StringTool.GetStringLength("配賦基準名")
                    ? (StringTool.GetStringLength("配賦基準名") + 6) * itemSize.Width
                    : 46 * itemSize.Width;
            int kmkSearchColumnWidth =
                5 < StringTool.GetStringLength("ｶﾅ索引")
                    ? (StringTool.GetStringLength("ｶﾅ索引") + 6) * itemSize.Width
                    : 11 * itemSize.Width;

            // Each column pairs a header label with a display item and one of the comparers below,
            // used for sorting.
            this.ListItems.Add(new ListItemCustomSort<BEAllocationBasis>(
                                "コード", jigyokbColumnWidth, true, true, HorizontalAlignment.Left, new CodeItem(),
                                this.CompareCode));

            this.ListItems.Add(new ListItemCustomSort<BEAllocationBasis>(
                                "配賦基準名", kmkbColumnWidth, true, true, HorizontalAlignment.Left, new NameItem(),
                                this.CompareName));
            this.ListItems.Add(new ListItemCustomSort<BEAllocationBasis>(
                                "ｶﾅ索引", kmkSearchColumnWidth, true, true, HorizontalAlignment.Left, new KanaItem(),
                                this.CompareKana));
            // DPI scaling is applied after all widths are computed and before the header is built
            // from them.
            this.ListItems.ScaleByDpi();

            this.ListItems.SetupListHeader(this.ListForm.ListEntities);
        }

        /// <summary>
        /// Sorts by Code, then Kana, then Name, all under the client collation. Id breaks any
        /// remaining tie, so entries with distinct Ids never compare equal.
        /// </summary>
        private int CompareCode(BEAllocationBasis x, BEAllocationBasis y)
        {
            DatabaseCollationType collation = this.ClientInfo.Collation;
            int result = StringTool.Compare(x.Code, y.Code, collation);
            if (result == 0)
            {
                result = StringTool.Compare(x.Kana, y.Kana, collation);
            }
            if (result == 0)
            {
                result = StringTool.Compare(x.Name, y.Name, collation);
            }
            if (result == 0)
            {
                // For example, with x.Id 7 and y.Id 3 the result is 4, so x sorts after y.
                result = x.Id - y.Id;
            }
            return result;
        }

        /// <summary>
        /// Same tie-break chain as CompareCode, but the primary key is Name, followed by Code, Kana
        /// and Id.
        /// </summary>
        private int CompareName(BEAllocationBasis x, BEAllocationBasis y)
        {
            DatabaseCollationType collation = this.ClientInfo.Collation;
            int result = StringTool.Compare(x.Name, y.Name, collation);
            if (result == 0)
            {
                result = StringTool.Compare(x.Code, y.Code, collation);
            }
            if (result == 0)
            {
                result = StringTool.Compare(x.Kana, y.Kana, collation);
            }
            if (result == 0)
            {
                result = x.Id - y.Id;
            }
            return result;
        }

        /// <summary>
        /// Primary key is Kana, followed by Code, Name and Id.
        /// </summary>
        private int CompareKana(BEAllocationBasis x, BEAllocationBasis y)
        {
            DatabaseCollationType collation = this.ClientInfo.Collation;
            int result = StringTool.Compare(x.Kana, y.Kana, collation);
            if (result == 0)
            {
                result = StringTool.Compare(x.Code, y.Code, collation);
            }
            if (result == 0)
            {
                result = StringTool.Compare(x.Name, y.Name, collation);
            }
            if (result == 0)
            {
                result = x.Id - y.Id;
            }
            return result;
        }

        private void ShowDisplayText()
        {
            this.ListForm.DisplayPanelSupport = true;
            // When BuManageMode is NotManage, the notice names 会計区分. Otherwise it names 事業.
            var targetName = this.m_Comp.BuManageMode == BuManageMode.NotManage ?
                                                    TermTool.会計区分 :
                                                    TermTool.事業;
            this.ListForm.DisplayText = JournalCommonMessage.HeaderLabel.GetExistLockedMasterMessage(targetName, "配賦基準");
        }

        /// <summary>起動画面からの場合の処理</summary>
        public void DoLaunchedByClientProcess()
        {
            // The invocation state is cast to an allocation basis. Its clone and the current
            // Entities are passed to the input form under a wait cursor.
            BEAllocationBasis selectedEntity = this.ClientInfo.InvocationState as BEAllocationBasis;

            this.m_MainForm.WaitCursorScope(
                () => this.InputController.ActiveInputFormByLaunched(selectedEntity.Clone(), this.Entities));
        }

        /// <summary>
        /// Raised by the InputController so the list can show the locked-master notice.
        /// </summary>
        private void InputController_UpdateMasterLockedEntity(object sender, EventArgs e)
        {
            ShowDisplayText();
        }

        /// <summary>
        /// Reports a duplicate when any visible entity's Code equals the entered code under the
        /// call receiver's collation. The check runs against Entities, which holds only unlocked
        /// entries.
        /// </summary>
        private void InputController_RequestCheckCodeUnique(object sender, CheckCodeUniqueEventargs e)
        {
            if (Entities == null)
            {
                return;
            }

            var collation = ClientInfo.CallReceiver.Collation;
            e.Duplicated = Entities.Exists(entity => StringTool.Equals(entity.Code, e.Code, collation));
        }

        private void InputController_RequestCheckCodeDifferentCase(object sender, CheckCodeDifferentCaseEventargs e)
        {
            // Matches against the full list, locked entries included, using VariableSensitive
            // equality. DifferentedCase is false with 0 matches, and false with exactly 1 match
            // that is also CharacterSensitive-equal. It is true with 1 match that is not
            // CharacterSensitive-equal, or with 2 or more matches.
            if (this.InputController.ForBinaryAllocationBasisList == null)
            {
                return;
            }
            List<BEAllocationBasis> differentedList =
                this.InputController.ForBinaryAllocationBasisList.FindAll(entity => StringTool.Equals(entity.Code, e.Code, DatabaseCollationType.VariableSensitive));

            e.DifferentedCase = differentedList.Count > 0 &&
                                !(differentedList.Count == 1 &&
                                  differentedList.Exists(
                                      entity => StringTool.Equals(entity.Code, e.Code, DatabaseCollationType.CharacterSensitive)));
        }

        private void InputController_UpdateTacitly(object sender, EventArgs e)
        {
            // Reloads only the non-fixed masters. Errors are shown over the input form, since that
            // is where the update started.
            BusinessResult result = this.LoadRelationalEntities(false);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.InputController.InputForm, result, this.InputController.ProgramName);
            }
        }

        #region SearchDialog

        /// <summary>検索条件を入力するダイアログを表示する</summary>
        /// <returns>検索するかどうか</returns>
        protected override bool ShowSearchDialog()
        {
            // The dialog is created with the "配賦基準名" label. Cancelling returns false, so no search
            // runs. On OK the condition is kept for FindEntitiesBySearch.
            using (AllocationSearchConditionDialog<BEAllocationBasisCondition> dialog =
                new AllocationSearchConditionDialog<BEAllocationBasisCondition>("配賦基準名"))
            {
                if (dialog.ShowDialog(this.m_MainForm) != DialogResult.OK)
                {
                    return false;
                }
                this.m_SearchCondition = dialog.Condition;
            }
            return true;
        }

        /// <summary>
        /// Fetches with the stored dialog condition, drops entries with any lock type other than
        /// None, and refills SearchedEntities in place before showing and sorting the results.
        /// </summary>
        protected override void FindEntitiesBySearch()
        {
            BusinessEntityResult<List<BEAllocationBasis>> resultFind =
                CPAllocationBasisFactory.Create().Find(this.ClientInfo.CallerId, this.m_SearchCondition);
            if (resultFind.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.ListForm, resultFind, this.ClientInfo.Caption);
                return;
            }
            var searchedEntities = resultFind.Target.FindAll(
                (beAllocationBasis) =>
                {
                    return beAllocationBasis.BuLockType == MasterLockType.None &&
                        beAllocationBasis.KmkLockType == MasterLockType.None &&
                        beAllocationBasis.MgrLockType == MasterLockType.None;
                });

            this.SearchedEntities.Clear();
            this.SearchedEntities.AddRange(searchedEntities);

            this.ShowSearchResult();
            this.ListItems.Sort(this.SearchedEntities);
        }

        protected override bool FindEntityByCode(string code, out BEAllocationBasis entity)
        {
            // Starts as null, so the out value is defined on every path.
            entity = null;

            var condition = new BEAllocationBasisCondition() { Code = code };
            var result = CPAllocationBasisFactory.Create().Find(ClientInfo.CallerId, condition);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(m_MainForm, result, ClientInfo.Caption);
                return false;
            }

            // Only the first match is used. A locked match is treated as not found.
            if (result.Target != null && result.Target.Count > 0)
            {
                entity = result.Target[0];
                if (entity.KmkLockType != MasterLockType.None ||
                    entity.MgrLockType != MasterLockType.None ||
                    entity.BuLockType != MasterLockType.None)
                {
                    entity = null;
                }
            }

            // Returns true whenever the lookup succeeds, even if entity is null. False means only
            // that the fetch failed and the error was shown.
            return true;
        }
        #endregion

        #endregion
    }
}
