namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// Kinds of account lookup; All is the last value, 5.
    /// </summary>
    internal enum FindKmkType
    {
        Normal = 0,

        Shikin = 1,

        Shomi = 2,

        Kikin = 3,

        SubKikin = 4,

        All = 5,

        // The general ledger's files name the kinds by other names. Kmk, Ktr, Default index the column
        // arrays of DAGeneralLedger (0 = JD.*, 1 = JS.Shikin*); the kinds that leave out the JournalShikin
        // columns must be the same two values in every SELECT of one UNION and in its reader (All, CashPart).
        Kmk = Normal, Default = Normal, Target = Normal, ChildOfBalance = Normal, Removed = Normal,
        FindKeyMatchHojo = Normal, GeneralLedger = Normal, CashPart = Normal, SinniNoSyokenDataKmkOnly = Normal,
        Ktr = Shikin, BankTransferalAccount = Shikin,
        Kou = All, CashFlow = All, SinniNoSyokenDataZenKmk = All,
        Kari = Normal,
        KmkId = Normal,
        ShikinKmkId = Shikin,
    }
}
