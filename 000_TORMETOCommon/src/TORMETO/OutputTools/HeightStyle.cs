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
    }
}
