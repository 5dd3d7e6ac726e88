/*
 * Filter and sort settings for holiday calendars. Code and ID each have a single value, a list and
 * a WhereQueryOperator. The result order comes from OrderBy and OrderByDirection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BEHolidayCalendarCondition : BusinessEntityBase, IBusinessEntityBase
    {
        public string Code { get; set; }
        public List<string> CodeCollection { get; set; }
        public WhereQueryOperator CodeOperator { get; set; }
        public int Id { get; set; }
        public List<int> IdCollection { get; set; }
        public WhereQueryOperator IdOperator { get; set; }
        /// <summary>並び順の項目。</summary>
        public enum OrderBys
        {
            CODE = 0,
            NAME = 1,
        }

        /// <summary>並び順の項目（既定はコード順）。</summary>
        public OrderBys OrderBy { get; set; }
        /// <summary>昇順なら true（既定）、降順なら false。</summary>
        public bool OrderByDirection { get; set; } = true;

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // Only the single Code is checked; entries in CodeCollection are not.
            if (this.Code != null && 8 < this.Code.Length) return "Code は 8 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
