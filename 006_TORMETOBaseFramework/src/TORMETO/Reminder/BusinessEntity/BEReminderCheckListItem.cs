/*
 * Holds one checklist line of a reminder task: its number, status, owning task id and text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using TORMETO.BaseFramework;

namespace TORMETO.Reminder
{
    [Serializable]
    public class BEReminderCheckListItem : BusinessEntityBase, IBusinessEntityBase
    {
        public int Number { get; set; }
        public ReminderCheckListItemStatus Status { get; set; }
        public int TaskId { get; set; }
        public string Text { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // Text is the only field checked; null or up to 90 characters passes, and 91 or more
            // returns this message.
            if (this.Text != null && 90 < this.Text.Length) return "Text は 90 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
