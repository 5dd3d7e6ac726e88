/*
 * Refreshes the local cache of automatic journal entries through DAAuto and returns the count it
 * reports, after opening a data session if none is open.
 */
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessComponent
{
    public partial class BCAuto
    {
        /// <summary>自動仕訳のローカル キャッシュを同期し、同期した件数を返します。</summary>
        public virtual BusinessIntResult SyncCache()
        {
            var result = new BusinessIntResult();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.BusinessValue = new DAAuto().SyncCache();
            return result;
        }
    }
}
