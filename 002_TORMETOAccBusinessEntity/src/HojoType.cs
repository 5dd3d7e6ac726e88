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

        // The journal screens name the same three kinds by other names: aliases keep one value each.
        Normal = Hojo, HOJO = Hojo, Hojokmk = Hojo, HojoLevel = Hojo, DaiHojo = Hojo, Torihiki = Hojo, Summary = Hojo,
        Kyo = Hojo, Customer = Hojo, Cust = Hojo, Cusotmer = Hojo, Subcon = Hojo, Kmk = Hojo,
        Individual = Hojo, HojoSaki = Hojo, Simple = Hojo,
        CYU = Cyu, Intermediate = Cyu, MiddleSubject = Cyu, HojoCyu = Cyu, CyuHojo = Cyu, ChuHojo = Cyu, CyuKmk = Cyu,
        Chu = Cyu, CyuLevel = Cyu, Kou = Cyu, Detail = Cyu, Both = Cyu, System = Cyu, Business = Cyu, HojoChoice = Cyu,
        Analy1 = Cyu, Combination = Cyu, BuName = Cyu, Kmn = Cyu, Chousei = Cyu, UseHojo = Cyu,
        SHO = Sho, SmallSubject = Sho, ShoLevel = Sho, SubBreakdown = Sho, Breakdown = Sho, Meisai = Sho,
        Mei = Sho, Name_Sho = Sho, SyoName = Sho, Extra = Sho,
        None = Hojo,
        Free = Cyu,
        Limit = Sho,
        Kamoku = Hojo,
        Sho2 = Sho,
        // 004b (A160): 他の版の名前
        枝番 = Cyu,
        // A260 の名前（別名・別の版の値）
        AnyMeanNoSum = Hojo, AnyMeanSum = Cyu,
        // N810 の名前（別名・別の版の値）
        All = 2000,
    }
}
