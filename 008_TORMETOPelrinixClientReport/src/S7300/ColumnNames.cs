namespace TORMETO.Pelrinix.Client.Report.S7300
{
    /// <summary>テンプレートの名前と定義名で参照できる各列のリスト</summary>
    static class ColumnNames
    {
        /// <summary>データ行のデフォルト工程列</summary>
        internal const string Kotei = "KoteiColumn";

        /// <summary>数量列</summary>
        internal const string Suryo = "ColSuryo";

        /// <summary>単価列</summary>
        internal const string Tanka = "ColTanka";

        /// <summary>金額(税抜)列</summary>
        internal const string Kingaku = "ColKingaku";

        /// <summary>税率・税種列</summary>
        internal const string ZeiRitsuZeiSyubetsu = "ColZeiRitsuZeiSyubetsu";

        /// <summary>商品経過措置列</summary>
        internal const string HinmeiTransitionalMeasures = "ColHinmeiTransitionalMeasures";

        /// <summary>支払済み列</summary>
        internal const string ShiharaiSumi = "ColShiharaiSumi";

        /// <summary>入数</summary>
        internal const string Irisu = "ColIrisu";

        /// <summary>箱数</summary>
        internal const string Hakosu = "ColHakosu";

        /// <summary>単位</summary>
        internal const string Tani = "ColTani";

        /// <summary>規格</summary>
        internal const string Kikaku = "ColKikaku";

        /// <summary>商品名2</summary>
        internal const string SyohinMei2 = "ColSyohinMei2";

        /// <summary>色</summary>
        internal const string Color = "ColColor";

        /// <summary>サイズ</summary>
        internal const string Size = "ColSize";

        /// <summary>備考</summary>
        internal const string Biko = "ColBiko";

        /// <summary>仕入高</summary>
        internal const string Shiredaka = "ColShiredaka";

        /// <summary>消費税</summary>
        internal const string Syohizei = "ColSyohizei";

        /// <summary>伝票経過措置</summary>
        internal const string DenpyoTransitionalMeasures = "ColDenpyoTransitionalMeasures";

        /// <summary>仕入決済等金額</summary>
        internal const string Shiharaigaku = "ColShiharaiGaku";

        /// <summary>残高</summary>
        internal const string Zandaka = "ColZandaka";
    }
}
