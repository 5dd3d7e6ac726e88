/*
 * Cell names for page footer row 2 of the S3B00 report. They use the same base words as row 1 and
 * CellNames, but end in "Cell2", so the names of the two footer rows never collide.
 */
namespace TORMETO.Pelrinix.Client.Report.S3B00
{
    /// <summary>
    /// ページフッター行２でのセル名
    /// </summary>
    internal static class FootRow2CellNames
    {
        /// <summary>
        /// Appended to each base word, so "Nyukasu" + Suffix gives "NyukasuCell2". Kotei is the
        /// literal "KoteiCell2", which follows the same pattern but is not derived from this
        /// constant.
        /// </summary>
        private const string Suffix = "Cell2";

        //合計：工程
        internal const string Kotei = "KoteiCell2";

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
