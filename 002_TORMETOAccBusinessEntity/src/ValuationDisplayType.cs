using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 評価勘定の表示方法
    /// </summary>
    public enum ValuationDisplayType
    {
        /// <summary>表示しない</summary>
        [EnumFieldText("表示しない")]
        None = 0,

        /// <summary>控除</summary>
        [EnumFieldText("控除")]
        Deduct = 1,

        /// <summary>加算</summary>
        [EnumFieldText("加算")]
        Add = 2,
    }
}
