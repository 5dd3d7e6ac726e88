/*
 * Overload that opens the output PDF and reports whether it was opened.
 */
using System.IO;
using System.Windows.Forms;

namespace TORMETO.OutputTools
{
    public partial class OutputEngine
    {
        /// <summary>
        /// 出力を終えたドキュメントのプレビューを出します（このエンジンは PDF を描くので、出力した PDF を開きます）。開いたら true。
        /// </summary>
        /// <param name="owner">持ち主の画面（null なら PrepareDocument で渡したもの）</param>
        public bool ShowPreviewDailog(IWin32Window owner)
        {
            string path = this.DocumentHeader != null ? this.DocumentHeader.FilePath : null;
            // A missing header, an empty path or a file that is not on disk returns false without
            // showing a message.
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return false;
            }
            try
            {
                System.Diagnostics.Process.Start(path);
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // The message goes to the given owner, or to the engine's Owner when that argument
                // is null, and the method then returns false.
                TORMETO.UITools.TormetoMessageBox.ShowExclamation(owner ?? this.Owner, "出力したファイルを開くプログラムがありません。\n" + path, this.JobName);
                return false;
            }
            return true;
        }
    }
}
