/*
 * Returns labels matching a condition through DALabel. The two Find overloads differ only in the
 * lock flag handed to Select. The one-argument form always reads without an update lock, while the
 * two-argument form lets the caller ask for rows to be locked for a later update. Neither begins a
 * transaction.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [ラベル] のビジネス コンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public class BCLabel : BusinessComponentBase
    {
        /// <summary>条件に合うラベルを返します。</summary>
        public virtual BusinessEntityResult<List<BELabel>> Find(BELabelCondition condition)
        {
            var result = new BusinessEntityResult<List<BELabel>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // Behaves the same as Find(condition, false).
            result.Target = new DALabel().Select(condition, false);
            return result;
        }

        /// <summary>条件に合うラベルを返します（withUpdlock: 更新のためにロックして読むか）。</summary>
        public virtual BusinessEntityResult<List<BELabel>> Find(BELabelCondition condition, bool withUpdlock)
        {
            var result = new BusinessEntityResult<List<BELabel>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.Target = new DALabel().Select(condition, withUpdlock);
            return result;
        }
    }
}
