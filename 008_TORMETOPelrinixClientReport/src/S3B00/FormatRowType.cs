namespace TORMETO.Pelrinix.Client.Report.S3B00
{
    /// <summary>
    /// 書式タイプ
    /// </summary>
    internal static class FormatRowType
    {
        /// <summary>
        /// 書式タイプ：工程行
        /// </summary>
        public const string Key2 = "RowKey2";
        /// <summary>
        /// 書式タイプ：通常行
        /// </summary>
        public const string Default = "RowDefault";
        /// <summary>
        /// 書式タイプ：通常行（引当情報有）
        /// </summary>
        public const string Default_Hikiate = "RowDefault_Hikiate";
        /// <summary>
        /// 書式タイプ：手配書計印字行
        /// </summary>
        public const string Key1Total = "RowKey1Total";
        /// <summary>
        /// 書式タイプ：工程計印字行
        /// </summary>
        public const string Key2Total = "RowKey2Total";
        /// <summary>
        /// 書式タイプ：期間計印字行
        /// </summary>
        public const string KikanTotal = "RowKikanTotal";
        /// <summary>
        /// 書式タイプ：罫線印字行
        /// </summary>
        public const string Keisen = "RowKeisen";
    }
}
