namespace TORMETO.Pelrinix.Client.Report.S6C00
{
    /// <summary>フッター2行目で使用するコントロール名。</summary>
    static class FootRow2CellNames
    {
        /// <summary>セルの名称に付加する接尾語</summary>
        private const string Suffix = "Cell2";

        /// <summary>工程</summary>
        internal const string Kotei = "KoteiCell2";

        /// <summary>製造日</summary>
        internal const string Seisanbi = "SeisanbiCell2";

        /// <summary>部門コード</summary>
        internal const string BumonCode = "BumonCodeCell2";

        /// <summary>担当者コード</summary>
        internal const string TantousyaCode = "TantousyaCodeCell2";

        /// <summary>入数。</summary>
        internal const string Irisu = "IrisuCell2";

        /// <summary>箱数。</summary>
        internal const string Hakosu = "HakosuCell2";

        /// <summary>数量。</summary>
        internal const string Suryo = "SuryoCell2";

        /// <summary>単位。</summary>
        internal const string Tani = "TaniCell2";

        /// <summary>単価。</summary>
        internal const string Tanka = "TankaCell2";

        /// <summary>入荷金額。</summary>
        internal const string Kingaku = "KingakuCell2";

        /// <summary>備考。</summary>
        internal const string Biko = "BikoCell2";

        /// <summary>商品名2。</summary>
        internal const string SyohinMei2 = "SyohinMei2Cell2";

        /// <summary>規格。</summary>
        internal const string Kikaku = "KikakuCell2";

        /// <summary>色。</summary>
        internal const string Color = "ColorCell2";

        /// <summary>サイズ。</summary>
        internal const string Size = "SizeCell2";
    }
}
