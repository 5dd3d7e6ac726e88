/*
 * A number input that finalizes its text after successful validation and then raises Complete.
 * When AutoRestore is on, out-of-range text reverts during validation, before the base class
 * checks it. CompleteValue reverts out-of-range text again to the last finalized value and, when
 * ZeroSuppress is on, blanks zero. m_CompletedText carries that last finalized value between edits
 * and starts empty.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using TORMETO.Controls;

namespace TORMETO.Pelrinix.UIParts.PelrinixNumberBox
{
    /// <summary>
    /// 帳票の条件の数の入力です。入力を終えると値を仕上げ（範囲外は AutoRestore なら入力前の値に戻し、ZeroSuppress なら 0 を空欄にし）、Complete を起こします。
    /// </summary>
    public class PelrinixNumberBox : TormetoNumberBox
    {
        /// <summary>最後に仕上げた値</summary>
        private string m_CompletedText = string.Empty;

        /// <summary>0 を空欄で表すなら true</summary>
        [DefaultValue(true)]
        public bool ZeroSuppress { get; set; } = true;

        /// <summary>範囲外の入力を入力前の値に戻すなら true（false なら入力し直させます）</summary>
        [DefaultValue(false)]
        public bool AutoRestore { get; set; }

        /// <summary>入力を仕上げたときに起きます。</summary>
        public event EventHandler Complete;

        /// <summary>範囲外の入力は AutoRestore なら入力前の値に戻します。</summary>
        protected override void OnValidating(CancelEventArgs e)
        {
            // Reverting before base.OnValidating means the base validation and its handlers see
            // the restored text, not the rejected input.
            if (this.AutoRestore && !this.IsInRange(this.Text))
            {
                this.Text = this.m_CompletedText;
            }
            base.OnValidating(e);
        }

        /// <summary>入力を仕上げます。</summary>
        protected override void OnValidated(EventArgs e)
        {
            // The base runs first, so Validated subscribers see the text before finalizing, and
            // Complete fires only after it.
            base.OnValidated(e);
            this.CompleteValue();
        }

        /// <summary>
        /// 入力中の値を仕上げます（範囲外は最後に仕上げた値に戻し、ZeroSuppress なら 0 を空欄にします）。
        /// </summary>
        public void CompleteValue()
        {
            // This check runs whether or not AutoRestore is on, so out-of-range text that reaches
            // this point is reverted either way.
            if (!this.IsInRange(this.Text))
            {
                this.Text = this.m_CompletedText;
            }
            decimal value;
            // Example: "0" or "0.00" becomes empty when ZeroSuppress is on; "00a" fails to parse
            // and is kept.
            if (this.ZeroSuppress && decimal.TryParse(this.Text, NumberStyles.Number, CultureInfo.InvariantCulture, out value) && value == 0m)
            {
                this.Text = string.Empty;
            }
            // The stored text is taken after blanking, so a later revert restores the empty
            // display, not "0".
            this.m_CompletedText = this.Text;
            if (this.Complete != null)
            {
                this.Complete(this, EventArgs.Empty);
            }
        }

        private bool IsInRange(string text)
        {
            decimal value;
            // With Min 0 and Max 100: "" and "abc" count as in range, while "150" and "-1" do not;
            // only text that parses is checked against the limits.
            return text.Length == 0 || !decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out value) ||
                (this.MinLimit <= value && value <= this.MaxLimit);
        }
    }
}
