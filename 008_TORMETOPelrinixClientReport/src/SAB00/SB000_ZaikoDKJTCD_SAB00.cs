/*
 * Declares cell, column and two footer name sets for a wide layout, all consts. Columns add "Col",
 * the footer sets add "Foot" or "Foot2", and both footer sets also define a Caption.
 */
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;


namespace TORMETO.Pelrinix.Client.Report.SAB00
{
    internal static class CellNames
    {
        #region 1品目ごとワイド形式
        /// <summary>
        /// Key3 holds "ColKey3", the same text as ColumnNames.Key3, while the other cell names
        /// carry no prefix. Either constant therefore yields the same string.
        /// </summary>
        public const string Key3 = "ColKey3";
        public const string Suryo = "Suryo";
        public const string Tani = "Tani";
        public const string Tanka = "Tanka";
        public const string Kingaku = "Kingaku";
        public const string YukoKikanTo = "YukoKikanTo";
        public const string LotYukoKigen = "LotYukoKigen";
        public const string LocationNo = "LocationNo";
        #endregion
    }

    internal static class ColumnNames
    {
        #region 1品目ごとワイド形式
        private const string ColCap = "Col";

        public const string Key3 = "ColKey3";
        public const string Suryo = "ColSuryo";
        public const string Tani = "ColTani";
        public const string Tanka = "ColTanka";
        public const string Kingaku = "ColKingaku";
        public const string YukoKikanTo = "ColYukoKikanTo";
        public const string LotYukoKigen = "ColLotYukoKigen";
        public const string LocationNo = "ColLocationNo";
        #endregion
    }

    internal static class FootCellNames
    {
        #region 1品目ごとワイド形式
        private const string FootCap = "Foot";

        /// <summary>
        /// FootCaption has no counterpart in CellNames or ColumnNames.
        /// </summary>
        public const string Caption = "FootCaption";
        public const string Suryo = "FootSuryo";
        public const string Tani = "FootTani";
        public const string Tanka = "FootTanka";
        public const string Kingaku = "FootKingaku";
        public const string YukoKikanTo = "FootYukoKikanTo";
        public const string LotYukoKigen = "FootLotYukoKigen";
        public const string LocationNo = "FootLocationNo";
        #endregion
    }
    /// <summary>
    /// Foot2 values also begin with "Foot", so compare whole names to tell the two footer sets
    /// apart.
    /// </summary>
    internal static class FootCellNames2
    {
        #region 1品目ごとワイド形式
        private const string FootCap = "Foot2";

        public const string Caption = "Foot2Caption";
        public const string Suryo = "Foot2Suryo";
        public const string Tani = "Foot2Tani";
        public const string Tanka = "Foot2Tanka";
        public const string Kingaku = "Foot2Kingaku";
        public const string YukoKikanTo = "Foot2YukoKikanTo";
        public const string LotYukoKigen = "Foot2LotYukoKigen";
        public const string LocationNo = "Foot2LocationNo";
        #endregion
    }
}
