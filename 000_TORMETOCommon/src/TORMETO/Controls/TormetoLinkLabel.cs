/*
 * A link label that, while AutoTextSize is on, AutoSize is off and MaxTextLength is positive, sets
 * its width from the font and that count of half-width characters. Changing either property or the
 * font runs the same width adjustment again. It also offers its text as a table cell value and
 * keeps a single visited flag on its first link.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// リンクラベル。AutoTextSize のとき幅を MaxTextLength（半角文字数）に合わせる。
    /// </summary>
    public class TormetoLinkLabel : LinkLabel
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

        /// <summary>値（表のセルとして使うときの値）</summary>
        [Browsable(false)]
        public object CellValue
        {
            get { return Text; }
            set { Text = value == null ? string.Empty : value.ToString(); }
        }

        /// <summary>
        /// リンクを訪れたか。Windows Forms のとおり、ただ１つのリンクの Visited です（Mono の LinkLabel は別に持つので、合わせます）。
        /// </summary>
        [DefaultValue(false)]
        public new bool LinkVisited
        {
            // True only when exactly one link exists and it is visited; with no links or with
            // several links the getter reports false.
            get { return Links.Count == 1 && Links[0].Visited; }
            set
            {
                if (value != LinkVisited)
                {
                    if (Links.Count == 0)
                    {
                        // With no links yet, one link covering the whole text is created, so the
                        // flag has a link to be stored on.
                        Links.Add(0, Text.Length);
                    }
                    Links[0].Visited = value;
                }
            }
        }

        protected override void OnFontChanged(System.EventArgs e)
        {
            base.OnFontChanged(e);
            AdjustWidth();
        }

        private void AdjustWidth()
        {
            // Nothing changes while AutoSize is on or no length is set, so the label keeps its
            // current width then.
            if (m_AutoTextSize && m_MaxTextLength > 0 && !AutoSize)
            {
                Width = TextSizing.WidthOf(Font, m_MaxTextLength, 4);
            }
        }
    }
}
