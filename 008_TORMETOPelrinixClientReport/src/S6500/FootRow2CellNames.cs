/*
 * Lists the second footer row's cell names. They use the same nine words as FootRow1CellNames but
 * end in "Cell2" instead of "Cell1", so one field gives "NumberCell1" in the first footer row and
 * "NumberCell2" here.
 */
namespace TORMETO.Pelrinix.Client.Report.S6500
{
    /// <summary>フッター2行目で使用するセルの名称一式</summary>
    static class FootRow2CellNames
    {
        private const string Prefix = "Cell2";

        /// <summary>工程</summary>
        internal const string Kotei = "KoteiCell2";

        /// <summary>取引区分</summary>
        internal const string Syubetsu = "SyubetsuCell2";

        /// <summary>発生日</summary>
        internal const string Kijitsu = "KijitsuCell2";

        /// <summary>支払日</summary>
        internal const string Shiharaibi = "ShiharaibiCell2";

        /// <summary>取引先注文番号</summary>
        internal const string DenpyoNo = "DenpyoNoCell2";

        /// <summary>仕入先コードと名称2</summary>
        internal const string Shiharaisaki = "ShiharaisakiKeyCell2";

        /// <summary>仕入等金額</summary>
        internal const string ShiharaiGaku = "ShiharaiGakuCell2";

        /// <summary>次数</summary>
        internal const string Number = "NumberCell2";

        /// <summary>商品名</summary>
        internal const string Tekiyo = "TekiyomeiCell2";
    }
}
