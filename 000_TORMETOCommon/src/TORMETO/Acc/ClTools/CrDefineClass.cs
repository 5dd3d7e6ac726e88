/*
 * Gives the credit-side names through IDrCrDefine. Shared grid code can then handle either side by
 * taking one of the two classes instead of branching on debit or credit. Every string is the
 * DrDefineClass counterpart with Cr in place of Dr, except that the headings say 貸方 instead of 借方.
 */
namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 仕訳明細の貸方側の列名と見出しです。列名は明細テーブルの貸方列の名前（Cr～）と一致します。
    /// </summary>
    public class CrDefineClass : IDrCrDefine
    {
        public string ColumnNameKmk { get { return "CrKmk"; } }
        public string ColumnNameTax { get { return "CrTax"; } }
        public string BodyKmkCodeName { get { return "CrKmkCode"; } }
        public string BodyKmkTextName { get { return "CrKmkText"; } }
        public string BodyHojoCodeName { get { return "CrHojoCode"; } }
        public string BodyHojoTextName { get { return "CrHojoText"; } }
        public string BodyCyuCodeName { get { return "CrCyuCode"; } }
        public string BodyCyuTextName { get { return "CrCyuText"; } }
        public string BodyShoCodeName { get { return "CrShoCode"; } }
        public string BodyShoTextName { get { return "CrShoText"; } }
        public string BodyBuCodeName { get { return "CrBuCode"; } }
        public string BodyBuTextName { get { return "CrBuText"; } }
        public string BodyTaxClassCodeName { get { return "CrTaxClassCode"; } }
        /// <summary>
        /// The tax class text column ends in "Name", not "Text" like the other text columns, so it
        /// must match the detail table's actual column name.
        /// </summary>
        public string BodyTaxClassTextName { get { return "CrTaxClassName"; } }
        public string BodyMoneyName { get { return "CrMoney"; } }
        public string BodyTaxMoneyName { get { return "CrTaxMoney"; } }
        public string BodyTaxCalcModeName { get { return "CrTaxCalcMode"; } }
        public string KmkText { get { return "貸方科目"; } }
        public string KmkAndBuText { get { return "貸方科目／部門"; } }
        /// <summary>
        /// "CrMoneyColumn" is the grid column name, and "CrMoney" (BodyMoneyName) is the detail
        /// cell. The two must not be swapped.
        /// </summary>
        public string ColumnNameMoney { get { return "CrMoneyColumn"; } }
        public string ColumnNameTotalMoney { get { return "CrTotalMoney"; } }
        public string FooterTotalName { get { return "CrTotal"; } }
        public string BodyPercentName { get { return "CrPercent"; } }
        public string PercentSymbolName { get { return "CrPercentSymbol"; } }
        public string MoneyText { get { return "貸方金額"; } }
    }
}
