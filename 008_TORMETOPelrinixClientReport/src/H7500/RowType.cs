namespace TORMETO.Pelrinix.Client.Report.H7500
{
    /// <summary>
    /// 行の属性を文字列で保持します。
    /// </summary>
    /// <remarks>
    /// 型は行属性型に準じます。
    /// </remarks>
    internal static class RowType
    {
        /// <summary>明細行</summary>
        public const string RowDefault = "RowDefault";
        /// <summary>住所行</summary>
        public const string RowJyusyo = "RowJyusyo";
        /// <summary>売掛金等行</summary>
        public const string RowSonota = "RowSonota";
        /// <summary>合計行</summary>
        public const string RowTotal = "RowTotal";
    }
}
