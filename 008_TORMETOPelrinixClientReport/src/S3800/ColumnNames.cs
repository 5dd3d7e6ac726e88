namespace TORMETO.Pelrinix.Client.Report.S3800
{
    /// <summary>
    /// 列名
    /// </summary>
    internal static class ColumnNames
    {
        /// <summary>
        /// 列名：工程
        /// </summary>
        public const string Kotei = "KoteiColumn";
        /// <summary>
        /// 列名：発注先コード
        /// </summary>
        public const string HachusakiCode = "ColHachusakiCode";
        /// <summary>
        /// 列名：発注先名1
        /// </summary>
        public const string HachusakiMei = "ColHachusakiMei1";
        /// <summary>
        /// 列名：摘要名
        /// </summary>
        public const string Tekiyomei = "ColTekiyomei";
        /// <summary>
        /// 列名：先方担当者名
        /// </summary>
        public const string SenpoTantousyaMei = "ColSenpoTantousyaMei";
        /// <summary>
        /// 列名：TEL
        /// </summary>
        public const string Tel = "ColTel";
        /// <summary>
        /// 列名：郵便番号
        /// </summary>
        public const string YubinBango = "ColYubinBango";
        /// <summary>
        /// 列名：住所1
        /// </summary>
        public const string Jyusyo = "ColJyusyo1";
    }
}
