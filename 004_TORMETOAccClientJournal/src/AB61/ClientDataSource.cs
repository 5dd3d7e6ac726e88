/*
 * Holds the master data and the generated received journals for one client process, and answers
 * the id and code lookups that the journal logic runs against it. Refresh loads the company and
 * attribute groups once, then loads the remaining masters in parallel and rechecks any journals
 * already held. LoadCalculateData fetches the pattern selector and then the transaction details.
 * Those details are built into a ReceivedJournalCollection: journals grouped by account, sorted,
 * and cleared of ids the masters no longer contain. Callers edit entries through
 * UpdateInputReceivedJournal, and RegisterSlips sends them as slips and then regenerates the list
 * from the updated details and selector.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BK = TORMETO.Acc.BusinessEntity;
using JNL = TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;

using CP = TORMETO.Acc.ClientProxy;

namespace TORMETO.Acc.Client.Journal.AB61
{
    /// <summary>
    /// Passes itself as the IRelationalMaster to the journal collection and its comparers, so their
    /// checks see the dictionaries and lists as they stand after the latest Refresh.
    /// </summary>
    internal class ClientDataSource : IRelationalMaster
    {
        #region Internal Service Class

        /// <summary>
        /// Keeps the generated journals in display order and maps each journal Id to its list
        /// position, so a single entry can be replaced in place without reordering the list.
        /// </summary>
        private class ReceivedJournalCollection : IEnumerable<JNL.BEReceivedJournal>
        {
            private readonly List<JNL.BEReceivedJournal> m_ReceivedJournals;

            /// <summary>
            /// Built once in the constructor from the final order; Update relies on it, so the
            /// order of m_ReceivedJournals must not change after construction.
            /// </summary>
            private readonly Dictionary<JNL.MLTransactionDetailId, int> m_IdIndices;

            /// <summary>
            /// Groups journals by account and orders the groups with a comparer chosen from the
            /// first journal's industry type. It then orders the journals inside each group and
            /// cleans each one through AdjustJournal. A null or empty input gives an empty list,
            /// and two journals with the same Id make the index dictionary throw.
            /// </summary>
            public ReceivedJournalCollection(IEnumerable<JNL.BEReceivedJournal> collection, FindTargetType findTargetType, IRelationalMaster relationalMaster, TORMETO.BaseFramework.DatabaseCollationType collation)
            {
                if (collection != null && collection.Count() > 0)
                {
                    // Only the first journal's type is read, so it decides the comparer for every
                    // account group in the collection.
                    var type = collection.First().Id.AccountId.IndustryType;

                    m_ReceivedJournals = collection
                        .GroupBy(journal => journal.Id.AccountId)
                        .OrderBy(group => group.Key, CreateComparer(type, relationalMaster, collation))
                        .SelectMany(groupJournals =>
                        {
                            // Outside LaterThanProcessedJournal, journals sort by TradingDate with
                            // DetailId breaking ties. For example, a journal dated the 3rd with
                            // detail 1 and one dated the 1st with detail 2 come out as detail 2,
                            // then detail 1; under LaterThanProcessedJournal the same pair stays
                            // in detail order 1, 2.
                            if (findTargetType != FindTargetType.LaterThanProcessedJournal)
                            {
                                return groupJournals.OrderBy(journal => journal.TradingDate).ThenBy(journal => journal.Id.DetailId);
                            }
                            else
                            {
                                return groupJournals.OrderBy(journal => journal.Id.DetailId);
                            }
                        })
                        .Select(journal => AdjustJournal(journal, relationalMaster))
                        .ToList();
                }
                else
                {
                    m_ReceivedJournals = new List<JNL.BEReceivedJournal>();
                }

                // Positions follow the final sorted order, so the third journal in display order
                // maps to index 2.
                m_IdIndices = m_ReceivedJournals
                    .Select((target, index) => new { Id = target.Id, Index = index })
                    .ToDictionary(target => target.Id, target => target.Index);
            }

            /// <summary>
            /// Bank accounts get the bank comparer; every other industry type falls to the card
            /// comparer.
            /// </summary>
            private IComparer<BK.MLAccountId> CreateComparer(BK.MLIndustryType type, IRelationalMaster relationalMaster, TORMETO.BaseFramework.DatabaseCollationType collation)
            {
                if (type == BK.MLIndustryType.Bank)
                {
                    return new BankAccountIdComparer(relationalMaster, collation);
                }
                else
                {
                    return new CardAccountIdComparer(relationalMaster, collation);
                }
            }

            /// <summary>
            /// Replaces the entry at the position of the journal with the same Id, keeping its
            /// place in the order. The Id must already be present, or the dictionary indexer throws
            /// KeyNotFoundException. The replacement is stored as given and is not run through
            /// AdjustJournal.
            /// </summary>
            public void Update(JNL.BEReceivedJournal receivedJournal)
            {
                m_ReceivedJournals[m_IdIndices[receivedJournal.Id]] = receivedJournal;
            }

            #region IEnumerable Members

            public IEnumerator<JNL.BEReceivedJournal> GetEnumerator()
            {
                return m_ReceivedJournals.GetEnumerator();
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }

            #endregion

            /// <summary>
            /// Reruns the master checks on every held journal after the masters change.
            /// AdjustJournal works on the journal it receives and returns that same instance, so
            /// the loop does not need the return value.
            /// </summary>
            public void AdjustJournals(IRelationalMaster relationalMaster)
            {
                foreach (var journal in m_ReceivedJournals)
                {
                    AdjustJournal(journal, relationalMaster);
                }
            }

            /// <summary>
            /// Clears references that the current masters no longer contain. Lookups pass true so
            /// locked items still count as present; only ids that are missing are reset.
            /// </summary>
            private JNL.BEReceivedJournal AdjustJournal(JNL.BEReceivedJournal journal, IRelationalMaster relationalMaster)
            {
                if (relationalMaster.GetMgr(journal.MgrId, true) == null)
                {
                    journal.ClearMgr();
                }

                // Main, match and fee elements all get the same checks.
                var elementesArray = new JNL.BEJournalElements[]
                {
                    journal.MainElements, journal.MatchElements, journal.FeeElements
                };

                foreach (var elements in elementesArray)
                {
                    // Checks cascade from the outer id inward: a missing KmkId also resets HojoId,
                    // ShoId and the tax settings, and a missing HojoId also resets ShoId. Example:
                    // KmkId 5 present, HojoId 12 missing and ShoId 30 gives HojoId 0 and ShoId 0,
                    // with KmkId and the tax settings untouched.
                    if (relationalMaster.GetKmk(elements.KmkId, true) == null)
                    {
                        elements.KmkId = 0;
                        elements.HojoId = 0;
                        elements.ShoId = 0;

                        elements.TaxCalcMode = BaseFramework.TaxCalcMode.OutOfTax;
                        elements.TaxClassId = 0;
                    }
                    else if (relationalMaster.GetHojo(elements.HojoId, true) == null)
                    {
                        elements.HojoId = 0;
                        elements.ShoId = 0;
                    }
                    else if (relationalMaster.GetHojo(elements.ShoId, true) == null)
                    {
                        elements.ShoId = 0;
                    }

                    // BuId is checked on its own, whatever happened to the ids above.
                    if (relationalMaster.GetBu(elements.BuId, true) == null)
                    {
                        elements.BuId = 0;
                    }
                }

                // FeeId is checked only when a fee class is selected, so other fee types keep
                // their FeeId. A missing fee class switches the selection to None as well as
                // clearing the id.
                if (journal.FeeElements.SelectedFeeType == BK.FeeType.FeeClass)
                {
                    if (relationalMaster.GetFeeClass(journal.FeeElements.FeeId) == null)
                    {
                        journal.FeeElements.SelectedFeeType = BK.FeeType.None;
                        journal.FeeElements.FeeId = 0;
                    }
                }

                return journal;
            }

            /// <summary>
            /// Orders accounts by a text built from the bank setting, compared under the client's
            /// database collation.
            /// </summary>
            private class BankAccountIdComparer : IComparer<BK.MLAccountId>
            {
                private readonly IRelationalMaster m_RelationalMaster;

                private readonly TORMETO.BaseFramework.DatabaseCollationType m_Collation;

                public BankAccountIdComparer(IRelationalMaster relationalMaster, TORMETO.BaseFramework.DatabaseCollationType collation)
                {
                    m_RelationalMaster = relationalMaster;
                    m_Collation = collation;
                }

                #region IComparer<MLAccountId> Members

                public int Compare(BK.MLAccountId x, BK.MLAccountId y)
                {
                    // Searches the Banks property, which leaves out settings whose KmkLockType is
                    // not None, so a locked or unknown account compares as the empty string. Each
                    // comparison scans the list twice.
                    var xBank = m_RelationalMaster.Banks.FirstOrDefault(target => target.MLAccountId == x);
                    var yBank = m_RelationalMaster.Banks.FirstOrDefault(target => target.MLAccountId == y);

                    // The fields are joined with single spaces and compared as one string, so the
                    // bank name leads the ordering and the branch, deposit type text and number
                    // follow.
                    var xBankInfo = xBank != null ? xBank.BankName + " " + xBank.BranchName + " " + BaseFramework.Tool.GetEnumFieldText<BK.AccountKind>(xBank.DepositType) + " " + xBank.Number : string.Empty;
                    var yBankInfo = yBank != null ? yBank.BankName + " " + yBank.BranchName + " " + BaseFramework.Tool.GetEnumFieldText<BK.AccountKind>(yBank.DepositType) + " " + yBank.Number : string.Empty;

                    return BaseFramework.StringTool.Compare(xBankInfo, yBankInfo, m_Collation);
                }

                #endregion
            }

            /// <summary>
            /// Uses the same scheme as the bank comparer, with the card's type and name taken from
            /// the filtered Cards list.
            /// </summary>
            private class CardAccountIdComparer : IComparer<BK.MLAccountId>
            {
                private readonly IRelationalMaster m_RelationalMaster;

                private readonly TORMETO.BaseFramework.DatabaseCollationType m_Collation;

                public CardAccountIdComparer(IRelationalMaster relationalMaster, TORMETO.BaseFramework.DatabaseCollationType collation)
                {
                    m_RelationalMaster = relationalMaster;
                    m_Collation = collation;
                }

                #region IComparer<MLAccountId> Members

                public int Compare(BK.MLAccountId x, BK.MLAccountId y)
                {
                    var xCard = m_RelationalMaster.Cards.FirstOrDefault(target => target.MLAccountId == x);
                    var yCard = m_RelationalMaster.Cards.FirstOrDefault(target => target.MLAccountId == y);

                    // Type and Name are joined with a space; a card not found in Cards compares as
                    // the empty string.
                    var xCardInfo = xCard != null ? xCard.Type + " " + xCard.Name : string.Empty;
                    var yCardInfo = yCard != null ? yCard.Type + " " + yCard.Name : string.Empty;

                    return BaseFramework.StringTool.Compare(xCardInfo, yCardInfo, m_Collation);
                }

                #endregion
            }
        }

        /// <summary>
        /// Snapshot of the masters handed to CreateReceivedJournal. Its dictionaries are built once
        /// in the constructor and do not follow later changes to the data source.
        /// </summary>
        private class MasterContainer : JNL.IInputSlipRefMasterContainerReceivedJournal
        {
            private readonly Dictionary<int, BK.BEKmk> m_KmkDict;

            private readonly Dictionary<int, BK.BEHojoSimple> m_HojoDict;

            private readonly Dictionary<int, BK.BETaxClass> m_TaxClassDict;

            private readonly Dictionary<int, BK.BEMgr> m_MgrDict;

            private readonly Dictionary<int, BK.BEBu> m_BuDict;

            /// <summary>
            /// Holds only Bus whose Deletable is false, keyed by MgrId, which gives one such Bu per
            /// MgrId for GetCommonBu.
            /// </summary>
            private readonly Dictionary<int, BK.BEBu> m_BuDictByMgrId;

            /// <summary>
            /// Each id must be unique within its list, and each MgrId must be unique among the
            /// non-deletable Bus, or ToDictionary throws ArgumentException. The fee classes are
            /// copied to an array.
            /// </summary>
            public MasterContainer(BK.BEComp comp, IEnumerable<BK.BEKmk> kmks, IEnumerable<BK.BEHojoSimple> hojos, IEnumerable<BK.BEMgr> mgrs, IEnumerable<BK.BEBu> bus, IEnumerable<BK.BETaxClass> taxClasses, IEnumerable<BK.BEFeeClass> feeClasses)
            {
                this.Comp = comp;
                this.FeeClassCollection = feeClasses.ToArray();

                m_KmkDict = kmks.ToDictionary(target => target.Id);
                m_HojoDict = hojos.ToDictionary(target => target.Id);
                m_TaxClassDict = taxClasses.ToDictionary(target => target.Id);
                m_MgrDict = mgrs.ToDictionary(target => target.Id);
                m_BuDict = bus.ToDictionary(target => target.Id);
                m_BuDictByMgrId = bus.Where(target => target.Deletable == false).ToDictionary(target => target.MgrId);
            }

            #region IInputSlipRefMasterContainerReceivedJournal Members

            public BK.BEComp Comp { get; }

            public IEnumerable<BK.BEFeeClass> FeeClassCollection { get; }

            /// <summary>
            /// Each getter returns null for an unknown id instead of throwing. No lock filtering is
            /// done here, unlike the data source's own lookups.
            /// </summary>
            public BK.BEKmk GetKmk(int id)
            {
                if (!m_KmkDict.ContainsKey(id))
                {
                    return null;
                }

                return m_KmkDict[id];
            }

            public BK.BEHojoSimple GetHojo(int id)
            {
                if (!m_HojoDict.ContainsKey(id))
                {
                    return null;
                }

                return m_HojoDict[id];
            }

            /// <summary>
            /// Returns the Hojo and Cyu entries under the given KmkId; Sho entries are reached
            /// through FindChildSho with a CyuId.
            /// </summary>
            public IEnumerable<BK.BEHojoSimple> FindChildHojo(int kmkId)
            {
                return m_HojoDict.Values.Where(target => target.KmkId == kmkId
                    && (target.HojoType == BK.HojoType.Hojo || target.HojoType == BK.HojoType.Cyu));
            }

            /// <summary>
            /// The filter is lazy, so the scan runs again each time the result is enumerated.
            /// </summary>
            public IEnumerable<BK.BEHojoSimple> FindChildSho(int cyuId)
            {
                return m_HojoDict.Values.Where(target => target.CyuId == cyuId && target.HojoType == BK.HojoType.Sho);
            }

            public BK.BETaxClass GetTaxClass(int id)
            {
                if (!m_TaxClassDict.ContainsKey(id))
                {
                    return null;
                }

                return m_TaxClassDict[id];
            }

            public bool ContaintsTaxClass(int id)
            {
                return m_TaxClassDict.ContainsKey(id);
            }

            /// <summary>
            /// Looks up the non-deletable Bu for a MgrId and returns null if that MgrId has none.
            /// </summary>
            public BK.BEBu GetCommonBu(int mgrId)
            {
                if (!m_BuDictByMgrId.ContainsKey(mgrId))
                {
                    return null;
                }

                return m_BuDictByMgrId[mgrId];
            }

            public BK.BEMgr GetMgr(int id)
            {
                if (!m_MgrDict.ContainsKey(id))
                {
                    return null;
                }

                return m_MgrDict[id];
            }

            public BK.BEBu GetBu(int id)
            {
                if (!m_BuDict.ContainsKey(id))
                {
                    return null;
                }

                return m_BuDict[id];
            }

            #endregion
        }

        #endregion

        /// <summary>
        /// Second-pass collation used by the code lookups below when the client collation is ACCNT
        /// and the first pass finds nothing.
        /// </summary>
        private const BaseFramework.DatabaseCollationType FallbackCollation = 0;

        private readonly BaseFramework.ClientProcessInfo m_ClientProcessInfo;

        /// <summary>
        /// Both fields are filled by LoadCalculateData and both feed UpdateReceivedJournal;
        /// ClearCalculateData resets them to null.
        /// </summary>
        private JNL.BETransactionDetails m_TransactionDetails;
        private JNL.BEJournalPatternSelector m_JournalPatternSelector;

        /// <summary>
        /// Set in LoadTransactionDetails from whether the condition has a PeriodDate, and used to
        /// pick the sort inside each account group.
        /// </summary>
        private FindTargetType m_FindTargetType;

        /// <summary>
        /// Null until UpdateReceivedJournal runs and again after ClearCalculateData; Refresh and
        /// SetFeeClasses skip the recheck while it is null.
        /// </summary>
        private ReceivedJournalCollection m_ReceivedJournals;
        public IEnumerable<BK.Journal.ReceivedJournal.BEReceivedJournal> ReceivedJournals
        {
            get { return m_ReceivedJournals; }
        }

        /// <summary>
        /// Raw settings as loaded; the public Banks and Cards properties filter them.
        /// </summary>
        private IEnumerable<BK.BEMLBankSetting> m_Banks;

        private IEnumerable<BK.BEMLCardSetting> m_Cards;

        /// <summary>
        /// The lookup dictionaries are rebuilt by their Load methods and stay null until the first
        /// load, so the lookups below need Refresh to have run. ToDictionary throws if two entries
        /// share a key.
        /// </summary>
        private Dictionary<int, BK.BEKmk> m_KmkDictionaryById;

        private Dictionary<string, BK.BEKmk> m_KmkDictionaryByCode;

        private Dictionary<int, BK.BEHojoSimple> m_HojoDictionaryById;

        private Dictionary<int, BK.BETaxClass> m_TaxClassDictionaryById;

        private Dictionary<string, BK.BETaxClass> m_TaxClassDictionaryByCode;

        private Dictionary<int, BK.BEMgr> m_MgrDictionaryById;

        private Dictionary<int, BK.BEBu> m_BuDictionaryById;

        /// <summary>
        /// Passed to every proxy call made by this class.
        /// </summary>
        private string CallerId
        {
            get { return m_ClientProcessInfo.CallerId; }
        }

        public BK.BEComp Comp { get; private set; }

        public IEnumerable<BK.BEKmkAttributeGroup> KmkAttributeGroups { get; private set; }

        public IEnumerable<BK.BEMgr> Mgrs { get; private set; }

        public IEnumerable<BK.BEBu> Bus { get; private set; }

        public IEnumerable<BK.BEKmk> Kmks { get; private set; }

        public IEnumerable<BK.BEHojoSimple> Hojos { get; private set; }

        public IEnumerable<BK.BETaxClass> TaxClasses { get; private set; }

        /// <summary>
        /// Null until LoadBank has run; otherwise only settings whose KmkLockType is None. The
        /// filter is reevaluated on each enumeration, so it always reflects the current m_Banks.
        /// </summary>
        public IEnumerable<BK.BEMLBankSetting> Banks => m_Banks?.Where(bank => bank.KmkLockType == BK.MasterLockType.None);

        public IEnumerable<BK.BEMLCardSetting> Cards => m_Cards?.Where(card => card.KmkLockType == BK.MasterLockType.None);

        public IEnumerable<BK.BERem> Rems { get; private set; }

        public IEnumerable<BK.BEFeeClass> FeeClasses { get; private set; }

        /// <summary>
        /// Set by LoadTransactionDetailReceivedSetting, replaced after a successful modify, and
        /// passed to CreateReceivedJournal.
        /// </summary>
        private BK.BETransactionDetailReceivedSetting TransactionDetailReceivedSetting { get; set; }

        public BK.BEAreaUser LogOnUser { get; private set; }

        public IEnumerable<BK.BEBuGroup> BuGroups { get; private set; }

        public BK.Journal.ReceivedJournal.BEJournalPatternSelector JournalPatternSelector
        {
            get { return m_JournalPatternSelector; }
        }

        /// <summary>
        /// 利用可能な銀行または、利用可能なカードが存在するか
        /// </summary>
        public bool ExistsUsableBanksAndCards => this.Banks?.Any() == true || this.Cards?.Any() == true;

        /// <summary>
        /// Only stores the process info; no data is loaded until Refresh.
        /// </summary>
        public ClientDataSource(BaseFramework.ClientProcessInfo clientProcessInfo)
        {
            if (clientProcessInfo == null)
            {
                throw BK.AccExceptionFactory.CreateArgumentNullException("clientProcessInfo");
            }

            m_ClientProcessInfo = clientProcessInfo;
        }

        #region Refresh

        /// <summary>
        /// Loads the masters and returns the first error found, or a new empty result when none
        /// failed. When one load fails, the other loads keep the new values they have already
        /// stored.
        /// </summary>
        public BaseFramework.BusinessResult Refresh()
        {
            // Comp is loaded first and only once, because LoadKmkAttributeGroup and LoadKmk read
            // Comp.ProductType and Comp.DefaultKmkAttributePattern.
            if (this.Comp == null)
            {
                var compResult = this.LoadComp();
                if (compResult.Status == BaseFramework.BusinessStatus.Error)
                {
                    return compResult;
                }
            }

            // Also loaded only while still null, so later Refresh calls keep the first result.
            if (this.KmkAttributeGroups == null)
            {
                var kmkAttributeGroupResult = this.LoadKmkAttributeGroup();
                if (kmkAttributeGroupResult.Status == BaseFramework.BusinessStatus.Error)
                {
                    return kmkAttributeGroupResult;
                }
            }

            // These loads run in parallel on the thread pool, and each one writes only its own
            // properties and dictionaries.
            var taskEnumerable = new List<System.Threading.Tasks.Task<BaseFramework.BusinessResult>>()
            {
                System.Threading.Tasks.Task.Run(() => this.LoadMgr()),
                System.Threading.Tasks.Task.Run(() => this.LoadBu()),
                System.Threading.Tasks.Task.Run(() => this.LoadKmk()),
                System.Threading.Tasks.Task.Run(() => this.LoadHojo()),
                System.Threading.Tasks.Task.Run(() => this.LoadBank()),
                System.Threading.Tasks.Task.Run(() => this.LoadCard()),
                System.Threading.Tasks.Task.Run(() => this.LoadRem()),
                System.Threading.Tasks.Task.Run(() => this.LoadFeeClass()),
                System.Threading.Tasks.Task.Run(() => this.LoadTransactionDetailReceivedSetting()),
                System.Threading.Tasks.Task.Run(() => this.LoadLogOnUser()),
            };

            // BuGroups are loaded only when the application id has this value.
            if (BK.ApplicationConfig.AppId == "Ssc20")
            {
                taskEnumerable.Add(System.Threading.Tasks.Task.Run(() => this.LoadBuGroup()));
            }

            // Tax classes, like Comp, are loaded once and kept across later calls.
            if (this.TaxClasses == null)
            {
                taskEnumerable.Add(System.Threading.Tasks.Task.Run(() => this.LoadTaxClass()));
            }

            var loadMasterTask = System.Threading.Tasks.Task.WhenAll(taskEnumerable);


            // Result blocks until every task ends. WhenAll keeps the order of the task list, so
            // the first failing load in list order decides the returned error. An exception thrown
            // inside a task surfaces here as an AggregateException.
            var result = loadMasterTask.Result
                .FirstOrDefault(taskResult => taskResult.Status == BaseFramework.BusinessStatus.Error);

            if (result == null)
            {
                result = new BaseFramework.BusinessResult();
            }

            // Journals already built are rechecked against the new masters, so ids removed since
            // the last load are cleared.
            if (m_ReceivedJournals != null)
            {
                m_ReceivedJournals.AdjustJournals(this);
            }

            return result;
        }

        /// <summary>
        /// Syncs the cache before reading from it, as the other Load methods that call SyncCache
        /// also do.
        /// </summary>
        private BaseFramework.BusinessResult LoadComp()
        {
            var syncResult = CP.CPCompFactory.Create().SyncCache(this.CallerId);
            if (syncResult.Status == BaseFramework.BusinessStatus.Error)
            {
                return syncResult;
            }

            var findResult = CP.CPCompFactory.Create().GetCache(this.CallerId);
            if (findResult.Status == BaseFramework.BusinessStatus.Error)
            {
                return findResult;
            }

            this.Comp = findResult.Target;

            return findResult;
        }

        /// <summary>
        /// Requests the Rank 1 groups for the company's product type from the cache, so Comp must
        /// be loaded first.
        /// </summary>
        private BaseFramework.BusinessResult LoadKmkAttributeGroup()
        {
            var findResult = CP.CPKmkAttributeGroupFactory.Create().Find(this.CallerId, new BK.BEKmkAttributeGroupCondition()
            {
                ProductType = this.Comp.ProductType,
                ByCache = true,
                Rank = (short)1,
            });

            if (findResult.Status == BaseFramework.BusinessStatus.Error)
            {
                return findResult;
            }

            this.KmkAttributeGroups = findResult.Target;

            return findResult;
        }

        private BaseFramework.BusinessResult LoadMgr()
        {
            var syncResult = CP.CPMgrFactory.Create().SyncCache(this.CallerId);
            if (syncResult.Status == BaseFramework.BusinessStatus.Error)
            {
                return syncResult;
            }

            var findResult = CP.CPMgrFactory.Create().Find(this.CallerId, new BK.BEMgrCondition()
            {
                ByCache = true,
            });

            if (findResult.Status == BaseFramework.BusinessStatus.Error)
            {
                return findResult;
            }

            this.Mgrs = findResult.Target;
            m_MgrDictionaryById = this.Mgrs.ToDictionary(mgr => mgr.Id);

            return findResult;
        }

        private BaseFramework.BusinessResult LoadBu()
        {
            var syncResult = CP.CPBuFactory.Create().SyncCache(this.CallerId);
            if (syncResult.Status == BaseFramework.BusinessStatus.Error)
            {
                return syncResult;
            }

            var findResult = CP.CPBuFactory.Create().Find(this.CallerId, new BK.BEBuCondition()
            {
                ByCache = true,
                IsSelectBuGroup = true,
            });

            if (findResult.Status == BaseFramework.BusinessStatus.Error)
            {
                return findResult;
            }

            this.Bus = findResult.Target;
            m_BuDictionaryById = this.Bus.ToDictionary(bu => bu.Id);

            return findResult;
        }

        /// <summary>
        /// Syncs the Hojo cache as well as the Kmk cache before running the Kmk query.
        /// </summary>
        private BaseFramework.BusinessResult LoadKmk()
        {
            var kmkSyncResult = CP.CPKmkFactory.Create().SyncCache(this.CallerId);
            if (kmkSyncResult.Status == BaseFramework.BusinessStatus.Error)
            {
                return kmkSyncResult;
            }

            var hojoSyncResult = CP.CPHojoFactory.Create().SyncCache(this.CallerId);
            if (hojoSyncResult.Status == BaseFramework.BusinessStatus.Error)
            {
                return hojoSyncResult;
            }

            var findResult = CP.CPKmkFactory.Create().Find(this.CallerId, new BK.BEKmkCondition()
            {
                UseMode = true,
                Pattern = this.Comp.DefaultKmkAttributePattern,
                ByCache = true,
                KmkGroupLevel = BK.KmkGroupLevel.None,
            });

            if (findResult.Status == BaseFramework.BusinessStatus.Error)
            {
                return findResult;
            }

            // Only Kmks with the 仕訳使用可 expansion flag are kept. The others are not found by the id
            // or code lookups, so AdjustJournal clears journal references to them.
            this.Kmks = findResult.Target
                .FindAll(kmk => kmk.IsExpansionType(BK.KmkExpansionFlags.仕訳使用可));

            m_KmkDictionaryById = this.Kmks.ToDictionary(kmk => kmk.Id);
            // Code keys use the comparer built from the process info, so codes that are equal
            // under that comparer count as duplicates and make ToDictionary throw.
            m_KmkDictionaryByCode = this.Kmks.ToDictionary(kmk => kmk.Code, BaseFramework.StringTool.CreateEqualityComparer(m_ClientProcessInfo));

            return findResult;
        }

        private BaseFramework.BusinessResult LoadHojo()
        {
            var syncResult = CP.CPHojoFactory.Create().SyncCache(this.CallerId);
            if (syncResult.Status == BaseFramework.BusinessStatus.Error)
            {
                return syncResult;
            }

            var findResult = CP.CPHojoFactory.Create().FindSimple(this.CallerId, new BK.BEHojoCondition()
            {
                ByCache = true,
            });

            if (findResult.Status == BaseFramework.BusinessStatus.Error)
            {
                return findResult;
            }

            this.Hojos = findResult.Target;
            m_HojoDictionaryById = this.Hojos.ToDictionary(hojo => hojo.Id);

            return findResult;
        }

        private BaseFramework.BusinessResult LoadTaxClass()
        {
            var findResult = CP.CPTaxClassFactory.Create().Find(this.CallerId, new BK.BETaxClassCondition()
            {
                ByCache = true,
            });

            if (findResult.Status == BaseFramework.BusinessStatus.Error)
            {
                return findResult;
            }

            this.TaxClasses = findResult.Target;
            m_TaxClassDictionaryById = this.TaxClasses.ToDictionary(taxClass => taxClass.Id);
            m_TaxClassDictionaryByCode = this.TaxClasses.ToDictionary(taxClass => taxClass.Code, BaseFramework.StringTool.CreateEqualityComparer(m_ClientProcessInfo));
            return findResult;
        }

        private BaseFramework.BusinessResult LoadBank()
        {
            // Only settings with UsingJournalReceive are requested; lock filtering happens later
            // in Banks.
            var findResult = CP.CPMLBankSettingFactory.Create().Find(this.CallerId, new BK.BEMLBankSettingCondition()
            {
                UsingJournalReceive = true,
            });

            if (findResult.Status == BaseFramework.BusinessStatus.Error)
            {
                return findResult;
            }

            m_Banks = findResult.Target;

            return findResult;
        }

        private BaseFramework.BusinessResult LoadCard()
        {
            var findResult = CP.CPMLCardSettingFactory.Create().Find(this.CallerId, new BK.BEMLCardSettingCondition()
            {
                UsingJournalReceive = true,
            });

            if (findResult.Status == BaseFramework.BusinessStatus.Error)
            {
                return findResult;
            }

            m_Cards = findResult.Target;

            return findResult;
        }

        private BaseFramework.BusinessResult LoadRem()
        {
            var syncResult = CP.CPRemFactory.Create().SyncCache(this.CallerId);
            if (syncResult.Status == BaseFramework.BusinessStatus.Error)
            {
                return syncResult;
            }

            var findResult = CP.CPRemFactory.Create().Find(this.CallerId, new BK.BERemCondition
            {
                ByCache = true,
            });

            if (findResult.Status == BaseFramework.BusinessStatus.Error)
            {
                return findResult;
            }

            this.Rems = findResult.Target;

            return findResult;
        }

        private BaseFramework.BusinessResult LoadFeeClass()
        {
            var findResult = CP.CPFeeClassFactory.Create().Find(this.CallerId, null);
            if (findResult.Status == BaseFramework.BusinessStatus.Error)
            {
                return findResult;
            }

            this.FeeClasses = findResult.Target;

            return findResult;
        }

        private BaseFramework.BusinessResult LoadTransactionDetailReceivedSetting()
        {
            // Reads without the exclusive flag. ModifyTransactionDetailReceivedSetting passes true
            // instead and later unlocks the ExclusiveRecord it receives.
            var findResult = CP.CPTransactionDetailReceivedSettingFactory.Create().Get(this.CallerId, false);
            if (findResult.Status == BaseFramework.BusinessStatus.Error)
            {
                return findResult;
            }

            this.TransactionDetailReceivedSetting = findResult.Target;

            return findResult;
        }

        /// <summary>
        /// Reads the setting with the true flag, lets getCondition build the change, and writes it
        /// unless the condition is cancelled. The exclusive record from the read is unlocked in
        /// finally, so it is released after a cancel, a failed modify or an exception from
        /// getCondition.
        /// </summary>
        public BaseFramework.BusinessResult ModifyTransactionDetailReceivedSetting(Func<BK.BETransactionDetailReceivedSetting, ModifyCondition<BK.BETransactionDetailReceivedSetting>> getCondition)
        {
            var findResult = CP.CPTransactionDetailReceivedSettingFactory.Create().Get(this.CallerId, true);
            if (findResult.Status == BaseFramework.BusinessStatus.Error)
            {
                return findResult;
            }

            BaseFramework.BusinessEntityResult<BK.BETransactionDetailReceivedSetting> modifyResult = null;
            BaseFramework.BusinessResult exclusiveResult = null;
            try
            {
                ModifyCondition<BK.BETransactionDetailReceivedSetting> condition = getCondition(findResult.Target);
                if (!condition.Cancellation)
                {
                    modifyResult = CP.CPTransactionDetailReceivedSettingFactory.Create().Modify(this.CallerId, condition.Target);
                    if (modifyResult.Status == BaseFramework.BusinessStatus.Normal)
                    {
                        // The local copy is updated only when the modify returns Normal.
                        this.TransactionDetailReceivedSetting = modifyResult.Target;
                    }
                }
            }
            finally
            {
                exclusiveResult = CP.CPAccExclusiveRecordFactory.Create().Unlock(this.CallerId, findResult.ExclusiveRecord);
            }

            // Returns the first Error among the modify and unlock results, otherwise the unlock
            // result. The ?. operator skips the null modifyResult left by a cancel.
            return new BaseFramework.BusinessResult[]
            {
                modifyResult,
                exclusiveResult,
                
            }.FirstOrDefault(result => result?.Status == BaseFramework.BusinessStatus.Error) ?? exclusiveResult;
        }

        /// <summary>
        /// Order matters: the selector must be loaded before the details, because loading the
        /// details rebuilds the journals with m_JournalPatternSelector. That rebuild also uses the
        /// masters from Refresh.
        /// </summary>
        public BaseFramework.BusinessResult LoadCalculateData(JNL.SourceDetailType sourceDetailType, JNL.BETransactionDetailsCondition condition, BK.IExternalApiAccessor accessor)
        {
            if (accessor == null)
            {
                throw BK.AccExceptionFactory.CreateArgumentNullException(nameof(accessor));
            }

            var selectorResult = LoadJournalPatternSelector(new JNL.BEJournalPatternSelectorCondition(sourceDetailType));
            if (selectorResult.Status == BaseFramework.BusinessStatus.Error)
            {
                return selectorResult;
            }

            var transactionResult = LoadTransactionDetails(condition, accessor);
            if (transactionResult.Status == BaseFramework.BusinessStatus.Error)
            {
                return transactionResult;
            }

            return new BaseFramework.BusinessResult();
        }

        private BaseFramework.BusinessResult LoadTransactionDetails(JNL.BETransactionDetailsCondition condition, BK.IExternalApiAccessor accessor)
        {
            var findResult = CP.CPTransactionDetailsFactory.Create().Find(this.CallerId, accessor, condition);
            if (findResult.Status == BaseFramework.BusinessStatus.Error)
            {
                return findResult;
            }

            m_TransactionDetails = findResult.Target;
            // No PeriodDate means LaterThanProcessedJournal, which sorts each account's journals
            // by DetailId only; with a PeriodDate they sort by TradingDate first.
            m_FindTargetType = condition.PeriodDate is null
                ? FindTargetType.LaterThanProcessedJournal
                : FindTargetType.TargetPeriod;

            // Rebuilds the journals at once, so a successful load always leaves m_ReceivedJournals
            // set.
            this.UpdateReceivedJournal();

            return new BaseFramework.BusinessResult();
        }

        private BaseFramework.BusinessResult LoadJournalPatternSelector(JNL.BEJournalPatternSelectorCondition condition)
        {
            var findResult = CP.CPJournalPatternSelectorFactory.Create().Get(this.CallerId, condition);
            if (findResult.Status == BaseFramework.BusinessStatus.Error)
            {
                return findResult;
            }

            m_JournalPatternSelector = findResult.Target;

            return findResult;
        }

        private BaseFramework.BusinessResult LoadLogOnUser()
        {
            var syncResult = CP.CPAreaUserFactory.Create().SyncCache(this.CallerId);
            if (syncResult.Status == BaseFramework.BusinessStatus.Error)
            {
                return syncResult;
            }

            // Uses the log-on user id of the call receiver.
            var findResult = CP.CPAreaUserFactory.Create().Find(this.CallerId, new BK.BEAreaUserCondition
            {
                UserId = m_ClientProcessInfo.CallReceiver.LogOnUserId,
                ByCache = true,
            });

            if (findResult.Status == BaseFramework.BusinessStatus.Error)
            {
                return findResult;
            }

            // Single throws unless exactly one user is returned.
            this.LogOnUser = findResult.Target.Single();

            return findResult;
        }

        private BaseFramework.BusinessResult LoadBuGroup()
        {
            var syncResult = CP.CPBuGroupFactory.Create().SyncCache(this.CallerId);
            if (syncResult.Status == BaseFramework.BusinessStatus.Error)
            {
                return syncResult;
            }

            var findResult = CP.CPBuGroupFactory.Create().Find(this.CallerId, new BK.BEBuGroupCondition
            {
                ByCache = true,
            });

            if (findResult.Status == BaseFramework.BusinessStatus.Error)
            {
                return findResult;
            }

            this.BuGroups = findResult.Target;

            return findResult;
        }

        #endregion

        /// <summary>
        /// Drops only the calculation state; the master data is kept.
        /// </summary>
        public void ClearCalculateData()
        {
            m_JournalPatternSelector = null;
            m_TransactionDetails = null;
            m_ReceivedJournals = null;
        }

        /// <summary>
        /// Requires LoadCalculateData to have run. The entity replaces the stored journal with the
        /// same Id.
        /// </summary>
        public void UpdateInputReceivedJournal(JNL.BEReceivedJournal inputEntity)
        {
            if (inputEntity == null)
            {
                throw BK.AccExceptionFactory.CreateArgumentNullException(nameof(inputEntity));
            }

            m_ReceivedJournals.Update(inputEntity);
        }

        /// <summary>
        /// Builds journals from the loaded details using the current selector and setting, a fresh
        /// master snapshot, and the lock-filtered Banks and Cards. It then sorts and cleans them
        /// into a new collection, which loses any edits made through UpdateInputReceivedJournal.
        /// </summary>
        public void UpdateReceivedJournal()
        {
            var receivedJournals = m_TransactionDetails.CreateReceivedJournal(
                m_JournalPatternSelector,
                TransactionDetailReceivedSetting,
                this.CreateMasterContainer(),
                Banks,
                Cards);

            m_ReceivedJournals = new ReceivedJournalCollection(
                receivedJournals,
                m_FindTargetType,
                this,
                m_ClientProcessInfo.Collation);
        }

        /// <summary>
        /// Sends the current journals as slips. On success the details and selector take in the
        /// result and the journals are rebuilt from them; on error the state is left as it was and
        /// the error result is returned.
        /// </summary>
        public BaseFramework.BusinessEntityResult<List<JNL.BEReceivedJournal>> RegisterSlips()
        {
            var result = CP.CPTransactionDetailsFactory.Create().CreateSlip(this.CallerId, this.ReceivedJournals);

            if (result.Status == BaseFramework.BusinessStatus.Error)
            {
                return result;
            }

            m_TransactionDetails.Update(result);

            m_JournalPatternSelector.Update(result);

            this.UpdateReceivedJournal();

            return result;
        }

        /// <summary>
        /// Each call builds new dictionaries from the current master lists.
        /// </summary>
        public JNL.IInputSlipRefMasterContainerReceivedJournal CreateMasterContainer()
        {
            return new MasterContainer(this.Comp, this.Kmks, this.Hojos, this.Mgrs, this.Bus, this.TaxClasses, this.FeeClasses);
        }

        /// <summary>
        /// Returns the selector's pattern only when it exists and none of its Kmk, Bu or Mgr lock
        /// types is set; otherwise it returns a pattern with KeyCreatorType.None on the journal's
        /// key. A null journal or key gives a pattern whose key has None kinds and only sourceType
        /// set.
        /// </summary>
        public JNL.BEReceivedJournalPattern GetSettingPattern(JNL.BEReceivedJournal receivedJournal, JNL.SourceDetailType sourceType)
        {
            if (receivedJournal == null || receivedJournal.TransactionDetailKey == null)
            {
                var keyParams = new JNL.TransactionDetailKeyKind(JNL.KeyCreatorType.None, JNL.AccountActivityType.None, sourceType);
                return new JNL.BEReceivedJournalPattern(new JNL.TransactionDetailKey(keyParams, null, null, null));
            }
            else
            {
                var pattern = m_JournalPatternSelector.FindJournalPattern(receivedJournal.TransactionDetailKey);
                if (pattern == null || pattern.KmkLockType != BK.MasterLockType.None || pattern.BuLockType != BK.MasterLockType.None || pattern.MgrLockType != BK.MasterLockType.None)
                {
                    return new JNL.BEReceivedJournalPattern(JNL.KeyCreatorType.None, receivedJournal.TransactionDetailKey);
                }
                else
                {
                    return pattern;
                }
            }
        }

        /// <summary>
        /// Unknown ids yield null from TryGetValue. A locked Mgr is returned only when
        /// isGetLockedItem is true, and the other id lookups follow the same rule.
        /// </summary>
        public BK.BEMgr GetMgr(int mgrId, bool isGetLockedItem)
        {
            m_MgrDictionaryById.TryGetValue(mgrId, out var mgr);
            if (mgr != null && !isGetLockedItem && mgr.MgrLockType != BK.MasterLockType.None)
            {
                return null;
            }

            return mgr;
        }

        /// <summary>
        /// Tries an exact match first. When the collation is ACCNT and nothing matched, it tries
        /// again under FallbackCollation, and locked results are filtered as in the id lookup.
        /// </summary>
        public BK.BEMgr GetMgr(string mgrCode, bool isGetLockedItem)
        {
            var target = this.Mgrs.FirstOrDefault(mgr => mgr.Code == mgrCode);
            if (target is null && m_ClientProcessInfo.Collation == BaseFramework.DatabaseCollationType.ACCNT)
            {
                target = this.Mgrs.FirstOrDefault(mgr => BaseFramework.StringTool.Equals(mgr.Code, mgrCode, FallbackCollation));
            }

            if (target != null && !isGetLockedItem && target.MgrLockType != BK.MasterLockType.None)
            {
                return null;
            }

            return target;
        }

        public BK.BEBu GetBu(int buId, bool isGetLockedItem)
        {
            m_BuDictionaryById.TryGetValue(buId, out var bu);

            if (bu != null && !isGetLockedItem && bu.BuLockType != BK.MasterLockType.None)
            {
                return null;
            }

            return bu;
        }

        /// <summary>
        /// Only Bus under the given MgrId are searched, so the same code under another Mgr is not
        /// found.
        /// </summary>
        public BK.BEBu GetBu(int mgrId, string buCode, bool isGetLockedItem)
        {
            var filterdBus = this.Bus.Where(target => target.MgrId == mgrId).ToList();
            var target = filterdBus.FirstOrDefault(bu => bu.Code == buCode);

            if (target is null && m_ClientProcessInfo.Collation == BaseFramework.DatabaseCollationType.ACCNT)
            {
                target = filterdBus.FirstOrDefault(bu => BaseFramework.StringTool.Equals(bu.Code, buCode, FallbackCollation));
            }

            if (target != null && !isGetLockedItem && target.BuLockType != BK.MasterLockType.None)
            {
                return null;
            }

            return target;
        }

        public BK.BEKmk GetKmk(int kmkId, bool isGetLockedItem)
        {
            m_KmkDictionaryById.TryGetValue(kmkId, out var kmk);
            if (kmk != null && !isGetLockedItem && kmk.KmkLockType != BK.MasterLockType.None)
            {
                return null;
            }

            return kmk;
        }

        /// <summary>
        /// The first try uses the code dictionary's comparer; the ACCNT fallback scans Kmks
        /// instead.
        /// </summary>
        public BK.BEKmk GetKmk(string kmkCode, bool isGetLockedItem)
        {
            m_KmkDictionaryByCode.TryGetValue(kmkCode, out var target);

            if (target is null && m_ClientProcessInfo.Collation == BaseFramework.DatabaseCollationType.ACCNT)
            {
                target = this.Kmks.FirstOrDefault(kmk => BaseFramework.StringTool.Equals(kmk.Code, kmkCode, FallbackCollation));
            }

            if (target != null && !isGetLockedItem && target.KmkLockType != BK.MasterLockType.None)
            {
                return null;
            }

            return target;
        }

        /// <summary>
        /// Hojo entries carry their lock state in KmkLockType.
        /// </summary>
        public BK.BEHojoSimple GetHojo(int hojoId, bool isGetLockedItem)
        {
            m_HojoDictionaryById.TryGetValue(hojoId, out var hojo);
            if (hojo != null && !isGetLockedItem && hojo.KmkLockType != BK.MasterLockType.None)
            {
                return null;
            }

            return hojo;
        }

        /// <summary>
        /// Searches only entries with the given KmkId and HojoType, comparing codes under the
        /// client collation. When the collation is ACCNT it searches again under FallbackCollation.
        /// </summary>
        public BK.BEHojoSimple GetHojo(int kmkId, string hojoCode, BK.HojoType hojoType, bool isGetLockedItem)
        {
            var filterdHojos = this.Hojos
                .Where(target => target.KmkId == kmkId && target.HojoType == hojoType)
                .ToList();

            var target = filterdHojos.Find(hojo => BaseFramework.StringTool.Equals(hojo.Code, hojoCode, m_ClientProcessInfo.Collation));

            if (target is null && m_ClientProcessInfo.Collation == BaseFramework.DatabaseCollationType.ACCNT)
            {
                target = filterdHojos.Find(hojo => BaseFramework.StringTool.Equals(hojo.Code, hojoCode, FallbackCollation));
            }

            if (target != null && !isGetLockedItem && target.KmkLockType != BK.MasterLockType.None)
            {
                return null;
            }

            return target;
        }

        /// <summary>
        /// Sho entries are found under their CyuId rather than a KmkId.
        /// </summary>
        public BK.BEHojoSimple GetSho(int cyuId, string shoCode, bool isGetLockedItem)
        {
            var filterdHojos = this.Hojos
                .Where(target => target.CyuId == cyuId && target.HojoType == BK.HojoType.Sho)
                .ToList();

            var target = filterdHojos.Find(hojo => BaseFramework.StringTool.Equals(hojo.Code, shoCode, m_ClientProcessInfo.Collation));

            if (target is null && m_ClientProcessInfo.Collation == BaseFramework.DatabaseCollationType.ACCNT)
            {
                target = filterdHojos.Find(hojo => BaseFramework.StringTool.Equals(hojo.Code, shoCode, FallbackCollation));
            }

            if (target != null && !isGetLockedItem && target.KmkLockType != BK.MasterLockType.None)
            {
                return null;
            }

            return target;
        }

        /// <summary>
        /// No lock filtering applies to tax classes.
        /// </summary>
        public BK.BETaxClass GetTaxClass(int taxClassId)
        {
            m_TaxClassDictionaryById.TryGetValue(taxClassId, out var taxClass);
            return taxClass;
        }

        public BK.BETaxClass GetTaxClass(string taxClassCode)
        {
            m_TaxClassDictionaryByCode.TryGetValue(taxClassCode, out var target);

            if (target is null && m_ClientProcessInfo.Collation == BaseFramework.DatabaseCollationType.ACCNT)
            {
                target = this.TaxClasses.FirstOrDefault(taxClass => BaseFramework.StringTool.Equals(taxClass.Code, taxClassCode, FallbackCollation));
            }

            return target;
        }

        /// <summary>
        /// The most specific non-zero id decides: ShoId, then HojoId, then KmkId. Example: kmkId 3,
        /// hojoId 7 and shoId 0 return the tax class that Hojo 7 holds for the given side.
        /// </summary>
        public BK.BETaxClass GetTaxClass(int kmkId, int hojoId, int shoId, BK.DrCrMode drCrMode)
        {
            if (shoId != 0)
            {
                return GetTaxClassByHojoId(shoId, drCrMode);
            }
            else if (hojoId != 0)
            {
                return GetTaxClassByHojoId(hojoId, drCrMode);
            }
            else
            {
                return GetTaxClassByKmkId(kmkId, drCrMode);
            }
        }

        /// <summary>
        /// Locked Kmks count as missing, because GetKmk is called with false. Dr reads DrTaxClassId
        /// and any other DrCrMode reads CrTaxClassId; an id absent from the dictionary gives null.
        /// </summary>
        private BK.BETaxClass GetTaxClassByKmkId(int kmkId, BK.DrCrMode drCrMode)
        {
            var kmk = GetKmk(kmkId, false);
            if (kmk == null)
            {
                return null;
            }

            var taxleClassId = (drCrMode == BK.DrCrMode.Dr) ? kmk.DrTaxClassId : kmk.CrTaxClassId;

            m_TaxClassDictionaryById.TryGetValue(taxleClassId, out var taxClass);
            return taxClass;
        }

        /// <summary>
        /// Applies the same rule to Hojo and Sho entries, so a locked entry yields null.
        /// </summary>
        private BK.BETaxClass GetTaxClassByHojoId(int hojoId, BK.DrCrMode drCrMode)
        {
            var hojo = GetHojo(hojoId, false);
            if (hojo == null)
            {
                return null;
            }

            var taxClassId = (drCrMode == BK.DrCrMode.Dr) ? hojo.DrTaxClassId : hojo.CrTaxClassId;

            m_TaxClassDictionaryById.TryGetValue(taxClassId, out var taxClass);
            return taxClass;
        }

        /// <summary>
        /// Scans Rems under the client collation, then under FallbackCollation when the collation
        /// is ACCNT; returns null if neither matches.
        /// </summary>
        public BK.BERem GetRem(string code)
        {
            var target = this.Rems.FirstOrDefault(rem => BaseFramework.StringTool.Equals(rem.Code, code, m_ClientProcessInfo.Collation));

            if (target is null && m_ClientProcessInfo.Collation == BaseFramework.DatabaseCollationType.ACCNT)
            {
                target = this.Rems.FirstOrDefault(rem => BaseFramework.StringTool.Equals(rem.Code, code, FallbackCollation));
            }

            return target;
        }

        /// <summary>
        /// Linear search with no lock rule; returns null when the id is not present.
        /// </summary>
        public BK.BEFeeClass GetFeeClass(int id)
        {
            return this.FeeClasses.FirstOrDefault(feeClass => feeClass.Id == id);
        }

        /// <summary>
        /// Copies the list, then rechecks the held journals, so a FeeId whose fee class is gone is
        /// cleared and its selection set to None.
        /// </summary>
        public void SetFeeClasses(IEnumerable<BK.BEFeeClass> feeClasses)
        {
            this.FeeClasses = feeClasses.ToArray();

            if (m_ReceivedJournals != null)
            {
                m_ReceivedJournals.AdjustJournals(this);
            }
        }
    }
}
