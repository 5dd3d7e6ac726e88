namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 外部マスタ連携情報
    /// </summary>
    public enum ExternalMasterRelationalInformationType
    {
        /// <summary>
        /// Zero means no linkage information was requested.
        /// </summary>
        None = 0,

        /// <summary>
        /// 外部マスタID取得
        /// </summary>
        ExternalMasterId = 1,

        /// <summary>
        /// 弊社取得
        /// </summary>
        InternalMasterId = 2,

        /// <summary>
        /// 情報取得
        /// </summary>
        ExternalMasterInfo = 3,

        /// <summary>
        /// 設定情報
        /// </summary>
        SettingInfo = 4,
    }
}
