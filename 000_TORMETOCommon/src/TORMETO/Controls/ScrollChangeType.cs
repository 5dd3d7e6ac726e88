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
        /// <summary>一行</summary>
        Line,
        /// <summary>端まで</summary>
        AllLine,
        /// <summary>一画面</summary>
        Page,
    }
}
