namespace TORMETO.Pelrinix.Client.Report.S6C00
{
    /// <summary>列の名称一覧。</summary>
    static class ColumnNames
    {
        /// <summary>工程。</summary>
        internal const string Kotei = "ColKotei";

        /// <summary>製造日。</summary>
        internal const string Seisanbi = "ColSeisanbi";

        /// <summary>部門コード。</summary>
        internal const string BumonCode = "ColBumonCode";

        /// <summary>担当者コード。</summary>
        internal const string TantousyaCode = "ColTantousyaCode";

        /// <summary>入数。</summary>
        internal const string Irisu = "ColIrisu";

        /// <summary>箱数。</summary>
        internal const string Hakosu = "ColHakosu";

        /// <summary>数量。</summary>
        internal const string Suryo = "ColSuryo";

        /// <summary>単位。</summary>
        internal const string Tani = "ColTani";

        /// <summary>単価。</summary>
        internal const string Tanka = "ColTanka";

        /// <summary>入荷金額。</summary>
        internal const string Kingaku = "ColKingaku";

        /// <summary>備考。</summary>
        internal const string Biko = "ColBiko";

        /// <summary>商品名2。</summary>
        internal const string SyohinMei2 = "ColSyohinMei2";

        /// <summary>規格。</summary>
        internal const string Kikaku = "ColKikaku";

        /// <summary>色。</summary>
        internal const string Color = "ColColor";

        /// <summary>サイズ。</summary>
        internal const string Size = "ColSize";
    }
}
