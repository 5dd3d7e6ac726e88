/*
 * Reports whether the launcher's local master caches are current and refreshes them; both methods
 * open a data session first if none is open.
 */
using System.Linq;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [会計データ領域] のビジネス コンポーネントです。ランチャーが使うマスターのローカル キャッシュを扱います。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public class BCAccDataArea : BusinessComponentBase
    {
        /// <summary>
        /// The gateway instances are built only to read their table names. SynchronizeAllCaches
        /// does not use this list, so a table added here alone is checked but never synced by it.
        /// </summary>
        private static string[] CachedTables()
        {
            return new[]
            {
                new TaxClassGateway().TableName,
                new KmkAttributeGateway().TableName,
                new KmkAttributeGroupGateway().TableName,
                new AccAreaUserGateway().TableName,
                new CompGateway().TableName,
            };
        }

        /// <summary>キャッシュするテーブルがすべて最新に同期されているとき true を返します。</summary>
        public virtual BusinessBoolResult IsAllCachesSynchronized()
        {
            var result = new BusinessBoolResult();
            OpenDataSession(SessionBehavior.OpenIfNot);
            var localDatabase = new LocalDatabase();
            // All stops at the first table that is not synchronized, so the result is true only
            // when every one of the five tables is.
            result.BusinessValue = CachedTables().All(localDatabase.IsSynchronized);
            return result;
        }

        /// <summary>キャッシュするテーブルをすべて同期します。</summary>
        public virtual BusinessResult SynchronizeAllCaches()
        {
            var result = new BusinessResult();
            OpenDataSession(SessionBehavior.OpenIfNot);
            new DATaxClass().SyncCache();
            new DAKmkAttribute().SyncCache();
            new DAKmkAttributeGroup().SyncCache();
            new DAAccAreaUser().SyncCache();
            new DAComp().SyncCache();
            return result;
        }
    }
}
