/*
 * Event data for asking the owner of a dialog to carry out one insert, update, delete or similar
 * operation and report the result. The handler can also use Cancel, inherited from
 * CancelEventArgs.
 */
using System.ComponentModel;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// ダイアログが呼び出し元に 1 件の DB 更新を依頼するイベントのデータです。
    /// ハンドラは更新を行い、結果を BusinessEntityResult（削除では BusinessResult）に設定します。
    /// ハンドラがないときは正常終了の結果のままです。
    /// </summary>
    public class RequestDBUpdateArgs<T> : CancelEventArgs
    {
        public RequestDBUpdateArgs()
        {
            this.BusinessEntityResult = new BusinessEntityResult<T>();
        }

        /// <summary>更新の種類</summary>
        public RequestDBUpdateTypeEnum RequestDBUpdateType { get; set; }

        /// <summary>更新する業務エンティティ</summary>
        public T Entity { get; set; }

        /// <summary>更新の結果</summary>
        public BusinessEntityResult<T> BusinessEntityResult { get; set; }

        /// <summary>更新の結果（BusinessEntityResult と同じもの）</summary>
        public BusinessResult BusinessResult
        {
            // Returns whatever BusinessEntityResult currently holds, so replacing that property
            // changes this one too.
            get { return this.BusinessEntityResult; }
        }
    }
}
