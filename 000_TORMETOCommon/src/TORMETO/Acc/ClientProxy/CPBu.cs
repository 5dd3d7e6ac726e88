/*
 * Department calls. Each method makes a new BCBu and runs it through CPInProcess.Call with
 * callerId. Find and SyncCache are the methods that the async file wraps.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [部門] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public partial class CPBu
    {
        /// <summary>条件に合う部門を返します。</summary>
        public virtual BusinessEntityResult<List<BEBu>> Find(string callerId, BEBuCondition condition)
        {
            return CPInProcess.Call(callerId, () => new BCBu().Find(condition));
        }

        /// <summary>ローカル キャッシュを同期します。</summary>
        public virtual BusinessIntResult SyncCache(string callerId)
        {
            return CPInProcess.Call(callerId, () => new BCBu().SyncCache());
        }
    

        /// <summary>会計区分の共通部門を取得します。</summary>
        public virtual BusinessEntityResult<BEBu> GetCommonBu(string callerId, int mgrId)
        {
            // Takes only mgrId and returns a single BEBu rather than a list.
            return CPInProcess.Call(callerId, () => new BCBu().GetCommonBu(mgrId));
        }
}
}
