/*
 * Holds the captions and cell names of the allocation tables, and builds the caption for the
 * allocation destination column.
 */
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.Client.Journal.A1G0
{
    /// <summary>
    /// テーブルコントロールの定義を保持するクラス
    /// </summary>
    internal static class TableDefine
    {
        public const string AllocationDestinationKmkText = "配賦先科目";

        public const string AllocationDestinationText = "配賦先";

        /// <summary>
        /// The ratio cells of the Bu and Kmk tables; the matching footer totals use the Total names
        /// below.
        /// </summary>
        public const string BodyRatioBuCellName = "RatioBu";

        public const string BodyRatioKmkCellName = "RatioKmk";

        public const string FooterTotalRatioBuName = "TotalRatioBu";

        public const string FooterTotalRatioKmkName = "TotalRatioKmk";

        public static string GetAllocationDestinationText(bool existBu)
        {
            // A true existBu picks TermTool.事業; otherwise TermTool.会計区分 is used.
            var term = existBu ?
                TermTool.事業 :
                TermTool.会計区分;
                                    
            // The caption is AllocationDestinationText followed directly by the chosen term, with
            // no separator.
            return string.Format("{0}{1}", AllocationDestinationText, term);
        }
    }
}
