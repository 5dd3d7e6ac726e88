/*
 * Names the second footer row cells of S5200 with the suffix "Cell2", so DenpyoMaisu gives
 * "DenpyoMaisuCell2". Its members equal those of FootRow1CellNames. Each stem equals the stem of
 * the same member in CellNames, so a detail cell maps to its second footer cell by replacing
 * "Cell" with "Cell2".
 */
using TORMETO.Controls.OaPrClCell;

namespace TORMETO.Pelrinix.Client.Report.S5200
{
    internal static class FootRow2CellNames
    {
        private const string Suffix = "Cell2";

        internal const string Shiharaisaki = "ShiharaisakiKey" + Suffix;
        internal const string Seisanbi = "Seisanbi" + Suffix;
        internal const string ZengetsuZandaka = "ZengetsuZandaka" + Suffix;
        internal const string ShiharaiGaku = "ShiharaiGaku" + Suffix;
        internal const string ShiharaiChoseigaku = "ShiharaiChoseigaku" + Suffix;
        internal const string KurikoshiKingaku = "KurikoshiKingaku" + Suffix;
        internal const string Shiredaka = "Shiredaka" + Suffix;
        internal const string Syohizei = "Syohizei" + Suffix;
        internal const string ZeikomiShiredaka = "ZeikomiShiredaka" + Suffix;
        internal const string UchiSyohizei = "UchiSyohizei" + Suffix;
        internal const string SashihikiZandaka = "SashihikiZandaka" + Suffix;
        internal const string ZandakaChosei = "ZandakaChosei" + Suffix;
        internal const string ShiharaiYoteibi = "ShiharaiYoteibi" + Suffix;
        internal const string ShiharaiHoho = "ShiharaiHoho" + Suffix;
        internal const string DenpyoMaisu = "DenpyoMaisu" + Suffix;
        internal const string SyohizeiChoseigaku = "SyohizeiChoseigaku" + Suffix;

    }
}
