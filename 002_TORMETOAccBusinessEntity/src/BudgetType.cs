using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 予算の種類
    /// </summary>
    public enum BudgetType
    {
        /// <summary>予算1</summary>
        [EnumFieldText("予算1")]
        BudgetTypeA01 = 1,

        /// <summary>予算2</summary>
        [EnumFieldText("予算2")]
        BudgetTypeA02 = 2,

        /// <summary>予算3</summary>
        [EnumFieldText("予算3")]
        BudgetTypeA03 = 3,

        /// <summary>予算4</summary>
        [EnumFieldText("予算4")]
        BudgetTypeA04 = 4,

        /// <summary>予算5</summary>
        [EnumFieldText("予算5")]
        BudgetTypeA05 = 5,

        /// <summary>予算6</summary>
        [EnumFieldText("予算6")]
        BudgetTypeA06 = 6,

        /// <summary>予算7</summary>
        [EnumFieldText("予算7")]
        BudgetTypeA07 = 7,

        /// <summary>予算8</summary>
        [EnumFieldText("予算8")]
        BudgetTypeA08 = 8,
    }
}
