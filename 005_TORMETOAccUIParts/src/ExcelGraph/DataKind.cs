namespace TORMETO.Acc.UIParts.ExcelGraph
{
    /// <summary>
    /// データ種別
    /// </summary>
    public enum DataKind
    {
        /// <summary>
        /// 該当なし
        /// </summary>
        None,
        Empty = None,

        /// <summary>
        /// 日計表
        /// </summary>
        DailyTrialBalance,

        /// <summary>
        /// 補助残高表
        /// </summary>
        HojoBalanceTable,

        /// <summary>
        /// 部門残高表
        /// </summary>
        BuBalanceTable,

        /// <summary>
        /// 補助元帳残高推移表
        /// </summary>
        HojoBalanceMonthlyChangeList,

        /// <summary>
        /// 合計残高試算表
        /// </summary>
        TotalBalance,

        /// <summary>
        /// 部門別科目別一覧表
        /// </summary>
        TableAccordingToBu,

        /// <summary>
        /// 摘要計算書
        /// </summary>
        RemCalc,

        /// <summary>
        /// 摘要別集計表
        /// </summary>
        RemList,

        /// <summary>
        /// 科目別/月別推移表
        /// </summary>
        MonthlyChange,

        /// <summary>
        /// 部門・科目別/月別残高推移表
        /// </summary>
        MonthlyChangeBu,

        /// <summary>
        /// 比較貸借対照表・損益計算書
        /// </summary>
        ComparisonFinancialStatements,

        /// <summary>
        /// データマイニング
        /// </summary>
        DataMining,

        /// <summary>
        /// 部門別比較貸借対照表・損益計算書
        /// </summary>
        ComparisonFinancialStatementsBu
    }
}
