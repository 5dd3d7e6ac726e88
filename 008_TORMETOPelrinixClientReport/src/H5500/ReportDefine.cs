/*
 * Holds the names the H5500 report uses for its data cells, columns, two footer rows and row
 * types. The same stems run through every set with a different affix each time: CellTokuisakiCode
 * for cells, ColTokuisakiCode for columns, and Foot1Col or Foot2Col prefixes in the footers.
 * Adding a field therefore means adding it in all four name classes.
 */
namespace TORMETO.Pelrinix.Client.Report.H5500 {
    /// <summary>
    /// セル名定義
    /// </summary>
    internal static class CellNames {
        // セル名接尾辞
        private const string CellString = "Cell";

        #region グループキーセル名
        /// <summary>
        /// Same Key2MeiCell_KOTEI literal as the grouping cell in H5400, H6300, H6400 and H6500.
        /// </summary>
        internal const string Key2Mei = "Key2MeiCell_KOTEI";
        #endregion

        #region データセル名
        /// <summary>
        /// Data cell literals put Cell before the stem, unlike H5200 where it follows, so the text
        /// is CellKurikoshiKingaku rather than KurikoshiKingakuCell.
        /// </summary>
        internal const string TokuisakiCode = "CellTokuisakiCode";
        internal const string SeikyuShimekiribi = "CellSeikyuShimekiribi";
        internal const string KaisyuYoteibi = "CellKaisyuYoteibi";
        internal const string KurikoshiKingaku = "CellKurikoshiKingaku";
        /// <summary>
        /// ZeikomiUriage resolves to a stem ending in Uriagedaka, here and in every other set.
        /// </summary>
        internal const string ZeikomiUriage = "CellZeikomiUriagedaka";
        internal const string KaisyuGaku = "CellKaisyuGaku";
        internal const string MisyuZandaka = "CellMisyuZandaka";
        #endregion
    }

    /// <summary>
    /// セル高さ規程定義
    /// </summary>
    internal static class CellTextHeight {
        /// <summary>
        /// Single default height of 1F for cell text.
        /// </summary>
        public const float DefCellHeight = 1F;
    }

    /// <summary>
    /// 欄間名定義
    /// </summary>
    internal static class ColumnNames {
        // 欄間名接頭辞
        private const string ColString = "Col";

        #region グループキー欄間名
        internal const string TokuisakiCode = "ColTokuisakiCode";
        internal const string SeikyuShimekiribi = "ColSeikyuShimekiribi";
        internal const string KaisyuYoteibi = "ColKaisyuYoteibi";
        internal const string KurikoshiKingaku = "ColKurikoshiKingaku";
        internal const string ZeikomiUriage = "ColZeikomiUriagedaka";
        internal const string KaisyuGaku = "ColKaisyuGaku";
        internal const string MisyuZandaka = "ColMisyuZandaka";
        #endregion
    }

    /// <summary>
    /// 足明細Row1セル名定義
    /// </summary>
    internal static class FootRow1CellNames {
        // 足明細Row1セル名接尾辞
        private const string ColString = "Foot1Col";

        #region グループキー欄間名
        /// <summary>
        /// The footers replace TokuisakiCode with Kotei, so the first entry is Foot1ColKotei. The
        /// other six stems match ColumnNames.
        /// </summary>
        internal const string Kotei = "Foot1ColKotei";
        internal const string SeikyuShimekiribi = "Foot1ColSeikyuShimekiribi";
        internal const string KaisyuYoteibi = "Foot1ColKaisyuYoteibi";
        internal const string KurikoshiKingaku = "Foot1ColKurikoshiKingaku";
        internal const string ZeikomiUriage = "Foot1ColZeikomiUriagedaka";
        internal const string KaisyuGaku = "Foot1ColKaisyuGaku";
        internal const string MisyuZandaka = "Foot1ColMisyuZandaka";
        #endregion
    }

    /// <summary>
    /// 足明細Row2セル名定義
    /// </summary>
    internal static class FootRow2CellNames {
        // 足明細Row2セル名接尾辞
        private const string ColString = "Foot2Col";

        #region グループキー欄間名
        /// <summary>
        /// Same seven entries as FootRow1CellNames, with Foot2Col in front.
        /// </summary>
        internal const string Kotei = "Foot2ColKotei";
        internal const string SeikyuShimekiribi = "Foot2ColSeikyuShimekiribi";
        internal const string KaisyuYoteibi = "Foot2ColKaisyuYoteibi";
        internal const string KurikoshiKingaku = "Foot2ColKurikoshiKingaku";
        internal const string ZeikomiUriage = "Foot2ColZeikomiUriagedaka";
        internal const string KaisyuGaku = "Foot2ColKaisyuGaku";
        internal const string MisyuZandaka = "Foot2ColMisyuZandaka";
        #endregion
    }

    /// <summary>
    /// Every row-type key begins with Row. RowDefault, RowKey2, RowKey2Total, RowKey1Total and
    /// RowKikanTotal also appear, with the same text, in the H6400 row types.
    /// </summary>
    internal static class FormatRowType {           // 行種別定義
        public const string RowDefault = "RowDefault";
        public const string RowDefault2 = "RowDefault2";
        public const string RowMiseikyu = "RowMiseikyu";

        public const string RowGokei = "RowGokei";
        public const string RowKey2 = "RowKey2";
        public const string RowKey2Total = "RowKey2Total";
        public const string RowKey1Total = "RowKey1Total";
        public const string RowKikanTotal = "RowKikanTotal";

    }
}
