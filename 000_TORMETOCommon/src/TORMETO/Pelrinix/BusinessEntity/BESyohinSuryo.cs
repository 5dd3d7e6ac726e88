namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 商品の数量の決まりです。
    /// </summary>
    public static class BESyohinSuryo
    {
        /// <summary>数量の小数桁の区分</summary>
        public static class Kubun
        {
            /// <summary>消費税だけの行（数量を持たず、桁数の設定がありません）</summary>
            public const int ShohizeiOnly = -1;
        }
    }
}
