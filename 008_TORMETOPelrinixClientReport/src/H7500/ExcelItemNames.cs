namespace TORMETO.Pelrinix.Client.Report.H7500
{
    /// <summary>
    /// EXCEL項目の名称を保持します。
    /// </summary>
    internal static class ExcelItemNames
    {
        /// <summary>データ区分</summary>
        public const string DataKubun = "DataKubun";
    }
}
