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

        // The journal screens name the same three kinds by other names: each alias takes the level its readers mean (where
        // one name serves two levels, the fewer readers name Hojo/Cyu/Sho).
        Normal = Hojo, HOJO = Hojo, Hojokmk = Hojo, HojoLevel = Hojo, DaiHojo = Hojo, Torihiki = Hojo,
        Kou = Hojo, Customer = Hojo, Cust = Hojo, Meisai = Hojo,
        HojoSaki = Hojo,
        CYU = Cyu, Intermediate = Cyu, MiddleSubject = Cyu, HojoCyu = Cyu, CyuHojo = Cyu, ChuHojo = Cyu, CyuKmk = Cyu,
        Chu = Cyu, CyuLevel = Cyu, Kyo = Cyu, Detail = Cyu, Both = Cyu, System = Cyu, Business = Cyu, HojoChoice = Cyu,
        Analy1 = Cyu, Combination = Cyu, BuName = Cyu, Chousei = Cyu, UseHojo = Cyu, Summary = Cyu,
        Cusotmer = Cyu, Subcon = Cyu, Kmk = Cyu, Individual = Cyu, Simple = Cyu, Breakdown = Cyu, Mei = Cyu,
        SHO = Sho, SmallSubject = Sho, ShoLevel = Sho, SubBreakdown = Sho,
        Name_Sho = Sho, SyoName = Sho, Extra = Sho,
        None = Hojo,
        Free = Cyu,
        Limit = Sho,
        Kamoku = Hojo,
        Sho2 = Sho,
        // 他の版の名前 (A160)
        枝番 = Cyu,
        // A260 の名前（別名・別の版の値）
        AnyMeanNoSum = Hojo, AnyMeanSum = Cyu,
        // N810 の名前（別名・別の版の値）
        All = 2000,
    }
}
