namespace TORMETO.Pelrinix.Client.Report.S3A00
{
    /// <summary>
    /// 定数クラス
    /// </summary>
    internal static class Define
    {
        /// <summary>
        /// 最大階層数
        /// </summary>
        public const int MaxKaiso = 999;

        /// <summary>
        /// エクセル出力時のシート名
        /// </summary>
        public const string ExcelSheetName = "製品別資材の在庫照会";
    }
}
