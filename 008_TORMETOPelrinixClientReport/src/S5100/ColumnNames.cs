/*
 * Column names for S5100: "Col" before the same seven stems as CellNames, so Hizuke pairs
 * "ColHizuke" with "HizukeCell".
 */
namespace TORMETO.Pelrinix.Client.Report.S5100
{
    static class ColumnNames
    {
        const string Prefix = "Col";

        internal const string Hizuke = Prefix + "Hizuke";
        internal const string DenpyoNo = Prefix + "DenpyoNo";
        internal const string Hinmei = Prefix + "TekiyoHinmei";
        internal const string Suryo = Prefix + "Suryo";
        internal const string Tanka = Prefix + "Tanka";
        internal const string Kingaku = Prefix + "Kingaku";
        internal const string ZeiRitsu = Prefix + "ZeiRitsu_KeigenZeiRitsuMark";
    }
}
