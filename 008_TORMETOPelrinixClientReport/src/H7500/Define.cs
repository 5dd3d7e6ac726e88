namespace TORMETO.Pelrinix.Client.Report.H7500
{
    /// <summary>
    /// 共通で使用する定義を保持します。
    /// </summary>
    internal static class Define
    {
        /// <summary>EXCELシート名</summary>
        public const string ExcelSheetName = "売掛金の明細表";
    }
}
