/*
 * Reads and replaces the single set of pay journal rows. Get can first take one exclusive lock
 * covering the whole set (kind LockName, target 0) and then reads every row. Modify replaces every
 * row inside one transaction by deleting all rows and inserting the given list. Modify itself does
 * not check that lock.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [給与仕訳] のビジネス コンポーネントです。給与仕訳は１組（行番号順の行）で、変更は全行の置き換えです。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public class BCJournalPay : BusinessComponentBase
    {
        /// <summary>排他制御レコードの種類</summary>
        public const string LockName = "JournalPay";

        /// <summary>
        /// 給与仕訳を行番号順に返します。<paramref name="withLock"/> なら給与仕訳全体をロックし、ほかの利用者がロックしていればエラーです。
        /// </summary>
        public virtual BusinessEntityWithLockResult<List<BEJournalPay>> Get(bool withLock)
        {
            var result = new BusinessEntityWithLockResult<List<BEJournalPay>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            if (withLock)
            {
                // The target ID is 0 because the whole pay journal is locked as one record. When
                // another user holds the lock, the result has IsLocked false rather than an error
                // status, so both cases are checked separately.
                BIExclusiveRecordResult lockResult = new BCExclusiveRecord().Lock(new BEExclusiveRecord(LockName, 0));
                if (lockResult.Status == BusinessStatus.Error)
                {
                    result.SetErrorInfo(lockResult.ErrorCode, lockResult.ErrorMessage);
                    return result;
                }
                if (!lockResult.IsLocked)
                {
                    result.SetErrorInfo(null, "ほかの利用者が給与仕訳を編集しているため、処理を続けられません。");
                    return result;
                }
                // The locked record, and whether this user already held it, are handed back in the
                // result so the lock can be released later.
                result.ExclusiveRecord = lockResult.LockedRecord;
                result.IsRepeatedLock = lockResult.IsRepeatedLock;
            }
            result.Target = new DAJournalPay().Select(false);
            return result;
        }

        /// <summary>給与仕訳を <paramref name="journalPayList"/> の行で置き換えます。</summary>
        public virtual BusinessEntityResult<List<BEJournalPay>> Modify(List<BEJournalPay> journalPayList)
        {
            var result = new BusinessEntityResult<List<BEJournalPay>>();
            OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            var daJournalPay = new DAJournalPay();
            // Delete runs before Insert inside the transaction begun above, so the table ends up
            // holding exactly the rows of journalPayList. The returned Target is whatever Insert
            // returns, not the input list.
            daJournalPay.Delete();
            result.Target = daJournalPay.Insert(journalPayList);
            CloseSession();
            return result;
        }
    }
}
