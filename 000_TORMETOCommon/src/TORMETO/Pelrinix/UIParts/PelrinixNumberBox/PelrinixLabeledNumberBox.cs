/*
 * A labeled number input that finalizes the value each time the inner box passes validation. An
 * out-of-range number reverts to the last finalized text, and when ZeroSuppress is on, zero
 * becomes blank. m_CompletedText holds that last finalized text and starts empty, so if the first
 * finalized entry is out of range, the box is cleared. Text changes in the inner box are re-raised
 * as NumTextChanged with this control as sender.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using TORMETO.Controls;

namespace TORMETO.Pelrinix.UIParts.PelrinixNumberBox
{
    /// <summary>
    /// 見出し付きの帳票の条件の数の入力です。入力を終えると値を仕上げます（範囲外は入力前の値に戻し、ZeroSuppress なら 0 を空欄にします）。
    /// </summary>
    public partial class PelrinixLabeledNumberBox : TormetoLabeledNumberBox
    {
        private string m_CompletedText = string.Empty;

        /// <summary>コンストラクタ</summary>
        public PelrinixLabeledNumberBox()
        {
            // Validated fires only after validation succeeds, so finalizing happens on leaving the
            // box, not on each keystroke.
            this.NumberBox.Validated += (sender, e) => this.CompleteValue();
            this.NumberBox.TextChanged += (sender, e) =>
            {
                if (this.NumTextChanged != null)
                {
                    this.NumTextChanged(this, EventArgs.Empty);
                }
            };
        }

        /// <summary>入力欄に入ったときに状態バーに出す案内</summary>
        public string StatusMsg { get; set; }

        /// <summary>プログラム名（メッセージの見出し）</summary>
        public string ProgramName { get; set; }

        /// <summary>0 を空欄で表すなら true</summary>
        [DefaultValue(true)]
        public bool ZeroSuppress { get; set; } = true;

        /// <summary>入力できる最小値</summary>
        public decimal MinLimit
        {
            get { return this.NumberBox.MinLimit; }
            set { this.NumberBox.MinLimit = value; }
        }

        /// <summary>入力の文字が変わったときに起きます。</summary>
        public event EventHandler NumTextChanged;

        /// <summary>
        /// 入力中の値を仕上げます（範囲外は最後に仕上げた値に戻し、ZeroSuppress なら 0 を空欄にします）。
        /// </summary>
        public void CompleteValue()
        {
            decimal value;
            bool isNumber = decimal.TryParse(this.NumberText, NumberStyles.Number, CultureInfo.InvariantCulture, out value);
            // Example with MinLimit 1, MaxLimit 99 and a previous value of "5": entering "120"
            // reverts to "5". Text that is not a number passes through unchanged.
            if (isNumber && (value < this.MinLimit || this.MaxLimit < value))
            {
                this.NumberText = this.m_CompletedText;
            }
            else if (isNumber && value == 0m && this.ZeroSuppress)
            {
                this.NumberText = string.Empty;
            }
            // Whatever is left, including unparsed text, becomes the base for the next revert.
            this.m_CompletedText = this.NumberText;
        }
    }
}
