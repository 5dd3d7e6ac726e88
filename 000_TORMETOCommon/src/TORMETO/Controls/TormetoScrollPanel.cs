using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// スクロールするパネル
    /// </summary>
    public class TormetoScrollPanel : Panel
    {
        public TormetoScrollPanel()
        {
            AutoScroll = true;
        }
    }
}
