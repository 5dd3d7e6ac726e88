/*
 * Forwards the data-area cache check and sync to a new BCAccDataArea per call through
 * CPInProcess.Call, tagged with callerId. Both methods are virtual so a subclass can replace them.
 */
using TORMETO.Acc.BusinessComponent;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [会計データ領域] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPAccDataArea
    {
        public virtual BusinessBoolResult IsAllCachesSynchronized(string callerId)
        {
            return CPInProcess.Call(callerId, () => new BCAccDataArea().IsAllCachesSynchronized());
        }

        public virtual BusinessResult SynchronizeAllCaches(string callerId)
        {
            return CPInProcess.Call(callerId, () => new BCAccDataArea().SynchronizeAllCaches());
        }
    }
}
