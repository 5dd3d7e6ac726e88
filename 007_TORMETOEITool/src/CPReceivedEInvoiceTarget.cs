/*
 * Supplies the process class for BEReceivedEInvoiceTarget records and a factory that picks its
 * concrete type. The static constructor of CPReceivedEInvoiceTargetFactory reads the inherited
 * AccessType once and stores a matching nested factory. Create then returns whatever that
 * factory's CreateHelper builds. CPReceivedEInvoiceTarget wraps register, delete and search calls
 * to a new BCReceivedEInvoiceTarget, setting a BP context for the caller ID, freeing it in finally
 * and unwrapping reflection exceptions. It offers Task.Run-based async versions of each call.
 */
using System;
using TORMETO.BaseFramework;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace TORMETO.EITool
{
    /// <summary>
    /// [送受信対象取引先]のビジネスプロセスクラスのインスタンスを取得するファクトリです。
    /// </summary>
    public class CPReceivedEInvoiceTargetFactory : CPFactoryBase
    {
        /// <summary>
        /// [送受信対象取引先]のビジネスプロセスクラスのインスタンスをWebServiceから取得するファクトリです。
        /// </summary>
        private class CPSystemInfoFactoryWebService : CPReceivedEInvoiceTargetFactory
        {
            /// <summary>
            /// Returns CPReceivedEInvoiceTargetWebService, which declares no members, so only the
            /// runtime type differs from the default.
            /// </summary>
            protected override CPReceivedEInvoiceTarget CreateHelper()
            {
                return (new CPReceivedEInvoiceTargetWebService());
            }
        }

        /// <summary>
        /// [送受信対象取引先]のビジネスプロセスクラスのインスタンスを.NETRemotingから取得するファクトリです。
        /// </summary>
        private class CPSystemInfoFactoryRemoting : CPReceivedEInvoiceTargetFactory
        {
            /// <summary>
            /// Returns CPReceivedEInvoiceTargetRemoting, which is likewise an empty subclass.
            /// </summary>
            protected override CPReceivedEInvoiceTarget CreateHelper()
            {
                return (new CPReceivedEInvoiceTargetRemoting());
            }
        }

        /// <summary>
        /// Set only by the static constructor and read through Instance, so every Create call uses
        /// the same factory.
        /// </summary>
        private static CPReceivedEInvoiceTargetFactory s_Singleton;

        /// <summary>
        /// クライアントからサービスへのアクセス方法を設定する。
        /// </summary>
        static CPReceivedEInvoiceTargetFactory()
        {
            // Assigning the base factory first makes it the fallback for any AccessType other than
            // WebService or Remoting, and the switch then overwrites it for those two values.
            s_Singleton = new CPReceivedEInvoiceTargetFactory();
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
        /// Private, so only this type and its nested factories can construct instances, which keeps
        /// the singleton as the only factory.
        /// </summary>
        private CPReceivedEInvoiceTargetFactory() { }

        /// <summary>
        /// ファクトリクラスのインスタンスを取得します。
        /// </summary>
        private static CPReceivedEInvoiceTargetFactory Instance
        {
            get
            {
                // Never null after initialization, because every path of the static constructor
                // assigns s_Singleton.
                return s_Singleton;
            }
        }

        /// <summary>
        /// クライアントからサービスへのアクセス方法に応じて、
        /// [送受信対象取引先情報]のビジネスプロセスのクラスのインスタンスを返します。
        /// </summary>
        /// <returns>[送受信対象取引先情報]のビジネスプロセスのインスタンス</returns>
        public static CPReceivedEInvoiceTarget Create()
        {
            // Dispatches to the override held by the singleton. For example, when AccessType was
            // WebService at initialization, each call returns a new
            // CPReceivedEInvoiceTargetWebService.
            return Instance.CreateHelper();
        }

        /// <summary>
        /// クライアントからサービスへのアクセス方法に応じて、
        /// [送受信対象取引先情報]　のビジネスプロセスのクラスのインスタンスを返します。
        /// </summary>
        /// <returns>[送受信対象取引先情報]のビジネスプロセスのインスタンス</returns>
        protected virtual CPReceivedEInvoiceTarget CreateHelper()
        {
            // Default creation used by the base factory when no access type matched.
            return (new CPReceivedEInvoiceTarget());
        }
    }
    /// <summary>
    /// [送受信対象取引先]　のビジネスプロセスのクラス。
    /// </summary>
    public class CPReceivedEInvoiceTarget
    {
        /// <summary>
        /// 送信元オブジェクトをディープコピーします。
        /// </summary>
        /// <typeparam name="T">送信元オブジェクトの型</typeparam>
        /// <param name="source">送信元オブジェクト</param>
        /// <returns>ディープコピーオブジェクト</returns>
        protected T SafeClone<T>(T source) where T : class, ICloneable
        {
            // Returns null for a null source; otherwise it returns the Clone result cast to T.
            return ((null == source) ? (null) : ((T)source.Clone()));
        }
        #region パブリック　メソッド

        /// <summary>
        /// [送受信対象取引先]情報の登録を行います。
        /// </summary>
        /// <param name="callerId">呼出元ID</param>
        /// <param name="target">[送受信対象取引先]情報</param>
        /// <returns>登録結果</returns>
        public virtual BusinessEntityResult<BEReceivedEInvoiceTarget> Create(string callerId, BEReceivedEInvoiceTarget target)
        {
            BusinessEntityResult<BEReceivedEInvoiceTarget> result = null;

            try
            {
                // The context is set inside the try, so the finally block frees it even if this
                // call throws.
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);

                // The entity goes to the component uncopied, so the component sees the caller's
                // own instance.
                result = new BCReceivedEInvoiceTarget().Create(target);
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                // Rethrows the inner exception so callers do not have to unwrap
                // TargetInvocationException themselves.
                throw (ex.InnerException);
            }
            finally
            {
                // Runs on success and on failure, so no context is left set after the call.
                CallContextAccessor.FreeBPContext();
            }

            return result;
        }


        /// <summary>
        /// [送受信対象取引先]情報の登録を非同期的に行います。
        /// </summary>
        /// <param name="callerId">呼出元ID</param>
        /// <param name="target">[送受信対象取引先]情報</param>
        /// <returns>登録結果</returns>
        public virtual Task<BusinessEntityResult<BEReceivedEInvoiceTarget>> CreateAsync(string callerId, BEReceivedEInvoiceTarget target)
        {
            // Task.Run moves Create to the thread pool, and any exception is surfaced through the
            // returned task.
            return Task.Run(() =>
            {
                return Create(callerId, target);
            });
        }

        /// <summary>
        /// [送受信対象取引先]情報の削除を行います。
        /// </summary>
        /// <param name="callerId">呼出元ID</param>
        /// <param name="target">[送受信対象取引先]情報</param>
        /// <returns>削除結果</returns>
        public virtual BusinessResult Delete(string callerId, BEReceivedEInvoiceTarget target)
        {
            BusinessResult result = null;

            try
            {
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);

                // The public method is Delete, but it calls the component's Erase, with the same
                // context and exception handling as Create.
                result = new BCReceivedEInvoiceTarget().Erase(target);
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
        /// [送受信対象取引先]情報の削除を非同期的に行います。
        /// </summary>
        /// <param name="callerId">呼出元ID</param>
        /// <param name="target">[送受信対象取引先]情報</param>
        /// <returns>削除結果</returns>
        public virtual Task<BusinessResult> DeleteAsync(string callerId, BEReceivedEInvoiceTarget target)
        {
            return Task.Run(() =>
            {
                return Delete(callerId, target);
            });
        }

        /// <summary>
        /// [送受信対象取引先]情報の検索を行います。
        /// </summary>
        /// <param name="callerId">呼出元ID</param>
        /// <param name="condition">検索条件</param>
        /// <returns>検索結果</returns>
        public virtual BusinessEntityResult<List<BEReceivedEInvoiceTarget>> Find(string callerId, BEReceivedEInvoiceTargetCondition condition)
        {
            BusinessEntityResult<List<BEReceivedEInvoiceTarget>> result = null;

            try
            {
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);

                // Passes the condition unchanged and returns the component's result, which wraps a
                // list of matching entities.
                result = new BCReceivedEInvoiceTarget().Find(condition);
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
        /// [送受信対象取引先]情報の検索を非同期的に行います。
        /// </summary>
        /// <param name="callerId">呼出元ID</param>
        /// <param name="condition">検索条件</param>
        /// <returns>検索結果</returns>
        public virtual Task<BusinessEntityResult<List<BEReceivedEInvoiceTarget>>> FindAsync(string callerId, BEReceivedEInvoiceTargetCondition condition)
        {
            // The condition reference is captured, so changes made to it before the task runs are
            // what Find receives.
            return Task.Run(() =>
            {
                return Find(callerId, condition);
            });
        }
        #endregion
    }

    /// <summary>
    /// [送受信対象取引先]のビジネスプロセスのクラス。WebService経由で利用する場合に使用します。
    /// 
    /// 本クラスの利用は受付収納業務関係システム以外からは推奨されません。
    /// </summary>
    public class CPReceivedEInvoiceTargetWebService : CPReceivedEInvoiceTarget
    {
    }

    /// <summary>
    /// [送受信対象取引先]のビジネスプロセスのクラス。.NETRemoting経由で利用する場合に使用します。
    /// 
    /// 本クラスの利用は受付収納業務関係システム以外からは推奨されません。
    /// </summary>
    public class CPReceivedEInvoiceTargetRemoting : CPReceivedEInvoiceTarget
    {
    }
}
