namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// Kinds of master item an entry refers to; the numeric values must stay as they are.
    /// </summary>
    public enum EntryItemType
    {
        Kmk = 0,
        Hojo = 1,
        Bu = 2,
        FeeClass = 3,
        Mgr = 4,
        Cyu = 5,
        Sho = 6,
        MgrGroup = 7,
        BuGroup = 8,
        AllocationBasis = 9,
        UkagaiPattern = 10,
        UkagaiDesign = 11,
        Kamoku = Kmk,
        Account = Kmk,
        KanjoKamoku = Kmk,
        Bumon = Bu,
        Section = Bu,
        DEPARTMENT = Bu,
        DEPARTMENT_GROUP = BuGroup,
        MgrId = Mgr,
        MgrGroupId = MgrGroup,
        BuId = Bu,
        BuGroupId = BuGroup,
        SubAccount = Hojo,
        AccountSubject = Kmk,
        Shohin = Sho,
        /// <summary>予約仕訳のヘッダ（管理者 ID で参照されます）</summary>
        ReserveHeader = Mgr,
        /// <summary>摘要入力での補助（補助と同じ列を参照します）</summary>
        HojoInSummaryInput = 12,
        /// <summary>銀行（補助の列に入ります）</summary>
        Ginko = 13,
        /// <summary>取引先（補助の列に入ります）</summary>
        Torihikisaki = 14,
    }
}
