/*
 * Holds the data for one printed report. A header carries the period, selection values and
 * code/name pairs, and formats each pair as a label padded to a shared code width. Each body row
 * carries its code, name, type and indent fields plus a list of monthly items.
 */
using System.Collections.Generic;

using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;

namespace TORMETO.Acc.Client.Journal.NH30
{
    /// <summary>
    /// ビジネスエンティティ クラス：帳票印刷 - 中間決算調整データ出力表 ヘッダ情報
    /// </summary>
    public class BEInTranAdjustedDataReportPrintHeader : BusinessEntityBase
    {
        public IntDate StartDate { get; set; }
        public IntDate EndDate { get; set; }
        public string InZanYear { get; set; }
        public string InTranName { get; set; }
        public string JournalClass { get; set; }
        public string MgrCode { get; set; }
        public string MgrName { get; set; }
        public string BuCode { get; set; }
        public string BuName { get; set; }
        public short MaxCodeLength { get; set; }

        private string CodeNameFormat
        {
            get
            {
                // Doubled braces become literal braces, so a MaxCodeLength of 4 yields "{0, -4}
                // {1}". The code is left-aligned in a 4-wide field, followed by two spaces and the
                // name. Codes longer than the width are not cut.
                return string.Format("{{0, -{0}}}  {{1}}", this.MaxCodeLength);
            }
        }

        public string MgrCodeName
        {
            get
            {
                // With a MaxCodeLength of 4, code "12" and name "Sales" give "12    Sales": two
                // pad spaces plus the two-space separator.
                return string.Format(this.CodeNameFormat, this.MgrCode, this.MgrName);
            }
        }
        public string BuCodeName
        {
            get
            {
                return string.Format(this.CodeNameFormat, this.BuCode, this.BuName);
            }
        }
    }
    
    public class BEInTranAdjustedDataReportPrintBody : BusinessEntityBase
    {
        public string MgrCode { get; set; }
        public string MgrName { get; set; }
        public string BuCode { get; set; }
        public string BuName { get; set; }
        public DataType DataType { get; set; }
        public IndentCount IndentCount { get; set; }
        public HojoType HojoType { get; set; }
        public int KmkAttributeLinkNumber { get; set; }
        public bool Lock { get; set; }
        public string KmkCode { get; set; }
        public string KmkName { get; set; }
        public string HojoCode { get; set; }
        public string HojoName { get; set; }
        public string Code{ get; set; }
        public string Name { get; set; }
        public string ItemName { get; set; }
        /// <summary>
        /// Created with the instance, so MonthlyItem is never null. Since the property has no
        /// setter, callers fill a row by adding to this same list.
        /// </summary>
        private List<BEInTranAdjustedDataMonthlyItem> m_MonthlyItem = new List<BEInTranAdjustedDataMonthlyItem>();
        public List<BEInTranAdjustedDataMonthlyItem> MonthlyItem { get { return m_MonthlyItem; } }
    }
}
