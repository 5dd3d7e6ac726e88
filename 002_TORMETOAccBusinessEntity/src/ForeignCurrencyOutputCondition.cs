/*
 * Output condition for foreign currencies: a selection mode and the chosen currency IDs. Clone
 * gives the copy its own ID list, so adding or removing IDs on one doesn't affect the other.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 外貨の出力指示（選択方法と選択した外貨の ID）です。
    /// </summary>
    [Serializable]
    public class ForeignCurrencyOutputCondition : BusinessEntityBase
    {
        public ForeignCurrencyOutputCondition()
        {
            // Starts empty; if the list is later set to null, Clone throws ArgumentNullException
            // from the List<int> constructor.
            this.ForeignCurrencyIdList = new List<int>();
        }

        /// <summary>選択した外貨の ID</summary>
        public List<int> ForeignCurrencyIdList { get; set; }

        /// <summary>選択方法</summary>
        public SelectType SelectType { get; set; }

        public void CopyTo(ForeignCurrencyOutputCondition obj)
        {
            base.CopyTo(obj);
        }

        public new ForeignCurrencyOutputCondition Clone()
        {
            ForeignCurrencyOutputCondition clone = (ForeignCurrencyOutputCondition)base.Clone();
            clone.ForeignCurrencyIdList = new List<int>(this.ForeignCurrencyIdList);
            return clone;
        }
    }
}
