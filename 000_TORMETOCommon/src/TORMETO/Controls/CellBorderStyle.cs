namespace TORMETO.Controls
{
    /// <summary>セルの罫線の線の種類</summary>
    public enum CellBorderStyle
    {
        /// <summary>実線</summary>
        Solid = 0,
        /// <summary>点線</summary>
        Dotted = 1,
        // 呼び出し側が使う別名（点のセルの枠）
        BorderX = Dotted,
    }
}
