using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 収入科目コードタイプ
    /// </summary>
    [System.Flags]
    public enum IncomeTypeFlags
    {
        /// <summary>なし</summary>
        None = 0x0,

        /// <summary>事業収入科目</summary>
        Sales = 0x1,

        /// <summary>農業収入科目</summary>
        Agriculture = 0x2,

        /// <summary>一般収入科目</summary>
        Other = 0x4,

        /// <summary>農地譲渡収入科目</summary>
        Immobilia = 0x8
    }
}
