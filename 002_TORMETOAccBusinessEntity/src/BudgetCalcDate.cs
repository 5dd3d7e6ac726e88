using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>予算集計対象日区分</summary>
    public enum BudgetCalcDate {

        /// <summary>対象日付までを集計対象とする</summary>
        [EnumFieldText("対象日付まで")]
        TargetDate = 0,

        /// <summary>会計期間全体を集計対象とする</summary>
        [EnumFieldText("会計期間全体")]
        AccountingPeriod

    }

}
