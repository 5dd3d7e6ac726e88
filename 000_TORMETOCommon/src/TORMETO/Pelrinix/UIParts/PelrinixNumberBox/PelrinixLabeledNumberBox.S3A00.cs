/*
 * Adds decimal-digit control, comma formatting and a pass-through Validating2 event to the labeled
 * number box. With FormatComma on, commas are stripped when the inner box gains focus and grouping
 * is put back when it loses focus. The inner box's DecimalDigit also sets how many fraction digits
 * survive that reformatting.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using TORMETO.Controls;

namespace TORMETO.Pelrinix.UIParts.PelrinixNumberBox
{
    public partial class PelrinixLabeledNumberBox
    {
        private bool m_FormatComma;

        /// <summary>小数部の桁数（0 は小数なし）</summary>
        [DefaultValue((short)0)]
        public short DecimalDigit
        {
            get { return this.NumberBox.DecimalDigit; }
            set { this.NumberBox.DecimalDigit = value; }
        }

        /// <summary>入力欄を離れたとき、数を桁区切り（,）で表すなら true（入力中は区切りを外します）</summary>
        [DefaultValue(false)]
        public bool FormatComma
        {
            get { return this.m_FormatComma; }
            set
            {
                // Handlers are attached only on a false-to-true change and detached only on
                // true-to-false, so setting the same value twice never doubles or drops them.
                if (value && !this.m_FormatComma)
                {
                    this.NumberBox.Enter += this.RemoveComma;
                    this.NumberBox.Leave += this.AddComma;
                }
                else if (!value && this.m_FormatComma)
                {
                    this.NumberBox.Enter -= this.RemoveComma;
                    this.NumberBox.Leave -= this.AddComma;
                }
                this.m_FormatComma = value;
            }
        }

        /// <summary>入力の検証（入力欄の Validating2）</summary>
        public event EventHandler<ValidatingEventArgs> Validating2
        {
            // Subscriptions go straight onto the inner box's event, so this control keeps no list
            // of its own.
            add { this.NumberBox.Validating2 += value; }
            remove { this.NumberBox.Validating2 -= value; }
        }

        private void RemoveComma(object sender, EventArgs e)
        {
            // On entry, "1,234.5" becomes "1234.5" for editing.
            this.NumberBox.Text = this.NumberBox.Text.Replace(",", string.Empty);
        }

        private void AddComma(object sender, EventArgs e)
        {
            decimal value;
            // Text that does not parse is left as is, which includes an empty box.
            if (decimal.TryParse(this.NumberBox.Text, NumberStyles.Number, CultureInfo.InvariantCulture, out value))
            {
                // With DecimalDigit 2 the format is "#,0.##", so 1234.567 shows as "1,234.57".
                // With 0 it is "#,0." and TrimEnd removes any trailing point. Math.Max keeps a
                // negative digit count from reaching the string constructor, which would throw.
                this.NumberBox.Text = value.ToString("#,0." + new string('#', Math.Max((int)this.DecimalDigit, 0)), CultureInfo.InvariantCulture).TrimEnd('.');
            }
        }
    }
}
