namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 強化対象モード設定値
    /// </summary>
    public enum EnhancementTargetMode
    {
        /// <summary>
        /// 対象外
        /// </summary>
        NotTarget = 0,
        /// <summary>
        /// 対象
        /// </summary>
        Target = 1,
        /// <summary>
        /// ステータス報告
        /// </summary>
        StatusReport = 2,
    }
}
