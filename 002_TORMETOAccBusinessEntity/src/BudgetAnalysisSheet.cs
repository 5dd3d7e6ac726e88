using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {

    /// <summary>予算分析表</summary>
    public enum BudgetAnalysisSheet {
        /// <summary>当年度予算</summary>
        [EnumFieldText("当年度予算")]
        Current = 0,

        /// <summary>次年度予算</summary>
        [EnumFieldText("次年度予算")]
        Next = 1,

        /// <summary>当年度予算残</summary>
        [EnumFieldText("当年度予算残")]
        CurrentZan = 2,
    }

}
