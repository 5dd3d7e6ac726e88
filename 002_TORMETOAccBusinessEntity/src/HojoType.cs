namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 補助種別（0：通常補助、1：中項目、2：小項目）
    /// </summary>
    public enum HojoType
    {
        /// <summary>
        /// Implicit values match the summary: 0 Hojo, 1 Cyu, 2 Sho.
        /// </summary>
        Hojo,
        Cyu,
        Sho,
        None = Hojo,
        Free = Cyu,
        Limit = Sho,
    }
}
