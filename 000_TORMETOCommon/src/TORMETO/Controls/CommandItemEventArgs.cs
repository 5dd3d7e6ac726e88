using System;

namespace TORMETO.Controls
{
    /// <summary>
    /// コマンドのイベントデータ
    /// </summary>
    public class CommandItemEventArgs : EventArgs
    {
        public CommandItemEventArgs(TormetoCommandItem commandItem)
        {
            CommandItem = commandItem;
        }

        /// <summary>対象のコマンド</summary>
        public TormetoCommandItem CommandItem { get; private set; }

        /// <summary>処理済みにすると既定の動作をしない</summary>
        public bool Handled { get; set; }
    }
}
