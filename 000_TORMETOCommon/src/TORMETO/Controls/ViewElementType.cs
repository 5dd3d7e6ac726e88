namespace TORMETO.Controls
{
    /// <summary>
    /// ビューの要素
    /// </summary>
    public enum ViewElementType
    {
        None,
        Cell,
        BodyCell,
        Body,
        Row,
    }
}
