/*
 * Wraps company-information data access: SyncCache synchronizes the local cache and reports the
 * count from DAComp, and GetCache reads the company record from that cache.
 */
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [会社情報] のビジネス コンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public class BCComp : BusinessComponentBase
    {
        /// <summary>ローカル キャッシュを同期し、同期した件数を返します。</summary>
        public virtual BusinessIntResult SyncCache()
        {
            var result = new BusinessIntResult();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.BusinessValue = new DAComp().SyncCache();
            return result;
        }

        /// <summary>ローカル キャッシュから会社情報を取得します。</summary>
        public virtual BusinessEntityResult<BEComp> GetCache()
        {
            var result = new BusinessEntityResult<BEComp>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // Only the first returned record is used.
            result.Target = new DAComp().Select(false, true).FirstOrDefault();
            if (result.Target == null)
            {
                // A missing record gives NotFound status rather than Error, and Target stays null.
                result.Status = BusinessStatus.NotFound;
                result.ErrorMessage = "会社情報が登録されていません。";
            }
            return result;
        }
    }
}
