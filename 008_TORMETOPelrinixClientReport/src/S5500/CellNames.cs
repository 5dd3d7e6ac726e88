/*
 * Cell names for S5500 put "Cell" in front, so ShiharaiGaku gives "CellShiharaiGaku" and
 * ZeikomiShire gives "CellZeikomiShiredaka".
 */
namespace TORMETO.Pelrinix.Client.Report.S5500
{
    static class CellNames
    {
        const string CellString = "Cell";

        /// <summary>
        /// Written out in full without the prefix, unlike the rest.
        /// </summary>
        internal const string Key2Mei = "Key2MeiCell_KOTEI";

        internal const string ShiharaisakiCode = CellString + "ShiharaisakiCode";
        internal const string SeisanShimekiribi = CellString + "SeisanShimekiribi";
        internal const string ShiharaiYoteibi = CellString + "ShiharaiYoteibi";
        internal const string KurikoshiKingaku = CellString + "KurikoshiKingaku";
        internal const string ZeikomiShire = CellString + "ZeikomiShiredaka";
        internal const string ShiharaiGaku = CellString + "ShiharaiGaku";
        internal const string MibaraiZandaka = CellString + "MibaraiZandaka";
    }
}
