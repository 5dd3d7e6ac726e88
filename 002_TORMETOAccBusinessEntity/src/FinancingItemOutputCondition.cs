/*
 * Output condition for financing items: a selection mode and the chosen item IDs. Clone gives the
 * copy its own ID list, so changes to one list don't reach the other.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 資金繰り項目の出力指示（選択方法と選択した資金繰り項目の ID）です。
    /// </summary>
    [Serializable]
    public class FinancingItemOutputCondition : BusinessEntityBase
    {
        public FinancingItemOutputCondition()
        {
            // Starts empty; if the list is later set to null, Clone throws ArgumentNullException.
            this.FinancingItemIdList = new List<int>();
        }

        /// <summary>選択した資金繰り項目の ID</summary>
        public List<int> FinancingItemIdList { get; set; }

        /// <summary>選択方法</summary>
        public SelectType SelectType { get; set; }

        public void CopyTo(FinancingItemOutputCondition obj)
        {
            base.CopyTo(obj);
        }

        public new FinancingItemOutputCondition Clone()
        {
            FinancingItemOutputCondition clone = (FinancingItemOutputCondition)base.Clone();
            clone.FinancingItemIdList = new List<int>(this.FinancingItemIdList);
            return clone;
        }
    }
}
