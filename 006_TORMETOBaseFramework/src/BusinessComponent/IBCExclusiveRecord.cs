/*
 * Declares record-level exclusive locking: single Lock, batch locks over lists of multiple-part
 * keys, unlocking, lock queries and search. BatchLock2 adds a list of program details strings to
 * BatchLock, and BatchLock3 adds a BatchLockBehavior on top of that.
 */
using System.Collections.Generic;

namespace TORMETO.BaseFramework.BusinessComponent
{
    public interface IBCExclusiveRecord
    {
        BIExclusiveRecordResult Lock(BEExclusiveRecord beExclusiveRecord);

        #region 一括ロック BatchLock
        BIExclusiveRecordResult BatchLock(BEExclusiveRecord beExclusiveRecord,
            List<MultipleKey> targetKeys);

        BIExclusiveRecordResult BatchLock2(BEExclusiveRecord beExclusiveRecord,
            List<MultipleKey> targetKeys,
            List<string> programDetailsList);

        /// <summary>
        /// BatchLockBehavior is the same enum IBatchLockMethodContext.BatchLock takes, choosing
        /// between locking all keys and running with the keys that could be locked.
        /// </summary>
        BIExclusiveRecordResult BatchLock3(BEExclusiveRecord beExclusiveRecord,
            List<MultipleKey> targetKeys,
            List<string> programDetailsList,
            BatchLockBehavior behavior);

        /// <summary>
        /// Takes only a list of names and no keys, unlike the other batch locks.
        /// </summary>
        BIExclusiveRecordResult BatchAllLocks_Internal(List<string> targetNames);
        #endregion

        BusinessResult Unlock(BEExclusiveRecord beExclusiveReocrd);

        BusinessResult BatchUnlock(List<BEExclusiveRecord> beExclusiveReocrds);

        BusinessBoolResult IsLocking(BEExclusiveRecord beExclusiveReocrd);

        /// <summary>
        /// The caller checks take a matchExact flag that IsLocking lacks.
        /// </summary>
        BusinessBoolResult IsCallerLocking(BEExclusiveRecord beExclusiveReocrd, bool matchExact);

        BusinessBoolResult IsCallerLockings(BEExclusiveRecord beExclusiveRecord,
            List<MultipleKey> targetKeys,
            bool matchExact);

        BusinessEntityResult<List<BEExclusiveRecord>> Find(BEExclusiveRecordCondition beCondition);
    }

    /// <summary>
    /// Internal to this assembly; cleanup is keyed by user id and program id.
    /// </summary>
    internal interface IBCExclusiveRecordInternal : IBCExclusiveRecord
    {
        BusinessResult Cleanup_Internal(string userId, string programId);
    }
}
