/*
 * Provides the process layer for BEReceivedEInvoice records, together with a factory that chooses
 * which process class callers receive. CPReceivedEInvoiceFactory decides once, in its static
 * constructor, which nested factory to hold as its singleton, based on the inherited AccessType.
 * Create then dispatches through the virtual CreateHelper to return a
 * CPReceivedEInvoiceWebService, a CPReceivedEInvoiceRemoting or a plain CPReceivedEInvoice. Each
 * synchronous operation sets a BP context for the caller ID and forwards its arguments to a new
 * BCReceivedEInvoice, or to BCCommonAreaUser for the user search. It frees the context in finally
 * and unwraps TargetInvocationException, and each Async method runs its synchronous twin with
 * Task.Run.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.EITool
{
    /// <summary>
    /// [電子受領] インスタンスを取得するファクトリ クラスを提供します。
    /// </summary>
    public class CPReceivedEInvoiceFactory : CPFactoryBase
    {
        /// <summary>
        /// [電子受領] インスタンスを生成する WebService のファクトリ クラスを提供します。
        /// </summary>
        private class CPSystemInfoFactoryWebService : CPReceivedEInvoiceFactory
        {
            /// <summary>
            /// Overrides only the instance-creation step, so Create on this singleton yields
            /// CPReceivedEInvoiceWebService, a subclass that declares no members of its own.
            /// </summary>
            protected override CPReceivedEInvoice CreateHelper()
            {
                return (new CPReceivedEInvoiceWebService());
            }
        }

        /// <summary>
        /// [電子受領] インスタンスを生成する .NET Remoting のファクトリ クラスを提供します。
        /// </summary>
        private class CPSystemInfoFactoryRemoting : CPReceivedEInvoiceFactory
        {
            /// <summary>
            /// Works like the WebService factory but returns CPReceivedEInvoiceRemoting, which
            /// likewise declares no members of its own.
            /// </summary>
            protected override CPReceivedEInvoice CreateHelper()
            {
                return (new CPReceivedEInvoiceRemoting());
            }
        }

        /// <summary>
        /// Holds the single factory chosen at type initialization. Only the static constructor
        /// writes it, and it is read through Instance.
        /// </summary>
        private static CPReceivedEInvoiceFactory s_Singleton;

        /// <summary>
        /// The runtime runs this once, before the type's static members are first used. AccessType
        /// is therefore read a single time, and nothing reassigns s_Singleton afterwards, so later
        /// changes to it do not switch the factory.
        /// </summary>
        static CPReceivedEInvoiceFactory()
        {
            // The base factory is assigned first as the default. Any AccessType value other than
            // WebService or Remoting therefore leaves this factory in place, and it creates plain
            // CPReceivedEInvoice instances.
            s_Singleton = new CPReceivedEInvoiceFactory();
            switch (AccessType)
            {
                case RegAccessType.WebService:
                    s_Singleton = new CPSystemInfoFactoryWebService();
                    break;
                case RegAccessType.Remoting:
                    s_Singleton = new CPSystemInfoFactoryRemoting();
                    break;
            }
        }

        /// <summary>
        /// The private constructor stops outside code from creating factories. The nested
        /// subclasses can still call it because nested types may access private members of their
        /// enclosing type.
        /// </summary>
        private CPReceivedEInvoiceFactory() { }

        /// <summary>
        /// ファクトリ クラスのインスタンスを取得します。
        /// </summary>
        private static CPReceivedEInvoiceFactory Instance
        {
            get
            {
                // Never null once the type is initialized, because the static constructor assigns
                // a factory on every path.
                return s_Singleton;
            }
        }

        /// <summary>
        /// [電子受領] インスタンスを作成します。
        /// </summary>
        /// <returns>[電子受領]インスタンス</returns>
        public static CPReceivedEInvoice Create()
        {
            // Virtual dispatch on the singleton selects the override, and each call returns a new
            // process instance. For example, with AccessType set to Remoting, every call returns a
            // new CPReceivedEInvoiceRemoting.
            return Instance.CreateHelper();
        }

        /// <summary>
        /// [電子受領] インスタンスを作成します。
        /// </summary>
        /// <returns>[電子受領]インスタンス</returns>
        protected virtual CPReceivedEInvoice CreateHelper()
        {
            // The fallback used when neither access type matched: a new instance of the plain
            // process class.
            return (new CPReceivedEInvoice());
        }
    }

    /// <summary>
    /// [電子受領] ビジネスプロセスのクラスを提供します。
    /// </summary>
    public class CPReceivedEInvoice
    {
        /// <summary>
        /// 送信元オブジェクトをディープ コピーします。
        /// </summary>
        /// <typeparam name="T">送信元オブジェクトの型</typeparam>
        /// <param name="source">送信元オブジェクト</param>
        /// <returns>ディープ コピー オブジェクト</returns>
        protected T SafeClone<T>(T source) where T : class, ICloneable
        {
            // Null in, null out; otherwise the result of Clone, cast back to T.
            return ((null == source) ? (null) : ((T)source.Clone()));
        }

        #region パブリック メソッド

        /// <summary>
        /// [電子受領] 情報の登録を行います。
        /// </summary>
        /// <param name="callerId">呼出元ID</param>
        /// <param name="target">[電子受領] 情報</param>
        /// <returns>登録結果</returns>
        public virtual BusinessEntityResult<BEReceivedEInvoice> Create(string callerId, BEReceivedEInvoice target)
        {
            BusinessEntityResult<BEReceivedEInvoice> result = null;

            try
            {
                // The context carries callerId for the component call, and the finally block
                // releases it on both success and failure.
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);

                // target is handed to the component as is, not copied, so the component works on
                // the caller's own instance.
                result = new BCReceivedEInvoice().Create(target);
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                // Unwraps the reflection wrapper so callers can catch the component's own
                // exception type.
                throw (ex.InnerException);
            }
            finally
            {
                // Always runs, so a failed registration does not leave the context set.
                CallContextAccessor.FreeBPContext();
            }
            return result;
        }

        /// <summary>
        /// [電子受領] 情報の登録を非同期的に行います。
        /// </summary>
        /// <param name="callerId">呼出元ID</param>
        /// <param name="target">[電子受領] 情報</param>
        /// <returns>登録結果</returns>
        public virtual Task<BusinessEntityResult<BEReceivedEInvoice>> CreateAsync(string callerId, BEReceivedEInvoice target)
        {
            // Runs Create on the thread pool. Exceptions, including the unwrapped inner one, are
            // stored in the returned task and raised when it is awaited.
            return Task.Run(() =>
            {
                return Create(callerId, target);
            });
        }

        /// <summary>
        /// [電子受領] 情報の編集を行います。
        /// </summary>
        /// <param name="callerId">呼出元ID</param>
        /// <param name="target">[電子受領] 情報</param>
        /// <returns>編集結果</returns>
        public virtual BusinessEntityResult<BEReceivedEInvoice> Modify(string callerId, BEReceivedEInvoice target)
        {
            BusinessEntityResult<BEReceivedEInvoice> result = null;

            try
            {
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);

                // Updates a single entity through the component's Modify, with the same context
                // and exception handling as Create.
                result = new BCReceivedEInvoice().Modify(target);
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
        /// [電子受領] 情報の編集を非同期的に行います。
        /// </summary>
        /// <param name="callerId">呼出元ID</param>
        /// <param name="target">[電子受領] 情報</param>
        /// <returns>編集結果</returns>
        public virtual Task<BusinessEntityResult<BEReceivedEInvoice>> ModifyAsync(string callerId, BEReceivedEInvoice target)
        {
            // The lambda captures target by reference, so edits the caller makes to the entity
            // before the task starts are what Modify receives.
            return Task.Run(() =>
            {
                return Modify(callerId, target);
            });
        }

        /// <summary>
        /// [電子受領] 情報の削除を行います。
        /// </summary>
        /// <param name="callerId">呼出元ID</param>
        /// <param name="target">[電子受領] 情報</param>
        /// <returns>削除結果</returns>
        public virtual BusinessResult Delete_Logical(string callerId, BEReceivedEInvoice target)
        {
            BusinessResult result = null;

            try
            {
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);

                // The public name is Delete_Logical, but the component method called is
                // Erase_Logical; this layer adds only the context handling around it.
                result = new BCReceivedEInvoice().Erase_Logical(target);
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
        /// [電子受領] 情報の削除を非同期的に行います。
        /// </summary>
        /// <param name="callerId">呼出元ID</param>
        /// <param name="target">[電子受領] 情報</param>
        /// <returns>削除結果</returns>
        public virtual Task<BusinessResult> Delete_LogicalAsync(string callerId, BEReceivedEInvoice target)
        {
            return Task.Run(() =>
            {
                return Delete_Logical(callerId, target);
            });
        }

        /// <summary>
        /// [電子受領] 情報の検索を行います。
        /// </summary>
        /// <param name="callerId">呼出元ID</param>
        /// <param name="condition">検索条件</param>
        /// <returns>検索結果</returns>
        public virtual BusinessEntityResult<List<BEReceivedEInvoice>> Find(string callerId, BEReceivedEInvoiceCondition condition)
        {
            BusinessEntityResult<List<BEReceivedEInvoice>> result = null;

            try
            {
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);

                // The condition reaches the component unchanged, and the result wraps the list of
                // entities the component returns.
                result = new BCReceivedEInvoice().Find(condition);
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
        /// [電子受領] 情報の検索を非同期的に行います。
        /// </summary>
        /// <param name="callerId">呼出元ID</param>
        /// <param name="condition">検索条件</param>
        /// <returns>検索結果</returns>
        public virtual Task<BusinessEntityResult<List<BEReceivedEInvoice>>> FindAsync(string callerId, BEReceivedEInvoiceCondition condition)
        {
            return Task.Run(() =>
            {
                return Find(callerId, condition);
            });
        }

        /// <summary>
        /// [電子受領] 情報を複数件で編集します
        /// </summary>
        /// <param name="callerId">呼出元ID</param>
        /// <param name="targets">[電子受領] 情報</param>
        /// <returns>編集結果</returns>
        public virtual EInvoiceBusinessEntityResultList<BEReceivedEInvoice> BatchModify(string callerId, List<BEReceivedEInvoice> targets)
        {
            EInvoiceBusinessEntityResultList<BEReceivedEInvoice> result = null;

            try
            {
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);

                // The whole list is passed in one component call under one context. This method
                // does not check for a null or empty list, so that case is decided by
                // BCReceivedEInvoice.BatchModify.
                result = new BCReceivedEInvoice().BatchModify(targets);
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
        /// [電子受領] 情報を複数件で編集します
        /// </summary>
        /// <param name="callerId">呼出元ID</param>
        /// <param name="targets">[電子受領] 情報</param>
        /// <returns>編集結果</returns>
        public virtual Task<EInvoiceBusinessEntityResultList<BEReceivedEInvoice>> BatchModifyAsync(string callerId, List<BEReceivedEInvoice> targets)
        {
            // The list reference is captured, so items the caller adds to or removes from targets
            // before the task runs are seen by BatchModify.
            return Task.Run(() =>
            {
                return BatchModify(callerId, targets);
            });
        }

        /// <summary>
        /// [電子受領] 情報を複数件で削除します
        /// </summary>
        /// <param name="callerId">呼出元ID</param>
        /// <param name="targets">[電子受領] 情報</param>
        /// <returns>削除結果</returns>
        public virtual EInvoiceBusinessEntityResultList<BEReceivedEInvoice> BatchDelete_Logical(string callerId, List<BEReceivedEInvoice> targets)
        {
            EInvoiceBusinessEntityResultList<BEReceivedEInvoice> result = null;

            try
            {
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);

                // Maps to the component's BatchErase_Logical, again passing the entire list in a
                // single call.
                result = new BCReceivedEInvoice().BatchErase_Logical(targets);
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
        /// [電子受領] 情報を複数件で削除します
        /// </summary>
        /// <param name="callerId">呼出元ID</param>
        /// <param name="targets">[電子受領] 情報</param>
        /// <returns>削除結果</returns>
        public virtual Task<EInvoiceBusinessEntityResultList<BEReceivedEInvoice>> BatchDelete_LogicalAsync(string callerId, List<BEReceivedEInvoice> targets)
        {
            return Task.Run(() =>
            {
                return BatchDelete_Logical(callerId, targets);
            });
        }

        /// <summary>
        /// ユーザーIDのリストを取得する
        /// </summary>
        /// <param name="callerId">呼出元ID</param>
        /// <param name="isDeleted">削除区分</param>
        /// <returns>ユーザーIDのリスト</returns>
        public virtual BusinessResult<List<int>> GetReceivedUserList(string callerId, bool isDeleted)
        {
            // Declared with Int32, which is the same type as the int in the return signature, so
            // no conversion takes place.
            BusinessResult<List<Int32>> result = null;

            try
            {
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);

                // isDeleted is forwarded unchanged, and the component builds and returns the list
                // of user IDs.
                result = new BCReceivedEInvoice().GetReceivedUserList(isDeleted);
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
        /// ユーザーIDのリストを非同期的に取得する
        /// </summary>
        /// <param name="callerId">呼出元ID</param>
        /// <param name="isDeleted">削除区分</param>
        /// <returns>ユーザーIDのリスト</returns>
        public virtual Task<BusinessResult<List<int>>> GetReceivedUserListAsync(string callerId, bool isDeleted)
        {
            // Thread-pool wrapper; the context is set and freed inside GetReceivedUserList, not
            // here.
            return Task.Run(() =>
            {
                return GetReceivedUserList(callerId, isDeleted);
            });
        }

        /// <summary>
        /// 共通ユーザー情報の検索を行います。
        /// </summary>
        /// <param name="callerId">呼出元ID</param>
        /// <param name="condition">検索条件</param>
        /// <returns>検索結果</returns>
        public virtual BusinessEntityResult<List<BECommonAreaUser>> FindCommonAreaUser(string callerId, BECommonAreaUserCondition condition)
        {
            BusinessEntityResult<List<BECommonAreaUser>> result = null;

            try
            {
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);

                // Calls a different component, BCCommonAreaUser, than the other operations, yet
                // keeps the same context set-and-free pattern around the call.
                result = new BCCommonAreaUser().Find(condition);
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
        /// 共通ユーザー情報の検索を行います。
        /// </summary>
        /// <param name="callerId">呼出元ID</param>
        /// <param name="condition">検索条件</param>
        /// <returns>検索結果</returns>
        public virtual Task<BusinessEntityResult<List<BECommonAreaUser>>> FindCommonAreaUserAsync(string callerId, BECommonAreaUserCondition condition)
        {
            // Runs FindCommonAreaUser on the thread pool, and its exceptions surface through the
            // returned task.
            return Task.Run(() =>
            {
                return FindCommonAreaUser(callerId, condition);
            });
        }
        #endregion
    }

    /// <summary>
    /// [電子受領] ビジネスプロセスのクラスを提供します。
    /// </summary>
    /// <remarks>本クラスの利用は受付収納業務関係システム以外からは推奨されません。</remarks>
    public class CPReceivedEInvoiceWebService : CPReceivedEInvoice
    {
    }

    /// <summary>
    /// [電子受領] ビジネスプロセスのクラスを提供します。
    /// </summary>
    /// <remarks>本クラスの利用は受付収納業務関係システム以外からは推奨されません。</remarks>
    public class CPReceivedEInvoiceRemoting : CPReceivedEInvoice
    {
    }
}
