/*
 * A holiday calendar with a code, name, rule ID and two lists of holiday rules (legal and user).
 * Only Code (8) and Name (128) are length-checked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BEHolidayCalendar : BusinessEntityBase, IBusinessEntityBase
    {
        public string Code { get; set; }
        public string DisplayEntity { get; set; }
        public int Id { get; set; }
        /// <summary>
        /// There is no initializer, so this list and UserHolidays stay null until assigned.
        /// </summary>
        public List<BEHolidayRule> LegalHolidays { get; set; }
        public string Name { get; set; }
        public int RuleId { get; set; }
        public DateTime UpdateTime { get; set; }
        public List<BEHolidayRule> UserHolidays { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // Code is checked first, so an overlong Code hides an overlong Name.
            if (this.Code != null && 8 < this.Code.Length) return "Code は 8 文字以内で指定してください。";
            if (this.Name != null && 128 < this.Name.Length) return "Name は 128 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
