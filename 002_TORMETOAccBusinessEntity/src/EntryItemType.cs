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
    }
}
