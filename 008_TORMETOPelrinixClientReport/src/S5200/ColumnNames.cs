/*
 * Names the S5200 columns as "Col" followed by a stem, matching CellNames member for member. The
 * stems agree with CellNames except for ZeiRitsu: its column is "ColZeiRitsu_KeigenZeiRitsuMark"
 * while its cell is "ZeiRitsuCell". A column name therefore cannot always be derived from a cell
 * name by swapping prefix and suffix.
 */
namespace TORMETO.Pelrinix.Client.Report.S5200
{
    internal static class ColumnNames
    {
        /// <summary>
        /// Private, used only to build the values below.
        /// </summary>
        private const string Prefix = "Col";

        internal const string Shiharaisaki = Prefix + "ShiharaisakiKey";
        internal const string Seisanbi = Prefix + "Seisanbi";
        internal const string ZengetsuZandaka = Prefix + "ZengetsuZandaka";
        internal const string ShiharaiGaku = Prefix + "ShiharaiGaku";
        internal const string ShiharaiChoseigaku = Prefix + "ShiharaiChoseigaku";
        internal const string KurikoshiKingaku = Prefix + "KurikoshiKingaku";
        internal const string ZeiRitsu = Prefix + "ZeiRitsu_KeigenZeiRitsuMark";
        internal const string Shiredaka = Prefix + "Shiredaka";
        internal const string Syohizei = Prefix + "Syohizei";
        internal const string ZeikomiShiredaka = Prefix + "ZeikomiShiredaka";
        internal const string UchiSyohizei = Prefix + "UchiSyohizei";
        internal const string SashihikiZandaka = Prefix + "SashihikiZandaka";
        internal const string ZandakaChosei = Prefix + "ZandakaChosei";
        internal const string ShiharaiYoteibi = Prefix + "ShiharaiYoteibi";
        internal const string ShiharaiHoho = Prefix + "ShiharaiHoho";
        internal const string DenpyoMaisu = Prefix + "DenpyoMaisu";
        internal const string SyohizeiChoseigaku = Prefix + "SyohizeiChoseigaku";
    }
}
