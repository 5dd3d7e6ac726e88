using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 集約区分
    /// </summary>
    public enum CombinationResultClass {

        /// <summary>期首残高</summary>
        [EnumFieldText("期首残高")]
        Zan = 0,

        /// <summary>発生残高</summary>
        [EnumFieldText("発生残高")]
        Journal = 1,

        /// <summary>過年度実績</summary>
        [EnumFieldText("過年度実績")]
        PastZan = 2,

        /// <summary>当初予算</summary>
        [EnumFieldText("当初予算")]
        BudgetYearFirst = 3,

        /// <summary>補正予算</summary>
        [EnumFieldText("補正予算")]
        BudgetYearRevision = 4,

        /// <summary>流用予算</summary>
        [EnumFieldText("流用予算")]
        BudgetYearDivert = 5,

        /// <summary>次年度予算</summary>
        [EnumFieldText("次年度予算")]
        BudgetYearNext = 6,
    }

}
