/*
 * Adds an asynchronous Find to CPKmkAttributeGroup. BeginFind hands this.Find, with the caller id
 * and condition, to CPInProcess.BeginCall, and EndFind asks CPInProcess.EndCall for the same list
 * result type that Find returns.
 */
using System;
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    public partial class CPKmkAttributeGroup
    {
        /// <summary>科目属性グループの取得を別スレッドで開始します。</summary>
        public virtual IAsyncResult BeginFind(string callerId, BEKmkAttributeGroupCondition condition, AsyncCallback callback, object state)
        {
            return CPInProcess.BeginCall(() => this.Find(callerId, condition), callback, state);
        }

        /// <summary>科目属性グループの取得の結果を返します（終わるまで待ちます）。</summary>
        public virtual BusinessEntityResult<List<BEKmkAttributeGroup>> EndFind(IAsyncResult asyncResult)
        {
            return CPInProcess.EndCall<BusinessEntityResult<List<BEKmkAttributeGroup>>>(asyncResult);
        }
    }
}
