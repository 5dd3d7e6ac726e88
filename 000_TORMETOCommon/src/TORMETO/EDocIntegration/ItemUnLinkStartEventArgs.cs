/*
 * Lets handlers supply the link key for the line being unlinked.
 */
using System;

namespace TORMETO.EDocIntegration
{
    /// <summary>
    /// 電子証憑の関連付けを外し始めるときのイベント データです。受け手が関連付けのキーを入れます。
    /// </summary>
    public class ItemUnLinkStartEventArgs : EventArgs
    {
        /// <summary>
        /// LinkDataKey starts null and remains null unless a handler fills it.
        /// </summary>
        public ItemUnLinkStartEventArgs(int lineNumber, object userState)
        {
            this.LineNumber = lineNumber;
            this.UserState = userState;
        }

        /// <summary>行番号（0 は伝票全体）</summary>
        public int LineNumber { get; private set; }

        /// <summary>状態</summary>
        public object UserState { get; private set; }

        /// <summary>関連付けたデータのキー</summary>
        public string LinkDataKey { get; set; }
    }
}
