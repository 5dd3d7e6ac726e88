/*
 * Holds one column cell of a business analysis row, keyed by ColumnNumber, with an optional value
 * and ratio to standard.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// BE経営分析 明細
    /// </summary>
    public class BEBusinessAnalysisReportItem : BusinessEntityBase, IBusinessEntityBase
	{
        [ToStringParameter]
        public int ColumnNumber { get; set; }
 
        /// <summary>
        /// Null means no value for this column, which is distinct from zero.
        /// </summary>
        [ToStringParameter]
        public decimal? Value { get; set; }

        /// <summary>
        /// Nullable like Value; nothing here derives it from Value or Standard.
        /// </summary>
        [ToStringParameter]
        public decimal? StandardRatio { get; set; }

        #region 入力check
        public string GetInvalidMessage()
        {
            return string.Empty;
        }
        /// <summary>
        /// Always true; this cell has no input rules.
        /// </summary>
        public bool Validate()
        {
            return true;
        }
        #endregion 入力check

        #region 実装Method
        /// <summary>自分としてコピー、オブジェクト初期化</summary>
        public void CopyTo(BEBusinessAnalysisReportItem obj)
        {
            base.CopyTo(obj);
        }
        /// <summary>自分のコピー作成</summary>
        /// <returns>自分</returns>
        public new BEBusinessAnalysisReportItem Clone()
        {
            return (BEBusinessAnalysisReportItem)base.Clone();
        }
        #endregion 実装Method
    }
}
