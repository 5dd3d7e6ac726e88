namespace TORMETO.Pelrinix.Client.Report.S7500
{
    /// <summary>
    /// Excelの列名定義クラス
    /// </summary>
    static class ExcelColumnNames
    {
        /// <summary>
        /// 住所１
        /// </summary>
        public const string ColJyusho1 = "ColJyusyo1";

        /// <summary>
        /// 住所２
        /// </summary>
        public const string ColJyusho2 = "ColJyusyo2";
    }
}
