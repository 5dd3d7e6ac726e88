/*
 * Holds the H6400 names for cells, columns, two footer rows and row types. Data cells put Cell
 * before the stem, columns put Col, and the footers put Foot1Col or Foot2Col, so one stem appears
 * as CellKurikoshiZandaka, ColKurikoshiZandaka, Foot1ColKurikoshiZandaka and
 * Foot2ColKurikoshiZandaka. Both footer sets copy the column set exactly: Kotei plus six data
 * stems.
 */
namespace TORMETO.Pelrinix.Client.Report.H6400 {
    /// <summary>
    /// セル名定義クラス
    /// </summary>
    internal static class CellNames {
        // セル名接尾辞
        private const string CellString = "Cell";

        #region グループキー用カラムセル名
        /// <summary>
        /// Same Key2MeiCell_KOTEI literal as the grouping cell in the other grouped reports.
        /// </summary>
        internal const string Key2Mei = "Key2MeiCell_KOTEI";
        #endregion

        #region データ用カラムセル名
        /// <summary>
        /// KaisyuYoteibi and TokuisakiMei exist only as cells. No column or footer entry carries
        /// these stems.
        /// </summary>
        internal const string KaisyuYoteibi = "CellKaisyuYoteibi";
        /// <summary>
        /// TokuisakiMei resolves to CellTokuisakiMei1, the first of a numbered name.
        /// </summary>
        internal const string TokuisakiMei = "CellTokuisakiMei1";
        internal const string KurikoshiZandaka = "CellKurikoshiZandaka";
        internal const string Seikyubi = "CellSeikyubi";
        internal const string Uriage = "CellUriage";
        internal const string KaisyuKingaku = "CellKaisyuKingaku";
        internal const string MisyuZandaka = "CellMisyuZandaka";
        /// <summary>
        /// Kaisyuritsu comes last in every set, after MisyuZandaka.
        /// </summary>
        internal const string Kaisyuritsu = "CellKaisyuritsu";
        #endregion
    }

    /// <summary>
    /// セル高さ規程定義
    /// </summary>
    internal static class CellTextHeight {
        /// <summary>
        /// Default text height of 1F, the same value the other reports use.
        /// </summary>
        public const float DefCellHeight = 1F;
    }

    /// <summary>
    /// 欄間名定義
    /// </summary>
    internal static class ColumnNames {
        // 欄間名接頭辞
        private const string ColString = "Col";

        #region グループキー用カラムセル名
        /// <summary>
        /// The only group-key column. It pairs by stem with Foot1ColKotei and Foot2ColKotei, not
        /// with the Key2MeiCell_KOTEI cell.
        /// </summary>
        internal const string Kotei = "ColKotei";
        #endregion

        #region データ用欄間名
        internal const string KurikoshiZandaka = "ColKurikoshiZandaka";
        internal const string Seikyubi = "ColSeikyubi";
        internal const string Uriage = "ColUriage";
        internal const string KaisyuKingaku = "ColKaisyuKingaku";
        internal const string MisyuZandaka = "ColMisyuZandaka";
        internal const string Kaisyuritsu = "ColKaisyuritsu";
        #endregion
    }

    /// <summary>
    /// 足明細Row1セル名定義
    /// </summary>
    internal static class FootRow1CellNames {
        // 足明細Row1セル名接尾辞
        private const string ColString = "Foot1Col";

        #region グループキー用カラムセル名
        /// <summary>
        /// Kotei leads each footer row, matching ColumnNames.Kotei by stem. The data grouping cell
        /// is Key2MeiCell_KOTEI instead.
        /// </summary>
        internal const string Kotei = "Foot1ColKotei";
        #endregion

        #region データ用カラムセル名
        internal const string KurikoshiZandaka = "Foot1ColKurikoshiZandaka";
        internal const string Seikyubi = "Foot1ColSeikyubi";
        internal const string Uriage = "Foot1ColUriage";
        internal const string KaisyuKingaku = "Foot1ColKaisyuKingaku";
        internal const string MisyuZandaka = "Foot1ColMisyuZandaka";
        internal const string Kaisyuritsu = "Foot1ColKaisyuritsu";
        #endregion
    }

    /// <summary>
    /// 足明細Row2セル名定義
    /// </summary>
    internal static class FootRow2CellNames {
        // 足明細Row2セル名接尾辞
        private const string ColString = "Foot2Col";

        #region グループキー用カラムセル名
        /// <summary>
        /// Identical to FootRow1CellNames apart from the Foot2Col prefix.
        /// </summary>
        internal const string Kotei = "Foot2ColKotei";
        #endregion

        #region データ用カラムセル名
        internal const string KurikoshiZandaka = "Foot2ColKurikoshiZandaka";
        internal const string Seikyubi = "Foot2ColSeikyubi";
        internal const string Uriage = "Foot2ColUriage";
        internal const string KaisyuKingaku = "Foot2ColKaisyuKingaku";
        internal const string MisyuZandaka = "Foot2ColMisyuZandaka";
        internal const string Kaisyuritsu = "Foot2ColKaisyuritsu";
        #endregion
    }

    /// <summary>
    /// 行種別定義
    /// </summary>
    internal static class FormatRowType {
        /// <summary>
        /// YoteibiTotal is the key specific to this report. The other five values match the H5500
        /// row types text for text.
        /// </summary>
        public const string Default = "RowDefault";
        public const string YoteibiTotal = "RowYoteibiTotal";
        public const string Key2 = "RowKey2";
        public const string Key2Total = "RowKey2Total";
        public const string Key1Total = "RowKey1Total";
        public const string KikanTotal = "RowKikanTotal";
    }
}
