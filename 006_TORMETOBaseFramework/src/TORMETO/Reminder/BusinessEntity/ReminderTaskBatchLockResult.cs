using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Reminder
{
    /// <summary>
    /// リマインダータスクを一括ロックした結果です。
    /// </summary>
    [Serializable]
    public class ReminderTaskBatchLockResult : BusinessEntityResult<List<BEReminderTask>>
    {
        /// <summary>今回ロックした排他レコード。</summary>
        public List<BEExclusiveRecord> LockedRecords { get; set; }

        /// <summary>対象にかかっていた排他レコード。</summary>
        public List<BEExclusiveRecord> ExclusiveRecords { get; set; }
    }
}
