namespace TORMETO.Pelrinix.Client.Report.S7400
{
    /// <summary>
    /// EXCEL出力テンプレートの定義名一覧
    /// </summary>
    static class ExcelCellNames
    {
        /// <summary>データ区分</summary>
        public const string DataKubun = "DataKubun";
    }
}
