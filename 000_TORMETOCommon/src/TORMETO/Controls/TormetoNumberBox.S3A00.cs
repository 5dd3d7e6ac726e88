/*
 * Adds the decimal-place rules used by key filtering: one helper decides whether a typed point is
 * accepted, the other whether a candidate text keeps its fraction within DecimalDigit digits.
 */
using System.ComponentModel;

namespace TORMETO.Controls
{
    public partial class TormetoNumberBox
    {
        /// <summary>小数部の桁数（0 は小数なし：小数点を受け付けません）</summary>
        [DefaultValue((short)0)]
        public short DecimalDigit { get; set; }

        /// <summary>小数部を持てて、まだ小数点がない（選んでいる部分は置き換わる）なら、小数点を受け付けます。</summary>
        private bool IsDecimalPointAllowed(char c)
        {
            // Example: text "1.5" with ".5" selected leaves "1" once the selection is removed, so
            // a new point is accepted.
            return c == '.' && this.DecimalDigit > 0 && !this.Text.Remove(this.SelectionStart, this.SelectionLength).Contains(".");
        }

        /// <summary>小数部が DecimalDigit 桁までなら true（DecimalDigit が 0 の欄は小数点を打たせないだけで、ここでは見ません）</summary>
        private bool FitsDecimalDigit(string text)
        {
            int point = text.IndexOf('.');
            return point < 0 || this.DecimalDigit == 0 || text.Length - point - 1 <= this.DecimalDigit;
        }
    }
}
