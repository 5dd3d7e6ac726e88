namespace TORMETO.Pelrinix.Client.Report.H7400
{
    /// <summary>
    /// 共通で使用する定義を保持します。
    /// </summary>
    internal static class Define
    {
        #region 汎用
        /// <summary>
        /// コード
        /// </summary>
        public const string Code = "コード";

        /// <summary>
        /// 名
        /// </summary>
        public const string Mei = "名";
        #endregion
    }
}
