/*
 * Holds a file attached to a reminder task: its content bytes, its names, the app, program and
 * data area it belongs to, its author and its change flags. It also checks string lengths before
 * storage.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using TORMETO.BaseFramework;

namespace TORMETO.Reminder
{
    [Serializable]
    public class BEReminderTaskFile : BusinessEntityBase, IBusinessEntityBase
    {
        public string AppId { get; set; }
        public DateTime CreateTime { get; set; }
        public string DataAreaName { get; set; }
        public byte[] FileData { get; set; }
        public string FileName { get; set; }
        public int Id { get; set; }
        public string LocalFileName { get; set; }
        public string ProgramId { get; set; }
        public string SystemUserId { get; set; }
        public int TaskId { get; set; }
        public string Text { get; set; }
        public DateTime UpdateTime { get; set; }
        public bool IsChanged { get; set; }
        public bool IsCreated { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // Limits are AppId 10, DataAreaName 20, FileName 128, ProgramId 10, SystemUserId 90
            // and Text 90, checked in that order, and only the first failure is returned.
            // LocalFileName and FileData are not checked. An 11-character AppId is reported before
            // a too-long FileName.
            if (this.AppId != null && 10 < this.AppId.Length) return "AppId は 10 文字以内で指定してください。";
            if (this.DataAreaName != null && 20 < this.DataAreaName.Length) return "DataAreaName は 20 文字以内で指定してください。";
            if (this.FileName != null && 128 < this.FileName.Length) return "FileName は 128 文字以内で指定してください。";
            if (this.ProgramId != null && 10 < this.ProgramId.Length) return "ProgramId は 10 文字以内で指定してください。";
            if (this.SystemUserId != null && 90 < this.SystemUserId.Length) return "SystemUserId は 90 文字以内で指定してください。";
            if (this.Text != null && 90 < this.Text.Length) return "Text は 90 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
