/*
 * Column names for S5500: "Col" in front of the same stems as CellNames, so a cell name becomes
 * its column by replacing the leading "Cell" with "Col".
 */
namespace TORMETO.Pelrinix.Client.Report.S5500
{
    static class ColumnNames
    {
        const string ColString = "Col";

        internal const string ShiharaisakiCode = ColString + "ShiharaisakiCode";
        internal const string SeisanShimekiribi = ColString + "SeisanShimekiribi";
        internal const string ShiharaiYoteibi = ColString + "ShiharaiYoteibi";
        internal const string KurikoshiKingaku = ColString + "KurikoshiKingaku";
        internal const string ZeikomiShire = ColString + "ZeikomiShiredaka";
        internal const string ShiharaiGaku = ColString + "ShiharaiGaku";
        internal const string MibaraiZandaka = ColString + "MibaraiZandaka";
    }
}
