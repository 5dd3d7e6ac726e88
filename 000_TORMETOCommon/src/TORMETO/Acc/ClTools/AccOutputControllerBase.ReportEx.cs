/*
 * Re-syncs only the server caches named by GetSyncCacheMasterFlags, without reloading the screen's
 * cached lists, and returns the first error result or a success result.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClTools
{
    public abstract partial class AccOutputControllerBase
    {
        /// <summary>キャッシュを同期します（GetSyncCacheMasterFlags のマスタ）。isInitialize は起動時なら true。</summary>
        protected BusinessResult SyncCacheMaster(bool isInitialize)
        {
            return this.SyncCacheMasters(this.GetSyncCacheMasterFlags(isInitialize));
        }
    }
}
