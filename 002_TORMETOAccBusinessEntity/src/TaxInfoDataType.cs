using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 消費税情報の値の種類
    /// </summary>
    public enum TaxInfoDataType
    {
        /// <summary>数値</summary>
        [EnumFieldText("数値")]
        Numeric = 0,

        /// <summary>金額</summary>
        [EnumFieldText("金額")]
        Money = 1,

        /// <summary>文字列</summary>
        [EnumFieldText("文字列")]
        Text = 2,
    }
}
