/*
 * Cell names for page footer row 1 of the S3B00 report. The base words match those in CellNames,
 * but each one ends in "Cell1" rather than "Cell", which gives every footer cell a name distinct
 * from its detail-row counterpart.
 */
namespace TORMETO.Pelrinix.Client.Report.S3B00
{
    /// <summary>
    /// ページフッター行１でのセル名
    /// </summary>
    internal static class FootRow1CellNames
    {
        /// <summary>
        /// Appended to each base word, so "HachuZansu" + Suffix gives "HachuZansuCell1". Kotei is
        /// written out as "KoteiCell1" and keeps that value if this suffix changes.
        /// </summary>
        private const string Suffix = "Cell1";

        //キー２
        internal const string Kotei = "KoteiCell1";

        //手配書情報
        internal const string TehaiNo = "TehaiNo" + Suffix;
        internal const string SeihinMei = "SeihinMei" + Suffix;
        internal const string Edaban = "Edaban" + Suffix;
        internal const string TehaiNo_ChumonNo = "TehaiNo_ChumonNo" + Suffix;
        internal const string Tehaibi_Noki = "Tehaibi_Noki" + Suffix;

        //注文書情報
        internal const string ShizaiMei = "ShizaiMei" + Suffix;
        internal const string Tehaibi_Hachubi = "Tehaibi_Hachubi" + Suffix;
        internal const string ShizaiNoki = "ShizaiNoki" + Suffix;

        //明細
        internal const string SokoCode = "SokoCode" + Suffix;
        internal const string Hitsuyosu = "Hitsuyosu" + Suffix;
        internal const string Tani = "Tani" + Suffix;
        internal const string Hikiatesu = "Hikiatesu" + Suffix;
        internal const string Hachusu = "Hachusu" + Suffix;
        internal const string HachuTanka = "HachuTanka" + Suffix;
        internal const string HachuKingaku = "HachuKingaku" + Suffix;
        internal const string Nyukasu = "Nyukasu" + Suffix;
        internal const string HachuZansu = "HachuZansu" + Suffix;
    }
}
