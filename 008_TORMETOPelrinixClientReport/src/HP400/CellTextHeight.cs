namespace TORMETO.Pelrinix.Client.Report.HP400
{
    /// <summary>
    /// テキストの高さを保持します。
    /// </summary>
    internal static class CellTextHeight
    {
        /// <summary>標準セル高さ</summary>
        public const float Single = 1.0f;
        /// <summary>設定セル高さ</summary>
        public const float Double = 2.0f;
    }
}
