/*
 * A right-aligned amount box. Key presses are filtered to digits, a point and a leading minus when
 * allowed. A key is also refused if it would push the integer part past the digit limit. On
 * validating, text that does not parse or falls outside MinLimit..MaxLimit cancels leaving the
 * box. Thousands separators are removed on entering, so editing sees plain digits, and are put
 * back on leaving. Money parses the text with the invariant culture after dropping commas.
 * BackupText, RestoreText and IsTextModified all work against one saved snapshot.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// 金額の入力。数字（AllowMinus なら負号も）だけを受け付け、整数部は Digit 桁（負なら MinusDigit 桁）まで、
    /// MinLimit～MaxLimit の外は確定させない。フォーカスを離れると 3 桁区切りで表示する。
    /// </summary>
    [DefaultEvent("TextChanged")]
    public class TormetoMoneyBox : TormetoTextBox
    {
        public TormetoMoneyBox()
        {
            TextAlign = HorizontalAlignment.Right;
            // The IME is turned off, so typed characters reach OnKeyPress one by one for
            // filtering.
            ImeMode = ImeMode.Disable;
        }

        /// <summary>負の数を入力できる</summary>
        [DefaultValue(false)]
        public bool AllowMinus { get; set; }

        /// <summary>整数部の桁数（0 は制限なし）</summary>
        [DefaultValue(0)]
        public int Digit { get; set; }

        /// <summary>負の数の整数部の桁数（0 は Digit）</summary>
        [DefaultValue(0)]
        public int MinusDigit { get; set; }

        /// <summary>3 桁区切りで表示する</summary>
        [DefaultValue(true)]
        public bool FormatComma { get; set; } = true;

        public decimal MaxLimit { get; set; } = decimal.MaxValue;

        public decimal MinLimit { get; set; } = decimal.MinValue;

        /// <summary>桁が埋まったら次へ移る</summary>
        [DefaultValue(false)]
        public bool AutoMoveFocus { get; set; }

        /// <summary>上下キーで前後へ移る</summary>
        [DefaultValue(false)]
        public bool AutoMoveFocusUpDown { get; set; }

        /// <summary>クリックで全選択する</summary>
        [DefaultValue(false)]
        public bool ClickSelectAll { get; set; }

        /// <summary>
        /// Snapshot set by BackupText; it starts empty, so any non-empty text counts as modified
        /// until BackupText is called.
        /// </summary>
        private string m_BackupText = string.Empty;

        /// <summary>いまの文字を覚える</summary>
        public void BackupText()
        {
            m_BackupText = Text;
        }

        /// <summary>覚えた文字に戻す</summary>
        public void RestoreText()
        {
            Text = m_BackupText;
        }

        /// <summary>覚えた文字から変わったか</summary>
        [Browsable(false)]
        public bool IsTextModified
        {
            get { return Text != m_BackupText; }
        }

        /// <summary>金額（空は 0）</summary>
        [Browsable(false)]
        public decimal Money
        {
            get
            {
                decimal value;
                // Unparseable text, including empty text or a lone minus, yields 0 instead of
                // throwing.
                return decimal.TryParse(Text.Replace(",", string.Empty), NumberStyles.Number, CultureInfo.InvariantCulture, out value) ? value : 0m;
            }
            set { Text = Format(value); }
        }

        public override object CellValue
        {
            // Empty text becomes null rather than 0, so a table cell can tell a blank from zero.
            get { return string.IsNullOrEmpty(Text) ? (object)null : Money; }
            set
            {
                if (value == null)
                {
                    Text = string.Empty;
                }
                else
                {
                    Money = Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                }
            }
        }

        private string Format(decimal value)
        {
            // Commas are used only while unfocused, matching the plain text used during editing;
            // 1234567.5 shows as 1,234,567.5 unfocused and 1234567.5 focused.
            return FormatComma && !Focused ? value.ToString("#,0.##########", CultureInfo.InvariantCulture) : value.ToString("0.##########", CultureInfo.InvariantCulture);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar))
            {
                // A minus is accepted only at the very start and only if the text left outside the
                // selection has none yet.
                bool minus = e.KeyChar == '-' && AllowMinus && SelectionStart == 0 && !Text.Remove(SelectionStart, SelectionLength).Contains("-");
                if (!char.IsDigit(e.KeyChar) && !minus && e.KeyChar != '.')
                {
                    e.Handled = true;
                    return;
                }
                // Builds the text as it would read after this key, without commas, so the digit
                // count ignores separators and includes replaced selections.
                string next = Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, e.KeyChar.ToString()).Replace(",", string.Empty);
                bool negative = next.StartsWith("-");
                // Example: with Digit 5, typing a sixth digit onto 12345 gives six integer digits
                // and the key is dropped; with MinusDigit 3, -123 refuses a fourth digit.
                int digits = next.TrimStart('-').Split('.')[0].Length;
                int limit = negative && MinusDigit > 0 ? MinusDigit : Digit;
                if (limit > 0 && digits > limit)
                {
                    e.Handled = true;
                    return;
                }
            }
            // Control characters such as Backspace skip every check.
            base.OnKeyPress(e);
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (FormatComma && Text.Length > 0)
            {
                Text = Text.Replace(",", string.Empty);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (ClickSelectAll)
            {
                SelectAll();
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (AutoMoveFocusUpDown && (keyData == Keys.Up || keyData == Keys.Down) && Parent != null)
            {
                // Up moves to the previous and Down to the next tab stop in the parent, wrapping
                // at the ends; returning true consumes the key.
                Parent.SelectNextControl(this, keyData == Keys.Down, true, true, true);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            string plain = Text.Replace(",", string.Empty).Trim();
            if (plain.Length > 0)
            {
                decimal value;
                // Empty text always passes; a bad value keeps focus and is selected so it can be
                // retyped.
                if (!decimal.TryParse(plain, NumberStyles.Number, CultureInfo.InvariantCulture, out value) || value > MaxLimit || value < MinLimit)
                {
                    e.Cancel = true;
                    SelectAll();
                    return;
                }
            }
            base.OnValidating(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            string plain = Text.Replace(",", string.Empty).Trim();
            decimal value;
            if (FormatComma && plain.Length > 0 && decimal.TryParse(plain, NumberStyles.Number, CultureInfo.InvariantCulture, out value))
            {
                // The text is reformatted through decimal, so 0012345 becomes 12,345 and the
                // display is always normalised.
                Text = value.ToString("#,0.##########", CultureInfo.InvariantCulture);
            }
        }
    }
}
