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
        Left,

        // 呼び出し側が使う別名（横は Right・Horizon、縦は Down・Bottom とも呼ばれる同じ方向）
        Right = Horizontal,
        Down = Vertical,
        Bottom = Down,
        Horizon = Horizontal,
    }
}
