/*
 * A serializable change-log entity whose string properties are checked against column lengths.
 * Validate is true exactly when GetInvalidMessage returns an empty string.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework.MyNumber
{
    [Serializable]
    public class BEMyNumberChangeLog : BusinessEntityBase, IBusinessEntityBase
    {
        public int AfterNum { get; set; }
        public string AfterStr1 { get; set; }
        public string AfterStr2 { get; set; }
        /// <summary>
        /// BirthDate, DeathDate and RetireDate are held as ints, while UpdateTime is a DateTime.
        /// </summary>
        public int BirthDate { get; set; }
        public MyNumberChangeType ChangeType { get; set; }
        public string Code { get; set; }
        public int DeathDate { get; set; }
        public MyNumberFamilyType FamilyType { get; set; }
        public string FirstName { get; set; }
        public int Id { get; set; }
        public string LastName { get; set; }
        public string ManagementNo { get; set; }
        public MyNumberPersonType PersonType { get; set; }
        public int RetireDate { get; set; }
        public int StaffId { get; set; }
        public DateTime UpdateTime { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // The checks run in a fixed order and stop at the first over-long value, and null
            // strings always pass. For example, a 21-character AfterStr1 returns its message even
            // when Code is also too long. The limits are 20 for AfterStr1, AfterStr2, FirstName
            // and LastName, 8 for Code, and 15 for ManagementNo.
            if (this.AfterStr1 != null && 20 < this.AfterStr1.Length) return "AfterStr1 は 20 文字以内で指定してください。";
            if (this.AfterStr2 != null && 20 < this.AfterStr2.Length) return "AfterStr2 は 20 文字以内で指定してください。";
            if (this.Code != null && 8 < this.Code.Length) return "Code は 8 文字以内で指定してください。";
            if (this.FirstName != null && 20 < this.FirstName.Length) return "FirstName は 20 文字以内で指定してください。";
            if (this.LastName != null && 20 < this.LastName.Length) return "LastName は 20 文字以内で指定してください。";
            if (this.ManagementNo != null && 15 < this.ManagementNo.Length) return "ManagementNo は 15 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
