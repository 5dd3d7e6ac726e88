/*
 * One holiday rule with integer date fields (Date, StartDate, EndDate), DayOfWeek, WeekIndex,
 * DateType, holiday type, substitute handling and legal/member flags; it also implements
 * IMasterIntId and IEntityUpdateTime. Only HolidayCode (4) and Name (128) are length-checked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BEHolidayRule : BusinessEntityBase, IBusinessEntityBase, IMasterIntId, IEntityUpdateTime
    {
        public int Date { get; set; }
        public HolidayRuleDateType DateType { get; set; }
        public DayOfWeek DayOfWeek { get; set; }
        public string DisplayEntity { get; set; }
        public int EndDate { get; set; }
        public string HolidayCode { get; set; }
        public HolidayType HolidayType { get; set; }
        public int Id { get; set; }
        public bool IsLegal { get; set; }
        public bool IsMember { get; set; }
        public string Name { get; set; }
        public int StartDate { get; set; }
        public HolidaySubstituteType Substitute { get; set; }
        public DateTime UpdateTime { get; set; }
        public WeekIndex WeekIndex { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // HolidayCode is checked first, so a 5-character code returns its message even when
            // Name is also too long.
            if (this.HolidayCode != null && 4 < this.HolidayCode.Length) return "HolidayCode は 4 文字以内で指定してください。";
            if (this.Name != null && 128 < this.Name.Length) return "Name は 128 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
