/*
 * Names the S6300 cells with "Cell" in front of a stem, so Genkin gives "CellGenkin". Stems mostly
 * equal member names, but Shiharaigaku uses "ShiharaiGaku" with a capital G and ProjectMei uses
 * "ProjectCodeMei". Key2Mei is the one unprefixed literal and the one public member. The others
 * are internal, and the internal class limits all of them to the assembly.
 */
namespace TORMETO.Pelrinix.Client.Report.S6300
{
    static class CellNames
    {
        const string CellString = "Cell";

        public const string Key2Mei = "Key2MeiCell_KOTEI";

        internal const string Shiharaibi = CellString + "Shiharaibi";
        internal const string TaishoSeisanbi = CellString + "TaishoSeisanbi";
        internal const string DenpyoNo = CellString + "DenpyoNo";
        internal const string ShiharaisakiMei1 = CellString + "ShiharaisakiMei1";
        internal const string Kamoku = CellString + "Kamoku";
        internal const string Syubetsu = CellString + "Syubetsu";
        internal const string Shiharaigaku = CellString + "ShiharaiGaku";
        internal const string Genkin = CellString + "Genkin";
        internal const string Kogite = CellString + "Kogite";
        internal const string Furikomi = CellString + "Furikomi";
        internal const string Tegata = CellString + "Tegata";
        internal const string Sosai = CellString + "Sosai";
        internal const string Nebiki = CellString + "Nebiki";
        internal const string Sonota = CellString + "Sonota";
        internal const string Densai = CellString + "Densai";
        internal const string Sentakugai = CellString + "Sentakugai";
        internal const string Gokei = CellString + "Gokei";
        internal const string Tekiyomei = CellString + "Tekiyomei";
        internal const string ProjectCode = CellString + "ProjectCode";
        internal const string ProjectMei = CellString + "ProjectCodeMei";
    }
}
