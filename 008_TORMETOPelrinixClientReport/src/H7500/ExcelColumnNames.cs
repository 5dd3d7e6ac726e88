namespace TORMETO.Pelrinix.Client.Report.H7500
{
    /// <summary>
    /// EXCEL列の名称を保持します。
    /// </summary>
    internal static class ExcelColumnNames
    {
        /// <summary>住所１</summary>
        public const string ColJyusho1 = "ColJyusyo1";
        /// <summary>住所２</summary>
        public const string ColJyusho2 = "ColJyusyo2";
    }
}
