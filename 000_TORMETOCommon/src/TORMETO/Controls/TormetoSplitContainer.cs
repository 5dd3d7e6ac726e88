using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// 分割コンテナ
    /// </summary>
    public class TormetoSplitContainer : SplitContainer
    {
    }
}
