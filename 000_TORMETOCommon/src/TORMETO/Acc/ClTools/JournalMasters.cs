using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 仕訳の画面が読み込んだマスタ（科目、補助・中科目・小科目、部門、税区分、摘要、会計区分、入力初期部門）を
    /// ID とコードで引けるように持ちます。コードはデータ領域の照合順序で比べます。
    /// ロックされたマスタは isGetLockedItem が true のときだけ返します。
    /// </summary>
    public class JournalMasters : IInputSlipRefMasterContainer
    {
        private readonly IClientProcess m_ClientProcess;
        private Dictionary<int, BEKmk> m_KmkDict = new Dictionary<int, BEKmk>();
        private Dictionary<int, BEHojo> m_HojoDict = new Dictionary<int, BEHojo>();
        private Dictionary<int, BEBu> m_BuDict = new Dictionary<int, BEBu>();
        private Dictionary<int, BETaxClass> m_TaxClassDict = new Dictionary<int, BETaxClass>();
        private Dictionary<int, BEMgr> m_MgrDict = new Dictionary<int, BEMgr>();
        private Dictionary<int, BEInitialBu> m_InitialBuDict = new Dictionary<int, BEInitialBu>();
        private List<BERem> m_RemList = new List<BERem>();
        private BEComp m_Comp;

        public JournalMasters(IClientProcess clientProcess)
        {
            m_ClientProcess = clientProcess;
        }

        /// <summary>データ領域の照合順序</summary>
        protected DatabaseCollationType Collation
        {
            get { return m_ClientProcess.CallReceiver.Collation; }
        }

        /// <summary>会社情報（クライアントのキャッシュから読みます）</summary>
        public BEComp Comp
        {
            get
            {
                if (m_Comp == null)
                {
                    m_Comp = CPCompFactory.Create().GetCache(m_ClientProcess.CallerId).Target;
                }
                return m_Comp;
            }
        }

        /// <summary>予算の科目</summary>
        protected List<BEKmk> BudgetKmkList { get; private set; }

        /// <summary>部門グループ</summary>
        protected List<BEBuGroup> BuGroupList { get; private set; }

        #region 初期化

        public void Initialize(List<BEKmk> kmkList, List<BEKmk> budgetKmkList, List<BEHojo> hojoList, List<BEBu> buList, List<BETaxClass> taxClassList, List<BERem> remList)
        {
            this.Initialize(kmkList, budgetKmkList, hojoList, buList, taxClassList, remList, null, null);
        }

        public void Initialize(List<BEKmk> kmkList, List<BEKmk> budgetKmkList, List<BEHojo> hojoList, List<BEBu> buList, List<BETaxClass> taxClassList, List<BERem> remList, List<BEMgr> mgrList, List<BEInitialBu> initialBuList)
        {
            this.Initialize(kmkList, budgetKmkList, hojoList, buList, taxClassList, remList, mgrList, initialBuList, null);
        }

        /// <summary>
        /// マスタを読み込みます。null を渡したマスタは前の内容のままです。
        /// </summary>
        public void Initialize(List<BEKmk> kmkList, List<BEKmk> budgetKmkList, List<BEHojo> hojoList, List<BEBu> buList, List<BETaxClass> taxClassList, List<BERem> remList, List<BEMgr> mgrList, List<BEInitialBu> initialBuList, List<BEBuGroup> buGroupList)
        {
            if (kmkList != null)
            {
                m_KmkDict = kmkList.ToDictionary(kmk => kmk.Id);
            }
            if (budgetKmkList != null)
            {
                this.BudgetKmkList = budgetKmkList;
            }
            if (hojoList != null)
            {
                m_HojoDict = hojoList.ToDictionary(hojo => hojo.Id);
            }
            if (buList != null)
            {
                m_BuDict = buList.ToDictionary(bu => bu.Id);
            }
            if (taxClassList != null)
            {
                m_TaxClassDict = taxClassList.ToDictionary(taxClass => taxClass.Id);
            }
            if (remList != null)
            {
                m_RemList = remList;
            }
            if (mgrList != null)
            {
                m_MgrDict = mgrList.ToDictionary(mgr => mgr.Id);
            }
            if (initialBuList != null)
            {
                m_InitialBuDict = initialBuList.ToDictionary(initialBu => initialBu.MgrId);
            }
            if (buGroupList != null)
            {
                this.BuGroupList = buGroupList;
            }
        }

        #endregion

        #region 科目

        public BEKmk GetKmk(int id)
        {
            return this.GetKmk(id, true);
        }

        public BEKmk GetKmk(int id, bool isGetLockedItem)
        {
            BEKmk kmk;
            m_KmkDict.TryGetValue(id, out kmk);
            return Unlocked(kmk, isGetLockedItem);
        }

        public BEKmk GetKmk(string code, bool isGetLockedItem)
        {
            return Unlocked(this.FindByCode(m_KmkDict.Values, kmk => kmk.Code, code), isGetLockedItem);
        }

        /// <summary>参照を禁止されていない科目を返します。</summary>
        public List<BEKmk> GetFilteredKmkList()
        {
            return m_KmkDict.Values.Where(kmk => kmk.KmkLockType != MasterLockType.Reference).ToList();
        }

        #endregion

        #region 補助・中科目・小科目

        /// <summary>伝票の明細が参照する補助（小科目も）です（IInputSlipRefMasterContainer）。</summary>
        BEHojoSimple IInputSlipRefMasterContainer.GetHojo(int id)
        {
            return this.GetHojo(id);
        }

        public BEHojo GetHojo(int id)
        {
            BEHojo hojo;
            m_HojoDict.TryGetValue(id, out hojo);
            return hojo;
        }

        /// <summary>科目の補助（中科目）をコードで引きます。</summary>
        public BEHojo GetHojo(string hojoCode, int kmkId)
        {
            return this.FindByCode(this.GetHojoListByKmkId(kmkId), hojo => hojo.Code, hojoCode);
        }

        /// <summary>科目の補助（中科目）を返します。</summary>
        public List<BEHojo> GetHojoListByKmkId(int kmkId)
        {
            return m_HojoDict.Values.Where(hojo => hojo.KmkId == kmkId && hojo.HojoType != HojoType.Sho).ToList();
        }

        /// <summary>中科目の小科目をコードで引きます。</summary>
        public BEHojo GetSho(string shoCode, int cyuId)
        {
            return this.FindByCode(this.GetShoListByCyuId(cyuId), sho => sho.Code, shoCode);
        }

        /// <summary>中科目の小科目を返します。</summary>
        public List<BEHojo> GetShoListByCyuId(int cyuId)
        {
            return m_HojoDict.Values.Where(hojo => hojo.CyuId == cyuId && hojo.HojoType == HojoType.Sho).ToList();
        }

        /// <summary>科目の補助（中科目）を返します。</summary>
        public IEnumerable<BEHojoSimple> FindChildHojo(int kmkId)
        {
            return this.GetHojoListByKmkId(kmkId);
        }

        /// <summary>中科目の小科目を返します。</summary>
        public IEnumerable<BEHojoSimple> FindChildSho(int cyuId)
        {
            return this.GetShoListByCyuId(cyuId);
        }

        #endregion

        #region 部門・会計区分

        public BEBu GetBu(int id)
        {
            return this.GetBu(id, true);
        }

        public BEBu GetBu(int id, bool isGetLockedItem)
        {
            BEBu bu;
            m_BuDict.TryGetValue(id, out bu);
            return bu != null && !isGetLockedItem && bu.BuLockType != MasterLockType.None ? null : bu;
        }

        /// <summary>部門を参照ダイアログの項目として返します。</summary>
        public BEBuEx GetBuEx(int id, bool isGetLockedItem)
        {
            BEBu bu = this.GetBu(id, isGetLockedItem);
            return bu == null ? null : new BEBuEx { BuEntity = bu, EntityType = EntityType.Bu };
        }

        /// <summary>会計区分のロックされていない部門と部門グループ（部門の参照ダイアログの項目）です。</summary>
        public List<BEBuEx> GetFilteredBuExList(int mgrId)
        {
            return this.GetFilteredBuExList(mgrId, 0);
        }

        /// <summary>
        /// 会計区分のロックされていない部門と部門グループです。部門グループを指定したときは、そのグループの部門だけを返します。
        /// </summary>
        public List<BEBuEx> GetFilteredBuExList(int mgrId, int buGroupId)
        {
            HashSet<int> groupBuIds = null;
            BEBuGroup buGroup = buGroupId == 0 || this.BuGroupList == null ? null : this.BuGroupList.Find(group => group.Id == buGroupId);
            if (buGroup != null)
            {
                groupBuIds = new HashSet<int>(buGroup.ExpandIdList != null
                    ? buGroup.ExpandIdList
                    : buGroup.BuGroupEntryList.Select(entry => entry.EntryBuId));
            }
            List<BEBuEx> list = m_BuDict.Values
                .Where(bu => bu.MgrId == mgrId && bu.BuLockType == MasterLockType.None
                    && (groupBuIds == null || groupBuIds.Contains(bu.Id)))
                .Select(bu => new BEBuEx { BuEntity = bu, EntityType = EntityType.Bu })
                .ToList();
            if (this.BuGroupList != null)
            {
                list.AddRange(this.BuGroupList
                    .Where(group => group.MgrId == mgrId && group.BuLockType != MasterLockType.Reference && group.MgrLockType != MasterLockType.Reference)
                    .Select(group => new BEBuEx { BuGroupEntity = group, EntityType = EntityType.BuGroup }));
            }
            return list;
        }

        /// <summary>会計区分の部門をコードで引きます。</summary>
        public BEBu GetBu(string code, bool isGetLockedItem, int mgrId)
        {
            BEBu bu = this.FindByCode(m_BuDict.Values.Where(target => target.MgrId == mgrId), target => target.Code, code);
            return bu != null && !isGetLockedItem && bu.BuLockType != MasterLockType.None ? null : bu;
        }

        /// <summary>会計区分の共通部門（削除できない部門）を返します。</summary>
        public BEBu GetCommonBu(int mgrId, bool isGetLockedItem)
        {
            BEBu bu = m_BuDict.Values.FirstOrDefault(target => target.MgrId == mgrId && !target.Deletable);
            return bu != null && !isGetLockedItem && bu.BuLockType != MasterLockType.None ? null : bu;
        }

        /// <summary>会計区分の共通部門を返します（ロックされていても返します）。</summary>
        public BEBu GetCommonBu(int mgrId)
        {
            return this.GetCommonBu(mgrId, true);
        }

        public BEMgr GetMgr(int id)
        {
            return this.GetMgr(id, true);
        }

        public BEMgr GetMgr(int id, bool isGetLockedItem)
        {
            BEMgr mgr;
            m_MgrDict.TryGetValue(id, out mgr);
            return mgr != null && !isGetLockedItem && mgr.MgrLockType != MasterLockType.None ? null : mgr;
        }

        /// <summary>会計区分の入力初期部門を返します。</summary>
        public BEInitialBu GetInitialBu(int mgrId)
        {
            return this.GetInitialBu(mgrId, true);
        }

        public BEInitialBu GetInitialBu(int mgrId, bool isGetLockedItem)
        {
            BEInitialBu initialBu;
            m_InitialBuDict.TryGetValue(mgrId, out initialBu);
            return initialBu != null && !isGetLockedItem && (initialBu.BuLockType != MasterLockType.None || initialBu.MgrLockType != MasterLockType.None) ? null : initialBu;
        }

        /// <summary>会計区分の入力初期部門を置き換えます。</summary>
        public void UpdateInitialBu(BEInitialBu initialBu, int mgrId)
        {
            m_InitialBuDict[mgrId] = initialBu;
        }

        #endregion

        #region 税区分・摘要

        public BETaxClass GetTaxClass(int id)
        {
            BETaxClass taxClass;
            m_TaxClassDict.TryGetValue(id, out taxClass);
            return taxClass;
        }

        public bool ContaintsTaxClass(int id)
        {
            return m_TaxClassDict.ContainsKey(id);
        }

        /// <summary>
        /// 明細の科目に連想付けた摘要です（借方か貸方の科目・補助・小科目が摘要文内容の連想科目に合うもの。
        /// 連想の補助・小科目が 0 のときは科目だけで合わせます）。明細に科目がなければすべての摘要です。
        /// </summary>
        public List<BERem> GetFilteredRemList(IDrCrKmkAndHojo data)
        {
            if (data == null || (data.DrKmkId == 0 && data.CrKmkId == 0))
            {
                return new List<BERem>(m_RemList);
            }
            return m_RemList.Where(rem => rem.RemEntryList != null && rem.RemEntryList.Any(entry =>
                    (entry.EntryDrKmkId != 0 && IsAssociated(entry.EntryDrKmkId, entry.EntryDrHojoId, entry.EntryDrShoId, data.DrKmkId, data.DrHojoId, data.DrShoId))
                    || (entry.EntryCrKmkId != 0 && IsAssociated(entry.EntryCrKmkId, entry.EntryCrHojoId, entry.EntryCrShoId, data.CrKmkId, data.CrHojoId, data.CrShoId))))
                .ToList();
        }

        private static bool IsAssociated(int entryKmkId, int entryHojoId, int entryShoId, int kmkId, int hojoId, int shoId)
        {
            return entryKmkId == kmkId
                && (entryHojoId == 0 || entryHojoId == hojoId)
                && (entryShoId == 0 || entryShoId == shoId);
        }

        public BERem GetRem(string code)
        {
            return this.FindByCode(m_RemList, rem => rem.Code, code);
        }

        #endregion

        private static BEKmk Unlocked(BEKmk kmk, bool isGetLockedItem)
        {
            return kmk != null && !isGetLockedItem && kmk.KmkLockType != MasterLockType.None ? null : kmk;
        }

        /// <summary>コードが同じもの（なければデータ領域の照合順序で等しいもの）を返します。</summary>
        private T FindByCode<T>(IEnumerable<T> items, System.Func<T, string> codeOf, string code) where T : class
        {
            if (string.IsNullOrEmpty(code))
            {
                return null;
            }
            List<T> list = items.ToList();
            return list.FirstOrDefault(item => codeOf(item) == code)
                ?? list.FirstOrDefault(item => StringTool.Equals(codeOf(item), code, this.Collation));
        }
    }
}
