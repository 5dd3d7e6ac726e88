namespace TORMETO.Acc.ClCommon
{
    public partial class ConditionEx
    {
        /// <summary>期間を月で指定するか（false は日付の範囲）。期間の指定の部品（AccRangeDateSettingAllowTerm）が読み書きします。</summary>
        public bool IsMonthly { get; set; }
    }
}
