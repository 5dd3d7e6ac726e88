/*
 * Places data on the clipboard with retries, and when the clipboard stays unavailable it shows a
 * warning box instead of letting the exception escape.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TORMETO.BaseFramework;

namespace TORMETO.UITools
{
    /// <summary>
    /// クリップボードへの書き込み。ほかのプロセスが使用中のときは再試行し、書けなければ画面に知らせます。
    /// </summary>
    public static class ClipboardHelper
    {
        /// <summary>データをクリップボードに置きます(アプリケーション終了後も残ります)。</summary>
        /// <param name="data">書き込むデータ(文字列または IDataObject)</param>
        /// <param name="owner">エラーを表示する画面</param>
        /// <param name="clientInfo">クライアント情報(メッセージのタイトル)</param>
        /// <returns>書き込めたとき true</returns>
        public static bool SetDataObject(object data, IWin32Window owner, ClientProcessInfo clientInfo)
        {
            try
            {
                // copy = true keeps the data after the process exits. The call retries up to 10
                // times, 100 ms apart, before it throws ExternalException.
                Clipboard.SetDataObject(data, true, 10, 100);
                return true;
            }
            catch (ExternalException)
            {
                TormetoMessageBox.Show(owner, "クリップボードにコピーできませんでした。", clientInfo?.Caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
        }
    }
}
