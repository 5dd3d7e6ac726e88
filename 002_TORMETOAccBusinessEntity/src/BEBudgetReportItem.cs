/*
 * Holds one column of a budget-versus-actual report: budget, actual, their difference, composition
 * ratio and prior-year figures; none are computed here, so DiffMoney and the ratios hold whatever
 * the caller sets.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// BE予算実績表 明細
    /// </summary>
    [Serializable]
    public class BEBudgetReportItem : BusinessEntityBase, IBusinessEntityBase, ICloneable {
        //===========================================================================
        /// <summary>会計期間列番号</summary>
        public int ColumnNumber { get; set; }

        /// <summary>予算額</summary>
        public decimal BudgetMoney { get; set; }

        /// <summary>実績額</summary>
        public decimal ResultsMoney { get; set; }

        /// <summary>予算差異</summary>
        public decimal DiffMoney { get; set; }

        /// <summary>実績構成比</summary>
        public decimal Ratio { get; set; }

        /// <summary>前年実績額</summary>
        public decimal PreviousResultsMoney { get; set; }

        /// <summary>前年同期差異</summary>
        public decimal PreviousDiffMoney { get; set; }

        /// <summary>前年対比</summary>
        public decimal YearToYearComparison { get; set; }
        #region 入力check
        #region 自フォーム画面固有Check 画面から実装
        /// <summary>
        /// No input check exists for this row; always returns an empty message.
        /// </summary>
        public string GetInvalidMessage() {
            return string.Empty;
        }
        /// <summary>
        /// Always true, matching the empty message above.
        /// </summary>
        public bool Validate() {
            return true;
        }
        #endregion 入力check
        #endregion 自フォーム画面固有Check 画面から実装
        //===========================================================================
        #region 実装Method

        /// <summary>自分としてコピー、オブジェクト初期化</summary>
        public void CopyTo(BEBudgetReportItem obj) {
            // All copying is done by the base class.
            base.CopyTo(obj);
        }
        /// <summary>自分のコピー作成</summary>
        /// <returns>自分</returns>
        public new BEBudgetReportItem Clone() {
            // Narrows the base clone to this type; throws InvalidCastException if the base yields
            // a different runtime type.
            return (BEBudgetReportItem)base.Clone();
        }

        #endregion 実装Method
    }
}
