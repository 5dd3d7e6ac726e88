/*
 * Payment detail cell names. The seven literals are identical to those of S5100 CellNames: a stem
 * plus "Cell".
 */
using TORMETO.Controls.OaPrClCell;

namespace TORMETO.Pelrinix.Client.Report.S5200
{
    internal static class ShiharaiCellNames
    {
        private const string Suffix = "Cell";

        internal const string Hizuke = "Hizuke" + Suffix;
        internal const string DenpyoNo = "DenpyoNo" + Suffix;
        internal const string Hinmei = "TekiyoHinmei" + Suffix;
        internal const string Suryo = "Suryo" + Suffix;
        internal const string Tanka = "Tanka" + Suffix;
        internal const string Kingaku = "Kingaku" + Suffix;
        internal const string ZeiRitsu = "ZeiRitsu_KeigenZeiRitsuMark" + Suffix;
    }
}
