/*
 * Turns a business result into at most one message box. Nothing is shown for a null or successful
 * result. Otherwise it shows the first non-empty error message found by walking down the inner
 * results, or the error code when none has text.
 */
using System.Windows.Forms;
using TORMETO.BaseFramework;

namespace TORMETO.UITools
{
    /// <summary>
    /// 業務処理のエラーの表示
    /// </summary>
    public static class TormetoBusinessErrorBox
    {
        /// <summary>結果がエラーならメッセージを出す（出したら true）</summary>
        public static bool Show(IWin32Window owner, BusinessResult result, string caption)
        {
            if (result == null || result.Status == BusinessStatus.Success)
            {
                return false;
            }
            string message = result.ErrorMessage;
            // Descends only while no message has been found, so the outermost non-empty message
            // wins.
            for (BusinessResult inner = result.InnerResult; string.IsNullOrEmpty(message) && inner != null; inner = inner.InnerResult)
            {
                message = inner.ErrorMessage;
            }
            // Error status gets the warning icon; any other non-success status is shown as
            // information.
            MessageBoxIcon icon = result.Status == BusinessStatus.Error ? MessageBoxIcon.Exclamation : MessageBoxIcon.Information;
            TormetoMessageBox.Show(owner, string.IsNullOrEmpty(message) ? result.ErrorCode : message, caption, MessageBoxButtons.OK, icon);
            return true;
        }

        public static bool Show(IWin32Window owner, BusinessResult result)
        {
            return Show(owner, result, string.Empty);
        }

        public static bool Show(BusinessResult result)
        {
            return Show(null, result, string.Empty);
        }
    }
}
