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
    }
}
