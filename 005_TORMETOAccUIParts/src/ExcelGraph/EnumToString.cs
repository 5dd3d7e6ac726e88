/*
 * Maps each listed DataKind value to its fixed Japanese display name through one switch in a
 * static method, keeping no state between calls; any value without a case gets the placeholder
 * "--".
 */
namespace TORMETO.Acc.UIParts.ExcelGraph
{
    /// <summary>
    /// データ種別の名称変換
    /// </summary>
    public static class EnumToString
    {
        /// <summary>
        /// データ種別の名称を取得します
        /// </summary>
        /// <param name="dataKind">データ種別</param>
        /// <returns>名称</returns>
        public static string DataKindValue(DataKind dataKind)
        {
            // Each case returns at once, so the order of the cases does not matter and no break is
            // needed.
            switch (dataKind)
            { 
                case DataKind.ComparisonFinancialStatements:
                    return "比較財務諸表";
                case DataKind.ComparisonFinancialStatementsBu:
                    return "部門別比較財務諸表";
                case DataKind.DailyTrialBalance:
                    return "日計表";
                case DataKind.MonthlyChange:
                    return "月次推移表";
                case DataKind.MonthlyChangeBu:
                    return "部門別月次推移表";
                case DataKind.RemCalc:
                    return "摘要計算書";
                case DataKind.RemList:
                    return "摘要一覧表";
                case DataKind.TotalBalance:
                    return "合計残高試算表";
                case DataKind.TableAccordingToBu:
                    return "部門別一覧表";
                case DataKind.HojoBalanceTable:
                    return "補助科目残高一覧表";
                case DataKind.BuBalanceTable:
                    return "部門別残高一覧表";
                case DataKind.HojoBalanceMonthlyChangeList:
                    return "補助科目残高月次推移表";
                case DataKind.DataMining:
                    return "データマイニング";
                // Values with no case here, such as an integer cast to DataKind, yield "--"
                // instead of an exception, so callers always receive a non-null string.
                default:
                    return "--";
            }
        }
    }
}
