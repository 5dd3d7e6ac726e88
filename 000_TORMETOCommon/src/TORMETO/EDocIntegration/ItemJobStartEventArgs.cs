/*
 * Lets handlers supply the link key, tags and summary before a document's job runs, or set Cancel
 * to skip it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using TORMETO.EDocIntegration.Models;

namespace TORMETO.EDocIntegration
{
    /// <summary>
    /// 電子証憑 1 件のジョブを始めるときのイベント データです。受け手が関連付けのキー・タグ・概要を入れます（Cancel で飛ばします）。
    /// </summary>
    public class ItemJobStartEventArgs : CancelEventArgs
    {
        /// <summary>
        /// LinkDataKey, Tags and Summary start null and remain null unless a handler sets them.
        /// </summary>
        public ItemJobStartEventArgs(DocumentItem item, object userState)
        {
            this.Item = item;
            this.UserState = userState;
        }

        /// <summary>電子証憑</summary>
        public DocumentItem Item { get; private set; }

        /// <summary>一括ジョブを始めたときの状態</summary>
        public object UserState { get; private set; }

        /// <summary>関連付けるデータのキー</summary>
        public string LinkDataKey { get; set; }

        /// <summary>保存先に付けるタグ</summary>
        public Dictionary<string, string> Tags { get; set; }

        /// <summary>保存先に出す概要</summary>
        public string Summary { get; set; }
    }
}
