namespace TORMETO.Pelrinix.Barcode
{
    /// <summary>
    /// NW-7 のスタート・ストップ文字です。
    /// </summary>
    public enum StartStopType
    {
        /// <summary>A</summary>
        A,
        /// <summary>B</summary>
        B,
        /// <summary>C</summary>
        C,
        /// <summary>D</summary>
        D,
    }
}
