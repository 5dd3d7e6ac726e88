/*
 * A labeled number-range input made of two PelrinixNumberBox controls with a "～" label between
 * them, placed in a flow panel that does not wrap. That panel is returned as InputControl to the
 * labeled base class. Most properties write the same value to both boxes but read it back only
 * from the start box, so the two stay alike only when they are changed through this control. Text
 * changes in each box are re-raised as FromNumTextChanged or ToNumTextChanged, with this control
 * as sender instead of the inner box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Controls;

namespace TORMETO.Pelrinix.UIParts.PelrinixNumberBox
{
    /// <summary>
    /// 見出し付きの数の範囲（開始 ～ 終了）の入力です。
    /// </summary>
    public partial class PelrinixRangeNumberBox : TormetoLabeledControlBase
    {
        /// <summary>
        /// Turning wrapping off keeps start, label and end on one line even when the panel is
        /// narrow.
        /// </summary>
        private readonly FlowLayoutPanel m_Panel = new FlowLayoutPanel() { WrapContents = false, AutoSize = true, Margin = Padding.Empty };
        // 欄は余白なしで並べる（見出しと同じ一行の高さ。デザイナは高さ 20 に置いている）
        private readonly PelrinixNumberBox m_From = new PelrinixNumberBox() { AutoTextSize = false, Margin = Padding.Empty };
        /// <summary>
        /// The end box uses the same settings as the start box so both fields line up at the same
        /// height.
        /// </summary>
        private readonly PelrinixNumberBox m_To = new PelrinixNumberBox() { AutoTextSize = false, Margin = Padding.Empty };

        /// <summary>コンストラクタ</summary>
        public PelrinixRangeNumberBox()
        {
            // The order of these additions sets the left-to-right order: start, "～", end.
            this.m_Panel.Controls.Add(this.m_From);
            // The label is created inline and never stored, so no field refers to it afterwards.
            this.m_Panel.Controls.Add(new System.Windows.Forms.Label() { Text = "～", AutoSize = true, Anchor = AnchorStyles.Left });
            this.m_Panel.Controls.Add(this.m_To);
            this.m_Panel.Height = this.m_From.Height;
            // Both handlers re-raise with this as sender, so subscribers cannot tell the two boxes
            // apart from sender and need the separate events.
            this.m_From.TextChanged += (sender, e) => this.FromNumTextChanged?.Invoke(this, EventArgs.Empty);
            this.m_To.TextChanged += (sender, e) => this.ToNumTextChanged?.Invoke(this, EventArgs.Empty);
            // The panel is added only after it is filled and sized, so the control first appears
            // with both boxes in place.
            this.Controls.Add(this.m_Panel);
        }

        /// <summary>入力欄</summary>
        protected override Control InputControl
        {
            // Returning the panel makes the base class treat the whole start-to-end group as one
            // input next to the label.
            get { return this.m_Panel; }
        }

        /// <summary>開始の値</summary>
        public string TextFrom
        {
            get { return this.m_From.Text; }
            // Setting Text in code does not run the WinForms Validating or Validated events, so
            // the range check and zero suppression apply only after a box is validated.
            set { this.m_From.Text = value; }
        }

        /// <summary>終了の値</summary>
        public string TextTo
        {
            get { return this.m_To.Text; }
            set { this.m_To.Text = value; }
        }

        /// <summary>入力できる文字数</summary>
        [DefaultValue(32767)]
        public int MaxLength
        {
            get { return this.m_From.MaxLength; }
            // 32767 is the standard WinForms TextBox default for MaxLength, which the DefaultValue
            // above matches.
            set { this.m_From.MaxLength = value; this.m_To.MaxLength = value; }
        }

        /// <summary>入力欄の幅（半角の文字数）</summary>
        public override int MaxTextLength
        {
            get { return this.m_From.MaxTextLength; }
            // This sets the display width of each box; the number of characters that can be typed
            // is MaxLength.
            set { this.m_From.MaxTextLength = value; this.m_To.MaxTextLength = value; }
        }

        /// <summary>入力できる最大値</summary>
        public decimal MaxLimit
        {
            get { return this.m_From.MaxLimit; }
            // Each box checks its own text against this maximum, so the start and end values are
            // each limited separately and are not compared with each other.
            set { this.m_From.MaxLimit = value; this.m_To.MaxLimit = value; }
        }

        /// <summary>入力できる最小値</summary>
        public decimal MinLimit
        {
            get { return this.m_From.MinLimit; }
            // A negative value set here survives only while AllowMinus is true, since turning
            // AllowMinus off raises it to 0.
            set { this.m_From.MinLimit = value; this.m_To.MinLimit = value; }
        }

        /// <summary>整数部の桁数</summary>
        [DefaultValue((short)0)]
        public short IntegerDigit
        {
            get { return this.m_From.IntegerDigit; }
            // Both boxes get the same number of integer digits, so the start and end fields accept
            // numbers of the same size.
            set { this.m_From.IntegerDigit = value; this.m_To.IntegerDigit = value; }
        }

        /// <summary>電卓のボタンを出す</summary>
        [DefaultValue(false)]
        public bool ShowCalculator
        {
            get { return this.m_From.ShowCalculator; }
            // The calculator button is shown on both boxes or on neither.
            set { this.m_From.ShowCalculator = value; this.m_To.ShowCalculator = value; }
        }

        /// <summary>値の文字の位置</summary>
        public HorizontalAlignment TextAlign
        {
            get { return this.m_From.TextAlign; }
            // Both boxes use the same text alignment so their digits line up.
            set { this.m_From.TextAlign = value; this.m_To.TextAlign = value; }
        }

        /// <summary>入力欄に入ったときに状態バーに出す案内</summary>
        public string StatusMsg { get; set; }

        /// <summary>開始の値が変わったときに起きます。</summary>
        public event EventHandler FromNumTextChanged;

        /// <summary>終了の値が変わったときに起きます。</summary>
        public event EventHandler ToNumTextChanged;
    }
}
