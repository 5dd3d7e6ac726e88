/*
 * Extends the journal masters with allocation patterns, allocation bases and one trial-balance
 * pattern. The two Initialize overloads load parts of these and keep whatever is passed as null.
 * Lookups resolve a trial-balance item either by item, sub-account and sub-item Ids or by
 * calculation code, and build display names through the inherited item and sub-account lookups.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 配賦の画面が使うマスタです。仕訳のマスタ（JournalMasters）に、配賦パターン、配賦基準と、
    /// 配賦元残高の試算表パターン（集計軸）を加えます。
    /// </summary>
    public partial class AllocationMasters : JournalMasters
    {
        /// <summary>
        /// The lists start empty, and Initialize only assigns non-null lists, so
        /// AllocationPatternList and AllocationBasisList are never null.
        /// </summary>
        private List<BEAllocationPattern> m_AllocationPatternList = new List<BEAllocationPattern>();
        private List<BEAllocationBasis> m_AllocationBasisList = new List<BEAllocationBasis>();

        public AllocationMasters(IClientProcess clientProcess)
            : base(clientProcess)
        {
        }

        /// <summary>配賦元残高の試算表パターン</summary>
        public BETrialBalancePattern TrialBalancePattern { get; private set; }

        /// <summary>配賦パターン</summary>
        public List<BEAllocationPattern> AllocationPatternList
        {
            get { return m_AllocationPatternList; }
        }

        /// <summary>配賦基準</summary>
        public List<BEAllocationBasis> AllocationBasisList
        {
            get { return m_AllocationBasisList; }
        }

        /// <summary>
        /// 配賦の科目、配賦パターン、配賦基準、試算表パターンを読み込みます。null を渡したものは前の内容のままです。
        /// </summary>
        public void Initialize(List<BEKmk> kmkList, List<BEAllocationPattern> allocationPatternList,
            List<BEAllocationBasis> allocationBasisList, BETrialBalancePattern trialBalancePattern)
        {
            // The cast picks which base Initialize overload receives the null second argument.
            // Only the item list is passed; the other journal masters get null.
            base.Initialize(kmkList, (List<BEKmk>)null, null, null, null, null);
            if (allocationPatternList != null)
            {
                m_AllocationPatternList = allocationPatternList;
            }
            if (allocationBasisList != null)
            {
                m_AllocationBasisList = allocationBasisList;
            }
            if (trialBalancePattern != null)
            {
                this.TrialBalancePattern = trialBalancePattern;
            }
        }

        /// <summary>
        /// 仕訳のマスタと試算表パターンを読み込みます。null を渡したものは前の内容のままです。
        /// </summary>
        public void Initialize(List<BEKmk> kmkList, List<BEHojo> hojoList, List<BEBu> buList, List<BETaxClass> taxClassList,
            List<BERem> remList, List<BEMgr> mgrList, List<BEInitialBu> initialBuList, List<BEBuGroup> buGroupList,
            BETrialBalancePattern trialBalancePattern)
        {
            // The second base argument is passed as null; the remaining journal masters come from
            // the caller.
            base.Initialize(kmkList, null, hojoList, buList, taxClassList, remList, mgrList, initialBuList, buGroupList);
            if (trialBalancePattern != null)
            {
                this.TrialBalancePattern = trialBalancePattern;
            }
        }

        private IEnumerable<BETrialBalanceItem> TrialBalanceItems
        {
            get
            {
                // A missing pattern or item array yields an empty sequence, so both lookups return
                // null instead of throwing.
                return this.TrialBalancePattern == null || this.TrialBalancePattern.Item == null
                    ? Enumerable.Empty<BETrialBalanceItem>()
                    : this.TrialBalancePattern.Item;
            }
        }

        /// <summary>
        /// 科目・補助（または小科目）の集計軸です。小科目を指定したときは小科目の軸を返します。
        /// </summary>
        public BETrialBalanceItem GetTrialBalanceBase(int kmkId, int hojoId, int shoId)
        {
            // Sub-items are stored in HojoId. For example, shoId 12 with hojoId 5 matches HojoId
            // 12, while shoId 0 matches HojoId 5.
            int targetHojoId = shoId != 0 ? shoId : hojoId;
            return this.TrialBalanceItems.FirstOrDefault(item => item.KmkId == kmkId && item.HojoId == targetHojoId);
        }

        /// <summary>計算項目（科目によらない集計項目）の集計軸です。</summary>
        public BETrialBalanceItem GetTrialBalanceBase(string calculationCode)
        {
            // KmkId 0 marks a calculation row, so a calculation code never matches an item-based
            // row.
            return this.TrialBalanceItems.FirstOrDefault(item => item.KmkId == 0 && item.ItemCode == calculationCode);
        }

        /// <summary>科目の集計軸の表示名（科目・補助のコードと名称）です。</summary>
        public string GetResultKmkItemName(BETrialBalanceItem trialBalanceItem)
        {
            if (trialBalanceItem == null)
            {
                return string.Empty;
            }
            // No sub-item is passed, and locks are not checked, so locked items still get a name.
            return this.CreateConcatenateCodeText(trialBalanceItem.KmkId, trialBalanceItem.HojoId, 0, false);
        }

        /// <summary>計算項目の集計軸の表示名（コードと名称）です。</summary>
        public string GetResultCalculationItemName(BETrialBalanceItem trialBalanceItem)
        {
            if (trialBalanceItem == null)
            {
                return string.Empty;
            }
            return trialBalanceItem.ItemCode + "\u3000" + trialBalanceItem.ItemName;
        }

        /// <summary>科目・補助・小科目のコードと名称をつないだ表示名です。</summary>
        public virtual string CreateConcatenateCodeText(int kmkId, int hojoId, int shoId, bool checkMasterLock)
        {
            BEKmk kmk = this.GetResultKmk(kmkId, checkMasterLock);
            BEHojo hojo = this.GetHojo(hojoId);
            BEHojo sho = this.GetHojo(shoId);
            return JournalCommonTools.CreateConcatenateCodeText(kmk, hojo, sho);
        }

        /// <summary>集計軸の科目です。マスタロックを確かめるときは参照を禁止された科目を返しません。</summary>
        protected BEKmk GetResultKmk(int kmkId, bool checkMasterLock)
        {
            // The flag is negated: checking locks means asking GetKmk not to return locked items.
            return this.GetKmk(kmkId, !checkMasterLock);
        }
    }
}
