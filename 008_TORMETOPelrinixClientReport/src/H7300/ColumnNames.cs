namespace TORMETO.Pelrinix.Client.Report.H7300
{
    /// <summary>
    /// カラムの名称を保持します。
    /// </summary>
    internal static class ColumnNames
    {
        #region 請求残高一覧表
        /// <summary>空白・列</summary>
        internal const string Kotei = "KoteiColumn";
        /// <summary>数量</summary>
        internal const string Suryo = "ColSuryo";
        /// <summary>単価</summary>
        internal const string Tanka = "ColTanka";
        /// <summary>金額</summary>
        internal const string Kingaku = "ColKingaku";
        /// <summary>税率消費税区分</summary>
        internal const string ZeiRitsuZeiSyubetsu = "ColZeiRitsuZeiSyubetsu";
        /// <summary>入金済</summary>
        internal const string NyukinSumi = "ColNyukinSumi";
        /// <summary>入数</summary>
        internal const string Irisu = "ColIrisu";
        /// <summary>箱数</summary>
        internal const string Hakosu = "ColHakosu";
        /// <summary>単位</summary>
        internal const string Tani = "ColTani";
        /// <summary>商品名２</summary>
        internal const string SyohinMei2 = "ColSyohinMei2";
        /// <summary>規格</summary>
        internal const string Kikaku = "ColKikaku";
        /// <summary>色</summary>
        internal const string Color = "ColColor";
        /// <summary>サイズ</summary>
        internal const string Size = "ColSize";
        /// <summary>備考</summary>
        internal const string Biko = "ColBiko";
        /// <summary>売上高</summary>
        internal const string Uriagedaka = "ColUriagedaka";
        /// <summary>消費税</summary>
        internal const string Syohizei = "ColSyohizei";
        /// <summary>入金額</summary>
        internal const string Nyukingaku = "ColNyukinGaku";
        /// <summary>繰越残高・残高</summary>
        internal const string Zandaka = "ColZandaka";
        #endregion
    }
}
