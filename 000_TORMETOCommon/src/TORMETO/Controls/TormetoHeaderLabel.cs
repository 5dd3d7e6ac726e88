/*
 * A heading label filled with the table-title colours from DefaultLabelStyle that can show a
 * coloured state tag at its left edge. Setting State widens the left padding when GetStateText
 * returns text, so the base label paints its caption to the right of the tag. OnPaint then draws
 * the tag over that reserved space.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// 画面の見出しのラベル（見出しの色で塗る）
    /// </summary>
    public class TormetoHeaderLabel : TormetoLabel
    {
        public TormetoHeaderLabel()
        {
            AutoSize = false;
            AutoTextSize = false;
            TextAlign = ContentAlignment.MiddleLeft;
            BackColor = DefaultLabelStyle.TableTitleBackColor;
            ForeColor = DefaultLabelStyle.TableTitleForeColor;
        }

        private LabelStateType m_State = LabelStateType.None;

        /// <summary>画面の状態（見出しの左端に状態の札を表示し、文字はその右に寄せる）</summary>
        [DefaultValue(typeof(LabelStateType), "None")]
        public LabelStateType State
        {
            get { return m_State; }
            set
            {
                if (m_State != value)
                {
                    m_State = value;
                    // The left padding becomes the tag width plus 4 (60) for a state with text,
                    // and 0 otherwise; the other sides are kept.
                    Padding = new Padding(TormetoStateLabel.GetStateText(value).Length > 0 ? StateTagWidth + 4 : 0, Padding.Top, Padding.Right, Padding.Bottom);
                    Invalidate();
                }
            }
        }

        private const int StateTagWidth = 56;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            string text = TormetoStateLabel.GetStateText(m_State);
            // A state with no text draws no tag.
            if (text.Length == 0)
            {
                return;
            }
            Rectangle rect = new Rectangle(2, 2, StateTagWidth, ClientSize.Height - 4);
            // New is green, Changed is red-orange, and any other state with text is blue.
            Color back = m_State == LabelStateType.New ? Color.FromArgb(0, 120, 60) : m_State == LabelStateType.Changed ? Color.FromArgb(190, 60, 20) : Color.FromArgb(40, 80, 160);
            using (SolidBrush brush = new SolidBrush(back))
            {
                e.Graphics.FillRectangle(brush, rect);
            }
            TextRenderer.DrawText(e.Graphics, text, Font, rect, Color.White, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }
    }
}
