/*
 * Thin reads of internal-transaction name records. Each call opens the data session only if none
 * is open, then hands the condition straight to the data-access Select and wraps the list in a
 * result. The overloads differ only in whether rows are read with the update lock.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [内部取引名称] のビジネス コンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public class BCInTranName : BusinessComponentBase
    {
        /// <summary>条件に合う内部取引名称を返します。</summary>
        public virtual BusinessEntityResult<List<BEInTranName>> Find(BEInTranNameCondition condition)
        {
            var result = new BusinessEntityResult<List<BEInTranName>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // The one-argument overload always passes false, so it never takes the update lock;
            // callers that intend to write use the two-argument overload.
            result.Target = new DAInTranName().Select(condition, false);
            return result;
        }

        /// <summary>条件に合う内部取引名称を返します（withUpdlock: 更新のためにロックして読むか）。</summary>
        public virtual BusinessEntityResult<List<BEInTranName>> Find(BEInTranNameCondition condition, bool withUpdlock)
        {
            var result = new BusinessEntityResult<List<BEInTranName>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.Target = new DAInTranName().Select(condition, withUpdlock);
            return result;
        }
    }
}
