/*
 * Holds the H6C00 names for cells, columns, two footer rows and row types, all matched by their
 * literal text. Data cells put Cell after the stem, columns put Col before it, and the footer rows
 * append 1 or 2, so Tanka appears as TankaCell, ColTanka, TankaCell1 and TankaCell2. The column
 * and footer sets cover Kotei plus fourteen stems from Seikyubi to Size. The cells Uriagebi,
 * NyukinSumi, DenpyoNo and SyohinMei have no column or footer entry.
 */
namespace TORMETO.Pelrinix.Client.Report.H6C00 {
    /// <summary>
    /// セル名定義
    /// </summary>
    internal static class CellNames {
        // セル名接尾辞
        private const string Suffix = "Cell";

        #region グループキーセル名
        /// <summary>
        /// Tokuisaki resolves to Key2MeiCell_KOTEI, the grouping literal that other reports expose
        /// as Key2Mei, not to a TokuisakiKeyCell.
        /// </summary>
        internal const string Tokuisaki = "Key2MeiCell_KOTEI";
        /// <summary>
        /// AllNyukinSumi sits with the group-key cells and has no column or footer counterpart.
        /// </summary>
        internal const string AllNyukinSumi = "AllNyukinSumiCell";
        #endregion

        #region データセル名
        /// <summary>
        /// Uriagebi, NyukinSumi, DenpyoNo and SyohinMei come first and exist only as cells.
        /// </summary>
        internal const string Uriagebi = "UriagebiCell";
        internal const string NyukinSumi = "NyukinSumiCell";
        internal const string DenpyoNo = "DenpyoNoCell";
        internal const string SyohinMei = "SyohinMeiCell";
        internal const string Seikyubi = "SeikyubiCell";
        internal const string BumonCode = "BumonCodeCell";
        internal const string TantousyaCode = "TantousyaCodeCell";
        internal const string Irisu = "IrisuCell";
        internal const string Hakosu = "HakosuCell";
        internal const string Suryo = "SuryoCell";
        internal const string Tani = "TaniCell";
        internal const string Tanka = "TankaCell";
        internal const string Uriagedaka = "UriagedakaCell";
        internal const string Biko = "BikoCell";
        /// <summary>
        /// SyohinMei2 through Size follow Biko in every set, in the same order.
        /// </summary>
        internal const string SyohinMei2 = "SyohinMei2Cell";
        internal const string Kikaku = "KikakuCell";
        internal const string Color = "ColorCell";
        internal const string Size = "SizeCell";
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

        #region グループキー欄間
        /// <summary>
        /// Kotei is the only group-key column. It pairs with KoteiCell1 and KoteiCell2 in the
        /// footers.
        /// </summary>
        internal const string Kotei = "ColKotei";
        #endregion

        #region データ用欄間名
        internal const string Seikyubi = "ColSeikyubi";
        internal const string BumonCode = "ColBumonCode";
        internal const string TantousyaCode = "ColTantousyaCode";
        internal const string Irisu = "ColIrisu";
        internal const string Hakosu = "ColHakosu";
        internal const string Suryo = "ColSuryo";
        internal const string Tani = "ColTani";
        internal const string Tanka = "ColTanka";
        internal const string Uriagedaka = "ColUriagedaka";
        internal const string Biko = "ColBiko";
        internal const string SyohinMei2 = "ColSyohinMei2";
        internal const string Kikaku = "ColKikaku";
        internal const string Color = "ColColor";
        internal const string Size = "ColSize";
        #endregion
    }

    /// <summary>
    /// 足明細Row1セル名定義
    /// </summary>
    internal static class FootRow1CellNames {
        // 足明細Row1セル名接尾辞
        private const string Suffix = "Cell1";

        #region グループキー用カラムセル名
        /// <summary>
        /// Mirrors ColumnNames member for member, with Cell1 after each stem. A column added there
        /// needs an entry here and in FootRow2CellNames.
        /// </summary>
        internal const string Kotei = "KoteiCell1";
        #endregion

        #region データ用カラムセル名
        internal const string Seikyubi = "SeikyubiCell1";
        internal const string BumonCode = "BumonCodeCell1";
        internal const string TantousyaCode = "TantousyaCodeCell1";
        internal const string Irisu = "IrisuCell1";
        internal const string Hakosu = "HakosuCell1";
        internal const string Suryo = "SuryoCell1";
        internal const string Tani = "TaniCell1";
        internal const string Tanka = "TankaCell1";
        internal const string Uriagedaka = "UriagedakaCell1";
        internal const string Biko = "BikoCell1";
        internal const string SyohinMei2 = "SyohinMei2Cell1";
        internal const string Kikaku = "KikakuCell1";
        internal const string Color = "ColorCell1";
        internal const string Size = "SizeCell1";
        #endregion
    }

    /// <summary>
    /// 足明細Row2セル名定義
    /// </summary>
    internal static class FootRow2CellNames {
        // 足明細Row2セル名接尾辞
        private const string Suffix = "Cell2";

        #region グループキー用カラムセル名
        /// <summary>
        /// Same fifteen members as FootRow1CellNames, with Cell2 after each stem.
        /// </summary>
        internal const string Kotei = "KoteiCell2";
        #endregion

        #region データ用カラムセル名
        internal const string Seikyubi = "SeikyubiCell2";
        internal const string BumonCode = "BumonCodeCell2";
        internal const string TantousyaCode = "TantousyaCodeCell2";
        internal const string Irisu = "IrisuCell2";
        internal const string Hakosu = "HakosuCell2";
        internal const string Suryo = "SuryoCell2";
        internal const string Tani = "TaniCell2";
        internal const string Tanka = "TankaCell2";
        internal const string Uriagedaka = "UriagedakaCell2";
        internal const string Biko = "BikoCell2";
        internal const string SyohinMei2 = "SyohinMei2Cell2";
        internal const string Kikaku = "KikakuCell2";
        internal const string Color = "ColorCell2";
        internal const string Size = "SizeCell2";
        #endregion
    }

    /// <summary>
    /// 行種別定義
    /// </summary>
    /// <remarks>
    /// 行種別とは PrintDataFormatクラスのFormatItem.RowType プロパティを指す。
    /// </remarks>
    internal static class FormatRowType {
        /// <summary>
        /// Member names and values follow different schemes. TokuisakiMei is RowKey2 and
        /// NonyusakiMei is RowKey3, and their totals are RowKey2Total and RowKey3Total, so a row
        /// typed RowKey3Total corresponds to NonyusakiTotal.
        /// </summary>
        public const string TokuisakiMei = "RowKey2";
        public const string NonyusakiMei = "RowKey3";
        /// <summary>
        /// Four numbered default rows plus RowDefault_SyohinMei2, which uses an underscore form
        /// unlike the others.
        /// </summary>
        public const string Default = "RowDefault";
        public const string Default2 = "RowDefault2";
        public const string Default3 = "RowDefault3";
        public const string Default4 = "RowDefault4";
        public const string DefaultSyohinMei2 = "RowDefault_SyohinMei2";
        public const string DenTotal = "RowDenTotal";
        public const string NonyusakiTotal = "RowKey3Total";
        public const string TokuisakiTotal = "RowKey2Total";
        /// <summary>
        /// KeyTotal is RowKeyTotal with no level number, a different key from Key1Total's
        /// RowKey1Total.
        /// </summary>
        public const string KeyTotal = "RowKeyTotal";
        public const string Key1Total = "RowKey1Total";
        /// <summary>
        /// KikanZei and KikanTotal share the RowKikan stem. Only KikanTotal's text also appears in
        /// the H5500, H6400 and H6500 row types.
        /// </summary>
        public const string KikanZei = "RowKikanZei";
        public const string KikanTotal = "RowKikanTotal";
        public const string TotalLine = "RowTotalLine";
    }
}
