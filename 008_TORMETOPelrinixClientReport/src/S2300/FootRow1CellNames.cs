namespace TORMETO.Pelrinix.Client.Report.S2300
{
    /// <summary>
    /// ページフッター行１でのセル名
    /// </summary>
    internal static class FootRow1CellNames
    {
        /// <summary>
        /// セル名：工程(XXXX)
        /// </summary>
        internal const string Kotei = "KoteiGotoCell";
        /// <summary>
        /// セル名：請求先(XXXX)
        /// </summary>
        internal const string Bmn = "BmnGotoCell";
        /// <summary>
        /// セル名：得意先(XXXX)
        /// </summary>
        internal const string Tan = "TanGotoCell";
        /// <summary>
        /// セル名：検査結果/検査タイトル(XXXX)
        /// </summary>
        internal const string Soko = "SokoGotoCell";
        /// <summary>
        /// セル名：ロットNo(XXXX)
        /// </summary>
        internal const string LotNo = "LotNoGotoCell";
        /// <summary>
        /// セル名：ロット有効期限(XXXX)
        /// </summary>
        internal const string LotYukoKigen = "LotLimitGotoCell";
        /// <summary>
        /// セル名：入数(XXXX)
        /// </summary>
        internal const string Iri = "IriGotoCell";
        /// <summary>
        /// セル名：箱数(XXXX)
        /// </summary>
        internal const string Hako = "HakoGotoCell";
        /// <summary>
        /// セル名：数量(XXXX)
        /// </summary>
        internal const string Suryo = "SuryoGotoCell";
        /// <summary>
        /// セル名：単位(XXXX)
        /// </summary>
        internal const string Tani = "TaniGotoCell";
        /// <summary>
        /// セル名：単価(XXXX)
        /// </summary>
        internal const string Tanka = "TankaGotoCell";
        /// <summary>
        /// セル名：金額(XXXX)
        /// </summary>
        internal const string Kingaku = "KingakuGotoCell";
        /// <summary>
        /// セル名：摘要欄(XXXX)
        /// </summary>
        internal const string Biko = "BikoGotoCell";
        /// <summary>
        /// セル名：製品名(補助)(XXXX)
        /// </summary>
        internal const string SyohinMei2 = "SyohinMei2GotoCell";
        /// <summary>
        /// セル名：規格(XXXX)
        /// </summary>
        internal const string Kikaku = "KikakuGotoCell";
        /// <summary>
        /// セル名：色(XXXX)
        /// </summary>
        internal const string Color = "ColorGotoCell";
        /// <summary>
        /// セル名：サイズ(XXXX)
        /// </summary>
        internal const string Size = "SizeGotoCell";
    }
}
