/*
 * Adds an optional tooltip with the full value, created lazily on first set; ToolTipVisible reads
 * false until then.
 */
using System.Windows.Forms;

namespace TORMETO.Pelrinix.UIParts.Label
{
    public partial class PelrinixLabeledLabel
    {
        private ToolTip m_ToolTip;

        /// <summary>値が枠に収まらないとき、マウスを重ねると全文をツールチップで出すなら true（値は末尾を省略して表示します）</summary>
        public bool ToolTipVisible
        {
            get { return this.m_ToolTip != null && this.m_ToolTip.Active; }
            set
            {
                if (this.m_ToolTip == null)
                {
                    this.m_ToolTip = new ToolTip();
                }
                this.m_Value.AutoEllipsis = value;
                this.m_ToolTip.Active = value;
                // The tip stores the value's text at the time of this call; later Text assignments
                // don't change it.
                this.m_ToolTip.SetToolTip(this.m_Value, value ? this.m_Value.Text : null);
            }
        }
    }
}
