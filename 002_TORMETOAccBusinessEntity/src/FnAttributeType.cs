using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 資金繰り項目の属性
    /// </summary>
    public enum FnAttributeType
    {
        /// <summary>その他</summary>
        [EnumFieldText("その他")]
        Other = 0,

        /// <summary>収入</summary>
        [EnumFieldText("収入")]
        Income = 1,

        /// <summary>支出</summary>
        [EnumFieldText("支出")]
        Expenses = 2,
    }
}
