/*
 * Loads master data for a journal client through client proxies, caches it per master type, and
 * builds a by-Id lookup over part of it. MasterManager wires each of its cached lists to a
 * Retrieve handler that queries the matching proxy with the caller in ClientInfo. LoadMasters
 * takes MasterFlags, first runs the proxy SyncCache calls for the selected masters that have one,
 * then refreshes the selected lists in parallel and reports the first failure.
 * InputSlipRefMasterContainer is built from a loaded MasterManager and copies its Kmk, HojoSimple
 * and TaxClass lists into dictionaries keyed by Id.
 */
using System;
using System.Collections.Generic;

using TORMETO.Acc.BusinessEntity;
using System.Linq;

using BEFunc = System.Func<TORMETO.BaseFramework.BusinessResult>;
using APair = System.Collections.Generic.KeyValuePair<System.IAsyncResult, System.Func<TORMETO.BaseFramework.BusinessResult>>;

namespace TORMETO.Acc.Client.Journal.AB50
{
    /// <summary>
    /// Holds one CachedList per master type and exposes each through a read-only IList property;
    /// the lists are filled only by LoadMasters, never by these properties. Comp must be assigned
    /// before Kmk or KmkAttributeGroup lists are loaded, because their Retrieve handlers read it.
    /// </summary>
    class MasterManager
    {
        public BEComp Comp { get; set; }
        public IList<BEKmk> KmkList { get { return this.m_KmkList; } }
        public IList<BEHojoSimple> HojoSimpleList { get { return this.m_HojoSimpleList; } }
        public IList<BEBu> BuList { get { return this.m_BuList; } }
        public IList<BEBank> BankList { get { return this.m_BankList; } }
        public IList<BEBankBranch> BankBranchList { get { return this.m_BankBranchList; } }
        public IList<BEXBankAccount> BankAccountList { get { return this.m_BankAccountList; } }
        public IList<BEFeeClass> FeeClassList { get { return this.m_FeeClassList; } }
        public IList<BEEBBankSetting> BankSettingList { get { return this.m_BankSettingList; } }
        public IList<BEEBJournalSetting> JournalSettingList { get { return this.m_JournalSettingList; } }
        public IList<BETaxClass> TaxClassList { get { return this.m_TaxClassList; } }
        public IList<BEMgr> MgrList { get { return this.m_MgrList; } }
        public IList<BEKmkAttributeGroup> KmkAttributeGroupList { get { return this.m_KmkAttributeGroupList; } }
        public BEAreaUser AreaUser { get; set; }

        private TORMETO.BaseFramework.ClientProcessInfo ClientInfo { get; set; }

        /// <summary>
        /// Taken by LoadMasters around the parallel refresh, so two concurrent LoadMasters calls on
        /// one instance never refresh lists at the same time.
        /// </summary>
        protected object m_Lock = new object();

        /// <summary>
        /// Each list is created once here and stays the same instance for the object's life; the
        /// public properties hand out these instances, so callers see later refreshes through
        /// references they already hold.
        /// </summary>
        private TORMETO.BaseFramework.CachedList<BEKmk> m_KmkList = new TORMETO.BaseFramework.CachedList<BEKmk>();
        private TORMETO.BaseFramework.CachedList<BEHojoSimple> m_HojoSimpleList = new TORMETO.BaseFramework.CachedList<BEHojoSimple>();
        private TORMETO.BaseFramework.CachedList<BEBu> m_BuList = new TORMETO.BaseFramework.CachedList<BEBu>();
        private TORMETO.BaseFramework.CachedList<BEBank> m_BankList = new TORMETO.BaseFramework.CachedList<BEBank>();
        private TORMETO.BaseFramework.CachedList<BEBankBranch> m_BankBranchList = new TORMETO.BaseFramework.CachedList<BEBankBranch>();
        private TORMETO.BaseFramework.CachedList<BEXBankAccount> m_BankAccountList = new TORMETO.BaseFramework.CachedList<BEXBankAccount>();
        private TORMETO.BaseFramework.CachedList<BEFeeClass> m_FeeClassList = new TORMETO.BaseFramework.CachedList<BEFeeClass>();
        private TORMETO.BaseFramework.CachedList<BEEBBankSetting> m_BankSettingList = new TORMETO.BaseFramework.CachedList<BEEBBankSetting>();
        private TORMETO.BaseFramework.CachedList<BEEBJournalSetting> m_JournalSettingList = new TORMETO.BaseFramework.CachedList<BEEBJournalSetting>();
        private TORMETO.BaseFramework.CachedList<BETaxClass> m_TaxClassList = new TORMETO.BaseFramework.CachedList<BETaxClass>();
        private TORMETO.BaseFramework.CachedList<BEMgr> m_MgrList = new TORMETO.BaseFramework.CachedList<BEMgr>();
        private TORMETO.BaseFramework.CachedList<BEKmkAttributeGroup> m_KmkAttributeGroupList = new TORMETO.BaseFramework.CachedList<BEKmkAttributeGroup>();

        /// <summary>
        /// Stores the caller context used by every proxy call, then subscribes one handler per
        /// list; without a subscription that list would have no source for its items.
        /// </summary>
        public MasterManager(TORMETO.BaseFramework.ClientProcessInfo clientInfo)
        {
            this.ClientInfo = clientInfo;

            this.m_KmkList.Retrieve += this.KmkList_Retrieve;
            this.m_HojoSimpleList.Retrieve += this.HojoSimpleList_Retrieve;
            this.m_BuList.Retrieve += this.BuList_Retrieve;
            this.m_BankList.Retrieve += this.BankList_Retrieve;
            this.m_BankBranchList.Retrieve += this.BankBranchList_Retrieve;
            this.m_BankAccountList.Retrieve += this.BankAccountList_Retrieve;
            this.m_FeeClassList.Retrieve += this.FeeClassList_Retrieve;
            this.m_BankSettingList.Retrieve += this.BankSettingList_Retrieve;
            this.m_JournalSettingList.Retrieve += this.JournalSettingList_Retrieve;
            this.m_TaxClassList.Retrieve += this.TaxClassList_Retrieve;
            this.m_MgrList.Retrieve += this.MgrList_Retrieve;
            this.m_KmkAttributeGroupList.Retrieve += this.KmkAttributeGroupList_Retrieve;
        }

        /// <summary>
        /// Every Retrieve handler follows one pattern: build a condition, call the proxy, set
        /// e.Items only when the status is Succeeded, and always set e.Result, so a failed call
        /// leaves the items unset but still reports the failure to whoever raised the event.
        /// </summary>
        private void KmkList_Retrieve(object sender, TORMETO.BaseFramework.CachedListEventArgs<BEKmk> e)
        {
            BEKmkCondition condition = new BEKmkCondition();

            condition.UseMode = true;
            condition.ByCache = true;
            // Reads Comp, so a null Comp at this point throws a NullReferenceException instead of
            // returning a failed result.
            condition.Pattern = this.Comp.DefaultKmkAttributePattern;
            condition.KmkGroupLevel = KmkGroupLevel.None;

            var br = ClientProxy.CPKmkFactory.Create().Find(ClientInfo.CallerId, condition);

            if (br.Status == TORMETO.BaseFramework.BusinessStatus.Succeeded)
                e.Items = br.Target;

            e.Result = br;
        }

        /// <summary>
        /// Uses FindSimple rather than Find, so this list holds BEHojoSimple items.
        /// </summary>
        private void HojoSimpleList_Retrieve(object sender, TORMETO.BaseFramework.CachedListEventArgs<BEHojoSimple> e)
        {
            BEHojoCondition condition = new BEHojoCondition();

            condition.ByCache = true;

            var br = ClientProxy.CPHojoFactory.Create().FindSimple(ClientInfo.CallerId, condition);

            if (br.Status == TORMETO.BaseFramework.BusinessStatus.Succeeded)
                e.Items = br.Target;

            e.Result = br;
        }

        private void BuList_Retrieve(object sender, TORMETO.BaseFramework.CachedListEventArgs<BEBu> e)
        {
            BEBuCondition condition = new BEBuCondition();

            condition.ByCache = true;
            condition.IsSelectBuGroup = true;

            var br = ClientProxy.CPBuFactory.Create().Find(ClientInfo.CallerId, condition);

            if (br.Status == TORMETO.BaseFramework.BusinessStatus.Succeeded)
                e.Items = br.Target;

            e.Result = br;
        }

        /// <summary>
        /// Bank, branch and account lists are loaded separately but are always selected together by
        /// the single Bank flag in LoadMasters.
        /// </summary>
        private void BankList_Retrieve(object sender, TORMETO.BaseFramework.CachedListEventArgs<BEBank> e)
        {
            BEBankCondition condition = new BEBankCondition();

            condition.ByCache = true;

            var br = ClientProxy.CPBankFactory.Create().FindBank(ClientInfo.CallerId, condition);

            if (br.Status == TORMETO.BaseFramework.BusinessStatus.Succeeded)
                e.Items = br.Target;

            e.Result = br;
        }

        private void BankBranchList_Retrieve(object sender, TORMETO.BaseFramework.CachedListEventArgs<BEBankBranch> e)
        {
            BEBankBranchCondition condition = new BEBankBranchCondition();

            condition.ByCache = true;

            var br = ClientProxy.CPBankFactory.Create().FindBankBranch(ClientInfo.CallerId, condition);

            if (br.Status == TORMETO.BaseFramework.BusinessStatus.Succeeded)
                e.Items = br.Target;

            e.Result = br;
        }

        private void BankAccountList_Retrieve(object sender, TORMETO.BaseFramework.CachedListEventArgs<BEXBankAccount> e)
        {
            BEBankAccountCondition condition = new BEBankAccountCondition();

            condition.ByCache = true;

            var br = ClientProxy.CPXBankAccountFactory.Create().Find(ClientInfo.CallerId, condition);

            if (br.Status == TORMETO.BaseFramework.BusinessStatus.Succeeded)
                e.Items = br.Target;

            e.Result = br;
        }

        /// <summary>
        /// Unlike most handlers, this condition leaves ByCache at its default; the two EB setting
        /// handlers below do the same.
        /// </summary>
        private void FeeClassList_Retrieve(object sender, TORMETO.BaseFramework.CachedListEventArgs<BEFeeClass> e)
        {
            BEFeeClassCondition condition = new BEFeeClassCondition();

            var br = ClientProxy.CPFeeClassFactory.Create().Find(ClientInfo.CallerId, condition);

            if (br.Status == TORMETO.BaseFramework.BusinessStatus.Succeeded)
                e.Items = br.Target;

            e.Result = br;
        }

        private void BankSettingList_Retrieve(object sender, TORMETO.BaseFramework.CachedListEventArgs<BEEBBankSetting> e)
        {
            BEEBBankSettingCondition condition = new BEEBBankSettingCondition();

            var br = ClientProxy.CPEBBankSettingFactory.Create().Find(ClientInfo.CallerId, condition);

            if (br.Status == TORMETO.BaseFramework.BusinessStatus.Succeeded)
                e.Items = br.Target;

            e.Result = br;
        }

        private void JournalSettingList_Retrieve(object sender, TORMETO.BaseFramework.CachedListEventArgs<BEEBJournalSetting> e)
        {
            BEEBJournalSettingCondition condition = new BEEBJournalSettingCondition();

            var br = ClientProxy.CPEBJournalSettingFactory.Create().Find(ClientInfo.CallerId, condition);

            if (br.Status == TORMETO.BaseFramework.BusinessStatus.Succeeded)
                e.Items = br.Target;

            e.Result = br;
        }

        private void TaxClassList_Retrieve(object sender, TORMETO.BaseFramework.CachedListEventArgs<BETaxClass> e)
        {
            BETaxClassCondition condition = new BETaxClassCondition();

            condition.ByCache = true;

            var br = ClientProxy.CPTaxClassFactory.Create().Find(ClientInfo.CallerId, condition);

            if (br.Status == TORMETO.BaseFramework.BusinessStatus.Succeeded)
                e.Items = br.Target;

            e.Result = br;
        }

        private void MgrList_Retrieve(object sender, TORMETO.BaseFramework.CachedListEventArgs<BEMgr> e)
        {
            BEMgrCondition condition = new BEMgrCondition();

            condition.ByCache = true;

            var br = ClientProxy.CPMgrFactory.Create().Find(ClientInfo.CallerId, condition);

            if (br.Status == TORMETO.BaseFramework.BusinessStatus.Succeeded)
                e.Items = br.Target;

            e.Result = br;
        }

        /// <summary>
        /// Narrows the query to Comp's product type and Rank 1, so like the Kmk handler it depends
        /// on Comp being set.
        /// </summary>
        private void KmkAttributeGroupList_Retrieve(object sender, TORMETO.BaseFramework.CachedListEventArgs<BEKmkAttributeGroup> e)
        {
            BEKmkAttributeGroupCondition condition = new BEKmkAttributeGroupCondition();

            condition.ByCache = true;
            condition.ProductType = Comp.ProductType;
            condition.Rank = 1;

            var br = ClientProxy.CPKmkAttributeGroupFactory.Create().Find(ClientInfo.CallerId, condition);

            if (br.Status == TORMETO.BaseFramework.BusinessStatus.Succeeded)
                e.Items = br.Target;

            e.Result = br;
        }

        /// <summary>
        /// Runs the proxy SyncCache calls for the flagged masters concurrently and returns the
        /// first Failed result in list order, otherwise a new BusinessResult. Only Kmk, HojoSimple,
        /// Bu, Bank and Mgr have a sync step; for flags holding none of these (for example TaxClass
        /// alone) the list is empty and a new BusinessResult is returned at once. With Kmk | Mgr,
        /// two delegates start together and are awaited Kmk first, then Mgr.
        /// </summary>
        private TORMETO.BaseFramework.BusinessResult SyncCache(MasterFlags flags)
        {
            List<BEFunc> list = new List<BEFunc>();

            if ((flags & MasterFlags.Kmk) != 0)
                list.Add(() => ClientProxy.CPKmkFactory.Create().SyncCache(this.ClientInfo.CallerId));
            if ((flags & MasterFlags.HojoSimple) != 0)
                list.Add(() => ClientProxy.CPHojoFactory.Create().SyncCache(this.ClientInfo.CallerId));
            if ((flags & MasterFlags.Bu) != 0)
                list.Add(() => ClientProxy.CPBuFactory.Create().SyncCache(this.ClientInfo.CallerId));
            // The Bank flag syncs only through the XBankAccount proxy, even though LoadMasters
            // refreshes three bank-related lists for the same flag.
            if ((flags & MasterFlags.Bank) != 0)
                list.Add(() => ClientProxy.CPXBankAccountFactory.Create().SyncCache(this.ClientInfo.CallerId));
            if ((flags & MasterFlags.Mgr) != 0)
                list.Add(() => ClientProxy.CPMgrFactory.Create().SyncCache(this.ClientInfo.CallerId));

            // All calls are started before any is awaited, so their waits overlap instead of
            // adding up.
            var ar = new IAsyncResult[list.Count];
            for (int i = 0; i < list.Count; i++)
                ar[i] = list[i].BeginInvoke(null, null);

            // Waits in start order; a Failed result returns at once without waiting on the calls
            // after it.
            for (int i = 0; i < list.Count; i++)
            {
                var br = list[i].EndInvoke(ar[i]);
                if (br.Status == TORMETO.BaseFramework.BusinessStatus.Failed)
                    return br;
            }

            return new TORMETO.BaseFramework.BusinessResult();
        }

        /// <summary>
        /// Public entry point: sync first, then refresh. If the sync step fails, no list is
        /// refreshed and that failure is returned unchanged, so a list is never reloaded from an
        /// unsynchronized cache.
        /// </summary>
        public TORMETO.BaseFramework.BusinessResult LoadMasters(MasterFlags flags)
        {
            var resultSync = SyncCache(flags);
            if (resultSync.Status == TORMETO.BaseFramework.BusinessStatus.Failed)
                return resultSync;

            List<TORMETO.BaseFramework.ICachedList> targetList = new List<TORMETO.BaseFramework.ICachedList>();
            if ((flags & MasterFlags.Kmk) != 0) targetList.Add(m_KmkList);
            if ((flags & MasterFlags.HojoSimple) != 0) targetList.Add(m_HojoSimpleList);
            if ((flags & MasterFlags.Bu) != 0) targetList.Add(m_BuList);
            // One flag selects three lists. For example, Bank | TaxClass gives four targets: bank,
            // branch, account and tax class.
            if ((flags & MasterFlags.Bank) != 0)
            {
                targetList.Add(m_BankList);
                targetList.Add(m_BankBranchList);
                targetList.Add(m_BankAccountList);
            }
            if ((flags & MasterFlags.FeeClass) != 0) targetList.Add(m_FeeClassList);
            if ((flags & MasterFlags.EBBankSetting) != 0) targetList.Add(m_BankSettingList);
            if ((flags & MasterFlags.EBJournalSetting) != 0) targetList.Add(m_JournalSettingList);
            if ((flags & MasterFlags.TaxClass) != 0) targetList.Add(m_TaxClassList);
            if ((flags & MasterFlags.Mgr) != 0) targetList.Add(m_MgrList);
            if ((flags & MasterFlags.KmkAttributeGroup) != 0) targetList.Add(m_KmkAttributeGroupList);

            var asyncCpPairList = new List<APair>();
            var resultList = new List<TORMETO.BaseFramework.BusinessResult>();
            // Starts SyncFull on every target before ending any, then collects results in the
            // order the targets were added. Holding the lock until every EndInvoke returns keeps a
            // second LoadMasters call from starting its own refresh while these are still running.
            lock (m_Lock)
            {
                targetList.ForEach(targetList2 =>
                {
                    var func = new BEFunc(targetList2.SyncFull);
                    var asyncResult = func.BeginInvoke(null, null);
                    asyncCpPairList.Add(new APair(asyncResult, func));
                });
                asyncCpPairList.ForEach(targetPair => resultList.Add(targetPair.Value.EndInvoke(targetPair.Key)));
            }
            // Every refresh has already finished before this check, so the returned failure is the
            // first in target order, not the first in time; for example, if the branch and tax
            // class refreshes both fail, the branch result is returned. With no failure, or no
            // targets at all, a new BusinessResult is returned.
            var resultTarget = resultList.Find((target) => target.Status == TORMETO.BaseFramework.BusinessStatus.Failed);
            if (null == resultTarget) resultTarget = new TORMETO.BaseFramework.BusinessResult();
            return resultTarget;
        }
    }

    /// <summary>
    /// Read-only snapshot of selected masters for by-Id lookup. Its dictionaries are filled once in
    /// the constructor, so later LoadMasters calls on the source MasterManager do not change what
    /// this container returns.
    /// </summary>
    class InputSlipRefMasterContainer : IInputSlipRefMasterContainer
    {
        public BEComp Comp { get; }
        /// <summary>
        /// Builds a new list from the dictionary values on each call, so changes a caller makes to
        /// the returned list do not reach the container.
        /// </summary>
        public List<BETaxClass> TaxClassList
        {
            get
            {
                if (m_TaxClassDictionaryById == null)
                    return new List<BETaxClass>();

                return m_TaxClassDictionaryById.Values.ToList();
            }
        }

        readonly IReadOnlyDictionary<int, BEKmk> m_KmkDictionaryById;
        readonly IReadOnlyDictionary<int, BEHojoSimple> m_HojoDictionaryById;
        readonly IReadOnlyDictionary<int, BETaxClass> m_TaxClassDictionaryById;

        public InputSlipRefMasterContainer(MasterManager masterManager)
        {
            // Throws through the validator when masterManager is null, before any list is read.
            ObjectNullValidator.ExecuteThrowException(NullExceptionType.ArgumentNull, masterManager);

            // ToDictionary throws ArgumentException if two items share an Id, so each source list
            // must have unique Ids; an empty list yields an empty dictionary and every lookup on
            // it returns null.
            m_KmkDictionaryById = masterManager.KmkList.ToDictionary(kmk => kmk.Id);
            m_HojoDictionaryById = masterManager.HojoSimpleList.ToDictionary(hojo => hojo.Id);
            m_TaxClassDictionaryById = masterManager.TaxClassList.ToDictionary(taxClass => taxClass.Id);
            Comp = masterManager.Comp;
        }

        /// <summary>
        /// Returns null when no item has this Id, instead of throwing; GetHojo and GetTaxClass
        /// behave the same way.
        /// </summary>
        public BEKmk GetKmk(int id)
        {
            BEKmk kmk = null;
            m_KmkDictionaryById.TryGetValue(id, out kmk);
            return kmk;
        }

        public BEHojoSimple GetHojo(int id)
        {
            BEHojoSimple hojo = null;
            m_HojoDictionaryById.TryGetValue(id, out hojo);
            return hojo;
        }

        public BETaxClass GetTaxClass(int id)
        {
            BETaxClass taxClass = null;
            m_TaxClassDictionaryById.TryGetValue(id, out taxClass);
            return taxClass;
        }

        public BEMgr GetMgr(int id)
        {
            throw new NotImplementedException();
        }

        public BEBu GetBu(int id)
        {
            throw new NotImplementedException();
        }

        public BEBu GetCommonBu(int mgrId)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<BEHojoSimple> FindChildHojo(int kmkId)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<BEHojoSimple> FindChildSho(int cyuId)
        {
            throw new NotImplementedException();
        }

        public bool ContaintsTaxClass(int id)
        {
            throw new NotImplementedException();
        }
    }
}
