/*
 * Caches master records (accounting divisions, businesses, accounts, sub-accounts, tax classes and
 * fee settings) in dictionaries keyed by integer ID, for showing deposit-related journals. Callers
 * fill it through the Add methods and read it through the Get and Find methods. Those return null
 * or an empty sequence for IDs that were not loaded, so every lookup depends on what was added
 * first. AddBu also fills a second map from accounting-division ID to that division's common
 * business.
 */
namespace TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// 預り金仕訳表示用マスタコンテナ
    /// </summary>
    internal partial class ReceivedJournalMasterContainer : IInputSlipRefMasterContainerReceivedJournal
    {
        /// <summary>
        /// The field initializers create all the dictionaries, so an instance from this empty
        /// constructor is ready for the Add calls.
        /// </summary>
        public ReceivedJournalMasterContainer()
        { }

        #region プロパティ

        /// <summary>
        /// 会社
        /// </summary>
        public BEComp Comp { get; set; }

        /// <summary>
        /// 会計区分一覧
        /// </summary>
        private Dictionary<int, BEMgr> m_MgrDict = new Dictionary<int, BEMgr>();

        /// <summary>
        /// 事業一覧
        /// </summary>
        /// <remarks>取得された事業を格納するProperty</remarks>
        private Dictionary<int, BEBu> m_BuDict = new Dictionary<int, BEBu>();

        /// <summary>
        /// 科目一覧
        /// </summary>
        /// <remarks>取得された科目を格納するProperty</remarks>
        private Dictionary<int, BEKmk> m_KmkDict = new Dictionary<int, BEKmk>();

        /// <summary>
        /// 補助一覧
        /// </summary>
        /// <remarks>取得された補助を格納するProperty</remarks>
        private Dictionary<int, BEHojoSimple> m_HojoDict = new Dictionary<int, BEHojoSimple>();

        /// <summary>
        /// 税区分一覧
        /// </summary>
        /// <remarks>取得された税区分を格納するProperty</remarks>
        private Dictionary<int, BETaxClass> m_TaxClassDict = new Dictionary<int, BETaxClass>();

        /// <summary>
        /// 金融関連手数料設定取得
        /// </summary>
        /// <remarks>取得された金融関連手数料設定を格納するProperty</remarks>
        private Dictionary<int, BEFeeClass> m_FeeClassDict = new Dictionary<int, BEFeeClass>();

        /// <summary>
        /// 会計区分ID→共通事業辞書
        /// </summary>
        private Dictionary<int, BEBu> m_CommonBuDictByMgrId = new Dictionary<int, BEBu>();

        /// <summary>
        /// 金融関連手数料設定の一覧
        /// </summary>
        /// <remarks>取得された金融関連手数料設定の値を返すProperty</remarks>
        public IEnumerable<BEFeeClass> FeeClassCollection
        {
            get
            {
                // Returns a live view of the dictionary values, so fee settings added later also
                // appear through a reference obtained earlier.
                return this.m_FeeClassDict.Values;
            }
        }
        #endregion

        #region IInputSlipRefMasterContainerReceivedJournal メンバ

        /// <summary>
        /// 会計区分取得
        /// </summary>
        public BEMgr GetMgr(int id)
        {
            // A missing ID yields null rather than the indexer's KeyNotFoundException, so callers
            // must check the result. The other Get methods follow the same pattern.
            if (!this.m_MgrDict.ContainsKey(id))
            {
                return null;
            }
            return m_MgrDict[id];
        }

        /// <summary>
        /// 事業マスタを取得する
        /// </summary>
        public BEBu GetBu(int id)
        {
            if (!this.m_BuDict.ContainsKey(id))
            {
                return null;
            }
            return m_BuDict[id];
        }

        /// <summary>
        /// 科目マスタを取得する
        /// </summary>
        public BEKmk GetKmk(int id)
        {
            if (!this.m_KmkDict.ContainsKey(id))
            {
                return null;
            }
            return m_KmkDict[id];
        }

        /// <summary>
        /// 補助科目を取得する
        /// </summary>
        public BEHojoSimple GetHojo(int id)
        {
            if (!this.m_HojoDict.ContainsKey(id))
            {
                return null;
            }
            return m_HojoDict[id];
        }

        /// <summary>
        /// 補助科目の一覧を返す
        /// </summary>
        public IEnumerable<BEHojoSimple> FindChildHojo(int kmkId)
        {
            // Scans every loaded sub-account and excludes Sho-type entries, returning only regular
            // sub-accounts under the given account ID. The query is deferred and runs when
            // enumerated.
            return this.m_HojoDict.Values.Where(
                target => target.HojoType != HojoType.Sho && target.KmkId == kmkId);
        }

        /// <summary>
        /// 諸口に属している補助科目の一覧を返す
        /// </summary>
        public IEnumerable<BEHojoSimple> FindChildSho(int cyuId)
        {
            // Applies the opposite filter: only Sho-type entries with a matching CyuId are
            // returned, also evaluated lazily.
            return this.m_HojoDict.Values.Where(
                target => target.HojoType == HojoType.Sho && target.CyuId == cyuId);
        }

        /// <summary>
        /// 税区分を取得する。
        /// </summary>
        public BETaxClass GetTaxClass(int id)
        {
            if (!this.m_TaxClassDict.ContainsKey(id))
            {
                return null;
            }
            return this.m_TaxClassDict[id];
        }

        /// <summary>
        /// 税区分を指定のIDで保持しているか否か
        /// </summary>
        public bool ContaintsTaxClass(int id)
        {
            // Lets callers test for a tax class without the null check that GetTaxClass needs.
            return this.m_TaxClassDict.ContainsKey(id);
        }

        /// <summary>
        /// 金融関連手数料設定を取得する。
        /// </summary>
        public BEFeeClass GetFeeClass(int id)
        {
            if (!this.m_FeeClassDict.ContainsKey(id))
            {
                return null;
            }
            return this.m_FeeClassDict[id];
        }

        /// <summary>
        /// 共通事業オブジェクト取得
        /// </summary>
        public BEBu GetCommonBu(int mgrId)
        {
            // This map is filled only by AddBu, from non-deletable businesses. The method returns
            // null when no such business was added for the division.
            if (!this.m_CommonBuDictByMgrId.ContainsKey(mgrId))
            {
                return null;
            }
            return this.m_CommonBuDictByMgrId[mgrId];
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 科目を追加する
        /// </summary>
        public void AddKmk(IEnumerable<BEKmk> kmkCollection)
        {
            // The same shared helper fills each of these dictionaries. AddBu is written separately
            // because it also maintains the common-business map.
            this.AddMasterToDictionary(this.m_KmkDict, kmkCollection);
        }

        /// <summary>
        /// 補助科目を追加する
        /// </summary>
        public void AddHojo(IEnumerable<BEHojoSimple> hojoCollection)
        {
            this.AddMasterToDictionary(this.m_HojoDict, hojoCollection);
        }

        /// <summary>
        /// 税区分を追加する
        /// </summary>
        public void AddTaxClass(IEnumerable<BETaxClass> taxClassColletion)
        {
            this.AddMasterToDictionary(this.m_TaxClassDict, taxClassColletion);
        }

        /// <summary>
        /// 金融関連手数料設定を追加
        /// </summary>
        public void AddFeeClass(IEnumerable<BEFeeClass> feeClassCollection)
        {
            this.AddMasterToDictionary(this.m_FeeClassDict, feeClassCollection);
        }

        /// <summary>
        /// 会計区分を追加
        /// </summary>
        public void AddMgr(IEnumerable<BEMgr> mgrCollection)
        {
            this.AddMasterToDictionary(this.m_MgrDict, mgrCollection);
        }

        /// <summary>
        /// 事業を追加する。
        /// </summary>
        public void AddBu(IEnumerable<BEBu> buCollection)
        {
            foreach (var bu in buCollection)
            {
                // Duplicate IDs are skipped, so the first business added for an ID is kept and
                // later ones are ignored.
                if (!this.m_BuDict.ContainsKey(bu.Id))
                {
                    this.m_BuDict.Add(bu.Id, bu);
                }
                // A business that cannot be deleted counts as its division's common business, and
                // only the first one per MgrId is recorded. For example, two non-deletable
                // businesses with MgrId 5 leave the first one in the map.
                if (!bu.Deletable && !m_CommonBuDictByMgrId.ContainsKey(bu.MgrId))
                {
                    this.m_CommonBuDictByMgrId.Add(bu.MgrId, bu);
                }
            }
        }
        #endregion
    }
}
