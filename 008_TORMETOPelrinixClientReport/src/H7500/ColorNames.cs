namespace TORMETO.Pelrinix.Client.Report.H7500
{
    /// <summary>
    /// 色の名称を保持します。
    /// </summary>
    internal static class ColorNames
    {
        /// <summary>罫線</summary>
        public const string Line = "Line";
        /// <summary>タイトル行</summary>
        public const string Title = "Title";
        /// <summary>明細行</summary>
        public const string Detail = "Detail";
        /// <summary>合計行</summary>
        public const string Total = "Total";
        /// <summary>マイナス値</summary>
        public const string Minus = "Minus";
    }
}
