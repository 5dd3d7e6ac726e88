/*
 * Proxy for [法人基本情報]. GetCache and SyncCache each build a new BCXComp and run one call under
 * CPInProcess.Call with the caller id. The Async partial of CPXComp is built on these two methods.
 */
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [法人基本情報] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public partial class CPXComp
    {
        /// <summary>ローカル キャッシュから法人基本情報を取得します。</summary>
        public virtual BusinessEntityResult<BEXComp> GetCache(string callerId)
        {
            return CPInProcess.Call(callerId, () => new BCXComp().GetCache());
        }

        /// <summary>ローカル キャッシュを同期します。</summary>
        public virtual BusinessIntResult SyncCache(string callerId)
        {
            return CPInProcess.Call(callerId, () => new BCXComp().SyncCache());
        }
    }
}
