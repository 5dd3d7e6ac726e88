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

        // 呼び出し側が使う別名
        Default = Normal,
        Ghosting = Standard,
        Invisible = Hide,
        None = Normal,
        Off = Normal,
        Text = Standard,
    }
}
