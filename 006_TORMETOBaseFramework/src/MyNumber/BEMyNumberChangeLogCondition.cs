/*
 * A search condition for change-log records. Each filter field has a single value, a value list
 * and a WhereQueryOperator, and sorting defaults to field 1 ascending. Clone copies the three
 * lists so the copy can be changed without touching the original.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework.MyNumber
{
    [Serializable]
    public class BEMyNumberChangeLogCondition : BusinessEntityBase, IBusinessEntityBase
    {
        public int Id { get; set; }
        public List<int> IdCollection { get; set; }
        public WhereQueryOperator IdOperator { get; set; }
        /// <summary>並び順の項目（1: 更新日時）。</summary>
        public int OrderBy { get; set; } = 1;
        /// <summary>昇順なら true（既定）。</summary>
        public bool OrderByDirection { get; set; } = true;
        public short PersonType { get; set; }
        public List<short> PersonTypeCollection { get; set; }
        public WhereQueryOperator PersonTypeOperator { get; set; }
        public int StaffId { get; set; }
        public List<int> StaffIdCollection { get; set; }
        public WhereQueryOperator StaffIdOperator { get; set; }

        /// <summary>複製を返します（検索で条件を補うときに元の条件を変えないため）。</summary>
        public new BEMyNumberChangeLogCondition Clone()
        {
            // After base.Clone, each list is replaced by a new list holding the same items, and a
            // null list stays null, so adding to the clone's lists leaves this condition's lists
            // alone.
            var clone = (BEMyNumberChangeLogCondition)base.Clone();
            clone.IdCollection = IdCollection == null ? null : new List<int>(IdCollection);
            clone.PersonTypeCollection = PersonTypeCollection == null ? null : new List<short>(PersonTypeCollection);
            clone.StaffIdCollection = StaffIdCollection == null ? null : new List<int>(StaffIdCollection);
            return clone;
        }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // The condition has no string fields to check, so the message is always empty and
            // Validate always returns true.
            return string.Empty;
        }
    }
}
