/*
 * Defines the H4D00 report's default text height and the string keys of its row formats.
 */
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.OutputTools;
using TORMETO.EBTool;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Client.Report;

namespace TORMETO.Pelrinix.Client.Report.H4D00
{
    internal static class CellTextHeight
    {
        /// <summary>
        /// This const float is copied into readers when they are compiled.
        /// </summary>
        public const float DefCellHeight = 1f;
    }

    /// <summary>
    /// Each value equals its identifier. RowDefault, RowKey1Total and RowKikanTotal each have
    /// variants with a _Syohin suffix or a trailing 2, and every variant is its own string.
    /// </summary>
    internal static class FormatRowType
    {
        public const string RowDefault = "RowDefault";
        public const string RowDefault_Syohin = "RowDefault_Syohin";
        public const string RowSyohinMei2 = "RowSyohinMei2";
        public const string RowKikakuKataban = "RowKikakuKataban";
        public const string RowDefault_Key2Mei1 = "RowDefault_Key2Mei1";
        public const string RowDefault_Key2Mei2 = "RowDefault_Key2Mei2";
        public const string RowKey1Total = "RowKey1Total";
        public const string RowKey1Total_Syohin = "RowKey1Total_Syohin";
        public const string RowKey1Total2 = "RowKey1Total2";
        public const string RowKikanTotal = "RowKikanTotal";
        public const string RowKikanTotal_Syohin = "RowKikanTotal_Syohin";
        public const string RowKikanTotal2 = "RowKikanTotal2";
        public const string RowTotalLine = "RowTotalLine";
    }
}
