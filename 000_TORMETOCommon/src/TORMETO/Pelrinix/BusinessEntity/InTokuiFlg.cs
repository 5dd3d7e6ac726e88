namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 得意先を売上先・請求先のどちらで集計するか（条件画面のラジオボタンの並び順）です。
    /// </summary>
    public enum InTokuiFlg
    {
        /// <summary>売上先（伝票の得意先）</summary>
        Uriagesaki = 0,
        /// <summary>売上先（売上行列表での呼び名）</summary>
        Tokuisaki = Uriagesaki,

        /// <summary>請求先</summary>
        Seikyusaki = 1,
    }
}
