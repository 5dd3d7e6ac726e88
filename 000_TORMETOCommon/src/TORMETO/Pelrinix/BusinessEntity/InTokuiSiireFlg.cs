namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 得意先・仕入先をどの先で集計するか（取引集計表）。
    /// </summary>
    public enum InTokuiSiireFlg
    {
        /// <summary>売上先／仕入先（伝票の取引先）</summary>
        Torihikisaki = 0,
        /// <summary>請求先／支払先</summary>
        Seikyusaki = 1,
    }
}
