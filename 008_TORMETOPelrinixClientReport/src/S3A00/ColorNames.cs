namespace TORMETO.Pelrinix.Client.Report.S3A00
{
    /// <summary>
    /// 色名
    /// </summary>
    internal static class ColorNames
    {
        /// <summary>
        /// 罫線色
        /// </summary>
        public const string Line = "Line";
        /// <summary>
        /// 項目行色
        /// </summary>
        public const string Title = "Title";
        /// <summary>
        /// 明細行色
        /// </summary>
        public const string Detail = "Detail";

        /// <summary>
        /// 製品行の色
        /// </summary>
        public const string Seihin = "Seihin";

        /// <summary>
        /// 倉庫行の色
        /// </summary>
        public const string Soko = "Soko";

        /// <summary>
        /// 値がマイナスのときの色
        /// </summary>
        public const string Minus = "Minus";
    }
}
