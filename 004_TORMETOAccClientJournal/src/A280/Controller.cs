/*
 * Manages the allocation entries for one voucher, keyed by AllocationKmkUniqueKey, and routes
 * reads and edits through the currently selected key. Loading an entity clears and rebuilds three
 * things together: the key list, the entry dictionary and the form's data-list dictionary. It then
 * passes the first key on for selection, so all three stay in step. AllocationMasters, created in
 * InitMasters, is the cache used to drop entries or zero out managers, departments, accounts,
 * sub-accounts and calculation bases the cache no longer holds. The same cache builds the account
 * ID sets and the per-manager department lists. The program ID switches several steps between
 * batch and direct behaviour.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.Client.Journal.Common;
using TORMETO.BaseFramework;
using TORMETO.EDocIntegration;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.A280
{
    /// <summary>
    /// コントローラ(バッチ配賦入力)
    /// </summary>
    public partial class Controller : JournalControllerBase<A280InputEntity>, IDisposable
    {
        /// <summary>
        /// 配賦条件設定ダイアログ
        /// </summary>
        private AllocationConditionDialog<A280InputEntity> m_ConditionDialog = null;

        /// <summary>
        /// 配賦条件設定ダイアログの検索条件
        /// </summary>
        private BEInputSlipAllocationCondition m_SearchCondition = null;

        /// <summary>
        /// TaxCalcClientの演算モード
        /// </summary>
        private TaxCalcMode m_TaxCalcMode;

        /// <summary>
        /// 伝票で保持している共通のデータ
        /// </summary>
        private BECommonDataArea m_CommonDataArea = null;
     
        /// <summary>
        /// EDoc連携のBatchJobUserState(科目) Dictionary
        /// </summary>
        private Dictionary<string, Func<EDocBatchJobUserState, string>> m_EDocMapItemValueDict = null;

        /// <summary>
        /// 配賦先科目の変更が変更になった場合はtrueとなる
        /// </summary>
        private bool m_IsChangingToModify = false;

        /// <summary>
        /// 部分データコピー機能からデータ入力クライアントが起動されたかどうかを判定する
        /// </summary>
        private bool m_IsLaunchedByClientJournalCopy = false;

        /// <summary>
        /// 破棄済みフラグ
        /// </summary>
        private bool m_Disposed;

        #region 部署とマネージャごとの仕訳番号

        /// <summary>
        /// マネージャIDごとの部署リスト
        /// </summary>
        private readonly Dictionary<int, List<BEBu>> m_BuListDictionary = new Dictionary<int, List<BEBu>>();

        /// <summary>
        /// 配賦入力リストのキー
        /// </summary>
        private readonly List<AllocationKmkUniqueKey> m_AllocationKmkUniqueKeyList = new List<AllocationKmkUniqueKey>();

        /// <summary>
        /// 配賦入力
        /// </summary>
        private readonly Dictionary<AllocationKmkUniqueKey, BEInputAllocation> InputAllocationDictionary = new Dictionary<AllocationKmkUniqueKey, BEInputAllocation>();

        /// <summary>
        /// 仕訳番号リスト
        /// </summary>
        private readonly Dictionary<AllocationKmkUniqueKey, Dictionary<MgrBuUniqueKey, int>> JournalNumbersDictionary = new Dictionary<AllocationKmkUniqueKey, Dictionary<MgrBuUniqueKey, int>>();

        /// <summary>
        /// マネージャごとの仕訳番号リスト
        /// </summary>
        private readonly Dictionary<MgrBuUniqueKey, int> JournalNumberDictionaryMgr = new Dictionary<MgrBuUniqueKey, int>();

        /// <summary>
        /// 部署ごとの仕訳番号リスト
        /// </summary>
        private readonly Dictionary<MgrBuUniqueKey, int> JournalNumberDictionaryMgrBu = new Dictionary<MgrBuUniqueKey, int>();

        /// <summary>
        /// データ読込前の仕訳番号リスト
        /// </summary>
        private readonly Dictionary<AllocationKmkUniqueKey, Dictionary<MgrBuUniqueKey, int>> InitJournalNumbersDictionary = new Dictionary<AllocationKmkUniqueKey, Dictionary<MgrBuUniqueKey, int>>();

        /// <summary>
        /// データ読込前のマネージャごとの仕訳番号リスト
        /// </summary>
        private readonly Dictionary<MgrBuUniqueKey, int> InitJournalNumberDictionaryMgr = new Dictionary<MgrBuUniqueKey, int>();

        /// <summary>
        /// データ読込前の部署ごとの仕訳番号リスト
        /// </summary>
        private readonly Dictionary<MgrBuUniqueKey, int> InitJournalNumberDictionaryMgrBu = new Dictionary<MgrBuUniqueKey, int>();
        #endregion

        #region 科目工程系
        
        /// <summary>
        /// 科目工程が設定されている科目IDのHashSet
        /// </summary>
        private readonly HashSet<int> m_FilteredKmkIdHashSet = new HashSet<int>();
        
        /// <summary>
        /// 科目IDのHashSet
        /// </summary>
        private readonly HashSet<int> m_AllKmkIdHashSet = new HashSet<int>();
        #endregion

        #region プロパティ
        
        /// <summary>
        /// 現在選択されている配賦先科目の配賦
        /// </summary>
        private BEInputAllocation m_BEInputAllocation
        {
            get
            {
                // Throws KeyNotFoundException if the selected key is missing from the dictionary.
                // The constructor seeds a key, and UpdateInputAllocationDictionary always adds at
                // least one key before it selects one, so a selected key normally has an entry.
                return this.InputAllocationDictionary[this.SelectedAllocationKmkUniqueKey];
            }
        }

        /// <summary>
        /// 配賦入力リストのキー
        /// </summary>
        private List<AllocationKmkUniqueKey> AllocationKmkUniqueKeyList
        {
            get
            {
                return this.m_AllocationKmkUniqueKeyList;
            }
        }

        /// <summary>
        /// 計算条件
        /// </summary>
        public CalcCondition CalcCondition { get; private set; }

        /// <summary>
        /// バッチ設定
        /// </summary>
        public BatchSettingEntity BatchSettingEntity { get; private set; }

        /// <summary>
        /// 個別配賦入力クライアントのデータかどうか判定する
        /// </summary>
        public bool IsDirectAllocation
        {
            get
            {
                // Exact string comparison with a fixed program ID. If the ID matches neither this
                // value nor the one in IsBatchAllocation, both flags are false.
                return this.ClientInfo.ProgramId == "N220";
            }
        }

        /// <summary>
        /// バッチ配賦入力クライアントのデータかどうか判定する
        /// </summary>
        private bool IsBatchAllocation
        {
            get
            {
                return this.ClientInfo.ProgramId == "A280";
            }
        }

        /// <summary>
        /// 条件設定場面プログラム分類
        /// </summary>
        private InputProgramClass InputProgramClass
        {
            get
            {
                // Any program ID other than the batch one maps to DirectAllocation, even when
                // IsDirectAllocation is false.
                return this.IsBatchAllocation ? InputProgramClass.BatchAllocation : InputProgramClass.DirectAllocation;
            }
        }

        /// <summary>
        /// 配賦入力用のマスタキャッシュのインスタンス
        /// </summary>
        public AllocationMasters JournalMasters { get; private set; }

        /// <summary>
        /// 配賦パターン使用可フラグを返す（常に使用可）
        /// </summary>
        protected override bool UseAllocationPattern
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 配賦基準使用可フラグを返す(常に使用可)
        /// </summary>
        protected override bool UseAllocationBasis
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 按分元残高パターン使用可フラグを返す(常に使用可)
        /// </summary>
        protected override bool UseTrialBalancePattern
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 摘要ペースト使用可フラグを返す(常に使用可)
        /// </summary>
        protected override bool UsePaperTitle
        {
            get
            {
                return true;
            }
        }

        #region UI
        /// <summary>
        /// 現在選択されている配賦キー
        /// </summary>
        public AllocationKmkUniqueKey SelectedAllocationKmkUniqueKey { get; private set; }

        /// <summary>
        /// 排他レコード情報リスト
        /// </summary>
        public List<BEExclusiveRecord> ExclusiveRecordList { get; set; }

        /// <summary>
        /// メインフォーム
        /// </summary>
        public MainForm MainForm { get; private set; }

        /// <summary>
        /// 連続入力フラグ
        /// </summary>
        public bool IsContinuousInput { get; set; }

        /// <summary>
        /// 配賦入力画面表示フラグ
        /// </summary>
        public bool IsAutoShowAllocationSetting { get; set; }

        /// <summary>
        /// 配賦分割方式
        /// </summary>
        public AllocationSplitMode AllocationSplitMode { get; private set; }

        /// <summary>
        /// 按分元科目使用方式
        /// </summary>
        public AllocationTempKmkUseMode AllocationTempKmkUseMode { get; private set; }
        #endregion

        #region ステートフル処理で使用する一時データ
        /// <summary>
        /// 選択されている按分元残高
        /// </summary>
        public BETrialBalanceItem SelectedTrialBalanceBase { get; set; }

        /// <summary>
        /// 選択されている配賦基準
        /// </summary>
        public AllocationBasis SelectedAllocationBasis { get; set; }

        /// <summary>
        /// 科目工程が設定されている科目IDのHashSet
        /// </summary>
        public HashSet<int> FilteredKmkIdHashSet { get { return this.m_FilteredKmkIdHashSet; } }

        /// <summary>
        /// 科目IDのHashSet
        /// </summary>
        public HashSet<int> AllKmkIdHashSet { get { return this.m_AllKmkIdHashSet; } }
        #endregion

        #region 電子帳簿関係

        /// <summary>
        /// 電子帳簿保存ログ情報クラスのデータエリア
        /// </summary>
        public BEEDocUploadDataArea EDocUploadDataArea { get; private set; }

        /// <summary>
        /// EDoc連携設定のインスタンス
        /// </summary>
        public BEEDocUploadSetting EDocUploadSetting { get; private set; }

        /// <summary>
        /// EDoc連携クラスのインスタンス
        /// </summary>
        public EDocIntegrator EDocIntegrator { get; private set; }

        /// <summary>
        /// 按分元残高パターンのヘッダID
        /// </summary>
        private int TrialBalanceHeaderId
        {
            get
            {
                // Returns 0 when no pattern is loaded or the loaded pattern has no header, so
                // callers never dereference null.
                return this.TrialBalancePattern == null || this.TrialBalancePattern.Header == null ?
                    0 : this.TrialBalancePattern.Header.Id;
            }
        }
        #endregion

        /// <summary>
        /// 仕訳番号入力
        /// </summary>
        public bool InputJournalNumber
        {
            get
            {
                // Undo numbering mode or delete state always disables journal number input,
                // whatever else holds.
                if (this.Comp.JournalNumberMode == JournalNumberMode.Undo || this.State == JournalClientState.DeleteMode)
                    return false;

                // Otherwise input is enabled for every state in Manually mode, and in any other
                // mode only in input or modify state. For example, automatic numbering in modify
                // state gives true, and in a view-only state gives false.
                return (this.Comp.JournalNumberMode == JournalNumberMode.Manually) ||
                    this.State == JournalClientState.InputMode || this.State == JournalClientState.ModifyMode;
            }
        }

        /// <summary>
        /// 入力ツールを閉じる際、前のメソッドが処理中だと待つ時間
        /// </summary>
        private int WaitTimeToClose
        {
            get
            {
                return 2000;
            }
        }

        #region ネットワークかどうかの判定
        /// <summary>
        /// ネットワークかどうか判定する
        /// </summary>
        private bool IsNetwork
        {
            get
            {
                // Plain case-sensitive == comparisons against three fixed alias values; any other
                // alias counts as non-network.
                return (this.ClientInfo.AppAlias == "SaaS" || this.ClientInfo.AppAlias == "SQL" || this.ClientInfo.AppAlias == "EasyNetwork");
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Seeds one default key with an empty allocation, so m_BEInputAllocation resolves before
        /// any data loads. This key goes only into the dictionary, not into
        /// AllocationKmkUniqueKeyList.
        /// </summary>
        public Controller(MainForm mainForm)
            : base(mainForm)
        {

            this.MainForm = mainForm;
            this.CalcCondition = new CalcCondition();

            this.SelectedAllocationKmkUniqueKey = new AllocationKmkUniqueKey();

            // Must precede any read of m_BEInputAllocation, which indexes this dictionary by
            // SelectedAllocationKmkUniqueKey.
            this.InputAllocationDictionary.Add(this.SelectedAllocationKmkUniqueKey, new BEInputAllocation());
            SetJournalNumberDictionary(this.SelectedAllocationKmkUniqueKey, null);

            this.BatchSettingEntity = new BatchSettingEntity();
        }

        #region 配賦先科目が変更された際の処理
        /// <summary>
        /// 配賦先科目が選択された場合のマネージャを更新する
        /// </summary>
        public void UpdateSelectedMgr()
        {
            // Batch allocation keeps the current manager unchanged; only direct allocation follows
            // the selected entry's manager.
            if (this.IsBatchAllocation)
                return;

            // Looks up the manager of the currently selected entry; if the cache lacks that ID,
            // whatever GetMgr returns is assigned as is.
            this.Mgr = this.JournalMasters.GetMgr(this.m_BEInputAllocation.MgrId, true);

            // The initial department is refreshed only when departments are managed; otherwise
            // InitialBu keeps its previous value.
            if (this.Comp.BuManageMode != BuManageMode.NotManage)
                this.InitialBu = this.JournalMasters.GetInitialBu(this.MgrId, false);
        }
        #endregion

        #region 配賦データの変更管理処理
        /// <summary>
        /// 配賦データの変更を管理する
        /// </summary>
        /// <param name="entity"></param>
        private void UpdateInputAllocationDictionary(A280InputEntity entity)
        {
            // The key list, entry dictionary and form dictionary are cleared together so no stale
            // key survives in one of them.
            this.AllocationKmkUniqueKeyList.Clear();
            this.InputAllocationDictionary.Clear();
            this.MainForm.ClearDataListDictionary();

            // A null entity or one with no allocations still produces a single placeholder key
            // with an empty row list, which guarantees the [0] access below.
            if (entity == null || entity.InputAllocationList.Count == 0)
            {
                var key = new AllocationKmkUniqueKey();
                this.AllocationKmkUniqueKeyList.Add(key);
                this.InputAllocationDictionary.Add(key, new BEInputAllocation());
                this.MainForm.AddDatListDictionaryKey(key, new List<BEInputSlipAllocationData>());
            }
            else
            {
                // Iterates the list of entity.Clone() rather than the passed entity's own list, so
                // the entries stored here come from the clone.
                foreach (var allocation in entity.Clone().InputAllocationList)
                {
                    var key = new AllocationKmkUniqueKey(allocation);
                    // When two allocations produce equal keys, the first one wins and later ones
                    // are skipped entirely, including their rows.
                    if (!this.InputAllocationDictionary.ContainsKey(key))
                    {
                        this.AllocationKmkUniqueKeyList.Add(key);
                        this.InputAllocationDictionary.Add(key, allocation);
                        // The form gets a new List built from DataList, so adding or removing rows
                        // in the form's list does not change which rows allocation.DataList holds.
                        this.MainForm.AddDatListDictionaryKey(key, new List<BEInputSlipAllocationData>(allocation.DataList));
                    }
                }
            }

            // Always selects the first key in insertion order after a reload.
            ChangeSelectedAllocationKmkUniqueKey(this.AllocationKmkUniqueKeyList[0]);
        }
        #endregion

        #region HashSet関連 ネットワークキャッシュ削減のため科目関連のHashSetを保持
        /// <summary>
        /// AllKmkIdHashSet, FilteredKmkIdHashSetの初期化
        /// </summary>
        private void InitializeHashSet()
        {
            // Both sets are cleared first, so a rebuild never keeps IDs from an earlier master
            // load.
            this.AllKmkIdHashSet.Clear();
            this.FilteredKmkIdHashSet.Clear();

            // Every filtered account goes into AllKmkIdHashSet, and only those flagged Kotei also
            // go into FilteredKmkIdHashSet, so the filtered set is always a subset of the full
            // set.
            this.JournalMasters.GetFilteredKmkList().ForEach(kmk =>
            {
                this.AllKmkIdHashSet.Add(kmk.Id);
                if (kmk.IsExpansionType(KmkExpansionFlags.Kotei))
                    this.FilteredKmkIdHashSet.Add(kmk.Id);
            });
        }

        /// <summary>
        /// 不課税かどうか判定する
        /// </summary>
        private bool IsUnrelatedConsumptionTax(int taxClassId)
        {
            // An unknown tax class ID yields false, which routes callers to the narrower
            // Kotei-filtered set.
            var taxClass = this.JournalMasters.GetTaxClass(taxClassId);
            if (taxClass == null)
                return false;

            // The code comparison uses the client's collation setting rather than ordinal
            // equality.
            return StringTool.Equals(taxClass.Code, "00", this.ClientInfo.Collation);
        }

        /// <summary>
        /// GetAllocationSourceTaxClassId()から該当科目のIDハッシュを返す
        /// </summary>
        public HashSet<int> GetFilteredKmkIdHashSet()
        {
            // Feeds the allocation source's tax class ID through the overload below.
            return GetFilteredKmkIdHashSet(GetAllocationSourceTaxClassId());
        }

        /// <summary>
        /// 税区分IDから科目IDのハッシュを返す
        /// </summary>
        private HashSet<int> GetFilteredKmkIdHashSet(int taxClassId)
        {
            // Returns the controller's own set instances rather than copies, so a caller that
            // modifies the result changes the controller's state.
            if (this.IsUnrelatedConsumptionTax(taxClassId))
                return this.AllKmkIdHashSet;
            else
                return this.FilteredKmkIdHashSet;
        }

        #endregion

        #region 部署/キャッシュ関連の管理
        /// <summary>
        /// マネージャIDからBuを取得するためのDictionaryを初期化する
        /// </summary>
        private void InitializeBuListDictionary()
        {
            // Rebuilt from scratch each time; it stays empty when departments are not managed or
            // BuList is null.
            this.m_BuListDictionary.Clear();

            if (this.Comp.BuManageMode != BuManageMode.NotManage && this.BuList != null)
            {
                this.BuList.ForEach(bu =>
                {
                    // Groups departments by manager ID, creating each list on first sight and
                    // keeping BuList order within each list.
                    if (!this.m_BuListDictionary.ContainsKey(bu.MgrId))
                        this.m_BuListDictionary.Add(bu.MgrId, new List<BEBu>());

                    this.m_BuListDictionary[bu.MgrId].Add(bu);
                });
            }
        }

        /// <summary>
        /// 指定した科目IDの科目/補助/内訳がキャッシュに存在するかを確認する
        /// <param name="kmkId">科目Id</param>
        /// <param name="hojoId">補助科目Id</param>
        /// <param name="shoId">内訳科目Id</param>
        /// </summary>
        private bool ExistsKmk(int kmkId, int hojoId, int shoId)
        {
            // The account must exist in the cache, but a sub-account or breakdown ID of 0 is
            // treated as absent and skips its lookup.
            if (this.JournalMasters.GetKmk(kmkId, true) == null)
                return false;
            if (hojoId != 0 && this.JournalMasters.GetHojo(hojoId) == null)
                return false;
            // Breakdown IDs are looked up through GetHojo, the same lookup used for sub-accounts.
            if (shoId != 0 && this.JournalMasters.GetHojo(shoId) == null)
                return false;

            return true;
        }

        /// <summary>
        /// 既存の配賦エンティティーをキャッシュとの整合性を確認し更新する
        /// </summary>
        /// <param name="inputEntity">配賦エンティティー</param>
        private void UpdateInputEntityByMasters(A280InputEntity inputEntity)
        {
            // A null entity or one without allocations is left untouched.
            if (inputEntity == null || inputEntity.InputAllocationList.Count == 0)
                return;

            // バッチ配賦の場合は科目がキャッシュに存在しないデータを削除します。
            if (this.IsBatchAllocation)
            {
                // Only batch allocation removes whole entries whose account chain is missing;
                // direct allocation keeps them and repairs their fields in the loop below.
                inputEntity.InputAllocationList.RemoveAll(inputAllocation =>
                {
                    return !ExistsKmk(inputAllocation.KmkId, inputAllocation.HojoId, inputAllocation.ShoId);   
                });
            }

            foreach (var inputAllocation in inputEntity.InputAllocationList)
            {
                // Each remaining entry is repaired in place, so the entity passed in is mutated.
                this.UpdateInputAllocationByMasters(inputAllocation);
            }
        }
        #endregion
        /// <summary>
        /// 条件設定呼び出し
        /// </summary>
        public void LaunchJournalSearch()
        {
            // Uses SelectedEntity rather than ModifiedEntity, so unsaved edits to the allocation
            // list are not reflected in the IDs passed on.
            LaunchJournalSearch(this.SelectedEntity.InputAllocationList);
        }

        /// <summary>
        /// 入力リストを使用した起動
        /// </summary>
        /// <param name="inputallocationList"></param>
        private void LaunchJournalSearch(List<BEInputAllocation> inputallocationList)
        {
            // A null list launches nothing and shows no message.
            if (inputallocationList == null)
                return;

            // Launches another client with the IDs of every entry in the list; entries that were
            // never saved contribute their current Id value as is.
            var result = this.ClientInfo.LaunchClient("A2A0", new BEJournalAllocationIdList()
            {
                JournalAllocationIdList = inputallocationList.Select(target => target.Id).ToList()
            }, true);

            // Any launch result other than Success is reported to the user through the message
            // box, with the form as owner.
            if (result != ClientLaunchResult.Success)
                TormetoMessageBox.ShowLaunchResult(this.MainForm, result, this.MainForm.ProgramName);
        }

        /// <summary>
        /// マスタを元に配賦入力をチェックする
        /// </summary>
        /// <param name="inputAllocation"></param>
        private void UpdateInputAllocationByMasters(BEInputAllocation inputAllocation)
        {
            if (inputAllocation == null)
                return;

            //マネージャ／部署／科目
            if (this.JournalMasters.GetMgr(inputAllocation.MgrId, true) == null)
            {
                // A missing manager also clears the department, because the department check below
                // runs only when the manager exists.
                inputAllocation.MgrId = 0;
                inputAllocation.BuId = 0;
            }
            else if (this.JournalMasters.GetBu(inputAllocation.BuId, true) == null)
            {
                inputAllocation.BuId = 0;
            }
            // The account chain is cleared top-down: a missing account clears the sub-account and
            // breakdown, and a missing sub-account clears the breakdown.
            if (this.JournalMasters.GetKmk(inputAllocation.KmkId, true) == null)
            {
                inputAllocation.KmkId = 0;
                inputAllocation.HojoId = 0;
                inputAllocation.ShoId = 0;
            }
            else if (this.JournalMasters.GetHojo(inputAllocation.HojoId) == null)
            {
                inputAllocation.HojoId = 0;
                inputAllocation.ShoId = 0;
            }
            else if (this.JournalMasters.GetHojo(inputAllocation.ShoId) == null)
            {
                inputAllocation.ShoId = 0;
            }
            //計算方法/計算方法大分類
            if (inputAllocation.CalcKmkId != 0 && this.JournalMasters.GetTrialBalanceBase(inputAllocation.CalcKmkId, inputAllocation.CalcHojoId, inputAllocation.CalcShoId) == null)
            {
                inputAllocation.CalcKmkId = 0;
                inputAllocation.CalcHojoId = 0;
                inputAllocation.CalcShoId = 0;
                inputAllocation.AllocationBasis = AllocationBasis.Manual;
            }
            // A stale calculation code is cleared and also forces the Manual basis, independently
            // of the account-based check above.
            if (!string.IsNullOrEmpty(inputAllocation.CalculationCode) && this.JournalMasters.GetTrialBalanceBase(inputAllocation.CalculationCode) == null)
            {
                inputAllocation.CalculationCode = string.Empty;
                inputAllocation.AllocationBasis = AllocationBasis.Manual;
            }

            //借方
            if (!this.IsBatchAllocation)
            {
                if (this.JournalMasters.GetBu(inputAllocation.DrBuId, true) == null)
                    inputAllocation.DrBuId = 0;
                if (this.JournalMasters.GetKmk(inputAllocation.DrKmkId, true) == null)
                {
                    inputAllocation.DrKmkId = 0;
                    inputAllocation.DrHojoId = 0;
                    inputAllocation.DrShoId = 0;
                }
                else if (this.JournalMasters.GetHojo(inputAllocation.DrHojoId) == null)
                {
                    inputAllocation.DrHojoId = 0;
                    inputAllocation.DrShoId = 0;
                }
                else if (this.JournalMasters.GetHojo(inputAllocation.DrShoId) == null)
                {
                    inputAllocation.DrShoId = 0;
                }
                //貸方
                if (this.JournalMasters.GetBu(inputAllocation.CrBuId, true) == null)
                    inputAllocation.CrBuId = 0;
                if (this.JournalMasters.GetKmk(inputAllocation.CrKmkId, true) == null)
                {
                    inputAllocation.CrKmkId = 0;
                    inputAllocation.CrHojoId = 0;
                    inputAllocation.CrShoId = 0;
                }
                else if (this.JournalMasters.GetHojo(inputAllocation.CrHojoId) == null)
                {
                    inputAllocation.CrHojoId = 0;
                    inputAllocation.CrShoId = 0;
                }
                else if (this.JournalMasters.GetHojo(inputAllocation.CrShoId) == null)
                {
                    inputAllocation.CrShoId = 0;
                }
            }

            //各行
            inputAllocation.DataList.RemoveAll(data =>
            {
                if (this.JournalMasters.GetMgr(data.MgrId, true) == null)
                    return true;
                else
                    this.UpdateInputAllocationDataByMasters(data);

                return false;
            });
        }

        /// <summary>
        /// マスタを元に配賦明細データを更新する
        /// </summary>
        /// <param name="data"></param>
        public void UpdateInputAllocationDataByMasters(BEInputSlipAllocationData data)
        {
            // Department checks run only when departments are managed; otherwise department IDs
            // and ratios are left as stored.
            if (this.Comp.BuManageMode != BuManageMode.NotManage)
            {
                if (this.JournalMasters.GetBu(data.BuId, true) == null)
                {
                    // Clearing the department also zeroes both ratios, so a row never keeps a
                    // share for a department that no longer exists.
                    data.BuId = 0;

                    // 部署を無効にした場合（部署管理あり）は、比率をクリアします。
                    data.BuRatio = 0;
                    data.KmkRatio = 0;
                }

                // A missing matching department is zeroed, but unlike BuId this leaves the ratios
                // unchanged.
                if (this.JournalMasters.GetBu(data.MatchBuId, true) == null)
                {
                    data.MatchBuId = 0;
                }
            }

            // Same top-down clearing of account, sub-account and breakdown as for the entry
            // itself.
            if (this.JournalMasters.GetKmk(data.KmkId, true) == null)
            {
                data.KmkId = 0;
                data.HojoId = 0;
                data.ShoId = 0;
            }
            else if (this.JournalMasters.GetHojo(data.HojoId) == null)
            {
                data.HojoId = 0;
                data.ShoId = 0;
            }
            else if (this.JournalMasters.GetHojo(data.ShoId) == null)
            {
                data.ShoId = 0;
            }
        }

        /// <summary>
        /// 指定したマネージャの部署リストを取得する
        /// </summary>
        /// <param name="mgrId"></param>
        /// <returns></returns>
        public List<BEBu> GetBuListByMgrId(int mgrId)
        {
            // Returns null, not an empty list, when departments are unmanaged, mgrId is 0 or the
            // manager has no departments; callers must null-check.
            if (this.Comp.BuManageMode == BuManageMode.NotManage ||
                this.m_BuListDictionary == null ||
                mgrId == 0 ||
                !this.m_BuListDictionary.ContainsKey(mgrId))
                return null;

            // Returns the dictionary's own list, so changes by the caller persist until the next
            // InitializeBuListDictionary.
            return this.m_BuListDictionary[mgrId];
        }

        /// <summary>
        /// 配賦元ソース文字列を作成する
        /// </summary>
        /// <param name="allocationKmkUniqueKey">配賦キー</param>
        /// <returns>配賦元ソース文字列</returns>
        public string CreateAllocationSourceText(AllocationKmkUniqueKey allocationKmkUniqueKey)
        {
            // An account missing from the cache yields an empty string rather than partial text.
            var kmk = this.JournalMasters.GetKmk(allocationKmkUniqueKey.KmkId, false);
            if (kmk == null)
                return string.Empty;

            // A tax class ID not in the masters (0 when the key has none) gives an empty tax code;
            // the account, sub-account and breakdown lookups fall back to an empty string.
            var taxClass = this.JournalMasters.GetTaxClass(allocationKmkUniqueKey.TaxClassId);
            var tax = taxClass == null ? string.Empty : taxClass.Code;
            var funds = string.Empty;
            // The fund suffix is added only when the product type is not Unclear and the account
            // is not in ShikinFundMode; the key's FundTradeMode picks between the two labels.
            if (this.Comp.ProductType != NpcProductType.Unclear &&
                !kmk.ShikinFundMode)
            {
                funds = allocationKmkUniqueKey.FundTradeMode ? "/資金" : "/非資金";
            }

            // The most specific level wins: a breakdown uses breakdown name and three codes, a
            // sub-account uses its name and two codes, otherwise the account name and code.
            if (allocationKmkUniqueKey.ShoId != 0)
            {
                var kmkHojo = this.JournalMasters.GetHojo(allocationKmkUniqueKey.HojoId);
                if (kmkHojo == null)
                    return string.Empty;
                var shoHojo = this.JournalMasters.GetHojo(allocationKmkUniqueKey.ShoId);
                if (shoHojo == null)
                    return string.Empty;

                // For example, breakdown name N, account code K1, sub-account code H1, breakdown
                // code S1, tax code T and fund label gives N(K1-H1-S1/T/資金). A missing sub-account
                // or breakdown gives an empty string.
                return string.Format("{0}({1}-{2}-{3}/{4}{5})", shoHojo.Name, kmk.Code, kmkHojo.Code, shoHojo.Code, tax, funds);
            }
            else if (allocationKmkUniqueKey.HojoId != 0)
            {
                var hojo = this.JournalMasters.GetHojo(allocationKmkUniqueKey.HojoId);
                if (hojo == null)
                    return string.Empty;

                return string.Format("{0}({1}-{2}/{3}{4})", hojo.Name, kmk.Code, hojo.Code, tax, funds);
            }

            // With neither a sub-account nor a breakdown, the output is account name with code,
            // such as N(K1/T) when no fund suffix applies.
            return string.Format("{0}({1}/{2}{3})", kmk.Name, kmk.Code, tax, funds);
        }

        /// <summary>
        /// 明細の行番号をセットする
        /// </summary>
        /// <param name="dataList">BEInputSlipAllocationDataリスト</param>
        public void SetDataLineNumber(List<BEInputSlipAllocationData> dataList)
        {
            if (dataList == null || dataList.Count == 0)
                return;

            // Numbers rows from 1 in list order, overwriting existing numbers; a list of three
            // rows gets 1, 2, 3.
            int number = 1;
            dataList.ForEach(data =>
            {
                data.LineNumber = number;
                number++;
            });
        }

        #region オーバーライドメソッド
        /// <summary>
        /// 科目絞り込み処理
        /// </summary>
        protected override bool IsSetKmkList(BEKmk kmk)
        {
            // Only accounts flagged KanriKmk pass the account filter.
            return kmk.IsExpansionType(KmkExpansionFlags.KanriKmk);
        }

        /// <summary>
        /// 科目絞り込み条件パターンは会社設定に依存
        /// </summary>
        protected override BEKmkCondition GetkmkCondition()
        {
            // The attribute pattern comes from the company default, and the lookup is served from
            // the cache.
            return new BEKmkCondition
            {
                Pattern = this.Comp.DefaultKmkAttributePattern,
                ByCache = true,
            };
        }

        /// <summary>
        /// 配賦入力用のJournalMastersを構築して返す
        /// </summary>
        /// <returns></returns>
        protected override JournalMasters InitMasters()
        {
            // The same instance is stored in both the base and derived properties, so base-class
            // code and this class read one shared cache.
            base.JournalMasters = this.JournalMasters = new AllocationMasters(this.ClientInfo);
            return this.JournalMasters;
        }
        #endregion

        /// <summary>
        /// 個別初期化処理
        /// </summary>
        public override bool Initialize()
        {
            // A failed base initialization stops here, before the dialog is created or batch
            // settings are seeded.
            if (!base.Initialize())
                return false;

            // The controller's split and temp-account modes are copied into the current entry only
            // when the selected key is not reported empty.
            if (!this.IsNullOrEmptySelectedKey())
            {
                this.m_BEInputAllocation.AllocationSplitMode = this.AllocationSplitMode;
                this.m_BEInputAllocation.AllocationTempKmkUseMode = this.AllocationTempKmkUseMode;
            }

            this.m_ConditionDialog = new AllocationConditionDialog<A280InputEntity>(this.InputProgramClass, this);
            // The dialog's search event is wired once per Initialize call.
            this.m_ConditionDialog.OnBeginSerch += this.ConditionDialog_OnBeginSerch;

            // The batch settings are seeded with unlocked managers when departments are not
            // managed, and with unlocked departments otherwise.
            if (this.Comp.BuManageMode == BuManageMode.NotManage)
            {
                this.BatchSettingEntity.Initialize(this.DefaultDate,
                    this.MgrList.FindAll(mgr => mgr.MgrLockType == MasterLockType.None));
            }
            else
            {
                this.BatchSettingEntity.Initialize(this.DefaultDate,
                    this.BuList.FindAll(bu => bu.BuLockType == MasterLockType.None));
            }

            return true;
        }

        #region ベースクラスオーバーライド処理

        /// <summary>
        /// アクティブなデータ（一覧項目で選択されているデータ）に追従して各コンポーネントを更新する
        /// </summary>
        /// <param name="activeEntity">アクティブなエンティティ</param>
        /// <param name="slipState">伝票状態</param>
        public override void UpdateActiveEntity(A280InputEntity activeEntity, SlipState slipState)
        {
            // The public entry point never runs batch-initialization target selection; only the
            // private overload does that, when its flag is true.
            this.UpdateActiveEntity(activeEntity, slipState, false);
        }

        /// <summary>
        /// アクティブなデータ（一覧項目で選択されているデータ）に追従して各コンポーネントを更新する
        /// </summary>
        /// <param name="activeEntity">アクティブなエンティティ</param>
        /// <param name="slipState">伝票状態</param>
        /// <param name="initializeBatchAllocation">配賦入力初期処理フラグ</param>
        private void UpdateActiveEntity(A280InputEntity activeEntity, SlipState slipState, bool initializeBatchAllocation)
        {
            // 選択されているエンティティ、作業用エンティティ、伝票状態の更新
            base.SelectedEntity = this.CreateCloneEntity(activeEntity);
            // ModifiedEntity is the working copy that the rest of this method and the form read
            // from.
            base.ModifiedEntity = this.CreateCloneEntity(activeEntity);
            // Only the Modifiable slip state allows editing; every other state leaves the entity
            // read-only.
            base.ModifiableEntity = slipState == SlipState.Modifiable;
            base.SlipState = slipState;

            // バッチ配賦入力の初期処理かどうかで処理の内容を切り替える。
            if (initializeBatchAllocation)
            {
                // Only entries with non-zero Money become allocation targets; for example, entries
                // with money 500, 0 and 200 yield two keys.
                var allocationKmkUniqueKeyList = base.ModifiedEntity.InputAllocationList.Where(target => target.Money != 0).Select(target => new AllocationKmkUniqueKey(target)).ToList();
                this.UpdateAllocationTarget(allocationKmkUniqueKeyList, base.ModifiedEntity);
            }

            try
            {
                // IsInitializing stays set while the form is populated and is reset in finally,
                // even if population throws.
                this.IsInitializing = true;
                this.MainForm.InitializeFormItemValues(base.ModifiedEntity);
            }
            finally
            {
                this.IsInitializing = false;
            }
        }
        #endregion

    }
}
