/*
 * Drives a screen that lists imported deal records, lets the user build journal rows for each one,
 * and transfers the chosen rows as journal slips. At startup, LoadMustMasters, PreLoad and
 * LoadCore fill the master caches, build the shared DataSource and JournalMasters, set default
 * search ranges and read the profile settings. CallsBCCalculate then fetches deal records or
 * duplicate candidates, and ReflectedViewDocument pushes them into the view along with fresh
 * master dictionaries. For a selected deal, GetInputSlip loads the saved journal rows, reshapes
 * them through ChangeInputValue or CreateDealReceivedJournalList, adds consumption tax rows and
 * pads the list with blank rows. CheckBeforeTransfer validates every selected deal and collects
 * the rows to send, and Transfer then numbers those rows into slips; DataSource, JournalMasters
 * and TransferSettingParams are shared across all these steps, so the masters must be loaded
 * before any row is built.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Acc.UIParts.Dialogs.AccEvidencePreviewDialog;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.ClientProxy;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.EDocIntegration;
using TORMETO.UITools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValidateTaxClassBeforeEffectuation = TORMETO.Acc.ClCommon.IValidateTaxClassBeforeEffectuation;
using ValidateTaxClassAfterEffectuation = TORMETO.Acc.ClCommon.IValidateTaxClassAfterEffectuation;
using ValidateInvoiceTaxClassBeforeEffectuation = TORMETO.Acc.ClCommon.InvoiceTaxClassValidator.IValidateInvoiceTaxClassBeforeEffectuation;
using ValidateInvoiceTaxClassAfterEffectuation = TORMETO.Acc.ClCommon.IValidateInvoiceTaxClassAfterEffectuation;

namespace TORMETO.Acc.Client.Journal.AI40
{
    /// <summary>
    /// Extends ReportOutputControllerBaseEx with the deal-to-journal workflow. CallerId,
    /// ClientInfo, Condition, ConditionData, XComp and the master caches come from the base class,
    /// and the constructor gives each cache a fresh CachedList.
    /// </summary>
    internal class ReportController : ReportOutputControllerBaseEx
    {
        #region private

        /// <summary>
        /// Holds the deal initial settings last read by FindBEDealInitialSetting. GetSummaryText
        /// and ShowEvidenceDialog read its item and remark settings, so FindBEDealInitialSetting
        /// must have run before either is used; until then this is the empty instance made in the
        /// constructor.
        /// </summary>
        private BEDealInitialSetting m_BEDealInitialSetting;
        /// <summary>
        /// Holds the item settings whose DisplayMode is set, sorted by Priority; only
        /// FindBEDealInitialSetting replaces this list.
        /// </summary>
        private List<BEDealItemSetting> m_DealItems;
        /// <summary>
        /// Backing field of State; nothing else in this class reads or writes it.
        /// </summary>
        private JournalClientState m_State;
        /// <summary>
        /// Holds the exclusive lock taken by LockAreaUser and released by UnlockAreaUser; null
        /// means no lock is held. If an unlock call fails the record is kept, so the next
        /// UnlockAreaUser tries again.
        /// </summary>
        private BEExclusiveRecord m_ExclusiveRecord;
        /// <summary>
        /// Keeps one label dialog between calls; ShowLabelDialog disposes the previous instance
        /// before it creates a new one.
        /// </summary>
        private AccLabelDialog m_LabelDialog;
        /// <summary>
        /// Keeps one evidence viewer across selections; ShowEvidenceDialog reuses it while it is
        /// not disposed, and DisposeEvidenceDialog releases it.
        /// </summary>
        private AccEvidenceDialog m_EvidenceDlg;

        /// <summary>
        /// Result flags of CheckInputBeforeTransfer. Input and Money are returned on their own and
        /// end the check at once. The other four bits are warnings that can be OR-ed together, and
        /// CheckBeforeTransfer turns them into one confirmation question.
        /// </summary>
        [Flags]
        internal enum ErrorTypeFlags
        {
            None = 0x00,
            Input = 0x01,
            Money = 0x02,
            BeforeEnforcementTax = 0x04,
            AfterEndTax = 0x08,
            BeforeEnforcementInvoiceTax = 0x10
            , InvoiceTaxValidate = 0x20
        }

        #endregion

        /// <summary>
        /// Holds the Kmk, Bu, tax class and other masters used while rows are built. LoadCore
        /// creates it and UpdateMastersInDataSource refills it from DataSource.
        /// </summary>
        public Masters JournalMasters { get; set; }
        /// <summary>
        /// Shared state for building rows: the current masters, the log-on user, that user's
        /// initial Bu and the MgrId given to new rows. GetInputSlip sets MgrId before rows are
        /// created, and AdjustJournalsBu falls back to it for rows that have no MgrId.
        /// </summary>
        public ClientDataSource DataSource { get; set; }
        public CachedList<BEAuto> AutoList { get; set; }
        public CachedList<BEInitialBu> InitialBuList { get; set; }
        /// <summary>
        /// Casts the base form to this screen's MainForm, which supplies ListMode, the selected
        /// list item and the splitter and icon updates.
        /// </summary>
        private MainForm MainForm => (MainForm)base.MainForm;
        public string ProgramName => base.ClientInfo.Caption;
        public JournalClientState State
        {
            get
            {
                return this.m_State;
            }
            set
            {
                this.m_State = value;
            }
        }
        public SlipState SlipState { get; set; }
        /// <summary>
        /// Composite format string whose {0} receives the name of the missing item, such as the
        /// validator's error item or the debit account name passed by CheckBeforeTransfer.
        /// </summary>
        private readonly string m_InputErrorMessage = "正しく仕訳入力されていない明細が実行対象となっています。" + Environment.NewLine + "{0}を入力してください。";
        public bool IsKickFromViewList { get; set; }
        public List<int> ViewListPoint { get; set; }
        /// <summary>
        /// Header rows and their check states. After a condition search in deal list mode,
        /// ReflectedViewDocument shows this list again; in the other modes it reads only the check
        /// states from it.
        /// </summary>
        public List<BETransferImplementHeader> TransferImplementHeaderListCopy { get; set; }
        /// <summary>
        /// Header states collected in duplicate list mode. ReflectedViewDocument copies State,
        /// UpdateTime and Checked from here into the entries of TransferImplementHeaderListCopy
        /// with the same header Id, then replaces this list with an empty one.
        /// </summary>
        public List<BETransferImplementHeader> TransferImplementHeaderListDuplicateData { get; set; }
        public bool IsLineDeleteByConfirming { get; set; }
        /// <summary>
        /// Journal rows already loaded, keyed by deal id. CheckBeforeTransfer reads from here
        /// instead of the server when an id is present, and CallsBCCalculate clears it on a refresh
        /// in deal list mode.
        /// </summary>
        public Dictionary<int, List<BEDealReceivedJournal>> InputSlipDataListDictionary { get; set; } = new Dictionary<int, List<BEDealReceivedJournal>>();
        /// <summary>
        /// Holds the aggregation, slip date and check options that LoadProfileForTransferSetting
        /// reads and SaveProfile writes. Its DealDataSimpleDictinary maps each selected deal id to
        /// its date, number and list index for CheckBeforeTransfer and Transfer.
        /// </summary>
        public TransferSettingParams TransferSettingParams { get; private set; } = new TransferSettingParams();
        /// <summary>
        /// Either Refresh or Condition. CallsBCCalculate and ReflectedViewDocument use it to decide
        /// whether caches are cleared and whether check states carry over.
        /// </summary>
        public CurrentOperation CurrentOperation { get; set; }
        public int SelectJournalSplitterDistance { get; set; }
        /// <summary>
        /// Creates empty master caches. AutoList and InitialBuList get Retrieve handlers that fill
        /// them from the server. GetMasterList and RefreshMasters both use every list created here,
        /// so each must be set before either runs.
        /// </summary>
        public ReportController(MainForm mainForm, IContainer container)
            : base(mainForm, container)
        {
            base.BEMgrList = new CachedList<BEMgr>();
            base.BEBuList = new CachedList<BEBu>();
            base.BEKmkList = new CachedList<BEKmk>();
            base.BEHojoSimpleList = new CachedList<BEHojoSimple>();
            base.BETaxClassList = new CachedList<BETaxClass>();
            base.BEAreaUserList = new CachedList<BEAreaUser>();
            base.BELabelList = new CachedList<BELabel>();
            base.BERemList = new CachedList<BERem>();
            base.BEBuGroupList = new CachedList<BEBuGroup>();
            TransferImplementHeaderListCopy = new List<BETransferImplementHeader>();
            TransferImplementHeaderListDuplicateData = new List<BETransferImplementHeader>();
            ViewListPoint = new List<int>();
            m_DealItems = new List<BEDealItemSetting>();
            this.m_BEDealInitialSetting = new BEDealInitialSetting();
            AutoList = new CachedList<BEAuto>();
            AutoList.Retrieve += Auto_Retrieve;
            InitialBuList = new CachedList<BEInitialBu>();
            InitialBuList.Retrieve += InitialBu_Retrieve;

            base.BEInTranNameList = new CachedList<BEInTranName>();
        }
        /// <summary>
        /// These factory overrides build the dialogs and documents for the base class; only the
        /// condition dialog and the view document are types specific to this screen.
        /// </summary>
        protected override ReportConditionDialogBaseEx CreateConditonDialog()
        {
            return new ConditionDialog(this);
        }
        protected override ReportOutputConditionDialogBaseEx CreateOutputConditonDialog()
        {
            return new ReportOutputConditionDialogBaseEx();
        }
        protected override ReportOutputDocumentBase CreateOutputDocument()
        {
            return new ReportOutputDocumentBase();
        }
        protected override IAccViewDocument CreateViewDocument()
        {
            return new ViewDocument();
        }
        /// <summary>
        /// Fills AutoList from the server with ByCache set. When the call fails, Items is left
        /// unset and the failing result is handed back through args.Result.
        /// </summary>
        private void Auto_Retrieve(object sender, CachedListEventArgs<BEAuto> args)
        {
            args.Result = CPAutoFactory.Create().Find(base.CallerId, new BEAutoCondition { ByCache = true });
            if (args.Result.Status == BusinessStatus.Succeed)
            {
                args.Items = ((BusinessEntityResult<List<BEAuto>>)args.Result).Target;
            }
        }
        /// <summary>
        /// Follows the same pattern for the initial Bu list, with no search condition.
        /// </summary>
        private void InitialBu_Retrieve(object sender, CachedListEventArgs<BEInitialBu> args)
        {
            args.Result = CPInitialBuFactory.Create().Find(base.CallerId, null);
            if (args.Result.Status == BusinessStatus.Succeed)
            {
                args.Items = ((BusinessEntityResult<List<BEInitialBu>>)args.Result).Target;
            }
        }
        /// <summary>
        /// Runs the base load first, then syncs the area-user cache on the server, the local
        /// area-user list and the label list, in that order. The first error is shown and ends
        /// loading with false.
        /// </summary>
        protected override bool LoadMustMasters()
        {
            base.LoadMustMasters();

            var areaUserSyncResult = CPAreaUserFactory.Create().SyncCache(CallerId);
            if (areaUserSyncResult.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(MainForm, areaUserSyncResult, Caption);
                return false;
            }

            var beAreaUserListResult = BEAreaUserList.Sync();
            if (beAreaUserListResult.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(MainForm, beAreaUserListResult, Caption);
                return false;
            }

            var beLabelListResult = BELabelList.Sync();
            if (beLabelListResult.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(MainForm, beLabelListResult, Caption);
                return false;
            }

            return true;
        }

        /// <summary>
        /// On initialization, asks the base class to sync six master caches; later syncs request
        /// none.
        /// </summary>
        protected override SyncCacheMasterFlags GetSyncCacheMasterFlags(bool isInitialize)
        {
            if (isInitialize)
            {
                return SyncCacheMasterFlags.Comp | SyncCacheMasterFlags.Mgr | SyncCacheMasterFlags.Kmk | SyncCacheMasterFlags.Hojo | SyncCacheMasterFlags.TaxClass | SyncCacheMasterFlags.Rem;
            }
            return SyncCacheMasterFlags.None;
        }
        /// <summary>
        /// Returns the lists the base class loads: empty unless initializing, otherwise the same
        /// twelve lists that RefreshMasters syncs in full.
        /// </summary>
        protected override List<ICachedList> GetMasterList(bool isInitialize)
        {
            List<ICachedList> masterList = new List<ICachedList>();

            if (!isInitialize) return masterList;
            masterList.Add(BEAreaUserList);
            masterList.Add(base.BEMgrList);
            masterList.Add(base.BEBuList);
            masterList.Add(base.BEBuGroupList);
            masterList.Add(base.BEKmkList);
            masterList.Add(base.BEHojoSimpleList);
            masterList.Add(base.BETaxClassList);
            masterList.Add(BELabelList);
            masterList.Add(BEInTranNameList);
            masterList.Add(BERemList);
            masterList.Add(AutoList);
            masterList.Add(InitialBuList);

            return masterList;
        }
        /// <summary>
        /// IsGetAllAreaUsers is set before the base preload runs, so the base class sees the flag.
        /// </summary>
        protected override bool PreLoad()
        {
            base.IsGetAllAreaUsers = true;
            return base.PreLoad();
        }
        /// <summary>
        /// Stops with a message, closes the screen and returns false when there is no log-on user.
        /// Otherwise it builds JournalMasters and a DataSource bound to that user and their initial
        /// Mgr, sets the default date and money ranges on the search condition, reads the profile
        /// settings and clears the evidence temp folder before the base load.
        /// </summary>
        protected override bool LoadCore()
        {
            BEAreaUser logOnUser = base.GetLogOnUser;
            if (logOnUser == null)
            {
                TormetoMessageBox.ShowExclamation(this.MainForm, "起動ユーザーの取得に失敗しました。", base.ClientInfo.Caption);
                this.Close();
                return false;
            }
            JournalMasters = new Masters(this.ClientInfo);
            DataSource = new ClientDataSource(base.ClientInfo)
            {
                MgrId = logOnUser.InitMgrId,
                LogOnUser = logOnUser
            };

            // When DatePeriodFrom is set, the lower bound becomes the earlier of one year ago and
            // the company start date. For example, with a start date three months back, one year
            // ago is earlier and becomes the bound. When the flag is off the bound is the minimum
            // date.
            if (Condition.DealDataCondition.DatePeriodFrom) // 取得日
            {
                //１年前
                var yearEarlierDate = IntDate.Today.AddYears(-1);
                if (yearEarlierDate < ConditionData.Comp.StartDate)
                {
                    Condition.DealDataCondition.DateFrom = yearEarlierDate;
                }
                else
                {
                    Condition.DealDataCondition.DateFrom = ConditionData.Comp.StartDate;
                }
            }
            else
            {
                Condition.DealDataCondition.DateFrom = IntDate.MinDate;
            }

            // The upper bound is now when DatePeriodTo is set, and the maximum date otherwise.
            Condition.DealDataCondition.DateTo = Condition.DealDataCondition.DatePeriodTo ? (IntDate)DateTime.Now : IntDate.MaxDate;

            // Applies the same rule to the import date range, using the ImportDateTimePeriod
            // flags.
            if (Condition.DealDataCondition.ImportDateTimePeriodFrom) // 完了日
            {
                //１年前
                var yearEarlierDate = IntDate.Today.AddYears(-1);
                if (yearEarlierDate < ConditionData.Comp.StartDate)
                {
                    Condition.DealDataCondition.ImportDateTimeFrom = yearEarlierDate;
                }
                else
                {
                    Condition.DealDataCondition.ImportDateTimeFrom = ConditionData.Comp.StartDate;
                }
            }
            else
            {
                Condition.DealDataCondition.ImportDateTimeFrom = IntDate.MinDate;
            }

            Condition.DealDataCondition.ImportDateTimeTo = Condition.DealDataCondition.ImportDateTimePeriodTo ? (IntDate)DateTime.Now : IntDate.MaxDate;

            // Sets the default money range of the search condition; SetLaunchByClientCondition
            // overwrites both bounds when another client launches the screen.
            Condition.DealDataCondition.MoneyFrom = new decimal(-9999999999);
            Condition.DealDataCondition.MoneyTo = new decimal(99999999999);

            #region 設定情報の取得

            //設定情報の取得
            LoadProfile();

            #endregion
            // Runs after LoadProfile, so Condition.LoadOnInit is set before base.LoadCore.
            AdjustCondition();

            // Removes evidence files left in the temp folder of this data area before any evidence
            // dialog opens.
            AccEvidenceDialog.DeleteTempFolder(this.ClientInfo.CallReceiver.LogOnDataArea);

            return base.LoadCore();
        }

        #region 設定情報の読込と保存
        /// <summary>
        /// Reads the two stored setting groups: the splitter position from the roaming profile and
        /// the transfer options from the per-log-on-user profile. Both live in a section named
        /// after the program id.
        /// </summary>
        private void LoadProfile()
        {
            LoadProfileForSplitter();
            LoadProfileForTransferSetting();
        }

        public void LoadProfileForSplitter()
        {
            // 該当プログラムIDでセクションを追加する。
            string sectionName = ClientInfo.ProgramId;
            using (ProfileSettings profileSettings = ProfileSettings.CreateRoamingUserProfile(ClientInfo))
            {

                // Reads the stored value with DPI awareness; when the entry is missing, 212 pixels
                // scaled to the current DPI is used.
                int splitterDistance = profileSettings.Sections[sectionName].Entries["SplitterDistance"].GetDpiInt(ControlTool.GetPixelByDpi(212));
                this.MainForm.SetSplitterDistance(splitterDistance);

            }
        }

        private void LoadProfileForTransferSetting()
        {
            string sectionName = ClientInfo.ProgramId;
            using (var profileSettings = ProfileSettings.CreateRoamingUserProfile(ClientInfo, ProfileStorageUnit.PerLogOnUser))
            {

                // The defaults for missing entries are no aggregation, slip dates taken from the
                // deal date, and the created-slip check turned on.
                TransferSettingParams.AggregateSlipType = profileSettings.Sections[sectionName].Entries["AggregateSlipType"].GetEnum(AggregateSlipType.None);
                TransferSettingParams.CreateSlipDateType = profileSettings.Sections[sectionName].Entries["CreateSlipDateType"].GetEnum(CreateSlipDateType.DealDataDate);
                TransferSettingParams.IsCheckCreatedSlip = profileSettings.Sections[sectionName].Entries["IsCheckCreatedSlip"].GetBool(true);
            }
        }

        /// <summary>
        /// Writes the splitter distance and transfer options back to the same two profiles
        /// LoadProfile reads. Each profile is saved on its own, so an exception in the second block
        /// leaves the first one already saved.
        /// </summary>
        public void SaveProfile(int splitterDistance)
        {
            // 該当プログラムIDでセクションを追加する。
            string sectionName = ClientInfo.ProgramId;
            using (ProfileSettings profileSettings = ProfileSettings.CreateRoamingUserProfile(ClientInfo))
            {
                profileSettings.Sections[sectionName].Entries["SplitterDistance"].SetDpiInt(splitterDistance);

                profileSettings.Save();
            }

            using (var profileSettings = ProfileSettings.CreateRoamingUserProfile(ClientInfo, ProfileStorageUnit.PerLogOnUser))
            {
                profileSettings.Sections[sectionName].Entries["AggregateSlipType"].SetEnum(TransferSettingParams.AggregateSlipType);
                profileSettings.Sections[sectionName].Entries["CreateSlipDateType"].SetEnum(TransferSettingParams.CreateSlipDateType);
                profileSettings.Sections[sectionName].Entries["IsCheckCreatedSlip"].SetBool(TransferSettingParams.IsCheckCreatedSlip);

                profileSettings.Save();
            }
        }
        #endregion

        /// <summary>
        /// 設定などの調整を行います
        /// </summary>
        private void AdjustCondition()
        {
            Condition.LoadOnInit = true;
        }
        protected override bool PreparationViewDocument(IAccViewDocument viewDocument)
        {
            return base.PreparationViewDocument(viewDocument);
        }

        /// <summary>
        /// Lets the log-on user pick a Bu group. It locks the user's area-user record, shows the
        /// dialog with the current group preselected, copies the chosen group's MgrId and Id into
        /// the record and saves it. The finally block tries to release the lock on every path,
        /// including cancel and failures.
        /// </summary>
        public bool ShowBuGroupSettingDialog(MainForm mainForm, IClientProcess clientInfo, IReferenceMaster referenceMaster)
        {
            ObjectNullValidator.ExecuteThrowException(NullExceptionType.ArgumentNull,
                referenceMaster, referenceMaster.Mgrs, referenceMaster.BuGroups, referenceMaster.LogOnUser);

            try
            {
                // Null means the lock could not be taken; LockAreaUser has already shown the
                // error.
                BEAreaUser areaUser = LockAreaUser(clientInfo, referenceMaster);
                if (areaUser == null) return false;

                using (AccBuGroupSettingDialog dialog = new AccBuGroupSettingDialog(clientInfo, referenceMaster.Comp, areaUser, referenceMaster.Mgrs.ToList(), referenceMaster.BuGroups.ToList()))
                {
                    dialog.SelectedBuGroup = referenceMaster.BuGroups
                        .FirstOrDefault(beBuGroup => beBuGroup.Id == referenceMaster.LogOnUser.BuGroupId);

                    // Cancelling leaves the area-user record unchanged.
                    if (dialog.ShowDialog(mainForm) != DialogResult.OK) return false;

                    areaUser.MgrId = dialog.SelectedBuGroup.MgrId;
                    areaUser.BuGroupId = dialog.SelectedBuGroup.Id;

                    return ModifyAreaUser(clientInfo, areaUser);
                }
            }
            finally
            {
                UnlockAreaUser(clientInfo);
            }
        }

        /// <summary>
        /// Reads the log-on user's area-user record with the lock flag set and keeps the exclusive
        /// record for UnlockAreaUser. After showing any error it returns null and stores no record.
        /// </summary>
        private BEAreaUser LockAreaUser(IClientProcess clientInfo, IReferenceMaster referenceMaster)
        {
            ObjectNullValidator.ExecuteThrowException(NullExceptionType.ArgumentNull,
                 clientInfo, referenceMaster, referenceMaster.LogOnUser);

            BusinessEntityWithLockResult<BEAreaUser> result = CPAreaUserFactory.Create().Get(clientInfo.CallerId, referenceMaster.LogOnUser.Id, true);

            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(MainForm, result, base.ClientInfo.Caption);
                return null;
            }
            m_ExclusiveRecord = result.ExclusiveRecord;

            return result.Target;
        }

        /// <summary>
        /// Does nothing when no lock is held, and clears the record only after a successful unlock.
        /// </summary>
        private void UnlockAreaUser(IClientProcess clientInfo)
        {
            if (m_ExclusiveRecord is null) return;

            BusinessResult result = CPExclusiveRecordFactory.Create().Unlock(clientInfo.CallerId, m_ExclusiveRecord);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(MainForm, result, base.ClientInfo.Caption);
                return;
            }

            m_ExclusiveRecord = null;
        }
        /// <summary>
        /// Saves the area-user record and copies the entity the server returns into
        /// DataSource.LogOnUser, so later rows use the new MgrId and group.
        /// </summary>
        private bool ModifyAreaUser(IClientProcess clientInfo, BEAreaUser target)
        {
            BusinessEntityResult<BEAreaUser> result = CPAreaUserFactory.Create().Modify(clientInfo.CallerId, target, false);

            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(MainForm, result, base.ClientInfo.Caption);
                return false;
            }
            result.Target.CopyTo(DataSource.LogOnUser);

            return true;
        }

        /// <summary>
        /// Supplies the fetch for the base calculate step. In deal list mode it searches deal
        /// records with the current condition. In duplicate mode it returns the selected record
        /// followed by its duplicates, so index 0 of the result is always the selected record.
        /// </summary>
        protected override BusinessResult CallsBCCalculate(BEAccCondition condition)
        {
            if (MainForm.ListMode == ListMode.DealData)
            {
                if (CurrentOperation == CurrentOperation.Refresh)
                {
                    InputSlipDataListDictionary.Clear();
                }
                return CPDealDataFactory.Create().Find(base.CallerId, condition.DealDataCondition);
            }
            else
            {
                if (CurrentOperation == CurrentOperation.Refresh)
                {
                    // 指定された伝票IDの伝票取引商品(単一)の情報を取得し、
                    // 選択中の伝票取引商品(単一)を再取得した情報に更新する。
                    var refreshCondition = condition.DealDataCondition.Clone();
                    // Narrows the id range to the single selected id, so Target[0] is that record
                    // as re-read from the server.
                    refreshCondition.IdFrom = MainForm.SelectedListViewData.Id;
                    refreshCondition.IdTo = MainForm.SelectedListViewData.Id;
                    MainForm.SelectedListViewData = CPDealDataFactory.Create().Find(base.CallerId, refreshCondition).Target[0];
                }
                // 重複伝票を検索する。
                BusinessEntityResult<List<BEDealData>> dealDataList = CPDealDataFactory.Create().GetDuplicateData(
                    base.CallerId, MainForm.SelectedListViewData, condition.DealDataCondition);
                // 選択中の伝票取引商品(単一)用のインスタンスを取得して、先頭に挿入する。
                dealDataList.Target.Insert(0, MainForm.SelectedListViewData);

                return dealDataList;
            }
        }
        /// <summary>
        /// Applies a search result to the view. Dictionaries and DataSource masters are rebuilt
        /// before the empty-result check, so even an empty search refreshes them.
        /// </summary>
        protected override void ReflectedViewDocument(IAccViewDocument view, BusinessResult resultBase, object state)
        {
            var viewDocument = view as ViewDocument;
            var result = resultBase as BusinessEntityResult<List<BEDealData>>;

            UpdateDictionary(viewDocument);
            // DataSourceの各マスタを再設定する。
            UpdateMastersInDataSource();

            if (result.Target == null || result.Target.Count == 0) return;

            // After a condition search in deal list mode, the previous header list is shown again
            // with state, update time and check copied from the duplicate-mode entries, matched by
            // header Id.
            if (MainForm.ListMode == ListMode.DealData && CurrentOperation == CurrentOperation.Condition)
            {
                // 前回値に保持しているチェック状態を設定する。
                TransferImplementHeaderListCopy.ForEach(copy =>
                {
                    var duplicate = TransferImplementHeaderListDuplicateData.Find(t => t.BEHeader.Id == copy.BEHeader.Id);
                    if (duplicate != null)
                    {
                        copy.BEHeader.State = duplicate.BEHeader.State;
                        copy.BEHeader.UpdateTime = duplicate.BEHeader.UpdateTime;
                        copy.Checked = duplicate.Checked;
                    }
                });

                viewDocument.TransferImplementHeaderList = TransferImplementHeaderListCopy;
            }
            else
            {
                // Maps header Id to check state. It stays empty, so nothing is checked, except
                // after a condition search or a refresh in duplicate mode, when the checks from
                // TransferImplementHeaderListCopy carry over. ToDictionary throws if the copy
                // holds a header Id twice.
                Dictionary<int, bool> chekData = new Dictionary<int, bool>();

                if (CurrentOperation == CurrentOperation.Condition // 条件画面
                    || (MainForm.ListMode == ListMode.DuplicateData && CurrentOperation == CurrentOperation.Refresh)) // 重複伝票一覧
                {
                    chekData = TransferImplementHeaderListCopy.ToDictionary(t => t.BEHeader.Id, t => t.Checked);
                }

                viewDocument.SetCurrentHeaderList(result.Target, chekData);
            }
            // Drops the input rows of the previous selection so they are not shown against the new
            // list.
            viewDocument.InputSlipDataList = new List<BEDealReceivedJournal>();
            viewDocument.SelectedJournalDialogInputSlipDataList = new List<BEDealReceivedJournal>();
            // 重複一覧の内部データを初期化する。
            TransferImplementHeaderListDuplicateData = new List<BETransferImplementHeader>();
        }

        /// <summary>
        /// Forces a full master refresh: a server cache sync, then a parallel SyncFull of all
        /// twelve cached lists, with the calling thread blocking until every one finishes. The
        /// first failing result is reported and ends the refresh with false. Otherwise the log-on
        /// user is looked up again, and the view dictionaries and DataSource are rebuilt.
        /// </summary>
        public bool RefreshMasters(ViewDocument viewDocument)
        {
            // 各マスタを最新の状態に更新する。
            var syncCacheResult = base.SyncCacheMaster(true);
            if (syncCacheResult.Status == BusinessStatus.Error)
            {
                base.OnBusinessErrorOccurred(syncCacheResult);
                return false;
            }
            BusinessResult[] results = Task.WhenAll(new List<Task<BusinessResult>>() {
                Task.Run(() => { return BEAreaUserList.SyncFull(); }),
                Task.Run(() => { return BEMgrList.SyncFull(); }),
                Task.Run(() => { return BEBuList.SyncFull(); }),
                Task.Run(() => { return BEBuGroupList.SyncFull(); }),
                Task.Run(() => { return BEKmkList.SyncFull(); }),
                Task.Run(() => { return BEHojoSimpleList.SyncFull(); }),
                Task.Run(() => { return BETaxClassList.SyncFull(); }),
                Task.Run(() => { return BELabelList.SyncFull(); }),
                Task.Run(() => { return BEInTranNameList.SyncFull(); }),
                Task.Run(() => { return BERemList.SyncFull(); }),
                Task.Run(() => { return AutoList.SyncFull(); }),
                Task.Run(() => { return InitialBuList.SyncFull(); })
            }).Result;

            // When no task failed, a new BusinessResult is used so the status check below needs no
            // null test.
            var failure = results.FirstOrDefault(result => result.Status == BusinessStatus.Error) ?? new BusinessResult();
            if (failure.Status == BusinessStatus.Error)
            {
                base.OnBusinessErrorOccurred(failure);
                return false;
            }
            var logOnUserId = ClientInfo.CallReceiver.LogOnUserId;
            var collation = ClientInfo.CallReceiver.Collation;

            // Compares user ids with the data area's collation, not plain string equality.
            DataSource.LogOnUser = BEAreaUserList.Find(user => StringTool.Equals(user.UserId, logOnUserId, collation));

            // DataSourceの各マスタを再設定する。
            UpdateDictionary(viewDocument);
            UpdateMastersInDataSource();

            return true;
        }
        /// <summary>
        /// Reads the deal initial settings and keeps them for GetBEDealInitialSetting,
        /// GetBEDealItems, GetSummaryText and the evidence dialog.
        /// </summary>
        public BEDealInitialSetting FindBEDealInitialSetting()
        {
            var result = CPDealInitialSettingFactory.Create().Find(base.CallerId);
            this.m_BEDealInitialSetting = result.Target;
            m_DealItems = result.Target.DealItemSettingList.Where(d => d.DisplayMode).OrderBy(d => d.Priority).ToList();
            return result.Target;
        }
        public BEDealInitialSetting GetBEDealInitialSetting()
        {
            return this.m_BEDealInitialSetting;
        }

        public List<BEDealItemSetting> GetBEDealItems()
        {
            return this.m_DealItems;
        }
        /// <summary>
        /// Sets the given state on every record, saves them all in one call, then copies each
        /// returned UpdateTime onto the record at the same index. The server result must therefore
        /// be in the same order as the input list. An error is shown but not returned to the
        /// caller.
        /// </summary>
        public void UpdateState(TransferState stateNow, List<BEDealData> beDealDatas)
        {
            foreach (var beDealData in beDealDatas) 
            { 
                beDealData.State = stateNow;
            } 
            BusinessEntityResult<List<BEDealData>> result = CPDealDataFactory.Create().UpdateState(base.CallerId, beDealDatas);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(MainForm, result, base.ClientInfo.Caption);
            }
            // 楽観的排他制御のため、更新後の更新日を取得、反映する。
            for (int i = 0; i < result.Target.Count; ++i)
            {
                beDealDatas[i].UpdateTime = result.Target[i].UpdateTime;
            }
        }
        // 同様明細の候補を取得する
        public void SetLikeHeaderDataList(BEDealData beDealData, ViewDocument viewDocument, bool useBelongingBase)
        {
            // Loads candidate deals for similar rows, using the company's Bu mode and the
            // useBelongingBase flag. An error is shown, and the result's Target is still handed to
            // the view.
            var result = CPDealDataFactory.Create().GetCandidate(base.CallerId, beDealData, XComp.Comp.BuManageMode, useBelongingBase);

            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(MainForm, result, base.ClientInfo.Caption);
            }
            viewDocument.SelectedJournalListViewDataList = result.Target;
        }
        /// <summary>
        /// While a slip is being added, edited or copied, or right after an operation, moves focus
        /// to the tool strip and then back to the control that had it, so the edit control loses
        /// focus and gets it again. Always returns true.
        /// </summary>
        public bool EnterInput()
        {
            if (SlipState == SlipState.Afterword // 伝票操作後
                || SlipState == SlipState.Adding // 伝票追加中
                || SlipState == SlipState.Editting // 伝票編集中
                || SlipState == SlipState.Copied // 伝票複写後
                )
            {
                Control currentControl = GetActiveControl(this.MainForm); // 現在の編集コントロールを退避
                Control containControl = currentControl != null ? GetFocusedControl(currentControl.Controls) : null; // 編集コントロールの上位までのフォーカスを持つコントロールを退避
                FocusOut();
                if (currentControl != null)
                {
                    if (containControl == null) // 編集コントロールにフォーカスが無い場合、編集コントロールにフォーカスを設定
                    {
                        currentControl.Focus();
                    }
                    else // 上位コントロールにフォーカスが設定されていた場合、フォーカスのあったコントールフォーカスを設定
                    {
                        containControl.Focus();
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Follows ActiveControl through nested container controls to the innermost active control,
        /// stopping when a container has no active child.
        /// </summary>
        private Control GetActiveControl(ContainerControl containerControl)
        {
            Control containedControl = containerControl.ActiveControl;
            while (containedControl != null && containedControl is IContainerControl)
            {
                Control nextControl = ((IContainerControl)containedControl).ActiveControl;
                if (nextControl == null)
                {
                    break;
                }
                containedControl = nextControl;
            }
            return containedControl;
        }
        /// <summary>
        /// Searches depth-first for the control that has focus inside the collection, and returns
        /// null when none does. For example, a panel holding a focused text box yields the text
        /// box, not the panel.
        /// </summary>
        private Control GetFocusedControl(Control.ControlCollection controls)
        {
            Control last = null;
            foreach (Control control in controls)
            {
                if (control.ContainsFocus)
                {
                    last = GetFocusedControl(control.Controls);
                }
                if (last != null) return last;
                if (control.Focused) last = control;
            }

            return last;
        }
        /// <summary>
        /// メイン画面のツールストリップにフォーカスを設定し、フォーカスアウトの状態にする
        /// </summary>
        private void FocusOut()
        {
            // Uses only the first ToolStrip found among the form's direct children.
            foreach (var c in MainForm.Controls)
            {
                var toolStrip = c as ToolStrip;
                if (toolStrip != null)
                {
                    toolStrip.Select();
                    toolStrip.Focus();
                    break;
                }
            }
        }

        /// <summary>
        /// Rebuilds the view's Id lookups from ConditionData; ShoDict and HojoDict are both built
        /// from HojoSimpleList. A duplicate Id in any list makes ToDictionary throw.
        /// </summary>
        private void UpdateDictionary(ViewDocument view)
        {
            if (view is null) return;

            view.KmkDict = base.ConditionData.KmkList.ToDictionary(kmk => kmk.Id);
            view.HojoDict = base.ConditionData.HojoSimpleList.ToDictionary(hojo => hojo.Id);
            view.ShoDict = base.ConditionData.HojoSimpleList.ToDictionary(sho => sho.Id);
            view.BuDict = base.ConditionData.BuList.ToDictionary(bu => bu.Id);
            view.MgrDict = base.ConditionData.MgrList.ToDictionary(mgr => mgr.Id);
        }
        /// <summary>
        /// DataSource内の各マスタを再設定する
        /// </summary>
        private void UpdateMastersInDataSource()
        {
            // LogOnUser is set first because the InitialBu lookups below use its Id and InitMgrId.
            DataSource.Comp = base.ConditionData.Comp;
            DataSource.Mgrs = base.ConditionData.MgrList;
            DataSource.LogOnUser = base.ConditionData.AreaUserList.Find(target => target.UserId == base.ClientInfo.CallReceiver.LogOnUserId);

            var initialBuList = new List<BEInitialBu>();
            // Initial Bu data is used only when the company manages Bu. Otherwise
            // DataSource.InitialBu keeps its previous value and JournalMasters gets an empty
            // initial Bu list.
            if (DataSource.Comp.BuManageMode != BuManageMode.None && InitialBuList != null)
            {
                DataSource.InitialBu = InitialBuList.Find(target =>
                        target.AreaUserId == DataSource.LogOnUser.Id &&
                        target.MgrId == DataSource.LogOnUser.InitMgrId);
                initialBuList.AddRange(InitialBuList.FindAll(target => target.AreaUserId == DataSource.LogOnUser.Id));
            }
            DataSource.Bumons = base.ConditionData.BuList;
            DataSource.BuGroups = base.ConditionData.BuGroupList;

            // Offers for input only Kmks marked for journal use that have no group level.
            DataSource.Kmks = base.ConditionData.KmkList.FindAll(target => target.IsExpansionType(KmkExpansionFlags.Journal) && target.KmkGroupLevel == KmkGroupLevel.None);
            DataSource.HojoSimples = base.ConditionData.HojoSimpleList;
            DataSource.TaxClasses = base.ConditionData.TaxClassList;
            DataSource.Rems = base.ConditionData.RemList;

            // Rebuilds JournalMasters from the same lists, so GetKmk, GetBu, GetCommonBu and
            // GetInitialBu reflect the latest masters.
            JournalMasters.Initialize(DataSource.Kmks.ToList(), DataSource.HojoSimples.ToList(), DataSource.Bumons.ToList(), DataSource.TaxClasses.ToList(), DataSource.Rems.ToList(), DataSource.Mgrs.ToList(), initialBuList, DataSource.BuGroups.ToList());
        }
        /// <summary>
        /// Loads the saved journal rows for one deal and prepares them for the view. An index of -1
        /// means header is the deal; otherwise the deal is viewDocument.CurrentHeaderList[index].
        /// On a load error it returns false, and the error box is posted to the UI thread when the
        /// call comes from another thread.
        /// </summary>
        public bool GetInputSlip(BEDealData header, ViewDocument viewDocument, string formStyle, int index)
        {
            var cond = new BEDealReceivedJournalLogCondition
            {
                DealDataId = header.Id
            };

            var result = CPDealReceivedJournalLogFactory.Create().Find(base.CallerId, cond);
            var typeCount = result.Target.Count;
            if (result.Status == BusinessStatus.Error)
            {
                if (this.MainForm.InvokeRequired)
                {
                    this.MainForm.BeginInvoke(new Action<BusinessEntityResult<List<BEDealReceivedJournal>>>(ShowGetInputSlipErrorMessage), result);
                }
                else
                {
                    ShowGetInputSlipErrorMessage(result);
                }

                return false;
            }

            // Adjusts rows that refer to deleted masters against the current master set before
            // they are used.
            result.Target.ForEach(p => p.AdjustDeletedMaster(DataSource.CreateMasterContainer()));

            //画面表示用の伝票情報格納
            result.Target.ForEach(p => p.BEDealData = index == -1 ? header : viewDocument.CurrentHeaderList[index]);

            // On the main form path, rows are reshaped, created when none were saved, and padded.
            // Any other form style fills the selected-journal dialog list instead.
            if (formStyle.Equals(nameof(MainFormStyle.AI40MainFormGetInputSlip)))
            {
                //同様明細がなければ、ログインユーザのメインで保存された仕訳区分があればそれを使用する
                var mgrId = (typeCount == 0) ? DataSource.LogOnUser.InitMgrId : result.Target[0].MgrId;

                //同様明細取込の場合、税区分コードを調整する
                if (index != -1 && viewDocument.CurrentHeaderList[index].State != TransferState.Transferred)
                {
                    // Saved rows are rebuilt against the current deal only when index is not -1
                    // and the deal is not yet transferred. When index is -1 they stay as saved.
                    result.Target = ChangeInputValue(result.Target, viewDocument.CurrentHeaderList[index]);
                }

                viewDocument.InputSlipDataList = result.Target;

                //同様明細がなければ仕訳明細を作る
                var beDealData = (index == -1) ? header : viewDocument.CurrentHeaderList[index];
                // Passed to CreateDealReceivedJournalList below, and used later by
                // AdjustJournalsBu for rows with no MgrId.
                DataSource.MgrId = mgrId;

                // A transferred deal with no saved rows keeps its empty list and then receives
                // only blank rows.
                if (typeCount == 0 && beDealData.State != TransferState.Transferred)
                {
                    viewDocument.InputSlipDataList = CreateDealReceivedJournalList(beDealData, DataSource.MgrId);
                }

                //空行を追加
                viewDocument.InputSlipDataList = AddInitialLine(viewDocument.InputSlipDataList, beDealData);
            }
            else
            {
                viewDocument.SelectedJournalDialogInputSlipDataList = result.Target;
                // Requires InputSlipDataList to hold at least one row at this point.
                DataSource.MgrId = viewDocument.InputSlipDataList[0].MgrId;
            }

            return true;
        }
        /// <summary>
        /// Takes a BusinessResult so that it can be the target of the typed Action posted with
        /// BeginInvoke.
        /// </summary>
        private void ShowGetInputSlipErrorMessage(BusinessResult result)
        {
            TormetoBusinessErrorBox.Show(this.MainForm, result, base.ClientInfo.Caption);
        }
        /// <summary>
        /// 行削除確認メッセージの表示。
        /// 以後表示しないかどうかを返す。
        /// </summary>
        public bool ShowConfirmLineDeleteMessage(out bool continueToConfirm)
        {
            // The return value is the user's answer to the question. continueToConfirm is false
            // when the user ticks the option to stop asking.
            var dlg = new TormetoMessageBox(this.MainForm)
            {
                Text = string.Format("この{0}を削除してもよろしいですか？", "仕訳行"),
                Caption = this.ProgramName,
                OptionChecked = false,
                OptionMessage = "以後、このメッセージを表示しない。(&A)"
            };

            var result = dlg.ShowQuestion(true);
            continueToConfirm = !dlg.OptionChecked;
            return result;
        }

        /// <summary>
        /// Formats a date in Japanese era style unless the company uses the Western calendar;
        /// GetSummaryText uses the same two patterns.
        /// </summary>
        private string DateStyleChange(IntDate intDate)
        {
            if (XComp.Comp.KoyomiMode != KoyomiMode.Seireki)
            {
                return intDate.ToWarekiString("{0:%g}{0,2:%y}年{0,2:%M}月{0,2:%d}日");
            }

            return intDate.ToSeirekiString("{0,4:yyyy}年{0,2:%M}月{0,2:%d}日");
        }
        /// <summary>
        /// Returns the display label for the income/expenditure type. None, and any value not
        /// listed, give an empty string.
        /// </summary>
        public string GetIncomeExpenditureType(IncomeExpenditureType value)
        {
            string displayValue = string.Empty;

            switch (value)
            {
                case IncomeExpenditureType.None:
                    displayValue = string.Empty;
                    break;
                case IncomeExpenditureType.Receipt:
                    displayValue = "収入";
                    break;
                case IncomeExpenditureType.Payment:
                    displayValue = "支出";
                    break;
            }

            return displayValue;
        }
        /// <summary>
        /// Rebuilds saved rows against a deal. Without tax breakdowns, it clears the rows, merges
        /// the deal data with tax classes switched by date, recalculates the first row and
        /// readjusts tax classes. With breakdowns, it drops consumption tax sides, pairs the
        /// remaining rows with breakdowns by position, creates rows for extra breakdowns, readjusts
        /// tax classes and appends tax rows.
        /// </summary>
        public List<BEDealReceivedJournal> ChangeInputValue(List<BEDealReceivedJournal> dealReceivedJournalList, BEDealData selectedBEDealData)
        {
            var beDealReceivedJournalList = new List<BEDealReceivedJournal>();
            var masterContainer = DataSource.CreateMasterContainer();

            if (selectedBEDealData.TaxBreakdownList.Count == 0)
            {
                //インボイスなし
                beDealReceivedJournalList = InitializeDealReceivedJournalList(dealReceivedJournalList);
                // With no saved rows there is nothing to merge, so the empty list is returned.
                if (beDealReceivedJournalList.Count == 0)
                {
                    return beDealReceivedJournalList;
                }

                // MergeDealDataMaster updates each row in place and returns the same instance, so
                // the list ends up holding the merged rows.
                beDealReceivedJournalList.ForEach(beDealReceivedJournal =>
                {
                    beDealReceivedJournal = MergeDealDataMaster(selectedBEDealData, beDealReceivedJournal, true);
                });

                // Only the first row gets amounts from Calc_Simple. The other rows keep the zero
                // amounts set by InitializeDealReceivedJournalList, so ReadjustTaxClassForInvoice
                // below stops at the first of them.
                beDealReceivedJournalList[0] = JournalAmountCalcTool.Calc_Simple(beDealReceivedJournalList[0], masterContainer);

                beDealReceivedJournalList = ReadjustTaxClassForInvoice(beDealReceivedJournalList, selectedBEDealData, masterContainer);
            }
            else if (selectedBEDealData.TaxBreakdownList.Count > 0)
            {
                //インボイスあり
                //消費税行が含まれていたら行を削除し、取込伝票の明細行に再配置する

                for (int count = 0; count < dealReceivedJournalList.Count; ++count)
                {
                    // A side whose Kmk is a consumption tax Kmk is cleared, since
                    // AddConsumptionTaxLine regenerates tax rows at the end. A row left with no
                    // Kmk on either side is dropped.
                    var mainKmk = JournalMasters.GetKmk(dealReceivedJournalList[count].MainElements.KmkId, false);
                    var matchKmk = JournalMasters.GetKmk(dealReceivedJournalList[count].MatchElements.KmkId, false);

                    if (ClTools.JournalCommonTools.IsConsumptionTaxKmk(mainKmk))
                    {
                        mainKmk = null;
                        dealReceivedJournalList[count].ClearMainKmk(masterContainer);
                    }

                    if (ClTools.JournalCommonTools.IsConsumptionTaxKmk(matchKmk))
                    {
                        matchKmk = null;
                        dealReceivedJournalList[count].ClearMatchKmk(masterContainer);
                    }

                    // GetKmk also returns null for an id unknown to JournalMasters, so such a row
                    // is dropped as well.
                    if (mainKmk is null && matchKmk is null)
                    {
                        //借方と貸方が共に空の行は対象外とする
                        continue;
                    }

                    beDealReceivedJournalList.Add(dealReceivedJournalList[count]);
                }

                beDealReceivedJournalList = InitializeDealReceivedJournalList(beDealReceivedJournalList);

                // Walks rows and breakdowns up to the longer of the two. For example, 1 kept row
                // and 3 breakdowns pair row 0 with breakdown 0 and create new rows for breakdowns
                // 1 and 2. Both entries cannot be null inside this bound.
                var count2 = Math.Max(beDealReceivedJournalList.Count, selectedBEDealData.TaxBreakdownList.Count);
                for (int rowCount = 0; rowCount < count2; ++rowCount)
                {
                    BEDealReceivedJournal beDealReceivedJournal = rowCount < beDealReceivedJournalList.Count ? beDealReceivedJournalList[rowCount] : null;
                    BEDealTaxBreakdown taxBreakdown = rowCount < selectedBEDealData.TaxBreakdownList.Count ? selectedBEDealData.TaxBreakdownList[rowCount] : null;

                    if (beDealReceivedJournal != null && taxBreakdown is null)
                    {
                        // 仕訳明細・消費税内訳の2軸のレコードがそろっていない場合、仕訳明細側のみに更新を行う
                        beDealReceivedJournal = MergeDealDataMaster(selectedBEDealData, beDealReceivedJournal, false);
                    }
                    else if (beDealReceivedJournal != null && taxBreakdown != null)
                    {
                        // 仕訳明細・消費税内訳の2軸のレコードがそろっている場合、仕訳明細の科目情報に消費税内訳の科目情報を付与する
                        beDealReceivedJournal = MergeTaxBreakdownDataMaster(selectedBEDealData, taxBreakdown, beDealReceivedJournal);

                        beDealReceivedJournal = JournalAmountCalcTool.Calc_Invoice(selectedBEDealData.IncomeExpenditureType, taxBreakdown.LineNumber, beDealReceivedJournal, DataSource);
                    }
                    else
                    {
                        // A created row takes its MgrId from the first original row, or from the
                        // log-on user's initial Mgr when there were no rows.
                        int mgrId = dealReceivedJournalList.Count == 0 ? DataSource.LogOnUser.InitMgrId : dealReceivedJournalList[0].MgrId;
                        beDealReceivedJournalList.Add(CreateDealReceivedJournalByTaxBreakdown(selectedBEDealData, taxBreakdown, mgrId));
                    }
                }
                // Tax classes are readjusted before AddConsumptionTaxLine, because that step reads
                // each row's final tax class rate and calc mode.
                beDealReceivedJournalList = ReadjustTaxClassForInvoice(beDealReceivedJournalList, selectedBEDealData, masterContainer);
                beDealReceivedJournalList = AddConsumptionTaxLine(beDealReceivedJournalList);
            }
            return beDealReceivedJournalList;
        }
        /// <summary>
        /// Links each row to the deal and lets the row readjust its own tax class, given its index
        /// and the whole list. The loop stops at the first row whose debit and credit amounts are
        /// both zero, so that row and every later row keep their previous DealDataId and deal.
        /// </summary>
        public List<BEDealReceivedJournal> ReadjustTaxClassForInvoice(List<BEDealReceivedJournal> beDealReceivedJournalList, BEDealData selectedBEDealData, IInputSlipRefMasterContainerReceivedJournal masterContainer)
        {
            for (int count = 0; count < beDealReceivedJournalList.Count; ++count)
            {
                beDealReceivedJournalList[count].DealDataId = selectedBEDealData.Id;
                beDealReceivedJournalList[count].BEDealData = selectedBEDealData;
                if (beDealReceivedJournalList[count].MainElements.Money == 0 && beDealReceivedJournalList[count].MatchElements.Money == 0)
                {
                    //金額が空なら処理を終了する
                    break;
                }
                beDealReceivedJournalList[count].ReadjustTaxClassForInvoice(count, masterContainer, beDealReceivedJournalList);
            }
            return beDealReceivedJournalList;
        }

        /// <summary>
        /// Clears the free number, money and text fields, the label and all amounts on each row, in
        /// place, and keeps Kmk, tax class, Bu and summary. An UnDefined tax calc mode becomes the
        /// company mode, so CheckInputBeforeTransfer does not throw on these rows.
        /// </summary>
        public List<BEDealReceivedJournal> InitializeDealReceivedJournalList(List<BEDealReceivedJournal> dealReceivedJournalList)
        {
            //文字情報を一度消しておく
            for (int count = 0; count < dealReceivedJournalList.Count; ++count)
            {
                dealReceivedJournalList[count].Number1 = string.Empty;
                dealReceivedJournalList[count].Number2 = string.Empty;
                dealReceivedJournalList[count].Number3 = string.Empty;
                dealReceivedJournalList[count].Number4 = string.Empty;
                dealReceivedJournalList[count].Number5 = string.Empty;
                dealReceivedJournalList[count].Money1 = decimal.Zero;
                dealReceivedJournalList[count].Money2 = decimal.Zero;
                dealReceivedJournalList[count].Money3 = decimal.Zero;
                dealReceivedJournalList[count].Money4 = decimal.Zero;
                dealReceivedJournalList[count].Money5 = decimal.Zero;
                dealReceivedJournalList[count].Text1 = string.Empty;
                dealReceivedJournalList[count].Text2 = string.Empty;
                dealReceivedJournalList[count].Text3 = string.Empty;
                dealReceivedJournalList[count].Text4 = string.Empty;
                dealReceivedJournalList[count].Text5 = string.Empty;
                dealReceivedJournalList[count].LabelId = 0;
                dealReceivedJournalList[count].LabelString = string.Empty;

                //科目情報を初期化する
                dealReceivedJournalList[count].MainElements.Money = decimal.Zero;
                dealReceivedJournalList[count].MainElements.TaxMoney = decimal.Zero;
                dealReceivedJournalList[count].MainElements.TaxOrgMoney = decimal.Zero;
                dealReceivedJournalList[count].MainElements.TaxCalcMode = (dealReceivedJournalList[count].MainElements.TaxCalcMode == TaxCalcMode.UnDefined) ? XComp.Comp.TaxCalcMode : dealReceivedJournalList[count].MainElements.TaxCalcMode;

                dealReceivedJournalList[count].MatchElements.Money = decimal.Zero;
                dealReceivedJournalList[count].MatchElements.TaxMoney = decimal.Zero;
                dealReceivedJournalList[count].MatchElements.TaxOrgMoney = decimal.Zero;
                dealReceivedJournalList[count].MatchElements.TaxCalcMode = (dealReceivedJournalList[count].MatchElements.TaxCalcMode == TaxCalcMode.UnDefined) ? XComp.Comp.TaxCalcMode : dealReceivedJournalList[count].MatchElements.TaxCalcMode;
            }
            return dealReceivedJournalList;
        }

        /// <summary>
        /// Copies the rows and, after each row whose debit or credit side uses in-line tax with a
        /// non-zero rate, inserts a tax row. The tax row goes on the debit side with KaribaraiKmk
        /// for Payment or None, and on the credit side with KariukeKmk for Receipt. A tax class
        /// that cannot be found counts as rate zero.
        /// </summary>
        public List<BEDealReceivedJournal> AddConsumptionTaxLine(List<BEDealReceivedJournal> beDealReceivedJournalList)
        {
            List<BEDealReceivedJournal> correctedBEDealReceivedJournalList = new List<BEDealReceivedJournal>();
            var clientContainer = DataSource.CreateMasterContainer() as ClientDataSource.MasterContainer;

            int count = 0;
            for (int rows = 0; rows < beDealReceivedJournalList.Count; ++rows)
            {
                correctedBEDealReceivedJournalList.Add(beDealReceivedJournalList[rows]);

                // Inserts stop once original rows plus inserted rows reach 999, but every original
                // row is still copied. For example, with 998 rows only the first qualifying row
                // gets a tax row.
                if (beDealReceivedJournalList.Count + count >= 999)
                {
                    continue;
                }
                //消費税取込行を追加する
                var mainTaxRate = DataSource.GetTaxClass(beDealReceivedJournalList[rows].MainElements.TaxClassId)?.Rate ?? decimal.Zero;
                var matchTaxRate = DataSource.GetTaxClass(beDealReceivedJournalList[rows].MatchElements.TaxClassId)?.Rate ?? decimal.Zero;

                if (beDealReceivedJournalList[rows].MainElements.TaxCalcMode == TaxCalcMode.TaxInLine && mainTaxRate != decimal.Zero
                    || beDealReceivedJournalList[rows].MatchElements.TaxCalcMode == TaxCalcMode.TaxInLine && matchTaxRate != decimal.Zero
                    )
                {
                    BEDealReceivedJournal add = new BEDealReceivedJournal();
                    add.MgrId = beDealReceivedJournalList[rows].MgrId;
                    if (beDealReceivedJournalList[rows].BEDealData.IncomeExpenditureType == IncomeExpenditureType.None ||
                        beDealReceivedJournalList[rows].BEDealData.IncomeExpenditureType == IncomeExpenditureType.Payment)
                    {
                        add.MainElements.TaxClassId = beDealReceivedJournalList[rows].MainElements.TaxClassId;
                        add.MainElements.KmkId = clientContainer.KaribaraiKmk.Id;

                        var kmk = JournalMasters.GetKmk(beDealReceivedJournalList[rows].MainElements.KmkId, false);
                        add.MainElements.BuId = GetBuId(beDealReceivedJournalList[rows].MainElements.BuId, add.MgrId, kmk);
                    }
                    else if (beDealReceivedJournalList[rows].BEDealData.IncomeExpenditureType == IncomeExpenditureType.Receipt)
                    {
                        add.MatchElements.TaxClassId = beDealReceivedJournalList[rows].MatchElements.TaxClassId;
                        add.MatchElements.KmkId = clientContainer.KariukeKmk.Id;

                        var kmk = JournalMasters.GetKmk(beDealReceivedJournalList[rows].MatchElements.KmkId, false);
                        add.MatchElements.BuId = GetBuId(beDealReceivedJournalList[rows].MatchElements.BuId, add.MgrId, kmk);
                    }
                    add.MainElements.TaxCalcMode = TaxCalcMode.TaxInLine;
                    add.MatchElements.TaxCalcMode = TaxCalcMode.TaxInLine;

                    add.JournalSummary = beDealReceivedJournalList[rows].JournalSummary;

                    add.BEDealData = beDealReceivedJournalList[rows].BEDealData;
                    add.DealDataId = beDealReceivedJournalList[rows].BEDealData.Id;

                    //インボイス用の金額計算を行う
                    var taxClassCount = add.BEDealData.TaxBreakdownList.Count;
                    if ((rows == 0 && taxClassCount == 0) || rows < taxClassCount)
                    {
                        var lineNumber = rows + 1;
                        add = JournalAmountCalcTool.Calc_Invoice(beDealReceivedJournalList[rows].BEDealData.IncomeExpenditureType, lineNumber, add, DataSource);
                    }

                    correctedBEDealReceivedJournalList.Add(add);
                    ++count;
                }
            }

            return correctedBEDealReceivedJournalList;
        }

        /// <summary>
        /// Returns a new list holding the given rows followed by blank rows up to 999 in total. For
        /// example, 3 rows get 996 blanks, and 999 or more rows get none. Blank rows use the
        /// company tax calc mode and point at the deal.
        /// </summary>
        public List<BEDealReceivedJournal> AddInitialLine(List<BEDealReceivedJournal> beDealReceivedJournalList, BEDealData beDealData)
        {
            List<BEDealReceivedJournal> correctedBEDealReceivedJournalList = new List<BEDealReceivedJournal>();
            correctedBEDealReceivedJournalList.AddRange(beDealReceivedJournalList);
            var addMaxLine = 999 - beDealReceivedJournalList.Count;
            for (int rows = 0; rows < addMaxLine; ++rows)
            {
                BEDealReceivedJournal add = new();
                add.MainElements = new BEDealJournalElements(BEDealJournalElements.JournalElementType.main) { TaxCalcMode = XComp.Comp.TaxCalcMode };
                add.MatchElements = new BEDealJournalElements(BEDealJournalElements.JournalElementType.match) { TaxCalcMode = XComp.Comp.TaxCalcMode };
                add.BEDealData = beDealData;
                add.DealDataId = beDealData.Id;
                correctedBEDealReceivedJournalList.Add(add);
            }
            return correctedBEDealReceivedJournalList;
        }
        /// <summary>
        /// Builds the first rows for a deal that has none saved. Without breakdowns it makes one
        /// row with the deal money on both sides and no tax. With breakdowns it makes one row per
        /// breakdown, readjusts tax classes and appends tax rows.
        /// </summary>
        public List<BEDealReceivedJournal> CreateDealReceivedJournalList(BEDealData beDealData, int mgrId)
        {
            List<BEDealReceivedJournal> beDealReceivedJournalList = new List<BEDealReceivedJournal>();

            var masterContainer = DataSource.CreateMasterContainer();
            if (beDealData.TaxBreakdownList.Count == 0)
            {
                //インボイスなし
                beDealReceivedJournalList.Add(new BEDealReceivedJournal());
                beDealReceivedJournalList[0].MainElements.Money = beDealData.Money;
                beDealReceivedJournalList[0].MainElements.TaxMoney = decimal.Zero;
                beDealReceivedJournalList[0].MatchElements.Money = beDealData.Money;
                beDealReceivedJournalList[0].MatchElements.TaxMoney = decimal.Zero;

                beDealReceivedJournalList[0].MainElements.TaxCalcMode = XComp.Comp.TaxCalcMode;
                beDealReceivedJournalList[0].MatchElements.TaxCalcMode = XComp.Comp.TaxCalcMode;
                beDealReceivedJournalList[0].JournalSummary.SummaryText = GetSummaryText(beDealData);
                beDealReceivedJournalList[0].BEDealData = beDealData;
                beDealReceivedJournalList[0].DealDataId = beDealData.Id;
                beDealReceivedJournalList[0].MgrId = mgrId;
            }
            else if (beDealData.TaxBreakdownList.Count > 0)
            {
                //インボイスあり
                foreach (var beDealTaxBreakdown in beDealData.TaxBreakdownList)
                {
                    beDealReceivedJournalList.Add(CreateDealReceivedJournalByTaxBreakdown(beDealData, beDealTaxBreakdown, mgrId));
                }

                // Stops at the first row whose two amounts are zero, the same rule
                // ReadjustTaxClassForInvoice uses.
                for (int count = 0; count < beDealReceivedJournalList.Count; ++count)
                {
                    if (beDealReceivedJournalList[count].MainElements.Money == 0 && beDealReceivedJournalList[count].MatchElements.Money == 0)
                    {
                        //金額が空なら処理を終了する
                        break;
                    }

                    // The clone keeps the tax amounts from before the readjustment, for the
                    // correction below.
                    var cloneBeDealReceivedJournal = beDealReceivedJournalList[count].Clone();
                    if (beDealReceivedJournalList[count].ReadjustTaxClassForInvoice(count, masterContainer, beDealReceivedJournalList))
                    {
                        // When the company's FromExemptAccountMode is Checked, the amounts stay as
                        // readjusted.
                        if(XComp.Comp.FromExemptAccountMode == FromExemptAccountMode.Checked)
                        {
                            continue;
                        }

                        // A tax-included side keeps its money as readjusted.
                        if (beDealReceivedJournalList[count].MainElements.TaxCalcMode == TaxCalcMode.TaxIncluded)
                        {
                            beDealReceivedJournalList[count].MainElements.Money = beDealReceivedJournalList[count].MainElements.Money;
                        }
                        else
                        {
                            // On other sides, the change in tax moves into the base money so that
                            // money plus tax stays the same. For example, money 1000 with tax 100
                            // readjusted to tax 80 becomes money 1020.
                            beDealReceivedJournalList[count].MainElements.Money += cloneBeDealReceivedJournal.MainElements.TaxMoney - beDealReceivedJournalList[count].MainElements.TaxMoney;
                        }

                        if (beDealReceivedJournalList[count].MatchElements.TaxCalcMode == TaxCalcMode.TaxIncluded)
                        {
                            beDealReceivedJournalList[count].MatchElements.Money = beDealReceivedJournalList[count].MatchElements.Money;
                        }
                        else
                        {
                            beDealReceivedJournalList[count].MatchElements.Money += cloneBeDealReceivedJournal.MatchElements.TaxMoney - beDealReceivedJournalList[count].MatchElements.TaxMoney;
                        }
                    }
                }

                beDealReceivedJournalList = AddConsumptionTaxLine(beDealReceivedJournalList);
            }
            return beDealReceivedJournalList;
        }
        /// <summary>
        /// Builds one row for a tax breakdown. It picks a tax class for the breakdown with an empty
        /// current code, puts it on the debit side for Payment or None or on the credit side for
        /// Receipt, fills summary, deal and MgrId, and computes amounts for the breakdown's line
        /// number.
        /// </summary>
        private BEDealReceivedJournal CreateDealReceivedJournalByTaxBreakdown(BEDealData dealData, BEDealTaxBreakdown beDealTaxBreakdown, int mgrId)
        {
            BEDealReceivedJournal beDealReceivedJournal = new BEDealReceivedJournal();
            beDealReceivedJournal.MainElements.TaxCalcMode = XComp.Comp.TaxCalcMode;
            beDealReceivedJournal.MatchElements.TaxCalcMode = XComp.Comp.TaxCalcMode;

            //取込元に設定のある税区分をもとに、仕訳明細に設定する税区分を取得する

            var taxClassId = TaxAssociateTool.GetTaxClass(dealData.IncomeExpenditureType, string.Empty, beDealTaxBreakdown, DataSource).Id;
            if (dealData.IncomeExpenditureType == IncomeExpenditureType.Payment || dealData.IncomeExpenditureType == IncomeExpenditureType.None)
            {
                beDealReceivedJournal.MainElements.TaxClassId = taxClassId;
            }
            else if (dealData.IncomeExpenditureType == IncomeExpenditureType.Receipt)
            {
                beDealReceivedJournal.MatchElements.TaxClassId = taxClassId;
            }

            beDealReceivedJournal.JournalSummary.SummaryText = GetSummaryText(dealData);
            beDealReceivedJournal.BEDealData = dealData;
            beDealReceivedJournal.DealDataId = dealData.Id;
            beDealReceivedJournal.MgrId = mgrId;

            //インボイスのある伝票に対応する金額計算を行う
            beDealReceivedJournal = JournalAmountCalcTool.Calc_Invoice(dealData.IncomeExpenditureType, beDealTaxBreakdown.LineNumber, beDealReceivedJournal, DataSource);
            return beDealReceivedJournal;
        }
        /// <summary>
        /// Brings a saved row in line with the deal. It resets each side's Bu through GetBuId,
        /// optionally switches tax classes by the deal date (a null result becomes 0), regenerates
        /// the summary unless OtherRecord is set, and links the deal. The same row is changed and
        /// returned.
        /// </summary>
        private BEDealReceivedJournal MergeDealDataMaster(BEDealData selectedBEDealData, BEDealReceivedJournal beDealReceivedJournal, bool switchTaxClass)
        {
            var mainKmk = JournalMasters.GetKmk(beDealReceivedJournal.MainElements.KmkId, false);//払
            var matchKmk = JournalMasters.GetKmk(beDealReceivedJournal.MatchElements.KmkId, false);//入

            // 部門を設定する。
            beDealReceivedJournal.MainElements.BuId = GetBuId(beDealReceivedJournal.MainElements.BuId, beDealReceivedJournal.MgrId, mainKmk);
            beDealReceivedJournal.MatchElements.BuId = GetBuId(beDealReceivedJournal.MatchElements.BuId, beDealReceivedJournal.MgrId, matchKmk);

            if (switchTaxClass)
            {
                var taxClasses = this.BETaxClassList.ToList();
                // 税区分を税区分改正の恒久判定にかける。
                beDealReceivedJournal.MainElements.TaxClassId = ClCommon.ClTool.SwitchTaxClass(beDealReceivedJournal.MainElements.TaxClassId, selectedBEDealData.Date, taxClasses)?.Id ?? 0;
                beDealReceivedJournal.MatchElements.TaxClassId = ClCommon.ClTool.SwitchTaxClass(beDealReceivedJournal.MatchElements.TaxClassId, selectedBEDealData.Date, taxClasses)?.Id ?? 0;
            }

            // 摘要についての条件設定
            if (!Condition.DealDataCondition.OtherRecord)
            {
                beDealReceivedJournal.JournalSummary.SummaryText = GetSummaryText(selectedBEDealData);
            }

            beDealReceivedJournal.BEDealData = selectedBEDealData;
            beDealReceivedJournal.DealDataId = selectedBEDealData.Id;
            return beDealReceivedJournal;
        }
        /// <summary>
        /// Applies one tax breakdown to the side of the row chosen by the deal type. If that side's
        /// Kmk does not allow a tax class, its Kmk, Hojo and Sho are cleared, and GetBuId then
        /// gives that side Bu 0.
        /// </summary>
        private BEDealReceivedJournal MergeTaxBreakdownDataMaster(BEDealData selectedBEDealData, BEDealTaxBreakdown taxBreakdown, BEDealReceivedJournal beDealReceivedJournal)
        {
            var mainKmk = JournalMasters.GetKmk(beDealReceivedJournal.MainElements.KmkId, false);//払
            var matchKmk = JournalMasters.GetKmk(beDealReceivedJournal.MatchElements.KmkId, false);//入

            if (selectedBEDealData.IncomeExpenditureType == IncomeExpenditureType.None || selectedBEDealData.IncomeExpenditureType == IncomeExpenditureType.Payment)
            {
                beDealReceivedJournal.MainElements.TaxClassId = GetTaxClassId(beDealReceivedJournal.MainElements.TaxClassId, selectedBEDealData.IncomeExpenditureType, taxBreakdown);

                if (mainKmk != null && !ClTools.JournalCommonTools.GetTaxClassEnabled(mainKmk))
                {
                    mainKmk = null;
                    beDealReceivedJournal.MainElements.KmkId = 0;
                    beDealReceivedJournal.MainElements.HojoId = 0;
                    beDealReceivedJournal.MainElements.ShoId = 0;
                }
            }
            else if (selectedBEDealData.IncomeExpenditureType == IncomeExpenditureType.Receipt)
            {
                beDealReceivedJournal.MatchElements.TaxClassId = GetTaxClassId(beDealReceivedJournal.MatchElements.TaxClassId, selectedBEDealData.IncomeExpenditureType, taxBreakdown);

                if (matchKmk != null && !ClTools.JournalCommonTools.GetTaxClassEnabled(matchKmk))
                {
                    matchKmk = null;
                    beDealReceivedJournal.MatchElements.KmkId = 0;
                    beDealReceivedJournal.MatchElements.HojoId = 0;
                    beDealReceivedJournal.MatchElements.ShoId = 0;
                }
            }

            // 部門を設定する。
            beDealReceivedJournal.MainElements.BuId = GetBuId(beDealReceivedJournal.MainElements.BuId, beDealReceivedJournal.MgrId, mainKmk);
            beDealReceivedJournal.MatchElements.BuId = GetBuId(beDealReceivedJournal.MatchElements.BuId, beDealReceivedJournal.MgrId, matchKmk);

            // 摘要についての条件設定
            if (!Condition.DealDataCondition.OtherRecord)
            {
                beDealReceivedJournal.JournalSummary.SummaryText = GetSummaryText(selectedBEDealData);
            }

            beDealReceivedJournal.BEDealData = selectedBEDealData;
            beDealReceivedJournal.DealDataId = selectedBEDealData.Id;

            return beDealReceivedJournal;
        }
        /// <summary>
        /// Looks up the current tax class code, empty when the id is unknown, and lets
        /// TaxAssociateTool choose the class for the breakdown. Being virtual, a derived controller
        /// can override the choice.
        /// </summary>
        public virtual int GetTaxClassId(int taxClassId, IncomeExpenditureType incomeExpenditureType, BEDealTaxBreakdown dealTaxBreakdown)
        {
            //税区分Idの取得
            var taxClassCode = DataSource.GetTaxClass(taxClassId)?.Code ?? string.Empty;
            return TaxAssociateTool.GetTaxClass(incomeExpenditureType, taxClassCode, dealTaxBreakdown, DataSource).Id;
        }
        /// <summary>
        /// Returns the Bu for one side: 0 without a Kmk, the given buId when the Kmk takes a Bu
        /// under the company settings, and otherwise the Mgr's common Bu, or 0 when there is none.
        /// </summary>
        public int GetBuId(int buId, int mgrId, BEKmk kmk)
        {

            if (kmk is null) return 0;
            if (ClTools.JournalCommonTools.GetBuEnabled(kmk, this.DataSource.Comp))
            {
                return buId;
            }

            return this.JournalMasters.GetCommonBu(mgrId, false)?.Id ?? 0;
        }

        /// <summary>
        /// Returns the initial Bu for a Kmk under a Mgr. DataSource.InitialBu takes precedence over
        /// the Mgr default from JournalMasters. When the setting applies only to BS Kmks, any other
        /// or unknown Kmk gets 0. Throws when the company is not loaded or mgrId is 0.
        /// </summary>
        public int GetInitialBuId(int kmkId, int mgrId)
        {
            if (base.XComp.Comp == null || mgrId == 0)
                throw new TormetoArgumentException("コントローラーの状態が不正です。");

            BEInitialBu beInitialBu = DataSource.InitialBu;
            if (beInitialBu == null)
            {
                beInitialBu = JournalMasters.GetInitialBu(mgrId, false);

                if (beInitialBu is null) return 0;
            }

            if (beInitialBu.BSKmk)
            {
                var kmk = JournalMasters.GetKmk(kmkId, false);

                if (kmk is null || !kmk.IsBS(XComp.Comp.ProductType)) return 0;
            }

            return beInitialBu.BuId;
        }
        /// <summary>
        /// True only for a Kmk marked as payment tax or receipt tax; null gives false.
        /// </summary>
        public bool IsConsumptionTaxKmk(BEKmk kmk)
        {
            return kmk is not null && (kmk.SpecialMode is KmkSpecialMode.Tax_Payment or KmkSpecialMode.Tax_Receipt);
        }
        /// <summary>
        /// Builds the summary by concatenating remark settings in Priority order. Item entries add
        /// the mapped deal field, with dates, money and numbers formatted, and other entries add
        /// their fixed text. The result is cut to 256 as measured by StringTool.GetStringLength,
        /// and an unmapped column name throws.
        /// </summary>
        public string GetSummaryText(BEDealData selectedBEDealData)
        {
            var initialSetting = GetBEDealInitialSetting();
            var dealItemSettingDictionary = initialSetting.DealItemSettingList.ToDictionary(x => x.ItemNumber);
            var dealRemSettingQuery = initialSetting.DealRemSettingList.OrderBy(x => x.Priority);
            var textItemList = new List<string>();
            foreach (var dealRemSetting in dealRemSettingQuery)
            {
                if (dealRemSetting.ItemType == DealRemItemType.Item_Text)
                {
                    // A remark pointing at an item number missing from the item settings throws
                    // KeyNotFoundException here; duplicate item numbers already made ToDictionary
                    // throw above.
                    switch (dealItemSettingDictionary[dealRemSetting.DealItemSettingNumber].DealDataColName)
                    {
                        case "Date":
                            var tmpDate = (XComp.Comp.KoyomiMode == KoyomiMode.Seireki) ? selectedBEDealData.Date.ToSeirekiString("{0,4:yyyy}年{0,2:%M}月{0,2:%d}日") : selectedBEDealData.Date.ToWarekiString("{0:%g}{0,2:%y}年{0,2:%M}月{0,2:%d}日");
                            textItemList.Add(tmpDate);
                            break;
                        case "ImportDateTime":
                            var tmpCompleteDate = (XComp.Comp.KoyomiMode == KoyomiMode.Seireki) ? selectedBEDealData.ImportDateTime.ToSeirekiString("{0,4:yyyy}年{0,2:%M}月{0,2:%d}日") : selectedBEDealData.ImportDateTime.ToWarekiString("{0:%g}{0,2:%y}年{0,2:%M}月{0,2:%d}日");
                            textItemList.Add(tmpCompleteDate);
                            break;
                        case "Customer":
                            textItemList.Add(selectedBEDealData.Customer);
                            break;
                        case "Money":
                            var tmpMoney = StringTool.FromMoney(selectedBEDealData.Money);
                            textItemList.Add(tmpMoney);
                            break;
                        case "IncomeExpenditureType":
                            // 収入区分が表示項目列の場合
                            var tmpIncomeExpenditureType = GetIncomeExpenditureType(selectedBEDealData.IncomeExpenditureType);
                            textItemList.Add(tmpIncomeExpenditureType);
                            break;
                        case "Bu":
                            textItemList.Add(selectedBEDealData.Bu);
                            break;
                        case "Item":
                            textItemList.Add(selectedBEDealData.Item);
                            break;
                        case "Number":
                            textItemList.Add(selectedBEDealData.Number);
                            break;
                        case "Summary":
                            textItemList.Add(selectedBEDealData.Summary);
                            break;
                        case "URL":
                            textItemList.Add(selectedBEDealData.URL);
                            break;
                        case "Text1":
                            textItemList.Add(selectedBEDealData.Text1);
                            break;
                        case "Text2":
                            textItemList.Add(selectedBEDealData.Text2);
                            break;
                        case "Text3":
                            textItemList.Add(selectedBEDealData.Text3);
                            break;
                        case "Text4":
                            textItemList.Add(selectedBEDealData.Text4);
                            break;
                        case "Text5":
                            textItemList.Add(selectedBEDealData.Text5);
                            break;
                        case "Number1":
                            // The format "0.####" keeps up to four decimals and drops trailing
                            // zeros, so 12.5000 becomes "12.5".
                            var tmpNumber1 = selectedBEDealData.Number1.ToString("0.####");
                            textItemList.Add(tmpNumber1);
                            break;
                        case "Number2":
                            var tmpNumber2 = selectedBEDealData.Number2.ToString("0.####");
                            textItemList.Add(tmpNumber2);
                            break;
                        case "Number3":
                            var tmpNumber3 = selectedBEDealData.Number3.ToString("0.####");
                            textItemList.Add(tmpNumber3);
                            break;
                        case "Number4":
                            var tmpNumber4 = selectedBEDealData.Number4.ToString("0.####");
                            textItemList.Add(tmpNumber4);
                            break;
                        case "Number5":
                            var tmpNumber5 = selectedBEDealData.Number5.ToString("0.####");
                            textItemList.Add(tmpNumber5);
                            break;
                        case "RegistrationNumber":
                            textItemList.Add(selectedBEDealData.RegistrationNumber);
                            break;
                        case "Source":
                            textItemList.Add(selectedBEDealData.Source.GetDisplayText());
                            break;
                        default:
                            throw AccExceptionFactory.CreateInvalidOperationException(string.Empty);
                    }
                }
                else
                {
                    textItemList.Add(dealRemSetting.Text);
                }
            }

            var summaryText = string.Empty;
            textItemList.ForEach(p =>
            {
                summaryText += p;
            });

            // The length check runs on the joined text, so a long last item can be cut partway
            // through.
            if (StringTool.GetStringLength(summaryText) > 256)
            {
                summaryText = StringTool.GetSubString(summaryText, 0, 256);
            }

            return summaryText;
        }
        /// <summary>
        /// Opens the document popup unless the lock type is Lock3; the program id "AG10" adds the
        /// input menu option.
        /// </summary>
        public void ShowPopup(Control owner, Point rc, MasterLockType lockType)
        {
            if (lockType == MasterLockType.Lock3)
                return;

            ShowPopupOptions optional = ShowPopupOptions.None;
            if (ClientInfo.ProgramId == "AG10")
                optional = ShowPopupOptions.InputMenu;

            EDocIntegrator.ShowPopup(owner, rc, ToolStripDropDownDirection.Default, optional, ShowPopupOptions.None, null);
        }

        /// <summary>
        /// Opens the label dialog for a row, preselecting the row's label or else initialLabel, and
        /// disables Delete when neither exists. Returns false on cancel. OK stores the chosen label
        /// and text, Delete clears them, and any other result returns true with the row unchanged.
        /// </summary>
        public bool ShowLabelDialog(BEDealReceivedJournal data, int initialLabel)
        {
            m_LabelDialog?.Dispose();
            m_LabelDialog = new AccLabelDialog();
            m_LabelDialog.LabelList.AddRange(ConditionData.LabelList);
            var beJournalLabel = new BEJournalLabel
            {
                UpdateTime = data.UpdateTime
            };
            var label = ConditionData.LabelList.Find(target => target.Id == data.LabelId);
            if (label is null)
            {
                label = ConditionData.LabelList.Find(l => l.Id == initialLabel);
            }
            m_LabelDialog.LabelText = data.LabelString;
            if (!BELabel.IsNullOrEmpty(label))
            {
                m_LabelDialog.SelectedLabel = label;
            }
            else
            {
                m_LabelDialog.DeleteEnabled = false;
            }

            m_LabelDialog.ShowDialog(this.MainForm);
            if (m_LabelDialog.LabelDialogResult == LabelDialogResult.Cancel)
            {
                return false;
            }
            else if (m_LabelDialog.LabelDialogResult == LabelDialogResult.OK)
            {
                data.LabelId = m_LabelDialog.SelectedLabel.Id;
                data.LabelString = m_LabelDialog.LabelText;
            }
            else if (m_LabelDialog.LabelDialogResult == LabelDialogResult.Delete)
            {
                data.LabelId = 0;
                data.LabelString = string.Empty;
            }
            return true;
        }
        /// <summary>
        /// Both label getters return a new list copied from the cached label list.
        /// </summary>
        public List<BELabel> GetLabelList()
        {
            return BELabelList.ToList();
        }

        /// <summary>
        /// 対象期間用にラベルリストを取得
        /// ( ラベル設定区分の条件はここで確認しない)
        /// </summary>
        /// <returns></returns>
        public List<BELabel> GetTargetTermLabelList()
        {
            return BELabelList.ToList();
        }

        /// <summary>
        /// Opens the in-tran settings dialog for one row. With ReflectAll, the chosen type goes to
        /// every row that has a Kmk, Hojo, Sho or amount, plus the clicked row even if it is blank.
        /// The icon of each changed row is refreshed.
        /// </summary>
        public void ShowInTranDialog(int row, ViewDocument viewDocument)
        {
            var data = viewDocument.InputSlipDataList[row];
            var beJournalInTran = new BEJournalInTran()
            {
                UpdateTime = data.UpdateTime
            };
            using (var dialog = new AccInTranSettingsDialog(BEInTranNameList.ToList(), data.InTranType, XComp.Comp.BuManageMode))
            {
                dialog.VisibleCheckBox = true;

                if (dialog.ShowDialog(this.MainForm) == DialogResult.Cancel)
                {
                    return;
                }

                if (dialog.ReflectAll)
                {
                    for (int count = 0; count < viewDocument.InputSlipDataList.Count; ++count)
                    {
                        var temp = viewDocument.InputSlipDataList[count];
                        if (temp.MainElements.KmkId == 0 && temp.MatchElements.KmkId == 0 && temp.MainElements.HojoId == 0 && temp.MatchElements.HojoId == 0 &&
                            temp.MainElements.ShoId == 0 && temp.MatchElements.ShoId == 0 && temp.MainElements.Money == 0 && temp.MatchElements.Money == 0 && row != count)
                        {
                            //空行は何もせず飛ばす
                            continue;
                        }
                        temp.InTranType = dialog.SelectedInTranType;
                        MainForm.UpdateInTranIcon(count, true);
                    }
                    return;
                }

                data.InTranType = dialog.SelectedInTranType;
                MainForm.UpdateInTranIcon(row, true);
            }
        }
        /// <summary>
        /// Maps the key or mouse action that triggered validation to a move direction. Tab or Enter
        /// with any modifier other than Shift alone, and the right arrow, give right. Shift+Tab,
        /// Shift+Enter and the left arrow give left. Up and down map directly, a mouse click gives
        /// MouseClick, and anything else gives Other.
        /// </summary>
        public MoveType ConvertMoveTypeForValidatingCause(TORMETO.Controls.ValidatingCause cause, Keys keyData)
        {
            Keys key = keyData & Keys.KeyCode;
            Keys modifier = keyData & Keys.Modifiers;

            //キー操作と不正フォーカスエラーメッセージ表示
            if (cause == TORMETO.Controls.ValidatingCause.KeyBoard)
            {
                //右方向、下方向への移動
                if (modifier != Keys.Shift)
                {
                    if (key == Keys.Tab)
                    {
                        return MoveType.RightDirectionKey;
                    }

                    if (key == Keys.Return)
                    {
                        return MoveType.RightDirectionKey;
                    }
                }

                if (key == Keys.Right)
                {
                    return MoveType.RightDirectionKey;
                }

                //左方向、上方向への移動
                if (modifier == Keys.Shift)
                {
                    if (key == Keys.Tab)
                    {
                        return MoveType.LeftDirectionKey;
                    }

                    if (key == Keys.Return)
                    {
                        return MoveType.LeftDirectionKey;
                    }
                }

                if (key == Keys.Left)
                {
                    return MoveType.LeftDirectionKey;
                }

                //上下キー
                if (key == Keys.Up)
                {
                    return MoveType.UpKey;
                }

                if (key == Keys.Down)
                {
                    return MoveType.DownKey;
                }
            }
            //マウスでの移動
            else if (cause == TORMETO.Controls.ValidatingCause.MouseClick)
            {
                return MoveType.MouseClick;
            }
            return MoveType.Other;
        }
        /// <summary>
        /// A row counts as an automatic tax row only in program "AG10", and only when neither side
        /// has a Kmk. A null argument throws.
        /// </summary>
        public static bool IsAutoTaxRow(string programId, BEDealReceivedJournal data)
        {
            ObjectNullValidator.ExecuteThrowException(NullExceptionType.ArgumentNull, programId, data);

            // AG10でない場合、false。
            if (programId != "AG10") return false;

            // 借方・貸方のいずれかに科目が入っている場合は、自動税行でない。
            if (data.MainElements.KmkId != 0 || data.MatchElements.KmkId != 0) return false;

            return true;
        }

        /// <summary>
        /// The debit amount of an automatic tax row is output only when it differs from its tax
        /// amount; OutputsCrAutoTaxMoney applies the same test to the credit side.
        /// </summary>
        public static bool OutputsDrAutoTaxMoney(string programId, BEDealReceivedJournal data)
        {
            ObjectNullValidator.ExecuteThrowException(NullExceptionType.ArgumentNull, programId, data);

            if (!IsAutoTaxRow(programId, data)) return false;

            return data.MainElements.Money != data.MainElements.TaxMoney;
        }

        public static bool OutputsCrAutoTaxMoney(string programId, BEDealReceivedJournal data)
        {
            ObjectNullValidator.ExecuteThrowException(NullExceptionType.ArgumentNull, programId, data);

            if (!IsAutoTaxRow(programId, data)) return false;

            return data.MatchElements.Money != data.MatchElements.TaxMoney;
        }

        /// <summary>
        /// Validates every deal in DealDataSimpleDictinary before transfer and fills
        /// transferJournals with the rows to send. To stop, it returns a deal id: that of the first
        /// deal with an input or balance error, a load failure or no rows, or, when only warnings
        /// occur and the user declines, the warned deal with the lowest DealDataIndex. Returns -1
        /// to proceed.
        /// </summary>
        public int CheckBeforeTransfer(ViewDocument viewDocument, IReferenceMaster referenceMaster, List<BEDealReceivedJournal> transferJournals, bool useBelongingBase)
        {
            Tuple<ErrorTypeFlags, string> checkResult;
            ErrorTypeFlags errorTypeFlags = ErrorTypeFlags.None;
            KeyValuePair<int, DealDataSimple> firstErrorInfo = default(KeyValuePair<int, DealDataSimple>);
            int firstErrorId = -1;
            var youkyuNo = IntDate.Empty;
            foreach (var idPair in this.TransferSettingParams.DealDataSimpleDictinary)
            {
                // Cached rows are checked as they are. Other deals are loaded through their
                // candidates, rebuilt with ChangeInputValue and then checked.
                if (InputSlipDataListDictionary.ContainsKey(idPair.Key))
                {
                    //画面表示後に取得済みの伝票は、キャッシュから取得する
                    var inputSlipDataList = InputSlipDataListDictionary[idPair.Key];
                    checkResult = CheckInputBeforeTransfer(inputSlipDataList, referenceMaster, transferJournals, idPair.Value.Date);
                    if (checkResult.Item1 == ErrorTypeFlags.Input)
                    {
                        TormetoMessageBox.ShowExclamation(this.MainForm, checkResult.Item2, this.ClientInfo.Caption);
                        return idPair.Key;
                    }
                    else if (checkResult.Item1 == ErrorTypeFlags.Money)
                    {
                        TormetoMessageBox.ShowExclamation(this.MainForm, checkResult.Item2, this.ClientInfo.Caption);
                        return idPair.Key;
                    }
                    else if ((checkResult.Item1 & ErrorTypeFlags.InvoiceTaxValidate) > 0)
                    {
                        // Keeps the date of the last deal that mixed tax classes, for the single
                        // message built below.
                        youkyuNo = idPair.Value.Date;
                    }
                    errorTypeFlags |= checkResult.Item1;
                }
                else
                {
                    // First throws when the deal is not in the view's header list.
                    var headerInfo = viewDocument.TransferImplementHeaderList.Where(tIHeader => tIHeader.BEHeader.Id == idPair.Key).First();
                    var beDealData = headerInfo.BEHeader;

                    var result = CPDealDataFactory.Create().GetCandidate(base.CallerId, beDealData, XComp.Comp.BuManageMode, useBelongingBase);

                    if (result.Status == BusinessStatus.Error)
                    {
                        TormetoBusinessErrorBox.Show(MainForm, result, base.ClientInfo.Caption);
                        return idPair.Key;
                    }

                    //伝票取引明細の該当伝票でメモリー上に格納されていないデータを取得する場合
                    if (result.Target.Count == 0)
                    {
                        // A deal with no candidates is reported as missing a debit account.
                        TormetoMessageBox.ShowExclamation(this.MainForm, string.Format(m_InputErrorMessage, "借方勘定科目"), base.ClientInfo.Caption);
                        return idPair.Key;
                    }

                    //仕訳明細を取得
                    var condition = new BEDealReceivedJournalLogCondition
                    {
                        DealDataId = result.Target[0].Id
                    };

                    // Reads journal rows for the first candidate's id, not for the deal's own id.
                    var result2 = CPDealReceivedJournalLogFactory.Create().Find(base.CallerId, condition);
                    if (result2.Status == BusinessStatus.Error)
                    {
                        if (this.MainForm.InvokeRequired)
                        {
                            this.MainForm.BeginInvoke(new Action<BusinessEntityResult<List<BEDealReceivedJournal>>>(ShowGetInputSlipErrorMessage), result2);
                        }
                        else
                        {
                            ShowGetInputSlipErrorMessage(result2);
                        }
                        return idPair.Key;
                    }

                    if (result2.Target.Count == 0)
                    {
                        TormetoMessageBox.ShowExclamation(this.MainForm, string.Format(m_InputErrorMessage, "借方勘定科目"), base.ClientInfo.Caption);
                        return idPair.Key;
                    }

                    // Rebuilds the loaded rows against the deal itself, so they are checked as the
                    // screen would show them.
                    result2.Target = ChangeInputValue(result2.Target, beDealData);

                    result2.Target.ForEach(j => j.BEDealData = beDealData);

                    checkResult = CheckInputBeforeTransfer(result2.Target, referenceMaster, transferJournals, idPair.Value.Date);
                    if (checkResult.Item1 == ErrorTypeFlags.Input)
                    {
                        TormetoMessageBox.ShowExclamation(this.MainForm, checkResult.Item2, this.ClientInfo.Caption);
                        return idPair.Key;
                    }
                    else if (checkResult.Item1 == ErrorTypeFlags.Money)
                    {
                        TormetoMessageBox.ShowExclamation(this.MainForm, checkResult.Item2, this.ClientInfo.Caption);
                        return idPair.Key;
                    }
                    else if ((checkResult.Item1 & ErrorTypeFlags.InvoiceTaxValidate) > 0)
                    {
                        youkyuNo = idPair.Value.Date;
                    }
                    errorTypeFlags |= checkResult.Item1;
                }

                // 警告対象の伝票のうち最も前にある伝票を記録する
                if ((checkResult.Item1 & ErrorTypeFlags.BeforeEnforcementTax) > 0 || (checkResult.Item1 & ErrorTypeFlags.AfterEndTax) > 0 || (checkResult.Item1 & ErrorTypeFlags.BeforeEnforcementInvoiceTax) > 0 || (checkResult.Item1 & ErrorTypeFlags.InvoiceTaxValidate) > 0)
                {
                    if (firstErrorId == -1)
                    {
                        firstErrorId = idPair.Key;
                        firstErrorInfo = idPair;
                    }
                    // A later warned deal replaces the recorded one when its DealDataIndex is
                    // lower; a null recorded value makes the comparison false.
                    if (firstErrorInfo.Value?.DealDataIndex > idPair.Value.DealDataIndex)
                    {
                        firstErrorId = idPair.Key;
                        firstErrorInfo = idPair;
                    }
                }
            }

            // エラーメッセージを表示
            var errorMessages = new List<string>();
            // Each warning type adds its message once, however many deals raised it.
            if ((errorTypeFlags & ErrorTypeFlags.BeforeEnforcementTax) > 0)
            {
                // 発生日が対象の税率改正日以前の事前登録税区分が含まれているため、
                // 現在の税区分を再設定する必要があります。
                errorMessages.Add(TaxRateTransitionPeriodValidator.CreateBeforeEffectuationTaxClassValidator(referenceMaster.Comp).CreateMessage("発生日", referenceMaster.Comp.KoyomiMode));
            }
            if ((errorTypeFlags & ErrorTypeFlags.AfterEndTax) > 0)
            {
                // 発生日が対象の税率改正日以降の課税区分が含まれているため、
                // 適切な税区分に置き換える必要があります。
                errorMessages.Add(TaxRateTransitionPeriodValidator.CreateAfterEffectuationTaxClassValidator(referenceMaster.Comp).CreateMessage("発生日", referenceMaster.Comp.KoyomiMode));
            }
            if ((errorTypeFlags & ErrorTypeFlags.BeforeEnforcementInvoiceTax) > 0)
            {
                // 発生日が対象のインボイス税率改正日以前の事前登録税区分が含まれているため、
                // 現在の税区分を再設定する必要があります。
                errorMessages.Add(InvoiceTaxClassValidator.CreateBeforeEffectuationInvoiceTaxClassValidator(referenceMaster.Comp).CreateMessage("発生日", referenceMaster.Comp.KoyomiMode));
            }
            if ((errorTypeFlags & ErrorTypeFlags.InvoiceTaxValidate) > 0)
            {
                // 1つの伝票に経過措置の対象の課税区分と対象外の課税区分が混在しています。
                errorMessages.Add(InvoiceTaxClassValidator.CreateAfterEffectuationInvoiceTaxClassValidator(youkyuNo).CreateMessage());// 伝票単位の課税区分混在エラー
            }

            // The user is asked once, with all messages joined. Answering no returns the first
            // warned deal id.
            if (errorMessages.Count > 0
                && !TormetoMessageBox.ShowQuestion(this.MainForm, string.Join(Environment.NewLine, errorMessages) + Environment.NewLine + "受入を実行してよろしいですか?", this.ClientInfo.Caption, false))
            {
                return firstErrorId;
            }

            return -1;
        }
        /// <summary>
        /// Checks one deal's rows. For rows linked to a deal, it fills a missing Bu, validates the
        /// required cells, adds rows with a Kmk to transferJournals and sums both sides. The tax
        /// class period checks only set warning flags. A required-cell failure returns at once;
        /// after the loop, unequal totals or no transferable row are hard errors, and otherwise the
        /// warning flags are returned.
        /// </summary>
        private Tuple<ErrorTypeFlags, string> CheckInputBeforeTransfer(List<BEDealReceivedJournal> beDealReceivedJournals, IReferenceMaster referenceMaster, List<BEDealReceivedJournal> transferJournals, IntDate date)
        {
            var errorTypeFlags = ErrorTypeFlags.None;
            decimal debitTotalAmount = decimal.Zero;
            decimal creditTotalAmount = decimal.Zero;

            // 入力状態確認用masterContainerの生成
            var masterContainer = referenceMaster.CreateMasterContainer();

            // 課税区分の改正判定モジュールの作成
            ValidateTaxClassBeforeEffectuation taxClassValidatorBeforeEffectuation = TaxRateTransitionPeriodValidator.CreateBeforeEffectuationTaxClassValidator(referenceMaster.Comp);
            ValidateTaxClassAfterEffectuation taxClassValidatorAfterEffectuation = TaxRateTransitionPeriodValidator.CreateAfterEffectuationTaxClassValidator(referenceMaster.Comp);
            ValidateInvoiceTaxClassBeforeEffectuation invoiceTaxClassValidatorBeforeEffectuation = InvoiceTaxClassValidator.CreateBeforeEffectuationInvoiceTaxClassValidator(referenceMaster.Comp);
            ValidateInvoiceTaxClassAfterEffectuation invoiceTaxClassValidatorAfterEffectuation = InvoiceTaxClassValidator.CreateAfterEffectuationInvoiceTaxClassValidator(date);

            foreach (var beDealReceivedJournal in beDealReceivedJournals)
            {
                //仕訳区分のbu設定を調整する

                if (beDealReceivedJournal.DealDataId != 0)
                {
                    AdjustJournalsBu(beDealReceivedJournal, masterContainer);

                    //入力状態の確認を行う_仕訳用
                    var requiresItemValidateResult = ValidateValues.ValidateCellInputValues(beDealReceivedJournal, referenceMaster);
                    if (!requiresItemValidateResult.Success)
                    {
                        return new(ErrorTypeFlags.Input, string.Format(m_InputErrorMessage, requiresItemValidateResult.ErrorItemName));
                    }

                    //借方または貸方に科目が入っている場合
                    if (IsTransfer(beDealReceivedJournal))
                    {
                        // Rows are added before later checks run, so the caller's list can also
                        // hold rows of a deal that ends with an error.
                        transferJournals.Add(beDealReceivedJournal);
                    }

                    //借方と貸方の金額を計算する
                    debitTotalAmount += beDealReceivedJournal.MainElements.Money;
                    creditTotalAmount += beDealReceivedJournal.MatchElements.Money;

                    // 税額を合計金額に加算する
                    if (beDealReceivedJournal.MainElements.TaxCalcMode == TaxCalcMode.TaxExcluded)
                    {
                        // Tax is added only for tax-excluded sides. For example, a debit of 1000
                        // tax-excluded with tax 100 against a credit of 1100 tax-included gives
                        // 1100 on each side, so the totals match.
                        debitTotalAmount += beDealReceivedJournal.MainElements.TaxMoney;
                    }
                    if (beDealReceivedJournal.MatchElements.TaxCalcMode == TaxCalcMode.TaxExcluded)
                    {
                        creditTotalAmount += beDealReceivedJournal.MatchElements.TaxMoney;
                    }

                    // 消費税計算モードが未定義
                    if (beDealReceivedJournal.MainElements.TaxCalcMode == TaxCalcMode.UnDefined || beDealReceivedJournal.MatchElements.TaxCalcMode == TaxCalcMode.UnDefined)
                    {
                        // An UnDefined tax calc mode on either side throws instead of returning a
                        // flag.
                        throw AccExceptionFactory.CreateInvalidEnumException("消費税計算モード");
                    }
                    if (taxClassValidatorBeforeEffectuation.ContainsNewTaxClass(beDealReceivedJournal.MainElements, beDealReceivedJournal.BEDealData.Date, masterContainer)
                        || taxClassValidatorBeforeEffectuation.ContainsNewTaxClass(beDealReceivedJournal.MatchElements, beDealReceivedJournal.BEDealData.Date, masterContainer))
                    {
                        // 発生日が対象の税率改正日以前の事前登録税区分が含まれているため、
                        // 現在の税区分を再設定する必要があります。
                        // ⇒対象行以降に同様の課題があるかのチェックだけを行いエラーを1度だけ出力する
                        errorTypeFlags = errorTypeFlags | ErrorTypeFlags.BeforeEnforcementTax;
                    }
                    if (taxClassValidatorAfterEffectuation.ContainsOldTaxClass(beDealReceivedJournal.MainElements, beDealReceivedJournal.BEDealData.Date, DrCrMode.Dr, masterContainer)
                        || taxClassValidatorAfterEffectuation.ContainsOldTaxClass(beDealReceivedJournal.MatchElements, beDealReceivedJournal.BEDealData.Date, DrCrMode.Cr, masterContainer))
                    {
                        // 発生日が対象の税率改正日以降の課税区分が含まれているため、
                        // 適切な税区分に置き換える必要があります。
                        // ⇒対象行以降に同様の課題があるかのチェックだけを行いエラーを1度だけ出力する
                        errorTypeFlags = errorTypeFlags | ErrorTypeFlags.AfterEndTax;
                    }
                    if (invoiceTaxClassValidatorBeforeEffectuation.ContainsNewTaxClass(beDealReceivedJournal.MainElements, beDealReceivedJournal.BEDealData.Date, masterContainer)
                        || invoiceTaxClassValidatorBeforeEffectuation.ContainsNewTaxClass(beDealReceivedJournal.MatchElements, beDealReceivedJournal.BEDealData.Date, masterContainer))
                    {
                        // 発生日が対象のインボイス税率改正日以前の事前登録税区分が含まれているため、
                        // 現在の税区分を再設定する必要があります。
                        // ⇒対象行以降に同様の課題があるかのチェックだけを行いエラーを1度だけ出力する
                        errorTypeFlags = errorTypeFlags | ErrorTypeFlags.BeforeEnforcementInvoiceTax;
                    }
                }
            }
            // The mixing check covers every row of the deal, including rows with no deal id.
            if (invoiceTaxClassValidatorAfterEffectuation.ContainsInconsistentTaxClass(beDealReceivedJournals, masterContainer))
            {
                // 伝票ごとに1つの伝票に経過措置の対象の課税区分と対象外の課税区分が混在しているかどうかを確認
                errorTypeFlags = errorTypeFlags | ErrorTypeFlags.InvoiceTaxValidate;// 伝票単位の課税区分混在エラー
            }

            //借方と貸方が一致するか確認
            if (debitTotalAmount != creditTotalAmount)
            {
                // The balance check comes before the empty check, so a deal that is unbalanced and
                // has no Kmk reports the balance error.
                return new(ErrorTypeFlags.Money, "貸借合計金額が不一致です。");
            }

            if (transferJournals.Count == 0)
            {
                return new(ErrorTypeFlags.Input, string.Format(m_InputErrorMessage, "借方勘定科目"));
            }

            return new(errorTypeFlags, "");
        }

        /// <summary>
        /// Numbers the rows into slips by the aggregation setting: same deal date and Mgr, same
        /// deal number and Mgr, or by default one slip per deal. Numbers start at 1 in order of
        /// first appearance; deals A and B on one date and Mgr plus deal C on a later date give
        /// slip 1 for A and B and slip 2 for C. When slip dates follow the deal date, each slip
        /// number is mapped to a date.
        /// </summary>
        public bool Transfer(List<BEDealReceivedJournal> transferJournals)
        {
            int journalNumber = 1;
            var createSlipDateDictionary = new Dictionary<int, IntDate>();
            var transferList = new List<BEDealReceivedJournal>();

            switch (TransferSettingParams.AggregateSlipType)
            {
                case AggregateSlipType.DealDataDate:
                    var beDealDataDateList = transferJournals.ToLookup(d =>
                        Tuple.Create(TransferSettingParams.DealDataSimpleDictinary[d.DealDataId].Date, d.MgrId));
                    foreach (var beDealDataDateGroup in beDealDataDateList)
                    {
                        foreach (var beDealDataDate in beDealDataDateGroup)
                        {
                            beDealDataDate.JournalNumber = journalNumber;
                            transferList.Add(beDealDataDate);
                        }

                        if (TransferSettingParams.CreateSlipDateType == CreateSlipDateType.DealDataDate)
                        {
                            // The slip takes the first row's deal date; every row in the group has
                            // that date.
                            createSlipDateDictionary.Add(journalNumber, beDealDataDateGroup.First().BEDealData.Date);
                        }

                        journalNumber += 1;
                    }
                    break;
                case AggregateSlipType.DealDataNumber:
                    var beDealNumberList = transferJournals.ToLookup(d =>
                        Tuple.Create(TransferSettingParams.DealDataSimpleDictinary[d.DealDataId].Number, d.MgrId));

                    foreach (var beDealNumberGroup in beDealNumberList)
                    {
                        foreach (var beDealNumber in beDealNumberGroup)
                        {
                            beDealNumber.JournalNumber = journalNumber;
                            transferList.Add(beDealNumber);
                        }

                        if (TransferSettingParams.CreateSlipDateType == CreateSlipDateType.DealDataDate)
                        {
                            // Rows grouped by number can come from deals on different dates, so
                            // the latest date is used.
                            createSlipDateDictionary.Add(journalNumber, beDealNumberGroup.Max(item => item.BEDealData.Date));
                        }

                        journalNumber += 1;
                    }
                    break;
                default:
                    // Groups by deal id, so each deal becomes its own slip even when deals share a
                    // date or number.
                    var beDealList = transferJournals.ToLookup(d => d.DealDataId);
                    foreach (var beDealGroup in beDealList)
                    {
                        foreach (var beDeal in beDealGroup)
                        {
                            beDeal.JournalNumber = journalNumber;
                            transferList.Add(beDeal);
                        }

                        if (TransferSettingParams.CreateSlipDateType == CreateSlipDateType.DealDataDate)
                        {
                            createSlipDateDictionary.Add(journalNumber, beDealGroup.First().BEDealData.Date);
                        }

                        journalNumber += 1;
                    }
                    break;
            }

            // 内部情報出力
            AccOperationLog.Write(CallerId, new BEOperationLog { Type = OperationLogType.ImportExport, Summary = "仕訳転送を開始" });
            // Sends the numbered rows, the slip dates and the designated day in one call; the
            // start and end of the call are logged.
            var transferResult = CPDealDataProcessFactory.Create().Transfer(base.CallerId, transferList, createSlipDateDictionary, TransferSettingParams.DesignatedDay);
            // 内部情報出力
            AccOperationLog.Write(CallerId, new BEOperationLog { Type = OperationLogType.ImportExport, Summary = "仕訳転送を終了" });

            if (transferResult.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, transferResult, base.ClientInfo.Caption);
                return false;
            }

            // A client that launched this screen gets the transfer result back through its
            // callback.
            if (ClientInfo.IsLaunchedByClient)
            {
                ClientInfo.CallbackClient(transferResult);
            }

            return true;
        }

        /// <summary>
        /// Copies the launching client's search fields into Condition and marks the next fetch as a
        /// refresh. launchState must be a ConditionEx carrying a DealDataCondition.
        /// </summary>
        protected override void SetLaunchByClientCondition(string sourceProgramId, object launchState)
        {
            var condition = launchState as ConditionEx;

            Condition.DealDataCondition.IdFrom = condition.DealDataCondition.IdFrom;
            Condition.DealDataCondition.IdTo = condition.DealDataCondition.IdTo;
            Condition.DealDataCondition.DatePeriodFrom = condition.DealDataCondition.DatePeriodFrom;
            Condition.DealDataCondition.DatePeriodTo = condition.DealDataCondition.DatePeriodTo;
            Condition.DealDataCondition.DateFrom = condition.DealDataCondition.DateFrom;
            Condition.DealDataCondition.DateTo = condition.DealDataCondition.DateTo;
            Condition.DealDataCondition.ImportDateTimePeriodFrom = condition.DealDataCondition.ImportDateTimePeriodFrom;
            Condition.DealDataCondition.ImportDateTimePeriodTo = condition.DealDataCondition.ImportDateTimePeriodTo;
            Condition.DealDataCondition.ImportDateTimeFrom = condition.DealDataCondition.ImportDateTimeFrom;
            Condition.DealDataCondition.ImportDateTimeTo = condition.DealDataCondition.ImportDateTimeTo;
            Condition.DealDataCondition.Customer = condition.DealDataCondition.Customer;
            Condition.DealDataCondition.StateType = condition.DealDataCondition.StateType;
            Condition.DealDataCondition.NumberFrom = condition.DealDataCondition.NumberFrom;
            Condition.DealDataCondition.NumberTo = condition.DealDataCondition.NumberTo;

            // 摘要の設定
            Condition.DealDataCondition.Rem = condition.DealDataCondition.Rem;
            Condition.DealDataCondition.MoneyFrom = condition.DealDataCondition.MoneyFrom;
            Condition.DealDataCondition.MoneyTo = condition.DealDataCondition.MoneyTo;
            Condition.DealDataCondition.SortOrderType = condition.DealDataCondition.SortOrderType;
            Condition.DealDataCondition.ImportSource = condition.DealDataCondition.ImportSource;
            Condition.DealDataCondition.ReceivedEInvoiceIdCollection = condition.DealDataCondition.ReceivedEInvoiceIdCollection;

            CurrentOperation = CurrentOperation.Refresh;
        }
        /// <summary>
        /// A row is transferred only when at least one side has a Kmk.
        /// </summary>
        private bool IsTransfer(BEDealReceivedJournal beDealReceivedJournal)
        {
            return beDealReceivedJournal.MainElements.KmkId != 0 || beDealReceivedJournal.MatchElements.KmkId != 0;
        }
        /// <summary>
        /// Fills a missing MgrId from DataSource.MgrId. When the company manages Bu, it fills an
        /// empty Bu on each side from that side's initial Bu, falling back to the Mgr's common Bu,
        /// but only when that Bu is Lock1 and the row needs a Bu on that side. The early return for
        /// MgrId 0 keeps GetInitialBuId from throwing.
        /// </summary>
        private void AdjustJournalsBu(BEDealReceivedJournal beDealReceivedJournal, IInputSlipRefMasterContainerReceivedJournal masterContainer)
        {
            if (beDealReceivedJournal.MgrId == 0)
            {
                if (DataSource.MgrId != 0)
                {
                    beDealReceivedJournal.MgrId = DataSource.MgrId;
                }
                else
                {
                    return;
                }
            }

            if (masterContainer.Comp.BuManageMode == BuManageMode.None)
            {
                return;
            }

            //後続の処理で使用する共通部門マスタを取得しておく
            var commonBu = masterContainer.GetCommonBu(beDealReceivedJournal.MgrId);

            //初期部門を取得する
            var initialMainBu = JournalMasters.GetBu(GetInitialBuId(beDealReceivedJournal.MainElements.KmkId, beDealReceivedJournal.MgrId), true) ?? commonBu;

            //借方部門情報の補完処理
            //部門のロックタイプ(UIParts)がロックをしていない、かつ勘定科目が仕訳入力対象の場合、かつ部門情報が空の場合補完する
            if (initialMainBu.BuLockType == MasterLockType.Lock1 && beDealReceivedJournal.NeedsMainBu(masterContainer) && beDealReceivedJournal.MainElements.BuId == 0)

            {
                beDealReceivedJournal.InputMainBu(beDealReceivedJournal.MgrId, initialMainBu, masterContainer);
            }

            //初期部門を取得する
            var initialMatchBu = JournalMasters.GetBu(GetInitialBuId(beDealReceivedJournal.MatchElements.KmkId, beDealReceivedJournal.MgrId), true) ?? commonBu;

            //貸方部門情報の補完処理
            //部門のロックタイプ(UIParts)がロックをしていない、かつ勘定科目が仕訳入力対象の場合、かつ部門情報が空の場合補完する
            if (initialMatchBu.BuLockType == MasterLockType.Lock1 && beDealReceivedJournal.NeedsMatchBu(masterContainer) && beDealReceivedJournal.MatchElements.BuId == 0)
            {
                beDealReceivedJournal.InputMatchBu(beDealReceivedJournal.MgrId, initialMatchBu, masterContainer);
            }
        }
        /// <summary>
        /// Shows the evidence for a deal: the received e-invoice when it has an id, otherwise the
        /// document at its URL when IsEdocURL accepts it, or an empty one. A missing or disposed
        /// dialog is created only when showDialogWhenClosed is true; an existing one is updated
        /// when it is visible or that flag is true.
        /// </summary>
        public void ShowEvidenceDialog(BEDealData item, bool showDialogWhenClosed)
        {
            // Evidenceのインスタンスを生成する。
            EvidenceBase evidence = null;
            if (item.ReceivedEInvoiceId != 0)
            {
                evidence = new EInvoiceEvidence(item.ReceivedEInvoiceId);
            }
            else
            {
                evidence = new EDocEvidence(IsEdocURL(item.URL) ? item.URL : string.Empty);
            }

            if (m_EvidenceDlg is null || m_EvidenceDlg.IsDisposed)
            {
                // 設定オブジェクトを生成する。
                if (showDialogWhenClosed)
                {
                    var setting = new AccEvidenceDialogSetting
                    {
                        ClientInfo = ClientInfo,
                        KoyomiMode = XComp.Comp.KoyomiMode,
                        EDocLabelTextItems = m_BEDealInitialSetting.DealItemSettingList
                            .Where(s => s.IndispensableHubeDOC).OrderBy(s => s.ItemNumber)
                            .Select(s => s.HubeDOCString).ToList(),
                        EInvoiceLabelTextItems = m_BEDealInitialSetting.DealItemSettingList
                            .Where(s => s.IndispensableHubeDOC).OrderBy(s => s.ItemNumber)
                            .Select(s => s.Name).ToList(),
                    };

                    m_EvidenceDlg = new AccEvidenceDialog(setting) { Evidence = evidence };

                    m_EvidenceDlg.Show(this.MainForm);
                    // Internet Explorer がアクティブになることを防ぐ。
                    MainForm.Activate();
                }
            }
            else
            {
                if (m_EvidenceDlg.Visible || showDialogWhenClosed)
                {
                    m_EvidenceDlg.Evidence = evidence;
                    m_EvidenceDlg.Show();
                    m_EvidenceDlg.Render();
                    // Internet Explorer がアクティブになることを防ぐ。
                    MainForm.Activate();
                }
            }
        }

        /// <summary>
        /// Clears the dialog's local cache before disposing it. m_EvidenceDlg stays assigned, and
        /// ShowEvidenceDialog treats a disposed instance the same as none.
        /// </summary>
        public void DisposeEvidenceDialog()
        {
            if (m_EvidenceDlg != null && !m_EvidenceDlg.IsDisposed)
            {
                m_EvidenceDlg.ClearLocalCache();
                m_EvidenceDlg.Dispose();
            }
        }

        /// <summary>
        /// Accepts a URL only when document upload is enabled for the EDocument service with a base
        /// URL set, and the target starts with that base URL followed by "/d/", ignoring case.
        /// </summary>
        public bool IsEdocURL(string target)
        {
            return !string.IsNullOrEmpty(target) && base.EDocUploadDataArea.Enabled
                && base.EDocUploadDataArea.ServiceType == EDocServiceType.EDocument
                && !string.IsNullOrEmpty(base.EDocUploadDataArea.Url)
                && target.StartsWith(this.EDocUploadDataArea.Url + "/d/", StringComparison.OrdinalIgnoreCase);
        }
    }
}
