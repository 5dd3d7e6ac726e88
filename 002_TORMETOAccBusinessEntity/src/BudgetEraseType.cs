/*
 * Scope of a budget erase: BudgetOnly is 0 and All is 1.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>消去区分</summary>
    public enum BudgetEraseType {

        /// <summary>予算額のみ</summary>
        [EnumFieldText("予算額のみ")]
        BudgetOnly = 0,

        /// <summary>すべて</summary>
        [EnumFieldText("すべて")]
        All,
        /// <summary>
        /// OnlyMonthly and ExcludesHeader equal BudgetOnly (0); IncludesHeader equals All (1).
        /// </summary>
        OnlyMonthly = BudgetOnly,
        // N910 の名前（別名）
        IncludesHeader = All,
        ExcludesHeader = BudgetOnly,
    }

}
