namespace TORMETO.Acc.BusinessEntity
{
    using System;
    using TORMETO.BaseFramework;

    /// <summary>
    /// 予算/残高集計結果部品を表します。
    /// </summary>
    [Serializable]
    public class BEBudgetBalance : BusinessEntityBase, IBusinessEntityBase {
        #region プロパティー

        /// <summary>
        /// [貸]<para>集計日付を取得または設定します。</para>
        /// </summary>
        public IntDate ToDate { get; set; }

        /// <summary>
        /// [貸]<para>伝票区分を取得または設定します。</para>
        /// </summary>
        public JournalClass JournalClassTo { get; set; }

        /// <summary>
        /// The Dr-prefixed members describe the debit side and the Cr-prefixed members the credit
        /// side, each with its own account, department and money fields.
        /// </summary>
        public int MgrId { get; set; }

        public MasterLockType DrKmkLockType { get; set; }

        public bool DrCalc { get; set; }

        /// <summary>
        /// 主科目IDを取得または設定します。
        /// </summary>
        public int DrKmkId { get; set; }

        /// <summary>
        /// 補助科目IDを取得または設定します。
        /// </summary>
        public int DrCyuId { get; set; }

        /// <summary>
        /// 小科目IDを取得または設定します。
        /// </summary>
        public int DrShoId { get; set; }

        /// <summary>
        /// 部門IDを取得または設定します。
        /// </summary>
        public int DrBuId { get; set; }

        /// <summary>
        /// 予算累積を取得または設定します。
        /// </summary>
        public decimal DrBudgetMoney { get; set; }

        /// <summary>
        /// 金額累積を取得または設定します。
        /// </summary>
        public decimal DrMoney { get; set; }

        /// <summary>
        /// 予算残を取得または設定します。
        /// </summary>
        public decimal DrBudgetBalance { get; set; }

        public decimal DrRequestMoney { get; set; }

        public MasterLockType CrKmkLockType { get; set; }

        public bool CrCalc { get; set; }

        /// <summary>
        /// 主科目IDを取得または設定します。
        /// </summary>
        public int CrKmkId { get; set; }

        /// <summary>
        /// 補助科目IDを取得または設定します。
        /// </summary>
        public int CrCyuId { get; set; }

        /// <summary>
        /// 小科目IDを取得または設定します。
        /// </summary>
        public int CrShoId { get; set; }

        /// <summary>
        /// 部門IDを取得または設定します。
        /// </summary>
        public int CrBuId { get; set; }

        /// <summary>
        /// 予算累積を取得または設定します。
        /// </summary>
        public decimal CrBudgetMoney { get; set; }

        /// <summary>
        /// 金額累積を取得または設定します。
        /// </summary>
        public decimal CrMoney { get; set; }

        /// <summary>
        /// 予算残を取得または設定します。
        /// </summary>
        public decimal CrBudgetBalance { get; set; }

        public decimal CrRequestMoney { get; set; }

        /// <summary>
        /// 部門IDを取得または設定します。
        /// </summary>
        public int BuId { get; set; }

        /// <summary>
        /// 予算累積を取得または設定します。
        /// </summary>
        public decimal BudgetMoney { get; set; }

        /// <summary>
        /// 金額累積を取得または設定します。
        /// </summary>
        public decimal Money { get; set; }

        /// <summary>
        /// 予算残を取得または設定します。
        /// </summary>
        public decimal BugetBalance { get; set; }

        /// <summary>
        /// 確定印刷を取得または設定します。
        /// </summary>
        public decimal MoneyInSlip { get; set; }

        /// <summary>
        /// 確定印刷を取得または設定します。
        /// </summary>
        public decimal BugetBalanceInSlip { get; set; }
        #endregion プロパティー

        #region メソッド

        /// <summary>
        /// IBusinessEntityBase.GetInvalidMessage() の実装です。
        /// </summary>
        public string GetInvalidMessage() {
            // There is never a validation message, to match Validate, which always passes.
            return string.Empty;
        }

        /// <summary>
        /// IBusinessEntityBase.Validate() の実装です。
        /// </summary>
        public bool Validate() {
            // Always true, so any combination of Dr and Cr values is accepted without checks.
            return true;
        }
        #endregion メソッド
    }
}
