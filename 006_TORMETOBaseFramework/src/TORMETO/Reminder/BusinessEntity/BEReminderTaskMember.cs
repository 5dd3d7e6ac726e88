/*
 * Holds one member of a reminder task: user id and name, status, notice and completion times, and
 * the owning task id.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using TORMETO.BaseFramework;

namespace TORMETO.Reminder
{
    [Serializable]
    public class BEReminderTaskMember : BusinessEntityBase, IBusinessEntityBase
    {
        public DateTime CompleteTime { get; set; }
        public DateTime NoticeTime { get; set; }
        public ReminderTaskMemberStatus Status { get; set; }
        public string SystemUserId { get; set; }
        public string SystemUserName { get; set; }
        public int TaskId { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // Only SystemUserId is checked, against 90 characters; SystemUserName, which
            // GetCurrentUserName shows, has no length check here.
            if (this.SystemUserId != null && 90 < this.SystemUserId.Length) return "SystemUserId は 90 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
