using System;

namespace TORMETO.Controls
{
    /// <summary>
    /// セルの幅を変えたときに追従する辺
    /// </summary>
    [Flags]
    public enum CellAnchorStyles
    {
        None = 0,
        Top = 1,
        Bottom = 2,
        Left = 4,
        Right = 8,
        TopLeft = Top | Left,
        TopRight = Top | Right,
        All = Top | Bottom | Left | Right,

        // 呼び出し側が使う別名
        RightBottom = Right | Bottom,
        TOP_BOTTOM = Top | Bottom,
        Vertical = Top | Bottom,
    }
}
