namespace TORMETO.Controls
{
    /// <summary>
    /// 入力の移動方向
    /// </summary>
    public enum InputDirection
    {
        Horizontal,
        Vertical,
        Up,
        Down,
        Left,
        Right,

        // 呼び出し側が使う別名
        Bottom = Down,
        Horizon = Horizontal,
    }
}
