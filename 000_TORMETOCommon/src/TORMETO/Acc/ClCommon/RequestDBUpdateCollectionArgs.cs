/*
 * Event data for a multi-entity update request. The result object exists from construction, while
 * EntityList stays null until the caller sets it.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// ダイアログが呼び出し元に複数件の DB 更新を依頼するイベントのデータです。
    /// ハンドラは EntityList を更新し、結果を BusinessEntityResultList に設定します。
    /// </summary>
    public class RequestDBUpdateCollectionArgs<T> : EventArgs
    {
        public RequestDBUpdateCollectionArgs()
        {
            // Created up front so the requester can read a result even when no handler ran.
            this.BusinessEntityResultList = new BusinessEntityResult<List<T>>();
        }

        /// <summary>更新する業務エンティティ</summary>
        public List<T> EntityList { get; set; }

        /// <summary>更新の結果</summary>
        public BusinessEntityResult<List<T>> BusinessEntityResultList { get; set; }
    }
}
