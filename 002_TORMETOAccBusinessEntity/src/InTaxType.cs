using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 参考額の出力区分
    /// </summary>
    public enum InTaxType
    {
        /// <summary>参考金額を出力しない</summary>
        [EnumFieldTextAttribute("参考金額を出力しない")]
        NotOutput = 0,

        /// <summary>消費税額（参考）を出力する</summary>
        [EnumFieldTextAttribute("消費税額（参考）を出力する")]
        Tax = 1,

        /// <summary>税込金額（参考）を出力する</summary>
        [EnumFieldTextAttribute("税込金額（参考）を出力する")]
        InTax = 2,

        /// <summary>消費税額（Ｖ１２形式）を出力する</summary>
        [EnumFieldTextAttribute("消費税額（@V12形式@）を出力する")]
        TaxOld = 3
    }
}
