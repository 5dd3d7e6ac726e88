namespace TORMETO.Acc.UIParts.CondSetting
{
    /// <summary>
    /// 月次期間の設定アイテムを示す
    /// </summary>
    public enum MonthlyPeriodConditionItemType
    {
        /// <summary>
        /// 集計期間（月次）
        /// </summary>
        CalcPeriodMonthly = 0,

        /// <summary>
        /// 集計期間（比較）
        /// </summary>
        CalcPeriodCopare = 1
    }
}
