/*
 * Extends the shared range code input with a name label after each refer button, zero padding of
 * committed numeric codes, and events raised from the refer buttons and validation. The
 * constructor wires the inner buttons and text boxes to the public events whose names end in 2;
 * validation pads the text first and then raises the event, so handlers see the padded code.
 * Layout runs in OnLayout: the base places the inner controls, then LayoutNames shifts the end
 * side right by the name width, places both labels and resizes the control. Properties that change
 * the name width re-run layout.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Controls;

namespace TORMETO.Pelrinix.UIParts.Code
{
    /// <summary>
    /// 帳票の条件のコードの範囲の入力です。開始・終了のコードの後ろに名称を表示し、見出しは RangeGroupBoxText です。
    /// 参照ボタンを押すと ClickFromReferButton2・ClickToReferButton2 が起き、確定したコードは FillZeroFlag なら桁まで前を 0 で埋めます。
    /// </summary>
    public partial class PelrinixRangeCodeSet : TormetoRangeCodeSet, IAutoTopMargin, ILabeledLine
    {
        /// <summary>
        /// Labels keep a fixed size so LayoutNames alone sets their width and height.
        /// </summary>
        private readonly System.Windows.Forms.Label m_FromName = new System.Windows.Forms.Label() { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft };
        private readonly System.Windows.Forms.Label m_ToName = new System.Windows.Forms.Label() { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft };
        private int m_MaxNameLength;
        /// <summary>
        /// True only while LayoutNames runs; see OnLayout.
        /// </summary>
        private bool m_Layouting;

        /// <summary>コンストラクタ</summary>
        public PelrinixRangeCodeSet()
        {
            this.Controls.Add(this.m_FromName);
            this.Controls.Add(this.m_ToName);
            // The handler receives this control as sender, not the inner button, and a new
            // CancelEventArgs on each click.
            this.FromReferButton.Click += (sender, e) => this.ClickFromReferButton2?.Invoke(this, new CancelEventArgs());
            this.ToReferButton.Click += (sender, e) => this.ClickToReferButton2?.Invoke(this, new CancelEventArgs());
            // Padding runs before the event so handlers validate the padded code, e.g. "12" with
            // LimitLength 5 is seen as "00012".
            this.FromTextBox.Validating2 += (sender, e) => { this.FillZero(this.FromTextBox); this.FromCodeTextValidating2?.Invoke(this, e); };
            this.ToTextBox.Validating2 += (sender, e) => { this.FillZero(this.ToTextBox); this.ToCodeTextValidating2?.Invoke(this, e); };
        }

        /// <summary>開始の参照ボタンを押したときに起きます。</summary>
        public event EventHandler<CancelEventArgs> ClickFromReferButton2;

        /// <summary>終了の参照ボタンを押したときに起きます。</summary>
        public event EventHandler<CancelEventArgs> ClickToReferButton2;

        /// <summary>開始のコードを確かめるときに起きます。</summary>
        public event EventHandler<ValidatingEventArgs> FromCodeTextValidating2;

        /// <summary>終了のコードを確かめるときに起きます。</summary>
        public event EventHandler<ValidatingEventArgs> ToCodeTextValidating2;

        /// <summary>見出し</summary>
        public string RangeGroupBoxText
        {
            // The heading is stored as this control's own Text.
            get { return this.Text; }
            set { this.Text = value; }
        }

        /// <summary>枠で囲むなら true</summary>
        [DefaultValue(false)]
        public bool RangeGroupBoxVisible { get; set; }

        /// <summary>開始の名称</summary>
        public string FromNameText
        {
            get { return this.m_FromName.Text; }
            set { this.m_FromName.Text = value; }
        }

        /// <summary>終了の名称</summary>
        public string ToNameText
        {
            get { return this.m_ToName.Text; }
            set { this.m_ToName.Text = value; }
        }

        /// <summary>名称の幅（半角の文字数。0 は名称を出さない）</summary>
        [DefaultValue(0)]
        public int MaxNameLength
        {
            get { return this.m_MaxNameLength; }
            set { this.m_MaxNameLength = value; this.PerformLayout(); }
        }

        /// <summary>名称の背景色</summary>
        public Color NameTextBackColor
        {
            get { return this.m_FromName.BackColor; }
            // One color is set on both name labels; the getter reads the start label.
            set { this.m_FromName.BackColor = value; this.m_ToName.BackColor = value; }
        }

        /// <summary>コードの入力欄の背景色</summary>
        public Color TextBackColor
        {
            get { return this.FromTextBox.BackColor; }
            set
            {
                // 入力欄は透明にできないので、透明の指定は入力欄の既定の色にします（TormetoCodeSet と同じ）。
                Color color = value == Color.Transparent ? SystemColors.Window : value;
                this.FromTextBox.BackColor = color;
                this.ToTextBox.BackColor = color;
            }
        }

        /// <summary>確定したコードの前の空白を除くなら true</summary>
        [DefaultValue(false)]
        public bool TrimStartMode
        {
            // The getter reports the start box only; the setter keeps both boxes in step.
            get { return this.FromTextBox.TrimStartMode; }
            set { this.FromTextBox.TrimStartMode = value; this.ToTextBox.TrimStartMode = value; }
        }

        /// <summary>確定したコードの後ろの空白を除くなら true</summary>
        [DefaultValue(false)]
        public bool TrimEndMode
        {
            get { return this.FromTextBox.TrimEndMode; }
            set { this.FromTextBox.TrimEndMode = value; this.ToTextBox.TrimEndMode = value; }
        }

        /// <summary>確定した数字のコードを LimitLength 桁まで前を 0 で埋めるなら true</summary>
        [DefaultValue(false)]
        public bool FillZeroFlag { get; set; }

        /// <summary>参照ボタンを出すなら true</summary>
        [DefaultValue(true)]
        public bool ReferButtonVisible
        {
            get { return this.FromReferButton.Visible; }
            set { this.FromReferButton.Visible = value; this.ToReferButton.Visible = value; }
        }

        /// <summary>並べる容器が上の余白を自動で決めるなら true</summary>
        [DefaultValue(true)]
        public bool AutoTopMargin { get; set; } = true;

        /// <summary>見出しの下線を出すなら true</summary>
        [DefaultValue(false)]
        public bool LabeledLineVisible { get; set; }

        private void FillZero(TormetoTextBox textBox)
        {
            string text = textBox.Text;
            // Pads only when the flag is on and the text is non-empty, shorter than LimitLength
            // and all digits; e.g. "7" with LimitLength 4 becomes "0007", while "A7" or an empty
            // box is left alone.
            if (this.FillZeroFlag && text.Length > 0 && text.Length < this.LimitLength && text.All(char.IsDigit))
            {
                textBox.Text = text.PadLeft(this.LimitLength, '0');
            }
        }

        /// <summary>名称をそれぞれの参照ボタンの後ろに置きます。</summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            // 大きさを変えると配置し直しが呼ばれるので、配置中は呼び直しを飛ばします。
            if (this.m_Layouting)
            {
                return;
            }
            // The finally block clears the flag even if layout throws, so later layouts still run.
            this.m_Layouting = true;
            try
            {
                this.LayoutNames(e);
            }
            finally
            {
                this.m_Layouting = false;
            }
        }

        private void LayoutNames(LayoutEventArgs e)
        {
            // The base places the inner controls first; the shifts below are applied to those
            // positions.
            base.OnLayout(e);
            // Width for MaxNameLength characters in the current font comes from
            // TextSizing.WidthOf; a MaxNameLength of 0 or less gives 0 and hides both labels.
            int nameWidth = this.m_MaxNameLength > 0 ? TextSizing.WidthOf(this.Font, this.m_MaxNameLength, 4) : 0;
            this.m_FromName.Visible = this.m_ToName.Visible = nameWidth > 0;
            if (nameWidth == 0)
            {
                // With no names, the base layout is left as it is.
                return;
            }
            int height = this.FromTextBox.Height;
            // The end side moves right by one name width, leaving room for the start name between
            // the start refer button and the end code.
            int shift = nameWidth;
            foreach (Control control in new Control[] { this.ToTextBox, this.ToReferButton })
            {
                control.Left += shift;
            }
            // Labels other than the two name labels that sit right of the start refer button move
            // with the end side too.
            foreach (Control control in this.Controls.Cast<Control>().Where(c => c is System.Windows.Forms.Label && c != this.m_FromName && c != this.m_ToName && c.Left > this.FromReferButton.Left))
            {
                control.Left += shift;
            }
            // Both names sit at the top edge, as tall as the code box, directly after their refer
            // buttons.
            this.m_FromName.SetBounds(this.FromReferButton.Right, 0, nameWidth, height);
            this.m_ToName.SetBounds(this.ToReferButton.Right, 0, nameWidth, height);
            // The control is sized to end at the end name; the layout this triggers returns at
            // once because m_Layouting is still set.
            this.Size = new Size(this.m_ToName.Right, height);
        }
    }
}
