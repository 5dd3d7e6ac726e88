namespace TORMETO.OutputTools
{
    /// <summary>
    /// 行の高さの決め方です。
    /// </summary>
    public enum HeightStyle
    {
        Normal,
        /// <summary>専用用紙の行高さ</summary>
        StockForm,
        // H7A00 の名前（別名・別の版の値）
        /// <summary>行の種類の高さ（通常）</summary>
        Row = Normal,
        Point = Normal,
    }
}
