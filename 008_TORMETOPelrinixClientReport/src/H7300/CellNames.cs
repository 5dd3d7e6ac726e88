namespace TORMETO.Pelrinix.Client.Report.H7300
{
    /// <summary>
    /// セルの名称を保持します。
    /// </summary>
    internal static class CellNames
    {
        #region 請求残高一覧表
        /// <summary>納入先名称</summary>
        internal const string NonyusakiMei = "Key2MeiCell_KOTEI";
        /// <summary>日付</summary>
        internal const string Hizuke = "HizukeRaikan";
        /// <summary>伝票No</summary>
        internal const string DenpyoNo = "DenpyoNo";
        /// <summary>商品名</summary>
        internal const string Meisyo = "MeisyoCell";
        /// <summary>数量</summary>
        internal const string Suryo = "Suryo";
        /// <summary>単価</summary>
        internal const string Tanka = "Tanka";
        /// <summary>金額</summary>
        internal const string Kingaku = "Kingaku";
        /// <summary>税率消費税区分</summary>
        internal const string ZeiRitsuZeiSyubetsu = "ZeiRitsuZeiSyubetsu";
        /// <summary>入金済</summary>
        internal const string NyukinSumi = "NyukinSumi";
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
        /// <summary>売上高</summary>
        internal const string Uriagedaka = "Uriagedaka";
        /// <summary>消費税</summary>
        internal const string Syohizei = "Syohizei";
        /// <summary>入金額</summary>
        internal const string Nyukingaku = "NyukinGaku";
        /// <summary>繰越残高・残高</summary>
        internal const string Zandaka = "Zandaka";
        #endregion
    }
}
