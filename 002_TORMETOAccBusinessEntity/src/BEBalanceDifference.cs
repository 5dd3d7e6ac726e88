/*
 * Holds one row of the budget-difference listing: four display names (account, sub-account,
 * accounting division, business) and two balances, all plain auto-properties set by callers. The
 * interface members accept every row, and copying and cloning are passed on to BusinessEntityBase.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 予算との差異　明細データ格納クラス
    /// </summary>
    [Serializable]
    public class BEBalanceDifference : BusinessEntityBase, IBusinessEntityBase
    {

        #region プロパティ
        /// <summary>
        /// 科目名称
        /// </summary>
        public String KmkName
        {
            get;
            set;
        }
        /// <summary>
        /// 補助・中科目名称
        /// </summary>
        public String HojoName
        {
            get;
            set;
        }
        /// <summary>
        /// 会計区分名称
        /// </summary>
        public String MgrName
        {
            get;
            set;
        }
        /// <summary>
        /// 事業名称
        /// </summary>
        public String BuName
        {
            get;
            set;
        }
        /// <summary>
        /// 月初残高
        /// </summary>
        public Decimal BeginningBalance
        {
            get;
            set;
        }
        /// <summary>
        /// 前月末残高
        /// </summary>
        public Decimal PreviousFinalBalance
        {
            get;
            set;
        }
        #endregion

        #region IBusinessEntityBase メンバ
        public String GetInvalidMessage()
        {
            return string.Empty;
        }
        /// <summary>
        /// Always returns true, so nothing here rejects a row, whatever values are set.
        /// </summary>
        public Boolean Validate()
        {
            return true;
        }
        #endregion
        public void CopyTo(BEBalanceDifference obj)
        {
            base.CopyTo(obj);
        }
        /// <summary>
        /// The new modifier hides the base Clone and returns the derived type; the cast throws
        /// InvalidCastException if base.Clone returns something other than a BEBalanceDifference.
        /// </summary>
        public new BEBalanceDifference Clone()
        {
            return (BEBalanceDifference)base.Clone();
        }
    }
}
