namespace TORMETO.Pelrinix.Client.Report.H7400
{
    /// <summary>
    /// EXCEL に関する定数を管理する
    /// </summary>
    internal static class ExcelDefine
    {
        #region 汎用

        #region その他
        /// <summary>
        /// シート名
        /// </summary>
        public const string SheetName = "売掛金残高表";
        #endregion

        #endregion
    }
}
