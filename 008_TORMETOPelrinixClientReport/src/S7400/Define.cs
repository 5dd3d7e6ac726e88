namespace TORMETO.Pelrinix.Client.Report.S7400
{
    /// <summary>
    /// Report titles and caption fragments printed as Japanese text, as opposed to control names.
    /// </summary>
    static class Define
    {
        /// <summary>
        /// 買掛金残高表帳票名
        /// </summary>
        public const string KaikakekinZandakaHyou = "買掛金残高表";

        /// <summary>
        /// 未払金残高表帳票名
        /// </summary>
        public const string MibaraikinZandakaHyou = "未払金残高表";

        /// <summary>
        /// 文字列定義：コード
        /// </summary>
        public const string Code = "コード";

        /// <summary>
        /// 文字列定義：名
        /// </summary>
        public const string Mei = "名";

    }
}
