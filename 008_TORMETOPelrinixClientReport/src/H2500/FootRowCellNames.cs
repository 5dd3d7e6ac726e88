/*
 * Footer-row cell names for the H2500 report. The members match ColumnNames one to one apart from
 * the four mark columns, which have no footer cell. Every value except Kotei is also the value of
 * the same-named CellNames member, so the footer and detail constants hold equal strings.
 */
namespace TORMETO.Pelrinix.Client.Report.H2500
{
    /// <summary>
    /// セルの名前を表現する文字列フィールド定義
    /// </summary>
    internal static class FootRowCellNames
    {
        /// <summary>
        /// The only value with no equal in CellNames, which names this item "Key2MeiCell_KOTEI".
        /// </summary>
        internal const string Kotei = "KoteiCell";              // 工程
        internal const string Keteibi = "KeteibiCell";              // 確定日
        internal const string MitsumoriNo2 = "MitsumoriNo2Cell";        // 見積番号２
        internal const string BumonCode = "BumonCodeCell";              // 部門
        internal const string TantousyaCode = "TantousyaCodeCell";  // 担当者
        internal const string TaniKubun = "TaniKubunCell";             // 単位区分
        internal const string SokoCode = "SokoCodeCell";            // 場所
        internal const string Irisu = "IrisuCell";                  // 入数
        internal const string Hakosu = "HakosuCell";                // 箱数
        internal const string Suryo = "SuryoCell";                   // 数量
        internal const string Tani = "TaniCell";                    // 単位
        internal const string TaniKubun1Suryo = "TaniKubun1SuryoCell";
        internal const string TaniKubun1Tani = "TaniKubun1TaniCell";     //単位区分１単位
        internal const string Tanka = "TankaCell";                   // 単価
        /// <summary>
        /// Plain "MitsumoriKingakuCell"; both MitsumoriKingaku columns, the combined one and the
        /// separate mark one, have this one footer cell.
        /// </summary>
        internal const string MitsumoriKingaku = "MitsumoriKingakuCell";        // 得意先見積金額
        /// <summary>
        /// ZeiRitsu and GenkaZeiRitsu below each have a single footer cell, though ColumnNames
        /// gives each a combined column and a mark column.
        /// </summary>
        internal const string ZeiRitsu = "ZeiRitsuCell";            //消費税率
        internal const string Syohizei = "SyohizeiCell";            // 消費税
        internal const string HyojunKakaku = "HyojunKakakuCell";        // 標準価格
        internal const string Genka = "GenkaCell";                  // 原価
        internal const string GenkaZeiRitsu = "GenkaZeiRitsuCell";  // 原価率
        internal const string Ararieki = "ArariekiCell";                   // 粗利益
        internal const string Riekiritsu = "RiekiritsuCell";        // 利益率
        internal const string BaiTanka = "BaiTankaCell";             // 売上単価
        internal const string BaikaKingaku = "BaikaKingakuCell";         // 売価金額
        /// <summary>
        /// The Komoku values are equal to those in CellNames, for example "SyohinKomoku1Cell".
        /// </summary>
        internal const string SyohinKomoku1 = "SyohinKomoku1Cell";
        internal const string SyohinKomoku2 = "SyohinKomoku2Cell";
        internal const string SyohinKomoku3 = "SyohinKomoku3Cell";
        internal const string UriageKomoku1 = "UriageKomoku1Cell";
        internal const string UriageKomoku2 = "UriageKomoku2Cell";
        internal const string UriageKomoku3 = "UriageKomoku3Cell";
        internal const string Biko = "BikoCell";             // 備考

        /// <summary>
        /// The four trailing items match CellNames in order and value.
        /// </summary>
        internal const string Kikaku = "KikakuCell";         // 規格名
        internal const string SyohinMei2 = "SyohinMei2Cell";        // 商品名２
        internal const string Color = "ColorCell";                   // カラー
        internal const string Size = "SizeCell";                    // サイズ


    }
}
