namespace TORMETO.Pelrinix.Client.Report.SAB00
{
    using TORMETO.Pelrinix.BusinessEntity;

    /// <summary>
    /// 期限切れ在庫一覧表の並びの画面での呼び名です（BESAB00Condition.Order と比べます）。
    /// </summary>
    internal static class LIST_ORDER
    {
        /// <summary>倉庫別・商品順</summary>
        public const KomokuID SokoOrder = KomokuID.TanaKey;
        /// <summary>商品別・倉庫順</summary>
        public const KomokuID ShohinOrder = KomokuID.SyohinKey;
    }

    /// <summary>
    /// 期限切れ在庫一覧表の並びの印刷での呼び名です（BESAB00Condition.Order と比べます）。
    /// </summary>
    internal static class CalcOrderType
    {
        /// <summary>倉庫別・商品順</summary>
        public const KomokuID Soko = LIST_ORDER.SokoOrder;
        /// <summary>商品別・倉庫順</summary>
        public const KomokuID Shohin = LIST_ORDER.ShohinOrder;
    }
}
