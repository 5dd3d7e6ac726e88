/*
 * Reports unlinked documents as two parallel arrays paired by index.
 */
using System;

namespace TORMETO.EDocIntegration
{
    /// <summary>
    /// 電子証憑の関連付けを外したときのイベント データです（URL と行番号は同じ添字で対応します）。
    /// </summary>
    public class ItemsUnLinkedEventArgs : EventArgs
    {
        /// <summary>
        /// Both arrays are kept as given, so the pairing by index holds only if the caller passes
        /// them in step.
        /// </summary>
        public ItemsUnLinkedEventArgs(string[] unLinkedUrls, int[] lineNumbers, object userState)
        {
            this.UnLinkedUrls = unLinkedUrls;
            this.LineNumbers = lineNumbers;
            this.UserState = userState;
        }

        /// <summary>関連付けを外した電子証憑の URL</summary>
        public string[] UnLinkedUrls { get; private set; }

        /// <summary>関連付けを外した行番号</summary>
        public int[] LineNumbers { get; private set; }

        /// <summary>状態</summary>
        public object UserState { get; private set; }
    }
}
