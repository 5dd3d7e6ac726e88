/*
 * Adds options that apply to both range inputs: refusing negative numbers, comma formatting on
 * focus changes, and turning off decimals. The comma handlers are shared by both boxes and find
 * their box through sender. These options work through the same MinLimit and DecimalDigit values
 * that the main part of the class writes to each box.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace TORMETO.Pelrinix.UIParts.PelrinixNumberBox
{
    public partial class PelrinixRangeNumberBox
    {
        /// <summary>
        /// This starts as true, so negative input is allowed until the property is turned off.
        /// </summary>
        private bool m_AllowMinus = true;
        private bool m_FormatComma;

        /// <summary>負の数を入力できるなら true（false なら最小値を 0 にします）</summary>
        [DefaultValue(true)]
        public bool AllowMinus
        {
            get { return this.m_AllowMinus; }
            set
            {
                this.m_AllowMinus = value;
                // Turning this off raises a negative minimum to 0 on both boxes through the
                // MinLimit setter; turning it back on does not bring the old minimum back.
                if (!value && this.MinLimit < 0m)
                {
                    this.MinLimit = 0m;
                }
            }
        }

        /// <summary>入力欄を離れたとき、数を桁区切り（,）で表すなら true（入力中は区切りを外します）</summary>
        [DefaultValue(false)]
        public bool FormatComma
        {
            get { return this.m_FormatComma; }
            set
            {
                // Handlers are attached or detached only when the value actually changes, so
                // repeated sets never double or drop them.
                if (value && !this.m_FormatComma)
                {
                    foreach (PelrinixNumberBox box in new[] { this.m_From, this.m_To })
                    {
                        box.Enter += this.RemoveComma;
                        box.Leave += this.AddComma;
                    }
                }
                else if (!value && this.m_FormatComma)
                {
                    foreach (PelrinixNumberBox box in new[] { this.m_From, this.m_To })
                    {
                        box.Enter -= this.RemoveComma;
                        box.Leave -= this.AddComma;
                    }
                }
                this.m_FormatComma = value;
            }
        }

        /// <summary>小数部を入力できるなら true（false なら小数部の桁数を 0 にします）</summary>
        [DefaultValue(false)]
        public bool FormatDecimal
        {
            // Only the start box is read; the result is true when its DecimalDigit is above zero.
            get { return this.m_From.DecimalDigit > 0; }
            set
            {
                // Setting true changes nothing, so decimal digits come only from values set on the
                // boxes elsewhere.
                if (!value)
                {
                    this.m_From.DecimalDigit = 0;
                    this.m_To.DecimalDigit = 0;
                }
            }
        }

        /// <summary>負の数の整数部の桁数</summary>
        [DefaultValue((short)0)]
        public short MinusIntegerDigit { get; set; }

        private void RemoveComma(object sender, EventArgs e)
        {
            // The cast assumes the sender is one of the two inner boxes, which are the only
            // controls these handlers are attached to.
            PelrinixNumberBox box = (PelrinixNumberBox)sender;
            box.Text = box.Text.Replace(",", string.Empty);
        }

        private void AddComma(object sender, EventArgs e)
        {
            PelrinixNumberBox box = (PelrinixNumberBox)sender;
            decimal value;
            if (decimal.TryParse(box.Text, NumberStyles.Number, CultureInfo.InvariantCulture, out value))
            {
                // "#,0" has no fraction part, so 12345 shows as "12,345" and 1234.56 as "1,235";
                // text that does not parse is left as is.
                box.Text = value.ToString("#,0", CultureInfo.InvariantCulture);
            }
        }
    }
}
