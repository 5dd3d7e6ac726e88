namespace TORMETO.Pelrinix.Client.Report.S3200
{
    /// <summary>
    /// 明細行でのセル名
    /// </summary>
    internal static class CellNames
    {
        /// <summary>
        /// 発注工程コード
        /// </summary>
        internal const string Key2Mei = "Key2MeiCell_KOTEI";
        /// <summary>
        /// セル名：発注方法区分
        /// </summary>
        internal const string Hoho = "HohoCell";
        /// <summary>
        /// セル名：発注日付
        /// </summary>
        internal const string Hacbi = "HacbiCell";
        /// <summary>
        /// セル名：納期日付
        /// </summary>
        internal const string Noki = "NokiCell";
        /// <summary>
        /// セル名：注文NO
        /// </summary>
        internal const string ChuNo = "ChuNoCell";
        /// <summary>
        /// セル名：消費税
        /// </summary>
        internal const string Zei = "ZeiCell";
        /// <summary>
        /// セル名：製品名
        /// </summary>
        internal const string Meisho = "MeishoCell";
        /// <summary>
        /// セル名：注文NO(補助）
        /// </summary>
        internal const string ChuNo2 = "ChuNo2Cell";
        /// <summary>
        /// セル名：請求先コード
        /// </summary>
        internal const string Bmn = "BmnCell";
        /// <summary>
        /// セル名：得意先特記事項
        /// </summary>
        internal const string Tan = "TanCell";
        /// <summary>
        /// セル名：検査結果/検査タイトル
        /// </summary>
        internal const string Soko = "SokoCell";
        /// <summary>
        /// セル名：単位区分
        /// </summary>
        internal const string TaniKubun = "TaniKubunCell";
        /// <summary>
        /// セル名：入数
        /// </summary>
        internal const string Iri = "IriCell";
        /// <summary>
        /// セル名：箱数
        /// </summary>
        internal const string Hako = "HakoCell";
        /// <summary>
        /// セル名：数量
        /// </summary>
        internal const string Suryo = "SuryoCell";
        /// <summary>
        /// セル名：単位
        /// </summary>
        internal const string Tani = "TaniCell";
        /// <summary>
        /// セル名：単位区分1数量
        /// </summary>
        internal const string TaniKubun1Suryo = "TaniKubun1JuchuHachuSuCell";
        /// <summary>
        /// セル名：単位区分1単位
        /// </summary>
        internal const string TaniKubun1Tani = "TaniKubun1TaniCell";
        /// <summary>
        /// セル名：単価
        /// </summary>
        internal const string Tanka = "TankaCell";
        /// <summary>
        /// セル名：金額
        /// </summary>
        internal const string Kingaku = "KingakuCell";
        /// <summary>
        /// セル名：税率
        /// </summary>
        internal const string ZeiRitsu = "ZeiRitsuCell";
        /// <summary>
        /// セル名：N
        /// </summary>
        internal const string Nmark = "NmarkCell";
        /// <summary>
        /// セル名：数量(納品残数)
        /// </summary>
        internal const string Zansu = "ZansuCell";
        /// <summary>
        /// セル名：単位区分1数量(納品残数)
        /// </summary>
        internal const string TaniKubun1Zansu = "TaniKubun1JuchuHachuZansuCell";
        /// <summary>
        /// セル名：残高
        /// </summary>
        internal const string Zandaka = "ZandakaCell";
        /// <summary>
        /// セル名：製品品目1
        /// </summary>
        internal const string SKomoku1 = "SKomoku1Cell";
        /// <summary>
        /// セル名：製品品目2
        /// </summary>
        internal const string SKomoku2 = "SKomoku2Cell";
        /// <summary>
        /// セル名：製品品目3
        /// </summary>
        internal const string SKomoku3 = "SKomoku3Cell";
        /// <summary>
        /// セル名：仕入品目1
        /// </summary>
        internal const string RKomoku1 = "RKomoku1Cell";
        /// <summary>
        /// セル名：仕入品目2
        /// </summary>
        internal const string RKomoku2 = "RKomoku2Cell";
        /// <summary>
        /// セル名：仕入品目3
        /// </summary>
        internal const string RKomoku3 = "RKomoku3Cell";
        /// <summary>
        /// セル名：摘要欄
        /// </summary>
        internal const string Biko = "BikoCell";
        /// <summary>
        /// セル名：製品名(補助)
        /// </summary>
        internal const string SyohinMei2 = "SyohinMei2Cell";
        /// <summary>
        /// セル名：規格
        /// </summary>
        internal const string Kikaku = "KikakuCell";
        /// <summary>
        /// セル名：色
        /// </summary>
        internal const string Color = "ColorCell";
        /// <summary>
        /// セル名：サイズ
        /// </summary>
        internal const string Size = "SizeCell";
    }
}
