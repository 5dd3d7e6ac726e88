/*
 * Three footer cell names, each a field word plus "FootCell", such as "SaikenKingakuFootCell".
 */
namespace TORMETO.Pelrinix.Client.Report.S6800
{
    static class FootRowCellNames
    {
        internal const string Kotei = "KoteiFootCell";

        internal const string SaikenKingaku = "SaikenKingakuFootCell";

        internal const string ShiharaiKijitsu = "ShiharaiKijitsuFootCell";
    }
}
