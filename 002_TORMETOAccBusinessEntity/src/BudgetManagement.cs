using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 予算の管理単位
    /// </summary>
    public enum BudgetManagement
    {
        /// <summary>科目</summary>
        [EnumFieldText("科目")]
        Kmk = 0,

        /// <summary>補助科目</summary>
        [EnumFieldText("補助科目")]
        Hojo = 1,

        /// <summary>摘要</summary>
        [EnumFieldText("摘要")]
        Rem = 2,
    }
}
