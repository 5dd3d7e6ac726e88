using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// リストボックス
    /// </summary>
    public class TormetoListBox : ListBox
    {
    }
}
