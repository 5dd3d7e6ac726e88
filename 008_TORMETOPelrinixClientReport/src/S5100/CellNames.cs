/*
 * Cell names for S5100, each a stem plus "Cell". The stem can differ from the member name: Hinmei
 * gives "TekiyoHinmeiCell".
 */
using TORMETO.Controls.OaPrClCell;

namespace TORMETO.Pelrinix.Client.Report.S5100
{
    static class CellNames
    {
        /// <summary>
        /// Private, and joined to each stem at compile time.
        /// </summary>
        const string Suffix = "Cell";

        internal const string Hizuke = "Hizuke" + Suffix;
        internal const string DenpyoNo = "DenpyoNo" + Suffix;
        internal const string Hinmei = "TekiyoHinmei" + Suffix;
        internal const string Suryo = "Suryo" + Suffix;
        internal const string Tanka = "Tanka" + Suffix;
        internal const string Kingaku = "Kingaku" + Suffix;
        internal const string ZeiRitsu = "ZeiRitsu_KeigenZeiRitsuMark" + Suffix;


    }
}
