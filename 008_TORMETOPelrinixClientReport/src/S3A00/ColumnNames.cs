namespace TORMETO.Pelrinix.Client.Report.S3A00
{
    /// <summary>
    /// 見積明細行での列名
    /// </summary>
    internal static class ColumnNames
    {
        /// <summary>
        /// 工程
        /// </summary>
        public const string Kotei = "KoteiColumn";
        /// <summary>
        /// 必要数
        /// </summary>
        public const string Hitsuyosu = "ColHitsuyosu";
        /// <summary>
        /// 現在もしくは12か月計の在庫数
        /// </summary>
        public const string GenZaikosu = "ColGenzaiKosu";
        /// <summary>
        /// 発注分
        /// </summary>
        public const string HachuZansu = "ColHachuZansu";
        /// <summary>
        /// 注文（親品目）
        /// </summary>
        public const string JuchuZansu = "ColJuchuZansu";
        /// <summary>
        /// 有効在庫
        /// </summary>
        public const string YukoZaikosu = "ColYukoZaikosu";
    }
}
