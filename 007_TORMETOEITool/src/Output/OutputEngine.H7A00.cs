/*
 * Opens the output PDF through Process.Start with the header's file path. On a Win32Exception it
 * shows an exclamation with the path and job name.
 */
using System.Diagnostics;
using TORMETO.UITools;

namespace TORMETO.OutputTools
{
    /// <summary>
    /// 出力エンジンの、残高表などが使う印刷設定の画面とプレビューです。
    /// </summary>
    public partial class OutputEngine
    {
        /// <summary>印刷設定の画面（プレビューの画面の印刷設定で使います）</summary>
        public TormetoPrintSettingsDialog PrintSettingsDialog { get; set; }

        /// <summary>
        /// 出力したプレビュー（文書ヘッダのファイルの PDF）を開きます。
        /// </summary>
        public void ShowPreviewDailog()
        {
            // Unlike the owner-taking overload, this one returns nothing and does not first check
            // that the file exists.
            try
            {
                Process.Start(this.DocumentHeader.FilePath);
            }
            catch (System.ComponentModel.Win32Exception)
            {
                TormetoMessageBox.ShowExclamation(this.Owner, "出力したファイルを開くプログラムがありません。\n" + this.DocumentHeader.FilePath, this.JobName);
            }
        }
    }
}
