/*
 * Names the first footer row cells of S5200 as a stem plus the private Suffix "Cell1", so Seisanbi
 * gives "SeisanbiCell1". The members are those of CellNames without ZeiRitsu, sixteen in all.
 * Member name and stem are not always the same text (Shiharaisaki uses "ShiharaisakiKey", for
 * instance), so compare literals when matching layout names.
 */
using TORMETO.Controls.OaPrClCell;

namespace TORMETO.Pelrinix.Client.Report.S5200
{
    internal static class FootRow1CellNames
    {
        private const string Suffix = "Cell1";

        internal const string Shiharaisaki = "ShiharaisakiKey" + Suffix;
        internal const string Seisanbi = "Seisanbi" + Suffix;
        internal const string ZengetsuZandaka = "ZengetsuZandaka" + Suffix;
        internal const string ShiharaiGaku = "ShiharaiGaku" + Suffix;
        internal const string ShiharaiChoseigaku = "ShiharaiChoseigaku" + Suffix;
        internal const string KurikoshiKingaku = "KurikoshiKingaku" + Suffix;
        internal const string Shiredaka = "ZeikomiShiredaka" + Suffix;
        internal const string Syohizei = "Syohizei" + Suffix;
        internal const string ZeikomiShiredaka = "Shiredaka" + Suffix;
        internal const string UchiSyohizei = "UchiSyohizei" + Suffix;
        internal const string SashihikiZandaka = "SashihikiZandaka" + Suffix;
        internal const string ZandakaChosei = "ZandakaChosei" + Suffix;
        internal const string ShiharaiYoteibi = "ShiharaiYoteibi" + Suffix;
        internal const string ShiharaiHoho = "ShiharaiHoho" + Suffix;
        internal const string DenpyoMaisu = "DenpyoMaisu" + Suffix;
        internal const string SyohizeiChoseigaku = "SyohizeiChoseigaku" + Suffix;

    }
}
