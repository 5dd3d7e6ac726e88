namespace TORMETO.Pelrinix.Client.Report.S3200
{
    /// <summary>
    /// ページフッター行１でのセル名
    /// </summary>
    internal static class FootRowCellNames
    {
        /// <summary>
        /// セル名：工程(計)
        /// </summary>
        internal const string Kotei = "KoteiCell";
        /// <summary>
        /// セル名：注文No.(補助)(計)
        /// </summary>
        internal const string ChuNo2 = "ChuNo2Cell";
        /// <summary>
        /// セル名：請求先(計)
        /// </summary>
        internal const string Bmn = "BmnCell";
        /// <summary>
        /// セル名：得意先(計)
        /// </summary>
        internal const string Tan = "TanCell";
        /// <summary>
        /// セル名：検査結果/検査タイトル(計)
        /// </summary>
        internal const string Soko = "SokoCell";
        /// <summary>
        /// セル名：単位区分(計)
        /// </summary>
        internal const string TaniKubun = "TaniKubunCell";
        /// <summary>
        /// セル名：入数(計)
        /// </summary>
        internal const string Iri = "IriCell";
        /// <summary>
        /// セル名：箱数(計)
        /// </summary>
        internal const string Hako = "HakoCell";
        /// <summary>
        /// セル名：数量(計)
        /// </summary>
        internal const string Suryo = "SuryoCell";
        /// <summary>
        /// セル名：単位(計)
        /// </summary>
        internal const string Tani = "TaniCell";
        /// <summary>
        /// セル名：数量(単位区分1)(計)
        /// </summary>
        internal const string TaniKubun1Suryo = "TaniKubun1JuchuHachuSuCell";
        /// <summary>
        /// セル名：単位(単位区分1)(計)
        /// </summary>
        internal const string TaniKubun1Tani = "TaniKubun1TaniCell";
        /// <summary>
        /// セル名：単価(計)
        /// </summary>
        internal const string Tanka = "TankaCell";
        /// <summary>
        /// セル名：発注金額(計)
        /// </summary>
        internal const string Kingaku = "KingakuCell";
        /// <summary>
        /// セル名：税率(計)
        /// </summary>
        internal const string ZeiRitsu = "ZeiRitsuCell";
        /// <summary>
        /// セル名：消費税(計)
        /// </summary>
        internal const string Zei = "ZeiCell";
        /// <summary>
        /// セル名：N印(計)
        /// </summary>
        internal const string Nmark = "NmarkCell";
        /// <summary>
        /// セル名：注文残数(計)
        /// </summary>
        internal const string Zansu = "ZansuCell";
        /// <summary>
        /// セル名：単位区分1注文残数(計)
        /// </summary>
        internal const string TaniKubun1Zansu = "TaniKubun1JuchuHachuZansuCell";
        /// <summary>
        /// セル名：発注残高(計)
        /// </summary>
        internal const string Zandaka = "ZandakaCell";
        /// <summary>
        /// セル名：製品品目1(計)
        /// </summary>
        internal const string SKomoku1 = "SKomoku1Cell";
        /// <summary>
        /// セル名：製品品目2(計)
        /// </summary>
        internal const string SKomoku2 = "SKomoku2Cell";
        /// <summary>
        /// セル名：製品品目3(計)
        /// </summary>
        internal const string SKomoku3 = "SKomoku3Cell";
        /// <summary>
        /// セル名：仕入品目1(計)
        /// </summary>
        internal const string RKomoku1 = "RKomoku1Cell";
        /// <summary>
        /// セル名：仕入品目2(計)
        /// </summary>
        internal const string RKomoku2 = "RKomoku2Cell";
        /// <summary>
        /// セル名：仕入品目3(計)
        /// </summary>
        internal const string RKomoku3 = "RKomoku3Cell";
        /// <summary>
        /// セル名：摘要欄(計)
        /// </summary>
        internal const string Biko = "BikoCell";
        /// <summary>
        /// セル名：製品名(補助)(計)
        /// </summary>
        internal const string SyohinMei2 = "SyohinMei2Cell";
        /// <summary>
        /// セル名：規格(計)
        /// </summary>
        internal const string Kikaku = "KikakuCell";
        /// <summary>
        /// セル名：色(計)
        /// </summary>
        internal const string Color = "ColorCell";
        /// <summary>
        /// セル名：サイズ(計)
        /// </summary>
        internal const string Size = "SizeCell";
    }
}
