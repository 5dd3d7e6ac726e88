/*
 * Base for in-process proxies. Invoke sets a call context for the caller ID, runs the delegate,
 * unwraps TargetInvocationException and always frees the context. The load and save methods use
 * Invoke to read and write saved conditions.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 帳票のクライアントプロキシの基本クラスです。ビジネスコンポーネントを同じプロセスで呼びます。
    /// 呼ぶ間は呼出元IDの呼び出しコンテキストを置き、終われば必ず外します。
    /// </summary>
    public abstract class CPPelrinixBase
    {
        /// <summary>
        /// 呼出元IDの呼び出しコンテキストでビジネスコンポーネントを呼びます。
        /// </summary>
        protected TResult Invoke<TResult>(string callerId, Func<TResult> call)
        {
            try
            {
                // The context is set inside try, so finally frees it even if setting it or the
                // call throws.
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);
                return call();
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                // Callers see the inner exception's own type, but its stack trace restarts at this
                // throw.
                throw ex.InnerException;
            }
            finally
            {
                CallContextAccessor.FreeBPContext();
            }
        }

        /// <summary>
        /// 帳票プログラムの保存条件を読みます。
        /// </summary>
        public virtual BusinessEntityResult<List<BEAMC>> LoadPelrinixApp(string callerId)
        {
            // callerId is both the context ID and the program ID passed to Load and Save;
            // CPReceipt overrides both to use a fixed ID.
            return this.Invoke(callerId, () => new BCPelrinixApp().Load(callerId));
        }

        /// <summary>
        /// 帳票プログラムの保存条件を書きます。
        /// </summary>
        public virtual BusinessResult SavePelrinixApp(string callerId, List<BEAMC> amcList)
        {
            return this.Invoke(callerId, () => new BCPelrinixApp().Save(callerId, amcList));
        }
    }
}
