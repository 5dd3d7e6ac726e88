namespace TORMETO.Pelrinix.Client.Report.S3A00
{
    /// <summary>
    /// 見積明細行でのセル名
    /// </summary>
    internal static class CellNames
    {
        /// <summary>
        /// 資材コード
        /// </summary>
        public const string HitsuyoShizaiCode = "HitsuyoShizaiCode";
        /// <summary>
        /// 入数
        /// </summary>
        public const string Irisu = "Irisu";
        /// <summary>
        /// 単位
        /// </summary>
        public const string Tani = "Tani";
        /// <summary>
        /// 資材名
        /// </summary>
        public const string ShizaiMei = "ShizaiMei";
        /// <summary>
        /// スペース
        /// </summary>
        public const string BlankHitsuyosu = "BlankHitsuyosu";
        /// <summary>
        /// 必要数
        /// </summary>
        public const string Hitsuyosu = "Hitsuyosu";
        /// <summary>
        /// 現在もしくは12か月計の在庫数
        /// </summary>
        public const string GenZaikosu = "GenZaikosu";
        /// <summary>
        /// 現在もしくは12か月計の引当数
        /// </summary>
        public const string GenZaikoUchiHikiatesu = "GenZaikoHikiatesu";
        /// <summary>
        /// 発注分
        /// </summary>
        public const string HachuZansu = "HachuZansu";
        /// <summary>
        /// 発注分のうち引当数
        /// </summary>
        public const string HachuZanUchiHikiatesu = "HachuZanUchiHikiatesu";
        /// <summary>
        /// 注文（親品目）
        /// </summary>
        public const string JuchuZansu = "JuchuZansu";
        /// <summary>
        /// スペース
        /// </summary>
        public const string BlankJuchuZansu = "BlankJuchuZansu";
        /// <summary>
        /// 有効在庫
        /// </summary>
        public const string YukoZaikosu = "YukoZaikosu";
        /// <summary>
        /// 不足数
        /// </summary>
        public const string Fusokusu = "Fusokusu";
    }
}
