/*
 * Name and size constants for the H3200 report: detail cell names, a base text height, cell
 * widths, column widths and column names. Cell values are short stems plus "Cell", while column
 * values often use longer stems. For example, Suryo maps to "ColJuchusu" and Zansu to
 * "ColJuchuZansu". Four money or tax items each have a combined column plus a separate mark
 * column. Jucbi, Noki, JucNo and Meisho have cell names and cell widths but no column name.
 */
namespace TORMETO.Pelrinix.Client.Report.H3200
{
    /// <summary>
    /// セルの名前を表現する文字列フィールド定義
    /// </summary>
    internal static class CellNames
    {
        /// <summary>
        /// Same value as Key2Mei in H2400 and H2500; the footer set uses "KoteiCell" and the column
        /// set "KoteiColumn" for this item.
        /// </summary>
        internal const string Key2Mei = "Key2MeiCell_KOTEI";          // 工程名
        private const string Cell = "Cell";
        /// <summary>
        /// Jucbi, Noki, JucNo and Meisho have widths in CellWidths but no entry in ColumnNames or
        /// FootRowCellNames.
        /// </summary>
        internal const string Jucbi = "JucbiCell";
        internal const string Noki = "NokiCell";
        internal const string JucNo = "JucNoCell";
        internal const string Meisho = "MeishoCell";
        /// <summary>
        /// The value "MnoCell" is also FootRowCellNames.Mno; the column is "ColMitsumoriNo".
        /// </summary>
        internal const string Mno = "MnoCell";
        internal const string JucNo2 = "JucNo2Cell";
        internal const string Bmn = "BmnCell";
        internal const string Tan = "TanCell";
        internal const string Soko = "SokoCell";
        internal const string TaniKubun = "TaniKubunCell";
        internal const string Iri = "IriCell";
        internal const string Hako = "HakoCell";
        internal const string Suryo = "SuryoCell";
        internal const string Tani = "TaniCell";
        /// <summary>
        /// The value is longer than the member name ("TaniKubun1JuchuHachuSuCell"); the column
        /// value follows the same longer stem, "ColTaniKubun1JuchuHachuSu".
        /// </summary>
        internal const string TaniKubun1Suryo = "TaniKubun1JuchuHachuSuCell";
        internal const string TaniKubun1Tani = "TaniKubun1TaniCell";
        internal const string Tanka = "TankaCell";
        /// <summary>
        /// A single cell whose columns are the combined "ColJuchuKingaku_ZeikomiMark" and the
        /// separate "ColJuchuKingakuZeikomiMark".
        /// </summary>
        internal const string Kingaku = "KingakuCell";
        internal const string ZeiRitsu = "ZeiRitsuCell";
        internal const string Zei = "ZeiCell";
        internal const string Hyo = "HyoCell";
        internal const string Genka = "GenkaCell";
        internal const string GenkaZeiRitsu = "GenkaZeiRitsuCell";
        internal const string Arari = "ArariCell";
        internal const string Ritsu = "RitsuCell";
        /// <summary>
        /// The cell stem is Nmark, while the column value is "ColSyukaMark".
        /// </summary>
        internal const string Nmark = "NmarkCell";
        internal const string Zansu = "ZansuCell";
        /// <summary>
        /// Like TaniKubun1Suryo, the value uses the longer JuchuHachu stem; its column is
        /// "ColTaniKubun1JuchuHachuZansu".
        /// </summary>
        internal const string TaniKubun1Zansu = "TaniKubun1JuchuHachuZansuCell";
        internal const string Zandaka = "ZandakaCell";
        internal const string Baitan = "BaitanCell";
        internal const string Baika = "BaikaCell";
        internal const string SKomoku1 = "SKomoku1Cell";
        internal const string SKomoku2 = "SKomoku2Cell";
        internal const string SKomoku3 = "SKomoku3Cell";
        internal const string UKomoku1 = "UKomoku1Cell";
        internal const string UKomoku2 = "UKomoku2Cell";
        internal const string UKomoku3 = "UKomoku3Cell";
        internal const string Biko = "BikoCell";
        internal const string SyohinMei2 = "SyohinMei2Cell";
        internal const string Kikaku = "KikakuCell";
        internal const string Color = "ColorCell";
        internal const string Size = "SizeCell";
        /// <summary>
        /// These three items have a cell here, a column in ColumnNames and a footer cell in
        /// FootRowCellNames.
        /// </summary>
        internal const string HachuMark = "HachuMarkCell"; // 発注情報対応_20150326
        internal const string LotNo = "LotNoCell"; // 発注情報対応_20150326
        internal const string LotYukoKigen = "LotYukoKigenCell"; // 発注情報対応_20150326
    }

    /// <summary>
    /// セルのサイズを表現する浮動小数フィールド定義
    /// </summary>
    internal static class CellTextHeight
    {
        /// <summary>
        /// Base text height of 1.0, matching H2200 and H2300.
        /// </summary>
        public const float DefCellHeight = 1.0f;
    }

    /// <summary>
    /// セルのサイズを表現する浮動小数フィールド定義
    /// </summary>
    internal static class CellWidths
    {
        /// <summary>
        /// Jucbi, Noki and JucNo share the width 10 and Meisho is 27.
        /// </summary>
        public const float Jucbi = 10f;
        public const float Noki = 10f;
        public const float JucNo = 10f;
        public const float Meisho = 27f;
        /// <summary>
        /// Kotei is 50, the same value as ColWidths.Kotei below.
        /// </summary>
        public const float Kotei = 50f;                      // 工程   
    }

    /// <summary>
    /// 列の幅を表現する浮動小数フィールド定義
    /// </summary>
    internal static class ColWidths
    {
        /// <summary>
        /// Six widths grouped by content kind; Ritsu and Sonota share the value 8.
        /// </summary>
        public const float Kotei = 50f;
        public const float Key3 = 40f;
        /// <summary>
        /// Suryo is 15 and Money is 18, the same as the matching members of H2400's ColWidths.
        /// </summary>
        public const float Suryo = 15f;
        public const float Money = 18f;
        public const float Ritsu = 8f;
        public const float Sonota = 8f;
    }

    /// <summary>
    /// 列情報の名前を表現する文字列フィールド定義
    /// </summary>
    internal static class ColumnNames
    {
        /// <summary>
        /// Used by only ZeiRitsu and GenkaZeiRitsu; the other values write "Col" out literally.
        /// </summary>
        private const string ColCap = "Col";
        internal const string Kotei = "KoteiColumn";            // 工程
        internal const string Mno = "ColMitsumoriNo";
        internal const string JucNo2 = "ColJuchuNo2";
        internal const string Bmn = "ColBumonCode";
        internal const string Tan = "ColTantousyaCode";
        internal const string Soko = "ColSokoCode";
        internal const string TaniKubun = "ColTaniKubun";
        internal const string Iri = "ColIrisu";
        internal const string Hako = "ColHakosu";
        /// <summary>
        /// The member is Suryo but the value is "ColJuchusu", which is also the H3300 Juchusu
        /// column value.
        /// </summary>
        internal const string Suryo = "ColJuchusu";
        internal const string Tani = "ColTani";
        internal const string TaniKubun1Suryo = "ColTaniKubun1JuchuHachuSu";
        internal const string TaniKubun1Tani = "ColTaniKubun1Tani";
        internal const string Tanka = "ColTanka";
        /// <summary>
        /// Combined column that pairs with KingakuZeikomiMark; the two values differ only by the
        /// underscore.
        /// </summary>
        internal const string Kingaku = "ColJuchuKingaku_ZeikomiMark";
        internal const string KingakuZeikomiMark = "ColJuchuKingakuZeikomiMark";
        /// <summary>
        /// ColCap + "ZeiRitsu_KeigenZeiRitsuMark" gives "ColZeiRitsu_KeigenZeiRitsuMark"; its
        /// separate mark column is "ColZeiRitsuMark".
        /// </summary>
        internal const string ZeiRitsu = ColCap + "ZeiRitsu_KeigenZeiRitsuMark"; //消費税率 + 軽減税率フラグ
        internal const string ZeiRitsuMark = "ColZeiRitsuMark";
        internal const string Zei = "ColSyohizei";
        internal const string Hyo = "ColHyojunKakaku";
        internal const string Genka = "ColGenka_ZeikomiMark";                      //原価
        internal const string GenkaZeikomiMark = "ColGenkaZeikomiMark";
        /// <summary>
        /// ColCap + "GenkaZeiRitsu_KeigenZeiRitsuMark" gives "ColGenkaZeiRitsu_KeigenZeiRitsuMark",
        /// paired with "ColGenkaZeiRitsuMark".
        /// </summary>
        internal const string GenkaZeiRitsu = ColCap + "GenkaZeiRitsu_KeigenZeiRitsuMark"; //原価率 + 軽減フラグ
        internal const string GenkaZeiRitsuMark = "ColGenkaZeiRitsuMark";
        internal const string Arari = "ColArarieki";
        internal const string Ritsu = "ColRiekiritsu";         // 利益率
        /// <summary>
        /// The cell and footer stem for this member is Nmark, but the column value uses the Syuka
        /// stem.
        /// </summary>
        internal const string Nmark = "ColSyukaMark";             // ＮＹ区分
        internal const string Zansu = "ColJuchuZansu";
        internal const string TaniKubun1Zansu = "ColTaniKubun1JuchuHachuZansu";
        internal const string Zandaka = "ColJuchuZandaka";
        internal const string Baitan = "ColBaiTanka";              // 売上単価
        internal const string Baika = "ColBaikaKingaku";          // 売価金額
        /// <summary>
        /// Value for value, the same six Komoku column strings as H2500 and H2600, for example
        /// "ColSyohinKomoku1".
        /// </summary>
        internal const string SKomoku1 = "ColSyohinKomoku1";
        internal const string SKomoku2 = "ColSyohinKomoku2";
        internal const string SKomoku3 = "ColSyohinKomoku3";
        internal const string UKomoku1 = "ColUriageKomoku1";
        internal const string UKomoku2 = "ColUriageKomoku2";
        internal const string UKomoku3 = "ColUriageKomoku3";
        internal const string Biko = "ColBiko";              // 備考

        internal const string SyohinMei2 = "ColSyohinMei2";              // 商品名２
        internal const string Kikaku = "ColKikaku";             // 規格名
        internal const string Color = "ColColor";            // カラー
        internal const string Size = "ColSize";              // サイズ

        /// <summary>
        /// The last three columns match the three cells added at the end of CellNames.
        /// </summary>
        internal const string HachuMark = "ColHachuMark"; // 発注情報▼対応_20150326
        internal const string LotNo = "ColLotNo"; 
        internal const string LotYukoKigen = "ColLotYukoKigen";
    }

}
