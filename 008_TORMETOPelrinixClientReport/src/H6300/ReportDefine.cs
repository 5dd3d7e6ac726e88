/*
 * Names the H6300 cells and columns and holds fixed Japanese text for the 前受金区分 values, the total
 * label and the Excel sheet and title. Data cells put Cell before the stem and columns put Col
 * before it, so CellGenkin pairs with ColGenkin. The first five data cells, Nyukinbi through
 * Kamoku, have no column entry. Define.Gokei and SyubetsuName.Gokei hold the same text, 合計, and
 * ExcelTitle begins with ■.
 */
namespace TORMETO.Pelrinix.Client.Report.H6300 {
    /// <summary>
    /// セル名定義
    /// </summary>
    internal static class CellNames {
        // セル名接尾辞
        private const string CellString = "Cell";

        #region グループキー用カラムセル名
        /// <summary>
        /// Same Key2MeiCell_KOTEI literal as the grouping cell in H5400, H5500, H6400 and H6500.
        /// </summary>
        public const string Key2Mei = "Key2MeiCell_KOTEI";
        #endregion

        #region データ用カラムセル名
        internal const string Nyukinbi = "CellNyukinbi";
        internal const string TaishoSeikyubi = "CellTaishoSeikyubi";
        internal const string DenpyoNo = "CellDenpyoNo";
        internal const string TokuisakiMei1 = "CellTokuisakiMei1";
        internal const string Kamoku = "CellKamoku";
        internal const string Syubetsu = "CellSyubetsu";
        /// <summary>
        /// From NyukinGaku on, each cell has a column with the same stem, in the same order as in
        /// ColumnNames.
        /// </summary>
        internal const string NyukinGaku = "CellNyukinGaku";
        internal const string Tesuryo = "CellTesuryo";
        internal const string Genkin = "CellGenkin";
        internal const string Kogite = "CellKogite";
        internal const string Furikomi = "CellFurikomi";
        internal const string Tegata = "CellTegata";
        internal const string Sosai = "CellSosai";
        internal const string Nebiki = "CellNebiki";
        internal const string Sonota = "CellSonota";
        internal const string Densai = "CellDensai";
        internal const string Sentakugai = "CellSentakugai";
        internal const string Gokei = "CellGokei";
        internal const string Tekiyomei = "CellTekiyomei";
        internal const string ProjectCode = "CellProjectCode";
        /// <summary>
        /// ProjectMei resolves to the stem ProjectCodeMei, in both the cell and the column.
        /// </summary>
        internal const string ProjectMei = "CellProjectCodeMei";
        #endregion
    }

    /// <summary>
    /// 欄間名定義
    /// </summary>
    internal static class ColumnNames {
        // 欄間名接頭辞
        private const string ColString = "Col";

        #region グループキー用カラムセル名
        /// <summary>
        /// The group-key column. Its cell is Key2MeiCell_KOTEI rather than a Cell-prefixed name.
        /// </summary>
        internal const string Kotei = "ColKotei";
        #endregion

        #region データ用欄間名
        /// <summary>
        /// Syubetsu and NyukinGaku lead. Tesuryo and nine kinds from Genkin to Sentakugai come
        /// before Gokei, then Tekiyomei and the two project columns close the set.
        /// </summary>
        internal const string Syubetsu = "ColSyubetsu";
        internal const string NyukinGaku = "ColNyukinGaku";
        internal const string Tesuryo = "ColTesuryo";
        internal const string Genkin = "ColGenkin";
        internal const string Kogite = "ColKogite";
        internal const string Furikomi = "ColFurikomi";
        internal const string Tegata = "ColTegata";
        internal const string Sosai = "ColSosai";
        internal const string Nebiki = "ColNebiki";
        internal const string Sonota = "ColSonota";
        internal const string Densai = "ColDensai";
        internal const string Sentakugai = "ColSentakugai";
        internal const string Gokei = "ColGokei";
        internal const string Tekiyomei = "ColTekiyomei";
        internal const string ProjectCode = "ColProjectCode";
        internal const string ProjectMei = "ColProjectCodeMei";
        #endregion
    }

    /// <summary>
    /// 共通狽ﾅ定義されるものの定義名称
    /// </summary>
    internal static class Define {
        // 前受金区分：売掛
        public const string Urikake = "売掛";
        // 前受金区分：仮受
        public const string Kariuke = "仮受";
        // 前受金区分：前受
        public const string Maeuke = "前受";
        // 合計
        public const string Gokei = "合計";

        // ExcelのSheet名：入金明細表
        public const string ExcelSheetName = "入金明細表";
    }

    /// <summary>
    /// 種別名称の定義
    /// </summary>
    internal static class SyubetsuName {
        // 合計
        internal const string Gokei = "合計";

        // Excel.ExpotClass用 タイトル：種別毎合計額
        internal const string ExcelTitle = "■種別毎合計額";
    }
}
