namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 期限切れ在庫一覧表（SAB00）の並びの出力項目・レイアウトでの呼び名です（BESAB00Condition.Order と比べます）。
    /// </summary>
    public static partial class OrderType
    {
        /// <summary>倉庫別・商品順</summary>
        public const KomokuID SloOnjitu = KomokuID.TanaKey;
        /// <summary>商品別・倉庫順</summary>
        public const KomokuID SloJitu = KomokuID.SyohinKey;
    }
}
