namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 件数取得ターゲット種別
    /// </summary>
    public enum ZoomTargetType
    {
        /// <summary>
        /// 部門
        /// </summary>
        Bu,

        /// <summary>
        /// 摘要
        /// </summary>
        Rem,
        /// <summary>
        /// Later members have no explicit values, so Program and Master take numbers from their
        /// position.
        /// </summary>
        Program,
        Master,
        // 他の版の名前 (N310/N810)
        ZoomMaster = Master,
        // 別の版の名前（A210）
        ComboBox = 4,
    }
}
