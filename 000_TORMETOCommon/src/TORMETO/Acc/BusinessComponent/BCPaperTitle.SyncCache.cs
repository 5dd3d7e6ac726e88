/*
 * Adds cache synchronization to the report title component: it synchronizes the local report title
 * cache through DAPaperTitle and returns the synchronized count.
 */
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessComponent
{
    public partial class BCPaperTitle
    {
        /// <summary>帳票タイトルのローカル キャッシュを同期し、同期した件数を返します。</summary>
        public virtual BusinessIntResult SyncCache()
        {
            var result = new BusinessIntResult();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.BusinessValue = new DAPaperTitle().SyncCache();
            return result;
        }
    }
}
