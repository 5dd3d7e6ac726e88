/*
 * Cell-name constants for the journal detail table. Each value is the same text as its name. Debit
 * (Dr) and credit (Cr) names come in matching pairs, so code can build or compare cell names on
 * either side with the same spelling.
 */
namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 仕訳明細の表のセル名です（借方・貸方の科目・補助・中科目・小科目・部門・税区分・金額・消費税額、摘要、番号）。
    /// </summary>
    public static class Cells
    {
        public const string DrKmkCode = "DrKmkCode";
        public const string DrHojoCode = "DrHojoCode";
        public const string DrCyuCode = "DrCyuCode";
        public const string DrShoCode = "DrShoCode";
        public const string DrBuCode = "DrBuCode";
        public const string DrTaxClassCode = "DrTaxClassCode";
        public const string DrMoney = "DrMoney";
        public const string DrTaxMoney = "DrTaxMoney";
        public const string CrKmkCode = "CrKmkCode";
        public const string CrHojoCode = "CrHojoCode";
        public const string CrCyuCode = "CrCyuCode";
        public const string CrShoCode = "CrShoCode";
        public const string CrBuCode = "CrBuCode";
        public const string CrTaxClassCode = "CrTaxClassCode";
        public const string CrMoney = "CrMoney";
        public const string CrTaxMoney = "CrTaxMoney";
        /// <summary>
        /// The remark and number cells have no Dr or Cr prefix because a line has one of each, not
        /// one per side.
        /// </summary>
        public const string RemCode = "RemCode";
        public const string RemText = "RemText";
        public const string Number1 = "Number1";
        public const string Number2 = "Number2";
    }
}
