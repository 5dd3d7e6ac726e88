/*
 * Keeps the in-memory data behind two linked tables of allocation bases: a list of heading rows,
 * each keyed by a manager ID and a department ID and holding a ratio, and under each heading its
 * own list of account rows keyed by account, sub-account and business-partner IDs with a manual
 * and a calculated ratio. InitializeAllocationBasisInformation builds the heading rows from a
 * BEAllocationBasis. After that, the table code addresses rows by index to insert, remove, read
 * and write values. Most index-based methods first call IsAllocationBasisInformationInitialized,
 * so an out-of-range or null heading row makes a setter do nothing and a getter return 0,
 * decimal.Zero, -1 or null instead of throwing. The department-management flag given to the
 * constructor changes how GetBuTableIndex matches headings and whether ExistEntryedMgrBu rejects a
 * zero department ID.
 */
using TORMETO.Acc.BusinessEntity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.Acc.Client.Journal.A1G0
{
    /// <summary>
    /// Heading rows are stored in table order, so a heading's position in
    /// m_AllocationBasisInformationList is the row number that callers pass as row or buTableIndex.
    /// </summary>
    internal class A1G0AllocationBasisManager
    {
        //割合行リスト
        private List<AllocationBasisInformation> m_AllocationBasisInformationList = new List<AllocationBasisInformation>();

        //部を管理するか
        private bool m_IsBuManage;

        /// <summary>
        /// The flag is kept for the life of the instance and is read only by GetBuTableIndex and
        /// ExistEntryedMgrBu.
        /// </summary>
        public A1G0AllocationBasisManager(bool isBuManage)
        {
            this.m_IsBuManage = isBuManage;
        }

        /// <summary>
        /// 割合リスト初期化
        /// </summary>
        /// <param name="beAllocationBasis">割合リスト</param>
        public void InitializeAllocationBasisInformation(BEAllocationBasis beAllocationBasis)
        {
            // A null basis leaves the existing heading rows untouched, because this return comes
            // before the Clear.
            if (beAllocationBasis == null)
            {
                return;
            }

            // Clearing first makes each call a full reload rather than a merge.
            this.m_AllocationBasisInformationList.Clear();

            beAllocationBasis.AllocationBasisEntryList.ForEach(entry =>
            {
                // Only entries with KmkId 0 become heading rows here; entries that carry an
                // account ID are not added at this level.
                if (entry.KmkId == 0)
                {
                    // A repeated MgrId and BuId pair is skipped, so the first entry wins; for
                    // example, entries (MgrId, BuId, KmkId) = (1,10,0), (1,10,0) and (1,20,0) give
                    // two heading rows.
                    if (!this.m_AllocationBasisInformationList.Exists(information => information.MgrBuEntry.MgrId == entry.MgrId
                                                                                        && information.MgrBuEntry.BuId == entry.BuId))
                    {
                        this.m_AllocationBasisInformationList.Add(new AllocationBasisInformation(beAllocationBasis, entry));
                    }
                }
            });
        }

        /// <summary>
        /// 割合行追加
        /// </summary>
        /// <param name="row">割合行テーブルの行番号</param>
        /// <param name="beAllocationBasisInformation">割合情報</param>
        ///<remarks>
        /// ここはテーブルの変更のため部は必ずいる
        ///</remarks>
        public void AddAllocationBasisInformation(int row, AllocationBasisInformation beAllocationBasisInformation)
        {
            // A null argument is ignored, so this method never adds a null heading.
            if (beAllocationBasisInformation == null)
            {
                return;
            }

            // A row from 0 to Count-1 inserts before the current occupant; any other value,
            // negative or past the end, appends. With three rows, row 1 inserts at index 1 and
            // moves the old rows 1 and 2 to 2 and 3, while row 3 or row -1 appends as index 3.
            if (row >= 0 && this.m_AllocationBasisInformationList.Count > row)
            {
                this.m_AllocationBasisInformationList.Insert(row, beAllocationBasisInformation);
                return;
            }

            this.m_AllocationBasisInformationList.Add(beAllocationBasisInformation);
        }

        /// <summary>
        /// 割合行科目追加
        /// </summary>
        /// <param name="buTableIndex">割合行テーブルの行番号</param>
        /// <param name="kmkTableIndex">科目行テーブルの行番号</param>
        /// <param name="beAllocationBasisEntry">割合明細情報</param>
        ///<remarks>
        /// ここはテーブルの変更のため部は必ずいる
        ///</remarks>
        public void AddAllocationBasisKmk(int buTableIndex, int kmkTableIndex, BEAllocationBasisEntry beAllocationBasisEntry)
        {
            // Nothing is added when the heading row is invalid or has no account list.
            if (!IsAllocationBasisInformationInitialized(buTableIndex)
                || this.m_AllocationBasisInformationList[buTableIndex].KmkList == null)
            {
                return;
            }

            // As with headings, an index from 0 to Count-1 inserts at that position and pushes
            // later account rows down, and an index at or past the end appends. With two account
            // rows, kmkTableIndex 0 inserts at the top and 5 appends as index 2.
            if (this.m_AllocationBasisInformationList[buTableIndex].KmkList.Count > kmkTableIndex)
            {
                this.m_AllocationBasisInformationList[buTableIndex].KmkList.Insert(kmkTableIndex, beAllocationBasisEntry);
                return;
            }

            this.m_AllocationBasisInformationList[buTableIndex].KmkList.Add(beAllocationBasisEntry);
        }

        /// <summary>
        /// 割合行削除
        /// </summary>
        /// <param name="row">割合行テーブルの行番号</param>
        ///<remarks>
        /// ここはテーブルの変更のため部は必ずいる
        ///</remarks>
        public void RemoveAllocationBasisInformation(int row)
        {
            // An out-of-range or null row leaves the list unchanged.
            if (!IsAllocationBasisInformationInitialized(row))
            {
                return;
            }

            // The heading's account rows live inside it, so they go with it; later headings shift
            // up by one index.
            this.m_AllocationBasisInformationList.RemoveAt(row);
        }

        /// <summary>
        /// 割合行削除
        /// </summary>
        /// <param name="mgrId">マネージャID</param>
        /// <param name="buId">部ID</param>
        public void RemoveAllocationBasisInformation(int mgrId, int buId)
        {
            if (this.m_AllocationBasisInformationList == null
                || this.m_AllocationBasisInformationList.Count == 0)
            {
                return;
            }

            // The lookup always compares both MgrId and BuId, whatever the department flag says,
            // unlike GetBuTableIndex; only the first matching heading is removed.
            var beAllocationBasisInformation = GetAllocationBasisInformation(mgrId, buId);
            if (beAllocationBasisInformation != null)
            {
                this.m_AllocationBasisInformationList.Remove(beAllocationBasisInformation);
            }
        }

        /// <summary>
        /// 割合科目行削除
        /// </summary>
        /// <param name="buTableIndex">割合行テーブルの行番号</param>
        /// <param name="kmkTableIndex">科目行テーブルの行番号</param>
        ///<remarks>
        /// ここはテーブルの変更のため部は必ずいる
        ///</remarks>
        public void RemoveAllocationBasisKmk(int buTableIndex, int kmkTableIndex)
        {
            // Both the heading index and the account index must be valid, or nothing is removed.
            if (!IsAllocationBasisInformationInitialized(buTableIndex)
                || !IsAllocationBasisInformationKnkListInitialized(buTableIndex, kmkTableIndex))
            {
                return;
            }

            this.m_AllocationBasisInformationList[buTableIndex].KmkList.RemoveAt(kmkTableIndex);
        }

        /// <summary>
        /// 割合科目行全行削除
        /// </summary>
        /// <param name="buTableIndex">割合行テーブルの行番号</param>
        ///<remarks>
        /// ここはテーブルの変更のため部は必ずいる
        ///</remarks>
        public void RemoveAllocationBasisKmkAll(int buTableIndex)
        {
            // The account list is emptied in place, so any list obtained earlier from
            // GetAllocationBasisKmkEntryList for this heading is emptied as well.
            if (!IsAllocationBasisInformationInitialized(buTableIndex)
                || this.m_AllocationBasisInformationList[buTableIndex].KmkList == null
                || this.m_AllocationBasisInformationList[buTableIndex].KmkList.Count == 0)
            {
                return;
            }

            this.m_AllocationBasisInformationList[buTableIndex].KmkList.Clear();
        }

        /// <summary>
        /// 割合行リスト取得
        /// </summary>
        /// <param name="mgrId">マネージャID</param>
        /// <param name="buId">部ID</param>
        /// <returns>割合行データ</returns>
        private AllocationBasisInformation GetAllocationBasisInformation(int mgrId, int buId)
        {
            if (this.m_AllocationBasisInformationList == null)
            {
                return null;
            }

            // Find returns the first non-null heading whose MgrId and BuId both equal the
            // arguments, or null when none matches.
            return this.m_AllocationBasisInformationList.Find(information => information != null
                                                                && information.MgrBuEntry.MgrId == mgrId
                                                                && information.MgrBuEntry.BuId == buId);
        }

        /// <summary>
        /// 割合リスト取得
        /// </summary>
        /// <returns>割合行情報ビジネスエンティティリスト</returns>
        ///<remarks>
        ///見出し行のみの割合リストを返す
        ///</remarks>
        public List<BEAllocationBasisEntry> GetAllocationBasisMgrBuEntryList()
        {
            if (this.m_AllocationBasisInformationList == null)
            {
                return null;
            }

            var result = new List<BEAllocationBasisEntry>();
            // Each heading entry goes through Clone, so this list holds Clone's results, whereas
            // GetAllocationBasisMgrBuEntryRange returns the stored entries.
            this.m_AllocationBasisInformationList.ForEach(information => result.Add(information.MgrBuEntry.Clone()));
            return result;
        }

         /// <summary>
        /// 割合科目行リスト取得
        /// </summary>
        /// <param name="buTableIndex">割合行テーブルの行番号</param>
        /// <returns>割合科目行情報ビジネスエンティティリスト</returns>
        public List<BEAllocationBasisEntry> GetAllocationBasisKmkEntryList(int buTableIndex)
        {
            // The row's manager and department IDs are looked up first. An invalid row yields 0
            // and 0, so the search then targets a heading with both IDs zero.
            return GetAllocationBasisKmkEntryList(GetMgrId(buTableIndex), GetBuId(buTableIndex));
        }

         /// <summary>
        /// 割合科目行リスト取得
        /// </summary>
        /// <param name="mgrId">マネージャID</param>
        /// <param name="buId">部ID</param>
        /// <returns>割合科目行情報ビジネスエンティティリスト</returns>
        public List<BEAllocationBasisEntry> GetAllocationBasisKmkEntryList(int mgrId, int buId)
        {
            var information = GetAllocationBasisInformation(mgrId, buId);
            if (information == null)
            {
                return null;
            }

            // The stored KmkList object itself is returned, so a caller that changes it changes
            // this manager's data.
            return information.KmkList;
        }

        /// <summary>
        /// 割合リスト取得
        /// </summary>
        /// <returns>割合行情報ビジネスエンティティリスト</returns>
        public List<BEAllocationBasisEntry> GetAllocationBasisEntryList()
        {
            var result = new List<BEAllocationBasisEntry>();
            // Account entries are gathered heading by heading in table order; with no headings,
            // the result is an empty list, not null.
            this.m_AllocationBasisInformationList.ForEach(entry => result.AddRange(entry.GetAllocationBasisEntryList()));
            return result;
        }

         /// <summary>
        /// 割合リスト（見出し行のみ）取得
        /// </summary>
        /// <param name="startIndex">取得開始位置</param>
        /// <param name="range">取得範囲</param>
        /// <returns>割合行情報ビジネスエンティティリスト</returns>
        public List<BEAllocationBasisEntry> GetAllocationBasisMgrBuEntryRange(int startIndex, int range)
        {
            // Returns null rather than an empty list when there are no heading rows.
            if (this.m_AllocationBasisInformationList == null || GetBuTableDataRowCount() == 0)
            {
                return null;
            }

            // When the requested window runs past the end, the length is cut by one. With five
            // rows, startIndex 3 and range 3, 3 + 3 = 6 exceeds 5, so GetRange(3, 2) returns rows
            // 3 and 4. With startIndex 0 and range 5, the length stays 5.
            int deff = GetBuTableDataRowCount() < startIndex + range ? 1 : 0;

            var result = new List<BEAllocationBasisEntry>();
            // The stored heading entries are added, not clones.
            this.m_AllocationBasisInformationList.GetRange(startIndex, range - deff).ForEach(information => result.Add(information.MgrBuEntry));
            return result;
        }

        /// <summary>
        /// 割合行科目行リスト取得
        /// </summary>
        /// <param name="buTableIndex">割合行テーブルの行番号</param>
        /// <param name="startIndex">取得開始位置</param>
        /// <param name="range">取得範囲</param>
        /// <returns>割合行情報ビジネスエンティティリスト</returns>
        public List<BEAllocationBasisEntry> GetAllocationBasisKmkEntryRange(int buTableIndex, int startIndex, int range)
        {
            if (!IsAllocationBasisInformationInitialized(buTableIndex)
                || this.m_AllocationBasisInformationList[buTableIndex].KmkList == null
                || GetKmkTableDataRowCount(buTableIndex) == 0)
            {
                return null;
            }

            // The trimming works as it does for headings: with four account rows, startIndex 2 and
            // range 3 give GetRange(2, 2).
            int deff = GetKmkTableDataRowCount(buTableIndex) < startIndex + range ? 1 : 0;
            // List.GetRange builds a new list holding the same entry objects. Edits to an entry
            // show up in the manager, but adding to or removing from the returned list does not.
            return this.m_AllocationBasisInformationList[buTableIndex].KmkList.GetRange(startIndex, range - deff);
        }

        /// <summary>
        /// 複写元設定
        /// </summary>
        /// <param name="buTableIndex"></param>
        /// <param name="mgrId"></param>
        /// <param name="buId"></param>
        /// <param name="isSetKmk"></param>
        ///<remarks>
        /// ここはテーブルの変更のため部は必ずいる
        ///</remarks>
        public void SetReplicatedAllocationBasisKmkEntryList(int buTableIndex, int mgrId, int buId, Func<int, int, int, bool> isSetKmk)
        {
            // buTableIndex names the source heading, while mgrId and buId name the destination;
            // both must exist, or nothing changes.
            if (!IsAllocationBasisInformationInitialized(buTableIndex))
            {
                return;
            }

            var beAllocationBasisInformation = GetAllocationBasisInformation(mgrId, buId);
            if (beAllocationBasisInformation == null)
            {
                return;
            }

            // The copy is built before the destination is cleared. This keeps the source rows
            // intact when the source and destination are the same heading.
            var entryList = CreateReplicatedAllocationBasisKmkEntryListClone(this.m_AllocationBasisInformationList[buTableIndex].KmkList, mgrId, buId);
            if (entryList == null)
            {
                return;
            }

            // Each copy already carries the destination IDs, so isSetKmk is asked about the
            // destination manager, department and account. Rows for which it returns true are
            // dropped.
            entryList.RemoveAll(entry => isSetKmk(entry.MgrId, entry.BuId, entry.KmkId));
            // The destination's existing account rows are replaced, not merged.
            beAllocationBasisInformation.KmkList.Clear();
            beAllocationBasisInformation.KmkList.AddRange(entryList);
        }

        /// <summary>
        /// 複写先用割合科目リスト作成
        /// </summary>
        /// <param name="kmkList">割合科目リスト</param>
        /// <param name="mgrId">複写先マネージャID</param>
        /// <param name="buId">複写先部ID</param>
        /// <returns>割合科目リスト</returns>
        private List<BEAllocationBasisEntry> CreateReplicatedAllocationBasisKmkEntryListClone(List<BEAllocationBasisEntry> kmkList, int mgrId, int buId)
        {
            if (kmkList == null)
            {
                return null;
            }

            var result = new List<BEAllocationBasisEntry>();

            // Each copy keeps the account, sub-account and business-partner IDs and the manual
            // ratio but takes the destination manager and department. CalculationRatio is not
            // copied and keeps whatever a new BEAllocationBasisEntry starts with.
            kmkList.ForEach(entry => result.Add(new BEAllocationBasisEntry()
            {
                MgrId = mgrId,
                BuId = buId,
                KmkId = entry.KmkId,
                HojoId = entry.HojoId,
                ShoId = entry.ShoId,
                ManualRatio = entry.ManualRatio,
            }));

            return result;
        }

        /// <summary>
        /// 割合行テーブル行数取得
        /// </summary>
        /// <returns>割合行テーブル 行数</returns>
        public int GetBuTableDataRowCount()
        {
            if (this.m_AllocationBasisInformationList == null)
            {
                return 0;
            }

            return this.m_AllocationBasisInformationList.Count;
        }

        /// <summary>
        /// 科目行テーブル行数取得
        /// </summary>
        /// <returns>科目行テーブル 行数</returns>
        public int GetKmkTableDataRowCount(int row)
        {
            // Returns 0 both for a heading with no accounts and for an invalid row, so this value
            // cannot tell the two apart.
            if (!IsAllocationBasisInformationInitialized(row)
                || this.m_AllocationBasisInformationList[row].KmkList == null)
            {
                return 0;
            }

            return this.m_AllocationBasisInformationList[row].KmkList.Count;
        }

        /// <summary>
        /// マネージャID取得
        /// </summary>
        /// <param name="row">割合行テーブルの行番号</param>
        /// <returns>マネージャID</returns>
        public int GetMgrId(int row)
        {
            if (!IsAllocationBasisInformationInitialized(row))
            {
                // For an invalid row, 0 is returned, and the ID-based lookups then treat it as
                // manager 0.
                return 0;
            }

            return this.m_AllocationBasisInformationList[row].MgrBuEntry.MgrId;
        }

        /// <summary>
        /// マネージャID設定
        /// </summary>
        /// <param name="row">割合行テーブルの行番号</param>
        /// <param name="id">マネージャID</param>
        public void SetMgrId(int row, int id)
        {
            if (!IsAllocationBasisInformationInitialized(row))
            {
                return;
            }

            // Changing the ID in place changes the key that GetBuTableIndex, ExistEntryedMgrBu and
            // the other ID-based lookups use for this row.
            this.m_AllocationBasisInformationList[row].MgrBuEntry.MgrId = id;
        }

        /// <summary>
        /// 部ID取得
        /// </summary>
        /// <param name="row">割合行テーブルの行番号</param>
        /// <returns>部ID</returns>
        public int GetBuId(int row)
        {
            if (!IsAllocationBasisInformationInitialized(row))
            {
                return 0;
            }

            return this.m_AllocationBasisInformationList[row].MgrBuEntry.BuId;
        }

        /// <summary>
        /// 部ID設定
        /// </summary>
        /// <param name="row">割合行テーブルの行番号</param>
        /// <param name="id">部ID</param>
        public void SetBuId(int row, int id)
        {
            if (!IsAllocationBasisInformationInitialized(row))
            {
                return;
            }

            // Like SetMgrId, this rewrites part of the row's lookup key.
            this.m_AllocationBasisInformationList[row].MgrBuEntry.BuId = id;
        }

        /// <summary>
        /// 部負担割合取得
        /// </summary>
        /// <param name="row">割合行テーブルの行番号</param>
        /// <returns>部負担割合</returns>
        public decimal GetBuRatio(int row)
        {
            if (!IsAllocationBasisInformationInitialized(row))
            {
                return decimal.Zero;
            }

            // The department's share is stored in the heading entry's ManualRatio, the same field
            // that GetTotalBuRatio sums.
            return this.m_AllocationBasisInformationList[row].MgrBuEntry.ManualRatio;
        }

        /// <summary>
        /// 部負担割合設定
        /// </summary>
        /// <param name="row">割合行テーブルの行番号</param>
        /// <param name="ratio">部負担割合</param>
        public void SetBuRatio(int row, decimal ratio)
        {
            if (!IsAllocationBasisInformationInitialized(row))
            {
                return;
            }

            this.m_AllocationBasisInformationList[row].MgrBuEntry.ManualRatio = ratio;
        }

        /// <summary>
        /// 部負担割合設定
        /// </summary>
        /// <param name="mgrId">マネージャID</param>
        /// <param name="buId">部ID</param>
        /// <param name="ratio">部負担割合</param>
        public void SetBuRatio(int mgrId, int buId, decimal ratio)
        {
            // GetBuTableIndex returns -1 when no heading matches, and the range check then turns
            // the call into a no-op. Without department management, the first heading with this
            // manager gets the ratio whatever buId is.
            int row = GetBuTableIndex(mgrId, buId);
            if (!IsAllocationBasisInformationInitialized(row))
            {
                return;
            }

            this.m_AllocationBasisInformationList[row].MgrBuEntry.ManualRatio = ratio;
        }

        /// <summary>
        /// 行番号取得
        /// </summary>
        /// <param name="mgrId">マネージャID</param>
        /// <param name="buId">部ID</param>
        /// <returns>行番号</returns>
        public int GetBuTableIndex(int mgrId, int buId)
        {
            // With department management off, only MgrId is compared, so buId is ignored and the
            // first heading with that manager wins; with it on, both IDs must match. Headings
            // whose MgrBuEntry is null are skipped, and FindIndex returns -1 when nothing matches.
            return this.m_AllocationBasisInformationList.FindIndex(information => ((information.MgrBuEntry != null)
                                                            && (!this.m_IsBuManage
                                                                ? information.MgrBuEntry.MgrId == mgrId
                                                                : information.MgrBuEntry.MgrId == mgrId && information.MgrBuEntry.BuId == buId)));
        }

        /// <summary>
        /// 科目行番号取得
        /// </summary>
        /// <param name="row">割合行テーブルの行番号</param>
        /// <param name="kmkId">科目ID</param>
        /// <param name="hojoId">補助科目ID</param>
        /// <param name="shoId">取引先ID</param>
        /// <returns></returns>
        public int GetKmkTableIndex(int row, int kmkId, int hojoId, int shoId)
        {
            if (!IsAllocationBasisInformationInitialized(row))
            {
                return -1;
            }

            // The account, sub-account and business-partner IDs must all match; -1 means either no
            // match or an invalid row.
            return this.m_AllocationBasisInformationList[row].KmkList.FindIndex(entry => entry.KmkId == kmkId && entry.HojoId == hojoId && entry.ShoId == shoId);
        }

        /// <summary>
        /// 部負担割合合計取得
        /// </summary>
        /// <returns>部負担割合の合計</returns>
        public decimal GetTotalBuRatio()
        {
            decimal total = 0;
            // Sums the ManualRatio of every heading; rows of 30, 50 and 20 give 100, and an empty
            // list gives 0.
            this.m_AllocationBasisInformationList.ForEach(information => total += information.MgrBuEntry.ManualRatio);
            return total;
        }

        /// <summary>
        /// 科目ID取得
        /// </summary>
        /// <param name="buTableIndex">行番号</param>
        /// <param name="kmkTableIndex">科目IDのデータをもつ科目割合テーブル行番号</param>
        /// <returns>科目ID</returns>
        public int GetKmkId(int buTableIndex, int kmkTableIndex)
        {
            if (!IsAllocationBasisInformationInitialized(buTableIndex)
                || !IsAllocationBasisInformationKnkListInitialized(buTableIndex, kmkTableIndex))
            {
                return 0;
            }

            // Both indexes are checked before reading; an invalid pair reads as account ID 0.
            return this.m_AllocationBasisInformationList[buTableIndex].KmkList[kmkTableIndex].KmkId;
        }

        /// <summary>
        /// 科目ID設定
        /// </summary>
        /// <param name="buTableIndex">行番号</param>
        /// <param name="kmkTableIndex">科目IDのデータをもつ科目割合テーブル行番号</param>
        /// <param name="id">科目ID</param>
        public void SetKmkId(int buTableIndex, int kmkTableIndex, int id)
        {
            if (!IsAllocationBasisInformationInitialized(buTableIndex)
                || !IsAllocationBasisInformationKnkListInitialized(buTableIndex, kmkTableIndex))
            {
                return;
            }

            this.m_AllocationBasisInformationList[buTableIndex].KmkList[kmkTableIndex].KmkId = id;
        }

        /// <summary>
        /// 補助科目ID取得
        /// </summary>
        /// <param name="buTableIndex">行番号</param>
        /// <param name="kmkTableIndex">科目IDのデータをもつ科目割合テーブル行番号</param>
        /// <returns>補助科目ID</returns>
        public int GetHojoId(int buTableIndex, int kmkTableIndex)
        {
            if (!IsAllocationBasisInformationInitialized(buTableIndex)
                || !IsAllocationBasisInformationKnkListInitialized(buTableIndex, kmkTableIndex))
            {
                return 0;
            }

            return this.m_AllocationBasisInformationList[buTableIndex].KmkList[kmkTableIndex].HojoId;
        }

        /// <summary>
        /// 補助科目ID設定
        /// </summary>
        /// <param name="buTableIndex">行番号</param>
        /// <param name="kmkTableIndex">科目IDのデータをもつ科目割合テーブル行番号</param>
        /// <param name="id">補助科目ID</param>
        public void SetHojoId(int buTableIndex, int kmkTableIndex, int id)
        {
            if (!IsAllocationBasisInformationInitialized(buTableIndex)
                || !IsAllocationBasisInformationKnkListInitialized(buTableIndex, kmkTableIndex))
            {
                return;
            }

            // Changing the sub-account ID alters the key that GetKmkTableIndex and
            // ExistsEntryedKmk match on.
            this.m_AllocationBasisInformationList[buTableIndex].KmkList[kmkTableIndex].HojoId = id;
        }

        /// <summary>
        /// 取引先ID取得
        /// </summary>
        /// <param name="buTableIndex">行番号</param>
        /// <param name="kmkTableIndex">科目IDのデータをもつ科目割合テーブル行番号</param>
        /// <returns>取引先ID</returns>
        public int GetShoId(int buTableIndex, int kmkTableIndex)
        {
            if (!IsAllocationBasisInformationInitialized(buTableIndex)
                || !IsAllocationBasisInformationKnkListInitialized(buTableIndex, kmkTableIndex))
            {
                return 0;
            }

            return this.m_AllocationBasisInformationList[buTableIndex].KmkList[kmkTableIndex].ShoId;
        }

        /// <summary>
        /// 取引先ID設定
        /// </summary>
        /// <param name="buTableIndex">行番号</param>
        /// <param name="kmkTableIndex">科目IDのデータをもつ科目割合テーブル行番号</param>
        /// <param name="id">取引先ID</param>
        public void SetShoId(int buTableIndex, int kmkTableIndex, int id)
        {
            if (!IsAllocationBasisInformationInitialized(buTableIndex)
                || !IsAllocationBasisInformationKnkListInitialized(buTableIndex, kmkTableIndex))
            {
                return;
            }

            this.m_AllocationBasisInformationList[buTableIndex].KmkList[kmkTableIndex].ShoId = id;
        }

         /// <summary>
        /// 科目割合取得
        /// </summary>
        /// <param name="buTableIndex">行番号</param>
        /// <param name="kmkTableIndex">科目IDのデータをもつ科目割合テーブル行番号</param>
        /// <param name="isManual">true：「手入力列の割合」で取得/false：「算出割合列の割合」で取得</param>
        /// <returns>科目割合</returns>
        public decimal GetKmkRatio(int buTableIndex, int kmkTableIndex, bool isManual)
        {
            if (!IsAllocationBasisInformationInitialized(buTableIndex)
                || !IsAllocationBasisInformationKnkListInitialized(buTableIndex, kmkTableIndex))
            {
                return decimal.Zero;
            }

            // isManual chooses the column that is read: ManualRatio for the typed-in column or
            // CalculationRatio for the computed one.
            return isManual
                        ? this.m_AllocationBasisInformationList[buTableIndex].KmkList[kmkTableIndex].ManualRatio
                        : this.m_AllocationBasisInformationList[buTableIndex].KmkList[kmkTableIndex].CalculationRatio;
        }

        /// <summary>
        /// 科目負担割合設定
        /// </summary>
        /// <param name="buTableIndex">行番号</param>
        /// <param name="kmkTableIndex">科目IDのデータをもつ科目割合テーブル行番号</param>
        /// <param name="ratio">負担割合</param>
        /// <param name="isManual">true：「手入力列の割合」に設定/false：「算出割合列の割合」に設定</param>
        public void SetKmkRatio(int buTableIndex, int kmkTableIndex, decimal ratio, bool isManual)
        {
            if (!IsAllocationBasisInformationInitialized(buTableIndex)
                || !IsAllocationBasisInformationKnkListInitialized(buTableIndex, kmkTableIndex))
            {
                return;
            }

            // Each call writes only one of the two ratio fields; the other keeps its value.
            if (isManual)
            {
                this.m_AllocationBasisInformationList[buTableIndex].KmkList[kmkTableIndex].ManualRatio = ratio;
                return;
            }

            this.m_AllocationBasisInformationList[buTableIndex].KmkList[kmkTableIndex].CalculationRatio = ratio;
        }

        /// <summary>
        /// 科目負担割合合計取得
        /// </summary>
        /// <param name="row">行番号</param>
        /// <returns>科目負担割合の合計</returns>
        public decimal GetTotalKmkRatio(int row, bool isManual)
        {
            decimal total = 0;

            // An invalid row gives 0, the same result as a heading whose account ratios add up to
            // zero.
            if (!IsAllocationBasisInformationInitialized(row))
            {
                return total;
            }

            // With isManual false, the sum uses CalculationRatio; calculated ratios of 0.25, 0.25
            // and 0.5 total 1.
            this.m_AllocationBasisInformationList[row].KmkList.ForEach(entry => total += isManual ? entry.ManualRatio : entry.CalculationRatio);
            return total;
        }

        /// <summary>
        /// 存在する見出し行かチェック
        /// </summary>
        /// <param name="mgrId">マネージャID</param>
        /// <param name="buId">部ID</param>
        /// <returns></returns>
        public bool ExistEntryedMgrBu(int mgrId, int buId)
        {
            // A manager ID of 0, or a department ID of 0 when departments are managed, counts as
            // not entered and returns false before any search. The search itself always compares
            // both IDs.
            if (mgrId == 0 || (this.m_IsBuManage && buId == 0) || this.m_AllocationBasisInformationList == null)
            {
                return false;
            }

            return this.m_AllocationBasisInformationList.Exists(information => information != null
                                                            && information.MgrBuEntry.MgrId == mgrId
                                                            && information.MgrBuEntry.BuId == buId);
        }

        /// <summary>
        /// 入力した科目行が存在するかチェック
        /// </summary>
        /// <param name="buTableIndex">行番号</param>
        /// <param name="kmkId">科目ID</param>
        /// <param name="hojoId">補助科目ID</param>
        /// <param name="shoId">取引先ID</param>
        /// <returns></returns>
        public bool ExistsEntryedKmk(int buTableIndex, int kmkId, int hojoId, int shoId)
        {
            // The target key is the heading row's manager and department plus the given account
            // IDs; an invalid buTableIndex gives manager and department 0.
            int row = GetMgrId(buTableIndex);
            int col = GetBuId(buTableIndex);
            PTuple<int, int, int, int, int> destinationTuple = PTuple.Create(row, col, kmkId, hojoId, shoId);

            int entryedMgrId = 0;
            int entryedBuId = 0;
            HashSet<PTuple<int, int, int, int, int>> destinationKmkKeys = new HashSet<PTuple<int, int, int, int, int>>();

            // Keys are collected from every account row of every heading. The target therefore
            // matches any account row whose heading has the same manager and department IDs and
            // whose three account IDs are equal.
            this.m_AllocationBasisInformationList.ForEach(entry =>
            {
                entryedMgrId = entry.MgrBuEntry.MgrId;
                entryedBuId = entry.MgrBuEntry.BuId;
                entry.KmkList.ForEach(kmkEntry =>
                {
                    destinationKmkKeys.Add(PTuple.Create(entryedMgrId, entryedBuId, kmkEntry.KmkId, kmkEntry.HojoId, kmkEntry.ShoId));
                });
            });

            return destinationKmkKeys.Contains(destinationTuple);
        }

        /// <summary>
        /// 科目情報複写機能が利用可能な状態かチェック
        /// </summary>
        /// <param name="buTableIndex">行番号</param>
        /// <returns></returns>
        public bool IsSettingKmkBatchCopyEnabled(int buTableIndex)
        {
            // The check works on the heading list from GetAllocationBasisMgrBuEntryList. Fewer
            // than two headings, or an index past the end, leaves nothing to copy between.
            var entryList = GetAllocationBasisMgrBuEntryList();
            if (entryList == null || entryList.Count <= 1 || entryList.Count <= buTableIndex)
            {
                return false;
            }

            var selectEntry = entryList[buTableIndex];
            // The selected heading must have both a manager ID and a department ID entered.
            if (selectEntry == null || selectEntry.MgrId == 0 || selectEntry.BuId == 0)
            {
                return false;
            }

            // The result is true as soon as another heading has a different manager-department
            // pair with both IDs non-zero. For headings (1,10), (1,20) and (0,0), index 0 gives
            // true because of (1,20); for (1,10), (1,10) and (0,0), it gives false.
            return entryList.Any(entry => ((selectEntry.MgrId != entry.MgrId || selectEntry.BuId != entry.BuId)
                                            && entry.MgrId != 0 && entry.BuId != 0));
        }

        /// <summary>
        /// 割合行テーブルのデータが初期化されているかチェック
        /// </summary>
        /// <param name="row">割合行テーブルの行番号</param>
        /// <returns>割合行テーブルのデータが初期化されているか</returns>
        private bool IsAllocationBasisInformationInitialized(int row)
        {
            // A negative index, an index past the end or a null slot all fail, so a -1 from
            // GetBuTableIndex is rejected here before it reaches the list indexer.
            if (row < 0 || this.m_AllocationBasisInformationList.Count <= row
                || this.m_AllocationBasisInformationList[row] == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 科目行テーブルのデータが初期化されているかチェック
        /// </summary>
        /// <param name="buTableIndex">割合行テーブルの行番号</param>
        /// <param name="kmkTableIndex">科目行テーブルの行番号</param>
        /// <returns>科目行テーブルのデータが初期化されているか</returns>
        private bool IsAllocationBasisInformationKnkListInitialized(int buTableIndex, int kmkTableIndex)
        {
            // This reads the heading at buTableIndex directly, so it depends on
            // IsAllocationBasisInformationInitialized running first; every caller here checks that
            // first and relies on || short-circuiting.
            if (buTableIndex < 0 || kmkTableIndex < 0
                || this.m_AllocationBasisInformationList[buTableIndex].KmkList.Count <= kmkTableIndex
                || this.m_AllocationBasisInformationList[buTableIndex].KmkList[kmkTableIndex] == null)
            {
                return false;
            }

            return true;
        }
    }
}
