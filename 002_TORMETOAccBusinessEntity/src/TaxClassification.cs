/*
 * Classifies the tax treatment of an amount: standard, reduced, non-taxable, tax-free or out of
 * scope, plus codes for unspecified and tax-included. Every other member is an alias with the
 * value of one of these.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 税の分類
    /// </summary>
    public enum TaxClassification
    {
        /// <summary>標準税率</summary>
        [EnumFieldText("標準税率")]
        Standard = 0,

        /// <summary>軽減税率</summary>
        [EnumFieldText("軽減税率")]
        Lower = 1,

        /// <summary>非課税</summary>
        [EnumFieldText("非課税")]
        Exempt = 2,

        /// <summary>免税</summary>
        [EnumFieldText("免税")]
        FreeExport = 3,

        /// <summary>不課税</summary>
        [EnumFieldText("不課税")]
        OutSideScope = 4,
        // AI40 の名前（別名・別の版の値）
        Percentage = Standard, TaxIncluded = Standard, LowerRatePercentage = Lower, TaxIncludedReduce = Lower,
        /// <summary>
        /// Aliases are equal to their base value, so a switch cannot have case labels for both Free
        /// and Exempt.
        /// </summary>
        Free = Exempt, TaxExempt = Exempt, Export = FreeExport, ExportTaxFree = FreeExport,
        NonTax = OutSideScope, NonTaxable = OutSideScope, NotTaxable = OutSideScope,
        /// <summary>指定なし（標準税率として扱います）</summary>
        None = 3000, UnspecifiedTax = None,
        /// <summary>税込（標準税率）</summary>
        TaxAndPrice = 3001,
    }
}
