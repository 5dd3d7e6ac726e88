using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// フローレイアウトパネル。EdgeOverSize だけ自動サイズを大きく取る。
    /// </summary>
    public class TormetoFlowLayoutPanel : FlowLayoutPanel
    {
        /// <summary>自動サイズに足す余白</summary>
        public Size EdgeOverSize { get; set; }

        public override Size GetPreferredSize(Size proposedSize)
        {
            Size size = base.GetPreferredSize(proposedSize);
            return new Size(size.Width + EdgeOverSize.Width, size.Height + EdgeOverSize.Height);
        }
    }
}
