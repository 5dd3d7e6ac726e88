namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 商品別・在庫一覧表の並びの印刷での呼び名（在庫＝倉庫別・商品順、作業＝商品別・倉庫順）です。
    /// </summary>
    public static class PelrinixOrderType
    {
        /// <summary>倉庫別・商品順</summary>
        public const KomokuID Zaiko = KomokuID.Key137;
        /// <summary>商品（分類）別・倉庫順</summary>
        public const KomokuID Sagyo = KomokuID.Key138;
    }
}
