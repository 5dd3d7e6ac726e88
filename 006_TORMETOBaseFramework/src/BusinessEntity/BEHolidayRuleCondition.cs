/*
 * Filter for holiday rules. Each field has a single value, most also have a list, and each has a
 * WhereQueryOperator that chooses the comparison. Id alone has a side effect: setting it turns
 * IdOperator from None to Equal, so assigning just an ID is enough to filter on it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BEHolidayRuleCondition : BusinessEntityBase, IBusinessEntityBase
    {
        public DateTime EndDate { get; set; }
        public List<DateTime> EndDateCollection { get; set; }
        public WhereQueryOperator EndDateOperator { get; set; }
        public string HolidayCode { get; set; }
        public List<string> HolidayCodeCollection { get; set; }
        public WhereQueryOperator HolidayCodeOperator { get; set; }
        public short HolidayType { get; set; }
        public List<short> HolidayTypeCollection { get; set; }
        public WhereQueryOperator HolidayTypeOperator { get; set; }
        /// <summary>ID。演算子が未指定のまま設定されたときは「等しい」で検索します（Retrieve が ID だけを設定します）。</summary>
        public int Id
        {
            get { return m_Id; }
            // The operator changes only while it is still None, so any operator set earlier is
            // kept, and setting IdOperator after Id wins. For example, on a new condition, Id = 5
            // makes IdOperator Equal.
            set { m_Id = value; if (IdOperator == WhereQueryOperator.None) IdOperator = WhereQueryOperator.Equal; }
        }
        /// <summary>
        /// Backing field for Id; writing it directly skips the operator default.
        /// </summary>
        private int m_Id;
        public List<int> IdCollection { get; set; }
        public WhereQueryOperator IdOperator { get; set; }
        public bool IsLegal { get; set; }
        public WhereQueryOperator IsLegalOperator { get; set; }
        public DateTime StartDate { get; set; }
        public List<DateTime> StartDateCollection { get; set; }
        public WhereQueryOperator StartDateOperator { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // Only HolidayCode is checked; entries in HolidayCodeCollection are not.
            if (this.HolidayCode != null && 4 < this.HolidayCode.Length) return "HolidayCode は 4 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
