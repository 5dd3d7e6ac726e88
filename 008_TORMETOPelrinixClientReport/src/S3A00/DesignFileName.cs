namespace TORMETO.Pelrinix.Client.Report.S3A00
{
    /// <summary>
    /// テンプレートファイル名
    /// </summary>
    internal static class DesignFileName
    {
        /// <summary>
        /// 印刷デザインファイル
        /// </summary>
        public const string Print = "TORMETO.Pelrinix.S3A00.OutputDesign";
        /// <summary>
        /// EXCELデザインファイル（Excel出力レポート設計書がＥＸＣＥＬデザインの場合、指定する。）
        /// </summary>
        public const string Excel = "TORMETO.Pelrinix.S3A00.ExcelDesign";
    }
}
