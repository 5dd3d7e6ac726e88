namespace TORMETO.Pelrinix.Client.Report.S2300
{
    /// <summary>
    /// ページフッター行４でのセル名
    /// </summary>
    internal static class FootRow4CellNames
    {
        /// <summary>
        /// セル名：工程(計)
        /// </summary>
        internal const string Kotei = "KoteiCell4";
        /// <summary>
        /// セル名：請求先(計)
        /// </summary>
        internal const string Bmn = "BmnCell4";
        /// <summary>
        /// セル名：得意先(計)
        /// </summary>
        internal const string Tan = "TanCell4";
        /// <summary>
        /// セル名：検査結果/検査タイトル(計)
        /// </summary>
        internal const string Soko = "SokoCell4";
        /// <summary>
        /// セル名：ロットNo(計)
        /// </summary>
        internal const string LotNo = "LotNoCell4";
        /// <summary>
        /// セル名：ロット有効期限(計)
        /// </summary>
        internal const string LotYukoKigen = "LotLimitCell4";
        /// <summary>
        /// セル名：入数(計)
        /// </summary>
        internal const string Iri = "IriCell4";
        /// <summary>
        /// セル名：箱数(計)
        /// </summary>
        internal const string Hako = "HakoCell4";
        /// <summary>
        /// セル名：数量(計)
        /// </summary>
        internal const string Suryo = "SuryoCell4";
        /// <summary>
        /// セル名：単位(計)
        /// </summary>
        internal const string Tani = "TaniCell4";
        /// <summary>
        /// セル名：単価(計)
        /// </summary>
        internal const string Tanka = "TankaCell4";
        /// <summary>
        /// セル名：金額(計)
        /// </summary>
        internal const string Kingaku = "KingakuCell4";
        /// <summary>
        /// セル名：摘要欄(計)
        /// </summary>
        internal const string Biko = "BikoCell4";
        /// <summary>
        /// セル名：製品名(補助)(計)
        /// </summary>
        internal const string SyohinMei2 = "SyohinMei2Cell4";
        /// <summary>
        /// セル名：規格(計)
        /// </summary>
        internal const string Kikaku = "KikakuCell4";
        /// <summary>
        /// セル名：色(計)
        /// </summary>
        internal const string Color = "ColorCell4";
        /// <summary>
        /// セル名：サイズ(計)
        /// </summary>
        internal const string Size = "SizeCell4";
    }
}
