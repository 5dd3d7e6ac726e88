namespace TORMETO.Pelrinix.Client.Report.S2300
{
    /// <summary>
    /// セルの幅設定 [cm]
    /// </summary>
    internal static class CellWidths
    {
        /// <summary>
        /// 出荷日付
        /// </summary>
        public const float Syukabi = 10.0F;
        /// <summary>
        /// 発注番号
        /// </summary>
        public const float DenpyoNo = 10.0F;
        /// <summary>
        /// 製品名
        /// </summary>
        public const float Meisho = 27.0F;
        /// <summary>
        /// 請求先
        /// </summary>
        public const float Kotei = 50.0F;
    }
}
