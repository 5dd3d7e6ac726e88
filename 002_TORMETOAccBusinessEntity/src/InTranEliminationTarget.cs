using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 消去対象区分
    /// </summary>
    public enum InTranEliminationTarget
    {
        /// <summary>すべて</summary>
        [EnumFieldTextAttribute("すべて")]
        All = 0,
        /// <summary>仕訳・予算</summary>
        [EnumFieldTextAttribute("仕訳・予算")]
        JournalBudgetData = 1,
        /// <summary>調整データ</summary>
        [EnumFieldTextAttribute("調整データ")]
        AdjustedData = 2,
    }
}
