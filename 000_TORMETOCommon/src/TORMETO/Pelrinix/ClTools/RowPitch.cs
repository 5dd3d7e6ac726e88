namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 専用用紙の行の間隔です。
    /// </summary>
    public enum RowPitch
    {
        /// <summary>1/6 インチ（1 インチに 6 行）</summary>
        Pitch1,

        /// <summary>1/13 インチ（1 インチに 13 行）</summary>
        X1_13,
    }
}
