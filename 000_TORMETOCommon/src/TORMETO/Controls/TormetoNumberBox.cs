/*
 * A right-aligned number box that accepts only digits and, when DecimalDigit allows, one decimal
 * point. OnKeyPress builds the text a key would produce and rejects the key if the integer part
 * exceeds IntegerDigit or the fraction exceeds DecimalDigit. OnValidating keeps the focus while
 * the parsed value lies outside MinLimit to MaxLimit. CellValue converts between the text and
 * TableType.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// 数の入力（数字だけ、整数部は IntegerDigit 桁まで）
    /// </summary>
    [DefaultEvent("TextChanged")]
    public partial class TormetoNumberBox : TormetoTextBox
    {
        public TormetoNumberBox()
        {
            TextAlign = HorizontalAlignment.Right;
            // With the IME off, characters arrive as key presses that OnKeyPress can filter.
            ImeMode = ImeMode.Disable;
        }

        /// <summary>整数部の桁数（0 は制限なし）</summary>
        [DefaultValue((short)0)]
        public short IntegerDigit { get; set; }

        /// <summary>値の型（CellValue の型）</summary>
        [DefaultValue(null)]
        public Type TableType { get; set; }

        public decimal MaxLimit { get; set; } = decimal.MaxValue;

        public decimal MinLimit { get; set; } = decimal.MinValue;

        /// <summary>電卓のボタンを出す</summary>
        [DefaultValue(false)]
        public bool ShowCalculator { get; set; }

        protected override void OnValidating(CancelEventArgs e)
        {
            decimal value;
            // Empty or unparsable text passes; only a number outside the limits cancels validation
            // and selects the whole text for retyping. Parsing is invariant, so the point is
            // always '.'.
            if (Text.Length > 0 && decimal.TryParse(Text, NumberStyles.Number, CultureInfo.InvariantCulture, out value) && (value > MaxLimit || value < MinLimit))
            {
                e.Cancel = true;
                SelectAll();
                return;
            }
            base.OnValidating(e);
        }

        /// <summary>表示の文字列</summary>
        public string NumberText
        {
            get { return Text; }
            set { Text = value; }
        }

        public override object CellValue
        {
            get
            {
                // With no type, or string, the raw text is the value.
                if (TableType == null || TableType == typeof(string))
                {
                    return Text;
                }
                decimal value;
                if (!decimal.TryParse(Text, NumberStyles.Number, CultureInfo.InvariantCulture, out value))
                {
                    // Empty or unparsable text gives null.
                    return null;
                }
                return Convert.ChangeType(value, TableType, CultureInfo.InvariantCulture);
            }
            // Null becomes an empty box; other values are written in invariant format, so decimals
            // use '.'.
            set { Text = value == null ? string.Empty : Convert.ToString(value, CultureInfo.InvariantCulture); }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Control characters such as Backspace pass unfiltered; a minus sign is not a digit
            // and is rejected below.
            if (!char.IsControl(e.KeyChar))
            {
                if (!char.IsDigit(e.KeyChar) && !this.IsDecimalPointAllowed(e.KeyChar))
                {
                    e.Handled = true;
                    return;
                }
                // The text as it would be if the key replaced the current selection.
                string next = Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, e.KeyChar.ToString());
                // Example: IntegerDigit 3, text "123", caret at the end: typing "4" gives "1234",
                // whose integer part has 4 digits, so the key is dropped.
                if (IntegerDigit > 0 && next.Split('.')[0].Length > IntegerDigit || !this.FitsDecimalDigit(next))
                {
                    e.Handled = true;
                    return;
                }
            }
            base.OnKeyPress(e);
        }
    }
}
