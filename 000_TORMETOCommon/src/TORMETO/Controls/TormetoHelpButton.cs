using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// ヘルプボタン
    /// </summary>
    public class TormetoHelpButton : Button
    {
        public TormetoHelpButton()
        {
            Text = "ヘルプ(&H)";
            CausesValidation = false;
        }
    }
}
