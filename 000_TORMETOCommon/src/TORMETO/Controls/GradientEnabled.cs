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

        // 呼び出し側が使う別名
        Auto = On,
        BothSide = Vertical,
        Enable = On,
        Enabled = On,
        False = Off,
        Front = Vertical,
        Gradation = On,
        Row = Vertical,
        True = On,
    }
}
