/*
 * Bundles an axis list, account and sub-account masters indexed by Id, check-list detail rows, a
 * BEAccCondition and a set of department ids. The constructor builds the lookups once, and every
 * property has a private setter, so the held collections are not replaced afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// Has no access modifier, so it is internal to its assembly.
    /// </summary>
    class CashFlowBreakdownMaster
    {
        /// <summary>明細区分の一覧</summary>
        public List<BECashFlowAxis> AxisList { get; private set; }

        public Dictionary<int, BEKmk> KmkDictionary { get; private set; }

        public Dictionary<int, BEHojo> HojoDictionary { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CashFlowBreakdownMaster(List<BECashFlowAxis> axisList, IList<BEKmk> kmkCollection, IList<BEHojo> hojoCollection, List<BECashFlowJournalCheckListDetail> detailList, BEAccCondition condition, List<Int32> buIdList)
        {
            // axisList, detailList and condition are stored as given, without copying or null
            // checks.
            this.AxisList = axisList;
            this.KmkDictionary = this.MakeKmkDictionary(kmkCollection);
            this.HojoDictionary = this.MakeHojoDictionary(hojoCollection);
            this.DetailList = detailList;
            this.Condition = condition;
            this.BuIdHashSet = MakeBuIdHashSet(buIdList);
        }

        private Dictionary<int, BEKmk> MakeKmkDictionary(IList<BEKmk> kmkCollection)
        {
            // A null collection yields an empty dictionary instead of throwing, but duplicate Ids
            // still make ToDictionary throw ArgumentException.
            if (kmkCollection == null) { return new Dictionary<int, BEKmk>(); }
            return kmkCollection.ToDictionary(kmk => kmk.Id);
        }

        private Dictionary<int, BEHojo> MakeHojoDictionary(IList<BEHojo> hojoCollection)
        {
            if (hojoCollection == null) { return new Dictionary<int, BEHojo>(); }
            return hojoCollection.ToDictionary(hojo => hojo.Id);
        }

        private HashSet<Int32> MakeBuIdHashSet(List<Int32> buIdList)
        {
            // A null list gives an empty set, and duplicate ids collapse, so [3, 3, 5] becomes {3,
            // 5}.
            if (buIdList == null) { return new HashSet<Int32>(); }
            var hashSet = new HashSet<Int32>();
            buIdList.ForEach(buId => hashSet.Add(buId));
            return hashSet;
        }

        public List<BECashFlowJournalCheckListDetail> DetailList { get; private set; }

        public BEAccCondition Condition { get; private set; }

        public HashSet<Int32> BuIdHashSet { get; private set; }
    }
}
