/*
 * Wraps Find for async use. BeginFind gives CPInProcess.BeginCall a lambda over this.Find, so
 * callerId is captured in that closure and any subclass override of Find is what runs. EndFind
 * needs the IAsyncResult from BeginFind.
 */
using System;
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    public partial class CPAreaUser
    {
        /// <summary>領域ユーザーの取得を別スレッドで開始します。</summary>
        public virtual IAsyncResult BeginFind(string callerId, BEAreaUserCondition condition, AsyncCallback callback, object state)
        {
            return CPInProcess.BeginCall(() => this.Find(callerId, condition), callback, state);
        }

        /// <summary>領域ユーザーの取得の結果を返します（終わるまで待ちます）。</summary>
        public virtual BusinessEntityResult<List<BEAreaUser>> EndFind(IAsyncResult asyncResult)
        {
            return CPInProcess.EndCall<BusinessEntityResult<List<BEAreaUser>>>(asyncResult);
        }
    }
}
