/*
 * Runs SyncFull on a pool thread through the delegate's BeginInvoke. The delegate travels inside
 * AsyncState, so EndSync can take it back and collect the result. EndSync must be given the
 * IAsyncResult that BeginSync returned.
 */
using System;

namespace TORMETO.BaseFramework
{
    public partial class CachedList<T>
    {
        /// <summary>SyncFull を別のスレッドで始めます。</summary>
        public IAsyncResult BeginSync(AsyncCallback callback, object state)
        {
            Func<BusinessResult> sync = this.SyncFull;
            return sync.BeginInvoke(callback, new object[] { sync, state });
        }

        /// <summary>BeginSync で始めた取得の終わりを待ち、その結果を返します。</summary>
        public BusinessResult EndSync(IAsyncResult asyncResult)
        {
            Func<BusinessResult> sync = (Func<BusinessResult>)((object[])asyncResult.AsyncState)[0];
            return sync.EndInvoke(asyncResult);
        }
    }
}
