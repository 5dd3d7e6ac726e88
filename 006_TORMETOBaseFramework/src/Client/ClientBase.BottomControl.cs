/*
 * Grows the form's client height on Load so that a chosen control's bottom edge plus its bottom
 * margin fits. The Load handler is added when the property goes from null to a control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.BaseFramework
{
    public partial class ClientBase
    {
        private Control m_BottomControl;

        /// <summary>表示するとき、フォームの高さをこのコントロールの下端まで取ります（小さすぎるときだけ広げます）。</summary>
        [DefaultValue(null)]
        public Control BottomControl
        {
            get { return m_BottomControl; }
            set
            {
                if (m_BottomControl == null && value != null)
                {
                    this.Load += this.FitToBottomControl;
                }
                m_BottomControl = value;
            }
        }

        private void FitToBottomControl(object sender, EventArgs e)
        {
            if (m_BottomControl == null || m_BottomControl.Parent == null)
            {
                return;
            }
            // Bottom is in the parent's coordinates, so it is mapped through the screen into the
            // form's. For example, Bottom 200 in a panel at client Y 50 with a margin of 3 gives a
            // height of 253.
            Point bottom = this.PointToClient(m_BottomControl.Parent.PointToScreen(new Point(0, m_BottomControl.Bottom)));
            int height = bottom.Y + m_BottomControl.Margin.Bottom;
            if (height > this.ClientSize.Height)
            {
                this.ClientSize = new Size(this.ClientSize.Width, height);
            }
        }
    }
}
