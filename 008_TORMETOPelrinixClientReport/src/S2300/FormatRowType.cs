namespace TORMETO.Pelrinix.Client.Report.S2300
{
    /// <summary>
    /// 書式タイプ
    /// </summary>
    internal static class FormatRowType
    {
        /// <summary>
        /// 書式タイプ：通常行
        /// </summary>
        public const string Nomal = "Default";
        /// <summary>
        /// 書式タイプ：キー２印字行
        /// </summary>
        public const string Key2Title = "Key2Title";
        /// <summary>
        /// 書式タイプ：キー２計印字行
        /// </summary>
        public const string Key2Total = "Key2Total";
        /// <summary>
        /// 書式タイプ：キー１計印字行
        /// </summary>
        public const string Key1Total = "Key1Total";
        /// <summary>
        /// 書式タイプ：総計印字行
        /// </summary>
        public const string Total = "Total";
    }
}
