namespace TORMETO.Controls
{
    /// <summary>
    /// ガイドラベルの高さの縮め方
    /// </summary>
    public enum ShrinkHeightMode
    {
        None,
        Limit,
        Always,
    }
}
