/*
 * Describes one header line of the budget-versus-actual list: its data type, record and budget
 * ids, budget type and set number, accounting division and business keys, budget date, input time
 * and user id, register state, an embedded BEBudgetApproval and an update time. The header Join in
 * BEBudgetCheckListExtension fills InputAreaUser and the approver users inside BudgetApproval
 * afterwards. For rows whose type is Sum it sets both to null. The entity does no validation, and
 * copying and cloning go to BusinessEntityBase.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 予算実績一覧ヘッダー
    /// </summary>
    [Serializable]
    public class BEBudgetCheckListHeader : BusinessEntityBase, IBusinessEntityBase
    {
        #region メンバ定義
        /// <summary>
        /// Drives the header Join: the Sum value skips all user lookups and nulls InputAreaUser and
        /// BudgetApproval.
        /// </summary>
        private BudgetCheckListHeaderDataType m_BudgetCheckListHeaderDataType;
        private Int32 m_Id;
        /// <summary>
        /// Kept apart from m_Id; this class does not relate the two ids to each other.
        /// </summary>
        private Int32 m_BudgetHederId;
        private NpcBudgetType m_NpcBudgetType;
        private Int16 m_BudgetNumber;
        private Int32 m_MgrId;
        private Int32 m_MgrGroupId;
        private Int32 m_BuGroupId;
        private Int32 m_BuId;
        private IntDate m_BudgetDate;
        private DateTime m_InputDateTime;
        /// <summary>
        /// Only the id is stored here. Join puts the matching user into InputAreaUser, or
        /// BEAreaUser.Empty when no user has this id.
        /// </summary>
        private Int32 m_InputAreaUserId;
        private BudgetRegisterState m_BudgetRegisterState;
        /// <summary>
        /// For non-Sum rows this must be set before Join, because Join writes approver users into
        /// it without creating it. For Sum rows Join replaces it with null.
        /// </summary>
        private BEBudgetApproval m_BudgetApproval;
        private DateTime m_UpdateTime;
        #endregion

        #region プロパティ
        /// <summary>
        /// 予算データ区分
        /// </summary>
        public BudgetCheckListHeaderDataType BudgetCheckListHeaderDataType
        {
            get
            {
                return m_BudgetCheckListHeaderDataType;
            }
            set
            {
                m_BudgetCheckListHeaderDataType = value;
            }
        }
        /// <summary>
        /// 予算実績ID
        /// </summary>
        public Int32 Id
        {
            get
            {
                return m_Id;
            }
            set
            {
                m_Id = value;
            }
        }
        /// <summary>
        /// 予算ID
        /// </summary>
        public Int32 BudgetHederId
        {
            get
            {
                return m_BudgetHederId;
            }
            set
            {
                m_BudgetHederId = value;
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
        /// 入力日時
        /// </summary>
        public DateTime InputDateTime
        {
            get
            {
                return m_InputDateTime;
            }
            set
            {
                m_InputDateTime = value;
            }
        }
        /// <summary>
        /// 入力担当者ID
        /// </summary>
        public Int32 InputAreaUserId
        {
            get
            {
                return m_InputAreaUserId;
            }
            set
            {
                m_InputAreaUserId = value;
            }
        }
        /// <summary>
        /// 予算実績一覧ヘッダー予算記録情報区分
        /// </summary>
        public BudgetRegisterState BudgetRegisterState
        {
            get
            {
                return m_BudgetRegisterState;
            }
            set
            {
                // Stored as given; nothing here ties the register state to the approval data.
                m_BudgetRegisterState = value;
            }
        }
        /// <summary>
        /// 予算承認データ格納クラス
        /// </summary>
        public BEBudgetApproval BudgetApproval
        {
            get
            {
                return m_BudgetApproval;
            }
            set
            {
                // The setter shares the approval object by reference, so Join's writes reach every
                // holder of the same object.
                m_BudgetApproval = value;
            }
        }
        /// <summary>
        /// 更新日時
        /// </summary>
        public DateTime UpdateTime
        {
            get
            {
                return m_UpdateTime;
            }
            set
            {
                m_UpdateTime = value;
            }
        }

        /// <summary>
        /// 入力担当者NAME
        /// </summary>
        public BEAreaUser InputAreaUser
        { get; set; }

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
        /// Always true, including for non-Sum rows with no BudgetApproval, which Join cannot
        /// handle.
        /// </summary>
        public Boolean Validate()
        {
            return true;
        }
        #endregion
        /// <summary>
        /// Typed wrapper over BusinessEntityBase.CopyTo that only accepts another
        /// BEBudgetCheckListHeader.
        /// </summary>
        public void CopyTo(BEBudgetCheckListHeader obj)
        {
            base.CopyTo(obj);
        }
        /// <summary>
        /// The cast throws InvalidCastException if base.Clone returns another type.
        /// </summary>
        public new BEBudgetCheckListHeader Clone()
        {
            return (BEBudgetCheckListHeader)base.Clone();
        }
    }
}
