/*
 * Holds one given allocation entry together with the entries that belong to it by KmkId, and turns
 * them back into one flat list. The constructor and InitializeEntries select from the basis's
 * entries those with a nonzero KmkId and the same MgrId and BuId as the given entry.
 * GetAllocationBasisEntryList then returns the given entry first, followed by those selected rows
 * re-stamped with its IDs.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.Client.Journal.A1G0
{
    /// <summary>
    /// 事業別配賦、科目別配賦の配賦登録用情報クラス
    /// </summary>
    internal class AllocationBasisInformation
    {
        #region プロパティ

        /// <summary>
        /// 会計区分または事業の配賦登録情報
        /// </summary>
        public BEAllocationBasisEntry MgrBuEntry { get; private set; }

        #pragma warning disable 1591
        /// <summary>
        /// 科目の配賦登録情報リスト
        /// </summary>
        public List<BEAllocationBasisEntry> KmkList { get; private set; }
        #pragma warning restore 1591

        #endregion

        #region 初期化処理

        /// <summary>
        /// <see cref="AllocationBasisInformation"/>のインスタンスを初期化します。
        /// </summary>
        public AllocationBasisInformation(BEAllocationBasis allocationBasis,BEAllocationBasisEntry entry)
        {
            // Only the basis's entry list is read; allocationBasis itself is not kept.
            InitializeEntries(allocationBasis.AllocationBasisEntryList, entry);
        }

        /// <summary>
        /// 配賦登録情報を初期化します。
        /// </summary>
        public void InitializeEntries(IEnumerable<BEAllocationBasisEntry> allocationBasisEntries, BEAllocationBasisEntry entry)
        {
            MgrBuEntry = entry;
            // A new list is made on each call, so calling InitializeEntries again replaces the
            // earlier selection instead of adding to it.
            KmkList = new List<BEAllocationBasisEntry>();

            foreach (var basisEntry in allocationBasisEntries)
            {
                // Rows with KmkId 0 are skipped, so only rows with a nonzero KmkId are collected.
                if (basisEntry.KmkId == 0) continue;
                // Both IDs must match entry, e.g. entry (MgrId 2, BuId 5) keeps row (2, 5, KmkId
                // 7) but drops row (2, 6, KmkId 7).
                if (basisEntry.MgrId != entry.MgrId) continue;
                if (basisEntry.BuId != entry.BuId) continue;

                KmkList.Add(basisEntry);
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// エンティティリストを取得します。
        /// </summary>
        public List<BEAllocationBasisEntry> GetAllocationBasisEntryList()
        {
            var beList = new List<BEAllocationBasisEntry>();
            // With no head entry the result is empty, even if KmkList holds rows.
            if (MgrBuEntry == null) return beList;

            // The head entry is placed first in the returned list.
            beList.Add(MgrBuEntry);

            #pragma warning disable 612
            if (KmkList != null && KmkList.Any())
            {
                // Each row is changed in place to carry the head entry's MgrId and BuId, so the
                // rows follow the head entry if its IDs were changed after selection.
                KmkList.ForEach(entry =>
                {
                    entry.MgrId = MgrBuEntry.MgrId;
                    entry.BuId = MgrBuEntry.BuId;
                });

                beList.AddRange(this.KmkList);
            }
            #pragma warning restore 612

            return beList;
        }

        #endregion
    }
}
