/*
 * Drives the simple allocation input screen. It keeps a source slip in m_BEInputAllocation, builds
 * per-Mgr/Bu rows from it through the condition dialog, and hands Selected and Modified clones of
 * it to the base journal controller and MainForm. Rows come either from a stored allocation basis
 * or from the source Mgr's Bu list. Calculated bases get their ratios from a trial balance service
 * call in DefineRatioByCalc. Journal numbers are cached per Mgr/Bu key in a live and an initial
 * dictionary for each AllocationSplitMode, and GetNextJournalNumber fills them on demand. Create,
 * Modify and Erase call the allocation service and then reset or redisplay the screen, while locks
 * are kept as an exclusive record list and released by UnLockCore.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TORMETO.Acc.Client.Journal.Common;
using TORMETO.Acc.Client.Journal.A280;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.N210
{
  /// <summary>
  /// 配賦入力画面コントローラ
  /// </summary>
  public partial class Controller : JournalControllerBase<BEInputAllocation>, IComp, IDisposable
  {
    /// <summary>
    /// MainForm is stored here as well as passed to the base, so members of this class can reach
    /// the derived form type without casting.
    /// </summary>
    public Controller(MainForm mainForm)
      : base(mainForm)
    {
      MainForm = mainForm;
      // The set is created once and never replaced. InitializeHashSet only clears and refills it,
      // so any reference handed out stays valid.
      KmkIdHashSet = new HashSet<int>();
    }
    #region プロパティ
    /// <summary>
    /// メインフォーム
    /// </summary>
    public MainForm MainForm { get; private set; }
    /// <summary>
    /// 配賦入力伝票マスタ集合
    /// </summary>
    public AllocationMasters JournalMasters { get; private set; }

    /// <summary>
    /// 配賦基準を表示する
    /// </summary>
    protected override Boolean UseAllocationBasis
    {
      get { return true; }
    }
    /// <summary>
    /// 試算表パターンを表示する
    /// </summary>
    protected override Boolean UseTrialBalancePattern
    {
      get { return true; }
    }
    /// <summary>
    /// 伝票タイトルを表示する
    /// </summary>
    protected override Boolean UsePaperTitle
    {
      get { return true; }
    }
    /// <summary>
    /// 連続入力フラグ
    /// </summary>
    public Boolean IsContinuousInput { get; set; }
    /// <summary>
    /// 伝票起票単位
    /// </summary>
    public AllocationSplitMode AllocationSplitMode { get; private set; }
    /// <summary>
    /// 配賦設定を自動表示する
    /// </summary>
    public Boolean IsAutoShowAllocationSetting { get; set; }
    /// <summary>
    /// 配賦入力条件の科目IDリスト
    /// </summary>
    public HashSet<Int32> KmkIdHashSet { get; private set; }
    /// <summary>
    /// 伝票番号辞書
    /// </summary>
    public Dictionary<MgrBuUniqueKey, Int32> JournalNumberDictionary
    {
      get
      {
        // The getter picks one of two backing dictionaries by the current AllocationSplitMode.
        // Changing the mode therefore switches which cache every caller sees, and the numbers
        // stored for the other mode are kept untouched until the mode switches back.
        return (this.AllocationSplitMode == AllocationSplitMode.Mgr) ?
          m_JournalNumberDictionary_Mgr : m_JournalNumberDictionary_Bu;
      }
      private set
      {
        if (this.AllocationSplitMode == AllocationSplitMode.Mgr)
        {
          m_JournalNumberDictionary_Mgr = value;
        }
        else
        {
          m_JournalNumberDictionary_Bu = value;
        }
      }
    }
    /// <summary>
    /// Both live dictionaries start null. They are created on the first condition dialog show or by
    /// SetJournalNumberToDictionary, which checks the current mode's field for null first.
    /// </summary>
    Dictionary<MgrBuUniqueKey, Int32> m_JournalNumberDictionary_Mgr;
    Dictionary<MgrBuUniqueKey, Int32> m_JournalNumberDictionary_Bu;

    /// <summary>
    /// 初期伝票番号辞書
    /// </summary>
    Dictionary<MgrBuUniqueKey, Int32> InitJournalNumberDictionary
    {
      get
      {
        return (this.AllocationSplitMode == AllocationSplitMode.Mgr) ?
          m_InitJournalNumberDictionary_Mgr : m_InitJournalNumberDictionary_Bu;
      }
    }
    /// <summary>
    /// These hold every number issued by GetNextJournalNumber for each mode. Undo and the
    /// mode-switch initializers copy them back into the live dictionaries, so a number already
    /// issued in this session is reused instead of being requested again.
    /// </summary>
    Dictionary<MgrBuUniqueKey, Int32> m_InitJournalNumberDictionary_Mgr =
                                        new Dictionary<MgrBuUniqueKey, Int32>();
    Dictionary<MgrBuUniqueKey, Int32> m_InitJournalNumberDictionary_Bu =
                                        new Dictionary<MgrBuUniqueKey, Int32>();

    /// <summary>
    /// The source slip. It holds header values such as accounts, money, tax and basis settings that
    /// rows are built from and that the AllocationSource* getters read. It is replaced as a whole
    /// by the condition dialog, LockCore, Modify, Undo, Refresh and copy.
    /// </summary>
    BEInputAllocation m_BEInputAllocation = new BEInputAllocation();

    /// <summary>
    /// 一括設定情報
    /// </summary>
    BatchSettingEntity m_BatchSettingEntity;

    /// <summary>
    /// 複写処理からの登録中フラグ
    /// </summary>
    bool m_IsLaunchedByClientJournalCopy;

    /// <summary>
    /// 試算表ヘッダーID
    /// </summary>
    Int32 TrialBalanceHeaderId
    {
      get
      {
        // Returns 0 when no pattern or header is loaded. This id is what CalcZanAllocationBasis
        // sends to the trial balance service.
        return (TrialBalancePattern == null || TrialBalancePattern.Header == null) ?
               0 : TrialBalancePattern.Header.Id;
      }
    }
    /// <summary>
    /// 終了待機時間
    /// </summary>
    Int32 WaitTimeToClose
    {
      get
      {
        // Used with Thread.Sleep, which takes milliseconds, so this is a two-second wait.
        return 2000;
      }
    }
    #region 配賦元伝票

    /// <summary>
    /// 配賦元事業者ID
    /// </summary>
    public Int32 AllocationSourceMgrId
    {
      get
      {
        // These getters read the current m_BEInputAllocation on each call, so their values change
        // as soon as that field is replaced.
        return m_BEInputAllocation.MgrId;
      }
    }
    /// <summary>
    /// 配賦元摘要文
    /// </summary>
    public String AllocationSourceSummary
    {
      get
      {
        return m_BEInputAllocation.JournalSummary;
      }
    }
    /// <summary>
    /// 配賦元貸借区分
    /// </summary>
    public DrCrMode AllocationSourceDrCrMode
    {
      get
      {
        return m_BEInputAllocation.DrCrMode;
      }
    }
    /// <summary>
    ///  配賦元配賦基準マスタ
    /// </summary>
    public BEAllocationBasis AllocationSourceAllocationBasis
    {
      get
      {
        // An id of 0 means no stored basis and yields null without a master lookup. Any other id
        // is resolved through JournalMasters.
        return (m_BEInputAllocation.AllocationBasisId == 0 ? null :
          JournalMasters.GetAllocationBasis(m_BEInputAllocation.AllocationBasisId));
      }
    }
    #endregion
    #endregion

    /// <summary>
    /// 初期化を行います。
    /// </summary>
    /// <returns>初期化が成功したか</returns>
    public override bool Initialize()
    {
      // The base runs first and its failure stops setup. When the screen is started by another
      // client, the source slip is set later by InitializeLaunchedByClient, so only a normal start
      // creates the initial entity here.
      if (!base.Initialize())
      {
        return false;
      }

      if (!base.IsLaunchedByClient)
      {
        // 初期伝票Entityをセット
        m_BEInputAllocation = this.CreateInitialEntity();
        m_BEInputAllocation.AllocationSplitMode = this.AllocationSplitMode;
      }

      // One condition dialog is created here and reused by every ShowConditionDialog call. Dispose
      // releases it.
      m_ConditionDialog = new AllocationConditionDialog<BEInputAllocation>(InputProgramClass.SimpleAllocation, this);

      // The search button on the dialog runs ConditionDialog_OnBeginSerch, which needs
      // m_SearchCondition to have been prepared by InitSearchCondition.
      m_ConditionDialog.OnBeginSerch += new EventHandler<OnBeginSerchEventArgs>(ConditionDialog_OnBeginSerch);
		
      // 配賦元設定枠用のデータ作成
      m_BatchSettingEntity = new BatchSettingEntity();
      // The batch setting data is built from Bu rows when Bu management is on, and from Mgr rows
      // otherwise. Refresh repeats the same choice.
      if (this.Comp.BuManageMode != BuManageMode.NotManage)
      {
        m_BatchSettingEntity.Initialize(IntDate.Today, this.BuList);
      }
      else
      {
        m_BatchSettingEntity.Initialize(IntDate.Today, this.MgrList);
      }

      return true;
    }
    /// <summary>
    /// 初期の伝票Entityを返します。
    /// </summary>
    /// <returns>初期データを格納したEntity</returns>
    public override BEInputAllocation CreateInitialEntity()
    {
      // 初期伝票Entityをセット
      var entity = base.CreateInitialEntity();
      // The calculation period spans the company's whole accounting period from StartDate to
      // EndDate.
      entity.Date = this.DefaultDate;
      // 集計期間は会計期間（A280 の配賦伝票と同じ）
      entity.CalcPeriodFrom = this.Comp.StartDate;
      entity.CalcPeriodTo = this.Comp.EndDate;
      // In Refer or Modify state the class is forced to Normal. Otherwise the class currently
      // selected on the form is used.
      entity.JournalClass = (this.State == JournalClientState.Refer || this.State == JournalClientState.Modify) ?
                            JournalClass.Normal : this.MainForm.SelectedJournalClass;
      entity.AllocationSplitMode = this.AllocationSplitMode;
      entity.AllocationTempKmkUseMode = AllocationTempKmkUseMode.Use;
      entity.InputProgramClass = InputProgramClass.SimpleAllocation;

      return entity;
    }
    /// <summary>
    /// 引数で指定された伝票Entityを現在フォーカスされている編集対象伝票Entityに設定し、画面に表示します。
    /// </summary>
    /// <param name="activeEntity">現在フォーカスされている伝票Entity</param>
    /// <param name="slipState">伝票状態</param>
    public override void UpdateActiveEntity(BEInputAllocation activeEntity, SlipState slipState)
    {
      // Two separate clones are made so that edits to ModifiedEntity never reach SelectedEntity.
      // Modify and CheckInputChanged detect changes by comparing the two.
      BEInputAllocation inputAllocation = this.CreateCloneEntity(activeEntity);
      this.SelectedEntity = inputAllocation;
      this.ModifiedEntity = this.CreateCloneEntity(activeEntity);
      this.ModifiableEntity = (slipState == SlipState.Modifiable);
      this.SlipState = slipState;

      this.InitializeMainForm(this.ModifiedEntity);
      // With Monthly numbering, JournalNumber is reset to 0. This makes the next
      // GetNextJournalNumber fetch from the server instead of incrementing the previous number.
      if (this.Comp.JournalNumberMode == JournalNumberMode.Monthly)
      {
        this.JournalNumber = 0;
      }
    }
    /// <summary>
    /// 名称マスタ、初期設定オブジェクトをロードします。
    /// </summary>
    /// <param name="loadFixMaster">固定マスタ（税区分、通貨）を強制ロードするかどうか</param>
    /// <param name="loadComp">自社マスタを強制ロードするかどうか</param>
    public override void LoadMaster(bool loadFixMaster, bool loadComp)
    {
      base.LoadMaster(loadFixMaster, loadComp);
      // The masters are initialized from the lists the base just loaded. InitMasters must already
      // have set JournalMasters.
      this.JournalMasters.Initialize(this.AllocationKmkList, null, this.AllocationBasisList,
                                     this.TrialBalancePattern);

      // The Mgr-to-Bu lookup is built only when Bu management is on and both lists loaded. For
      // example, Bus A and B under Mgr 1 and C under Mgr 2 give {1: [A, B], 2: [C]}. If this
      // branch is skipped, GetBuListByMgrId returns null.
      if (this.Comp.BuManageMode != BuManageMode.NotManage &&
          this.MgrList != null && this.BuList != null)
      {
        m_BuListDictionary_MgrId = new Dictionary<Int32, List<BEBu>>();
        this.BuList.ForEach(bu =>
          {
            if (!m_BuListDictionary_MgrId.ContainsKey(bu.MgrId))
            {
              m_BuListDictionary_MgrId[bu.MgrId] = new List<BEBu>();
            }
            m_BuListDictionary_MgrId[bu.MgrId].Add(bu);
          });
      }
    }
    /// <summary>
    /// データが変更されているかどうかを判定します。
    /// </summary>
    /// <returns>データが変更されている場合はtrueそうでない場合はfalseを返します。</returns>
    public override bool CheckInputChanged()
    {
      // A new slip that already holds rows counts as changed even when the base sees no edit. Rows
      // are generated by the condition dialog rather than typed in.
      if (base.CheckInputChanged() ||
          (this.State == JournalClientState.New && this.ModifiedEntity.DataList.Count != 0))
      {
        return true;
      }
      return false;
    }

    #region 入力処理(登録・修正・削除)関連

    #region 登録関連
    /// <summary>
    /// 伝票を登録します。
    /// </summary>
    /// <param name="isShowMessage">登録時のメッセージ出力有無</param>
    /// <returns>登録処理の成功有無を返します。</returns>
    protected override bool Create(Boolean isShowMessage)
    {
      // Base validation runs first. If it fails, nothing is sent to the server.
      if (!base.Create(isShowMessage))
      {
        return false;
      }

      // On a server error the message is shown and false is returned, so the form keeps the user's
      // input.
      var result = CPJournalAllocationFactory.Create().Create(this.ClientInfo.CallerId, this.ModifiedEntity);
      if (result.Status == BusinessStatus.Error)
      {
        TormetoBusinessErrorBox.Show(this.MainForm, result, this.MainForm.ProgramName);
        return false;
      }
      // After a successful save, both the displayed slip and the source slip are reset to a fresh
      // initial entity for the next entry.
      this.LastJournalDate = this.ModifiedEntity.Date;
      // 初期伝票Entityをセット
      var initializeEntity = CreateInitialEntity();
      this.UpdateActiveEntity(initializeEntity, SlipState.Modifiable);

      //入力した配賦元伝票の内容を初期化する
      m_BEInputAllocation = this.CreateInitialEntity();

      // The form is returned to its default state with controls disabled until a new condition is
      // chosen.
      this.MainForm.FocusOut();
      this.MainForm.ChangeDefaultState();
      this.MainForm.ChangeControlsEnabled(false);
      // A screen started by a report sends the saved slip back to that report and closes instead
      // of showing the result dialog.
      if (this.IsLaunchedByReport)
      {
        // 結果返し
        this.ClientInfo.UpdateMultipleClients(
          new[] { LaunchedByReportProgramId }, result.TargetInputSlip);
        this.MainForm.Close();
        return true;
      }

      // The result dialog is given the slip as saved by the server, not the local edit.
      List<BEInputAllocation> inputAllocations = new List<BEInputAllocation>();
      inputAllocations.Add(result.Target);

      using (AllocationResultDialog allocationResultDialog = new AllocationResultDialog(inputAllocations,
        this.JournalMasters, this.Comp, this.ClientInfo))
      {
        // Cancelling the dialog, or closing it without the check set, still counts as a successful
        // save.
        if (allocationResultDialog.ShowDialog(this.MainForm) != DialogResult.OK ||
            !allocationResultDialog.Checked)
        {
          return true;
        }

        // Opens the journal search screen for the allocation id just created.
        this.LaunchJournalSearch(result.Target.Id);

        // 抽出リストとメインフォームをロードするスレッドの競合を防ぐためスリープを入れる
        if (this.MainForm.IsClosing)
        {
          // Waits only when the form is already closing.
          System.Threading.Thread.Sleep(this.WaitTimeToClose);
        }
      }

      return true;
    }
    #endregion
    #region 修正関連

    /// <summary>
    /// 伝票を修正します。
    /// </summary>
    /// <param name="isShowMessage">修正時のメッセージ出力有無</param>
    /// <returns>修正処理の成功有無を返します。</returns>
    protected override bool Modify(Boolean isShowMessage)
    {
      // The first comparison returns early when the user changed nothing, so no server call or
      // lock release takes place.
      if (!base.Modify(isShowMessage)) { return false; }

      // 変更が無い場合は何もせず処理を抜ける
      if (this.SelectedEntity.Equals(this.ModifiedEntity))
      {
        return true;
      }

      // SetJournalNumberToDataList changes rows only in Modify state with Manually numbering. The
      // entities are compared again after it, and the method returns early if they now compare
      // equal.
      this.ModifiedEntity.InputProgramClass = InputProgramClass.SimpleAllocation;
      this.SetJournalNumberToDataList(this.ModifiedEntity);
      // データが無くなったため何もせず処理を抜ける
      if (this.SelectedEntity.Equals(this.ModifiedEntity))
      {
        return true;
      }

      // 更新時刻をセットする
      this.SetUpdateTime();

      // The edited entity sent here carries the row update times copied by SetUpdateTime just
      // before.
      var result = CPJournalAllocationFactory.Create().Modify(this.ClientInfo.CallerId, this.ModifiedEntity, true);
      if (result.Status == BusinessStatus.Error)
      {
        TormetoBusinessErrorBox.Show(this.MainForm, result, this.MainForm.ProgramName);
        // 他ユーザー修正の場合
        if (result.ErrorCode == ErrorCode.GetErrorCodeString(
          FunctionType.AllocationInput, ErrorType.NotUpdate, "BCJNA"))
        {
          // When the server reports the specific NotUpdate error code, the edit is undone without
          // a prompt.
          this.Undo(false);
          // Dropping the exclusive list makes UnLockCore return at once, so no unlock is tried for
          // records this screen no longer owns.
          this.m_ExclusiveRecordList = null;
          this.MainForm.ChangeReferState();
        }
        return false;
      }
      // 登録結果を配賦元伝票に反映する
      this.m_BEInputAllocation = result.Target.Clone();
      // ロックを外す
      this.Unlock();
      // On success the lock is released first, and then the form shows the saved slip in Refer
      // state.
      this.MainForm.ChangeReferState();

      // The displayed entity becomes a clone of the server result, using the slip state the server
      // returned.
      this.UpdateActiveEntity(m_BEInputAllocation.Clone(), this.m_BEInputAllocation.SlipState);

      // Clearing IsEditing here means a following JournalCopy does not prompt to save again.
      this.IsEditing = false;
      if (this.IsLaunchedByReport)
      {
        // 結果返し
        this.ClientInfo.UpdateMultipleClients(new[] { LaunchedByReportProgramId },
          result.TargetInputSlip);

        // When the save was started from JournalCopy, the form must stay open so the copy can
        // continue after PerformSave returns.
        if (!m_IsLaunchedByClientJournalCopy)
        {
          this.MainForm.Close();
        }
        return true;
      }

      var inputAllocations = new List<BEInputAllocation>();
      inputAllocations.Add(result.Target);
      using (var allocationResultDialog = new AllocationResultDialog(inputAllocations,
        this.JournalMasters, this.Comp, this.ClientInfo))
      {
        if (allocationResultDialog.ShowDialog(this.MainForm) != DialogResult.OK ||
            !allocationResultDialog.Checked)
        {
          return true;
        }

        LaunchJournalSearch(result.Target.Id);

        // 抽出リストとメインフォームをロードするスレッドの競合を防ぐためスリープを入れる
        if (this.MainForm.IsClosing)
        {
          System.Threading.Thread.Sleep(this.WaitTimeToClose);
        }
      }

      return true;
    }
    #endregion
    #region 削除関連
    /// <summary>
    /// 伝票を削除します。
    /// </summary>
    /// <param name="isShowMessage">削除時のメッセージ出力有無</param>
    /// <returns>削除処理の成功有無を返します。</returns>
    protected override bool Erase(Boolean isShowMessage)
    {
      // After a base check, the current edit plus the form's field values are copied first,
      // because after deletion the screen shows this copy as a read-only Deleted slip.
      if (!base.Erase(isShowMessage))
      {
        return false;
      }
      var backUpEntity = this.CreateCloneEntity(this.ModifiedEntity);
      //提示内容を保存する
      this.MainForm.RetrieveFormItemValues(backUpEntity);

      // The server erase uses SelectedEntity, the version as loaded, not the edited copy.
      var result = CPJournalAllocationFactory.Create().Erase(this.ClientInfo.CallerId, this.SelectedEntity);
      if (result.Status == BusinessStatus.Error)
      {
        TormetoBusinessErrorBox.Show(this.MainForm, result, this.MainForm.ProgramName);
        return false;
      }
      // The form goes to Refer state only after the server confirms deletion.
      this.MainForm.ChangeReferState();

      // The slip state is set on the backup itself as well as passed, so later reads of the entity
      // agree with the screen.
      backUpEntity.SlipState = SlipState.Deleted;
      this.UpdateActiveEntity(backUpEntity, SlipState.Deleted);
      this.MainForm.SetHeaderLabelInfoMessage(
                    string.Format("この{0}は修正または削除されています", this.MasterName));
      this.MainForm.ChangeControlsEnabled(false);

      // A report caller receives an empty BEInputSlip, which marks the slip as gone.
      if (this.IsLaunchedByReport)
      {
        // 結果返し
        this.ClientInfo.UpdateMultipleClients(new[] { LaunchedByReportProgramId },
          new BEInputSlip());
        this.MainForm.Close();
      }
      return true;
    }
    #endregion
    #region ロック関連

    /// <summary>
    /// ロックをかけます。
    /// </summary>
    /// <param name="entity">ロック対象となる伝票Entity</param>
    /// <returns>処理の成功有無を返します。</returns>
    protected override Boolean LockCore(BEInputAllocation entity)
    {
      // 最新の伝票情報を取得し、ロック状態の伝票は閲覧モード、
      // 削除された伝票はその旨を表示し、
      // ロックされていない伝票は修正モードに表示する
      var result = CPJournalAllocationFactory.Create().Get(this.ClientInfo.CallerId, entity.Id, true);
      // A failed fetch shows the error and returns false, so the caller does not enter Modify
      // state.
      if (result.Status == BusinessStatus.Error)
      {
        TormetoBusinessErrorBox.Show(this.MainForm, result, this.MainForm.ProgramName);
        return false;
      }

      // The exclusive records are kept unless another user holds the lock, so UnLockCore only ever
      // releases locks this screen took.
      var slipState = result.Target.SlipState;
      if (slipState != SlipState.Locked)
      {
        this.m_ExclusiveRecordList = result.ExclusiveRecordList;
      }
      // The freshly fetched slip becomes the source slip even when it cannot be edited, so the
      // screen shows its latest content.
      this.m_BEInputAllocation = result.Target;
      // A slip that is not Modifiable, such as one that is locked or deleted, is shown read-only
      // with its state label, any lock taken is released, and false is returned.
      if (slipState != SlipState.Modifiable)
      {
        this.UpdateActiveEntity(m_BEInputAllocation.Clone(), slipState);
        this.SetHeaderLabelText(slipState);
        this.MainForm.ChangeControlsEnabled(false);

        // ロック解除
        this.Unlock();
        return false;
      }

      // Looks up the base account, sub-account and small-account masters for both sides to check
      // whether the source slip lacks a required sub-level.
      var drKmk = JournalMasters.GetKmk(this.m_BEInputAllocation.DrKmkId);
      var drHojo = JournalMasters.GetHojo(this.m_BEInputAllocation.DrHojoId);
      var drSho = JournalMasters.GetHojo(this.m_BEInputAllocation.DrShoId);
      var crKmk = JournalMasters.GetKmk(this.m_BEInputAllocation.CrKmkId);
      var crHojo = JournalMasters.GetHojo(this.m_BEInputAllocation.CrHojoId);
      var crSho = JournalMasters.GetHojo(this.m_BEInputAllocation.CrShoId);

      // A side is incomplete when an account is set with no Hojo while the account has Hojo or Cyu
      // entries, or when a Hojo is set with no Sho while that Hojo has Sho entries. For example, a
      // Dr account with HojoCount 3 and DrHojoId 0 opens the dialog.
      if ((drKmk != null &&
            (this.m_BEInputAllocation.DrHojoId == 0 &&
            (drKmk.HojoCount > 0 || drKmk.CyuCount > 0) ||
            (drHojo != null && this.m_BEInputAllocation.DrShoId == 0 &&
             drHojo.ShoCount > 0))) ||
          (crKmk != null &&
            (this.m_BEInputAllocation.CrHojoId == 0 &&
            (crKmk.HojoCount > 0 || crKmk.CyuCount > 0) ||
            (crHojo != null && this.m_BEInputAllocation.CrShoId == 0 &&
             crHojo.ShoCount > 0))))
      {
        // The user is told why the dialog appears before it opens.
        this.MainForm.ShowInformationMessage(JournalCommonMessage.Information.NotSettingAllocationBaseHojo);

        // The dialog is seeded with both sides' current masters plus the filtered account list and
        // all Hojo masters to choose from.
        using (var hojoSettingDialog = new HojoSettingDialog(
          this.ClientInfo, InputProgramClass.SimpleAllocation))
        {
          hojoSettingDialog.AllocationBaseKmk = drKmk;
          hojoSettingDialog.AllocationBaseHojo = drHojo;
          hojoSettingDialog.AllocationBaseSho = drSho;
          hojoSettingDialog.CrAllocationBaseKmk = crKmk;
          hojoSettingDialog.CrAllocationBaseHojo = crHojo;
          hojoSettingDialog.CrAllocationBaseSho = crSho;
          hojoSettingDialog.Comp = this.Comp;
          hojoSettingDialog.KmkList.AddRange(this.JournalMasters.GetFilteredKmkList());
          hojoSettingDialog.HojoList.AddRange(this.HojoList);

          // Cancelling releases the lock just taken and returns false, so the slip is not opened
          // for editing.
          if (hojoSettingDialog.ShowDialog(this.MainForm) != DialogResult.OK)
          {
            this.Unlock();
            return false;
          }

          // A null selection in the dialog is stored as id 0 for each of the four Hojo and Sho
          // fields.
          this.m_BEInputAllocation.DrHojoId =
            hojoSettingDialog.AllocationBaseHojo != null ? hojoSettingDialog.AllocationBaseHojo.Id : 0;
          this.m_BEInputAllocation.DrShoId =
            hojoSettingDialog.AllocationBaseSho != null ? hojoSettingDialog.AllocationBaseSho.Id : 0;
          this.m_BEInputAllocation.CrHojoId =
            hojoSettingDialog.CrAllocationBaseHojo != null ? hojoSettingDialog.CrAllocationBaseHojo.Id : 0;
          this.m_BEInputAllocation.CrShoId =
            hojoSettingDialog.CrAllocationBaseSho != null ? hojoSettingDialog.CrAllocationBaseSho.Id : 0;

          // The single-side HojoId and ShoId mirror whichever side DrCrMode names, so they stay
          // consistent with the Dr and Cr fields just set.
          this.m_BEInputAllocation.HojoId = this.m_BEInputAllocation.DrCrMode == DrCrMode.Dr ?
            this.m_BEInputAllocation.DrHojoId : this.m_BEInputAllocation.CrHojoId;
          this.m_BEInputAllocation.ShoId = this.m_BEInputAllocation.DrCrMode == DrCrMode.Dr ?
            this.m_BEInputAllocation.DrShoId : this.m_BEInputAllocation.CrShoId;
        }
        // SaveState is set so that the sub-accounts filled in here count as a change that needs
        // saving.
        this.SaveState = true;
      }
      // ロックされていない伝票Entityはバックアップへ退避する
      this.UpdateActiveEntity(m_BEInputAllocation.Clone(), slipState);

      // Rebuilds the journal number cache from the loaded rows so edits keep their existing
      // numbers.
      this.SetJournalNumberToDictionary();

      // Controls are enabled only on this successful path. Every failing branch above leaves them
      // disabled.
      this.MainForm.ChangeControlsEnabled(true);
      return true;
    }

    /// <summary>
    /// 現在のレコードロック解除処理を行います。
    /// </summary>
    /// <returns>ロック解除が成功したか</returns>
    protected override bool UnLockCore()
    {
      // ロック解除対象のロック情報が無い場合はロック解除処理を終了する。
      if (this.m_ExclusiveRecordList == null || this.m_ExclusiveRecordList.Count == 0)
      {
        // With nothing recorded there is nothing to release, and true lets callers such as
        // JournalCopy and the search tab continue.
        return true;
      }

      // 前回伝票をロック解除
      var serviceExclusiveRecod = CPAccExclusiveRecordFactory.Create();
      // Each record is released only if the service still reports it as locked.
      BusinessResult unlockResult;
      foreach (var exclusiveRecord in this.m_ExclusiveRecordList)
      {
        // On the first failure the error is shown and false returned, leaving the list in place so
        // a later call retries every record.
        if (serviceExclusiveRecod.IsLocking(this.ClientInfo.CallerId, exclusiveRecord).BusinessValue)
        {
          unlockResult = serviceExclusiveRecod.Unlock(this.ClientInfo.CallerId, exclusiveRecord);
          if (unlockResult.Status == BusinessStatus.Error)
          {
            TormetoBusinessErrorBox.Show(this.MainForm, unlockResult, this.MainForm.ProgramName);
            return false;
          }
        }
      }

      // The list is cleared only after every record was handled, so a second call becomes a no-op.
      this.m_ExclusiveRecordList = null;
      return true;
    }
    #endregion
    #endregion

    #region アンドゥ処理
    /// <summary>
    /// アンドゥ処理を行います。
    /// </summary>
    /// <param name="showMessage">確認メッセージを出力するフラグ</param>
    /// <returns>アンドゥが成功したか</returns>
    public override Boolean Undo(bool showMessage)
    {
      // 「入力前に戻る」確認メッセージを出力し、「いいえ」が押された時は
      // 入力処理を行わず終了する
      if (showMessage && !this.MainForm.ShowQuestionMessage("入力前の状態に戻ります。" +
          "編集中の内容を破棄してよろしいですか？", true))
      {
        // Answering no keeps the current edit untouched.
        return false;
      }

      // Focus leaves the grid first so a pending cell edit is committed before the entity is
      // replaced.
      this.MainForm.FocusOut();

      // 「はい」が押された、またはメッセージを出力しない場合は
      // 選択中の伝票データを編集前の状態に戻す
      this.EndChanged();

      // The split mode returns to that of the loaded slip. Because JournalNumberDictionary follows
      // this mode, the cache rebuilt next is the one for the restored mode.
      this.AllocationSplitMode = this.SelectedEntity.AllocationSplitMode;
      // Passing false rebuilds the live cache from SelectedEntity while keeping the initial
      // dictionary.
      SetJournalNumberToDictionary(false);

      // Numbers issued during this session but missing from the loaded rows are put back. For
      // example, a number issued for (Mgr 1, Bu B) stays reserved after undo.
      foreach (var key in InitJournalNumberDictionary.Keys)
      {
        if (!JournalNumberDictionary.ContainsKey(key))
        {
          JournalNumberDictionary.Add(key, InitJournalNumberDictionary[key]);
        }
      }

      // The source slip and the edited copy are both re-cloned from SelectedEntity, so neither
      // shares objects with it.
      m_BEInputAllocation = this.CreateCloneEntity(this.SelectedEntity);
      this.ModifiedEntity = this.CreateCloneEntity(m_BEInputAllocation);
      this.InitializeMainForm(this.ModifiedEntity);

      // A new slip has no stored amounts, so allocation money is recalculated and change tracking
      // restarts with undo disabled.
      if (this.State == JournalClientState.New)
      {
        // 計算ボタン押下と同じ
        this.MainForm.OnReCalcAllocationMoney();

        this.BeginChanged();
        this.UndoState = false;
      }

      // The account set depends on the source tax class, which may have changed back.
      InitializeHashSet();

      return true;
    }
    #endregion

    #region 複写処理
    /// <summary>
    /// データを複写します。
    /// </summary>
    public override void JournalCopy()
    {
      // 複写処理
      base.JournalCopy();

      // 編集中でない場合、そのまま参照モード
      if (this.IsEditing)
      {
        // 編集中で入力されたデータがない場合、そのまま参照モード
        // 編集中で入力された場合はデータがあるか、
        // または何かしらの数字が入っていることが判定材料
        if (this.CheckInputChanged() && this.VerifyPermission("save", this.ClientInfo.ProgramId, false))
        {
          // The prompt appears only while editing, with a real change and save permission. Yes
          // saves, No copies without saving, and Cancel stops the copy.
          var result = TormetoMessageBox.Show(this.MainForm,
            "編集中の内容は未登録です。登録してもよろしいですか？",
            this.MainForm.ProgramName,
            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

          // 「登録しますか？」メッセージを表示し、「はい」が選択された時：登録する
          if (result == DialogResult.Yes)
          {
            // The flag stops Modify from closing a report-launched form during this save, and the
            // finally block clears it even if saving throws.
            this.m_IsLaunchedByClientJournalCopy = true;
            bool registered = false;
            try
            {
              registered = this.MainForm.PerformSave();
            }
            finally
            {
              this.m_IsLaunchedByClientJournalCopy = false;
            }
            // A failed save leaves the screen as it was and abandons the copy.
            if (! registered)
            {
              return;      // メッセージ表示後にエラーが発生したらそのまま表示状態を維持
            }
          }
          else if (result == DialogResult.Cancel)
          {
            // Cancel leaves the current slip and its lock untouched.
            return;
          }
        }
      }

      // ロック解除
      if (!this.UnLockCore())
      {
        // If releasing the current lock fails, the copy is abandoned so the held records are not
        // lost.
        return;
      }

      // The copy is dated with the default date rather than the original slip's date.
      var inputAllocation = JournalCommonTools.CreateCopyJournalAllocation(this.ModifiedEntity);
      inputAllocation.Date = this.DefaultDate;

      // All four number dictionaries and JournalNumber are reset, so the copy never reuses the
      // source slip's numbers and the next request goes to the server.
      m_JournalNumberDictionary_Mgr.Clear();
      m_JournalNumberDictionary_Bu.Clear();
      m_InitJournalNumberDictionary_Mgr.Clear();
      m_InitJournalNumberDictionary_Bu.Clear();
      this.JournalNumber = 0;

      // Since the caches were just cleared, only Monthly numbering assigns a number here. Other
      // modes leave each row's number as the copy helper set it.
      inputAllocation.DataList.ForEach(
        data => this.SetJournalNumberToData(data, this.DefaultDate));

      // The form switches to New state before the entities are installed, so InitializeMainForm
      // runs in the New layout.
      this.MainForm.ChangeNewState();
      // The source slip, SelectedEntity and ModifiedEntity are three separate clones of the copy.
      m_BEInputAllocation = this.CreateCloneEntity(inputAllocation);
      var entity = CreateCloneEntity(m_BEInputAllocation);
      this.SelectedEntity = entity;
      this.ModifiedEntity = this.CreateCloneEntity(m_BEInputAllocation);
      this.ModifiableEntity = (entity.SlipState == SlipState.Modifiable);
      this.SlipState = entity.SlipState;

      this.InitializeMainForm(this.ModifiedEntity);
      this.MainForm.ChangeControlsEnabled(true);

      // Change tracking restarts from the copied content, and undo is disabled until the user
      // edits.
      this.BeginChanged();
      this.UndoState = false;
    }
    #endregion

    #region 初期設定(プロフィール)

    /// <summary>
    /// プロフィールをロードします。
    /// </summary>
    public override void LoadProfile()
    {
      base.LoadProfile();

      this.IsContinuousInput = JournalProfile.GetContinuousInput(this.ClientInfo);
      // This saved split mode is what JournalNumberDictionary uses until a condition dialog or
      // loaded slip sets another.
      this.AllocationSplitMode = JournalProfile.GetAllocationSplitMode(this.ClientInfo);

      this.IsAutoShowAllocationSetting = JournalProfile.GetShowBatchSettingDialog(this.ClientInfo);
    }
    /// <summary>
    /// プロフィールをセーブします。
    /// </summary>
    public override void SaveProfile()
    {
      base.SaveProfile();

      // Persists the same three settings LoadProfile reads, so they survive restarts.
      JournalProfile.SetContinuousInput(this.ClientInfo, this.IsContinuousInput);
      JournalProfile.SetAllocationSplitMode(this.ClientInfo, this.AllocationSplitMode);
      JournalProfile.SetShowBatchSettingDialog(this.ClientInfo, this.IsAutoShowAllocationSetting);
    }
    #endregion

    #region マスタ・固定画面起動

    /// <summary>
    ///呼び出された固定画面に応じて表示する固定画面を指定します。
    /// </summary>
    /// <param name="zoomTargetMasterItem">配賦申請表示列</param>
    protected override void LaunchMasterCore(ZoomTargetMasterItem zoomTargetMasterItem)
    {
      // 起動先画面の保存権限を確認する
      var confirmer = new PermissionConfirmer("A1G0", "save", this.ClientInfo.CallerId);
      // Without save permission on the target screen, a warning is shown and nothing is launched.
      var result = confirmer.Execute();
      if (!result.Success)
      {
        TormetoMessageBox.ShowExclamation(this.MainForm, result.ErrorMessage, this.ClientInfo.Caption);
        return;
      }

      // In Default state an empty basis is sent. Otherwise the current source settings and the
      // form rows are sent, so the launched screen starts from what is on screen.
      var allocationBasis = new BEAllocationBasis();
      if (this.State != JournalClientState.Default)
      {
        allocationBasis.AllocationBasis = m_BEInputAllocation.AllocationBasis;
        allocationBasis.CalcKmkId = m_BEInputAllocation.CalcKmkId;
        allocationBasis.CalcHojoId = m_BEInputAllocation.CalcHojoId;
        allocationBasis.CalcShoId = m_BEInputAllocation.CalcShoId;
        allocationBasis.CalculationCode = m_BEInputAllocation.CalculationCode;
        allocationBasis.AllocationBasisEntryList = this.ConvertDataToAllocationBasisEntry();
      }

      // The basis entity is passed to the launched client. A launch failure only shows a message.
      var drilldown = this.ClientInfo.LaunchClient("A1G0", allocationBasis, true);
      if (drilldown != ClientLaunchResult.Success)
      {
        TormetoMessageBox.ShowLaunchResult(this.MainForm, drilldown, this.MainForm.ProgramName);
        return;
      }
    }
    /// <summary>
    ///別のクライアントから値返しの呼び出しがされたとき行う処理を指定します。
    /// </summary>
    /// <param name="callByProgramId">呼び出し元クライアントのプログラムID</param>
    /// <param name="callbackData">呼び出し元の値返し情報</param>
    protected override void NotifyUpdate(string callByProgramId, object callbackData)
    {
      // The returned basis replaces the entry with the same Id, or is appended if new.
      var entity = callbackData as BEAllocationBasis;
      var index = this.AllocationBasisList.FindIndex(target => target.Id == entity.Id);
      if (index == -1)
      {
        this.AllocationBasisList.Add(entity.Clone());
      }
      else
      {
        this.AllocationBasisList[index] = entity.Clone();
      }
      // Only the basis list is passed for re-initialization. The other arguments are null.
      this.JournalMasters.Initialize(null, null, this.AllocationBasisList, null);
    }
    #endregion

    #region 約束伝票・仕訳慣用句登録

    /// <summary>
    /// 約束伝票変更登録を行います。
    /// </summary>
    /// <param name="beJournalLabel">約束伝票情報を格納したEntity</param>
    /// <param name="row">コンボボタン押下時の行</param>
    /// <returns>約束伝票変更登録の成功有無</returns>
    public override bool ModifyLabel(BEJournalLabel beJournalLabel, Int32 row)
    {
      // The label change is saved first. On error, neither entity is touched.
      var result = CPJournalFactory.Create().ModifyLabel(this.ClientInfo.CallerId, beJournalLabel, this.XComp);
      if (result.Status == BusinessStatus.Error)
      {
        TormetoBusinessErrorBox.Show(this.MainForm, result, this.MainForm.ProgramName);
        return false;
      }
      // 配賦元の約束伝票を更新
      this.SelectedEntity.DataList.ForEach(target =>
      {
        // 前回の約束伝票情報と違っていたら無処理
        if (target.HeaderId != result.Target.JournalHeaderId)
        {
          // Rows from other journal headers are skipped.
          return;
        }

        // 約束伝票マスタテーブル.IDと仕訳.約束伝票コードが一致したら
        // 約束伝票IDと約束伝票表示文字を保持
        if (target.RemId == result.Target.Id)
        {
          // Label text changes only on the row whose RemId matches, but every row of the header
          // gets the new update time.
          target.LabelId = result.Target.LabelId;
          target.LabelString = result.Target.LabelString;
        }

        // Both SelectedEntity and ModifiedEntity receive the same values, so the label update
        // never shows up as a user edit when Modify compares them.
        target.UpdateTime = result.Target.UpdateTime;
      });
      // 配賦変更伝票の約束伝票を更新
      this.ModifiedEntity.DataList.ForEach(target =>
      {
        // 前回の約束伝票情報と違っていたら無処理
        if (target.HeaderId != result.Target.JournalHeaderId)
        {
          return;
        }

        // 約束伝票マスタテーブル.IDと仕訳.約束伝票コードが一致したら
        // 約束伝票IDと約束伝票表示文字を保持
        if (target.RemId == result.Target.Id)
        {
          target.LabelId = result.Target.LabelId;
          target.LabelString = result.Target.LabelString;
        }

        target.UpdateTime = result.Target.UpdateTime;
      });

      // The grid row that started the change is refreshed from the saved label.
      this.MainForm.UpdateLocalLabel(result.Target, row);

      return true;
    }

    #endregion

    #region 他クライアント起動一部処理

    /// <summary>
    /// 他クライアント起動での初期化処理です
    /// </summary>
    protected override void InitializeLaunchedByClient()
    {
      // Only a report launch that carries a KickInfoJournal is handled. Any other launch leaves
      // the screen as Initialize set it.
      if (this.IsLaunchedByReport)
      {
        var kickInfoJournal = this.ClientInfo.InvocationState as KickInfoJournal;
        if (kickInfoJournal != null)
        {
          this.InitializeLaunchedByClient_LaunchedByReport(kickInfoJournal);
          return;
        }
      }
    }

    /// <summary>
    /// Opens the allocation behind the journal header that the report passed. It closes the form
    /// when that header or slip cannot be found, and otherwise picks Refer or Modify state from the
    /// slip's state and completeness.
    /// </summary>
    private void InitializeLaunchedByClient_LaunchedByReport(KickInfoJournal kickInfoJournal)
    {
      // Initial focus is disabled because this method decides later whether to focus the first
      // field.
      this.MainForm.IsFocusFirstByShown = false;

      // The header is looked up by exact id with no state filter, so headers in any state are
      // found.
      var condition = new BEInputSlipCondition();
      condition.HeaderId = kickInfoJournal.JournalHeaderId;
      condition.HeaderIdOperator = WhereQueryOperator.IsEqual;
      //条件に伝票状態を設定
      condition.StateOperator = WhereQueryOperator.None;

      var headerResult =
        CPJournalFactory.Create().FindHeader(this.ClientInfo.CallerId, condition);

      // With no matching header there is nothing to show, so the form closes.
      if (headerResult.Status == BusinessStatus.Error ||
          headerResult.Target.Count == 0)
      {
        this.MainForm.Close();
        return;
      }

      Boolean journalHeaderErased = false;

      // The first fetch requests a lock, as LockCore does.
      var result = CPJournalAllocationFactory.Create().Get(this.ClientInfo.CallerId,
        headerResult.Target[0].JournalAllocationId, true);

      // A not-exists error closes the form. The Lock error code sets journalHeaderErased. Any
      // other error, or the Lock one, retries the fetch without a lock.
      if (result.Status == BusinessStatus.Error)
      {
        if (result.ErrorCode == ErrorCode.GetErrorCodeString(
          FunctionType.DisplayInformationSendBackData, ErrorType.NotExistsInputSlip, "BCJNA"))
        {
          this.MainForm.Close();
          return;
        }
        else if (result.ErrorCode == ErrorCode.GetErrorCodeString(
          FunctionType.DisplayInformationSendBackData, ErrorType.Lock, "BCJNA"))
        {
          journalHeaderErased = true;
        }

        result = CPJournalAllocationFactory.Create().Get(this.ClientInfo.CallerId,
          headerResult.Target[0].JournalAllocationId, false);
      }

      // The exclusive records are kept unless another user holds the lock, matching LockCore.
      m_BEInputAllocation = result.Target;
      if (m_BEInputAllocation.SlipState != SlipState.Locked)
      {
        this.m_ExclusiveRecordList = result.ExclusiveRecordList;
      }

      //入力画面で他PGからの入力で勘定科目、補助・中科目、小科目コードの配賦元起動で発生する現象
      var displayAllocationBaseHojo = false;
      // This is the same missing-sub-account rule as LockCore. The Cr side is checked only if the
      // Dr side did not already trigger it.
      if (m_BEInputAllocation.SlipState == SlipState.Modifiable)
      {
        if (m_BEInputAllocation.DrHojoId == 0)
        {
          var tempKmk = JournalMasters.GetKmk(m_BEInputAllocation.DrKmkId);
          if (tempKmk.HojoCount > 0 || tempKmk.CyuCount > 0)
          {
            displayAllocationBaseHojo = true;
          }
        }
        else if (m_BEInputAllocation.DrShoId == 0)
        {
          var tempHojo = JournalMasters.GetHojo(m_BEInputAllocation.DrHojoId);
          if (tempHojo.ShoCount > 0)
          {
            displayAllocationBaseHojo = true;
          }
        }
        // Cr is examined only when Dr passed, since one missing side is enough to force Refer
        // state.
        if (!displayAllocationBaseHojo)
        {
          if (m_BEInputAllocation.CrHojoId == 0)
          {
            var tempKmk = JournalMasters.GetKmk(m_BEInputAllocation.CrKmkId);
            if (tempKmk.HojoCount > 0 || tempKmk.CyuCount > 0)
            {
              displayAllocationBaseHojo = true;
            }
          }
          else if (m_BEInputAllocation.CrShoId == 0)
          {
            var tempHojo = JournalMasters.GetHojo(m_BEInputAllocation.CrHojoId);
            if (tempHojo.ShoCount > 0)
            {
              displayAllocationBaseHojo = true;
            }
          }
        }
      }

      // The table is built before the entity is shown so the rows have a layout to fill.
      this.MainForm.InitializeTable();
      UpdateActiveEntity(m_BEInputAllocation.Clone(), m_BEInputAllocation.SlipState);

      // Runs after UpdateActiveEntity because the number cache is built from SelectedEntity's
      // rows.
      this.SetJournalNumberToDictionary();

      this.MainForm.ChangeControlsEnabled(true);

      // 初期生成時に科目抽出結果IDを生成する
      InitializeHashSet();

      // Branch order sets priority. An uneditable slip becomes read-only and releases its lock. A
      // missing sub-account gives Refer state and releases the lock but keeps controls enabled.
      // journalHeaderErased gives Refer state with no unlock. Otherwise the slip opens for
      // editing.
      if (m_BEInputAllocation.SlipState != SlipState.Modifiable)
      {
        this.MainForm.ChangeReferState();
        this.SetHeaderLabelText(m_BEInputAllocation.SlipState);
        this.MainForm.ChangeControlsEnabled(false);

        // ロック解除
        this.Unlock();
      }
      else if (displayAllocationBaseHojo)
      {
        this.MainForm.ChangeReferState();
        // ロック解除
        this.Unlock();
      }
      else if (journalHeaderErased)
      {
        this.MainForm.ChangeReferState();
      }
      else
      {
        this.MainForm.ChangeModifyState();
        this.MainForm.FocusFirst();
      }
    }

    #endregion

    /// <summary>
    /// 再表示処理(同じ画面を別の起動でも呼び出せる処理)を行います。
    /// </summary>
    /// <returns>再表示が成功したか</returns>
    public override bool Refresh()
    {
      // 編集中の伝票やデータが何も入力されていない場合は処理を終了する
      if (!base.Refresh() || this.State == JournalClientState.Default)
      {
        // In Default state there is no slip to refresh, so false is returned.
        return false;
      }

      // Both the loaded slip and the edited copy have ids cleared for masters that no longer
      // resolve. The edit first takes the form's current values.
      this.UpdateInputAllocationByMasters(this.SelectedEntity);
      //編集していた伝票をコピー
      this.MainForm.RetrieveFormItemValues(this.ModifiedEntity);
      //編集していた伝票をマスタ情報で更新
      this.UpdateInputAllocationByMasters(this.ModifiedEntity);

      // The source slip is rebuilt from the cleaned edit, so AllocationSource* values match the
      // masters too.
      m_BEInputAllocation = CreateCloneEntity(this.ModifiedEntity);

      // The form gets a clone, so it does not share the ModifiedEntity instance.
      this.InitializeMainForm(this.CreateCloneEntity(this.ModifiedEntity));

      // 初期生成時に科目抽出結果IDを生成する
      InitializeHashSet();

      // 一括設定データの更新
      if (this.Comp.BuManageMode != BuManageMode.NotManage)
      {
        m_BatchSettingEntity.Initialize(IntDate.Today, this.BuList);
      }
      else
      {
        m_BatchSettingEntity.Initialize(IntDate.Today, this.MgrList);
      }
      // The Mgr-to-Bu lookup is rebuilt in place with the same grouping as LoadMaster.
      if (this.Comp.BuManageMode != BuManageMode.NotManage &&
          this.MgrList != null && this.BuList != null)
      {
        m_BuListDictionary_MgrId.Clear();
        this.BuList.ForEach(bu =>
          {
            if (!m_BuListDictionary_MgrId.ContainsKey(bu.MgrId))
            {
              m_BuListDictionary_MgrId[bu.MgrId] = new List<BEBu>();
            }
            m_BuListDictionary_MgrId[bu.MgrId].Add(bu);
          });
      }
      return true;
    }


   #region 拡張検索


    /// <summary>
    /// セッションを初期化します
    /// </summary>
    public override void InitSearchCondition()
    {
      // Index 0 and index 1 of the date collection are the period bounds.
      // ConditionDialog_OnBeginSerch overwrites these two positions, so the collection must keep
      // exactly these two entries.
      this.m_SearchCondition = new BEInputSlipAllocationCondition();
      // 会社マスタの会計期間開始・終了の全てが抽出条件
      this.m_SearchCondition.DateCollection.Add(this.Comp.StartDate);
      this.m_SearchCondition.DateCollection.Add(this.Comp.EndDate);
      this.m_SearchCondition.DateOperator = WhereQueryOperator.IntBetween;
    }

    #endregion

    #region 科目体系関連

    /// <summary>
    /// 配賦入力伝票マスタ集合を初期化します。
    /// </summary>
    /// <returns>配賦入力伝票マスタ集合</returns>
    protected override JournalMasters InitMasters()
    {
      // The base class and this class are given the same AllocationMasters instance, so lookups
      // from either side see the same data.
      base.JournalMasters = this.JournalMasters = new AllocationMasters(this.ClientInfo);
      return this.JournalMasters;
    }

    /// <summary>
    /// 配賦入力伝票で起動を行う科目か判断します。
    /// </summary>
    /// <param name="kmk">科目マスタ情報</param>
    /// <returns>仕訳Grで起動を行う科目か</returns>
    protected override Boolean IsSetKmkList(BEKmk kmk)
    {
      // Only accounts with the journal-usable expansion flag are loaded into the account list.
      return kmk.IsExpansionType(KmkExpansionFlags.仕訳使用可);
    }
    /// <summary>
    /// 科目検索条件Entityを取得します。
    /// </summary>
    /// <returns>科目検索条件Entity</returns>
    protected override BEKmkCondition GetkmkCondition()
    {
      // Accounts are requested with the company's default attribute pattern and cache use enabled.
      return new BEKmkCondition { Pattern = this.Comp.DefaultKmkAttributePattern, ByCache = true };
    }

    #endregion

    #region 配賦元伝票の提示・取得

    /// <summary>
    /// 配賦元伝票を配賦元伝票Entityにセットします。
    /// </summary>
    /// <param name="beInputAllocation">配賦元伝票Entity</param>
    public void RetrieveAllocationSource(BEInputAllocation beInputAllocation)
    {
      // Copies the source slip's header fields onto the given entity. A null argument is ignored.
      // Fields not assigned here, such as the row list, date and journal class, keep the caller's
      // values.
      if (beInputAllocation == null) { return; }

      // Temp-account use and the program class are always forced here, whatever the source slip
      // holds.
      beInputAllocation.AllocationTempKmkUseMode =
        AllocationTempKmkUseMode.Use;
      beInputAllocation.InputProgramClass = InputProgramClass.SimpleAllocation;
      beInputAllocation.DrCrMode = m_BEInputAllocation.DrCrMode;

      beInputAllocation.JournalSummary = m_BEInputAllocation.JournalSummary;

      beInputAllocation.AllocationSplitMode = m_BEInputAllocation.AllocationSplitMode;
      beInputAllocation.AllocationBasisId = m_BEInputAllocation.AllocationBasisId;
      beInputAllocation.AllocationBasis = m_BEInputAllocation.AllocationBasis;
      beInputAllocation.CalculationCode = m_BEInputAllocation.CalculationCode;
      beInputAllocation.CalcKmkId = m_BEInputAllocation.CalcKmkId;
      beInputAllocation.CalcHojoId = m_BEInputAllocation.CalcHojoId;
      beInputAllocation.CalcShoId = m_BEInputAllocation.CalcShoId;
      beInputAllocation.CalcPeriodFrom = m_BEInputAllocation.CalcPeriodFrom;
      beInputAllocation.CalcPeriodTo = m_BEInputAllocation.CalcPeriodTo;
      beInputAllocation.JournalClassCalcFrom = m_BEInputAllocation.JournalClassCalcFrom;
      beInputAllocation.JournalClassCalcTo = m_BEInputAllocation.JournalClassCalcTo;

      beInputAllocation.MgrId = m_BEInputAllocation.MgrId;
      //借方起動
      beInputAllocation.DrKmkId = m_BEInputAllocation.DrKmkId;
      beInputAllocation.DrHojoId = m_BEInputAllocation.DrHojoId;
      beInputAllocation.DrShoId = m_BEInputAllocation.DrShoId;
      beInputAllocation.DrTaxClassId = m_BEInputAllocation.DrTaxClassId;
      beInputAllocation.DrTaxCalcMode = m_BEInputAllocation.DrTaxCalcMode;
      beInputAllocation.DrMoney = m_BEInputAllocation.DrMoney;
      beInputAllocation.DrTaxMoney = m_BEInputAllocation.DrTaxMoney;
      beInputAllocation.DrTaxOrgMoney = m_BEInputAllocation.DrTaxOrgMoney;
      //貸方起動
      beInputAllocation.CrKmkId = m_BEInputAllocation.CrKmkId;
      beInputAllocation.CrHojoId = m_BEInputAllocation.CrHojoId;
      beInputAllocation.CrShoId = m_BEInputAllocation.CrShoId;
      beInputAllocation.CrTaxClassId = m_BEInputAllocation.CrTaxClassId;
      beInputAllocation.CrTaxCalcMode = m_BEInputAllocation.CrTaxCalcMode;
      beInputAllocation.CrMoney = m_BEInputAllocation.CrMoney;
      beInputAllocation.CrTaxMoney = m_BEInputAllocation.CrTaxMoney;
      beInputAllocation.CrTaxOrgMoney = m_BEInputAllocation.CrTaxOrgMoney;

      beInputAllocation.TaxClassId = m_BEInputAllocation.TaxClassId;
      beInputAllocation.KmkId = m_BEInputAllocation.KmkId;
      beInputAllocation.HojoId = m_BEInputAllocation.HojoId;
      beInputAllocation.ShoId = m_BEInputAllocation.ShoId;
      beInputAllocation.BuId = m_BEInputAllocation.BuId;
      beInputAllocation.Money = m_BEInputAllocation.Money;
      beInputAllocation.TaxMoney = m_BEInputAllocation.TaxMoney;
      beInputAllocation.TaxCalcMode = m_BEInputAllocation.TaxCalcMode;
      beInputAllocation.TaxOrgMoney = m_BEInputAllocation.TaxOrgMoney;
    }

		/// <summary>
		/// 配賦元伝票の科目IDを貸借区分で指定した方を取得します。
		/// </summary>
		/// <param name="drCr">貸借区分</param>
		/// <returns>科目IDを返します。</returns>
    public int GetAllocationSourceKmkId(DrCrMode drCr)
    {
      // Each of the side getters below returns the Dr or Cr field of the source slip and throws
      // for any other DrCrMode value.
      switch (drCr)
      {
        case DrCrMode.Dr:
          return m_BEInputAllocation.DrKmkId;
        case DrCrMode.Cr:
          return m_BEInputAllocation.CrKmkId;
        default:
          throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
      }
    }
    /// <summary>
    /// 配賦元伝票の補助・中科目IDを貸借区分で指定した方を取得します。
    /// </summary>
    /// <param name="drCr">貸借区分</param>
    /// <returns>補助・中科目IDを返します。</returns>
    public int GetAllocationSourceHojoId(DrCrMode drCr)
    {
      switch (drCr)
      {
        case DrCrMode.Dr:
          return m_BEInputAllocation.DrHojoId;
        case DrCrMode.Cr:
          return m_BEInputAllocation.CrHojoId;
        default:
          throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
      }
    }
    /// <summary>
    /// 配賦元伝票の小科目IDを貸借区分で指定した方を取得します。
    /// </summary>
    /// <param name="drCr">貸借区分</param>
    /// <returns>小科目IDを返します。</returns>
    public int GetAllocationSourceShoId(DrCrMode drCr)
    {
      switch (drCr)
      {
        case DrCrMode.Dr:
          return m_BEInputAllocation.DrShoId;
        case DrCrMode.Cr:
          return m_BEInputAllocation.CrShoId;
        default:
          throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
      }
    }
    /// <summary>
    /// 配賦元伝票の税区分IDを貸借区分で指定した方を取得します。
    /// </summary>
    /// <param name="drCr">貸借区分</param>
    /// <returns>税区分IDを返します。</returns>
    public int GetAllocationSourceTaxClassId(DrCrMode drCr)
    {
      switch (drCr)
      {
        case DrCrMode.Dr:
          return m_BEInputAllocation.DrTaxClassId;
        case DrCrMode.Cr:
          return m_BEInputAllocation.CrTaxClassId;
        default:
          throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
      }
    }
    /// <summary>
    /// 配賦元伝票の税計算モードを貸借区分で指定した方を取得します。
    /// </summary>
    /// <param name="drCr">貸借区分</param>
    /// <returns>税計算モードを返します。</returns>
    public TaxCalcMode GetAllocationSourceTaxCalcMode(DrCrMode drCr)
    {
      switch (drCr)
      {
        case DrCrMode.Dr:
          return m_BEInputAllocation.DrTaxCalcMode;
        case DrCrMode.Cr:
          return m_BEInputAllocation.CrTaxCalcMode;
        default:
          throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
      }
    }
    /// <summary>
    /// 配賦元伝票の金額を貸借区分で指定した方を取得します。
    /// </summary>
    /// <param name="drCr">貸借区分</param>
    /// <returns>金額を返します。</returns>
    public Decimal GetAllocationSourceMoney(DrCrMode drCr)
    {
      switch (drCr)
      {
        case DrCrMode.Dr:
          return m_BEInputAllocation.DrMoney;
        case DrCrMode.Cr:
          return m_BEInputAllocation.CrMoney;
        default:
          throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
      }
    }
    /// <summary>
    /// 配賦元伝票の税額を貸借区分で指定した方を取得します。
    /// </summary>
    /// <param name="drCr">貸借区分</param>
    /// <returns>税額を返します。</returns>
    public Decimal GetAllocationSourceTaxMoney(DrCrMode drCr)
    {
      switch (drCr)
      {
        case DrCrMode.Dr:
          return m_BEInputAllocation.DrTaxMoney;
        case DrCrMode.Cr:
          return m_BEInputAllocation.CrTaxMoney;
        default:
          throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
      }
    }
    /// <summary>
    /// 配賦元伝票の本体金額を貸借区分で指定した方を取得します。
    /// 本体金額とは、内税の場合－内税額、それ以外の場合は本体金額が返ります。
    /// 内税の場合は内税額が計算前の消費税額として使われます。
    /// </summary>
    /// <param name="drCr">貸借区分</param>
    /// <returns>本体金額を返します。</returns>
    public Decimal GetAllocationSourceTaxOrgMoney(DrCrMode drCr)
    {
      // Returns the stored field for the requested side unchanged. No tax computation takes place
      // here.
      switch (drCr)
      {
        case DrCrMode.Dr:
          return m_BEInputAllocation.DrTaxOrgMoney;
        case DrCrMode.Cr:
          return m_BEInputAllocation.CrTaxOrgMoney;
        default:
          throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
      }
    }
    #endregion

    #region 配賦入力結果一括設定

    #region クリップボード貼り付け関連

    /// <summary>
    /// ヘッダ情報部項目名のリストを返却する
    /// </summary>
    private List<string> GetAllocationSourseHeaderItemNameList()
    {
      // The 34 column titles of the clipboard header line. GetAllocationSourseItemText appends
      // exactly 34 values in the same order, so adding or moving a title requires the same change
      // there.
      return
        new List<string>
        {
          "借方金額",
          "借方消費税額",
          "借方自動計算消費税額",
          "借方主科目コード",
          "借方主科目名",
          "借方補助・中科目コード",
          "借方補助・中科目名",
          "借方小科目コード",
          "借方小科目名",
          "借方税区分コード",
          "借方税区分名",
          TextFileHeaderName.DrBuCode,
          TextFileHeaderName.DrBuName,
          "借方税計算モード",
          "貸方金額",
          "貸方消費税額",
          "貸方自動計算消費税額",
          "貸方主科目コード",
          "貸方主科目名",
          "貸方補助・中科目コード",
          "貸方補助・中科目名",
          "貸方小科目コード",
          "貸方小科目名",
          "貸方税区分コード",
          "貸方税区分名",
          TextFileHeaderName.CrBuCode,
          TextFileHeaderName.CrBuName,
          "貸方税計算モード",
          "摘要文",
          "数字１",
          "数字２",
          "フセン",
          "フセン注意書き",
          "内部取引区分"
        };
    }

    /// <summary>
    /// 配賦入力額情報部の起票単位テキストを取得します
    /// </summary>
    public string GetAllocationSplitModeText()
    {
      // Only Mgr and Bu have a label. Any other value throws.
      switch (this.AllocationSplitMode)
      {
        case AllocationSplitMode.Mgr:
          return string.Format("伝票起票単位：{0}", TermTool.会計単位);

        case AllocationSplitMode.Bu:
          return string.Format("伝票起票単位：{0}", TermTool.事業単位);

        default:
          throw new TormetoException("想定していない伝票起票単位です。");
      }
    }

    /// <summary>
    /// 配賦元伝票をクリップボードに貼り付ける項目テキストに変換する
    /// </summary>
    public string GetAllocationSourseItemText()
    {
      // With no source slip the result is an empty string rather than a header line alone.
      if (m_BEInputAllocation == null) { return string.Empty; }

      var clipboardText = new StringBuilder();

      var itemNameList = GetAllocationSourseHeaderItemNameList();

      itemNameList.ForEach(item =>
        {
          // Titles are separated by tabs, and the last one ends the line. For titles [a, b, c] the
          // result is "a\tb\tc" followed by a newline.
          if (itemNameList.IndexOf(item) < itemNameList.Count - 1)
          {
            clipboardText.Append(item + "\t");
          }
          else
          {
            clipboardText.Append(item + Environment.NewLine);
          }
        });

      // Each code and name stays empty when its id is 0 or the master lookup returns null, so the
      // column count never changes.
      var drKmkCode = string.Empty;
      var drKmkName = string.Empty;
      if (m_BEInputAllocation.DrKmkId != 0)
      {
        var drKmk = JournalMasters.GetKmk(m_BEInputAllocation.DrKmkId, false);
        if (drKmk != null)
        {
          drKmkCode = drKmk.Code;
          drKmkName = drKmk.Name;
        }
      }

      var crKmkCode = string.Empty;
      var crKmkName = string.Empty;
      if (m_BEInputAllocation.CrKmkId != 0)
      {
        var crKmk = JournalMasters.GetKmk(m_BEInputAllocation.CrKmkId, false);
        if (crKmk != null)
        {
          crKmkCode = crKmk.Code;
          crKmkName = crKmk.Name;
        }
      }

      var drHojoCode = string.Empty;
      var drHojoName = string.Empty;
      if (m_BEInputAllocation.DrHojoId != 0)
      {
        var drHojo = this.JournalMasters.GetHojo(m_BEInputAllocation.DrHojoId);
        if (drHojo != null)
        {
          drHojoCode = drHojo.Code;
          drHojoName = drHojo.Name;
        }
      }

      var crHojoCode = string.Empty;
      var crHojoName = string.Empty;
      if (m_BEInputAllocation.CrHojoId != 0)
      {
        var crHojo = this.JournalMasters.GetHojo(m_BEInputAllocation.CrHojoId);
        if (crHojo != null)
        {
          crHojoCode = crHojo.Code;
          crHojoName = crHojo.Name;
        }
      }

      var drShoCode = string.Empty;
      var drShoName = string.Empty;
      if (m_BEInputAllocation.DrShoId != 0)
      {
        var drSho = this.JournalMasters.GetHojo(m_BEInputAllocation.DrShoId);
        if (drSho != null)
        {
          drShoCode = drSho.Code;
          drShoName = drSho.Name;
        }
      }

      var crShoCode = string.Empty;
      var crShoName = string.Empty;
      if (m_BEInputAllocation.CrShoId != 0)
      {
        var crSho = JournalMasters.GetHojo(m_BEInputAllocation.CrShoId);
        if (crSho != null)
        {
          crShoCode = crSho.Code;
          crShoName = crSho.Name;
        }
      }

      var drTaxClassCode = string.Empty;
      var drTaxClassName = string.Empty;
      if (m_BEInputAllocation.DrTaxClassId != 0)
      {
        var drTaxClass = this.JournalMasters.GetTaxClass(m_BEInputAllocation.DrTaxClassId);
        if (drTaxClass != null)
        {
          drTaxClassCode = drTaxClass.Code;
          drTaxClassName = drTaxClass.Name;
        }
      }

      var crTaxClassCode = string.Empty;
      var crTaxClassName = string.Empty;
      if (m_BEInputAllocation.CrTaxClassId != 0)
      {
        var crTaxClass = this.JournalMasters.GetTaxClass(m_BEInputAllocation.CrTaxClassId);
        if (crTaxClass != null)
        {
          crTaxClassCode = crTaxClass.Code;
          crTaxClassName = crTaxClass.Name;
        }
      }

      // Amounts are formatted with "F0", without decimals or group separators. For example,
      // 1234.00 becomes "1234".
      clipboardText.Append(m_BEInputAllocation.DrMoney.ToString("F0") + "\t"); // 金額
      clipboardText.Append(m_BEInputAllocation.DrTaxMoney.ToString("F0") + "\t"); // 消費税
      clipboardText.Append(m_BEInputAllocation.DrTaxOrgMoney.ToString("F0") + "\t"); // 本体金額
      clipboardText.Append(drKmkCode + "\t"); // 科目コード
      clipboardText.Append(drKmkName + "\t"); // 科目名
      clipboardText.Append(drHojoCode + "\t"); // 補助コード
      clipboardText.Append(drHojoName + "\t"); // 補助名
      clipboardText.Append(drShoCode + "\t"); // 小科目コード
      clipboardText.Append(drShoName + "\t"); // 小科目名
      clipboardText.Append(drTaxClassCode + "\t"); // 税区分コード
      clipboardText.Append(drTaxClassName + "\t"); // 税区分名
      // The Bu code and name columns, and later the two number columns and the label note, are
      // always empty.
      clipboardText.Append(string.Empty + "\t"); // 部門コード
      clipboardText.Append(string.Empty + "\t"); // 部門名
      // The tax calculation mode is written as its integer enum value.
      clipboardText.Append(((Int32)m_BEInputAllocation.DrTaxCalcMode).ToString() + "\t"); // 税計算区分
      clipboardText.Append(m_BEInputAllocation.CrMoney.ToString("F0") + "\t"); // 金額
      clipboardText.Append(m_BEInputAllocation.CrTaxMoney.ToString("F0") + "\t"); // 消費税
      clipboardText.Append(m_BEInputAllocation.CrTaxOrgMoney.ToString("F0") + "\t"); // 本体金額
      clipboardText.Append(crKmkCode + "\t"); // 科目コード
      clipboardText.Append(crKmkName + "\t"); // 科目名
      clipboardText.Append(crHojoCode + "\t"); // 補助コード
      clipboardText.Append(crHojoName + "\t"); // 補助名
      clipboardText.Append(crShoCode + "\t"); // 小科目コード
      clipboardText.Append(crShoName + "\t"); // 小科目名
      clipboardText.Append(crTaxClassCode + "\t"); // 税区分コード
      clipboardText.Append(crTaxClassName + "\t"); // 税区分名
      clipboardText.Append(string.Empty + "\t"); // 部門コード
      clipboardText.Append(string.Empty + "\t"); // 部門名
      clipboardText.Append(((Int32)m_BEInputAllocation.CrTaxCalcMode).ToString() + "\t"); // 税計算区分
      clipboardText.Append(m_BEInputAllocation.JournalSummary + "\t"); // 摘要
      clipboardText.Append(string.Empty + "\t"); // 数字１
      clipboardText.Append(string.Empty + "\t"); // 数字２
      // The label column carries LabelId as a number, not label text.
      clipboardText.Append(m_BEInputAllocation.LabelId.ToString() + "\t"); // フセンＩＤ
      clipboardText.Append(string.Empty + "\t"); // フセン注意書き
      // The last value ends with a newline, so the output is exactly two lines: titles, then
      // values.
      clipboardText.Append((Int32)m_BEInputAllocation.InTranType + Environment.NewLine); // 内部取引区分

      return clipboardText.ToString();
    }

    #endregion

    #region 配賦設定関連

    /// <summary>
    /// 配賦元伝票の伝票分類を設定します
    /// </summary>
    public void SetJournalClass()
    {
      // Only the source slip's class changes. The displayed entities are left as they are.
      m_BEInputAllocation.JournalClass = this.MainForm.SelectedJournalClass;
    }

    /// <summary>
    /// 配賦設定枠を表示する
    /// </summary>
    public bool ShowResultSettingDialog(List<BEInputSlipAllocationData> dataList)
    {
      // The dialog is prefilled from the source slip. Cancel returns false and leaves the source
      // unchanged.
      using (var dialog =
        new AllocationBasisChangeDialog<BEInputAllocation>(InputProgramClass.SimpleAllocation, this))
      {
        dialog.AllocationBasis = m_BEInputAllocation.AllocationBasis;
        dialog.CalcKmkId = m_BEInputAllocation.CalcKmkId;
        dialog.CalcHojoId = m_BEInputAllocation.CalcHojoId;
        dialog.CalcShoId = m_BEInputAllocation.CalcShoId;
        dialog.CalculationCode = m_BEInputAllocation.CalculationCode;
        dialog.CalcDateFrom = m_BEInputAllocation.CalcPeriodFrom;
        dialog.CalcDateTo = m_BEInputAllocation.CalcPeriodTo;
        dialog.JournalClassFrom = m_BEInputAllocation.JournalClassCalcFrom;
        dialog.JournalClassTo = m_BEInputAllocation.JournalClassCalcTo;

        if (dialog.ShowDialog(this.MainForm) != DialogResult.OK)
        {
          return false;
        }

        // On OK all nine calculation settings are written back to the source slip before any ratio
        // work.
        m_BEInputAllocation.AllocationBasis = dialog.AllocationBasis;
        m_BEInputAllocation.CalcKmkId = dialog.CalcKmkId;
        m_BEInputAllocation.CalcHojoId = dialog.CalcHojoId;
        m_BEInputAllocation.CalcShoId = dialog.CalcShoId;
        m_BEInputAllocation.CalculationCode = dialog.CalculationCode;
        m_BEInputAllocation.CalcPeriodFrom = dialog.CalcDateFrom;
        m_BEInputAllocation.CalcPeriodTo = dialog.CalcDateTo;
        m_BEInputAllocation.JournalClassCalcFrom = dialog.JournalClassFrom;
        m_BEInputAllocation.JournalClassCalcTo = dialog.JournalClassTo;

        // For any non-Manual basis, the rows passed in have their ratios recalculated in place.
        // The method still returns true if that calculation fails.
        if (m_BEInputAllocation.AllocationBasis != AllocationBasis.Manual)
        {
          this.DefineRatioByCalc(dataList, m_BEInputAllocation.AllocationBasis);
        }
      }
      return true;
    }

    /// <summary>
    /// Builds the query condition from the source slip's calculation period and journal class
    /// range.
    /// </summary>
    private BEAccCondition CreateCondition(AllocationBasis allocationBasis)
    {
      var condition = new BEAccCondition();

      condition.CalcDateFrom = m_BEInputAllocation.CalcPeriodFrom;
      condition.CalcDateTo = m_BEInputAllocation.CalcPeriodTo;
      condition.JournalClassFrom = m_BEInputAllocation.JournalClassCalcFrom;
      condition.JournalClassTo = m_BEInputAllocation.JournalClassCalcTo;
      // Tax-inclusive amounts are requested when the source slip's own side uses TaxCalcMode.In.
      condition.OtherCondition.IsInTax = this.GetAllocationSourceTaxCalcMode(
        m_BEInputAllocation.DrCrMode) == TaxCalcMode.In;

      // Total-type bases ask for money, and every other basis asks for ratios.
      if (AllocationPatternTool.IsAllocationBasisTotal(allocationBasis))
      {
        condition.CalcType = CalcType.Money;
      }
      else
      {
        condition.CalcType = CalcType.Ratio;
      }

      return condition;
    }

    /// <summary>
    /// Picks the single trial balance row to total. Account bases use the most specific non-zero
    /// id, so CalcShoId 0 with CalcHojoId 12 gives HojoId 12. Sho and Hojo ids both go into HojoId.
    /// Calculation bases use the code, and other bases throw.
    /// </summary>
    private KmkCalculationRowEntry CreateKmkCalculationRowEntry(
        AllocationBasis allocationBasis)
    {
      var kmkCalculationRowEntry = new KmkCalculationRowEntry();

      // 科目・汎用抽出または科目・汎用合計
      if (AllocationPatternTool.IsAllocationBasisKmk(allocationBasis))
      {
        if (m_BEInputAllocation.CalcShoId != 0)
        {
          kmkCalculationRowEntry.HojoId = m_BEInputAllocation.CalcShoId;
        }
        else if (m_BEInputAllocation.CalcHojoId != 0)
        {
          kmkCalculationRowEntry.HojoId = m_BEInputAllocation.CalcHojoId;
        }
        else
        {
          kmkCalculationRowEntry.KmkId = m_BEInputAllocation.CalcKmkId;
        }
      }
      // 数値演算抽出または数値演算合計
      else if (AllocationPatternTool.IsAllocationBasisCalculation(allocationBasis))
      {
        kmkCalculationRowEntry.CalculationCode = m_BEInputAllocation.CalculationCode;
      }
      else
      {
        throw new TormetoException("想定していない配賦基準です。");
      }

      return kmkCalculationRowEntry;
    }

    /// <summary>
    /// Creates one page entry per distinct Mgr/Bu key, with columns numbered from 1 in row order.
    /// </summary>
    private List<MgrBuPageEntry> CreateMgrBuPageEntryList(List<BEInputSlipAllocationData> dataList,
      out Dictionary<Int32, Int32> columnNumberDictionary)
    {
      var mgrBuPageEntryList = new List<MgrBuPageEntry>();

      var uniqueKeyHashSet = new HashSet<MgrBuUniqueKey>();
      columnNumberDictionary = new Dictionary<Int32, Int32>();
      var columnNumber = 1;

      foreach (var data in dataList)
      {
        var key = this.CreateMgrBuUniqueKey(data.MgrId, data.BuId);
        if (uniqueKeyHashSet.Contains(key)) { continue; }

        var condition = new MgrBuCondition();

        // With Bu management each column totals one Bu. Otherwise it totals one Mgr.
        if (this.Comp.BuManageMode != BuManageMode.NotManage)
        {
          condition.Id = data.BuId;
          condition.Type = MgrBuConditionType.Bu;
        }
        else
        {
          condition.Id = data.MgrId;
          condition.Type = MgrBuConditionType.Mgr;
        }

        mgrBuPageEntryList.Add(new MgrBuPageEntry
        {
          MgrBuCondition = condition,
          PageEntryType = TotalType.Total,
          ColumnNumber = columnNumber,
        });

        columnNumberDictionary.Add(data.LineNumber, columnNumber++);
        uniqueKeyHashSet.Add(key);
      }

      return mgrBuPageEntryList;
    }

    private BusinessEntityResult<List<BETrialBalanceList>> CalcZanAllocationBasis(
      BEAccCondition condition,
      KmkCalculationRowEntry kmkCalculationRowEntry,
      List<MgrBuPageEntry> mgrBuPageEntryList)
    {
      // If any input is null, an empty result is returned with no service call.
      if (condition == null || kmkCalculationRowEntry == null || mgrBuPageEntryList == null)
      {
        return new BusinessEntityResult<List<BETrialBalanceList>>();
      }

      // The service is asked for one row across all page entries, so the first result's item
      // dictionary maps column numbers to totals.
      return CPTrialBalanceListFactory.Create().CalculateRowListOutput(this.ClientInfo.CallerId, this.TrialBalanceHeaderId,
        condition, new List<KmkCalculationRowEntry> { kmkCalculationRowEntry }, mgrBuPageEntryList);
    }

    /// <summary>
    /// Fills BuRatio on each row from trial balance totals. By-money bases store the raw total, and
    /// by-ratio bases store percentages summing to 100. Returns false only when the service reports
    /// an error.
    /// </summary>
    private bool DefineRatioByCalc(List<BEInputSlipAllocationData> dataList,
      AllocationBasis allocationBasis)
    {
      #region 指定された試算表パターン項目リストの要素数と配賦元設定枠の行数を取得する

      // 指定された試算表パターン項目リストの要素数と配賦元設定枠の行数は等しい
      // 取得した「指定された試算表パターン項目リスト」に数値がない場合エラーが出力されるため
      // それ防ぐためにPagingResultは使わない
      Dictionary<Int32, Int32> columnNumberDictionary;
      var condition = this.CreateCondition(allocationBasis);
      var kmkCalculationRowEntry = this.CreateKmkCalculationRowEntry(allocationBasis);
      // columnNumberDictionary is an out value tying each key's first line number to its result
      // column.
      var pageEntryEntries = this.CreateMgrBuPageEntryList(dataList, out columnNumberDictionary);

      var calcResult = this.CalcZanAllocationBasis(condition, kmkCalculationRowEntry,
        pageEntryEntries);
      // On a service error the rows are left unchanged and false is returned.
      if (calcResult.Status == BusinessStatus.Error)
      {
        TormetoBusinessErrorBox.Show(this.MainForm, calcResult, this.MainForm.ProgramName);
        return false;
      }

      // 集計できない科目を含む場合は警告する
      if (calcResult.Target.Count != 0 &&
          calcResult.Target[0] != null && calcResult.Target[0].Lock)
      {
        // Only the warning is shown when the first result is locked. The else branch is skipped,
        // and the code below still runs on that result's items.
        this.MainForm.ShowExclamationMessage(
          "指定された集計項目には利用できない科目が含まれるため、実績の集計はできません。");
      }
      else if (calcResult.Target.Count == 0 || calcResult.Target[0].ItemDictionary.Count == 0)
      {
        // With no result or no items, every row's ratios are zeroed and the method reports
        // success.
        dataList.ForEach(data =>
        {
          data.BuRatio = Decimal.Zero;
          data.KmkRatio = Decimal.Zero;
        });

        return true;
      }

      #endregion

      var itemDictionary = calcResult.Target[0].ItemDictionary;

      #region 金額・比率の計算をする

      // The total is only needed for by-ratio bases.
      var totalMoney = 0m;
      var checkedKeyHashSet = new HashSet<MgrBuUniqueKey>();

      // パターン項目の合計金額を取得する
      if (AllocationPatternTool.IsAllocationBasisCalcByRatio(allocationBasis))
      {
        // isMinus records whether any item is negative, so a zero total caused by offsetting
        // amounts can be told apart from all zeros.
        var isMinus = false;
        foreach (var item in itemDictionary.Values)
        {
          totalMoney += item.Money;
          if (item.Money < 0)
          {
            isMinus = true;
          }
        }

        // A zero total zeroes every row, unless some item was negative and the basis also counts
        // as by-money, in which case the code goes on.
        if (totalMoney == 0)
        {
          if (!isMinus || !AllocationPatternTool.IsAllocationBasisCalcByMoney(allocationBasis))
          {
            dataList.ForEach(data =>
            {
              data.BuRatio = Decimal.Zero;
              data.KmkRatio = Decimal.Zero;
            });
            return true;
          }
        }
      }

      // 辞書型作る
      var moneyDictionary = new Dictionary<MgrBuUniqueKey, Decimal>();
      // Money is keyed by Mgr/Bu and taken only from rows listed in columnNumberDictionary, so
      // each key is added once and rows without a result column get no entry.
      dataList.ForEach(data =>
        {
          if (!columnNumberDictionary.ContainsKey(data.LineNumber) ||
              !itemDictionary.ContainsKey(columnNumberDictionary[data.LineNumber]))
          {
            return;
          }
          moneyDictionary.Add(this.CreateMgrBuUniqueKey(data.MgrId, data.BuId),
            itemDictionary[columnNumberDictionary[data.LineNumber]].Money);
        });

      var parcentageTotal = 0m;
      BEInputSlipAllocationData topData = null;

      // 比率を計算
      checkedKeyHashSet.Clear();
      // Rows whose key has no money, or has zero money, get both ratios set to 0.
      dataList.ForEach(data =>
      {
        var key = this.CreateMgrBuUniqueKey(data.MgrId, data.BuId);
        if (!moneyDictionary.ContainsKey(key))
        {
          data.BuRatio = Decimal.Zero;
          data.KmkRatio = Decimal.Zero;
          return;
        }

        var value = moneyDictionary[key];
        if (value == 0)
        {
          data.BuRatio = Decimal.Zero;
          data.KmkRatio = Decimal.Zero;
          return;
        }

        // 金額
        if (AllocationPatternTool.IsAllocationBasisCalcByMoney(allocationBasis))
        {
          // A by-money basis stores the total itself in BuRatio and leaves KmkRatio as it was.
          data.BuRatio = value;
          return;
        }
        // 比率
        data.BuRatio = Tool.RoundDown(value / totalMoney * 100, 2);

        // Each ratio is value / total × 100, rounded down at two decimals by Tool.RoundDown. Only
        // the first row of each key adds to the running total and competes for the largest ratio.
        // With three keys of 1 each, every row gets 33.33 and the sum is 99.99.
        if (!checkedKeyHashSet.Contains(key))
        {
          parcentageTotal += data.BuRatio;

          if (topData == null || Math.Abs(topData.BuRatio) < Math.Abs(data.BuRatio))
          {
            topData = data;
          }
        }

        checkedKeyHashSet.Add(key);
      });

      // 比率計算で誤差が生じる場合は最大比率の行に差分を加算する
      if (AllocationPatternTool.IsAllocationBasisCalcByRatio(allocationBasis) &&
          topData != null && parcentageTotal != 100)
      {
        // The shortfall goes to the first row with the largest absolute ratio and is copied to all
        // rows of its Mgr/Bu. In the 33.33 example the first key becomes 33.34.
        topData.BuRatio += 100 - parcentageTotal;
        dataList.ForEach(data =>
        {
          if (data.MgrId != topData.MgrId || data.BuId != topData.BuId)
          {
            return;
          }
          data.BuRatio = topData.BuRatio;
        });
      }

      #endregion

      return true;
    }

    /// <summary>
    /// 配賦設定ボタンに出力する設定情報を文字列で取得します。
    /// </summary>
    /// <returns>配賦設定ボタンに出力する設定情報を文字列を返します。</returns>
    public string GetResultSettingText()
    {
      // The text is empty for Manual bases, or when no account id and no calculation code are set.
      if (m_BEInputAllocation.AllocationBasis == AllocationBasis.Manual ||
          m_BEInputAllocation.CalcKmkId == 0 && m_BEInputAllocation.CalcHojoId == 0 &&
          m_BEInputAllocation.CalcShoId == 0 &&
          String.IsNullOrEmpty(m_BEInputAllocation.CalculationCode))
      {
        return String.Empty;
      }

      // When the master lookup fails, the name stays empty, and the period is still appended
      // below.
      var itemName = string.Empty;

      // 科目補助体系コード
      if (AllocationPatternTool.IsAllocationBasisKmk(m_BEInputAllocation.AllocationBasis))
      {
        // Account bases name the item by its account, Hojo and Sho ids. Every other basis is
        // looked up by calculation code.
        var item = JournalMasters.GetTrialBalanceBase(m_BEInputAllocation.CalcKmkId,
          m_BEInputAllocation.CalcHojoId, m_BEInputAllocation.CalcShoId);
        if (item != null)
        {
          itemName = JournalMasters.GetResultKmkItemName(item);
        }
      }
      // 数値演算コード
      else
      {
        var item = JournalMasters.GetTrialBalanceBase(m_BEInputAllocation.CalculationCode);
        if (item != null)
        {
          itemName = JournalMasters.GetResultCalculationItemName(item);
        }
      }

      var textBuilder = new StringBuilder();
      textBuilder.Append(itemName);
      // The period is appended unless the name is "指定なし", giving "name(from～to)" in the company's
      // calendar display style.
      if (!"指定なし".Equals(itemName))
      {
        textBuilder.AppendFormat("({0}～{1})",
          m_BEInputAllocation.CalcPeriodFrom.ToDisplayString(this.Comp.KoyomiMode, IntDateDisplayStyle.BundledWarekiFor1Period),
          m_BEInputAllocation.CalcPeriodTo.ToDisplayString(this.Comp.KoyomiMode, IntDateDisplayStyle.BundledWarekiFor1Period));
      }

      return textBuilder.ToString();
    }

    /// <summary>
    /// 配賦設定一括設定枠を表示する
    /// </summary>
    /// <param name="dataList">配賦元入力行リスト</param>
    /// <param name="date">入力日</param>
    /// <returns>成功の可否</returns>
    public bool ShowAllocationBatchSettingDialog(List<BEInputSlipAllocationData> dataList,
      IntDate date)
    {
      // Rows are cloned before they are shown, so cancelling the dialog leaves the caller's list
      // untouched.
      using (var dialog = new AllocationBatchSettingDialog(this.ClientInfo, this.JournalMasters,
        this.RefAndInputSetting, this.MainForm.ProgramName, this.CreateConditionEx()))
      {
        var inputSlipAllocationDataList =
          dataList.ConvertAll(data => { return data.Clone(); });
        // Without Bu management the clones get BuId 0, so they match the Mgr-level batch entries,
        // which carry BuId 0.
        if (inputSlipAllocationDataList != null && inputSlipAllocationDataList.Count != 0 &&
            this.Comp.BuManageMode == BuManageMode.NotManage)
        {
          inputSlipAllocationDataList.ForEach(entry =>
          {
            entry.BuId = 0;
          });
        }

        // Refreshes m_BatchSettingEntity from the masters and the cloned rows before a clone of it
        // is given to the dialog.
        this.GetBatchSettingEntity(inputSlipAllocationDataList);
        dialog.BatchSettingEntity = m_BatchSettingEntity.Clone();

        // Cancel returns false before the stored batch settings or the rows are changed.
        if (dialog.ShowDialog(this.MainForm) != DialogResult.OK)
        { return false; }

        // 一括設定の情報を格納
        m_BatchSettingEntity = dialog.BatchSettingEntity.Clone();

        // Batch entries are keyed with CreateMgrBuUniqueKey, so Bu ids count only under Bu
        // management.
        var batchSettingDataEntityDictionary = 
          m_BatchSettingEntity.BatchSettingDataEntityList.ToDictionary(
            entity => this.CreateMgrBuUniqueKey(entity.MgrId, entity.BuId));

        #region 配賦元伝票への反映

        // 反映するデータの引き抜き
        var dataHashSet = new HashSet<MgrBuUniqueKey>();
        // Rows whose key is not checked for reflection are removed from the caller's list. The
        // keys of the kept rows are recorded.
        dataList.RemoveAll(data =>
        {
          var key = this.CreateMgrBuUniqueKey(data.MgrId, data.BuId);
          if (batchSettingDataEntityDictionary.ContainsKey(key) &&
              batchSettingDataEntityDictionary[key].BatchReflect)
          {
            dataHashSet.Add(key);
            return false;
          }
          return true;
        });

        // 指定したデータの反映
        foreach (var key in batchSettingDataEntityDictionary.Keys)
        {
          // Only checked entries are applied.
          if (!batchSettingDataEntityDictionary[key].BatchReflect) { continue; }

          // 個別管理でbuIdが0のデータはスキップをする
          if (this.Comp.BuManageMode != BuManageMode.NotManage && key.BuId == 0)
          {
            // Under Bu management the Mgr-level entry with BuId 0 is a grouping line, not a
            // target, so no row is made for it.
            continue;
          }

          // 既に指定の部門情報が存在する場合
          if (dataHashSet.Contains(key))
          {
            // Every existing row of the key takes the entered ratio. A zero ratio also zeroes
            // KmkRatio.
            dataList.ForEach(target =>
              {
                if (!key.Equals(this.CreateMgrBuUniqueKey(target.MgrId, target.BuId))) { return; }
                target.BuRatio = batchSettingDataEntityDictionary[key].Ratio;
                if (target.BuRatio == Decimal.Zero)
                {
                  target.KmkRatio = Decimal.Zero;
                }
              });
          }
          // 指定の部門情報が存在しない場合
          else
          {
            // A checked key with no row gets a new row built from the source slip, numbered for
            // the given date, with the entered ratio.
            var data = this.CreateInputSlipAllocationData(key.MgrId, key.BuId);
            this.SetJournalNumberToData(data, date);
            data.BuRatio = batchSettingDataEntityDictionary[key].Ratio;
            dataList.Add(data);
          }
        }

        #endregion
      }
      return true;
    }

    /// <summary>
    /// 配賦配設定一括枠に出す汎用コード情報を作成する
    /// </summary>
    /// <returns>一括設定の拡張検索情報</returns>
    private ConditionEx CreateConditionEx()
    {
      // Only Bu and Mgr masters with MasterLockType.None are offered in the dialog's search data.
      var conditionData = new ConditionData();
      conditionData.BuList.AddRange(base.BuList.FindAll(bu => bu.BuLockType == MasterLockType.None));
      conditionData.MgrList.AddRange(base.MgrList.FindAll(mgr => mgr.MgrLockType == MasterLockType.None));
      conditionData.Comp = this.Comp;

      return new ConditionEx
      {
        ConditionData = conditionData
      };
    }

    /// <summary>
    /// 配賦配設定一括枠に出す情報を取得する
    /// </summary>
    /// <param name="dataList">一括設定の拡張検索情報</param>
    private void GetBatchSettingEntity(List<BEInputSlipAllocationData> dataList)
    {
      // 配賦基準の選択
      m_BatchSettingEntity.SelectedAllocationBasis = m_BEInputAllocation.AllocationBasis;

      // 枠の更新情報取得
      var isBuManage = (this.Comp.BuManageMode != BuManageMode.NotManage);
      // The batch rows are refreshed against the unlocked Mgr or Bu masters, depending on Bu
      // management.
      if (!isBuManage)
      {
        m_BatchSettingEntity.UpdateMaster(
          this.MgrList.FindAll(mgr => mgr.MgrLockType == MasterLockType.None));
      }
      else
      {
        m_BatchSettingEntity.UpdateMaster(
          this.BuList.FindAll(bu => bu.BuLockType == MasterLockType.None));
      }

      // 回収した入力情報を一括設定行へ上書きする
      m_BatchSettingEntity.BatchSettingDataEntityList.ForEach(entity =>
        {
          // Under Bu management the Mgr-level entries (BuId 0) are skipped here and set in the
          // second pass.
          if (isBuManage && entity.BuId == 0) { return; }
          // An entry is checked, with the row's BuRatio, when a row has the same Mgr and Bu.
          // Otherwise it is unchecked with ratio 0.
          var data = dataList.Find(target =>
            target.MgrId == entity.MgrId && target.BuId == entity.BuId);
          if (data != null)
          {
            entity.BatchReflect = true;
            entity.Ratio = data.BuRatio;
            return;
          }
          entity.BatchReflect = false;
          entity.Ratio = Decimal.Zero;
        });

      // 全社員溢れる場合は枠装飾を変えるために一括対象の配下単位に回収対象がある場合
      // チェックを入れなおる
      m_BatchSettingEntity.BatchSettingDataEntityList.ForEach(entity =>
      {
        // The second pass runs only under Bu management and only for Mgr-level entries.
        if (!isBuManage || entity.BuId != 0) { return; }

        // A Mgr-level entry is checked only if no Bu entry under the same Mgr is unchecked. With
        // Bu A checked and Bu B unchecked under Mgr 1, Mgr 1 stays unchecked. A Mgr with no Bu
        // entries ends up checked.
        entity.BatchReflect = isBuManage && !m_BatchSettingEntity.BatchSettingDataEntityList.Exists(
          target => target.MgrId == entity.MgrId && target.BuId != 0 && !target.BatchReflect);
      });
    }

    #endregion

    #endregion

    #region 伝票番号採番関連

    /// <summary>
    /// 伝票の次の伝番を取得します。
    /// </summary>
    /// <param name="date">伝票の日付</param>
    /// <param name="mgrId">事業者id</param>
    /// <param name="buId">部門id</param>
    /// <returns>取得した伝番</returns>
    public Int32 GetNextJournalNumber(IntDate date, Int32 mgrId, Int32 buId)
    {
      // A key missing its required id gets 0: a Mgr of 0 in Mgr mode, or a Bu of 0 in Bu mode.
      if ((this.AllocationSplitMode == AllocationSplitMode.Mgr && mgrId == 0) ||
          (this.AllocationSplitMode == AllocationSplitMode.Bu && buId == 0))
      {
        return 0;
      }

      // In Mgr mode the key ignores the Bu, so every row of one Mgr shares one number.
      var uniqueKey = this.CreateMgrBuUniqueKeyForJournalNumber(mgrId, buId);

      // Keys seen before return the cached number without a server call.
      if (JournalNumberDictionary.ContainsKey(uniqueKey))
      {
        return JournalNumberDictionary[uniqueKey];
      }

      // 年月ごと採番モードで月単位採番の場合に月指定で取得する
      var containsMonth = MonthRangeTool.GetContainMonth(this.XComp.MonthRanges, date);

      // A server request is made when JournalNumber is 0 or the AppAlias is one of the three
      // listed values. Otherwise the last number is incremented locally.
      var aliasName = this.ClientInfo.AppAlias;

      if (this.JournalNumber == 0 || aliasName == "SaaS" || aliasName == "SQL" || aliasName == "EasyNetwork")
      {
        // SQLのりんごモードは別で処理
        if (aliasName == "SaaS" || aliasName == "SQL" || aliasName == "EasyNetwork")
        {
          // For those three alias values the number comes from ModifyNumber, with a condition
          // built from the company's numbering modes, the logged-on user, the Mgr, NumberType and
          // the month.
          var condition = BEJournalNumberModifyCondition.CreateModifyCondition(
            this.Comp.JournalNumberMode, this.Comp.JournalNumberAutoMode,
            this.LogOnUser, mgrId, this.NumberType);
          condition.Month = containsMonth;

          var modifyResult =
            CPJournalNumberFactory.Create().ModifyNumber(this.ClientInfo.CallerId, condition,
              this.Comp.JournalNumberMode, this.Comp.JournalNumberAutoMode);
          // On a service error -1 is returned, and nothing is cached.
          if (modifyResult.Status == BusinessStatus.Error)
          {
            TormetoBusinessErrorBox.Show(this.MainForm, modifyResult, this.MainForm.ProgramName);
            return -1;
          }

          this.JournalNumber = modifyResult.BusinessValue;
        }
        else
        {
          // The other path reads the numbering record and asks its first entry for the next
          // number, for the given month and mode.
          var findResult = CPJournalNumberFactory.Create().Find(this.ClientInfo.CallerId,
            BEJournalNumberCondition.CreateCondition(this.Comp, this.LogOnUser, mgrId, this.NumberType));
          if (findResult.Status == BusinessStatus.Error)
          {
            TormetoBusinessErrorBox.Show(this.MainForm, findResult, this.MainForm.ProgramName);
            return -1;
          }

          var beJournalNumber = findResult.Target[0];
          this.JournalNumber = beJournalNumber.GetNextNubmer(containsMonth, this.Comp.JournalNumberMode);
        }
      }
      else
      {
        // アンドゥ前伝番が最終登録伝番の場合なら、登録時（1つ前の伝番）+1
        var journalNumber = this.JournalNumber + 1;
        // For example, a last number of 100 gives 101, which AdjustJournalNumber may then raise.
        this.JournalNumber = journalNumber;
        // 他ターミナルで登録済みの伝番を超えている場合に伝番を調整する
        this.JournalNumber = JournalCommonTools.AdjustJournalNumber( journalNumber );
      }

      // The number is stored for the current mode in both the live and the initial dictionary, so
      // Undo and mode switches can restore it.
      this.JournalNumberDictionary.Add(uniqueKey, this.JournalNumber);
      this.InitJournalNumberDictionary.Add(uniqueKey, this.JournalNumber);

      return this.JournalNumber;
    }

    /// <summary>
    /// 伝票番号辞書の値を設定します
    /// </summary>
    /// <param name="initializeInitNumber">初期伝票番号辞書のリセットをするか</param>
    private void SetJournalNumberToDictionary(Boolean initializeInitNumber = true)
    {
      // The cache is left alone when outside Refer and Modify state while the company uses
      // Manually numbering.
      if (this.State != JournalClientState.Refer &&
        this.State != JournalClientState.Modify &&
        this.Comp.JournalNumberMode == JournalNumberMode.Manually)
      {
        return;
      }

      // Only the current mode's dictionary is checked for null, but both live dictionaries are
      // created or cleared together.
      if (this.JournalNumberDictionary == null)
      {
        m_JournalNumberDictionary_Mgr = new Dictionary<MgrBuUniqueKey, Int32>();
        m_JournalNumberDictionary_Bu = new Dictionary<MgrBuUniqueKey, Int32>();
      }
      else
      {
        m_JournalNumberDictionary_Mgr.Clear();
        m_JournalNumberDictionary_Bu.Clear();
      }
      // Undo passes false so numbers issued this session stay recorded in the initial
      // dictionaries.
      if (initializeInitNumber)
      {
        m_InitJournalNumberDictionary_Mgr.Clear();
        m_InitJournalNumberDictionary_Bu.Clear();
      }

      // Only the current mode's cache is filled. Rows numbered 0 are skipped, and the first row of
      // each key sets its number.
      this.SelectedEntity.DataList.ForEach(data =>
        {
          var key = this.CreateMgrBuUniqueKeyForJournalNumber(data.MgrId, data.BuId);
          if (data.JournalNumber == 0 || JournalNumberDictionary.ContainsKey(key)) { return; }
          JournalNumberDictionary.Add(key, data.JournalNumber);
        });
    }

    /// <summary>
    /// 対象の管理・部門区分で伝票番号を配賦元伝票のデータリストに設定します
    /// </summary>
    /// <param name="inputAllocation">配賦元伝票</param>
    private void SetJournalNumberToDataList(BEInputAllocation inputAllocation)
    {
      // 修正中の手動採番以外は無処理
      if (this.State != JournalClientState.Modify ||
        this.Comp.JournalNumberMode != JournalNumberMode.Manually ||
        JournalNumberDictionary == null ||
        inputAllocation == null || inputAllocation.DataList == null ||
        inputAllocation.DataList.Count == 0)
      {
        // Acts only while editing a Manually numbered slip that has rows.
        return;
      }

      // Each row whose key has a cached number takes that number, so all rows of one Mgr or Mgr/Bu
      // share it.
      inputAllocation.DataList.ForEach(data =>
      {
        var key = this.CreateMgrBuUniqueKeyForJournalNumber(data.MgrId, data.BuId);
        if (!JournalNumberDictionary.ContainsKey(key) ||
            data.JournalNumber == JournalNumberDictionary[key])
        {
          return;
        }
        data.JournalNumber = JournalNumberDictionary[key];
      });
    }

    /// <summary>
    /// 対象の管理・部門区分で伝票番号を配賦元伝票のデータに設定します
    /// </summary>
    /// <param name="data">配賦元伝票のデータ</param>
    /// <param name="date">入力日付</param>
    private void SetJournalNumberToData(BEInputSlipAllocationData data, IntDate date)
    {
      // 即時採番の場合に伝票番号を次伝入力に入力する(明示的な操作で処理を行うため)
      var key = this.CreateMgrBuUniqueKeyForJournalNumber(data.MgrId, data.BuId);
      // Monthly numbering always asks GetNextJournalNumber, which returns the cached value for
      // keys already numbered.
      if (this.Comp.JournalNumberMode == JournalNumberMode.Monthly)
      {
        data.JournalNumber = GetNextJournalNumber(date, data.MgrId, data.BuId);
      }
      // 修正中の場合に保持している伝番号を設定する
      else if (this.State == JournalClientState.Modify &&
          this.Comp.JournalNumberMode != JournalNumberMode.Manually &&
          JournalNumberDictionary.ContainsKey(key))
      {
        // In Modify state with automatic numbering, a row takes its key's cached number. Any other
        // case leaves the row's number unchanged.
        data.JournalNumber = JournalNumberDictionary[key];
      }
    }

    /// <summary>
    /// 伝票番号の一時的な格納場所の事業者・部門をキーを取得します
    /// </summary>
    /// <param name="mgrId">事業者id</param>
    /// <param name="buId">部門id</param>
    /// <returns>事業者・部門キー</returns>
    public MgrBuUniqueKey CreateMgrBuUniqueKeyForJournalNumber(Int32 mgrId, Int32 buId)
    {
      // Bu mode keeps the Bu id, and Mgr mode drops it. CreateMgrBuUniqueKey also drops it when Bu
      // management is off.
      return this.CreateMgrBuUniqueKey(mgrId,
        this.AllocationSplitMode == AllocationSplitMode.Bu ? buId : 0);
    }

    /// <summary>
    /// 管理単位で伝票番号の初期生成を行います
    /// </summary>
    private void InitializeJournalNumberDictionaryMgr()
    {
      // Fills the Mgr cache from the Bu cache when switching to Mgr mode. It does nothing if the
      // Mgr cache already has entries.
      if (m_JournalNumberDictionary_Mgr.Count != 0) { return; }
      // For each Mgr, the number of the Bu whose code sorts first under the client collation wins.
      // Bu "002" with number 7 beats Bu "010" with number 5, so the Mgr gets 7.
      var buCodeDictionary = new Dictionary<Int32, String>();
      var tempNumberDictionary = new Dictionary<Int32, Int32>();
      // 同一管理単位に複数の部門を持つ場合は管理側は部門マスタの並び順で最初の方の伝票番号を設定する
      foreach (var uniqueKey in m_JournalNumberDictionary_Bu.Keys)
      {
        // 削除されている部門の場合は集計を打ち切る
        var bu = JournalMasters.GetBu(uniqueKey.BuId);
        // The scan stops at the first Bu key whose Bu no longer resolves, so later keys are not
        // considered.
        if (bu == null) { break; }

        if (!tempNumberDictionary.ContainsKey(uniqueKey.MgrId))
        {
          buCodeDictionary.Add(uniqueKey.MgrId, bu.Code);
          tempNumberDictionary.Add(uniqueKey.MgrId, m_JournalNumberDictionary_Bu[uniqueKey]);
        }
        else if (StringTool.Compare(
          buCodeDictionary[uniqueKey.MgrId], bu.Code, ClientInfo.Collation) > 0)
        {
          // A later Bu replaces the stored one only when the stored code sorts after it.
          buCodeDictionary[uniqueKey.MgrId] = bu.Code;
          tempNumberDictionary[uniqueKey.MgrId] = m_JournalNumberDictionary_Bu[uniqueKey];
        }
      }

      // 複写仕訳を読み込んだ時に管理部門区分で保存した内容を付替る
      foreach (var mgrId in tempNumberDictionary.Keys)
      {
        // Mgr keys are created with Bu 0, as CreateMgrBuUniqueKeyForJournalNumber does in Mgr
        // mode.
        var uniqueKey = this.CreateMgrBuUniqueKeyForJournalNumber(mgrId, 0);
        m_JournalNumberDictionary_Mgr.Add(uniqueKey, tempNumberDictionary[mgrId]);
      }

      // 部門表示時に設定した管理の伝票番号を配賦コードを切り替える時に
      // データがない採番単位が初期伝票になってしまうため設定する
      foreach (var uniqueKey in m_InitJournalNumberDictionary_Mgr.Keys)
      {
        // Numbers issued earlier for Mgr keys are added where no row supplied one.
        if (!m_JournalNumberDictionary_Mgr.ContainsKey(uniqueKey))
        {
          m_JournalNumberDictionary_Mgr.Add(uniqueKey, m_InitJournalNumberDictionary_Mgr[uniqueKey]);
        }
      }
    }

    /// <summary>
    /// 部門単位で伝票番号の初期生成を行います
    /// </summary>
    private void InitializeJournalNumberDictionaryBu(List<BEInputSlipAllocationData> dataList)
    {
      // Fills the Bu cache from the Mgr cache when switching to Bu mode. It does nothing if the Bu
      // cache already has entries.
      if (m_JournalNumberDictionary_Bu.Count != 0) { return; }

      // データが存在する部門のコードのみ抽出する
      var buCodeDictionary = new Dictionary<Int32, String>();
      // For each Mgr among the rows, the lowest Bu code under the client collation is found. Rows
      // whose Bu does not resolve are ignored.
      dataList.ForEach(data =>
      {
        var bu = JournalMasters.GetBu(data.BuId);
        if (bu == null) { return; }
        if (!buCodeDictionary.ContainsKey(data.MgrId))
        {
          buCodeDictionary.Add(data.MgrId, bu.Code);
        }
        else if (StringTool.Compare(buCodeDictionary[data.MgrId],
          bu.Code, this.ClientInfo.Collation) > 0)
        {
          buCodeDictionary[data.MgrId] = bu.Code;
        }
      });

      // Each Mgr's number is moved to that lowest-code Bu. With Mgr 1 numbered 7 and rows for Bus
      // "010" and "002", key (1, "002") gets 7, and the other Bu is numbered afresh later.
      foreach (var uniqueKey in m_JournalNumberDictionary_Mgr.Keys)
      {
        // 管理での入力データを持たない場合は元々データを読み込んでいないことかして処理を抜ける
        if (!buCodeDictionary.ContainsKey(uniqueKey.MgrId)) { continue; }
        // 無効化や事業者間振替で伝票番号再設定時に伝票番号辞書に存在しない部門IDを持つ場合がある
        var bu = JournalMasters.GetBu(buCodeDictionary[uniqueKey.MgrId], true, uniqueKey.MgrId);
        // A code that no longer resolves to a Bu of that Mgr is skipped.
        if (bu == null) { continue; }

        var buUniqueKey = this.CreateMgrBuUniqueKeyForJournalNumber(uniqueKey.MgrId, bu.Id);
        m_JournalNumberDictionary_Bu.Add(buUniqueKey, m_JournalNumberDictionary_Mgr[uniqueKey]);
      }

      // 管理表示時に設定した部門の伝票番号を配賦コードを切り替える時に
      // データがない採番単位が初期伝票になってしまうため設定する
      foreach (var uniqueKey in m_InitJournalNumberDictionary_Bu.Keys)
      {
        // Numbers issued earlier for Bu keys are added where no Mgr number was moved.
        if (!m_JournalNumberDictionary_Bu.ContainsKey(uniqueKey))
        {
          m_JournalNumberDictionary_Bu.Add(uniqueKey, m_InitJournalNumberDictionary_Bu[uniqueKey]);
        }
      }
    }

    #endregion

    /// <summary>
    /// 条件Dialogを表示する(前年度過年度以外の配賦元起値でも使用)
    /// </summary>
    /// <param name="selectedTabPage">表示対象のタブページスタイル</param>
    /// <param name="isFirstShow">初回フォーム表示フラグ</param>
    /// <returns>条件Dialogを表示が成功したか</returns>
    public Boolean ShowConditionDialog(AllocationConditionTabPageName selectedTabPage,
      Boolean isFirstShow)
    {
      // The two-argument overload always keeps the current edit (changeNew false).
      return this.ShowConditionDialog(selectedTabPage, isFirstShow, false);
    }

    /// <summary>
    /// Created in Initialize, reused by every ShowConditionDialog call, and disposed in Dispose.
    /// </summary>
    private AllocationConditionDialog<BEInputAllocation> m_ConditionDialog;


    /// <summary>
    /// 条件Dialogを表示する(前年度過年度以外の直通他起値でも使用)
    /// </summary>
    /// <param name="selectedTabPage">表示対象のタブページスタイル</param>
    /// <param name="isFirstShow">初回フォーム表示フラグ</param>
    /// <param name="changeNew">条件入力画面を起動しても編集データを更新するかどうかのフラグ</param>
    /// <returns>条件Dialogを表示が成功したか</returns>
    public Boolean ShowConditionDialog(AllocationConditionTabPageName selectedTabPage,
      Boolean isFirstShow, Boolean changeNew)
    {
      // The tab page may be changed by the user. The switch below reads it back after the dialog
      // closes.
      m_ConditionDialog.SelectedTabPage = selectedTabPage;
      m_ConditionDialog.IsFirstShow = isFirstShow;
      // The dialog edits a clone or a fresh entity, so Cancel never changes the source slip.
      m_ConditionDialog.InputAllocation =
        changeNew ? this.CreateInitialEntity() : m_BEInputAllocation.Clone();

      // On Cancel the first show closes the form. BeginInvoke posts the close instead of running
      // it inside this modal return. Later shows restore focus while in New or Modify state.
      if (m_ConditionDialog.ShowDialog(this.MainForm) != DialogResult.OK)
      {
        // 初回表示時は画面を閉じて終了する
        if (isFirstShow)
        {
          this.MainForm.BeginInvoke(new Action(this.MainForm.Close));
        }
        // ヘッダー部へのフォーカス移動処理を行う
        else if (this.State == JournalClientState.New ||
                 this.State == JournalClientState.Modify)
        {
          this.MainForm.RestoreLastFocus();
        }
        return false;
      }

      // Focus leaves the grid before the displayed entity is replaced.
      this.MainForm.FocusOut();

      switch (m_ConditionDialog.SelectedTabPage)
      {
        #region 条件入力

        // 条件入力
        case AllocationConditionTabPageName.AllocationCondition:

          // The dialog's entity becomes the source slip directly.
          m_BEInputAllocation = m_ConditionDialog.InputAllocation;
          // The first show creates the live number caches. changeNew clears all four caches so the
          // new slip starts unnumbered.
          if (isFirstShow)
          {
            m_JournalNumberDictionary_Mgr = new Dictionary<MgrBuUniqueKey, Int32>();
            m_JournalNumberDictionary_Bu = new Dictionary<MgrBuUniqueKey, Int32>();
          }
          else if (changeNew)
          {
            m_JournalNumberDictionary_Mgr.Clear();
            m_JournalNumberDictionary_Bu.Clear();
            m_InitJournalNumberDictionary_Mgr.Clear();
            m_InitJournalNumberDictionary_Bu.Clear();
          }
          // A mode change only matters when an existing edit is kept. The old mode is compared
          // before it is overwritten on the next line.
          var splitModeChanged = (!isFirstShow && !changeNew &&
            this.AllocationSplitMode != m_BEInputAllocation.AllocationSplitMode);
          // Setting the mode also switches which cache JournalNumberDictionary exposes.
          this.AllocationSplitMode = m_BEInputAllocation.AllocationSplitMode;
          // 配賦元設定枠による入力では、条件ダイアログからの入力はありえないので分岐処理を行う
          if (m_BEInputAllocation.AllocationBasisId != 0)
          {
            // A stored basis id builds rows from that basis. Otherwise one row per Bu of the
            // source Mgr is made.
            m_BEInputAllocation.DataList = this.ConvertAllocationBasisEntryToData();
          }
          else
          {
            m_BEInputAllocation.DataList = this.CreateInitialDataByAllocationSourceMgr();
          }

          // 伝票起票単位が変更された場合は伝票番号辞書を初期生成する
          if (splitModeChanged)
          {
            // The new mode's cache is derived from the other mode's cache, so rows keep matching
            // numbers after the switch.
            switch (m_BEInputAllocation.AllocationSplitMode)
            {
              case AllocationSplitMode.Mgr:
                this.InitializeJournalNumberDictionaryMgr();
                break;
              case AllocationSplitMode.Bu:
                this.InitializeJournalNumberDictionaryBu(m_BEInputAllocation.DataList);
                break;
              default:
                throw new TormetoException("想定していない伝票起票単位です。");
            }
          }

          // Rows are numbered with the default date, and only Monthly numbering or a Modify-state
          // cache hit assigns a number.
          m_BEInputAllocation.DataList.ForEach(
            data => this.SetJournalNumberToData(data, this.DefaultDate));

          // A fresh New-state slip is installed when nothing is loaded, the slip is read-only, or
          // changeNew or the first show applies. Otherwise only ModifiedEntity is replaced, so
          // SelectedEntity remains the loaded slip for Undo and change checks.
          if (this.State == JournalClientState.Default || !this.ModifiableEntity ||
              changeNew || isFirstShow)
          {
            this.MainForm.ChangeNewState();
            var entity = CreateCloneEntity(m_BEInputAllocation);
            this.SelectedEntity = entity;
            this.ModifiedEntity = this.CreateCloneEntity(m_BEInputAllocation);
            this.ModifiableEntity = (entity.SlipState == SlipState.Modifiable);
            this.SlipState = m_BEInputAllocation.SlipState;

            this.InitializeMainForm(this.ModifiedEntity);
            this.MainForm.ChangeControlsEnabled(true);

            this.BeginChanged();
            this.UndoState = false;
          }
          else
          {
            this.ModifiedEntity = this.CreateCloneEntity(m_BEInputAllocation);
            this.ModifiableEntity = (m_BEInputAllocation.SlipState == SlipState.Modifiable);
            this.SlipState = m_BEInputAllocation.SlipState;

            this.InitializeMainForm(this.ModifiedEntity);

            this.BeginChanged();
          }
          // IsInitializing is on during the recalculation and reset in finally, even if it throws.
          try
          {
            // 初期化中として配賦基準による配賦金額を再計算する
            this.IsInitializing = true;
            if (m_BEInputAllocation.AllocationBasisId != 0)
            {
              // Money is recalculated only when a stored basis supplied the rows.
              this.MainForm.OnReCalcAllocationMoney();
            }
          }
          finally
          {
            this.IsInitializing = false;
          }
          break;

        #endregion

        #region 検索・一覧再表示

        // 検索・一覧再表示
        case AllocationConditionTabPageName.Search:

          // ロック解除
          if (!this.UnLockCore())
          {
            // If releasing the current lock fails, the selected slip is not loaded.
            return false;
          }

          // 入力伝票Entityロード
          var result = CPJournalAllocationFactory.Create().Get(this.ClientInfo.CallerId, m_ConditionDialog.SelectedInputSlipAllocationId, false);
          // The chosen slip is fetched without a lock for read-only display.
          if (result.Status == BusinessStatus.Error)
          {
            TormetoBusinessErrorBox.Show(this.MainForm, result, this.MainForm.ProgramName);
            return false;
          }

          m_BEInputAllocation = result.Target;
          // The split mode follows the loaded slip before the number cache is rebuilt from it.
          this.AllocationSplitMode = m_BEInputAllocation.AllocationSplitMode;
          this.MainForm.ChangeReferState();

          // The slip is shown in Refer state with the state the server reported.
          UpdateActiveEntity(m_BEInputAllocation.Clone(), m_BEInputAllocation.SlipState);

          // Numbers from the loaded rows are cached so a later edit reuses them.
          this.SetJournalNumberToDictionary();

          // Slips that cannot be modified get a header label describing their state.
          if (result.Target.SlipState != SlipState.Modifiable)
          {
            this.SetHeaderLabelText(result.Target.SlipState);
          }

          // Controls are enabled only for a Modifiable slip.
          this.MainForm.ChangeControlsEnabled(
            result.Target.SlipState == SlipState.Modifiable);

          break;

        #endregion
        // Any tab other than condition input or search throws.
        default:
          throw new TormetoException("簡単配賦入力では使用しない条件指示です。");
      }

      // 抽出内容次第で変わるため再初期化をする
      InitializeHashSet();

      // The account set is rebuilt after either tab because the source tax class may have changed.
      return true;
    }

    /// <summary>
    /// 入力枠のデータから配賦設定のエントリを作成する
    /// </summary>
    private List<BEAllocationBasisEntry> ConvertDataToAllocationBasisEntry()
    {
      // Turns the form's rows into basis entries for the basis master screen.
      var dataList = this.MainForm.GetDataList();

      var dataDictionary = new Dictionary<MgrBuUniqueKey, List<BEInputSlipAllocationData>>();
      MgrBuUniqueKey uniqueKey = null;
      // Each row's single-side KmkId, HojoId and ShoId are set from the side the source slip uses,
      // and rows are grouped by Mgr/Bu key.
      dataList.ForEach(data =>
      {
        uniqueKey = this.CreateMgrBuUniqueKey(data.MgrId, data.BuId);

        switch (this.AllocationSourceDrCrMode)
        {
          case DrCrMode.Cr:
            data.KmkId = data.CrKmkId;
            data.HojoId = data.CrHojoId;
            data.ShoId = data.CrShoId;
            break;
          case DrCrMode.Dr:
            data.KmkId = data.DrKmkId;
            data.HojoId = data.DrHojoId;
            data.ShoId = data.DrShoId;
            break;
          default:
            throw new TormetoException("想定していない貸借区分が渡されました。");
        }

        if (dataDictionary.ContainsKey(uniqueKey))
        {
          dataDictionary[uniqueKey].Add(data);
        }
        else
        {
          dataDictionary.Add(uniqueKey, new List<BEInputSlipAllocationData> { data });
        }
      });

      // Each key gets one entry with no account carrying the first row's BuRatio, then one entry
      // per row with its KmkRatio. For example, key (1, A) with BuRatio 50 and accounts 10 and 11
      // at 60 and 40 gives (1,A,50), (1,A,10,60) and (1,A,11,40).
      var entryList = new List<BEAllocationBasisEntry>();
      foreach (var key in dataDictionary.Keys)
      {
        // 左端の事業者部門情報を登録する
        entryList.Add(new BEAllocationBasisEntry
        {
          MgrId = key.MgrId,
          BuId = key.BuId,
          ManualRatio = dataDictionary[key][0].BuRatio,
        });

        entryList.AddRange(dataDictionary[key].ConvertAll(data =>
        {
          return new BEAllocationBasisEntry
          {
            MgrId = key.MgrId,
            BuId = key.BuId,
            KmkId = data.KmkId,
            HojoId = data.HojoId,
            ShoId = data.ShoId,
            ManualRatio = data.KmkRatio
          };
        }));
      }

      return entryList;
    }

    /// <summary>
    /// 配賦元設定枠から入力枠を作成する
    /// </summary>
    /// <returns></returns>
    private List<BEInputSlipAllocationData> ConvertAllocationBasisEntryToData()
    {
      // Rebuilds grid rows from the stored basis named by AllocationBasisId. It is the reverse of
      // ConvertDataToAllocationBasisEntry.
      var dataList = new List<BEInputSlipAllocationData>();

      // 配賦設定を設定する
      var allocationBasisEntity = this.JournalMasters.GetAllocationBasis(
        m_BEInputAllocation.AllocationBasisId);

      // A missing basis or an empty entry list gives an empty row list.
      if (allocationBasisEntity == null ||
          allocationBasisEntity.AllocationBasisEntryList == null ||
          allocationBasisEntity.AllocationBasisEntryList.Count == 0)
      {
        return dataList;
      }

      var buRatioDictionary = new Dictionary<MgrBuUniqueKey, Decimal>();
      var dataDictionary =
        new Dictionary<MgrBuUniqueKey, List<BEAllocationBasisEntry>>();

      #region 配賦設定を辞書に格納

      MgrBuUniqueKey uniqueKey = null;
      // Entries are grouped by Mgr/Bu key. Entries with KmkId 0 supply the Bu ratio: their
      // ManualRatio for Manual bases, otherwise 0.
      allocationBasisEntity.AllocationBasisEntryList.ForEach(entry =>
      {
        uniqueKey = this.CreateMgrBuUniqueKey(entry.MgrId, entry.BuId);

        // 左端の部門の比率は事業情報行に転記する
        if (entry.KmkId == 0)
        {
          buRatioDictionary.Add(uniqueKey,
            m_BEInputAllocation.AllocationBasis == AllocationBasis.Manual ?
              entry.ManualRatio : 0m);
        }

        if (dataDictionary.ContainsKey(uniqueKey))
        {
          dataDictionary[uniqueKey].Add(entry);
        }
        else
        {
          dataDictionary.Add(uniqueKey,
            new List<BEAllocationBasisEntry> { entry });
        }
      });

      #endregion

      #region 辞書の情報を入力枠の行に設定する

      var lineNumber = 0;
      BEInputSlipAllocationData data = null;

      // Groups are turned into grid rows.
      foreach (var key in dataDictionary.Keys)
      {
        dataDictionary[key].ForEach(entry =>
        {
          // 科目行を持つ場合は科目の無い管理・部門行を登録しない
          if (dataDictionary[key].Count > 1 && entry.MgrId != 0 && entry.KmkId == 0)
          {
            // Inside a group with account entries, the entry without an account is not made a row
            // of its own. A header plus two account entries gives two rows.
            return;
          }

          // Each row starts with its key's Bu ratio. MatchBuId starts equal to BuId.
          data = new BEInputSlipAllocationData
          {
            MgrId = key.MgrId,
            BuId = key.BuId,
            MatchBuId = key.BuId,
            BuRatio = buRatioDictionary[key]
          };

          // Line numbers run 1, 2, 3 and so on across all groups.
          data.LineNumber = ++lineNumber;
          data.Summary = this.AllocationSourceSummary;
          data.DrTaxCalcMode = this.GetAllocationSourceTaxCalcMode(DrCrMode.Dr);
          data.CrTaxCalcMode = this.GetAllocationSourceTaxCalcMode(DrCrMode.Cr);

          // The source slip's own side takes the entry's account when it has one, and the source
          // account otherwise. The opposite side always copies the source slip. Tax classes on
          // both sides come from the source slip.
          switch (this.AllocationSourceDrCrMode)
          {
            case DrCrMode.Cr:
              if (entry.KmkId != 0)
              {
                data.CrKmkId = entry.KmkId;
                data.CrHojoId = entry.HojoId;
                data.CrShoId = entry.ShoId;
                data.CrTaxClassId = GetAllocationSourceTaxClassId(DrCrMode.Cr);
              }
              else
              {
                data.CrKmkId = m_BEInputAllocation.CrKmkId;
                data.CrHojoId = m_BEInputAllocation.CrHojoId;
                data.CrShoId = m_BEInputAllocation.CrShoId;
                data.CrTaxClassId = GetAllocationSourceTaxClassId(DrCrMode.Cr);
              }

              data.DrKmkId = m_BEInputAllocation.DrKmkId;
              data.DrHojoId = m_BEInputAllocation.DrHojoId;
              data.DrShoId = m_BEInputAllocation.DrShoId;
              data.DrTaxClassId = GetAllocationSourceTaxClassId(DrCrMode.Dr);
              break;
            case DrCrMode.Dr:
              if (entry.KmkId != 0)
              {
                data.DrKmkId = entry.KmkId;
                data.DrHojoId = entry.HojoId;
                data.DrShoId = entry.ShoId;
                data.DrTaxClassId = GetAllocationSourceTaxClassId(DrCrMode.Dr);
              }
              else
              {
                data.DrKmkId = m_BEInputAllocation.DrKmkId;
                data.DrHojoId = m_BEInputAllocation.DrHojoId;
                data.DrShoId = m_BEInputAllocation.DrShoId;
                data.DrTaxClassId = GetAllocationSourceTaxClassId(DrCrMode.Dr);
              }

              data.CrKmkId = m_BEInputAllocation.CrKmkId;
              data.CrHojoId = m_BEInputAllocation.CrHojoId;
              data.CrShoId = m_BEInputAllocation.CrShoId;
              data.CrTaxClassId = GetAllocationSourceTaxClassId(DrCrMode.Cr);
              break;

            default:
              throw new TormetoException("想定していない貸借区分です。");
          }

          // 手入力以外または比率が0%以外の場合に科目比率をセットする
          if ((m_BEInputAllocation.AllocationBasis != AllocationBasis.Manual ||
               (data.BuRatio != Decimal.Zero)) &&
              dataDictionary[key].Count > 1)
          {
            // KmkRatio is set only in groups with several entries, and for Manual bases only when
            // the Bu ratio is not zero. Manual bases take ManualRatio, and others take
            // CalculationRatio.
            data.KmkRatio = m_BEInputAllocation.AllocationBasis == AllocationBasis.Manual ?
                            entry.ManualRatio : entry.CalculationRatio;
          }

          if (!String.IsNullOrEmpty(m_BEInputAllocation.JournalSummary))
          {
            data.Summary = m_BEInputAllocation.JournalSummary;
          }

          dataList.Add(data);
        });
      }

      #endregion

      #region 計算による比率を設定する

      // 計算による比率を設定する
      if (m_BEInputAllocation.AllocationBasis != AllocationBasis.Manual &&
        (m_BEInputAllocation.CalcKmkId != 0 ||
         !String.IsNullOrEmpty(m_BEInputAllocation.CalculationCode)))
      {
        // For a calculated basis with an account or a code, ratios are computed now, and a service
        // error yields an empty row list.
        if (!this.DefineRatioByCalc(dataList, m_BEInputAllocation.AllocationBasis))
        {
          return new List<BEInputSlipAllocationData>();
        }
      }

      #endregion

      return dataList;
    }
    /// <summary>
    /// 明示的な操作で変更された管理を基に入力枠行情報を作成する
    /// </summary>
    /// <returns>入力枠行情報のリスト</returns>
    private List<BEInputSlipAllocationData> CreateInitialDataByAllocationSourceMgr()
    {
      // Builds the default rows from the source slip's Mgr.
      var dataList = new List<BEInputSlipAllocationData>();

      var mgrId = this.AllocationSourceMgrId;
      // The Bu list comes from the lookup built by LoadMaster, so it is null before that or when
      // Bu management is off.
      var buList = this.GetBuListByMgrId(mgrId);
      // 個別管理の場合に事業部に部門が無い場合は配賦が行えないため無処理
      if (this.Comp.BuManageMode != BuManageMode.NotManage)
      {
        // Under Bu management a Mgr with no Bus produces no rows.
        if (buList == null || buList.Count == 0) { return dataList; }
      }

      var buIdList = new List<Int32>();
      // Without Bu management a single row with Bu 0 is made. Otherwise there is one row per Bu of
      // the Mgr, in list order.
      if (this.Comp.BuManageMode == BuManageMode.NotManage)
      {
        // 会計単位では初期生成は無部門で行う
        buIdList.Add(0);
      }
      else
      {
        // 個別管理の時は事業にぶら下がる部門分のデータを作る
        buIdList.AddRange(buList.Select(bu => bu.Id).ToList());
      }

      var lineNumber = 0;
      // Rows are numbered from 1 in the order their Bus were listed.
      buIdList.ForEach(id =>
      {
        var data = this.CreateInputSlipAllocationData(mgrId, id);
        data.LineNumber = ++lineNumber;
        dataList.Add(data);
      });

      return dataList;
    }

    /// <summary>
    /// 入力枠行情報を作成する
    /// </summary>
    /// <param name="mgrId">事業者id</param>
    /// <param name="buId">部門id</param>
    /// <returns>入力枠行情報</returns>
    private BEInputSlipAllocationData CreateInputSlipAllocationData(Int32 mgrId, Int32 buId)
    {
      // Each new row copies the summary and both sides' tax calculation modes from the source
      // slip.
      var data = new BEInputSlipAllocationData
      {
        MgrId = mgrId,
        BuId = buId,
        MatchBuId = buId,
        Summary = this.AllocationSourceSummary,
        DrTaxCalcMode = this.GetAllocationSourceTaxCalcMode(DrCrMode.Dr),
        CrTaxCalcMode = this.GetAllocationSourceTaxCalcMode(DrCrMode.Cr)
      };

      // 貸借区分に応じて科目情報をセットする
      switch (this.AllocationSourceDrCrMode)
      {
        // Both cases copy both sides from the source slip. DrCrMode only decides whether an
        // unexpected value throws.
        case DrCrMode.Cr: // 貸方起票
        {
          data.CrKmkId = m_BEInputAllocation.CrKmkId;
          data.CrHojoId = m_BEInputAllocation.CrHojoId;
          data.CrShoId = m_BEInputAllocation.CrShoId;
          data.CrTaxClassId = GetAllocationSourceTaxClassId(DrCrMode.Cr);
          data.DrKmkId = m_BEInputAllocation.DrKmkId;
          data.DrHojoId = m_BEInputAllocation.DrHojoId;
          data.DrShoId = m_BEInputAllocation.DrShoId;
          data.DrTaxClassId = GetAllocationSourceTaxClassId(DrCrMode.Dr);
          break;
        }
        case DrCrMode.Dr: // 借方起票
        {
          data.DrKmkId = m_BEInputAllocation.DrKmkId;
          data.DrHojoId = m_BEInputAllocation.DrHojoId;
          data.DrShoId = m_BEInputAllocation.DrShoId;
          data.DrTaxClassId = GetAllocationSourceTaxClassId(DrCrMode.Dr);
          data.CrKmkId = m_BEInputAllocation.CrKmkId;
          data.CrHojoId = m_BEInputAllocation.CrHojoId;
          data.CrShoId = m_BEInputAllocation.CrShoId;
          data.CrTaxClassId = GetAllocationSourceTaxClassId(DrCrMode.Cr);
          break;
        }
        default:
          throw new TormetoException("想定していない貸借区分です。");
      }

      return data;
    }

    /// <summary>
    /// 仕訳伝票を起動する
    /// </summary>
    public void LaunchJournalSearch()
    {
      // The public overload opens the search for the currently loaded slip.
      this.LaunchJournalSearch(this.SelectedEntity.Id);
    }

    /// <summary>
    /// 仕訳伝票を起動する
    /// </summary>
    private void LaunchJournalSearch(Int32 id)
    {
      // The search screen receives a one-element id list, and a launch failure only shows a
      // message.
      var idList = new BEJournalAllocationIdList
      {
        JournalAllocationIdList = new List<Int32> { id }
      };

      var launchResult = this.ClientInfo.LaunchClient("A2A0", idList, true);
      if (launchResult != ClientLaunchResult.Success)
      {
        TormetoMessageBox.ShowLaunchResult(this.MainForm, launchResult, this.MainForm.ProgramName);
      }
    }

    #region 配賦入力科目抽出

    /// <summary>
    /// 配賦入力伝票Entityのマスタ情報を更新します
    /// </summary>
    /// <param name="inputAllocation">配賦入力伝票Entity</param>
    private void UpdateInputAllocationByMasters(BEInputAllocation inputAllocation)
    {
      // 削除されている、参照権限が無い、ログイン事業者権限により参照不可 を全て考慮して無効化を行う
      if (this.JournalMasters.GetMgr(inputAllocation.MgrId) == null)
      {
        // Ids whose master no longer resolves are set to 0. A missing account also clears its Hojo
        // and Sho, and a missing Hojo also clears its Sho.
        inputAllocation.MgrId = 0;
      }

      if (this.JournalMasters.GetKmk(inputAllocation.DrKmkId) == null)
      {
        inputAllocation.DrKmkId = 0;
        inputAllocation.DrHojoId = 0;
        inputAllocation.DrShoId = 0;
      }

      if (JournalMasters.GetHojo(inputAllocation.DrHojoId) == null)
      {
        inputAllocation.DrHojoId = 0;
        inputAllocation.DrShoId = 0;
      }

      if (JournalMasters.GetHojo(inputAllocation.DrShoId) == null)
      {
        inputAllocation.DrShoId = 0;
      }

      if (JournalMasters.GetKmk(inputAllocation.CrKmkId) == null)
      {
        inputAllocation.CrKmkId = 0;
        inputAllocation.CrHojoId = 0;
        inputAllocation.CrShoId = 0;
      }

      if (JournalMasters.GetHojo(inputAllocation.CrHojoId) == null)
      {
        inputAllocation.CrHojoId = 0;
        inputAllocation.CrShoId = 0;
      }

      if (JournalMasters.GetHojo(inputAllocation.CrShoId) == null)
      {
        inputAllocation.CrShoId = 0;
      }

      // A calculation account that no longer resolves clears all three calculation ids and turns
      // the basis into Manual.
      if (inputAllocation.CalcKmkId != 0 && JournalMasters.GetTrialBalanceBase(
        inputAllocation.CalcKmkId, inputAllocation.CalcHojoId, inputAllocation.CalcShoId) == null)
      {
        inputAllocation.CalcKmkId = 0;
        inputAllocation.CalcHojoId = 0;
        inputAllocation.CalcShoId = 0;
        inputAllocation.AllocationBasis = AllocationBasis.Manual;
      }

      // An unresolved calculation code is cleared and the basis becomes Manual as well.
      if (!String.IsNullOrEmpty(inputAllocation.CalculationCode) &&
        JournalMasters.GetTrialBalanceBase(inputAllocation.CalculationCode) == null)
      {
        inputAllocation.CalculationCode = String.Empty;
        inputAllocation.AllocationBasis = AllocationBasis.Manual;
      }

      // 削除した管理の行情報を削除して、部門のマスタ情報を配賦入力伝票の配賦元情報を更新する
      inputAllocation.DataList.RemoveAll(data =>
      {
        // Rows whose Mgr no longer resolves are removed. Every other row is cleaned by
        // UpdateInputAllocationDataByMasters.
        if (this.JournalMasters.GetMgr(data.MgrId) == null)
        {
          return true;
        }

        this.UpdateInputAllocationDataByMasters(data);
        return false;
      });
    }
    /// <summary>
    /// 配賦入力データのマスタ情報を更新します
    /// </summary>
    /// <param name="data">配賦入力伝票データ</param>
    private void UpdateInputAllocationDataByMasters(BEInputSlipAllocationData data)
    {
      // 会計単位となっている場合に無視をする
      if (this.Comp.BuManageMode != BuManageMode.NotManage)
      {
        // Under Bu management a row whose Bu is gone drops to Bu 0 with both ratios zeroed.
        // MatchBuId is checked separately.
        if (this.JournalMasters.GetBu(data.BuId) == null)
        {
          data.BuId = 0;
          data.BuRatio = Decimal.Zero;
          data.KmkRatio = Decimal.Zero;
        }

        if (this.JournalMasters.GetBu(data.MatchBuId) == null)
        {
          data.MatchBuId = 0;
        }
      }

      // Unlike the header, a missing row account also clears that side's tax class.
      if (this.JournalMasters.GetKmk(data.DrKmkId) == null)
      {
        data.DrKmkId = 0;
        data.DrHojoId = 0;
        data.DrShoId = 0;
        data.DrTaxClassId = 0;
      }

      if (JournalMasters.GetHojo(data.DrHojoId) == null)
      {
        data.DrHojoId = 0;
        data.DrShoId = 0;
      }

      if (JournalMasters.GetHojo(data.DrShoId) == null)
      {
        data.DrShoId = 0;
      }

      if (this.JournalMasters.GetKmk(data.CrKmkId) == null)
      {
        data.CrKmkId = 0;
        data.CrHojoId = 0;
        data.CrShoId = 0;
        data.CrTaxClassId = 0;
      }

      if (JournalMasters.GetHojo(data.CrHojoId) == null)
      {
        data.CrHojoId = 0;
        data.CrShoId = 0;
      }

      if (JournalMasters.GetHojo(data.CrShoId) == null)
      {
        data.CrShoId = 0;
      }
    }

    /// <summary>
    /// 科目抽出結果を初期生成する
    /// </summary>
    private void InitializeHashSet()
    {
      // The source side's tax class selects which accounts are valid.
      var taxClass = this.JournalMasters.GetTaxClass(
        this.GetAllocationSourceTaxClassId(this.AllocationSourceDrCrMode));
      // If that tax class does not resolve, the method returns before clearing, so the previous
      // set stays in use.
      if (taxClass == null) { return; }

      // 科目辞書の作成
      this.KmkIdHashSet.Clear();
      // The set is rebuilt from the filtered accounts whose combination with the tax class passes
      // ValidateKmkTaxClassCombination.
      this.JournalMasters.GetFilteredKmkList().ForEach(kmk =>
      {
        if (JournalCommonTools.ValidateKmkTaxClassCombination(kmk, taxClass,
          this.ClientInfo.Collation))
        {
          KmkIdHashSet.Add(kmk.Id);
        }
      });
    }

    #endregion

    #region 拡張検索

    /// <summary>
    /// 配賦元検索条件
    /// </summary>
    BEInputSlipAllocationCondition m_SearchCondition;

    /// <summary>
    /// 検索ボタン押下時のイベントです。
    /// </summary>
    /// <param name="sender">イベントソース</param>
    /// <param name="e">イベント引数</param>
    void ConditionDialog_OnBeginSerch(object sender, OnBeginSerchEventArgs e)
    {
      // The two period bounds from InitSearchCondition are overwritten in place.
      m_SearchCondition.DateCollection[0] = e.FindCondition.CalcDateFrom;
      m_SearchCondition.DateCollection[1] = e.FindCondition.CalcDateTo;
      
      // The search is limited to SimpleAllocation slips. A Mgr id of 0 sets its operator to None,
      // so that filter is dropped.
      m_SearchCondition.MgrId = e.FindCondition.MgrCondition.MgrId;
      m_SearchCondition.InputProgramClass = InputProgramClass.SimpleAllocation;
      m_SearchCondition.InputProgramClassOperator = WhereQueryOperator.IsEqual;
      if (m_SearchCondition.MgrId == 0)
      {
        m_SearchCondition.MgrIdOperator = WhereQueryOperator.None;
      }

      // The same zero check drops the account, Hojo, Sho and basis filters when they are not set.
      m_SearchCondition.KmkId = e.FindCondition.Kmk1;
      if (m_SearchCondition.KmkId == 0)
      {
        m_SearchCondition.KmkIdOperator = WhereQueryOperator.None;
      }
      m_SearchCondition.HojoId = e.FindCondition.Hojo1;
      if (m_SearchCondition.HojoId == 0)
      {
        m_SearchCondition.HojoIdOperator = WhereQueryOperator.None;
      }
      m_SearchCondition.ShoId = e.FindCondition.Sho1;
      if (m_SearchCondition.ShoId == 0)
      {
        m_SearchCondition.ShoIdOperator = WhereQueryOperator.None;
      }
      m_SearchCondition.AllocationBasisId = e.FindCondition.AllocationBasis;
      if (m_SearchCondition.AllocationBasisId == 0)
      {
        m_SearchCondition.AllocationBasisIdOperator = WhereQueryOperator.None;
      }

      // A non-empty summary is matched with Contain. An empty one drops the filter.
      m_SearchCondition.Summary = e.FindCondition.Rem;
      m_SearchCondition.SummaryOperator = string.IsNullOrEmpty(m_SearchCondition.Summary) ?
        WhereQueryOperator.None : WhereQueryOperator.Contain;

      // A search error is shown over the condition dialog, and no list items are added.
      var findResult = CPJournalAllocationFactory.Create().Find(this.ClientInfo.CallerId, m_SearchCondition);
      if (findResult.Status == BusinessStatus.Error)
      {
        TormetoBusinessErrorBox.Show(m_ConditionDialog, findResult, this.MainForm.ProgramName);
        return;
      }

      var existsItem = false;
      // Only results whose Mgr, Bu and account masters are all unlocked, and whose account
      // resolves, are listed.
      if (findResult.Target.Count >= 1)
      {
        findResult.Target.ForEach(target =>
        {
          if (target.MgrLockType == MasterLockType.None &&
            target.BuLockType == MasterLockType.None &&
            target.KmkLockType == MasterLockType.None)
          {
            // The date text follows the company's calendar mode, Western or Japanese era.
            var date = this.Comp.KoyomiMode == KoyomiMode.Seireki ?
              target.Date.ToSeirekiString("{0:yyyy}年{0,2:%M}月{0,2:%d}日") :
              target.Date.ToWarekiString("{0:%g}{0,2:%y}年{0,2:%M}月{0,2:%d}日");
            // A basis id not in the list shows as an empty name.
            var allocationBasis = this.AllocationBasisList.Find(basis =>
            {
              return basis.Id == target.AllocationBasisId;
            });
            var allocationBasisName = allocationBasis != null ? allocationBasis.Name : string.Empty;
            var kmk = JournalMasters.GetKmk(target.KmkId, false);
            if (kmk == null) { return; }

            // The sort item keeps the raw date and names, so the list can sort on values rather
            // than display text.
            var sortItem = new InputSlipAllocationSortItem(target.Date, allocationBasisName,
              kmk.Name, target.Summary, string.Empty, target.FundTradeMode);

            // 表示項目を作成
            var itemText = new List<string>
            {
              date, allocationBasisName, kmk.Name, target.Summary
            };

            // Each item carries the slip id, which the search tab later loads as
            // SelectedInputSlipAllocationId.
            m_ConditionDialog.AddSearchResultListItem(itemText.ToArray(),
              new InputSlipAllocationInfo(target.Id, sortItem));
            existsItem = true;
          }
        });

      }

      // The message is shown when nothing was listed, including when every result was filtered
      // out.
      if (!existsItem)
      {
        TormetoMessageBox.ShowInformation(m_ConditionDialog,
          "条件にあったデータはありません。",
          m_ConditionDialog.Text);
      }

    }

    #endregion

    /// <summary>
    /// BSに該当する科目か取得する
    /// </summary>
    /// <param name="kmkId">科目id</param>
    /// <returns>BS科目か</returns>
    private Boolean IsBSKmk(Int32 kmkId)
    {
      // Id 0 and unknown accounts count as not BS.
      if (kmkId == 0) { return false; }

      var kmk = JournalMasters.GetKmk(kmkId, false);
      if (kmk == null) { return false; }
      return kmk.IsBS(this.Comp.ProductType);
    }

    #region 配賦設定枠関連

    /// <summary>
    /// 配賦設定枠の事業部から配下の部門リストを取得する
    /// </summary>
    /// <param name="mgrId">事業部id</param>
    /// <returns>事業部配下の部門リスト</returns>
    public List<BEBu> GetBuListByMgrId(Int32 mgrId)
    {
      // Returns null when Bu management is off, the lookup has not been built, the Mgr id is 0, or
      // the Mgr has no Bus.
      return (this.Comp.BuManageMode != BuManageMode.NotManage && m_BuListDictionary_MgrId != null &&
          mgrId != 0 && m_BuListDictionary_MgrId.ContainsKey(mgrId)) ?
        m_BuListDictionary_MgrId[mgrId] : null;
    }
    /// <summary>
    /// 事業部配下部門辞書
    /// </summary>
    Dictionary<Int32, List<BEBu>> m_BuListDictionary_MgrId;

    /// <summary>
    /// 配賦設定枠の事業部配下の部門を滞留させるHashSetのキーを取得する
    /// </summary>
    /// <param name="mgrId">事業部id</param>
    /// <param name="buId">部門id</param>
    /// <returns>配賦設定枠の事業部配下の部門を滞留させるHashSetのキー</returns>
    public MgrBuUniqueKey CreateMgrBuUniqueKey(Int32 mgrId, Int32 buId)
    {
      // Without Bu management the Bu id is always 0, so Mgr/Bu keys collapse to one key per Mgr.
      return new MgrBuUniqueKey(mgrId,
        this.Comp.BuManageMode != BuManageMode.NotManage ? buId : 0);
    }

    #endregion

    #region 排他ロック関連

    /// <summary>
    /// 排他情報リスト
    /// </summary>
    List<BEExclusiveRecord> m_ExclusiveRecordList;

    /// <summary>
    /// 最終更新日を更新する
    /// </summary>
    private void SetUpdateTime()
    {
      // Copies update times from the loaded rows into the edited rows before Modify. If either
      // entity uses Mgr mode, times are matched by MgrId, otherwise by BuId, and the first loaded
      // row for each id wins.
      var updateTimeDictionary = new Dictionary<Int32, DateTime>();
      // Both会計単位
      if (this.SelectedEntity.AllocationSplitMode == AllocationSplitMode.Mgr ||
          this.ModifiedEntity.AllocationSplitMode == AllocationSplitMode.Mgr)
      {
        this.SelectedEntity.DataList.ForEach(data =>
        {
          if (!updateTimeDictionary.ContainsKey(data.MgrId))
          {
            updateTimeDictionary.Add(data.MgrId, data.UpdateTime);
          }
        });

        // Edited rows whose Mgr has no loaded row, such as newly added Mgrs, keep their own time.
        this.ModifiedEntity.DataList.ForEach(target =>
        {
          if (updateTimeDictionary.ContainsKey(target.MgrId))
          {
            target.UpdateTime = updateTimeDictionary[target.MgrId];
          }
        });
        return;
      }
      // Both事業単位
      this.SelectedEntity.DataList.ForEach(data =>
      {
        if (!updateTimeDictionary.ContainsKey(data.BuId))
        {
          updateTimeDictionary.Add(data.BuId, data.UpdateTime);
        }
      });

      // The Bu-mode path matches by BuId in the same way as the Mgr-mode path above.
      this.ModifiedEntity.DataList.ForEach(target =>
      {
        if (updateTimeDictionary.ContainsKey(target.BuId))
        {
          target.UpdateTime = updateTimeDictionary[target.BuId];
        }
      });
    }
    #endregion

    #region IDisposable メンバ

    /// <summary>
    /// Only the condition dialog is released. It is set to null so a second Dispose does nothing.
    /// </summary>
    private void Dispose(Boolean disposing)
    {
      if (disposing)
      {
        if (m_ConditionDialog != null)
        {
          m_ConditionDialog.Dispose();
          m_ConditionDialog = null;
        }
      }
    }

    /// <summary>
    /// Finalization is suppressed because all cleanup has already run here.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
    #endregion
  }
}
