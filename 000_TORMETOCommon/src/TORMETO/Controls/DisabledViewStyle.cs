namespace TORMETO.Controls
{
    /// <summary>
    /// 無効時の表示
    /// </summary>
    public enum DisabledViewStyle
    {
        Normal,
        Standard,
        TableBase,
        Hide,
        InvalidRow,
    }
}
