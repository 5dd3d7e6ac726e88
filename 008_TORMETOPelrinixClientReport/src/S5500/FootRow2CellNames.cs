/*
 * Second footer cell names, built like FootRow1CellNames but with "Foot2Col", so MibaraiZandaka
 * gives "Foot2ColMibaraiZandaka".
 */
namespace TORMETO.Pelrinix.Client.Report.S5500
{
    static class FootRow2CellNames
    {
        const string ColString = "Foot2Col";

        internal const string Kotei = ColString + "Kotei";
        internal const string SeisanShimekiribi = ColString + "SeisanShimekiribi";
        internal const string ShiharaiYoteibi = ColString + "ShiharaiYoteibi";
        internal const string KurikoshiKingaku = ColString + "KurikoshiKingaku";
        internal const string ZeikomiShire = ColString + "ZeikomiShiredaka";
        internal const string ShiharaiGaku = ColString + "ShiharaiGaku";
        internal const string MibaraiZandaka = ColString + "MibaraiZandaka";
    }
}
