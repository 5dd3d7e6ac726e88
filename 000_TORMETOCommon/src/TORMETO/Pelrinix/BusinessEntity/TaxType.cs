/*
 * Tax handling kinds numbered implicitly from 0 in declaration order, so None is 0 and Zeinuki is
 * 19. Inserting a member shifts every later value, and Suppon equals Zeinuki.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 税の扱い
    /// </summary>
    public enum TaxType
    {
        None,
        Anbun,
        Betsu,
        Exclusive,
        Gaikomi,
        GemmenZeiritsu,
        Inclusive,
        Inside,
        J11,
        Komi,
        Normal,
        ShohinZeikomi,
        Soto,
        SotoZei,
        TaxIn,
        TenkaZeinuki,
        Uchi,
        Zeikomi,
        ZeikomiPrice,
        Zeinuki,
        /// <summary>税抜（Zeinuki の別名）</summary>
        Suppon = Zeinuki,
    }
}
