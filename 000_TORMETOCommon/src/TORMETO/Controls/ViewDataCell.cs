/*
 * Wraps one table cell value and turns it into text. The display path hands formatting to
 * TormetoView.FormatValue, and the other path converts the raw value with the current culture.
 */
namespace TORMETO.Controls
{
    /// <summary>
    /// 表のセルの値。セルの定義と書式で表示の文字にする。
    /// </summary>
    public class ViewDataCell
    {
        public ViewDataCell(object value)
        {
            Value = value;
        }

        /// <summary>セルの値</summary>
        public object Value { get; private set; }

        /// <summary>
        /// 表示の文字。display のとき cellStyle の書式・セルの 3 桁区切りで整え、そうでなければ値をそのまま文字にする。
        /// </summary>
        public string ToString(TormetoCell cell, TormetoCellStyle cellStyle, bool display)
        {
            if (!display)
            {
                // A null value gives an empty string rather than null.
                return Value == null ? string.Empty : System.Convert.ToString(Value, System.Globalization.CultureInfo.CurrentCulture);
            }
            // An explicit cellStyle wins; otherwise the cell's own CellStyle is used, and null is
            // passed when the cell is null too.
            return TormetoView.FormatValue(cell, cellStyle ?? (cell == null ? null : cell.CellStyle), Value);
        }

        public override string ToString()
        {
            return ToString(null, null, false);
        }
    }
}
