namespace TORMETO.Pelrinix.Client.Report.S6C00
{
    /// <summary>フッター1行目で使用するセルの名称一式。</summary>
    static class FootRow1CellNames
    {
        /// <summary>セルの名称に付加する接尾語</summary>
        private const string Suffix = "Cell1";

        /// <summary>工程</summary>
        internal const string Kotei = "KoteiCell1";

        /// <summary>製造日</summary>
        internal const string Seisanbi = "SeisanbiCell1";

        /// <summary>部門コード</summary>
        internal const string BumonCode = "BumonCodeCell1";

        /// <summary>担当者コード</summary>
        internal const string TantousyaCode = "TantousyaCodeCell1";

        /// <summary>入数。</summary>
        internal const string Irisu = "IrisuCell1";

        /// <summary>箱数。</summary>
        internal const string Hakosu = "HakosuCell1";

        /// <summary>数量。</summary>
        internal const string Suryo = "SuryoCell1";

        /// <summary>単位。</summary>
        internal const string Tani = "TaniCell1";

        /// <summary>単価。</summary>
        internal const string Tanka = "TankaCell1";

        /// <summary>入荷金額。</summary>
        internal const string Kingaku = "KingakuCell1";

        /// <summary>備考。</summary>
        internal const string Biko = "BikoCell1";

        /// <summary>商品名2。</summary>
        internal const string SyohinMei2 = "SyohinMei2Cell1";

        /// <summary>規格。</summary>
        internal const string Kikaku = "KikakuCell1";

        /// <summary>色。</summary>
        internal const string Color = "ColorCell1";

        /// <summary>サイズ。</summary>
        internal const string Size = "SizeCell1";
    }
}
