/*
 * Entry data kind for business analysis, numbered 0 to 3 in declaration order.
 */
namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 事業分析・エントリ入力データ区分
    /// </summary>
    public enum BusinessAnalysisItemEntryDataType {
        Kmk = 0,
        BusinessAnalysisItem,
        Calculation,
        Numeric,
    }
}
