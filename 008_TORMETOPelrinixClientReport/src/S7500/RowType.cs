namespace TORMETO.Pelrinix.Client.Report.S7500
{
    /// <summary>
    /// 行名称の定数一覧
    /// </summary>
    static class RowType
    {
        /// <summary>
        /// データ行デフォルト
        /// </summary>
        public const string RowDefault = "RowDefault";

        /// <summary>
        /// 住所行
        /// </summary>
        public const string RowJyusyo = "RowJyusyo";

        /// <summary>
        /// その他の行
        /// </summary>
        public const string RowSonota = "RowSonota";

        /// <summary>
        /// 合計行
        /// </summary>
        public const string RowTotal = "RowTotal";
    }
}
