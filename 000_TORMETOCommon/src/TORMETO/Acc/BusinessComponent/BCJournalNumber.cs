/*
 * Returns the counters that match the condition. When none are stored, it returns a list with one
 * unsaved counter that carries the condition's keys and no used numbers, so callers do not have to
 * handle an empty list.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [伝票番号の採番カウンタ] のビジネス コンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public partial class BCJournalNumber : BusinessComponentBase
    {
        /// <summary>条件に合う採番カウンタを返します。まだ番号を使っていなければ、その単位の空のカウンタ 1 件です。</summary>
        public virtual BusinessEntityResult<List<BEJournalNumber>> Find(BEJournalNumberCondition condition)
        {
            var result = new BusinessEntityResult<List<BEJournalNumber>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.Target = new DAJournalNumber().Select(condition);
            if (result.Target.Count == 0)
            {
                result.Target.Add(new BEJournalNumber
                {
                    NumberType = condition.NumberType,
                    MgrId = condition.MgrId,
                    BuGroupId = condition.BuGroupId,
                    AreaUserId = condition.AreaUserId,
                });
            }
            return result;
        }
    }
}
