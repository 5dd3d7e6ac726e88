/*
 * Two analysis targets with many alias names. Every alias equals 0 or 1, so comparing or switching
 * on any alias behaves exactly like the base member.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// ＡＢＣ分析の分析対象（商品別・得意先別）。帳票ごとの呼び名は別名です。
    /// </summary>
    public enum ABCType
    {
        /// <summary>得意先別（条件画面の１番目）</summary>
        TokuiSakiBetsu = 0,
        /// <summary>
        /// Because several names share 0, Enum.ToString on 0 may return any of them, not
        /// necessarily TokuiSakiBetsu.
        /// </summary>
        ABCType_Tokuisaki = TokuiSakiBetsu, Primary = TokuiSakiBetsu, Tokuisaki = TokuiSakiBetsu, TokuisakiCode = TokuiSakiBetsu,
        TokuisakiMei = TokuiSakiBetsu, Torihikisaki = TokuiSakiBetsu, TorihikisakiFirst = TokuiSakiBetsu, Uriage = TokuiSakiBetsu,
        /// <summary>商品別（条件画面の２番目）</summary>
        ShohinBetsu = 1,
        ABCTypeA = ShohinBetsu, ABCType_Syohin = ShohinBetsu, BunsekiKubunMei = ShohinBetsu, Shohin = ShohinBetsu,
        Syohin = ShohinBetsu, SyohinCode = ShohinBetsu,
    }
}
