/*
 * Reads subsidiary accounts through DAHojo, either as full entities or in the lighter BEHojoSimple
 * form, and synchronises the local cache. Each method opens a data session only when none is open
 * and returns its data in a result object.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [補助科目] のビジネス コンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public class BCHojo : BusinessComponentBase
    {
        /// <summary>条件に合う補助科目を返します。</summary>
        public virtual BusinessEntityResult<List<BEHojo>> Find(BEHojoCondition condition)
        {
            var result = new BusinessEntityResult<List<BEHojo>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.Target = new DAHojo().Select(condition);
            return result;
        }

        /// <summary>条件に合う補助科目（簡易）を返します。</summary>
        public virtual BusinessEntityResult<List<BEHojoSimple>> FindSimple(BEHojoCondition condition)
        {
            var result = new BusinessEntityResult<List<BEHojoSimple>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // SelectSimple takes the same BEHojoCondition as Find but yields BEHojoSimple rows.
            result.Target = new DAHojo().SelectSimple(condition);
            return result;
        }

        /// <summary>ローカル キャッシュを同期し、同期した件数を返します。</summary>
        public virtual BusinessIntResult SyncCache()
        {
            var result = new BusinessIntResult();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // 補助科目のテーブルは科目のテーブルと一緒に同期します（DAHojo.SyncCache は使いません）。
            result.BusinessValue = new DAKmk().SyncCacheKmkTables();
            return result;
        }
    }
}
