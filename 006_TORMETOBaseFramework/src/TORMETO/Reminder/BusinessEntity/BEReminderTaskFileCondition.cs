/*
 * Carries search criteria for task files by file name and task id, each as a single value, a list
 * and an operator, plus a sort key and whether to load file content.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using TORMETO.BaseFramework;

namespace TORMETO.Reminder
{
    [Serializable]
    public class BEReminderTaskFileCondition : BusinessEntityBase, IBusinessEntityBase
    {
        public string FileName { get; set; }
        /// <summary>
        /// Both lists start null, unlike most other condition types; assign one before adding
        /// values.
        /// </summary>
        public List<string> FileNameCollection { get; set; }
        public WhereQueryOperator FileNameOperator { get; set; }
        public string Sort { get; set; }
        public int TaskId { get; set; }
        public List<int> TaskIdCollection { get; set; }
        public WhereQueryOperator TaskIdOperator { get; set; }
        public bool WithFileData { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // Only the single FileName is checked, against 128 characters; FileNameCollection
            // entries are not.
            if (this.FileName != null && 128 < this.FileName.Length) return "FileName は 128 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
