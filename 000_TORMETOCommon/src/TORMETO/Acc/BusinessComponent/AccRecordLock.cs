/*
 * Asks BCExclusiveRecord to lock one record, keyed by the given name and id, and writes the
 * outcome onto a lock-carrying result so the caller can stop when TryLock returns false.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// マスタの１件を読むときに取る排他制御レコードです（種類はマスタのテーブル名、キーはID）。
    /// </summary>
    internal static class AccRecordLock
    {
        /// <summary>
        /// ロックを取り、結果に排他制御レコードを入れます。ほかの利用者がロックしていれば結果をエラーにして false を返します。
        /// </summary>
        public static bool TryLock<T>(BusinessEntityWithLockResult<T> result, string name, int id, string masterName)
        {
            BIExclusiveRecordResult lockResult = new BCExclusiveRecord().Lock(new BEExclusiveRecord(name, id));
            if (lockResult.Status == BusinessStatus.Error)
            {
                result.SetErrorInfo(lockResult.ErrorCode, lockResult.ErrorMessage);
                return false;
            }
            // A lock held elsewhere carries no error code, only a message naming masterName.
            if (!lockResult.IsLocked)
            {
                result.SetErrorInfo(null, string.Format("ほかの利用者が{0}を編集しているため、処理を続けられません。", masterName));
                return false;
            }
            // Reached only on success; on either failure the result's lock fields are left
            // untouched.
            result.ExclusiveRecord = lockResult.LockedRecord;
            result.IsRepeatedLock = lockResult.IsRepeatedLock;
            return true;
        }
    }
}
