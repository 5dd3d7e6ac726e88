/*
 * Gathers the string names the H5100 report uses for its cells and columns, along with default row
 * heights and numeric bounds for form indexes. Each data cell name has a column name with the same
 * stem, so CellNames.Hizuke is HizukeCell and ColumnNames.Hizuke is ColHizuke. When one side
 * changes, keep both sides in step.
 */
namespace TORMETO.Pelrinix.Client.Report.H5100 {
    /// <summary>
    /// セル名定義
    /// </summary>
    internal static class CellNames {
        // セル名接尾辞
        private const string Suffix = "Cell";

        #region グループキーセル名

        internal const string Tokuisaki = "TokuisakiKeyCell";
        #endregion

        #region データセル名

        internal const string Hizuke = "HizukeCell";
        internal const string DenpyoNo = "DenpyoNoCell";
        internal const string Tekiyo_Hinmei = "TekiyoHinmeiCell";
        /// <summary>
        /// Member names and literal stems differ here: Uriagegaku_Syuryo resolves to
        /// UriageKingakuCell, Syohizei_Tanka to SyohizeiCell, and Zeikomi_Kingaku to KingakuCell.
        /// ColumnNames follows the same stems.
        /// </summary>
        internal const string Uriagegaku_Syuryo = "UriageKingakuCell";
        internal const string Syohizei_Tanka = "SyohizeiCell";
        internal const string Zeikomi_Kingaku = "KingakuCell";
        internal const string ZeiRitsu = "ZeiRitsu_KeigenZeiRitsuMarkCell";
        #endregion
    }

    /// <summary>
    /// 欄間名定義
    /// </summary>
    internal static class ColumnNames {
        // 欄間名接頭辞
        private const string Prefix = "Col";

        #region データ欄間名

        internal const string Hizuke = "ColHizuke";
        internal const string DenpyoNo = "ColDenpyoNo";
        internal const string Tekiyo_Hinmei = "ColTekiyoHinmei";
        internal const string Uriagegaku_Syuryo = "ColUriageKingaku";
        internal const string Syohizei_Tanka = "ColSyohizei";
        internal const string Zeikomi_Kingaku = "ColKingaku";
        internal const string ZeiRitsu = "ColZeiRitsu_KeigenZeiRitsuMark";
        #endregion
    }

    /// <summary>
    /// 高さ関連定義
    /// </summary>
    internal static class DefHeight {
        internal const float DefCellHeight = 1F;                //明細行高さデフォルト
        internal const float DefFootRowHeight = 1F;				//足明細高さデフォルト
    }

    /// <summary>
    ///　デフォルト様式番号
    /// </summary>
    internal static class DefYoshiIdx {
        /// <summary>
        /// MinRenzokushi to MaxRenzokushi spans 1 to 3, and MinTanpyou to MaxTanpyou spans 4 to 9.
        /// TanpyoHinmei2 (7) and TanpyoDenpyo2 (8) sit inside the second span and above
        /// MaxOldTanpyou (6). MaxTORMETOYoshi equals TanpyoDenpyo2, and MinFormatYoshi starts at
        /// 101, past both spans.
        /// </summary>
        internal const short MinRenzokushi = 1;
        internal const short MaxRenzokushi = 3;
        internal const short MinTanpyou = 4;
        internal const short MaxTanpyou = 9;
        internal const short MaxOldTanpyou = 6;
        internal const short MaxTORMETOYoshi = 8;
        internal const short MinFormatYoshi = 101;
        internal const short TanpyoHinmei2 = 7;       // Y07:単票品名
        internal const short TanpyoDenpyo2 = 8;        // Y08:単票伝票
    }
}
