/*
 * Reports the URLs added to a line, along with the caller's state.
 */
using System;

namespace TORMETO.EDocIntegration
{
    /// <summary>
    /// 電子証憑を一覧に追加したときのイベント データです。
    /// </summary>
    public class ItemsAddedEventArgs : EventArgs
    {
        /// <summary>
        /// The array is kept by reference, so later changes to it by the caller show through
        /// NewUrls.
        /// </summary>
        public ItemsAddedEventArgs(string[] newUrls, int lineNumber, object userState)
        {
            this.NewUrls = newUrls;
            this.LineNumber = lineNumber;
            this.UserState = userState;
        }

        /// <summary>追加した電子証憑の URL</summary>
        public string[] NewUrls { get; private set; }

        /// <summary>追加した行番号（0 は伝票全体）</summary>
        public int LineNumber { get; private set; }

        /// <summary>状態</summary>
        public object UserState { get; private set; }
    }
}
