/*
 * Drives the list screen for reserve entries (BEReserve) and their links to a journal input form.
 * On PreLoad it builds ClientProcessInfo from the main form and loads master lists in parallel
 * through the client proxies' Begin/End pairs. It then draws the list header and loads the reserve
 * list, hiding every entry whose Bu, Kmk or Mgr lock type is not None. The master lists are
 * created once in the constructor and the same instances are handed to the InputController, so
 * each reload clears and refills them in place and both controllers see the same data. Order
 * matters: ClientInfo and Masters must exist before LoadRelationalEntities runs, and Comp must be
 * loaded with loadFixMaster true before the list header reads its calendar mode. Events from the
 * InputController trigger a partial master reload, code-uniqueness and letter-case checks against
 * the loaded entries, and a locked-master notice on the list form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.A1D0 {
  /// <summary>
  /// List controller specialised for BEReserve: owns the master caches shared with its
  /// InputController and supplies the loading, sorting, searching and event handling that the base
  /// list controller calls.
  /// </summary>
  public class ListController : EntityListController<BEReserve> {
    /// <summary>
    /// The form passed to the constructor. PreLoad reads caller identity from it, and it is the
    /// owner of the search dialog and the parent of some error boxes.
    /// </summary>
    private MainForm m_MainForm;
    /// <summary>
    /// Set only when the search dialog closes with OK. FindEntitiesBySearch then sends it to the
    /// reserve proxy as it stands.
    /// </summary>
    private BEReserveCondition m_SearchCondition;

    /// <summary>
    /// The getter casts the base value. The setter subscribes UpdateTacitly on the incoming
    /// controller before storing it, so every assignment adds one subscription to the new instance;
    /// the constructor assigns it once.
    /// </summary>
    public InputController InputController {
      get { return (InputController)base.InputController; }
      set {
        value.UpdateTacitly += InputController_UpdateTacitly;
        base.InputController = value;
      }
    }
    /// <summary>
    /// Created in PreLoad from ClientInfo, so it is null until then. Each load calls Initialize on
    /// it with the current lists, which means no load may run before PreLoad.
    /// </summary>
    public Masters Masters { get; set; }

    #region プロパティ
    /// <summary>
    /// 会社マスタを取得します。
    /// </summary>
    internal BEComp Comp { get; set; }

    /// <summary>
    /// 事業マスタリストを取得します。
    /// </summary>
    internal List<BEBu> BuList { get; private set; }

    /// <summary>
    /// 事業従事者マスタリストを取得します。
    /// </summary>
    internal List<BEMgr> MgrList { get; private set; }

    /// <summary>
    /// 勘定科目マスタリストを取得します。
    /// </summary>
    internal List<BEKmk> KmkList { get; private set; }

    /// <summary>
    /// 勘定科目属性マスタリストを取得します。
    /// </summary>
    internal List<BEKmkAttributeGroup> KmkAttributeGroupList { get; private set; }

    /// <summary>
    /// 補助科目マスタリストを取得します。
    /// </summary>
    internal List<BEHojoSimple> HojoList { get; private set; }

    /// <summary>
    /// 課税区分マスタリストを取得します。
    /// </summary>
    internal List<BETaxClass> TaxClassList { get; private set; }

    /// <summary>
    /// ラベルマスタリストを取得します。
    /// </summary>
    internal List<BELabel> LabelList { get; private set; }

    /// <summary>
    /// 異動名マスタリストを取得します。
    /// </summary>
    internal List<BEInTranName> InTranNameList { get; private set; }

    /// <summary>
    /// 摘要マスタリストを取得します。
    /// </summary>
    internal List<BERem> RemList { get; private set; }

    /// <summary>
    /// エラーメッセージマスタリストを取得します。
    /// </summary>
    internal List<BEJournalErrorMessage> JournalErrorMessageList { get; private set; }

    /// <summary>
    /// 利用者マスタリストを取得します。
    /// </summary>
    internal List<BEAreaUser> AreaUserList { get; private set; }

    /// <summary>
    /// ログオンユーザを取得します。
    /// </summary>
    internal BEAreaUser LogOnUser { get; private set; }

    /// <summary>
    /// 自動仕訳マスタリストを取得します。
    /// </summary>
    internal List<BEAuto> AutoList { get; private set; }
    /// <summary>
    /// 予約伝票リストを取得します。
    /// </summary>
    internal List<BEReserve> ReserveList { get; private set; }

    /// <summary>
    /// 予約伝票リストを取得します。
    /// </summary>
    internal List<BEReserve> ForBinaryReserveList { get; private set; }

    /// <summary>
    /// 呼出状態を取得します。
    /// </summary>
    internal bool IsLaunchedByClient {
      // True only when the client process reports a launch by another client and the invoking
      // program id is not "AFG0". A launch from "AFG0" therefore behaves like a normal list
      // opening.
      get { return this.ClientInfo.IsLaunchedByClient 
        && this.ClientInfo.InvocationChain.ProgramId != "AFG0";
            }
    }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Every master list is created here, before the InputController initializer below, because
        /// that initializer copies these references. The default BEComp keeps Comp non-null until
        /// LoadRelationalEntities replaces it.
        /// </summary>
        public ListController(MainForm form) : base(form) {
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
      this.AreaUserList = new List<BEAreaUser>();
      this.AutoList = new List<BEAuto>();
      this.LogOnUser = new BEAreaUser();
      this.JournalErrorMessageList = new List<BEJournalErrorMessage>();
      // Starts non-null because FindEntitiesBySearch calls Clear on it.
      this.SearchedEntities = new List<BEReserve>();
      // Hands the same list instances to the input controller. Later loads only Clear and
      // AddRange, so both sides stay in sync; assigning a new list to one of these properties
      // would break that sharing. Comp and LogOnUser are not passed here because loading replaces
      // them by reference, and they are pushed to the input controller separately.
      this.InputController = new InputController(new InputForm()) {
        BuList = this.BuList,
        MgrList = this.MgrList,
        KmkList = this.KmkList,
        KmkAttributeGroupList = this.KmkAttributeGroupList,
        HojoList = this.HojoList,
        TaxClassList = this.TaxClassList,
        LabelList = this.LabelList,
        InTranNameList = this.InTranNameList,
        RemList = this.RemList,
        AreaUserList = this.AreaUserList,
        AutoList = this.AutoList,
        JournalErrorMessageList = this.JournalErrorMessageList,
      };
      // The input controller raises these two events to ask this list whether a code is already in
      // use and whether it differs only in letter case from an existing code.
      this.InputController.RequestCheckCodeUnique += new EventHandler<CheckCodeUniqueEventargs>(InputController_RequestCheckCodeUnique);
      this.InputController.RequestCheckCodeDifferentCase += new EventHandler<CheckCodeDifferentCaseEventargs>(InputController_RequestCheckCodeDifferentCase);

      // Empty until LoadReserve runs, so a uniqueness check before loading reports no duplicate.
      this.Entities = new List<BEReserve>();
      // Stored last; PreLoad relies on it being set.
      this.m_MainForm = form;
    }
        #endregion

        #region メソッド
        /// <summary>
        /// 予約伝票を表示する前の前処理です。
        /// </summary>
        public override bool PreLoad() {
      // クライアントプロセス情報の初期化。(CreateClientProcessInfoよりも先に行う必要があります。)
      this.ClientInfo = new ClientProcessInfo();
      // Copies the caller identity from the form. Every proxy call in this class passes
      // ClientInfo.CallerId.
      this.ClientInfo.CallerId = m_MainForm.CallerId;
      this.ClientInfo.CallReceiver = m_MainForm.CallReceiver;
      this.ClientInfo.ClientGuid = m_MainForm.ClientGuid;
      this.ClientInfo.ProgramId = m_MainForm.ProgramId;

      // Needs the ClientInfo built above, and must exist before LoadRelationalEntities, which
      // calls Masters.Initialize.
      this.Masters = new Masters(ClientInfo);
      // Copies the value computed at this point; the input controller does not re-read the
      // property later.
      this.InputController.IsLaunchedByClient = IsLaunchedByClient;
      this.InputController.ProgramName = this.ClientInfo.Caption;

      // Raised by the input controller to make the list form show the locked-master notice.
      this.InputController.UpdateMasterLockedEntity += InputController_UpdateMasterLockedEntity;

      this.InputController.JournalMasters = this.Masters;

      // 各マスタ等を読み込む
      BusinessResult lErrorInfo = this.LoadRelationalEntities(true);
      // When loading fails, an error box is shown and false is returned, so neither the list
      // header nor base.PreLoad runs.
      if (lErrorInfo.Status == BusinessStatus.ERROR) {
        // 前処理失敗
        TormetoBusinessErrorBox.Show(this.ListForm, lErrorInfo, this.InputController.ProgramName);
        return false;
      }

      // リストヘッダを表示する。
      this.InitializeListItems();

      // LoadReserve shows its own error box, so only the outcome is passed on here.
      if (!this.LoadReserve()) {
        return false;
      }

      // デフォルト表示フィルタの設定を行う。
      this.SetupDefaultViewPattern();

      // 伝票明細等で使うテンキー電卓の使用可能初期設定
      CalculatorSettings.SetCalculatorSettings(this.ClientInfo);

      // 呼出元へデータを返却する。
      if (this.IsLaunchedByClient) {  // 更新を行わなかった時にも返却処理が発生するので、Finalize()で返却しないようにしている。
        // On a client launch the input form is opened with the passed reserve and false is
        // returned. This skips base.PreLoad, and results are handed back from the save handler
        // instead of on finalisation.
        this.DoLaunchedByClientProcess();
        return false;
      }

      // 共通処理を行う
      return base.PreLoad();
    }

    /// <summary>
    /// Syncs the reserve cache, reads every reserve from it and keeps only entries with no locked
    /// master. It sets or clears the locked-master notice and sorts the result by the current sort
    /// column. For example, 10 found with 2 locked leaves 8 in Entities and shows the notice; on
    /// any proxy error it returns false with the list unchanged.
    /// </summary>
    private bool LoadReserve() {
      CPReserve lReserveProxy = CPReserveFactory.Create();
      BusinessResult lErrorInfo = lReserveProxy.SyncCache(this.ClientInfo.CallerId);
      if (lErrorInfo.Status == BusinessStatus.ERROR) {
        // 前処理失敗
        TormetoBusinessErrorBox.Show(this.ListForm, lErrorInfo, this.InputController.ProgramName);
        return false;
      }

      // ByCache reads from the cache that was just synced above, not from the server.
      var lReserveCondition = new BEReserveCondition() { ByCache = true };

      var lReservebusinessResult = lReserveProxy.Find(this.ClientInfo.CallerId, lReserveCondition);
      if (lReservebusinessResult.Status == BusinessStatus.ERROR) {
        // 前処理失敗
        TormetoBusinessErrorBox.Show(this.ListForm, lReservebusinessResult, this.InputController.ProgramName);
        return false;
      }

      // An entry is kept only if all three lock types are None; one lock of any kind hides it.
      var lReserveList = lReservebusinessResult.Target.FindAll(
        delegate(BEReserve beReserve) {
          return beReserve.BuLockType == MasterLockType.None
            && beReserve.KmkLockType == MasterLockType.None
            && beReserve.MgrLockType == MasterLockType.None;
        });

      // Differing counts mean at least one entry was hidden. The message names only the 会計区分 term
      // when BuManageMode is NotManage; otherwise it names both terms joined by "、".
      if (lReserveList.Count != lReservebusinessResult.Target.Count) {
        this.ListForm.DisplayPanelSupport = true;
        var lExistLockedMasterMsg = this.Comp.BuManageMode == BuManageMode.NotManage
                                      ? TermTool.会計区分
                                      : string.Format("{0}、{1}", TermTool.会計区分, TermTool.事業);
        this.ListForm.DisplayText = JournalCommonMessage.HeaderLabel.GetExistLockedMasterMessage(lExistLockedMasterMsg,
                                                                                                 "予約伝票");
      }
      else {
        // With nothing hidden, the panel is turned off and its text cleared, which also removes a
        // notice left from an earlier load.
        this.ListForm.DisplayPanelSupport = false;
        this.ListForm.DisplayText = string.Empty;
      }

      // 読み込んだデータをEntitiesに追加し、sortもする
      this.Entities = lReserveList;

      // 予約伝票名でソートする
      this.ListItems[this.ListItems.SortIndex].Sort(this.Entities, this.ListItems.Ascending, this.ClientInfo.Collation);

      // Passes the unfiltered list, locked entries included, so the letter-case check on new codes
      // also compares against entries hidden from this list.
      this.InputController.SetForBinaryReserveList(lReservebusinessResult.Target);

      return true;
    }

    /// <summary>
    /// Reloads the masters with loadFixMaster false, which keeps Comp, tax classes, attribute
    /// groups and the logon user from the first load. An error is shown here rather than returned.
    /// </summary>
    protected override void LoadRelativeEntities() {
      // 基底クラスのメソッドを呼ぶ
      base.LoadRelativeEntities();

      BusinessResult lErrorInfo = this.LoadRelationalEntities(false);
      if (lErrorInfo.Status == BusinessStatus.ERROR) {
        TormetoBusinessErrorBox.Show(this.ListForm, lErrorInfo, this.InputController.ProgramName);
      }
    }

    /// <summary>
    /// マスタをキャッシュに読み込む
    /// </summary>
    /// <param name="loadFixMaster">見出しマスタを読み込むか</param>
    private BusinessResult SyncCacheMasters(bool loadFixMaster) {
      // Starts every cache sync before ending any of them, so the calls overlap and the total wait
      // is roughly that of the slowest one.
      CPComp lCompProxy = CPCompFactory.Create();
      CPKmk lKmkProxy = CPKmkFactory.Create();
      CPHojo lHojoProxy = CPHojoFactory.Create();
      CPBu lBuProxy = CPBuFactory.Create();
      CPMgr lMgrProxy = CPMgrFactory.Create();
      CPRem lRemProxy = CPRemFactory.Create();
      CPJournalErrorMessage lJournalErrorMessageProxy = CPJournalErrorMessageFactory.Create();
      CPAuto lAutoProxy = CPAutoFactory.Create();
      CPAreaUser lAreaUserProxy = CPAreaUserFactory.Create();
      IAsyncResult lCompResult = null;
      IAsyncResult lKmkResult = null;
      IAsyncResult lHojoResult = null;
      IAsyncResult lBuResult = null;
      IAsyncResult lMgrResult = null;
      IAsyncResult lRemResult = null;
      IAsyncResult lJournalErrorMessageResult = null;
      IAsyncResult result = null;
      IAsyncResult lAreaUserSyncResult = null;

      // Comp and area users are synced only on the first load; on later loads their handles stay
      // null.
      if (loadFixMaster) {
        lCompResult = lCompProxy.BeginSyncCache(this.ClientInfo.CallerId, null, null);
        lAreaUserSyncResult = lAreaUserProxy.BeginSyncCache(this.ClientInfo.CallerId, null, null);
      }

      lKmkResult = lKmkProxy.BeginSyncCache(this.ClientInfo.CallerId, null, null);
      lHojoResult = lHojoProxy.BeginSyncCache(this.ClientInfo.CallerId, null, null);
      lBuResult = lBuProxy.BeginSyncCache(this.ClientInfo.CallerId, null, null);
      lMgrResult = lMgrProxy.BeginSyncCache(this.ClientInfo.CallerId, null, null);
      lRemResult = lRemProxy.BeginSyncCache(this.ClientInfo.CallerId, null, null);
      lJournalErrorMessageResult = lJournalErrorMessageProxy.BeginSyncCache(this.ClientInfo.CallerId, null, null);
      result = lAutoProxy.BeginSyncCache(this.ClientInfo.CallerId, null, null);

      BusinessResult lCompBusinessResult = null;
      BusinessResult lKmkBusinessResult = null;
      BusinessResult lHojoBusinessResult = null;
      BusinessResult lBuBusinessResult = null;
      BusinessResult lMgrBusinessResult = null;
      BusinessResult lRemBusinessResult = null;
      BusinessResult lJournalErrorMessageBusinessResult = null;
      BusinessResult autoSyncBusinessResult = null;
      BusinessResult lAreaUserSyncBusinessResult = null;

      // Ends only the two syncs that were started above, so no End call receives a null handle.
      if (loadFixMaster) {
        lCompBusinessResult = lCompProxy.EndSyncCache(lCompResult);
        lAreaUserSyncBusinessResult = lAreaUserProxy.EndSyncCache(lAreaUserSyncResult);
      }

      lKmkBusinessResult = lKmkProxy.EndSyncCache(lKmkResult);
      lHojoBusinessResult = lHojoProxy.EndSyncCache(lHojoResult);
      lBuBusinessResult = lBuProxy.EndSyncCache(lBuResult);
      lMgrBusinessResult = lMgrProxy.EndSyncCache(lMgrResult);
      lRemBusinessResult = lRemProxy.EndSyncCache(lRemResult);
      lJournalErrorMessageBusinessResult = lJournalErrorMessageProxy.EndSyncCache(lJournalErrorMessageResult);
      autoSyncBusinessResult = lAutoProxy.EndSyncCache(result);

      // 結果がエラーだったものを返却する。
      var businessResultList = new List<BusinessResult>();
      // Comp and area-user results are null when loadFixMaster is false, hence the null check
      // below. The order of this list decides which error is returned when several fail; Mgr is
      // checked last.
      businessResultList.Add(lCompBusinessResult);
      businessResultList.Add(lKmkBusinessResult);
      businessResultList.Add(lHojoBusinessResult);
      businessResultList.Add(lBuBusinessResult);
      businessResultList.Add(lRemBusinessResult);
      businessResultList.Add(lJournalErrorMessageBusinessResult);
      businessResultList.Add(autoSyncBusinessResult);
      businessResultList.Add(lAreaUserSyncBusinessResult);
      businessResultList.Add(lMgrBusinessResult);

      foreach (var businessResult in businessResultList) {
        // Returns the first failed result in list order; the other results are dropped.
        if (businessResult != null && businessResult.Status == BusinessStatus.ERROR) {
          return businessResult;
        }
      }

      // An empty result signals success; callers only test Status against ERROR.
      return new BusinessResult();
    }

    /// <summary>
    /// Same overlapped begin-then-end pattern as SyncCacheMasters, limited to Kmk, Hojo, Bu and
    /// Mgr. All four results are always set, so no null check is needed.
    /// </summary>
    private BusinessResult SyncCacheKmkHojoBuMgr() {
      CPKmk lKmkProxy = CPKmkFactory.Create();
      CPHojo lHojoProxy = CPHojoFactory.Create();
      CPBu lBuProxy = CPBuFactory.Create();
      CPMgr lMgrProxy = CPMgrFactory.Create();
      IAsyncResult lKmkResult = null;
      IAsyncResult lHojoResult = null;
      IAsyncResult lBuResult = null;
      IAsyncResult lMgrResult = null;

      lKmkResult = lKmkProxy.BeginSyncCache(this.ClientInfo.CallerId, null, null);
      lHojoResult = lHojoProxy.BeginSyncCache(this.ClientInfo.CallerId, null, null);
      lBuResult = lBuProxy.BeginSyncCache(this.ClientInfo.CallerId, null, null);
      lMgrResult = lMgrProxy.BeginSyncCache(this.ClientInfo.CallerId, null, null);

      BusinessResult lKmkBusinessResult = null;
      BusinessResult lHojoBusinessResult = null;
      BusinessResult lBuBusinessResult = null;
      BusinessResult lMgrBusinessResult = null;

      lKmkBusinessResult = lKmkProxy.EndSyncCache(lKmkResult);
      lHojoBusinessResult = lHojoProxy.EndSyncCache(lHojoResult);
      lBuBusinessResult = lBuProxy.EndSyncCache(lBuResult);
      lMgrBusinessResult = lMgrProxy.EndSyncCache(lMgrResult);

      // 結果がエラーだったものを返却する。
      var businessResultList = new List<BusinessResult>();
      businessResultList.Add(lKmkBusinessResult);
      businessResultList.Add(lHojoBusinessResult);
      businessResultList.Add(lBuBusinessResult);
      businessResultList.Add(lMgrBusinessResult);

      foreach (var businessResult in businessResultList) {
        if (businessResult.Status == BusinessStatus.ERROR) {
          return businessResult;
        }
      }

      return new BusinessResult();
    }

    /// <summary>
    /// 各マスタ等を読み込みます。
    /// </summary>
    private BusinessResult LoadRelationalEntities(bool loadFixMaster) {
      // The wait cursor is shown for the whole load, and the finally block restores the saved
      // cursor on every early return as well.
      Cursor oldCursor = Cursor.Current;
      try {
        Cursor.Current = Cursors.WaitCursor;

        #region キャッシュに同期
        // Syncs the caches first so that every ByCache find below reads refreshed data.
        BusinessResult businessResult = this.SyncCacheMasters(loadFixMaster);
        if (businessResult.Status == BusinessStatus.ERROR) {
          return businessResult;
        }

        CPKmk kmkProxy = CPKmkFactory.Create();
        CPKmkAttributeGroup kmkAttributeGroupProxy = CPKmkAttributeGroupFactory.Create();
        CPHojo hojoProxy = CPHojoFactory.Create();
        CPBu buProxy = CPBuFactory.Create();
        CPMgr mgrProxy = CPMgrFactory.Create();
        CPTaxClass taxClassProxy = CPTaxClassFactory.Create();
        CPLabel labelProxy = CPLabelFactory.Create();
        CPInTranName inTranNameProxy = CPInTranNameFactory.Create();
        CPRem remProxy = CPRemFactory.Create();
        CPJournalErrorMessage journalErrorMessageProxy = CPJournalErrorMessageFactory.Create();
        CPAuto autoProxy = CPAutoFactory.Create();
        CPInitialBu lInitialBuProxy = CPInitialBuFactory.Create();

        IAsyncResult taxClassResult = null;
        IAsyncResult kmkResult = null;
        IAsyncResult kmkAttributeGroupResult = null;
        IAsyncResult hojoResult = null;
        IAsyncResult buResult = null;
        IAsyncResult mgrResult = null;
        IAsyncResult remResult = null;
        IAsyncResult labelResult = null;
        IAsyncResult inTranResult = null;
        IAsyncResult journalErrorMessageResult = null;
        IAsyncResult autoResult = null;
        IAsyncResult lInitialBuResult = null;

        BusinessEntityResult<List<BETaxClass>> taxClassBusinessEntityResult = null;
        BusinessEntityResult<List<BEKmk>> kmkBusinessEntityResult = null;
        BusinessEntityResult<List<BEKmkAttributeGroup>> kmkAttributeGroupBusinessEntityResult = null;
        BusinessEntityResult<List<BEHojoSimple>> hojBusinessEntityResult = null;
        BusinessEntityResult<List<BEBu>> buBusinessEntityResult = null;
        BusinessEntityResult<List<BEMgr>> mgrBusinessEntityResult = null;
        BusinessEntityResult<List<BERem>> remBusinessEntityResult = null;
        BusinessEntityResult<List<BELabel>> lLabelBusinessEntityResult = null;
        BusinessEntityResult<List<BEInTranName>> lInTranBusinessEntityResult = null;
        BusinessEntityResult<List<BEJournalErrorMessage>> journalErrorMessageBusinessEntityResult = null;
        BusinessEntityResult<List<BEAuto>> autoBusinessEntityResult = null;
        BusinessEntityResult<List<BEInitialBu>> lInitialBuBusinessEntityResult = null;

        // 見出しマスタを読み込む場合は、それらもキャッシュから読み込む
        if (loadFixMaster) {
          // Comp
          CPComp compProxy = CPCompFactory.Create();
          // Comp is read synchronously before the other finds because the attribute-group and Kmk
          // conditions and the initial-Bu decision read its fields.
          BusinessEntityResult<BEComp> compBusinessEntityResult = compProxy.GetCache(this.ClientInfo.CallerId);
          if (compBusinessEntityResult.Status == BusinessStatus.ERROR) {
            return compBusinessEntityResult;
          }

          // The reference is replaced, so the input controller gets the new Comp explicitly on the
          // next line.
          this.Comp = compBusinessEntityResult.Target;
          this.InputController.Comp = this.Comp;

          // Tax classes and attribute groups are queried only on the first load; later loads keep
          // the lists already held.
          taxClassResult = taxClassProxy.BeginFind(this.ClientInfo.CallerId, new BETaxClassCondition() { ByCache = true }, null, null);

          // Asks only for rank 1 groups of the company's product type.
          kmkAttributeGroupResult = kmkAttributeGroupProxy.BeginFind(this.ClientInfo.CallerId, new BEKmkAttributeGroupCondition() { ProductType = this.Comp.ProductType, ByCache = true, Rank = 1 }, null, null);

          // Runs synchronously while the two finds above are still in flight. It must finish
          // before the initial-Bu query, which uses LogOnUser's Id.
          businessResult = LoadLogOnUser();
          if (businessResult.Status == BusinessStatus.ERROR) {
            return businessResult;
          }
        }

        // 勘定科目
        kmkResult = kmkProxy.BeginFind(this.ClientInfo.CallerId, new BEKmkCondition() { Pattern = Comp.DefaultKmkAttributePattern, KmkGroupLevel = KmkGroupLevel.None, ByCache = true }, null, null);

        // 補助科目
        hojoResult = hojoProxy.BeginFindSimple(this.ClientInfo.CallerId, new BEHojoCondition() { ByCache = true }, null, null);

        // 事業
        buResult = buProxy.BeginFind(this.ClientInfo.CallerId, new BEBuCondition() { ByCache = true, IsSelectBuGroup = true }, null, null);

        // 事業従事者
        mgrResult = mgrProxy.BeginFind(this.ClientInfo.CallerId, new BEMgrCondition() { ByCache = true }, null, null);

        // 摘要
        remResult = remProxy.BeginFind(this.ClientInfo.CallerId, new BERemCondition() { ByCache = true }, null, null);

        // ラベル
        labelResult = labelProxy.BeginFind(this.ClientInfo.CallerId, new BELabelCondition(), false, null, null);

        // 異動名
        inTranResult = inTranNameProxy.BeginFind(this.ClientInfo.CallerId, new BEInTranNameCondition(), false, null, null);

        // エラーメッセージリスト
        journalErrorMessageResult = journalErrorMessageProxy.BeginFind(this.ClientInfo.CallerId, new BEJournalErrorMessageCondition() { ByCache = true, UseMode = true, UseModeOperator = WhereQueryOperator.Equal }, null, null);

        // 自動仕訳マスタ
        autoResult = autoProxy.BeginFind(this.ClientInfo.CallerId, new BEAutoCondition { ByCache = true }, null, null);

        // 会計部門利用者
        if (Comp.BuManageMode != BuManageMode.NotManage) {
          // Uses the Id of the user found by LoadLogOnUser; on a reload with loadFixMaster false
          // this is the user from the first load.
          var bInitialBu = new BEInitialBuCondition { AreaUserId = ((BECommonAreaUser)LogOnUser).Id };
          // Initial Bu rows are requested only when Bu management is enabled; otherwise the result
          // stays null and Masters receives a null list.
          lInitialBuResult = lInitialBuProxy.BeginFind(ClientInfo.CallerId, bInitialBu, null, null);
        }
        #endregion

        #region 取り出し
        // Ends only the finds that were begun, matching the same loadFixMaster test as above.
        if (loadFixMaster) {
          taxClassBusinessEntityResult = taxClassProxy.EndFind(taxClassResult);
          kmkAttributeGroupBusinessEntityResult = kmkAttributeGroupProxy.EndFind(kmkAttributeGroupResult);
        }

        kmkBusinessEntityResult = kmkProxy.EndFind(kmkResult);
        hojBusinessEntityResult = hojoProxy.EndFindSimple(hojoResult);
        buBusinessEntityResult = buProxy.EndFind(buResult);
        mgrBusinessEntityResult = mgrProxy.EndFind(mgrResult);
        remBusinessEntityResult = remProxy.EndFind(remResult);
        lLabelBusinessEntityResult = labelProxy.EndFind(labelResult);
        lInTranBusinessEntityResult = inTranNameProxy.EndFind(inTranResult);
        journalErrorMessageBusinessEntityResult = journalErrorMessageProxy.EndFind(journalErrorMessageResult);
        autoBusinessEntityResult = autoProxy.EndFind(autoResult);

        // The same BuManageMode test as at the begin call; Comp is not changed between the two, so
        // the begin and end calls always pair up.
        if (Comp.BuManageMode != BuManageMode.NotManage) {
          lInitialBuBusinessEntityResult = lInitialBuProxy.EndFind(lInitialBuResult);
        }
        #endregion

        #region 結果確認
        // Results are checked in a fixed order and the first error is returned. Lists handled
        // before it are already refilled, while later lists keep their old contents.
        if (loadFixMaster) {
          if (taxClassBusinessEntityResult.Status == BusinessStatus.ERROR) {
            return taxClassBusinessEntityResult;
          }
          // Refilled in place so the list shared with the input controller sees the new rows.
          this.TaxClassList.Clear();
          this.TaxClassList.AddRange(taxClassBusinessEntityResult.Target);

          if (kmkAttributeGroupBusinessEntityResult.Status == BusinessStatus.ERROR) {
            return kmkAttributeGroupBusinessEntityResult;
          }
          this.KmkAttributeGroupList.Clear();
          this.KmkAttributeGroupList.AddRange(kmkAttributeGroupBusinessEntityResult.Target);
        }

        if (kmkBusinessEntityResult.Status == BusinessStatus.ERROR) {
          return kmkBusinessEntityResult;
        }
        // Only accounts whose IsExpansionType(None) holds are copied into KmkList; the others stay
        // out of KmkList and out of Masters.
        this.KmkList.Clear();
        // リストには併用科目、本支店科目、酒税科目は含めません。
        this.KmkList.AddRange(kmkBusinessEntityResult.Target.FindAll(delegate(BEKmk kmk) {
                                                                       return kmk.IsExpansionType(KmkExpansionFlags.None);
                                                                     }));

        if (hojBusinessEntityResult.Status == BusinessStatus.ERROR) {
          return hojBusinessEntityResult;
        }
        this.HojoList.Clear();
        this.HojoList.AddRange(hojBusinessEntityResult.Target);

        if (buBusinessEntityResult.Status == BusinessStatus.ERROR) {
          return buBusinessEntityResult;
        }
        this.BuList.Clear();
        this.BuList.AddRange(buBusinessEntityResult.Target);

        if (mgrBusinessEntityResult.Status == BusinessStatus.ERROR) {
          return mgrBusinessEntityResult;
        }
        this.MgrList.Clear();
        this.MgrList.AddRange(mgrBusinessEntityResult.Target);
        if (remBusinessEntityResult.Status == BusinessStatus.ERROR) {
          return remBusinessEntityResult;
        }
        this.RemList.Clear();
        this.RemList.AddRange(remBusinessEntityResult.Target);

        if (lLabelBusinessEntityResult.Status == BusinessStatus.ERROR) {
          return lLabelBusinessEntityResult;
        }
        this.LabelList.Clear();
        this.LabelList.AddRange(lLabelBusinessEntityResult.Target);

        if (lInTranBusinessEntityResult.Status == BusinessStatus.ERROR) {
          return lInTranBusinessEntityResult;
        }
        this.InTranNameList.Clear();
        this.InTranNameList.AddRange(lInTranBusinessEntityResult.Target);

        if (journalErrorMessageBusinessEntityResult.Status == BusinessStatus.ERROR)
          return journalErrorMessageBusinessEntityResult;

        this.JournalErrorMessageList.Clear();
        this.JournalErrorMessageList.AddRange(journalErrorMessageBusinessEntityResult.Target);

        if (autoBusinessEntityResult.Status == BusinessStatus.ERROR) {
          return autoBusinessEntityResult;
        }

        this.AutoList.Clear();
        this.AutoList.AddRange(autoBusinessEntityResult.Target);

        // Stays null when Bu management is off, and that null goes to Masters.Initialize.
        List<BEInitialBu> lInitialBuList = null;
        if (lInitialBuBusinessEntityResult != null) {
          if (lInitialBuBusinessEntityResult.Status == BusinessStatus.ERROR) {
            return lInitialBuBusinessEntityResult;
          }

          lInitialBuList = new List<BEInitialBu>();
          lInitialBuList.AddRange(lInitialBuBusinessEntityResult.Target);
        }
        #endregion

        // Called only after every list is refilled, so Masters is built from one consistent load.
        this.Masters.Initialize(this.KmkList, this.HojoList, this.BuList, this.TaxClassList, this.RemList, this.MgrList, lInitialBuList);

        // 補助科目、摘要の使用有無を設定する。
        this.InputController.InputForm.InitializeEntities();
      }
      finally {
        // Restores the cursor saved at entry whether the load succeeded, returned an error or
        // threw.
        Cursor.Current = oldCursor;
      }

      return new BusinessResult();
    }

    /// <summary>
    /// ログインユーザーを取得
    /// </summary>
    private BusinessResult LoadLogOnUser() {
      // Reads enabled area users ordered by UserId from the cache, refills AreaUserList and picks
      // the logon user. List.Find yields null if no user id matches.
      var lAreaUserProxy = CPAreaUserFactory.Create();
      IAsyncResult lAreaUserBeginResult = null;
      BusinessEntityResult<List<BEAreaUser>> lAreaUserFindResult = null;
      lAreaUserBeginResult = lAreaUserProxy.BeginFind(this.ClientInfo.CallerId, new BEAreaUserCondition() { OrderBy = BEAreaUserCondition.OrderByType.UserId, Status = AreaUserStatus.ENABLED, ByCache = true }, null, null);
      lAreaUserFindResult = lAreaUserProxy.EndFind(lAreaUserBeginResult);
      if (lAreaUserFindResult.Status == BusinessStatus.ERROR) {
        return lAreaUserFindResult;
      }
      this.AreaUserList.Clear();
      this.AreaUserList.AddRange(lAreaUserFindResult.Target);

      // The id and collation come from CallReceiver, so the match follows the database collation,
      // for example whether case is ignored.
      string logOnUserId = this.ClientInfo.CallReceiver.LogOnUserId;
      var collation = this.ClientInfo.CallReceiver.Collation;
      this.LogOnUser = lAreaUserFindResult.Target.Find(
        delegate(BEAreaUser user) {
          return StringTool.Equals(user.UserId, logOnUserId, collation);
        });

      // LogOnUser is replaced by reference, so it is pushed to the input controller explicitly.
      this.InputController.LogOnUser = this.LogOnUser;
      return new BusinessResult();
    }

    /// <summary>
    /// 各マスタ等を読み込みます。
    /// </summary>
    private BusinessResult LoadKmkHojoBuMgr() {
      // Reloads only Kmk, Hojo, Bu and Mgr after syncing their caches. The Kmk condition here sets
      // no KmkGroupLevel, the Bu condition sets no IsSelectBuGroup, and Masters receives null for
      // the initial Bu list.
      Cursor oldCursor = Cursor.Current;
      try {
        Cursor.Current = Cursors.WaitCursor;

        #region キャッシュに同期
        // Syncs before the ByCache finds below, as in LoadRelationalEntities.
        BusinessResult businessResult = this.SyncCacheKmkHojoBuMgr();
        if (businessResult.Status == BusinessStatus.ERROR) {
          return businessResult;
        }

        CPKmk kmkProxy = CPKmkFactory.Create();
        CPHojo hojoProxy = CPHojoFactory.Create();
        CPBu buProxy = CPBuFactory.Create();
        CPMgr mgrProxy = CPMgrFactory.Create();

        IAsyncResult kmkResult = null;
        IAsyncResult hojoResult = null;
        IAsyncResult buResult = null;
        IAsyncResult mgrResult = null;

        BusinessEntityResult<List<BEKmk>> kmkBusinessEntityResult = null;
        BusinessEntityResult<List<BEHojoSimple>> hojBusinessEntityResult = null;
        BusinessEntityResult<List<BEBu>> buBusinessEntityResult = null;
        BusinessEntityResult<List<BEMgr>> mgrBusinessEntityResult = null;

        // 勘定科目
        kmkResult = kmkProxy.BeginFind(this.ClientInfo.CallerId, new BEKmkCondition() { Pattern = Comp.DefaultKmkAttributePattern, ByCache = true }, null, null);

        // 補助科目
        hojoResult = hojoProxy.BeginFindSimple(this.ClientInfo.CallerId, new BEHojoCondition() { ByCache = true }, null, null);

        // 事業
        buResult = buProxy.BeginFind(this.ClientInfo.CallerId, new BEBuCondition() { ByCache = true }, null, null);

        // 事業従事者
        mgrResult = mgrProxy.BeginFind(this.ClientInfo.CallerId, new BEMgrCondition() { ByCache = true }, null, null);
        #endregion

        #region 取り出し
        kmkBusinessEntityResult = kmkProxy.EndFind(kmkResult);
        hojBusinessEntityResult = hojoProxy.EndFindSimple(hojoResult);
        buBusinessEntityResult = buProxy.EndFind(buResult);
        mgrBusinessEntityResult = mgrProxy.EndFind(mgrResult);
        #endregion

        #region 結果確認
        // As in the full load, an error at one step leaves the lists before it refilled and the
        // lists after it unchanged.
        if (kmkBusinessEntityResult.Status == BusinessStatus.ERROR) {
          return kmkBusinessEntityResult;
        }
        this.KmkList.Clear();
        // リストには併用科目、本支店科目、酒税科目は含めません。
        this.KmkList.AddRange(kmkBusinessEntityResult.Target.FindAll(delegate(BEKmk kmk) {
                                                                       return kmk.IsExpansionType(KmkExpansionFlags.None);
                                                                     }));

        if (hojBusinessEntityResult.Status == BusinessStatus.ERROR) {
          return hojBusinessEntityResult;
        }
        this.HojoList.Clear();
        this.HojoList.AddRange(hojBusinessEntityResult.Target);

        if (buBusinessEntityResult.Status == BusinessStatus.ERROR) {
          return buBusinessEntityResult;
        }
        this.BuList.Clear();
        this.BuList.AddRange(buBusinessEntityResult.Target);

        if (mgrBusinessEntityResult.Status == BusinessStatus.ERROR) {
          return mgrBusinessEntityResult;
        }
        this.MgrList.Clear();
        this.MgrList.AddRange(mgrBusinessEntityResult.Target);
        #endregion
        // Reuses the TaxClassList and RemList loaded earlier; only the four reloaded lists change.
        this.Masters.Initialize(this.KmkList, this.HojoList, this.BuList, this.TaxClassList, this.RemList, this.MgrList, null);
        // 補助科目、摘要の使用有無を設定する。
        this.InputController.InputForm.InitializeEntities();
      }
      finally {
        // Restores the saved cursor on both success and early return.
        Cursor.Current = oldCursor;
      }
      return new BusinessResult();
    }

    /// <summary>
    /// Raised by the input controller; reloads the four code-bearing masters and shows any error
    /// over the input form rather than the list.
    /// </summary>
    protected virtual void InputController_UpdateTacitly(object sender, EventArgs e) {
      // コード体系変更のため、再読込する
      BusinessResult businessResult = this.LoadKmkHojoBuMgr();
      if (businessResult.Status == BusinessStatus.ERROR) {
        TormetoBusinessErrorBox.Show(this.InputController.InputForm, businessResult, this.InputController.ProgramName);
      }
    }

    /// <summary>
    /// Turns the locked-master notice on with the same wording as LoadReserve; this handler never
    /// turns it off.
    /// </summary>
    private void InputController_UpdateMasterLockedEntity(object sender, EventArgs e) {

      this.ListForm.DisplayPanelSupport = true;

      var lExistLockedMasterMsg = this.Comp.BuManageMode == BuManageMode.NotManage ? TermTool.会計区分
                                                                               : string.Format("{0}、{1}", TermTool.会計区分, TermTool.事業);
      this.ListForm.DisplayText = JournalCommonMessage.HeaderLabel.GetExistLockedMasterMessage(lExistLockedMasterMsg,
                                                                                              "予約伝票");
    }

    /// <summary>
    /// 表示フィルタに合致する予約伝票を取得します。
    /// </summary>
    protected override void FindEntities(ViewFilter<BEReserve> viewFilter) {
    }

    /// <summary>
    /// リストヘッダを表示します。
    /// </summary>
    private void InitializeListItems() {
      // Clears first, so calling this again rebuilds the columns instead of appending to them.
      this.ListItems.Clear();

      this.ListItems.Collation = this.ClientInfo.Collation;

      // この一覧では特別にListItemCustomSortを使用し自分自身によるカスタムソートを行います。
      //グリッドコントロールを取得
      int scaleDPIWidth = ControlSizeUnit.CalculateSize(this.ListForm.ListEntities).Width;
      // A column is header length plus 6 units when the header is longer than the threshold,
      // otherwise a fixed width. For example, a header length of 6 against threshold 4 with a
      // 7-pixel unit gives (6+6)*7 = 84 pixels, while a length of 3 gives 10*7 = 70.
      int code = 4 < StringTool.GetStringLength("コード") ? (StringTool.GetStringLength("コード") + 6) * scaleDPIWidth : 10 * scaleDPIWidth;
      int name = 34 < StringTool.GetStringLength("予約伝票名") ? (StringTool.GetStringLength("予約伝票名") + 6) * scaleDPIWidth : 40 * scaleDPIWidth;
      int kana = 5 < StringTool.GetStringLength("ｶﾅ索引") ? (StringTool.GetStringLength("ｶﾅ索引") + 6) * scaleDPIWidth : 11 * scaleDPIWidth;

      // Fixed widths in the same DPI-scaled units as the columns above.
      int reserveType = 12 * scaleDPIWidth;
      int scheduledDate = 20 * scaleDPIWidth;

      int totalCount = 10 * scaleDPIWidth;
      int remainCount = 10 * scaleDPIWidth;
      // The Mgr column width comes from a shared helper using 40 units and the common header text.
      int mgrName = ClTool.CalculateListHeaderWidth(40, AccCommonTableDefine.HeaderString.MgrNameText, scaleDPIWidth);

      // Custom-sort columns take the compare methods defined below, which fall back through the
      // other fields so rows with equal keys still sort the same way each time.
      this.ListItems.Add(new ListItemCustomSort<BEReserve>("コード", code, true, true, HorizontalAlignment.Left, new CodeItem(), CompareCode));
      this.ListItems.Add(new ListItemCustomSort<BEReserve>("予約伝票名", name, true, true, HorizontalAlignment.Left, new NameItem(), CompareName));
      this.ListItems.Add(new ListItemCustomSort<BEReserve>("ｶﾅ索引", kana, true, true, HorizontalAlignment.Left, new KanaItem(), CompareKana));
      this.ListItems.Add(new ListItemCustomSort<BEReserve>("予約種別", reserveType, true, true, HorizontalAlignment.Left, new TypeItem(), CompareType));
      // Reads Comp through the input controller, which holds it only after
      // LoadRelationalEntities(true) has run; the calendar mode picks the Western or Japanese-era
      // date display.
      if (this.InputController.Comp.KoyomiMode == KoyomiMode.SEIREKI) {
        this.ListItems.Add(new ListItemCustomSort<BEReserve>("次回登録予定日", scheduledDate, true, true, HorizontalAlignment.Left, new ScheduledDateItemSeireki(), CompareScheduledDate));
      }
      else {
        this.ListItems.Add(new ListItemCustomSort<BEReserve>("次回登録予定日", scheduledDate, true, true, HorizontalAlignment.Left, new ScheduledDateItemWareki(), CompareScheduledDate));
      }
      // Plain ListItem columns receive no compare method from this class.
      this.ListItems.Add(new ListItem<BEReserve>("総 回 数", totalCount, true, true, HorizontalAlignment.Left, new TotalCountItem()));
      this.ListItems.Add(new ListItem<BEReserve>("残り回数", remainCount, true, true, HorizontalAlignment.Left, new RemainCountItem()));
      // MgrNameItem receives the shared MgrList, so it sees later reloads of that list.
      this.ListItems.Add(new ListItem<BEReserve>(AccCommonTableDefine.HeaderString.MgrNameText, mgrName, false, true, HorizontalAlignment.Left, new MgrNameItem(this.MgrList)));
      // Scaled after all columns are added, so every width above is adjusted together.
      this.ListItems.ScaleByDpi();

      //グリッドコントロールへのリストヘッダの描画を行う
      this.ListItems.SetupListHeader(this.ListForm.ListEntities);
    }

    #region ソートメソッド
    /// <summary>
    /// Orders by code, then scheduled date, kana, name, type and finally Id. For example, two rows
    /// with code "A" and equal dates fall through to kana.
    /// </summary>
    private int CompareCode(BEReserve x, BEReserve y) {
      int comp = 0;
      var lCollation = this.ClientInfo.Collation;

      // String keys use the client collation, so case or width handling follows the database
      // setting.
      comp = StringTool.Compare(x.Code, y.Code, lCollation);
      if (comp == 0)
        comp = IntDate.Compare(x.ScheduledDate, y.ScheduledDate);
      if (comp == 0)
        comp = StringTool.Compare(x.Kana, y.Kana, lCollation);
      if (comp == 0)
        comp = StringTool.Compare(x.Name, y.Name, lCollation);
      if (comp == 0)
        comp = (int)x.Type - (int)y.Type;
      // Id is the last tie-breaker, so two distinct entries never compare as equal.
      if (comp == 0)
        comp = x.Id - y.Id;

      return comp;
    }

    /// <summary>
    /// Same chain as CompareCode but starts with name, then date, code, kana, type and Id.
    /// </summary>
    private int CompareName(BEReserve x, BEReserve y) {
      int comp = 0;
      var lCollation = this.ClientInfo.Collation;

      comp = StringTool.Compare(x.Name, y.Name, lCollation);
      if (comp == 0)
        comp = IntDate.Compare(x.ScheduledDate, y.ScheduledDate);
      if (comp == 0)
        comp = StringTool.Compare(x.Code, y.Code, lCollation);
      if (comp == 0)
        comp = StringTool.Compare(x.Kana, y.Kana, lCollation);
      if (comp == 0)
        comp = (int)x.Type - (int)y.Type;
      if (comp == 0)
        comp = x.Id - y.Id;

      return comp;
    }

    /// <summary>
    /// Starts with kana, then date, code, name, type and Id.
    /// </summary>
    private int CompareKana(BEReserve x, BEReserve y) {
      int comp = 0;
      var lCollation = this.ClientInfo.Collation;

      comp = StringTool.Compare(x.Kana, y.Kana, lCollation);
      if (comp == 0)
        comp = IntDate.Compare(x.ScheduledDate, y.ScheduledDate);
      if (comp == 0)
        comp = StringTool.Compare(x.Code, y.Code, lCollation);
      if (comp == 0)
        comp = StringTool.Compare(x.Name, y.Name, lCollation);
      if (comp == 0)
        comp = (int)x.Type - (int)y.Type;
      if (comp == 0)
        comp = x.Id - y.Id;

      return comp;
    }

    /// <summary>
    /// Starts with scheduled date, then code, kana, name, type and Id.
    /// </summary>
    private int CompareScheduledDate(BEReserve x, BEReserve y) {
      int comp = 0;
      var lCollation = this.ClientInfo.Collation;

      comp = IntDate.Compare(x.ScheduledDate, y.ScheduledDate);
      if (comp == 0)
        comp = StringTool.Compare(x.Code, y.Code, lCollation);
      if (comp == 0)
        comp = StringTool.Compare(x.Kana, y.Kana, lCollation);
      if (comp == 0)
        comp = StringTool.Compare(x.Name, y.Name, lCollation);
      if (comp == 0)
        comp = (int)x.Type - (int)y.Type;
      if (comp == 0)
        comp = x.Id - y.Id;

      return comp;
    }

    /// <summary>
    /// Starts with the numeric type, then date, code, kana, name and Id.
    /// </summary>
    private int CompareType(BEReserve x, BEReserve y) {
      int comp = 0;
      var lCollation = this.ClientInfo.Collation;

      // Subtracts enum values, so a smaller underlying value sorts first.
      comp = (int)x.Type - (int)y.Type;
      if (comp == 0)
        comp = IntDate.Compare(x.ScheduledDate, y.ScheduledDate);
      if (comp == 0)
        comp = StringTool.Compare(x.Code, y.Code, lCollation);
      if (comp == 0)
        comp = StringTool.Compare(x.Kana, y.Kana, lCollation);
      if (comp == 0)
        comp = StringTool.Compare(x.Name, y.Name, lCollation);
      if (comp == 0)
        comp = x.Id - y.Id;

      return comp;
    }
    #endregion

    /// <summary>
    /// 表示フィルタに合致する予約伝票リストを再読み込みします。
    /// </summary>
    public override void Refresh() {
      // Reloads from the cache; if that fails, the filter and base refresh are skipped and the
      // error is already shown.
      if (!this.LoadReserve()) {
        return;
      }

      // Re-applies the filter currently selected on the list form to the reloaded Entities.
      var viewFilter = this.ListForm.GetSelectedViewFilter<BEReserve>();
      this.FindEntities(viewFilter);
      this.ShowFilterResult(viewFilter);

      base.Refresh();
      // Brings the main form to the front after the refresh.
      this.m_MainForm.Activate();
      return;
    }

    /// <summary>
    /// 予約伝票管理を印刷します。
    /// </summary>
    public override void Print() {
      // Runs the base print first and then launches client program "A1A0"; any result other than
      // OK is reported in a message box.
      base.Print();

      // 予約伝票管理
      ClientLaunchResult launchResult;
      launchResult = this.ClientInfo.LaunchClient("A1A0", null, false);
      if (launchResult != ClientLaunchResult.OK) {
        TormetoMessageBox.ShowLaunchResult(this.ListForm, launchResult, this.ClientInfo.Caption);
      }
    }

    /// <summary>
    /// メニュー実行主プログラムからの連携呼出により予約伝票を登録する場合の処理を行います。
    /// </summary>
    public void DoLaunchedByClientProcess() {
      // The invocation state is expected to be a BEReserve. A clone is passed along with Entities,
      // so edits do not touch the caller's object and the form can check codes against the list.
      BEReserve lParentReserve = this.ClientInfo.InvocationState as BEReserve;

      this.InputController.ActiveInputFormByLaunched(lParentReserve.Clone(), this.Entities);
    }


    /// <summary>
    /// When opened by another client, the input form is closed after saving instead of running the
    /// base save handling.
    /// </summary>
    protected override void InputController_Saved(object sender, EventArgs e) {
      // 伝票呼出から呼ばれて、予約伝票入力画面を開いているなら、保存後に閉じる。
      if (this.IsLaunchedByClient) {
        this.InputController.InputForm.Close();
      }
      else {
        base.InputController_Saved(sender, e);
      }
    }


    /// <summary>
    /// InputController.RequestCheckCodeUniqueイベント を処理します。
    /// </summary>
    private void InputController_RequestCheckCodeUnique(object sender, CheckCodeUniqueEventargs e) {
      // Compares against Entities, which excludes locked entries, using the CallReceiver
      // collation; with Entities null, Duplicated is left as it was.
      DatabaseCollationType collation = this.ClientInfo.CallReceiver.Collation;

      if (this.Entities != null) {
        e.Duplicated = this.Entities.Exists(
          delegate(BEReserve entity) {
            return StringTool.Equals(entity.Code, e.Code, collation);
          });
      }
    }


    /// <summary>
    /// InputController.RequestCheckCodeDifferentCaseイベントを処理します。
    /// </summary>
    private void InputController_RequestCheckCodeDifferentCase(object sender, CheckCodeDifferentCaseEventargs e) {

      // Finds entries whose code matches under DictionaryOrder, then reports a case difference
      // unless exactly one match is also equal under Binary. If "ab" exists, input "AB" matches it
      // only under DictionaryOrder and gives true; if exactly "AB" exists, input "AB" gives false;
      // two matches always give true.
      if (this.InputController.ForBinaryReserveList != null) {
        var records = this.InputController.ForBinaryReserveList.FindAll(
          delegate(BEReserve entity) {
            return StringTool.Equals(entity.Code, e.Code, DatabaseCollationType.DictionaryOrder);
          });

        // DifferentedCaseプロパティのtrueは、厳密一致なしで、コードの大文字小文字が異なる為、一致結果が1件以上存在、かつ、1件であった場合のコード比較一致結果がfalse（半角大文字小文字を区別して比較）の場合。
        e.DifferentedCase = (records.Count > 0
                             && (records.Count != 1 || !records.Exists(
                               delegate(BEReserve entity) {
                                 return StringTool.Equals(entity.Code, e.Code, DatabaseCollationType.Binary);
                               })));
      }
    }

    /// <summary>
    /// Besides the base update, removes the deleted Id from the input controller's list used for
    /// checks on new entries.
    /// </summary>
    protected override void UpdateDeletedListItem(BEReserve deletedEntity) {
      base.UpdateDeletedListItem(deletedEntity);

      // 削除したエンティティを新規入力時に存在するかどうかを確認する処理が働くリストから削除する。
      this.InputController.RemoveListErasedEntity(deletedEntity.Id);
    }
    #endregion

    #region 検索関連処理
    /// <summary>
    /// Offers only managers with no lock in the dialog. On anything but OK it returns false and
    /// keeps the previous search condition.
    /// </summary>
    protected override bool ShowSearchDialog() {
      using (var searchConditionDialog = new Common.JournalSearchConditionDialog<BEReserveCondition>(this.ClientInfo, this.MgrList.FindAll(
        delegate(BEMgr mgr) {
          return mgr.MgrLockType == MasterLockType.None;
        }
        ), "予約伝票名")) {

        if (searchConditionDialog.ShowDialog(this.m_MainForm) != DialogResult.OK) {
          return false;
        }

        this.m_SearchCondition = searchConditionDialog.Condition;
      }
      return true;
    }

    /// <summary>
    /// Queries with the dialog's condition without syncing the cache first, drops locked entries,
    /// shows the results and then sorts SearchedEntities; on error the previous results stay.
    /// </summary>
    protected override void FindEntitiesBySearch() {
      var reserveProxy = CPReserveFactory.Create();
      var factoryResult = reserveProxy.Find(this.ClientInfo.CallerId, this.m_SearchCondition);

      if (factoryResult.Status == BusinessStatus.ERROR) {
        TormetoBusinessErrorBox.Show(this.ListForm, factoryResult, this.ClientInfo.Caption);
        return;
      }

      var searchResult = factoryResult.Target.FindAll(delegate(BEReserve beReserve) {
        return beReserve.BuLockType == MasterLockType.None
          && beReserve.KmkLockType == MasterLockType.None
          && beReserve.MgrLockType == MasterLockType.None;
      });

      this.SearchedEntities.Clear();
      this.SearchedEntities.AddRange(searchResult);

      this.ShowSearchResult();
      this.ListItems.Sort(this.SearchedEntities);
    }

    /// <summary>
    /// Returns false only on a sync or find error. A missing code, or a first match with any locked
    /// master, returns true with entity left null.
    /// </summary>
    protected override bool FindEntityByCode(string code, out BEReserve entity) {

      entity = null;

      var reserveProxy = CPReserveFactory.Create();
      var syncCacheResult = reserveProxy.SyncCache(ClientInfo.CallerId);
      if (syncCacheResult.Status == BusinessStatus.ERROR) {
        TormetoBusinessErrorBox.Show(m_MainForm, syncCacheResult, ClientInfo.Caption);
        return false;
      }

      // Syncs the cache first so the lookup by code sees entries changed elsewhere.
      var queryByCache = new BEReserveCondition { Code = code, ByCache = true, };
      var findResult = reserveProxy.Find(ClientInfo.CallerId, queryByCache);
      if (findResult.Status == BusinessStatus.ERROR) {
        TormetoBusinessErrorBox.Show(m_MainForm, findResult, ClientInfo.Caption);
        return false;
      }

      if (findResult.Target != null && findResult.Target.Count > 0) {
        // Only the first match is used; any further rows with the same code are ignored.
        entity = findResult.Target[0];
        if (entity.KmkLockType != MasterLockType.None
          || entity.BuLockType != MasterLockType.None
          || entity.MgrLockType != MasterLockType.None) {
          entity = null;
        }
      }

      return true;
    }
    #endregion

    public override void SearchCodeRequest(string code) {

      // The flag is raised only for a non-empty code and is cleared after the base search returns,
      // so it is set only while that search runs.
      if (!string.IsNullOrEmpty(code)) {
        // 実際の検索時のみ連番コードから変換する為。
        this.InputController.IsDirectCodeInput = true;
      }

      base.SearchCodeRequest(code);

      this.InputController.IsDirectCodeInput = false;
    }
  }
}
