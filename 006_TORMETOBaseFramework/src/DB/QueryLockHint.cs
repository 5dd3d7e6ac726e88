namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// Database lock query type
    /// </summary>
    public enum QueryLockHint
    {
        /// <summary>
        /// Allows other concurrent read operations, but not allow other concurrent write operations.
        /// </summary>
        ForUpdate,
        /// <summary>
        /// 
        /// </summary>
        ForUpdateRowExactly,
        /// <summary>
        /// Allows only the current read or write operations, others are not allowed.
        /// </summary>
        TableExclusive,

        // Names the providers of this part use for the same two row locks.
        RecordExclusive = ForUpdate,
        RecordShared = ForUpdateRowExactly,
        ReadUncommited = ForUpdate,
        ReadCommited = ForUpdateRowExactly,
        // Names the DA classes of part 003 write for these locks: each is the row lock taken for update.
        Default = ForUpdate,
        Exclusive = ForUpdate,
        ExclusiveLock = ForUpdate,
        FOR_UPDATE = ForUpdate,
        HLOCK = ForUpdate,
        HOLDLOCK_UPDLOCK = ForUpdate,
        Lock = ForUpdate,
        LockForUpdate = ForUpdate,
        NoLockHint = ForUpdate,
        PreventOtherTransactionChange = ForUpdate,
        Read = ForUpdate,
        ReadLock = ForUpdate,
        ReadRecord = ForUpdate,
        ReadUncommitted = ForUpdate,
        Row = ForUpdate,
        RowLock = ForUpdate,
        RowUpdatetLock = ForUpdate,
        SELECTLOCK = ForUpdate,
        UPDATE_R = ForUpdate,
        UPDLOCK = ForUpdate,
        UpLock = ForUpdate,
        UpdImmdExcl = ForUpdate,
        UpdLock = ForUpdate,
        UpdLockAndHoldLock = ForUpdate,
        UpdLockAndNowait = ForUpdate,
        UpdLockList = ForUpdate,
        UpdLockTx = ForUpdate,
        UpdWithRowLock = ForUpdate,
        Update = ForUpdate,
        UpdateHint = ForUpdate,
        UpdateLock = ForUpdate,
        UpdateRowLock = ForUpdate,
        Updlock = ForUpdate,
        WithUpdateLock = ForUpdate,
        WithUpdlock = ForUpdate,
    }
}
