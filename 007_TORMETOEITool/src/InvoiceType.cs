using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    /// <summary>
    /// 請求書の種類（UNCL1001）です。
    /// </summary>
    public enum InvoiceType
    {
        /// <summary>請求書</summary>
        [EnumFieldText("請求書")]
        [EnumTextElement("380")]
        CommercialInvoice = 0,
        /// <summary>仕入明細書</summary>
        [EnumFieldText("仕入明細書")]
        [EnumTextElement("389")]
        SelfBilling,
    }
}
