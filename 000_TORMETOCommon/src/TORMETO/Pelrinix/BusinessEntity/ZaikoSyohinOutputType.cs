namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 在庫の帳票に出す商品です（条件画面の並びと同じ順）。
    /// </summary>
    public enum ZaikoSyohinOutputType
    {
        /// <summary>登録商品すべて</summary>
        Subete,
        /// <summary>在庫有り商品</summary>
        ZaikoAri,
        /// <summary>現品有り商品</summary>
        GenpinAri,
        /// <summary>期間内入出荷有り商品</summary>
        NyuSyukaAri,
    }
}
