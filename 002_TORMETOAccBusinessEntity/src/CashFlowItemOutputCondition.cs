/*
 * Carries which cash flow items to output: a selection mode and a list of chosen item ids.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// キャッシュ・フロー計算項目の出力指示（選択方法と選択したキャッシュ・フロー計算項目の ID）です。
    /// </summary>
    [Serializable]
    public class CashFlowItemOutputCondition : BusinessEntityBase
    {
        public CashFlowItemOutputCondition()
        {
            // Starts non-null, so callers can add ids at once.
            this.CashFlowItemIdList = new List<int>();
        }

        /// <summary>選択したキャッシュ・フロー計算項目の ID</summary>
        public List<int> CashFlowItemIdList { get; set; }

        /// <summary>選択方法</summary>
        public SelectType SelectType { get; set; }

        public void CopyTo(CashFlowItemOutputCondition obj)
        {
            base.CopyTo(obj);
        }

        public new CashFlowItemOutputCondition Clone()
        {
            CashFlowItemOutputCondition clone = (CashFlowItemOutputCondition)base.Clone();
            // Gives the copy its own list, so changing ids in one does not change the other.
            clone.CashFlowItemIdList = new List<int>(this.CashFlowItemIdList);
            return clone;
        }
    }
}
