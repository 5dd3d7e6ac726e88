namespace TORMETO.Pelrinix.Client.Report.S6500
{
    /// <summary>列の名称一覧。</summary>
    static class ColumnNames
    {
        /// <summary>工程。</summary>
        internal const string Kotei = "ColKotei";

        /// <summary>取引区分。</summary>
        internal const string Syubetsu = "ColSyubetsu";

        /// <summary>発生日。</summary>
        internal const string Kijitsu = "ColKijitsu";

        /// <summary>支払日。</summary>
        internal const string Shiharaibi = "ColShiharaibi";

        /// <summary>取引先注文番号。</summary>
        internal const string DenpyoNo = "ColDenpyoNo";

        /// <summary>仕入先コードと仕入先名称</summary>
        internal const string Shiharaisaki = "ColShiharaisakiKey";

        /// <summary>仕入等金額。</summary>
        internal const string ShiharaiGaku = "ColShiharaiGaku";

        /// <summary>次数。</summary>
        internal const string Number = "ColNumber";

        /// <summary>商品名。</summary>
        internal const string Tekiyo = "ColTekiyomei";
    }
}
