namespace TORMETO.Pelrinix.Client.Report.S3800
{
    /// <summary>
    /// 出力帳票のセル名前
    /// </summary>
    internal static class CellNames
    {
        /// <summary>
        /// セル名：出力
        /// </summary>
        public const string IsOutput = "IsOutput";

        /// <summary>
        /// データなし
        /// </summary>
        public const string BlankHachubi = "BlankHachubi";
        /// <summary>
        /// セル名：発注日
        /// </summary>
        public const string Hachubi = "Hachubi";

        /// <summary>
        /// データなし
        /// </summary>
        public const string BlankChumonNo = "BlankChumonNo";
        /// <summary>
        /// セル名：発注番号
        /// </summary>
        public const string ChumonNo = "ChumonNo";

        /// <summary>
        /// データなし
        /// </summary>
        public const string BlankHachusakiCode = "BlankHachusakiCode";
        /// <summary>
        /// セル名：発注先コード
        /// </summary>
        public const string HachusakiCode = "HachusakiCode";

        /// <summary>
        /// セル名：住所1
        /// </summary>
        public const string Jyusyo1 = "Jyusyo1";
        /// <summary>
        /// セル名：住所2
        /// </summary>
        public const string Jyusyo2 = "Jyusyo2";
        /// <summary>
        /// セル名：発注先名1
        /// </summary>
        public const string HachusakiMei1 = "HachusakiMei1";
        /// <summary>
        /// セル名：発注先名2
        /// </summary>
        public const string HachusakiMei2 = "HachusakiMei2";
        /// <summary>
        /// セル名：摘要名
        /// </summary>
        public const string TekiyoMei = "TekiyoMei";
        /// <summary>
        /// セル名：税抜合計
        /// </summary>
        public const string ZeinukiGokei = "ZeinukiGokei";
        /// <summary>
        /// セル名：税込合計
        /// </summary>
        public const string ZeikomiGokei = "ZeikomiGokei";
        /// <summary>
        /// セル名：敬称
        /// </summary>
        public const string Keisyo = "Keisyo";

        /// <summary>
        /// セル名：郵便番号
        /// </summary>
        public const string YubinBango = "YubinBango";
        /// <summary>
        /// 郵便番号なし
        /// </summary>
        public const string BlankYubinBango = "BlankYubinBango";
        /// <summary>
        /// セル名：TEL
        /// </summary>
        public const string Tel = "Tel";
        /// <summary>
        /// セル名：FAX
        /// </summary>
        public const string Fax = "Fax";
        /// <summary>
        /// セル名：先方担当者名
        /// </summary>
        public const string SenpoTantousyaMei = "SenpoTantousyaMei";
    }
}
