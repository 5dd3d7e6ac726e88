namespace TORMETO.Pelrinix.Client.Report.S3200
{
    /// <summary>
    /// 列の幅設定 [cm]
    /// </summary>
    internal static class ColWidths
    {
        /// <summary>
        /// 工程
        /// </summary>
        public const float Kotei = 50f;
        /// <summary>
        /// Key3,
        /// </summary>
        public const float Key3 = 40f;
        /// <summary>
        /// 数量
        /// </summary>
        public const float Suryo = 15f;
        /// <summary>
        /// 金額
        /// </summary>
        public const float Money = 18f;
        /// <summary>
        /// 税率
        /// </summary>
        public const float Ritsu = 8f;
        /// <summary>
        /// その他
        /// </summary>
        public const float Sonota = 8f;
    }
}
