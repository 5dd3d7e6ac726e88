namespace TORMETO.Controls
{
    /// <summary>
    /// スクロールの変化
    /// </summary>
    public enum ScrollChangeType
    {
        None,
        Top,
        Home,
        End,
        Bottom,
        First,
    }
}
