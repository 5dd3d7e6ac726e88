/*
 * Holds the budget and actual amount of one month column, plus a stored month-on-month
 * IncreaseRatio. The budget-actual difference and the achievement ratio are computed on every read
 * rather than stored, so they always follow the current Budget and Money. Validation always
 * succeeds, and copying and cloning go through the base entity.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 月次推移表項目
    /// </summary>
    [Serializable]
    public class BETrialBalanceMonthlyItem : BusinessEntityBase
    {
        #region プロパティ
        /// <summary>
        /// 予算額
        /// </summary>
        public Decimal Budget { get; set; }

        /// <summary>
        /// 金額
        /// </summary>
        [ToStringParameter]
        public Decimal Money { get; set; }

        /// <summary>
        /// 前月比率
        /// </summary>
        [ToStringParameter]
        public Decimal IncreaseRatio { get; set; }

        /// <summary>
        /// 予算と実績の差
        /// </summary>
        [ToStringParameter]
        public Decimal Difference
        {
            get
            {
                // Budget minus actual: a budget of 500 with 420 spent gives 80, and overspending
                // turns the value negative.
                return this.Budget - this.Money;
            }
        }

        /// <summary>
        /// 割合
        /// </summary>
        [ToStringParameter]
        public Decimal Ratio
        {
            get
            {
                // A zero budget would divide by zero, so the ratio is reported as 0.
                if (this.Budget == Decimal.Zero)
                {
                    return Decimal.Zero;
                }

                // Actual as a percentage of budget, rounded to Digits (2) places. For example, 420
                // against 500 gives 84.00.
                return Tool.RoundOff((this.Money / this.Budget) * 100, TrialBalanceMonthlyTool.Digits);
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BETrialBalanceMonthlyItem() { }
        #endregion

        #region メソッド
        /// <summary>
        /// Entityにて発生したException情報を取得する
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            return string.Empty;
        }

        /// <summary>
        /// Entityにて発生したException情報を取得する
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            return true;
        }

        /// <summary>
        /// 指定したEntityのプロパティに情報をコピーする
        /// </summary>
        /// <param name="obj">コピー先となるBusinessEntityBase</param>
        public void CopyTo(BETrialBalanceMonthlyItem obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// Object.MemberwiseCloneをこのクラス用に変換
        /// </summary>
        /// <remarks>シャローコピーです</remarks>
        public new BETrialBalanceMonthlyItem Clone()
        {
            // Shallow clone through the base class.
            return (BETrialBalanceMonthlyItem)base.Clone();
        }
        #endregion
    }
}
