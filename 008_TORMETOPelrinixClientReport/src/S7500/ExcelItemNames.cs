namespace TORMETO.Pelrinix.Client.Report.S7500
{
    /// <summary>
    /// Excelの項目定義クラス
    /// </summary>
    static class ExcelItemNames
    {
        /// <summary>
        /// データ区分
        /// </summary>
        public const string DataKubun = "DataKubun";
    }
}
