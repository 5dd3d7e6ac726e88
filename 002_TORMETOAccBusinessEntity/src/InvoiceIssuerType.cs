/*
 * Invoice issuer classes 0–3: eligible, two ineligible cases that differ in transitional
 * treatment, and other; the text attribute is written with its full namespace because the file has
 * no using directive.
 */
namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 請求書発行業者区分
    /// </summary>
    public enum InvoiceIssuerType
    {
        /// <summary>適格</summary>
        [TORMETO.BaseFramework.EnumFieldTextAttribute("適格")]
        Eligible = 0,
        /// <summary>非適格(経過措置あり)</summary>
        [TORMETO.BaseFramework.EnumFieldTextAttribute("非適格(経過措置あり)")]
        IneligibleTransitionalApplicable = 1,
        /// <summary>非適格(経過措置なし)</summary>
        [TORMETO.BaseFramework.EnumFieldTextAttribute("非適格(経過措置なし)")]
        IneligibleTransitionalNotApplicable = 2,
        /// <summary>その他</summary>
        [TORMETO.BaseFramework.EnumFieldTextAttribute("その他")]
        Other = 3,
        InvoiceMatch = Eligible,
    }
}
