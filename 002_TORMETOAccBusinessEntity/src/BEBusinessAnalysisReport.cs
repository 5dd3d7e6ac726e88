/*
 * Holds one business analysis row: an Id, an optional standard value and its per-column items;
 * copy, clone and validation add nothing to the base behavior.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// BE経営分析
    /// </summary>
    [Serializable()]
    public class BEBusinessAnalysisReport : BusinessEntityBase, IBusinessEntityBase
	{
        [ToStringParameter]
        public int Id { get; set; }

        /// <summary>
        /// Nullable, so a row may have no standard.
        /// </summary>
        [ToStringParameter]
        public decimal? Standard { get; set; }

        /// <summary>
        /// Not initialized here; it stays null until a caller assigns a list.
        /// </summary>
        public List<BEBusinessAnalysisReportItem> ItemList { get; set; }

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
        public void CopyTo(BEBusinessAnalysisReport obj) {
            base.CopyTo(obj);
        }
        /// <summary>自分のコピー作成</summary>
        /// <returns>自分</returns>
        public new BEBusinessAnalysisReport Clone() {
            // The cast throws if the base clone is of another type.
            return (BEBusinessAnalysisReport)base.Clone();
        }
        #endregion 実装Method
    }
}
