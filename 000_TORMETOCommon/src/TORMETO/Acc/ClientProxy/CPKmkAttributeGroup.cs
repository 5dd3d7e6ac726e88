/*
 * Finds account subject attribute groups and syncs their local cache through a new
 * BCKmkAttributeGroup per call inside CPInProcess.Call with the caller id. SyncCache's Begin/End
 * pair is here, and Find's pair is in CPKmkAttributeGroup.Async.cs. Both pairs route through the
 * synchronous methods of this class.
 */
using TORMETO.Acc.BusinessEntity;
using System.Collections.Generic;
using System;
using TORMETO.Acc.BusinessComponent;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [科目属性グループ] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public partial class CPKmkAttributeGroup
    {
        /// <summary>ローカル キャッシュを同期します。</summary>
        public virtual BusinessIntResult SyncCache(string callerId)
        {
            return CPInProcess.Call(callerId, () => new BCKmkAttributeGroup().SyncCache());
        }

        /// <summary>ローカル キャッシュの同期を別スレッドで開始します。</summary>
        public virtual IAsyncResult BeginSyncCache(string callerId, AsyncCallback callback, object state)
        {
            // The lambda calls this.SyncCache, so the background run takes the same
            // CPInProcess.Call path with the same caller id.
            return CPInProcess.BeginCall(() => this.SyncCache(callerId), callback, state);
        }

        /// <summary>ローカル キャッシュの同期の結果を返します。</summary>
        public virtual BusinessIntResult EndSyncCache(IAsyncResult asyncResult)
        {
            return CPInProcess.EndCall<BusinessIntResult>(asyncResult);
        }
    
        /// <summary>条件に合う科目属性グループを取得します。</summary>
        public virtual BusinessEntityResult<List<BEKmkAttributeGroup>> Find(string callerId, BEKmkAttributeGroupCondition condition)
        {
            return CPInProcess.Call(callerId, () => new BCKmkAttributeGroup().Find(condition));
        }

}
}
