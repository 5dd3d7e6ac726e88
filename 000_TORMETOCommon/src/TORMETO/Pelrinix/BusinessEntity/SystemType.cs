namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 商品を使うシステムの区分です（売上専用の商品は在庫の照会で入力できません）。
    /// </summary>
    public enum SystemType
    {
        /// <summary>売上・仕入で共通</summary>
        Kyotsu = 0,
        /// <summary>売上専用</summary>
        Uriage = 1,
        /// <summary>売上専用（別名）</summary>
        SJ = Uriage,
    }
}
