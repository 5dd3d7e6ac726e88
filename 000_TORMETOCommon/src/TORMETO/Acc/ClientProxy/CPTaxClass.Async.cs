/*
 * Runs the tax-class Find asynchronously by handing the virtual synchronous Find to
 * CPInProcess.BeginCall. EndFind unwraps the result with the same result type that Find returns.
 */
using System;
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    public partial class CPTaxClass
    {
        /// <summary>消費税区分の取得を別スレッドで開始します。</summary>
        public virtual IAsyncResult BeginFind(string callerId, BETaxClassCondition condition, AsyncCallback callback, object state)
        {
            return CPInProcess.BeginCall(() => this.Find(callerId, condition), callback, state);
        }

        /// <summary>消費税区分の取得の結果を返します（終わるまで待ちます）。</summary>
        public virtual BusinessEntityResult<List<BETaxClass>> EndFind(IAsyncResult asyncResult)
        {
            return CPInProcess.EndCall<BusinessEntityResult<List<BETaxClass>>>(asyncResult);
        }
    }
}
