using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 対象指標タイプ
    /// </summary>
    public enum IndexType
    {
        /// <summary>なし</summary>
        [EnumFieldTextAttribute("指定なし")]
        None = 0,

        /// <summary>機能性</summary>
        [EnumFieldTextAttribute("機能性")]
        Functional = 1,

        /// <summary>収益性</summary>
        [EnumFieldTextAttribute("収益性")]
        Profitability = 2,
    }
}
