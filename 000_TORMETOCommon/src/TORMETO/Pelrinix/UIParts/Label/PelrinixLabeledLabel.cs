/*
 * Displays a value under a heading from the base class, with no input. The inner Label is both the
 * InputControl and where Text lives, so the base lays it out and this class's own Control.Text is
 * never used. An optional flat border is drawn from the label's Paint event when
 * LabelTextTextBoxBorder is set, in BorderColor.
 */
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Controls;

namespace TORMETO.Pelrinix.UIParts.Label
{
    /// <summary>
    /// 見出し付きの表示欄です（入力はできず、値を Text で表示します）。
    /// </summary>
    public partial class PelrinixLabeledLabel : TormetoLabeledControlBase
    {
        /// <summary>
        /// AutoSize is off so the width comes from the base layout, not from the text length.
        /// </summary>
        private readonly System.Windows.Forms.Label m_Value = new System.Windows.Forms.Label() { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft };
        private Color m_BorderColor = SystemColors.ControlDark;
        private bool m_LabelTextTextBoxBorder;

        /// <summary>コンストラクタ</summary>
        public PelrinixLabeledLabel()
        {
            this.m_Value.Paint += this.Value_Paint;
            this.Controls.Add(this.m_Value);
            // Display only, so it is kept out of the tab order.
            this.TabStop = false;
        }

        /// <summary>値の表示欄</summary>
        protected override Control InputControl
        {
            get { return this.m_Value; }
        }

        /// <summary>表示する値</summary>
        public override string Text
        {
            get { return this.m_Value.Text; }
            // Both get and set go to the inner label, so the heading has to be set through the
            // base's label properties.
            set { this.m_Value.Text = value; }
        }

        /// <summary>値の文字の位置</summary>
        public ContentAlignment TextAlign
        {
            get { return this.m_Value.TextAlign; }
            set { this.m_Value.TextAlign = value; }
        }

        /// <summary>値の枠</summary>
        public BorderStyle TextBorderStyle
        {
            get { return this.m_Value.BorderStyle; }
            set { this.m_Value.BorderStyle = value; }
        }

        /// <summary>値の枠を描く色（LabelTextTextBoxBorder のとき）</summary>
        public Color BorderColor
        {
            get { return this.m_BorderColor; }
            // Invalidate repaints the border at once; without it the new color would wait for the
            // next repaint.
            set { this.m_BorderColor = value; this.m_Value.Invalidate(); }
        }

        /// <summary>値の枠をテキストボックスと同じ見た目（BorderColor の線）で描くなら true</summary>
        public bool LabelTextTextBoxBorder
        {
            get { return this.m_LabelTextTextBoxBorder; }
            set { this.m_LabelTextTextBoxBorder = value; this.m_Value.Invalidate(); }
        }

        private void Value_Paint(object sender, PaintEventArgs e)
        {
            if (this.m_LabelTextTextBoxBorder)
            {
                // The line is drawn on the label's client rectangle, independently of
                // TextBorderStyle.
                ControlPaint.DrawBorder(e.Graphics, this.m_Value.ClientRectangle, this.m_BorderColor, ButtonBorderStyle.Solid);
            }
        }
    }
}
