/*
 * Carries search criteria for checklist items by task id, as a single value, a list and an
 * operator, plus a sort key.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using TORMETO.BaseFramework;

namespace TORMETO.Reminder
{
    [Serializable]
    public class BEReminderCheckListItemCondition : BusinessEntityBase, IBusinessEntityBase
    {
        public string Sort { get; set; }
        public int TaskId { get; set; }
        /// <summary>
        /// Starts null; assign a list before adding ids.
        /// </summary>
        public List<int> TaskIdCollection { get; set; }
        public WhereQueryOperator TaskIdOperator { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // Nothing is checked, so Validate always returns true.
            return string.Empty;
        }
    }
}
