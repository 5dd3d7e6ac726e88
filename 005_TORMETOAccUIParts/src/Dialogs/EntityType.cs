namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// エンティティータイプの種別
    /// </summary>
    public enum EntityType
    {
        /// <summary>
        /// 部門
        /// </summary>
        Bu,
        /// <summary>
        /// 連結用部門グループ
        /// </summary>
        BuGroup
    }
}
