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
        Suppon,
        TaxIn,
        TenkaZeinuki,
        Uchi,
        Zeikomi,
        ZeikomiPrice,
        Zeinuki,
    }
}
