/*
 * Lists the first footer row's cell names as full literal strings. Each is a column word followed
 * by "Cell1", such as "KoteiCell1". The words match ColumnNames with its leading "Col" dropped:
 * "ColShiharaisakiKey" pairs with "ShiharaisakiKeyCell1", and "ColTekiyomei" pairs with
 * "TekiyomeiCell1".
 */
namespace TORMETO.Pelrinix.Client.Report.S6500
{
    /// <summary>フッター1行目で使用するセルの名称一式</summary>
    static class FootRow1CellNames
    {
        private const string Prefix = "Cell1";

        /// <summary>工程</summary>
        internal const string Kotei = "KoteiCell1";

        /// <summary>取引区分</summary>
        internal const string Syubetsu = "SyubetsuCell1";

        /// <summary>発生日</summary>
        internal const string Kijitsu = "KijitsuCell1";

        /// <summary>支払日</summary>
        internal const string Shiharaibi = "ShiharaibiCell1";

        /// <summary>取引先注文番号</summary>
        internal const string DenpyoNo = "DenpyoNoCell1";

        /// <summary>仕入先コードと名称2</summary>
        internal const string Shiharaisaki = "ShiharaisakiKeyCell1";

        /// <summary>仕入等金額</summary>
        internal const string ShiharaiGaku = "ShiharaiGakuCell1";

        /// <summary>次数</summary>
        internal const string Number = "NumberCell1";

        /// <summary>商品名</summary>
        internal const string Tekiyo = "TekiyomeiCell1";
    }
}
