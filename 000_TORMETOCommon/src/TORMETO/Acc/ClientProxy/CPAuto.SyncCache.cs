/*
 * Forwards the auto-journal cache sync to a new BCAuto via CPInProcess.Call. The async file's
 * BeginSyncCache calls this method.
 */
using TORMETO.Acc.BusinessComponent;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    public partial class CPAuto
    {
        /// <summary>自動仕訳のローカル キャッシュを同期します。</summary>
        public virtual BusinessIntResult SyncCache(string callerId)
        {
            return CPInProcess.Call(callerId, () => new BCAuto().SyncCache());
        }
    }
}
