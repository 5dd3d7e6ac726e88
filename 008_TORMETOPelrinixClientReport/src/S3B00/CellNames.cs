/*
 * Cell names for the detail rows of the S3B00 report, kept as string constants and grouped into
 * key 2, arrangement-sheet info, order-sheet info and detail fields. Each name except Key2Mei is a
 * base word joined to Suffix at compile time.
 */
namespace TORMETO.Pelrinix.Client.Report.S3B00
{
    /// <summary>
    /// 出力帳票のセル名前
    /// </summary>
    internal static class CellNames
    {
        /// <summary>
        /// Appended to each base word, so "Tani" + Suffix gives "TaniCell". Key2Mei is written out
        /// in full and does not change if this value changes.
        /// </summary>
        private const string Suffix = "Cell";
        //キー２
        internal const string Key2Mei = "Key2MeiCell_KOTEI";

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
