/*
 * Makes Sync a full reload by passing it straight to SyncFull.
 */
namespace TORMETO.BaseFramework
{
    public partial class CachedList<T>
    {
        /// <summary>一覧を同期します（差分だけを読む手段はないので、SyncFull と同じくすべてを読み直します）。</summary>
        public BusinessResult Sync()
        {
            return this.SyncFull();
        }
    }
}
