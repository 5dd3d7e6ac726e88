namespace TORMETO.Pelrinix.Client.Report.S2300
{
    /// <summary>
    /// 列名
    /// </summary>
    internal static class ColumnNames
    {
        /// <summary>
        /// 列名：工程
        /// </summary>
        internal const string Kotei = "KoteiColumn";
        /// <summary>
        /// 列名：請求先
        /// </summary>
        internal const string Bmn = "ColBumonCode";
        /// <summary>
        /// 列名：得意先
        /// </summary>
        internal const string Tan = "ColTantousyaCode";
        /// <summary>
        /// 列名：検査結果/検査タイトル
        /// </summary>
        internal const string Soko = "ColSokoCode";
        /// <summary>
        /// 列名：ロットNo
        /// </summary>
        internal const string LotNo = "ColLotNo";
        /// <summary>
        /// 列名：ロット有効期限
        /// </summary>
        internal const string LotYukoKigen = "ColLotYukoKigen";
        /// <summary>
        /// 列名：入数
        /// </summary>
        internal const string Iri = "ColIrisu";
        /// <summary>
        /// 列名：箱数
        /// </summary>
        internal const string Hako = "ColHakosu";
        /// <summary>
        /// 列名：数量
        /// </summary>
        internal const string Suryo = "ColSuryo";
        /// <summary>
        /// 列名：単位
        /// </summary>
        internal const string Tani = "ColTani";
        /// <summary>
        /// 列名：単価
        /// </summary>
        internal const string Tanka = "ColTanka";
        /// <summary>
        /// 列名：金額
        /// </summary>
        internal const string Kingaku = "ColKingaku";
        /// <summary>
        /// 列名：摘要欄
        /// </summary>
        internal const string Biko = "ColBiko";
        /// <summary>
        /// 列名：製品名(補助)
        /// </summary>
        internal const string SyohinMei2 = "ColSyohinMei2";
        /// <summary>
        /// 列名：規格
        /// </summary>
        internal const string Kikaku = "ColKikaku";
        /// <summary>
        /// 列名：色
        /// </summary>
        internal const string Color = "ColColor";
        /// <summary>
        /// 列名：サイズ
        /// </summary>
        internal const string Size = "ColSize";
    }
}
