/*
 * Wraps Clipboard.GetDataObject so that an ExternalException from an unreadable clipboard returns
 * null instead of propagating. Unless suppressed, the error text is first shown in a warning
 * message box.
 */
using System.Windows.Forms;

namespace TORMETO.EITool.Client.ApplyForEInvoiceRegistration
{
    /// <summary>
    /// クリップボードヘルパークラス
    /// </summary>
    internal static class ClipboardHelper
    {
        /// <summary>
        /// This overload shows the message box on failure.
        /// </summary>
        public static IDataObject GetDataObject()
        {
            return GetDataObject(false);
        }

        public static IDataObject GetDataObject(bool suppressErrorMessage)
        {
            try
            {
                return Clipboard.GetDataObject();
            }
            catch (System.Runtime.InteropServices.ExternalException ex)
            {
                if (!suppressErrorMessage)
                {
                    var defaultCaption = "クリップボードエラー";
                    MessageBox.Show(ex.Message, defaultCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            return null;
        }

    }
}
