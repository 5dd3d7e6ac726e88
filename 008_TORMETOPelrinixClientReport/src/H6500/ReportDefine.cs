/*
 * Holds the H6500 names for cells, columns, two footer rows and row types. Data cells put Cell
 * after the stem, columns put Col before it, and the footer rows append 1 or 2, so NyukinGaku
 * appears as NyukinGakuCell, ColNyukinGaku, NyukinGakuCell1 and NyukinGakuCell2. All four sets
 * carry the same eight data stems in the same order.
 */
namespace TORMETO.Pelrinix.Client.Report.H6500 {
    /// <summary>
    /// セル名定義
    /// </summary>
    internal static class CellNames {
        #region グループキー用カラムセル名
        /// <summary>
        /// Grouping cell with the shared Key2MeiCell_KOTEI literal. The footers carry KoteiCell1
        /// and KoteiCell2 rather than a copy of this name.
        /// </summary>
        internal const string Key2Mei = "Key2MeiCell_KOTEI";
        #endregion

        #region データ用カラムセル名
        // モジュールレベルの繰返単位
        // セル名接尾辞
        private const string Prefix = "Cell";

        internal const string Syubetsu = "SyubetsuCell";
        internal const string Kijitsu = "KijitsuCell";
        internal const string Nyukinbi = "NyukinbiCell";
        internal const string DenpyoNo = "DenpyoNoCell";
        /// <summary>
        /// Tokuisaki and Tekiyo resolve to longer stems, TokuisakiKeyCell and
        /// NyukinDenpyoTekiyoCell. Every other set uses those same stems.
        /// </summary>
        internal const string Tokuisaki = "TokuisakiKeyCell";
        internal const string NyukinGaku = "NyukinGakuCell";
        internal const string Number = "NumberCell";
        internal const string Tekiyo = "NyukinDenpyoTekiyoCell";
        #endregion
    }

    /// <summary>
    /// セル高さ規程定義
    /// </summary>
    internal static class CellTextHeight {
        /// <summary>
        /// Default cell text height of 1F.
        /// </summary>
        public const float DefCellHeight = 1F;
    }

    /// <summary>
    /// 欄間名定義
    /// </summary>
    internal static class ColumnNames {
        #region グループキー用カラムセル名
        /// <summary>
        /// The only group-key column. Its footer counterparts are KoteiCell1 and KoteiCell2.
        /// </summary>
        internal const string Kotei = "ColKotei";
        #endregion

        #region データ用欄間名
        internal const string Syubetsu = "ColSyubetsu";
        internal const string Kijitsu = "ColKijitsu";
        internal const string Nyukinbi = "ColNyukinbi";
        internal const string DenpyoNo = "ColDenpyoNo";
        internal const string Tokuisaki = "ColTokuisakiKey";
        internal const string NyukinGaku = "ColNyukinGaku";
        internal const string Number = "ColNumber";
        internal const string Tekiyo = "ColNyukinDenpyoTekiyo";
        #endregion
    }

    /// <summary>
    /// 足明細Row1セル名定義
    /// </summary>
    internal static class FootRow1CellNames {
        // 足明細Row1セル名接尾辞
        private const string Prefix = "Cell1";

        #region グループキー用カラムセル名
        /// <summary>
        /// The footer Kotei follows the stem-plus-Cell1 rule, giving KoteiCell1, unlike the
        /// Key2MeiCell_KOTEI grouping cell.
        /// </summary>
        internal const string Kotei = "KoteiCell1";
        #endregion

        #region データ用カラムセル名
        internal const string Syubetsu = "SyubetsuCell1";
        internal const string Kijitsu = "KijitsuCell1";
        internal const string Nyukinbi = "NyukinbiCell1";
        internal const string DenpyoNo = "DenpyoNoCell1";
        internal const string Tokuisaki = "TokuisakiKeyCell1";
        internal const string NyukinGaku = "NyukinGakuCell1";
        internal const string Number = "NumberCell1";
        internal const string Tekiyo = "NyukinDenpyoTekiyoCell1";
        #endregion
    }

    /// <summary>
    /// 足明細Row2セル名定義
    /// </summary>
    internal static class FootRow2CellNames {
        // 足明細Row2セル名接尾辞
        private const string Prefix = "Cell2";

        #region グループキー用カラムセル名
        /// <summary>
        /// Same nine members as FootRow1CellNames, with 2 appended to each stem.
        /// </summary>
        internal const string Kotei = "KoteiCell2";
        #endregion

        #region データ用カラムセル名
        internal const string Syubetsu = "SyubetsuCell2";
        internal const string Kijitsu = "KijitsuCell2";
        internal const string Nyukinbi = "NyukinbiCell2";
        internal const string DenpyoNo = "DenpyoNoCell2";
        internal const string Tokuisaki = "TokuisakiKeyCell2";
        internal const string NyukinGaku = "NyukinGakuCell2";
        internal const string Number = "NumberCell2";
        internal const string Tekiyo = "NyukinDenpyoTekiyoCell2";
        #endregion
    }


    /// <summary>
    /// 行種別定義
    /// </summary>
    internal static class FormatRowType {
        /// <summary>
        /// Key2Title maps to RowKey2. The totals run from RowKey3Total through RowKey2Total and
        /// RowKey1Total to RowKikanTotal. Key3Total has no title key of its own here.
        /// </summary>
        public const string Default = "RowDefault";
        public const string Key2Title = "RowKey2";
        public const string Key3Total = "RowKey3Total";
        public const string Key2Total = "RowKey2Total";
        public const string Key1Total = "RowKey1Total";
        public const string KikanTotal = "RowKikanTotal";
    }
}
