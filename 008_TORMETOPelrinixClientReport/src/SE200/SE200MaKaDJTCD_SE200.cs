/*
 * Declares body cell names, column names, a default text height, row format types and two footer
 * rows of cell names, all consts. Body cells end in "Cell", columns start with "Col", and the
 * footer rows end in "Cell1" and "Cell2". One item such as Zansu therefore appears as "ZansuCell",
 * "ColZansu", "ZansuCell1" and "ZansuCell2".
 */
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.SE200
{
    internal static class CellNames
    {
        /// <summary>
        /// Key2 holds "Key2MeiCell_KOTEI", which does not end in "Cell". KanriNo and Key3 have no
        /// column name.
        /// </summary>
        internal const string Key2 = "Key2MeiCell_KOTEI";
        const string Suffix = "Cell";
        internal const string KanriNo = "KanriNoCell";
        internal const string Key3 = "Key3Cell";
        internal const string Hizuke = "HizukeCell";
        internal const string Syukasu = "SyukasuCell";
        internal const string Modorisu = "ModorisuCell";
        internal const string Zansu = "ZansuCell";
        internal const string Biko = "BikoCell";
        internal const string LotNo = "LotNoCell";
        internal const string LotYukoKigen = "LotYukoKigenCell";
    }

    internal static class ColumnNames
    {
        #region Cell Names
        /// <summary>
        /// Kotei has a column name and footer names but no body cell name.
        /// </summary>
        internal const string Kotei = "ColKotei";
        internal const string Hizuke = "ColHizuke";
        internal const string Syukasu = "ColSyukasu";
        internal const string Modorisu = "ColModorisu";
        internal const string Zansu = "ColZansu";
        internal const string Biko = "ColBiko";
        internal const string LotNo = "ColLotNo";
        internal const string LotYukoKigen = "ColLotYukoKigen";
        #endregion
    }

    internal static class CellTextHeight
    {
        public const float DefCellHeight = 1.0F;
    }

    /// <summary>
    /// Each value is "Row" plus the member name, so KanriNoTotal becomes "RowKanriNoTotal".
    /// </summary>
    internal static class FormatRowType
    {
        // セルの高さを設定する為連番ではないので注意

        /// <summary>文字列のみ</summary>
        public const string Key2 = "RowKey2";
        /// <summary>仕入先</summary>
        public const string Default = "RowDefault";
        /// <summary>字下げ用</summary>
        public const string Meisai = "RowMeisai";
        /// <summary>字下げ用</summary>
        public const string KanriNoTotal = "RowKanriNoTotal";
        /// <summary>品番計</summary>
        public const string Key2Total = "RowKey2Total";
        /// <summary>仕入先計</summary>
        public const string Key1Total = "RowKey1Total";
        /// <summary>出荷先计</summary>
        public const string Total = "RowTotal";
    }

    /// <summary>
    /// First footer row: member name plus "Cell1", covering the same eight items as ColumnNames.
    /// </summary>
    internal static class FootRow1CellNames
    {
        const string Suffix = "Cell1";
        internal const string Kotei = "KoteiCell1";
        internal const string Hizuke = "HizukeCell1";
        internal const string Syukasu = "SyukasuCell1";
        internal const string Modorisu = "ModorisuCell1";
        internal const string Zansu = "ZansuCell1";
        internal const string Biko = "BikoCell1";
        internal const string LotNo = "LotNoCell1";
        internal const string LotYukoKigen = "LotYukoKigenCell1";
    }
    /// <summary>
    /// Second footer row: the same eight items with "Cell2".
    /// </summary>
    internal static class FootRow2CellNames
    {
        const string Suffix = "Cell2";
        internal const string Kotei = "KoteiCell2";
        internal const string Hizuke = "HizukeCell2";
        internal const string Syukasu = "SyukasuCell2";
        internal const string Modorisu = "ModorisuCell2";
        internal const string Zansu = "ZansuCell2";
        internal const string Biko = "BikoCell2";
        internal const string LotNo = "LotNoCell2";
        internal const string LotYukoKigen = "LotYukoKigenCell2";
    }
}
