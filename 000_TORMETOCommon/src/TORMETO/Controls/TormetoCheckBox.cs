/*
 * A check box whose width can follow a character count instead of its text.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// チェックボックス。AutoTextSize のとき幅を MaxTextLength（半角文字数）に合わせる。
    /// </summary>
    public class TormetoCheckBox : CheckBox
    {
        private bool m_AutoTextSize = true;
        private int m_MaxTextLength;

        [DefaultValue(true)]
        public bool AutoTextSize
        {
            get { return m_AutoTextSize; }
            set { m_AutoTextSize = value; AdjustWidth(); }
        }

        /// <summary>表示する最大文字数（半角）</summary>
        [DefaultValue(0)]
        public int MaxTextLength
        {
            get { return m_MaxTextLength; }
            set { m_MaxTextLength = value; AdjustWidth(); }
        }

        protected override void OnFontChanged(System.EventArgs e)
        {
            base.OnFontChanged(e);
            AdjustWidth();
        }

        /// <summary>
        /// Sets the width from TextSizing.WidthOf with the font, MaxTextLength and 20, but only
        /// when AutoTextSize is on, MaxTextLength is above zero and AutoSize is off; otherwise the
        /// width is left alone. It runs after each change to either property and after a font
        /// change, so the width follows the newest font.
        /// </summary>
        private void AdjustWidth()
        {
            if (m_AutoTextSize && m_MaxTextLength > 0 && !AutoSize)
            {
                Width = TextSizing.WidthOf(Font, m_MaxTextLength, 20);
            }
        }
    }
}
