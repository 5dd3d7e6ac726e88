/*
 * A button captioned for help with Alt+H that carries the client and help ID; CausesValidation is
 * off, so clicking it does not validate the focused field.
 */
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// ヘルプボタン
    /// </summary>
    public class TormetoHelpButton : Button
    {
        /// <summary>起動したクライアント</summary>
        public TORMETO.BaseFramework.IClientProcess ClientProcess { get; set; }

        /// <summary>ヘルプの ID</summary>
        public string ContentsId { get; set; } = string.Empty;

        public TormetoHelpButton()
        {
            Text = "ヘルプ(&H)";
            CausesValidation = false;
        }
    }
}
