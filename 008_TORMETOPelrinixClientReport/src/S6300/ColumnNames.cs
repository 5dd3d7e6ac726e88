/*
 * Column names for S6300: "Col" before the same stems CellNames uses from Syubetsu through
 * ProjectMei, so replacing the leading "Cell" with "Col" maps those cells to columns. Kotei has a
 * column only. Shiharaibi, TaishoSeisanbi, DenpyoNo, ShiharaisakiMei1 and Kamoku have cells only.
 */
namespace TORMETO.Pelrinix.Client.Report.S6300
{
    static class ColumnNames
    {
        const string ColString = "Col";

        internal const string Kotei = ColString + "Kotei";
        internal const string Syubetsu = ColString + "Syubetsu";
        internal const string Shiharaigaku = ColString + "ShiharaiGaku";
        internal const string Genkin = ColString + "Genkin";
        internal const string Kogite = ColString + "Kogite";
        internal const string Furikomi = ColString + "Furikomi";
        internal const string Tegata = ColString + "Tegata";
        internal const string Sosai = ColString + "Sosai";
        internal const string Nebiki = ColString + "Nebiki";
        internal const string Sonota = ColString + "Sonota";
        internal const string Densai = ColString + "Densai";
        internal const string Sentakugai = ColString + "Sentakugai";
        internal const string Gokei = ColString + "Gokei";
        internal const string Tekiyomei = ColString + "Tekiyomei";
        internal const string ProjectCode = ColString + "ProjectCode";
        internal const string ProjectMei = ColString + "ProjectCodeMei";
    }
}
