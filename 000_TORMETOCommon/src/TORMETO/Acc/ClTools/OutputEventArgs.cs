/*
 * Carries the path of an output file that already exists. The handler sets the answer and says
 * whether later files should be asked about again.
 */
using System;
using System.Windows.Forms;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 出力するファイルが既にあるときの確認（<see cref="AccOutputDocument.ComfirmOverlapFileNameCase"/>）の引数です。
    /// </summary>
    public class OutputEventArgs : EventArgs
    {
        public OutputEventArgs(string filePath)
        {
            this.FilePath = filePath;
            // Defaults to replace and ask again, so a handler that changes nothing leaves Yes and
            // keeps asking.
            this.Result = DialogResult.Yes;
            this.IsShowDialog = true;
        }

        /// <summary>出力するファイル</summary>
        public string FilePath { get; private set; }

        /// <summary>答え（はい: 置き換える、いいえ: 別名で出力する、キャンセル: 出力をやめる）</summary>
        public DialogResult Result { get; set; }

        /// <summary>以降のファイルでも確認するなら true（false なら同じ答えを使います）</summary>
        public bool IsShowDialog { get; set; }
    }
}
