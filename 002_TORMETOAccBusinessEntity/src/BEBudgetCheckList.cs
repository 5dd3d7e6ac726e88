/*
 * Gathers what one budget-versus-actual check list needs. That covers the selection keys
 * (comparison type, accounting division and business ids or their group ids, budget type, set
 * number, budget date), two counts, and a lock flag. It also holds the row data: an income list
 * and an expenditure list of BEBudgetCheckListDetail, monthly items and approval records. Callers
 * fill it and then call the Join extension. Join walks BudgetApprovalList to resolve approver
 * users, and walks NvDetailList and IeDetailList, when they are not null, to attach account and
 * sub-account objects to each row. This class creates none of its lists, so each one is null until
 * assigned.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 予算実績データ格納クラス
    /// </summary>
    [Serializable]
    public class BEBudgetCheckList : BusinessEntityBase, IBusinessEntityBase
    {
        #region メンバ定義
        /// <summary>
        /// Value kept as given; this class never reads it to pick a layout or filter rows.
        /// </summary>
        private YearMonthType m_BudgetCheckListType;
        /// <summary>
        /// A single id and a group id are both kept for the accounting division and for the
        /// business. Nothing here enforces that only one of each pair is set.
        /// </summary>
        private Int32 m_MgrId;
        private Int32 m_MgrGroupId;
        private Int32 m_BuGroupId;
        private Int32 m_BuId;
        private NpcBudgetType m_NpcBudgetType;
        private Int16 m_BudgetNumber;
        private IntDate m_BudgetDate;
        /// <summary>
        /// Both counts are stored as supplied; neither is computed from the lists this object
        /// holds.
        /// </summary>
        private Int32 m_ItemizeRegisterCount;
        private Int32 m_InTranCount;
        /// <summary>
        /// Header-level monthly items, separate from the per-row lists in each detail. Join does
        /// not touch it.
        /// </summary>
        private List<BEBudgetMonthlyItem> m_BudgetMonthlyItemList;
        private Boolean m_Lock;// 受け取ったデータをクラスに格納するだけなのでVaridateは無い
        /// <summary>
        /// Join calls List.ForEach on this list without a null check, so it must be assigned, even
        /// if empty, before Join runs.
        /// </summary>
        private List<BEBudgetApproval> m_BudgetApprovalList;
        /// <summary>
        /// Join checks these two lists for null and skips an unassigned side, unlike the approval
        /// list.
        /// </summary>
        private List<BEBudgetCheckListDetail> m_NvDetailList;
        private List<BEBudgetCheckListDetail> m_IeDetailList;

        #endregion
        #region プロパティ
        /// <summary>
        /// 年度（比較）区分
        /// </summary>
        public YearMonthType BudgetCheckListType
        {
            get
            {
                return m_BudgetCheckListType;
            }
            set
            {
                m_BudgetCheckListType = value;
            }
        }
        /// <summary>
        /// 会計区分ID
        /// </summary>
        public Int32 MgrId
        {
            get
            {
                return m_MgrId;
            }
            set
            {
                m_MgrId = value;
            }
        }
        /// <summary>
        /// 会計区分合算ID
        /// </summary>
        public Int32 MgrGroupId
        {
            get
            {
                return m_MgrGroupId;
            }
            set
            {
                m_MgrGroupId = value;
            }
        }
        /// <summary>
        /// 事業合算ID
        /// </summary>
        public Int32 BuGroupId
        {
            get
            {
                return m_BuGroupId;
            }
            set
            {
                m_BuGroupId = value;
            }
        }
        /// <summary>
        /// 事業ID
        /// </summary>
        public Int32 BuId
        {
            get
            {
                return m_BuId;
            }
            set
            {
                m_BuId = value;
            }
        }
        /// <summary>
        /// 予算科目集計表区分
        /// </summary>
        public NpcBudgetType NpcBudgetType
        {
            get
            {
                return m_NpcBudgetType;
            }
            set
            {
                m_NpcBudgetType = value;
            }
        }
        /// <summary>
        /// 予算セット番号
        /// </summary>
        public Int16 BudgetNumber
        {
            get
            {
                return m_BudgetNumber;
            }
            set
            {
                m_BudgetNumber = value;
            }
        }

        /// <summary>
        /// 予算用日付
        /// </summary>
        public IntDate BudgetDate
        {
            get
            {
                return m_BudgetDate;
            }
            set
            {
                m_BudgetDate = value;
            }
        }
        /// <summary>
        /// 付属書類登録件数
        /// </summary>
        public Int32 ItemizeRegisterCount
        {
            get
            {
                return m_ItemizeRegisterCount;
            }
            set
            {
                m_ItemizeRegisterCount = value;
            }
        }
        /// <summary>
        /// 予算代表者の入力済み
        /// データ件数 伝票登録件数
        /// </summary>
        public Int32 InTranCount
        {
            get
            {
                return m_InTranCount;
            }
            set
            {
                m_InTranCount = value;
            }
        }
        /// <summary>
        /// 月次データ
        /// </summary>
        public List<BEBudgetMonthlyItem> BudgetMonthlyItemList
        {
            get
            {
                return m_BudgetMonthlyItemList;
            }
            // The setter stores the caller's reference, so later changes to that list show through
            // this property, and Join updates the same row objects.
            set
            {
                m_BudgetMonthlyItemList = value;
            }
        }
        /// <summary>
        /// データのロック状態
        /// </summary>
        public Boolean Lock
        {
            get
            {
                return m_Lock;
            }
            set
            {
                m_Lock = value;
            }
        }
        /// <summary>
        /// 予算承認データリストクラス
        /// </summary>
        public List<BEBudgetApproval> BudgetApprovalList
        {
            get
            {
                return m_BudgetApprovalList;
            }
            set
            {
                // Join changes the approval objects in this list in place, so any other holder of
                // these objects sees the resolved users too.
                m_BudgetApprovalList = value;
            }
        }

        /// <summary>
        /// 収入部データ
        /// </summary>
        public List<BEBudgetCheckListDetail> NvDetailList
        {
            get
            {
                return m_NvDetailList;
            }
            set
            {
                // Income rows; Join handles this list after IeDetailList. Rows are resolved
                // independently, so the order has no effect on the result.
                m_NvDetailList = value;
            }
        }

        /// <summary>
        /// 支出部データ
        /// </summary>
        public List<BEBudgetCheckListDetail> IeDetailList
        {
            get
            {
                return m_IeDetailList;
            }
            set
            {
                m_IeDetailList = value;
            }
        }

        #endregion

        #region IBusinessEntityBase メンバ
        /// <summary>
        /// Always empty, because Validate never fails.
        /// </summary>
        public String GetInvalidMessage()
        {
            return string.Empty;
        }
        /// <summary>
        /// Always passes. Any checking of ids, counts or list contents has to happen before the
        /// data is put into this object.
        /// </summary>
        public Boolean Validate()
        {
            return true;
        }
        #endregion

        /// <summary>
        /// Typed wrapper over BusinessEntityBase.CopyTo that limits the target to another
        /// BEBudgetCheckList.
        /// </summary>
        public void CopyTo(BEBudgetCheckList obj)
        {
            base.CopyTo(obj);
        }
        /// <summary>
        /// The cast throws InvalidCastException if base.Clone returns any other type.
        /// </summary>
        public new BEBudgetCheckList Clone()
        {
            return (BEBudgetCheckList)base.Clone();
        }
    }
}
