namespace TORMETO.Pelrinix.Client.Report.SA400
{
    using TORMETO.Pelrinix.BusinessEntity;

    /// <summary>
    /// 商品別・在庫一覧表の並びの画面での呼び名です（BESA400Condition.Order と比べます）。
    /// </summary>
    internal static class Order
    {
        /// <summary>倉庫順（倉庫別・商品順）</summary>
        public const KomokuID Soko = KomokuID.Key137;
        /// <summary>分類順（商品・分類別・倉庫順）</summary>
        public const KomokuID Bunrui = KomokuID.Key138;
    }
}
