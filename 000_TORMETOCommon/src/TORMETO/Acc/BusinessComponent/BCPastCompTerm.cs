/*
 * Manages the fiscal periods of past years, each with its own month ranges. Initialize creates
 * missing past years by moving the company's current period and month ranges back by whole years,
 * inside one transaction. Find and Get read periods through SelectWrapper, and Modify validates a
 * period and then updates it with its ranges in a transaction. Get can lock one period (kind
 * LockName, target its ID) before reading, but Modify does not check that lock.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [過年度会計期間] のビジネス コンポーネントです。過年度（1～4年前）の期首日・期末日と月範囲を持ちます。
    /// </summary>
    public class BCPastCompTerm : BusinessComponentBase
    {
        /// <summary>排他制御レコードの種類</summary>
        public const string LockName = "PastCompTerm";

        /// <summary>条件に合う過年度会計期間を月範囲つきで返します（条件が null なら全件）。</summary>
        public virtual BusinessEntityResult<List<BEPastCompTerm>> Find(BEPastCompTermCondition condition)
        {
            var result = new BusinessEntityResult<List<BEPastCompTerm>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.Target = new DAPastCompTerm().SelectWrapper(condition);
            CloseSession();
            return result;
        }

        /// <summary>
        /// 過年度会計期間がまだない年について、会社の会計期間と月範囲を年数分さかのぼって作り、全件を返します。
        /// 作るのは決算期数より前にある年（最大4年前）だけです。
        /// </summary>
        public virtual BusinessEntityResult<List<BEPastCompTerm>> Initialize()
        {
            var result = new BusinessEntityResult<List<BEPastCompTerm>>();
            OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            var daPastCompTerm = new DAPastCompTerm();
            // Only the first company row is used. First throws if the company table is empty.
            BEComp comp = new DAComp().Select(false, false).First();
            List<BEMonthRange> monthRanges = new DAMonthRange().Select(null);
            // Existing periods are read once, before any insert, to decide which years to skip.
            List<BEPastCompTerm> terms = daPastCompTerm.SelectWrapper(null, true);
            YearBefore[] years = { YearBefore.Before1Year, YearBefore.Before2Year, YearBefore.Before3Year, YearBefore.Before4Year };
            // A year is kept only while its integer value is below comp.Number. The same integer
            // is the number of years subtracted below. For example, with Number 3, only the year
            // values 1 and 2 pass.
            foreach (YearBefore year in years.Where(y => (int)y < comp.Number))
            {
                // Years that already have a period are left untouched, so running Initialize again
                // adds nothing new.
                if (terms.Exists(term => term.YearBefore == year))
                {
                    continue;
                }
                // With a year value of 2, back is -2, so the start date, end date and every month
                // range date move back two calendar years.
                int back = -(int)year;
                var term = new BEPastCompTerm { YearBefore = year, StartDate = comp.StartDate.AddYears(back), EndDate = comp.EndDate.AddYears(back) };
                // Month ranges are copied in OrderNumber order and shifted by the same number of
                // years. Month, quarter and half modes, State and OrderNumber are kept as they
                // are.
                term.PastMonthRangeList = monthRanges.OrderBy(range => range.OrderNumber).Select(range => new BEPastMonthRange
                {
                    YearBefore = year,
                    Month = range.Month,
                    FromDate = range.FromDate.AddYears(back),
                    ToDate = range.ToDate.AddYears(back),
                    QuarterMode = range.QuarterMode,
                    HalfMode = range.HalfMode,
                    State = range.State,
                    OrderNumber = range.OrderNumber,
                }).ToList();
                daPastCompTerm.InsertWrapper(term);
            }
            // The table is read again after the inserts, so Target holds both the existing periods
            // and the newly created ones.
            result.Target = daPastCompTerm.SelectWrapper(null);
            CloseSession();
            return result;
        }

        /// <summary>過年度会計期間を返します。<paramref name="withLock"/> ならその期間をロックし、ほかの利用者がロックしていればエラーです。</summary>
        public virtual BusinessEntityWithLockResult<BEPastCompTerm> Get(int id, bool withLock)
        {
            var result = new BusinessEntityWithLockResult<BEPastCompTerm>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            if (withLock)
            {
                // When another user holds the lock, the result comes back with IsLocked false
                // instead of an error status, which is why two checks follow.
                BIExclusiveRecordResult lockResult = new BCExclusiveRecord().Lock(new BEExclusiveRecord(LockName, id));
                if (lockResult.Status == BusinessStatus.Error)
                {
                    result.SetErrorInfo(lockResult.ErrorCode, lockResult.ErrorMessage);
                    CloseSession();
                    return result;
                }
                if (!lockResult.IsLocked)
                {
                    result.SetErrorInfo(null, "ほかの利用者が過年度会計期間を編集しているため、処理を続けられません。");
                    CloseSession();
                    return result;
                }
                result.ExclusiveRecord = lockResult.LockedRecord;
                result.IsRepeatedLock = lockResult.IsRepeatedLock;
            }
            // A lock taken above is kept and returned even when the period is then not found.
            result.Target = new DAPastCompTerm().SelectWrapper(new BEPastCompTermCondition { Id = id }).FirstOrDefault();
            if (result.Target == null)
            {
                result.SetErrorInfo(null, "過年度会計期間が見つかりません。");
            }
            CloseSession();
            return result;
        }

        /// <summary>過年度会計期間と、その月範囲（入れ替え）を更新します。</summary>
        public virtual BusinessEntityResult<BEPastCompTerm> Modify(BEPastCompTerm pastCompTerm)
        {
            var result = new BusinessEntityResult<BEPastCompTerm>();
            // Validation happens before any session is opened, so invalid input reads and writes
            // nothing.
            if (!pastCompTerm.Validate())
            {
                result.SetErrorInfo(null, pastCompTerm.GetInvalidMessage());
                return result;
            }
            OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            int updatedCount;
            var daPastCompTerm = new DAPastCompTerm();
            // An updatedCount of 0 means no period has this Id. The method then reports an error
            // instead of reading the period again.
            daPastCompTerm.UpdateWrapper(pastCompTerm, out updatedCount);
            if (updatedCount == 0)
            {
                result.SetErrorInfo(null, "過年度会計期間が見つかりません。");
                return result;
            }
            // The period is read again after the update so that Target shows the stored values,
            // including its month ranges.
            result.Target = daPastCompTerm.SelectWrapper(new BEPastCompTermCondition { Id = pastCompTerm.Id }).First();
            CloseSession();
            return result;
        }
    }
}
