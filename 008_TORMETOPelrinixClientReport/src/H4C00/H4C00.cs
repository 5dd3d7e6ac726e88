/*
 * Collects the H4C00 report's name strings: detail cell names, a default text height, column
 * names, FormatRowType keys and two total-row cell sets. The amount columns come in pairs, each
 * value beside a KoseiRitsu-prefixed partner, for Uriage, UriageRuikei, Ararieki and ArariRuikei.
 * The total-row classes repeat the column identifiers behind a KeiRow1 or KeiRow2 prefix, and each
 * has its own Caption.
 */
using TORMETO.EBTool;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts;
using TORMETO.OutputTools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.H4C00
{
    /// <summary>
    /// Values equal identifiers except Key2Mei. Key2Mei, Juni and Meisho have no entry in
    /// ColumnNames or in the total-row classes.
    /// </summary>
    internal static class CellNames
    {
        /// <summary>
        /// The value carries a _KOTEI suffix, so a search for Key2MeiCell alone still finds it but
        /// Key2Mei does not match the whole value.
        /// </summary>
        public const string Key2Mei = "Key2MeiCell_KOTEI";
        public const string Juni = "Juni";
        public const string Meisho = "Meisho";
        public const string Suryo = "Suryo";
        public const string Uriage = "Uriage";
        public const string KoseiRitsuUriage = "KoseiRitsuUriage";
        public const string UriageRuikei = "UriageRuikei";
        public const string KoseiRitsuUriageRuikei = "KoseiRitsuUriageRuikei";
        public const string Ararieki = "Ararieki";
        public const string KoseiRitsuArarieki = "KoseiRitsuArarieki";
        public const string ArariRuikei = "ArariRuikei";
        public const string KoseiRitsuArariRuikei = "KoseiRitsuArariRuikei";
    }

    internal static class CellTextHeight
    {
        /// <summary>
        /// This const float is copied into readers when they are compiled.
        /// </summary>
        public const float DefCellHeight = 1f;
    }

    /// <summary>
    /// Each value is Col plus the identifier, except Kotei, which holds KoteiColumn.
    /// </summary>
    internal static class ColumnNames
    {
        public const string Kotei = "KoteiColumn";
        public const string Suryo = "ColSuryo";
        public const string Uriage = "ColUriage";
        public const string KoseiRitsuUriage = "ColKoseiRitsuUriage";
        public const string UriageRuikei = "ColUriageRuikei";
        public const string KoseiRitsuUriageRuikei = "ColKoseiRitsuUriageRuikei";
        public const string Ararieki = "ColArarieki";
        public const string KoseiRitsuArarieki = "ColKoseiRitsuArarieki";
        public const string ArariRuikei = "ColArariRuikei";
        public const string KoseiRitsuArariRuikei = "ColKoseiRitsuArariRuikei";
    }

    /// <summary>
    /// This class has the same five values as the FormatRowType classes of H4500, H4600 and H4B00.
    /// As a separate type in this namespace, it changes independently of them.
    /// </summary>
    internal static class FormatRowType
    {
        /// <summary>
        /// The identifier is Nomal but the string it yields is Default.
        /// </summary>
        public const string Nomal = "Default";
        public const string Key2Title = "Key2Title";
        public const string Key2Total = "Key2Total";
        public const string Key1Total = "Key1Total";
        public const string Total = "Total";
    }

    /// <summary>
    /// Each value is KeiRow1 plus the identifier; for example, Suryo holds KeiRow1Suryo.
    /// </summary>
    internal static class KeiRow1CellNames
    {
        public const string Caption = "KeiRow1Caption";
        public const string Suryo = "KeiRow1Suryo";
        public const string Uriage = "KeiRow1Uriage";
        public const string KoseiRitsuUriage = "KeiRow1KoseiRitsuUriage";
        public const string UriageRuikei = "KeiRow1UriageRuikei";
        public const string KoseiRitsuUriageRuikei = "KeiRow1KoseiRitsuUriageRuikei";
        public const string Ararieki = "KeiRow1Ararieki";
        public const string KoseiRitsuArarieki = "KeiRow1KoseiRitsuArarieki";
        public const string ArariRuikei = "KeiRow1ArariRuikei";
        public const string KoseiRitsuArariRuikei = "KeiRow1KoseiRitsuArariRuikei";
    }

    /// <summary>
    /// This class has the same members and pattern as KeiRow1CellNames, with the KeiRow2 prefix.
    /// </summary>
    internal static class KeiRow2CellNames
    {
        public const string Caption = "KeiRow2Caption";
        public const string Suryo = "KeiRow2Suryo";
        public const string Uriage = "KeiRow2Uriage";
        public const string KoseiRitsuUriage = "KeiRow2KoseiRitsuUriage";
        public const string UriageRuikei = "KeiRow2UriageRuikei";
        public const string KoseiRitsuUriageRuikei = "KeiRow2KoseiRitsuUriageRuikei";
        public const string Ararieki = "KeiRow2Ararieki";
        public const string KoseiRitsuArarieki = "KeiRow2KoseiRitsuArarieki";
        public const string ArariRuikei = "KeiRow2ArariRuikei";
        public const string KoseiRitsuArariRuikei = "KeiRow2KoseiRitsuArariRuikei";
    }
}
