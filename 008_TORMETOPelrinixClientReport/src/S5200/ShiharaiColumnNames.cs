/*
 * Payment detail column names, identical to S5100 ColumnNames: "Col" before each stem, for example
 * "ColTekiyoHinmei" for Hinmei.
 */
namespace TORMETO.Pelrinix.Client.Report.S5200
{
    internal static class ShiharaiColumnNames
    {
        private const string Prefix = "Col";

        internal const string Hizuke = Prefix + "Hizuke";
        internal const string DenpyoNo = Prefix + "DenpyoNo";
        internal const string Hinmei = Prefix + "TekiyoHinmei";
        internal const string Suryo = Prefix + "Suryo";
        internal const string Tanka = Prefix + "Tanka";
        internal const string Kingaku = Prefix + "Kingaku";
        internal const string ZeiRitsu = Prefix + "ZeiRitsu_KeigenZeiRitsuMark";

    }
}
