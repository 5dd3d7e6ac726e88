/*
 * Reads the company's basic information, with month ranges and approval seals, from local cache,
 * and syncs those three caches.
 */
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [法人基本情報]（会社情報・月度範囲・検印欄）のビジネス コンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public class BCXComp : BusinessComponentBase
    {
        /// <summary>ローカル キャッシュから法人基本情報を取得します。</summary>
        public virtual BusinessEntityResult<BEXComp> GetCache()
        {
            var result = new BusinessEntityResult<BEXComp>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            BEComp comp = new DAComp().Select(false, true).FirstOrDefault();
            // With no company row, Status is NotFound, Target stays unset, and month ranges and
            // seals are not read.
            if (comp == null)
            {
                result.Status = BusinessStatus.NotFound;
                result.ErrorMessage = "会社情報が登録されていません。";
                return result;
            }
            result.Target = new BEXComp
            {
                Comp = comp,
                MonthRanges = new DAMonthRange().Select(new BEMonthRangeCondition { ByCache = true }),
                ApprovalSeals = new DAApprovalSeal().Select(new BEApprovalSealCondition { ByCache = true }),
            };
            return result;
        }

        /// <summary>ローカル キャッシュを同期し、同期した件数を返します。</summary>
        public virtual BusinessIntResult SyncCache()
        {
            var result = new BusinessIntResult();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // The result is the sum of three sync counts, run in order: company, month ranges,
            // approval seals.
            result.BusinessValue = new DAComp().SyncCache() + new DAMonthRange().SyncCache() + new DAApprovalSeal().SyncCache();
            return result;
        }
    }
}
