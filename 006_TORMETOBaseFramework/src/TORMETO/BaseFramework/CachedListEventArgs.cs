/*
 * Carries request flags from CachedList to a Retrieve handler, and carries the handler's Result
 * and Items back. IsShowDialog starts true and the other flags start at their defaults, so
 * SyncFull must set IsAllItemsRequired itself.
 */
using System;
using System.Collections.Generic;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// CachedList の Retrieve イベントのデータです。ハンドラが取得結果と取得した項目を設定します。
    /// </summary>
    public class CachedListEventArgs<T> : EventArgs
    {
        public CachedListEventArgs()
        {
            this.IsShowDialog = true;
        }

        /// <summary>取得処理の結果</summary>
        public BusinessResult Result { get; set; }

        /// <summary>取得した項目</summary>
        public List<T> Items { get; set; }

        /// <summary>取得時にダイアログを表示するか</summary>
        public bool IsShowDialog { get; set; }

        /// <summary>全件を取得するか（false なら LastCachedTime 以降に更新された項目だけ）</summary>
        public bool IsAllItemsRequired { get; set; }

        /// <summary>前回取得した日時</summary>
        public DateTime LastCachedTime { get; set; }
    }
}
