/*
 * Holds a program linked to a reminder task, identified by app, program and data area ids and
 * names, with length checks for storage.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using TORMETO.BaseFramework;

namespace TORMETO.Reminder
{
    [Serializable]
    public class BEReminderTaskProgram : BusinessEntityBase, IBusinessEntityBase
    {
        public string AppId { get; set; }
        public string AppName { get; set; }
        public string DataAreaName { get; set; }
        public string ProgramId { get; set; }
        public string ProgramName { get; set; }
        public int TaskId { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // Limits are AppId 10, AppName 128, DataAreaName 20, ProgramId 10 and ProgramName 128,
            // checked in that order. Only the first too-long field's message is returned, so a
            // 21-character DataAreaName hides a too-long ProgramName.
            if (this.AppId != null && 10 < this.AppId.Length) return "AppId は 10 文字以内で指定してください。";
            if (this.AppName != null && 128 < this.AppName.Length) return "AppName は 128 文字以内で指定してください。";
            if (this.DataAreaName != null && 20 < this.DataAreaName.Length) return "DataAreaName は 20 文字以内で指定してください。";
            if (this.ProgramId != null && 10 < this.ProgramId.Length) return "ProgramId は 10 文字以内で指定してください。";
            if (this.ProgramName != null && 128 < this.ProgramName.Length) return "ProgramName は 128 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
