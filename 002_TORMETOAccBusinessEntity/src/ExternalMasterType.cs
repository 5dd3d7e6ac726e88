namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 外部マスタ
    /// </summary>
    public enum ExternalMasterType
    {
        /// <summary>
        /// Zero means no external master is chosen.
        /// </summary>
        None = 0,
        /// <summary>
        /// 金融機関
        /// </summary>
        MLBank = 1,
        /// <summary>
        /// カード会社
        /// </summary>
        MLCard = 2,
    }
}
