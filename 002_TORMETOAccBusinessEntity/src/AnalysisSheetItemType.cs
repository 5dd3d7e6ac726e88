/*
 * Lists the detail-row kinds of the account analysis sheet. With no explicit values, the members
 * number from ItemRank1 = 0 to TotalSum = 9.
 */
namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 科目分析シート明細種別区分
    /// </summary>
    public enum AnalysisSheetItemType
    {
        ItemRank1,
        ItemRank2,
        ItemRank3,
        SubTotalRank1,
        SubTotalRank2,
        InTranEliminationRank1,
        InTranEliminationRank2,
        InTranEliminationTotalSum,
        Total,
        TotalSum
    }
}
