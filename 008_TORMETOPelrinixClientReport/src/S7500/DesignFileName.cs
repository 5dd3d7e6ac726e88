namespace TORMETO.Pelrinix.Client.Report.S7500
{
    /// <summary>
    /// 設計書名の定数
    /// </summary>
    static class DesignFileName
    {
        /// <summary>
        /// 印刷用設計書(通常の明細表)
        /// </summary>
        public const string Normal = "TORMETO.Pelrinix.S7500.OutputDesign";

        /// <summary>
        /// 印刷用設計書（２行まで表示するもの）
        /// </summary>
        public const string Table2Line = "TORMETO.Pelrinix.S7500.Table.OutputDesign";

        /// <summary>
        /// 印刷用設計書（４行分表示するもの）
        /// </summary>
        public const string Table4Line = "TORMETO.Pelrinix.S7500.Table4.OutputDesign";

        /// <summary>
        /// Excel用
        /// </summary>
        public const string Excel = "TORMETO.Pelrinix.S7500.ExcelDesign";
    }
}
