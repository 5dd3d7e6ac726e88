/*
 * Declares body cell names, column names and footer names as consts. Column and footer names are
 * the cell text with a "Col" or "Foot" prefix, so Syukabi gives "ColSyukabi" and "FootSyukabi".
 */
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.SA800
{
    internal static class CellNames
    {
        public const string SyohinMei = "SyohinMei";
        public const string Suryo = "Suryo";
        public const string Tani = "Tani";
        public const string Tanka = "Tanka";
        public const string Kingaku = "Kingaku";
        public const string Syukabi = "Syukabi";
        public const string LocationNo = "LocationNo";
    }

    internal static class ColumnNames
    {
        #region Cell Names
        private const string ColCap = "Col";

        public const string SyohinMei = "ColSyohinMei";
        public const string Suryo = "ColSuryo";
        public const string Tani = "ColTani";
        public const string Tanka = "ColTanka";
        public const string Kingaku = "ColKingaku";
        public const string Syukabi = "ColSyukabi";
        public const string LocationNo = "ColLocationNo";
        #endregion
    }

    internal static class FootCellNames
    {
        #region Cell Names FOOT用
        private const string FootCap = "Foot";

        /// <summary>
        /// The footer set adds Caption and has no SyohinMei entry.
        /// </summary>
        public const string Caption = "FootCaption";
        public const string Suryo = "FootSuryo";
        public const string Tani = "FootTani";
        public const string Tanka = "FootTanka";
        public const string Kingaku = "FootKingaku";
        public const string Syukabi = "FootSyukabi";
        public const string LocationNo = "FootLocationNo";
        #endregion
    }
}
