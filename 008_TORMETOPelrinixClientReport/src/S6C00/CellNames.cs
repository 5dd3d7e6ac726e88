namespace TORMETO.Pelrinix.Client.Report.S6C00
{
    /// <summary>明細行で使用するコントロール名。</summary>
    static class CellNames
    {
        /// <summary>工程のLoop2Key名。</summary>
        internal const string Shiharaisaki = "Key2MeiCell_KOTEI";

        /// <summary>セルの名称に付加する接尾語</summary>
        private const string Suffix = "Cell";

        /// <summary>二重取り判別</summary>
        internal const string AllShiharaiSumi = "AllShiharaiSumi" + Suffix;

        /// <summary>仕入日。</summary>
        internal const string Shirebi = "Shirebi" + Suffix;

        /// <summary>支払済み。</summary>
        internal const string ShiharaiSumi = "ShiharaiSumi" + Suffix;

        /// <summary>伝票番号。</summary>
        internal const string DenpyoNo = "DenpyoNo" + Suffix;

        /// <summary>商品名。</summary>
        internal const string SyohinMei = "SyohinMei" + Suffix;

        /// <summary>製造日</summary>
        internal const string Seisanbi = "Seisanbi" + Suffix;

        /// <summary>部門コード</summary>
        internal const string BumonCode = "BumonCode" + Suffix;

        /// <summary>担当者コード</summary>
        internal const string TantousyaCode = "TantousyaCode" + Suffix;

        /// <summary>入数。</summary>
        internal const string Irisu = "Irisu" + Suffix;

        /// <summary>箱数。</summary>
        internal const string Hakosu = "Hakosu" + Suffix;

        /// <summary>数量。</summary>
        internal const string Suryo = "Suryo" + Suffix;

        /// <summary>単位。</summary>
        internal const string Tani = "Tani" + Suffix;

        /// <summary>単価。</summary>
        internal const string Tanka = "Tanka" + Suffix;

        /// <summary>入荷金額。</summary>
        internal const string Kingaku = "Kingaku" + Suffix;

        /// <summary>備考。</summary>
        internal const string Biko = "Biko" + Suffix;

        /// <summary>商品名2。</summary>
        internal const string SyohinMei2 = "SyohinMei2" + Suffix;

        /// <summary>規格。</summary>
        internal const string Kikaku = "Kikaku" + Suffix;

        /// <summary>色。</summary>
        internal const string Color = "Color" + Suffix;

        /// <summary>サイズ。</summary>
        internal const string Size = "Size" + Suffix;
    }
}
