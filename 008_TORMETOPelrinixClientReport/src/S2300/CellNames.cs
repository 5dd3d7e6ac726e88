namespace TORMETO.Pelrinix.Client.Report.S2300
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
        /// セル名：出荷日付
        /// </summary>
        internal const string Syukabi = "SyukabiCell";
        /// <summary>
        /// セル名：発注書番号
        /// </summary>
        internal const string DenpyoNo = "DenpyoNoCell";
        /// <summary>
        /// セル名：製品名
        /// </summary>
        internal const string Meisho = "MeishoCell";
        /// <summary>
        /// セル名：請求先コード
        /// </summary>
        internal const string Bmn = "BmnCell";
        /// <summary>
        /// セル名：得意先コード
        /// </summary>
        internal const string Tan = "TanCell";
        /// <summary>
        /// セル名：検査結果/検査タイトル
        /// </summary>
        internal const string Soko = "SokoCell";
        /// <summary>
        /// セル名：ロットNo
        /// </summary>
        internal const string LotNo = "LotNoCell";
        /// <summary>
        /// セル名：ロット有効期限
        /// </summary>
        internal const string LotYukoKigen = "LotYukoKigenCell";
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
        /// セル名：単価
        /// </summary>
        internal const string Tanka = "TankaCell";
        /// <summary>
        /// セル名：金額
        /// </summary>
        internal const string Kingaku = "KingakuCell";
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
