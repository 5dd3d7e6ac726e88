/*
 * Extends ICollectionMethodContext<T> with two internal contracts for collection operations: one
 * holds batch-lock state (lock name, details, conflict tolerance and two record lists), the other
 * holds source items plus a helper that takes a forUpdate flag and reports success as bool.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Reminder.BusinessComponent
{
    /// <summary>
    /// Both record lists are settable, so the implementer owns filling them during a batch lock.
    /// </summary>
    internal interface ISupportBatchLock<T>
        : ICollectionMethodContext<T>
    {
        /// <summary>
        ///
        /// </summary>
        string LockName { get;}

        /// <summary>
        ///
        /// </summary>
        /// <returns></returns>
        string GetLockDetails();

        /// <summary>
        /// 批量锁定时是否允许部分失败
        /// </summary>
        bool AllowConflict { get; set; }

        /// <summary>
        /// 批量锁定时产生的冲突的记录列表
        /// </summary>
        List<BaseFramework.BEExclusiveRecord> LockedRecords { get; set; }

        /// <summary>
        /// 批量锁定时获取的排他的记录列表
        /// </summary>
        List<BaseFramework.BEExclusiveRecord> ExclusiveRecords { get; set; }

    }

    internal interface ISupportRetrieveCollection<T>
        : ICollectionMethodContext<T>
    {
        /// <summary>
        /// Items the collection helper operates on.
        /// </summary>
        List<T> Sources { get;set;}

        /// <summary>
        /// 用于处理通用的逻辑。
        /// 如验证是否可以修改，或是否可以删除等等。
        /// 
        /// </summary>
        /// <param name="forUpdate"></param>
        bool RetrieveCollectionHelper(bool forUpdate);
    }
}
