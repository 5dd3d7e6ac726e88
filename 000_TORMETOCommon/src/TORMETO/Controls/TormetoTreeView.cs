using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// ツリービュー
    /// </summary>
    public class TormetoTreeView : TreeView
    {
    }
}
