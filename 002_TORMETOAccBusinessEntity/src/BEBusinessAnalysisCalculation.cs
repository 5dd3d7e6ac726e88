/*
 * Pairs a calculated money figure with its business analysis item definition; Join links each
 * calculation row to the item whose Id equals the row's own Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// BE経営分析(計算) 一件分
    /// </summary>
    [Serializable()]
    public class BEBusinessAnalysisCalculation : BusinessEntityBase, IBusinessEntityBase, ICloneable
    {
        [ToStringParameter]
        public int Id { get; set; }

        /// <summary>
        /// Not marked with ToStringParameter, unlike Id and Money.
        /// </summary>
        public MgrBuCondition MgrBuCondition { get; set; }

        [ToStringParameter]
        public decimal Money { get; set; }

        public BEBusinessAnalysisItem Item { get; set; }
        #region 入力check
        public string GetInvalidMessage() {
            return string.Empty;
        }
        public bool Validate() {
            return true;
        }
        #endregion 入力check

        #region 実装Method
        /// <summary>自分としてコピー、オブジェクト初期化</summary>
        public void CopyTo(BEBusinessAnalysisCalculation obj) {
            base.CopyTo(obj);
        }
        /// <summary>自分のコピー作成</summary>
        /// <returns>自分</returns>
        public new BEBusinessAnalysisCalculation Clone() {
            return (BEBusinessAnalysisCalculation)base.Clone();
        }
        #endregion 実装Method
    }

    public static class BEBusinessAnalysisCalculationExtension
    {
        public static void Join(this List<BEBusinessAnalysisCalculation> reportList, IList<BEBusinessAnalysisItem> itemList)
        {
            // A null row list is ignored, but a null item list still throws in ToDictionary.
            if (reportList == null) { return; }

            // Duplicate item Ids throw ArgumentException here.
            Dictionary<int, BEBusinessAnalysisItem> item_D = itemList.ToDictionary(k => k.Id);

            // One out variable is shared by every iteration; each TryGetValue writes it before it
            // is read.
            BEBusinessAnalysisItem item = null;
            reportList.ForEach(row => {
                // Rows with no matching item get BEBusinessAnalysisItem.Empty rather than null.
                row.Item = item_D.TryGetValue(row.Id, out item) ? item : BEBusinessAnalysisItem.Empty;
            });
        }
    }
}
