/*
 * Declares the same kinds of names as SE200: body cells ending in "Cell", columns starting with
 * "Col", a default text height, row format types, and footer rows ending in "Cell1" and "Cell2".
 * KurikoshiZansu replaces Hizuke, and there are no Biko or lot items, so KurikoshiZansu appears as
 * "KurikoshiZansuCell", "ColKurikoshiZansu", "KurikoshiZansuCell1" and "KurikoshiZansuCell2".
 */
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;



namespace TORMETO.Pelrinix.Client.Report.SE300
{
    internal static class CellNames
    {
        /// <summary>
        /// Key2 holds "Key2MeiCell_KOTEI" without the plain "Cell" ending. KanriNo and Key3 have no
        /// column name.
        /// </summary>
        internal const string Key2 = "Key2MeiCell_KOTEI";
        const string Suffix = "Cell";
        internal const string KanriNo = "KanriNoCell";
        internal const string Key3 = "Key3Cell";
        internal const string KurikoshiZansu = "KurikoshiZansuCell";
        internal const string Syukasu = "SyukasuCell";
        internal const string Modorisu = "ModorisuCell";
        internal const string Zansu = "ZansuCell";
    }

    internal static class ColumnNames
    {
        #region Cell Names
        private const string ColCap = "Col";

        /// <summary>
        /// Kotei has column and footer names but no body cell name.
        /// </summary>
        internal const string Kotei = "ColKotei";
        internal const string KurikoshiZansu = "ColKurikoshiZansu";
        internal const string Syukasu = "ColSyukasu";
        internal const string Modorisu = "ColModorisu";
        internal const string Zansu = "ColZansu";
        #endregion
    }

    internal static class CellTextHeight
    {
        public const float DefCellHeight = 1.0F;
    }

    /// <summary>
    /// Each value is "Row" plus the member name. SyohinMei2 and KikakuKataban take the places of
    /// SE200's Meisai and KanriNoTotal rows.
    /// </summary>
    internal static class FormatRowType
    {
        // セルの高さを設定する為連番ではないので注意

        /// <summary>文字列のみ</summary>
        public const string Key2 = "RowKey2";
        /// <summary>仕入先</summary>
        public const string Default = "RowDefault";
        /// <summary>字下げ用</summary>
        public const string SyohinMei2 = "RowSyohinMei2";
        /// <summary>字下げ用</summary>
        public const string KikakuKataban = "RowKikakuKataban";
        /// <summary>品番計</summary>
        public const string Key2Total = "RowKey2Total";
        /// <summary>仕入先計</summary>
        public const string Key1Total = "RowKey1Total";
        /// <summary>出荷先计</summary>
        public const string Total = "RowTotal";
    }

    /// <summary>
    /// First footer row: member name plus "Cell1" for the five items in ColumnNames.
    /// </summary>
    internal static class FootRow1CellNames
    {
        const string Suffix = "Cell1";
        internal const string Kotei = "KoteiCell1";
        internal const string KurikoshiZansu = "KurikoshiZansuCell1";
        internal const string Syukasu = "SyukasuCell1";
        internal const string Modorisu = "ModorisuCell1";
        internal const string Zansu = "ZansuCell1";
    }
    /// <summary>
    /// Second footer row: the same five items with "Cell2".
    /// </summary>
    internal static class FootRow2CellNames
    {
        const string Suffix = "Cell2";
        internal const string Kotei = "KoteiCell2";
        internal const string KurikoshiZansu = "KurikoshiZansuCell2";
        internal const string Syukasu = "SyukasuCell2";
        internal const string Modorisu = "ModorisuCell2";
        internal const string Zansu = "ZansuCell2";
    }
}
