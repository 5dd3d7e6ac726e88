/*
 * Gives the debit-side names through IDrCrDefine, so shared grid code can work on debit cells
 * without naming them directly. Each value is CrDefineClass's value with Dr in place of Cr, and
 * the headings say 借方 instead of 貸方. Any name added to one class needs its twin in the other.
 */
namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 仕訳明細の借方側の列名と見出しです。列名は明細テーブルの借方列の名前（Dr～）と一致します。
    /// </summary>
    public class DrDefineClass : IDrCrDefine
    {
        public string ColumnNameKmk { get { return "DrKmk"; } }
        public string ColumnNameTax { get { return "DrTax"; } }
        public string BodyKmkCodeName { get { return "DrKmkCode"; } }
        public string BodyKmkTextName { get { return "DrKmkText"; } }
        public string BodyHojoCodeName { get { return "DrHojoCode"; } }
        public string BodyHojoTextName { get { return "DrHojoText"; } }
        public string BodyCyuCodeName { get { return "DrCyuCode"; } }
        public string BodyCyuTextName { get { return "DrCyuText"; } }
        public string BodyShoCodeName { get { return "DrShoCode"; } }
        public string BodyShoTextName { get { return "DrShoText"; } }
        public string BodyBuCodeName { get { return "DrBuCode"; } }
        public string BodyBuTextName { get { return "DrBuText"; } }
        public string BodyTaxClassCodeName { get { return "DrTaxClassCode"; } }
        /// <summary>
        /// Ends in "Name", unlike the other text columns, so it matches the detail table's tax
        /// class name column.
        /// </summary>
        public string BodyTaxClassTextName { get { return "DrTaxClassName"; } }
        public string BodyMoneyName { get { return "DrMoney"; } }
        public string BodyTaxMoneyName { get { return "DrTaxMoney"; } }
        public string BodyTaxCalcModeName { get { return "DrTaxCalcMode"; } }
        public string KmkText { get { return "借方科目"; } }
        public string KmkAndBuText { get { return "借方科目／部門"; } }
        /// <summary>
        /// This is the grid column ("DrMoneyColumn"), distinct from the detail cell "DrMoney" given
        /// by BodyMoneyName.
        /// </summary>
        public string ColumnNameMoney { get { return "DrMoneyColumn"; } }
        public string ColumnNameTotalMoney { get { return "DrTotalMoney"; } }
        public string FooterTotalName { get { return "DrTotal"; } }
        public string BodyPercentName { get { return "DrPercent"; } }
        public string PercentSymbolName { get { return "DrPercentSymbol"; } }
        public string MoneyText { get { return "借方金額"; } }
    }
}
