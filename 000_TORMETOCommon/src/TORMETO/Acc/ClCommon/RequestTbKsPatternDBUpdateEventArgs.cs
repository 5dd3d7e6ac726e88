/*
 * Event data for asking the owner to insert, copy, update or delete a trial balance or financial
 * statement pattern, identified by name, header ID and pattern ID. All three result objects are
 * created in the constructor. The requester can therefore read the one that matches
 * RequestDBUpdateType without a null check, and the other two stay in their initial state.
 */
using System;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// 試算表・決算書パターンの DB 更新を呼び出し元に依頼するイベントのデータです。
    /// ハンドラは RequestDBUpdateType に応じて更新し、登録・複写では BusinessEntityResult、
    /// 更新では BusinessEntityWithLockResult、削除では BusinessResult に結果を設定します。
    /// </summary>
    public class RequestTbKsPatternDBUpdateEventArgs<T> : EventArgs
    {
        public RequestTbKsPatternDBUpdateEventArgs()
        {
            this.BusinessEntityResult = new BusinessEntityResult<T>();
            this.BusinessEntityWithLockResult = new BusinessEntityWithLockResult<T>();
            // Each result is a separate object, so a handler that fills one leaves the other two
            // untouched.
            this.BusinessResult = new BusinessResult();
        }

        /// <summary>更新の種類</summary>
        public RequestDBUpdateTypeEnum RequestDBUpdateType { get; set; }

        /// <summary>パターン名</summary>
        public string PatternName { get; set; }

        /// <summary>ヘッダID（新規は -1）</summary>
        public int HeaderId { get; set; }

        /// <summary>パターンID</summary>
        public int PatternId { get; set; }

        /// <summary>既存パターンとの関係（新規か複写か）</summary>
        public DuplicationType DuplicationType { get; set; }

        /// <summary>登録・複写の結果</summary>
        public BusinessEntityResult<T> BusinessEntityResult { get; set; }

        /// <summary>更新の結果</summary>
        public BusinessEntityWithLockResult<T> BusinessEntityWithLockResult { get; set; }

        /// <summary>削除の結果</summary>
        public BusinessResult BusinessResult { get; set; }
    }
}
