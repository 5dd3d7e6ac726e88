namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// ＡＢＣ分析の分析対象（商品別・得意先別）
    /// </summary>
    public enum ABCType
    {
        /// <summary>得意先別（条件画面の１番目）</summary>
        TokuiSakiBetsu = 0,
        /// <summary>商品別（条件画面の２番目）</summary>
        ShohinBetsu = 1,
        ABCTypeA,
        ABCType_Syohin,
        ABCType_Tokuisaki,
        BunsekiKubunMei,
        Primary,
        Shohin,
        Syohin,
        SyohinCode,
        Tokuisaki,
        TokuisakiCode,
        TokuisakiMei,
        Torihikisaki,
        TorihikisakiFirst,
        Uriage,
    }
}
