/*
 * Registers, deletes, searches and fetches BEEInvoiceEDocLink records by delegating to
 * BCEInvoiceEDocLink. Each synchronous method sets a BP context tagged with the caller ID, creates
 * a fresh BCEInvoiceEDocLink, and passes it either a SafeClone copy of the entity or condition or,
 * for Get, the id directly. It frees the context in a finally block and unwraps
 * TargetInvocationException so the inner exception reaches the caller. Each Async variant runs its
 * synchronous counterpart on the thread pool through Task.Run. The WebService and Remoting
 * subclasses declare no members and inherit this behaviour unchanged.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.EITool
{
    /// <summary>
    /// 電子請求書添付ファイル表 のビジネスプロセスのクラスを提供します。
    /// </summary>
    public class CPEInvoiceEDocLink
    {
        /// <summary>
        /// 送信元オブジェクトをディープ コピーします。
        /// </summary>
        /// <typeparam name="T">送信元オブジェクトの型</typeparam>
        /// <param name="source">送信元オブジェクト</param>
        /// <returns>ディープ コピー オブジェクト</returns>
        protected T SafeClone<T>(T source) where T : class, ICloneable
        {
            // Returns null for a null source. Otherwise it calls Clone and casts the result back
            // to T, so the copy is only as deep as that type's Clone implementation makes it.
            return ((null == source) ? (null) : ((T)source.Clone()));
        }
        #region パブリック メソッド
        /// <summary>
        /// 電子請求書添付ファイル表 情報の登録を行います
        /// </summary>
        /// <param name="callerId">呼出元ID</param>
        /// <param name="beEDocLink">電子請求書添付ファイル表 情報</param>
        /// <returns>登録結果</returns>
        public virtual BusinessEntityResult<BEEInvoiceEDocLink> Create(string callerId, BEEInvoiceEDocLink beEDocLink)
        {
            // Stays null until the component call returns. If that call throws, the method leaves
            // by exception and this value is never returned.
            BusinessEntityResult<BEEInvoiceEDocLink> result = null;

            try
            {
                // This call is inside the try, so the finally block frees the context even if this
                // call itself throws.
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);

                // The component receives a clone rather than the caller's object, so changes it
                // makes to the entity do not reach beEDocLink, as far as Clone copies it.
                result = new BCEInvoiceEDocLink().Create(this.SafeClone(beEDocLink));
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                // Rethrows the wrapped exception so callers see the exception raised inside the
                // component rather than TargetInvocationException. Other exception types pass
                // through this handler untouched.
                throw (ex.InnerException);
            }
            finally
            {
                // Runs on every exit path, success or failure, so the context set above does not
                // outlive this call.
                CallContextAccessor.FreeBPContext();
            }
            return result;
        }

        /// <summary>
        /// 電子請求書添付ファイル表 情報の登録を非同期的に行います
        /// </summary>
        /// <param name="callerId">呼出元ID</param>
        /// <param name="beEDocLink">電子請求書添付ファイル表 情報</param>
        /// <returns>登録結果</returns>
        public virtual Task<BusinessEntityResult<BEEInvoiceEDocLink>> CreateAsync(string callerId, BEEInvoiceEDocLink beEDocLink)
        {
            // Task.Run executes Create on a thread-pool thread, and Create sets and frees the
            // context within that same run. Any exception is stored in the returned task and
            // raised when the task is awaited, not thrown from this method.
            return Task.Run(() =>
            {
                return Create(callerId, beEDocLink);
            });
        }

        /// <summary>
        /// 電子請求書添付ファイル表 情報の削除を行います
        /// </summary>
        /// <param name="callerId">呼出元ID</param>
        /// <param name="beEDocLink">電子請求書添付ファイル表 情報</param>
        /// <returns>削除結果</returns>
        public virtual BusinessResult Erase(string callerId, BEEInvoiceEDocLink beEDocLink)
        {
            BusinessResult result = null;

            try
            {
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);

                // Follows the same context, clone and unwrap sequence as Create, but calls the
                // component's Erase and returns a BusinessResult that carries no entity.
                result = new BCEInvoiceEDocLink().Erase(this.SafeClone(beEDocLink));
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                throw (ex.InnerException);
            }
            finally
            {
                CallContextAccessor.FreeBPContext();
            }
            return result;
        }

        /// <summary>
        /// 電子請求書添付ファイル表 情報の削除を非同期的に行います
        /// </summary>
        /// <param name="callerId">呼出元ID</param>
        /// <param name="beEDocLink">電子請求書添付ファイル表 情報</param>
        /// <returns>削除結果</returns>
        public virtual Task<BusinessResult> EraseAsync(string callerId, BEEInvoiceEDocLink beEDocLink)
        {
            return Task.Run(() =>
            {
                return Erase(callerId, beEDocLink);
            });
        }

        /// <summary>
        /// 電子請求書添付ファイル表 情報の検索を行います
        /// </summary>
        /// <param name="callerId">呼出元ID</param>
        /// <param name="beCondition">検索条件</param>
        /// <returns>検索結果</returns>
        public virtual BusinessEntityResult<List<BEEInvoiceEDocLink>> Find(string callerId, BEEInvoiceEDocLinkCondition beCondition)
        {
            BusinessEntityResult<List<BEEInvoiceEDocLink>> result = null;

            try
            {
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);

                // The search condition is cloned as well, so anything the component changes on it
                // does not alter the caller's condition object.
                result = new BCEInvoiceEDocLink().Find(this.SafeClone(beCondition));
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                throw (ex.InnerException);
            }
            finally
            {
                CallContextAccessor.FreeBPContext();
            }
            return result;
        }

        /// <summary>
        /// 電子請求書添付ファイル表 情報の検索を非同期的に行います
        /// </summary>
        /// <param name="callerId">呼出元ID</param>
        /// <param name="beCondition">検索条件</param>
        /// <returns>検索結果</returns>
        public virtual Task<BusinessEntityResult<List<BEEInvoiceEDocLink>>> FindAsync(string callerId, BEEInvoiceEDocLinkCondition beCondition)
        {
            return Task.Run(() =>
            {
                return Find(callerId, beCondition);
            });
        }

        /// <summary>
        /// 電子請求書添付ファイル表 情報を最新の情報に取得します
        /// </summary>
        /// <param name="callerId">呼出元ID</param>
        /// <param name="id">電子帳簿保存IDの調整用</param>
        /// <param name="forUpdate">false:共用モード</param>
        /// <returns>最新の情報</returns>
        public virtual BusinessEntityWithLockResult<BEEInvoiceEDocLink> Get(string callerId, int id, bool forUpdate)
        {
            BusinessEntityWithLockResult<BEEInvoiceEDocLink> result = null;

            try
            {
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);

                // Nothing is cloned here. id is a value type, and forUpdate is passed straight
                // through; per its documentation, false means shared mode.
                result = new BCEInvoiceEDocLink().Get(id, forUpdate);
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                throw (ex.InnerException);
            }
            finally
            {
                CallContextAccessor.FreeBPContext();
            }
            return result;
        }

        /// <summary>
        /// 電子請求書添付ファイル表 情報を最新の情報に非同期的に取得します
        /// </summary>
        /// <param name="callerId">呼出元ID</param>
        /// <param name="id">電子帳簿保存IDの調整用</param>
        /// <param name="forUpdate">false:共用モード</param>
        /// <returns>最新の情報</returns>
        public virtual Task<BusinessEntityWithLockResult<BEEInvoiceEDocLink>> GetAsync(string callerId, int id, bool forUpdate)
        {
            // id and forUpdate are captured by the lambda and used when the thread-pool thread
            // runs Get.
            return Task.Run(() =>
            {
                return Get(callerId, id, forUpdate);
            });
        }
        #endregion
    }

    /// <summary>
    /// 電子請求書添付ファイル表 のビジネスプロセスのクラスを提供します。
    /// </summary>
    /// <remarks>本クラスの利用は受付収納業務関係システム以外からは推奨されません。</remarks>
    public class CPEInvoiceEDocLinkWebService : CPEInvoiceEDocLink
    {
    }

    /// <summary>
    /// 電子請求書添付ファイル表 のビジネスプロセスのクラスを提供します。
    /// </summary>
    /// <remarks>本クラスの利用は受付収納業務関係システム以外からは推奨されません。</remarks>
    public class CPEInvoiceEDocLinkRemoting : CPEInvoiceEDocLink
    {
    }
}
