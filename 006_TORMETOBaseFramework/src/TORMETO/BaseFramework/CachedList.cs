/*
 * A List that reloads itself by raising Retrieve; the handler fills in Result and Items on the
 * event args. SyncFull asks for all items and replaces the contents only when the handler reports
 * Success. Any other status leaves the old items in place. With no handler attached, it returns an
 * error result and leaves the list untouched.
 */
using System;
using System.Collections.Generic;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// マスタのキャッシュリストです。Retrieve イベントのハンドラが取得した項目で中身を置き換えます。
    /// </summary>
    [Serializable]
    public partial class CachedList<T> : List<T>, ICachedList
    {
        /// <summary>項目を取得し直すときに発生します。</summary>
        [field: NonSerialized]
        public event EventHandler<CachedListEventArgs<T>> Retrieve;

        /// <summary>
        /// Retrieve イベントで全件を取得し直します。取得が成功したときだけ中身を置き換えます。
        /// ハンドラがないときはエラーを返します。
        /// </summary>
        public BusinessResult SyncFull()
        {
            CachedListEventArgs<T> args = new CachedListEventArgs<T> { IsAllItemsRequired = true };
            EventHandler<CachedListEventArgs<T>> handler = this.Retrieve;
            if (handler == null)
            {
                BusinessResult noHandler = new BusinessResult();
                noHandler.SetErrorInfo(null, "取得処理が設定されていません。");
                return noHandler;
            }
            handler(this, args);
            // A handler that leaves Result null is treated as if it returned a new BusinessResult.
            BusinessResult result = args.Result ?? new BusinessResult();
            if (result.Status == BusinessStatus.Success)
            {
                this.Clear();
                // A Success result with null Items leaves the list empty.
                if (args.Items != null)
                {
                    this.AddRange(args.Items);
                }
            }
            return result;
        }
    }
}
