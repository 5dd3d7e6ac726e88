/*
 * Runs business component calls in the same process under a per-call caller context. It also wraps
 * such calls in delegate-based asynchronous Begin and End methods.
 */
using System;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// クライアント プロキシからビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    internal static class CPInProcess
    {
        /// <summary>呼び出し元 ID のコンテキストでビジネス コンポーネントを呼び出します。</summary>
        public static T Call<T>(string callerId, Func<T> call)
        {
            try
            {
                // The context is set inside try and freed in finally, so it is released even when
                // the call throws.
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);
                return call();
            }
            catch (TargetInvocationException ex)
            {
                // Unwraps the reflection wrapper so the caller sees the component's own exception.
                // Other exceptions pass through unchanged.
                throw (ex.InnerException);
            }
            finally
            {
                CallContextAccessor.FreeBPContext();
            }
        }

        /// <summary>呼び出しを別スレッドで開始します。</summary>
        public static IAsyncResult BeginCall<T>(Func<T> call, AsyncCallback callback, object state)
        {
            return call.BeginInvoke(callback, state);
        }

        /// <summary>BeginCall で開始した呼び出しの結果を待って返します。</summary>
        public static T EndCall<T>(IAsyncResult asyncResult)
        {
            // asyncResult must come from BeginCall with the same T. EndInvoke blocks until the
            // call completes and rethrows any exception it raised.
            return ((Func<T>)((AsyncResult)asyncResult).AsyncDelegate).EndInvoke(asyncResult);
        }
    }
}
