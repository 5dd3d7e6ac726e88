/*
 * Factory that creates the received e-invoice method contexts, with one method per operation. Each
 * method passes its arguments straight to the matching context's constructor and returns the new
 * context. Every method is public and virtual and the factory keeps no state, so a derived factory
 * can override any single operation to supply its own context while callers keep making the same
 * calls.
 */
using System.Collections.Generic;

namespace TORMETO.EITool
{
    /// <summary>
    /// ファクトリークラス
    /// </summary>
    public class MethodContextCreater
    {
        /// <summary>
        /// 作成メソッドコンテキスト
        /// </summary>
        /// <param name="methodCode">メソッドコード</param>
        /// <param name="target">作成する受信データ</param>
        /// <returns>メソッドコンテキスト</returns>
        public virtual BCReceivedEInvoiceMethodContext_Create CreateMethodContext_Create(string methodCode, BEReceivedEInvoice target)
        {
            // Returns a new create context built from the method code and the entity to insert.
            return new BCReceivedEInvoiceMethodContext_Create(methodCode, target);
            
        }

        /// <summary>
        /// 変更メソッドコンテキスト
        /// </summary>
        /// <param name="methodCode">メソッドコード</param>
        /// <param name="target">更新する受信データ</param>
        /// <returns>メソッドコンテキスト</returns>
        public virtual BCReceivedEInvoiceMethodContext_Modify CreateMethodContext_Modify(string methodCode, BEReceivedEInvoice target)
        {
            // Returns a new modify context built from the method code and the entity to update.
            return new BCReceivedEInvoiceMethodContext_Modify(methodCode, target);
        }

        /// <summary>
        /// 物理削除メソッドコンテキスト
        /// </summary>
        /// <param name="methodCode">メソッドコード</param>
        /// <returns>メソッドコンテキスト</returns>
        public virtual BCReceivedEInvoiceMethodContext_Erase_Physical CreateMethodContext_Erase_Physical(string methodCode)
        {
            // Unlike the logical erase, the physical erase context receives only the method code
            // and no entity or condition here.
            return new BCReceivedEInvoiceMethodContext_Erase_Physical(methodCode);
        }

        /// <summary>
        /// 論理削除メソッドコンテキスト
        /// </summary>
        /// <param name="methodCode">メソッドコード</param>
        /// <param name="target">削除する受信データ</param>
        /// <returns>メソッドコンテキスト</returns>
        public virtual BCReceivedEInvoiceMethodContext_Erase_Logical CreateMethodContext_Erase_Logical(string methodCode, BEReceivedEInvoice target)
        {
            // Returns a new context that logically deletes the single entity given.
            return new BCReceivedEInvoiceMethodContext_Erase_Logical(methodCode, target);
        }

        /// <summary>
        /// パラメータ指定(複数)検索メソッドコンテキスト
        /// </summary>
        /// <param name="methodCode">メソッドコード</param>
        /// <param name="condition">検索条件</param>
        /// <returns>メソッドコンテキスト</returns>
        public virtual BCReceivedEInvoiceMethodContext_Find CreateMethodContext_Find(string methodCode, BEReceivedEInvoiceCondition condition)
        {
            // The search condition is handed to the find context as is.
            return new BCReceivedEInvoiceMethodContext_Find(methodCode, condition);
        }

        /// <summary>
        /// パラメータ指定(１件)取得メソッドコンテキスト
        /// </summary>
        /// <param name="methodCode">メソッドコード</param>
        /// <param name="id">エントリID</param>
        /// <param name="forUpdate">ロックするか否か</param>
        /// <returns>メソッドコンテキスト</returns>
        public virtual BCReceivedEInvoiceMethodContext_Get CreateMethodContext_Get(string methodCode, int id, bool forUpdate)
        {
            // The id and the forUpdate flag go to the context unchanged, so the caller decides
            // here whether the row is read for update.
            return new BCReceivedEInvoiceMethodContext_Get(methodCode, id, forUpdate);
        }


        /// <summary>
        /// 一括登録メソッドコンテキスト
        /// </summary>
        /// <param name="methodCode">メソッドコード</param>
        /// <param name="targets">登録リスト</param>
        /// <returns>メソッドコンテキスト</returns>
        public virtual BCReceivedEInvoiceMethodContext_BatchModify CreateMethodContext_BatchModify(string methodCode, List<BEReceivedEInvoice> targets)
        {
            // The context receives the same list instance the caller passed in; the list is not
            // copied.
            return new BCReceivedEInvoiceMethodContext_BatchModify(methodCode, targets);

        }

        /// <summary>
        /// 一括論理削除メソッドコンテキスト
        /// </summary>
        /// <param name="methodCode">メソッドコード</param>
        /// <param name="targets">削除リスト</param>
        /// <returns>メソッドコンテキスト</returns>
        public virtual BCReceivedEInvoiceMethodContext_BatchErase_Logical CreateMethodContext_BatchErase_Logical(string methodCode, List<BEReceivedEInvoice> targets)
        {
            // The returned context erases each target in turn and collects one result per item. It
            // rejects a null list through its collection not-null constraint.
            return new BCReceivedEInvoiceMethodContext_BatchErase_Logical(methodCode, targets);
        }





        /// <summary>
        /// 受信データ一覧取得メソッドコンテキスト
        /// </summary>
        /// <param name="methodCode"></param>
        /// <param name="isDeleted"></param>
        /// <returns></returns>
        public virtual BCReceivedEInvoiceMethodContext_GetReceivedUserList CreateMethodContext_GetReceivedUserList(string methodCode, bool isDeleted)
        {
            // isDeleted is stored by the context and passed to the data access lookup when Execute
            // runs.
            return new BCReceivedEInvoiceMethodContext_GetReceivedUserList(methodCode, isDeleted);
        }





    }
}
