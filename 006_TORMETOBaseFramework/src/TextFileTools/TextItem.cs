/*
 * One item of a read line, holding its raw text and its schema; validation goes through the
 * schema, and the Convert methods strip half-width and full-width spaces before parsing with the
 * invariant culture.
 */
using System.Globalization;

namespace TORMETO.BaseFramework.TextFileTools
{
    /// <summary>
    /// 読み込んだ行の 1 項目です。
    /// </summary>
    public class TextItem
    {
        /// <summary>
        /// Half-width space and ideographic (full-width) space, the padding of fixed-length fields.
        /// </summary>
        private static readonly char[] s_Padding = { ' ', '\u3000' };

        public TextItem(TextItemSchema schema, string text)
        {
            this.Schema = schema;
            // Null text becomes empty, so validation and conversion never see null.
            this.Text = text ?? string.Empty;
        }

        public TextItemSchema Schema { get; private set; }

        /// <summary>読み込んだままの文字列</summary>
        public string Text { get; private set; }

        /// <summary>項目スキーマの検証にかけ、通ったとき true を返します。</summary>
        public bool ValidateText()
        {
            return this.Schema.ValidateTextItem(this.Text);
        }

        /// <summary>後ろの埋め草の空白を除いた文字列を返します。</summary>
        public string ConvertToString()
        {
            // Only trailing padding is removed, keeping leading spaces that may belong to the
            // value.
            return this.Text.TrimEnd(s_Padding);
        }

        public short ConvertToInt16()
        {
            // Only a leading sign is allowed, so '1,000' or '1.0' throws FormatException, and
            // values outside the short range throw OverflowException.
            return short.Parse(this.Text.Trim(s_Padding), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
        }

        /// <summary>数値にできないときは defaultValue を返します。</summary>
        public short ConvertToInt16(short defaultValue)
        {
            short value;
            return short.TryParse(this.Text.Trim(s_Padding), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        public int ConvertToInt32()
        {
            return int.Parse(this.Text.Trim(s_Padding), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
        }

        /// <summary>数値にできないときは defaultValue を返します。</summary>
        public int ConvertToInt32(int defaultValue)
        {
            int value;
            return int.TryParse(this.Text.Trim(s_Padding), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        public decimal ConvertToDecimal()
        {
            // NumberStyles.Number accepts thousands separators and a decimal point, so '1,234.5'
            // gives 1234.5, unlike the integer conversions.
            return decimal.Parse(this.Text.Trim(s_Padding), NumberStyles.Number, CultureInfo.InvariantCulture);
        }

        /// <summary>数値にできないときは defaultValue を返します。</summary>
        public decimal ConvertToDecimal(decimal defaultValue)
        {
            decimal value;
            return decimal.TryParse(this.Text.Trim(s_Padding), NumberStyles.Number, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }
    }
}
