/*
 * Gives the names of the cells used in detail rows. All but Key2Mei are a field word followed by
 * the private constant "Cell", so Number resolves to "NumberCell". Key2Mei is written out in full
 * as "Key2MeiCell_KOTEI".
 */
namespace TORMETO.Pelrinix.Client.Report.S6500
{
    /// <summary>明細行で使用するセルの名称一覧。</summary>
    static class CellNames
    {
        /// <summary>
        /// Despite its name, this string is appended after the word, not put before it. Note that
        /// Tekiyo becomes "TekiyomeiCell", because its word is "Tekiyomei".
        /// </summary>
        const string Prefix = "Cell";


        /// <summary>工程のLoop2Key名。</summary>
        internal const string Key2Mei = "Key2MeiCell_KOTEI";

        /// <summary>伝票を切り替えた次数。</summary>
        internal const string Number = "Number" + Prefix;

        /// <summary>仕入先コードと名称。</summary>
        internal const string Shiharaisaki = "ShiharaisakiKey" + Prefix;

        /// <summary>取引先注文番号。</summary>
        internal const string DenpyoNo = "DenpyoNo" + Prefix;

        /// <summary>商品名。</summary>
        internal const string Tekiyo = "Tekiyomei" + Prefix;

        /// <summary>取引区分。</summary>
        internal const string Syubetsu = "Syubetsu" + Prefix;

        /// <summary>入出庫日。</summary>
        internal const string Kijitsu = "Kijitsu" + Prefix;

        /// <summary>支払日</summary>
        internal const string Shiharaibi = "Shiharaibi" + Prefix;

        /// <summary>収支金額。</summary>
        internal const string ShiharaiGaku = "ShiharaiGaku" + Prefix;
    }
}
