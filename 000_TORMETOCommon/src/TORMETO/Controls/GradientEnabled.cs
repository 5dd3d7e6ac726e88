namespace TORMETO.Controls
{
    /// <summary>
    /// 列の見出しのグラデーション
    /// </summary>
    public enum GradientEnabled
    {
        Off,
        On,
        Vertical,
        LeftToRight,
        Horizontal = LeftToRight,
        None = Off,
    }
}
