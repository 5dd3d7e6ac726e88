namespace TORMETO.Pelrinix.Client.Report.S3200
{
    /// <summary>
    /// セルの幅設定 [cm]
    /// </summary>
    internal static class CellWidths
    {
        /// <summary>
        /// 発注日
        /// </summary>
        public const float Hacbi = 10.0F;
        /// <summary>
        /// 納期日
        /// </summary>
        public const float Noki = 10.0F;
        /// <summary>
        /// 注文No.
        /// </summary>
        public const float ChuNo = 10.0F;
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
