/*
 * Names the S5200 detail cells. Each value is a stem followed by the private Suffix "Cell", joined
 * at compile time, so Seisanbi gives "SeisanbiCell". The stem usually equals the member name, but
 * Shiharaisaki uses "ShiharaisakiKey". FootRow1CellNames and FootRow2CellNames build on these
 * stems with "Cell1" and "Cell2" and have no ZeiRitsu member.
 */
using TORMETO.Controls.OaPrClCell;

namespace TORMETO.Pelrinix.Client.Report.S5200
{
    internal static class CellNames
    {
        private const string Suffix = "Cell";

        internal const string Shiharaisaki = "ShiharaisakiKey" + Suffix;
        internal const string Seisanbi = "Seisanbi" + Suffix;
        internal const string ZengetsuZandaka = "ZengetsuZandaka" + Suffix;
        internal const string ShiharaiGaku = "ShiharaiGaku" + Suffix;
        internal const string ShiharaiChoseigaku = "ShiharaiChoseigaku" + Suffix;
        internal const string KurikoshiKingaku = "KurikoshiKingaku" + Suffix;
        /// <summary>
        /// Has no footer counterpart. Its column in ColumnNames uses a longer stem.
        /// </summary>
        internal const string ZeiRitsu = "ZeiRitsu" + Suffix;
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
