using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// パネル
    /// </summary>
    public class TormetoPanel : Panel
    {
    }
}
