/*
 * Carries the finished document, the batch's user state and its result to handlers; all three are
 * fixed at construction.
 */
using System;
using TORMETO.EDocIntegration.Models;

namespace TORMETO.EDocIntegration
{
    /// <summary>
    /// 電子証憑 1 件のジョブが終わったときのイベント データです。
    /// </summary>
    public class ItemJobCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// The values are stored as given, so Item is the same instance the batch processed.
        /// </summary>
        public ItemJobCompletedEventArgs(DocumentItem item, object userState, ItemJobResult result)
        {
            this.Item = item;
            this.UserState = userState;
            this.Result = result;
        }

        /// <summary>電子証憑</summary>
        public DocumentItem Item { get; private set; }

        /// <summary>一括ジョブを始めたときの状態</summary>
        public object UserState { get; private set; }

        /// <summary>結果</summary>
        public ItemJobResult Result { get; private set; }
    }
}
