/*
 * Settings record for one accepted item; the defaults allow empty values, leave the numeric range
 * open at the decimal extremes and mark the item as not required (Zantei).
 */
namespace TORMETO.BaseFramework.TextFileTools
{
    /// <summary>
    /// 受け入れるテキスト ファイルの項目の仕様です。上限・下限を決めない数値は制限なしです。
    /// </summary>
    public class ItemSpec
    {
        public ItemSpec()
        {
            this.AllowEmpty = true;
            this.MaxValue = decimal.MaxValue;
            this.MinValue = decimal.MinValue;
            this.RequiredType = RequiredType.Zantei;
        }

        /// <summary>
        /// Name matched by the string indexer of ItemSpecCollection.
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>列番号（1 から）</summary>
        public int ColumnNumber { get; set; }

        /// <summary>
        /// Kind of item, such as text, number or a yyyyMMdd date.
        /// </summary>
        public TextItemType TextItemType { get; set; }

        public RequiredType RequiredType { get; set; }

        /// <summary>項目が合うべき正規表現（空は検証しない）</summary>
        public string RegexPattern { get; set; }

        /// <summary>最大の桁数（数値は整数部の桁数、0 は制限なし）</summary>
        public int MaxLength1 { get; set; }

        /// <summary>最小の桁数</summary>
        public int MinLength1 { get; set; }

        public bool AllowEmpty { get; set; }

        /// <summary>
        /// Off by default, so negative numbers are refused unless this is set.
        /// </summary>
        public bool AllowMinus { get; set; }

        public decimal MaxValue { get; set; }

        public decimal MinValue { get; set; }
    }
}
