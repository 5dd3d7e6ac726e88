namespace TORMETO.Pelrinix.Client.Report.H7500
{
    /// <summary>
    /// 書式設計ファイル名を保持します。
    /// </summary>
    internal static class DesignFileName
    {
        /// <summary>通常</summary>
        public const string Normal = "TORMETO.Pelrinix.H7500.OutputDesign";
        /// <summary>表示２行</summary>
        public const string Table2Line = "TORMETO.Pelrinix.H7500.Table.OutputDesign";
        /// <summary>表示４行</summary>
        public const string Table4Line = "TORMETO.Pelrinix.H7500.Table4.OutputDesign";
        /// <summary>EXCEL</summary>
        public const string Excel = "TORMETO.Pelrinix.H7500.ExcelDesign";
    }
}
