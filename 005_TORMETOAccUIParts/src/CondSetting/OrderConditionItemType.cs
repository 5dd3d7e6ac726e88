namespace TORMETO.Acc.UIParts.CondSetting
{
    /// <summary>
    /// 並び順/印刷順の設定アイテムを示す
    /// </summary>
    public enum OrderConditionItemType
    {
        /// <summary>
        /// 並び順
        /// </summary>
        Sort,
        /// <summary>
        /// 印刷順
        /// </summary>
        Display
    }
}
