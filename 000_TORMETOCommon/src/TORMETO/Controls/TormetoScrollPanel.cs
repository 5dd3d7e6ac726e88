/*
 * A panel with AutoScroll on that hosts one inner control. Assigning InnerPanel removes the
 * previous inner control, then adds the new one at the top-left; assigning null only removes.
 */
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// スクロールするパネル
    /// </summary>
    public class TormetoScrollPanel : TormetoPanel
    {
        private Control m_InnerPanel;

        public TormetoScrollPanel()
        {
            AutoScroll = true;
        }

        /// <summary>スクロールさせる中身（null で外す）</summary>
        public Control InnerPanel
        {
            get { return m_InnerPanel; }
            set
            {
                // A previous control that has already moved to another parent is left where it is.
                if (m_InnerPanel != null && m_InnerPanel.Parent == this)
                {
                    Controls.Remove(m_InnerPanel);
                }
                m_InnerPanel = value;
                if (value != null)
                {
                    value.Location = System.Drawing.Point.Empty;
                    Controls.Add(value);
                }
            }
        }
    }
}
