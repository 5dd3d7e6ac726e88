/*
 * Names the footer cells of two rows. FootRow1CellNames ends each word with "FootCell" and
 * FootRow2CellNames ends it with "FootCell2", so Gokei becomes "GokeiFootCell" and
 * "GokeiFootCell2". Each class holds Kotei and the five fields from FurikomiKingaku through
 * Sonota.
 */
namespace TORMETO.Pelrinix.Client.Report.S6700
{
    static class FootRow1CellNames
    {
        internal const string Kotei = "KoteiFootCell";

        internal const string FurikomiKingaku = "FurikomiKingakuFootCell";

        internal const string Tesuryo = "TesuryoFootCell";

        internal const string Gokei = "GokeiFootCell";

        internal const string Furikomi = "FurikomiFootCell";

        internal const string Sonota = "SonotaFootCell";

    }

    static class FootRow2CellNames
    {
        internal const string Kotei = "KoteiFootCell2";

        internal const string FurikomiKingaku = "FurikomiKingakuFootCell2";

        internal const string Tesuryo = "TesuryoFootCell2";

        internal const string Gokei = "GokeiFootCell2";

        internal const string Furikomi = "FurikomiFootCell2";

        internal const string Sonota = "SonotaFootCell2";

    }
}
