/*
 * Footer-row cell names for the H3200 report. The members match ColumnNames apart from the four
 * mark columns, which have no footer cell. Every value except Kotei equals the same-named
 * CellNames value. Jucbi, Noki, JucNo and Meisho have no footer entry.
 */
namespace TORMETO.Pelrinix.Client.Report.H3200
{
    /// <summary>
    /// セルの名前を表現する文字列フィールド定義
    /// </summary>
    internal static class FootRowCellNames
    {
        private const string Cell = "Cell";
        /// <summary>
        /// The only value with no equal in CellNames, which names this item "Key2MeiCell_KOTEI".
        /// </summary>
        internal const string Kotei = "KoteiCell";          // 工程名
        internal const string Mno = "MnoCell";                // 見積番号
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
        /// Uses the same long JuchuHachu stem as CellNames, and so does TaniKubun1Zansu below.
        /// </summary>
        internal const string TaniKubun1Suryo = "TaniKubun1JuchuHachuSuCell";
        internal const string TaniKubun1Tani = "TaniKubun1TaniCell";
        internal const string Tanka = "TankaCell";
        /// <summary>
        /// One footer cell stands for both the combined Kingaku column and its separate mark
        /// column.
        /// </summary>
        internal const string Kingaku = "KingakuCell";
        internal const string ZeiRitsu = "ZeiRitsuCell";
        internal const string Zei = "ZeiCell";
        internal const string Hyo = "HyoCell";
        internal const string Genka = "GenkaCell";
        internal const string GenkaZeiRitsu = "GenkaZeiRitsuCell";
        internal const string Arari = "ArariCell";
        internal const string Ritsu = "RitsuCell";
        internal const string Nmark = "NmarkCell";
        internal const string Zansu = "ZansuCell";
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
        /// The three trailing values equal the CellNames values, for example "LotNoCell".
        /// </summary>
        internal const string HachuMark = "HachuMarkCell"; // 発注情報▼対応_20150326
        internal const string LotNo = "LotNoCell";
        internal const string LotYukoKigen = "LotYukoKigenCell";
    }
}
