/*
 * Names the kind of scroll change; it has nine distinct values, and every alias below shares one
 * of them.
 */
namespace TORMETO.Controls
{
    /// <summary>
    /// スクロールの変化
    /// </summary>
    public enum ScrollChangeType
    {
        /// <summary>
        /// None is 0 and Page is 8, so Absolute, Auto, ByUser, ScrollValue and Value all equal
        /// None, and ToString on such a value may return any of those names.
        /// </summary>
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

        // 呼び出し側が使う別名
        Absolute = None,
        All = AllLine,
        Auto = None,
        Begin = Top,
        BigDecrement = Page,
        ByRow = Line,
        ByUser = None,
        DataSourceRefresh = Top,
        Edge = End,
        FirstRow = Top,
        Front = Top,
        KeyDown = Line,
        LargeIncrement = Page,
        LargeUp = Page,
        Last = End,
        Low = Top,
        Max = End,
        MoveTopIndex = Top,
        New = None,
        PageTop = Top,
        Refresh = Top,
        Reset = Top,
        RowTop = Top,
        RuledLine = Line,
        ScrollBarEndMove = End,
        ScrollHome = Top,
        ScrollTop = Top,
        ScrollValue = None,
        Start = Top,
        ToBegin = Top,
        ToEnd = End,
        ToTop = Top,
        VScrollLargeChange = Page,
        Value = None,
        Visible = Line,
        WholeRow = Line,
    }
}
