/*
 * First footer cell names: "Foot1Col" before the column stems, with Kotei in place of
 * ShiharaisakiCode, for example "Foot1ColKotei".
 */
namespace TORMETO.Pelrinix.Client.Report.S5500
{
    static class FootRow1CellNames
    {
        /// <summary>
        /// Private prefix. The members list the same stems as FootRow2CellNames.
        /// </summary>
        const string ColString = "Foot1Col";

        internal const string Kotei = ColString + "Kotei";
        internal const string SeisanShimekiribi = ColString + "SeisanShimekiribi";
        internal const string ShiharaiYoteibi = ColString + "ShiharaiYoteibi";
        internal const string KurikoshiKingaku = ColString + "KurikoshiKingaku";
        internal const string ZeikomiShire = ColString + "ZeikomiShiredaka";
        internal const string ShiharaiGaku = ColString + "ShiharaiGaku";
        internal const string MibaraiZandaka = ColString + "MibaraiZandaka";
    }
}
