/*
 * Gives client code in-process access to sub-accounts: a full search, a simple search and a local
 * cache sync. Each is sent to a new BCHojo through CPInProcess.Call. BeginFind, BeginFindSimple
 * and BeginSyncCache call these methods on a worker thread.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [補助科目] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public partial class CPHojo
    {
        /// <summary>条件に合う補助科目を返します。</summary>
        public virtual BusinessEntityResult<List<BEHojo>> Find(string callerId, BEHojoCondition condition)
        {
            return CPInProcess.Call(callerId, () => new BCHojo().Find(condition));
        }

        /// <summary>条件に合う補助科目（簡易）を返します。</summary>
        public virtual BusinessEntityResult<List<BEHojoSimple>> FindSimple(string callerId, BEHojoCondition condition)
        {
            // Takes the same condition type as Find, but the result list holds BEHojoSimple items.
            return CPInProcess.Call(callerId, () => new BCHojo().FindSimple(condition));
        }

        /// <summary>ローカル キャッシュを同期します。</summary>
        public virtual BusinessIntResult SyncCache(string callerId)
        {
            return CPInProcess.Call(callerId, () => new BCHojo().SyncCache());
        }
    }
}
