namespace TORMETO.Controls
{
    /// <summary>
    /// ラベルのグラデーション
    /// </summary>
    public enum LabelGradientMode
    {
        None,
        Horizontal,
        Vertical,
        TopToBottom,

        // 呼び出し側が使う別名
        BackwardDiagonal = Horizontal,
        CurrentVertical = Vertical,
        MediumBlue = Vertical,
        Title = Vertical,
    }
}
