namespace TORMETO.Pelrinix.Client.Report.S3200
{
    /// <summary>
    /// 列名
    /// </summary>
    internal static class ColumnNames
    {
        /// <summary>
        /// Prefix used only by the column names built by concatenation below; the rest write "Col"
        /// out in full, so changing this value renames only the built ones. Kingaku and
        /// KingakuZeikomiMark differ by a single underscore, as do ZeiRitsu and ZeiRitsuMark, and
        /// each pair names two separate columns.
        /// </summary>
        private const string ColCap = "Col";

        /// <summary>
        /// 列名：工程
        /// </summary>
        internal const string Kotei = "KoteiColumn";
        /// <summary>
        /// 列名：注文NO(補助）
        /// </summary>
        internal const string ChuNo2 = "ColChumonNo2";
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
        /// 列名　：単位区分
        /// </summary>
        internal const string TaniKubun = "ColTaniKubun";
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
        internal const string Suryo = "ColHachusu";
        /// <summary>
        /// 列名：単位
        /// </summary>
        internal const string Tani = "ColTani";
        /// <summary>
        /// 列名：数量(単位区分1)
        /// </summary>
        internal const string TaniKubun1Suryo = "ColTaniKubun1JuchuHachuSu";
        /// <summary>
        /// 列名：単位(単位区分1)
        /// </summary>
        internal const string TaniKubun1Tani = "ColTaniKubun1Tani";
        /// <summary>
        /// 列名：単価
        /// </summary>
        internal const string Tanka = "ColTanka";
        /// <summary>
        /// 列名：発注金額_税込項目
        /// </summary>
        internal const string Kingaku = ColCap + "HachuKingaku_ZeikomiMark";
        /// <summary>
        /// 列名：発注金額_税込項目
        /// </summary>
        internal const string KingakuZeikomiMark = ColCap + "HachuKingakuZeikomiMark";
        /// <summary>
        /// 列名：税率項目_軽減税率項目
        /// </summary>
        internal const string ZeiRitsu = ColCap + "ZeiRitsu_KeigenZeiRitsuMark";
        /// <summary>
        /// 列名：税率項目_軽減税率項目
        /// </summary>
        internal const string ZeiRitsuMark = ColCap + "ZeiRitsuMark";
        /// <summary>
        /// 列名：消費税
        /// </summary>
        internal const string Zei = ColCap + "Syohizei";
        /// <summary>
        /// 列名：入庫印
        /// </summary>
        internal const string Nmark = ColCap + "NyukaMark";
        /// <summary>
        /// 列名：注文残数
        /// </summary>
        internal const string Zansu = ColCap + "HachuZansu";
        /// <summary>
        /// 列名：注文残数(単位区分1)
        /// </summary>
        internal const string TaniKubun1Zansu = ColCap + "TaniKubun1JuchuHachuZansu";

        /// <summary>
        /// 列名：発注残高
        /// </summary>
        internal const string Zandaka = ColCap + "HachuZandaka";
        /// <summary>
        /// 列名：製品品目1
        /// </summary>
        internal const string SKomoku1 = ColCap + "SyohinKomoku1";
        /// <summary>
        /// 列名：製品品目2
        /// </summary>
        internal const string SKomoku2 = ColCap + "SyohinKomoku2";
        /// <summary>
        /// 列名：製品品目3
        /// </summary>
        internal const string SKomoku3 = ColCap + "SyohinKomoku3";
        /// <summary>
        /// 列名　：仕入品目1
        /// </summary>
        internal const string RKomoku1 = ColCap + "ShireKomoku1";
        /// <summary>
        /// 列名　：仕入品目2
        /// </summary>
        internal const string RKomoku2 = ColCap + "ShireKomoku2";
        /// <summary>
        /// 列名　：仕入品目3
        /// </summary>
        internal const string RKomoku3 = ColCap + "ShireKomoku3";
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
