/*
 * LockAll and StopWhenFail alias Default (0), so they cannot be told apart at runtime.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 一括ロックの動作です。
    /// </summary>
    public enum BatchLockBehavior
    {
        Default = 0,
        LockAll = Default,
        StopWhenFail = Default,
        AutoUnlockableBatchLock = 1,
        DirtyReadableBatchLock = 2,
        PartialExecution = 3,
    }
}
