/*
 * Department-group calls. Each method makes a new BCBuGroup and runs it through CPInProcess.Call
 * with callerId. The async file wraps these two methods.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [部門グループ] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public partial class CPBuGroup
    {
        /// <summary>条件に合う部門グループを返します。</summary>
        public virtual BusinessEntityResult<List<BEBuGroup>> Find(string callerId, BEBuGroupCondition condition)
        {
            return CPInProcess.Call(callerId, () => new BCBuGroup().Find(condition));
        }

        /// <summary>ローカル キャッシュを同期します。</summary>
        public virtual BusinessIntResult SyncCache(string callerId)
        {
            return CPInProcess.Call(callerId, () => new BCBuGroup().SyncCache());
        }
    }
}
