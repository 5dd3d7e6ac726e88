using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Reminder
{
    /// <summary>
    /// 取得したリマインダースケジュールと、そのスケジュールとタスクにかけたロックを返す結果です。
    /// </summary>
    [Serializable]
    public class ReminderScheduleWithLockResult : BusinessEntityWithLockResult<BEReminderSchedule>
    {
        /// <summary>スケジュールのタスクにかけた排他レコード。</summary>
        public List<BEExclusiveRecord> TaskExclusiveRecords { get; set; }
    }
}
