/*
 * Carries the approval chain for one budget: five user ids, five matching date-times, and five
 * BEAreaUser slots that stay unset until a Join method in BEBudgetCheckListExtension fills them
 * from the ids. By the property summaries, slot 1 is the budget planner and slots 2 to 5 are
 * approvers 1 to 4, so each field index is one higher than the approver number. The entity does no
 * checks of its own, and copying and cloning go to BusinessEntityBase.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 予算実績一覧ヘッダー 予算承認データ格納クラス
    /// </summary>
    [Serializable]
    public class BEBudgetApproval : BusinessEntityBase, IBusinessEntityBase
    {
        #region メンバ定義
        /// <summary>
        /// Join looks each of these ids up by BEAreaUser.Id; an id with no matching user sets the
        /// matching ApprovalAreaUser slot to null, not to an empty user.
        /// </summary>
        private Int32    m_ApprovalAreaUserId1;
        private Int32	m_ApprovalAreaUserId2;
        private Int32	m_ApprovalAreaUserId3;
        private Int32	m_ApprovalAreaUserId4;
        private Int32	m_ApprovalAreaUserId5;
        /// <summary>
        /// The date-times pair with the user ids by index. As DateTime values they read
        /// DateTime.MinValue until set and can never be null.
        /// </summary>
        private DateTime m_ApprovalDateTime1;
        private DateTime m_ApprovalDateTime2;
        private DateTime m_ApprovalDateTime3;
        private DateTime m_ApprovalDateTime4;
        private DateTime m_ApprovalDateTime5;
        #endregion

        #region プロパティ
        /// <summary>
        /// 予算立案者ID
        /// </summary>
        public Int32 ApprovalAreaUserId1
        {
            get
            {
                return m_ApprovalAreaUserId1;
            }
            // Setting an id does not update ApprovalAreaUser1; the resolved user keeps its old
            // value until Join runs again.
            set
            {
                m_ApprovalAreaUserId1 = value;
            }
        }
        /// <summary>
        /// 予算承認者1ID
        /// </summary>
        public Int32 ApprovalAreaUserId2
        {
            get
            {
                return m_ApprovalAreaUserId2;
            }
            // Same pattern for every id: changing it leaves the matching ApprovalAreaUser slot
            // stale until the next Join.
            set
            {
                m_ApprovalAreaUserId2 = value;
            }
        }
        /// <summary>
        /// 予算承認者2ID
        /// </summary>
        public Int32 ApprovalAreaUserId3
        {
            get
            {
                return m_ApprovalAreaUserId3;
            }
            set
            {
                m_ApprovalAreaUserId3 = value;
            }
        }
        /// <summary>
        /// 予算承認者3ID
        /// </summary>
        public Int32 ApprovalAreaUserId4
        {
            get
            {
                return m_ApprovalAreaUserId4;
            }
            set
            {
                m_ApprovalAreaUserId4 = value;
            }
        }
        /// <summary>
        /// 予算承認者4ID
        /// </summary>
        public Int32 ApprovalAreaUserId5
        {
            get
            {
                return m_ApprovalAreaUserId5;
            }
            set
            {
                m_ApprovalAreaUserId5 = value;
            }
        }
        /// <summary>
        /// 日時1
        /// </summary>
        public DateTime ApprovalDateTime1
        {
            get
            {
                return m_ApprovalDateTime1;
            }
            set
            {
                m_ApprovalDateTime1 = value;
            }
        }
        /// <summary>
        /// 日時2
        /// </summary>
        public DateTime ApprovalDateTime2
        {
            get
            {
                return m_ApprovalDateTime2;
            }
            set
            {
                m_ApprovalDateTime2 = value;
            }
        }
        /// <summary>
        /// 日時3
        /// </summary>
        public DateTime ApprovalDateTime3
        {
            get
            {
                return m_ApprovalDateTime3;
            }
            set
            {
                m_ApprovalDateTime3 = value;
            }
        }
        /// <summary>
        /// 日時4
        /// </summary>
        public DateTime ApprovalDateTime4
        {
            get
            {
                return m_ApprovalDateTime4;
            }
            set
            {
                m_ApprovalDateTime4 = value;
            }
        }
        /// <summary>
        /// 日時5
        /// </summary>
        public DateTime ApprovalDateTime5
        {
            get
            {
                return m_ApprovalDateTime5;
            }
            set
            {
                m_ApprovalDateTime5 = value;
            }
        }
        /// <summary>
        /// 予算立案者
        /// </summary>
        public BEAreaUser ApprovalAreaUser1 { get; set; }
        /// <summary>
        /// 予算承認者1
        /// </summary>
        public BEAreaUser ApprovalAreaUser2 { get; set; }
        /// <summary>
        /// 予算承認者2
        /// </summary>
        public BEAreaUser ApprovalAreaUser3 { get; set; }
        /// <summary>
        /// 予算承認者3
        /// </summary>
        public BEAreaUser ApprovalAreaUser4 { get; set; }
        /// <summary>
        /// 予算承認者4
        /// </summary>
        public BEAreaUser ApprovalAreaUser5 { get; set; }
            
        #endregion

        #region IBusinessEntityBase メンバ
        /// <summary>
        /// Always empty, because Validate below never fails.
        /// </summary>
        public String GetInvalidMessage()
        {
            return string.Empty;
        }
        /// <summary>
        /// Always true, so an id of 0 or of an unknown user is accepted here and only shows up
        /// later as a null approver slot after Join.
        /// </summary>
        public Boolean Validate( )
        {
            return true;
        }
        #endregion
        /// <summary>
        /// Typed wrapper over BusinessEntityBase.CopyTo, so the compiler only accepts another
        /// BEBudgetApproval as the target.
        /// </summary>
        public void CopyTo(BEBudgetApproval obj)
        {
            base.CopyTo(obj);
        }
        /// <summary>
        /// The cast throws InvalidCastException if base.Clone does not return a BEBudgetApproval.
        /// </summary>
        public new BEBudgetApproval Clone()
        {
            return (BEBudgetApproval)base.Clone();
        }
    }

}
