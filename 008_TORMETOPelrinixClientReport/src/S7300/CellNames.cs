namespace TORMETO.Pelrinix.Client.Report.S7300
{
    /// <summary>明細行で使用するコントロール名</summary>
    static class CellNames
    {
        /// <summary>工程のLoop2Key名</summary>
        internal const string NyukasakiMei = "Key2MeiCell_KOTEI";

        /// <summary>日付</summary>
        internal const string Hizuke = "HizukeRaikan";

        /// <summary>伝票番号</summary>
        internal const string DenpyoNo = "DenpyoNo";

        /// <summary>摘要</summary>
        internal const string Meisyo = "MeisyoCell";

        /// <summary>数量</summary>
        internal const string Suryo = "Suryo";

        /// <summary>単価</summary>
        internal const string Tanka = "Tanka";

        /// <summary>金額(税抜)</summary>
        internal const string Kingaku = "Kingaku";

        /// <summary>税率・税種別</summary>
        internal const string ZeiRitsuZeiSyubetsu = "ZeiRitsuZeiSyubetsu";

        /// <summary>支払済み</summary>
        internal const string ShiharaiSumi = "ShiharaiSumi";

        /// <summary>入数</summary>
        internal const string Irisu = "Irisu";
        
        /// <summary>箱数</summary>
        internal const string Hakosu = "Hakosu";
        
        /// <summary>単位</summary>
        internal const string Tani = "Tani";
        
        /// <summary>商品名2</summary>
        internal const string SyohinMei2 = "SyohinMei2";
        
        /// <summary>規格</summary>
        internal const string Kikaku = "Kikaku";
        
        /// <summary>色</summary>
        internal const string Color = "Color";
        
        /// <summary>サイズ</summary>
        internal const string Size = "Size";
        
        /// <summary>備考</summary>
        internal const string Biko = "Biko";
        
        /// <summary>仕入高</summary>
        internal const string Shiredaka = "Shiredaka";
        
        /// <summary>消費税</summary>
        internal const string Syohizei = "Syohizei";
        
        /// <summary>仕入決済等金額</summary>
        internal const string Shiharaigaku = "ShiharaiGaku";

        /// <summary>伝票経過措置 </summary>
        internal const string DenpyoTransitionalMeasures = "DenpyoTransitionalMeasures";

        /// <summary>品目経過措置</summary>
        internal const string HinmeiTransitionalMeasures = "HinmeiTransitionalMeasures";

        /// <summary>残高</summary>
        internal const string Zandaka = "Zandaka";
    }
}
