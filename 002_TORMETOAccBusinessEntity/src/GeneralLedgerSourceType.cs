namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// Zero is Journal, the default source.
    /// </summary>
    public enum GeneralLedgerSourceType
    {
        Journal = 0,
        Budget = 1,
        CashFlowAdjustedJournal = 2,
        JournalData = Journal,
        JournalShikin = Journal,
        General = Journal,
        GeneralLedger = Journal,
        Debit = Journal,
        Cash = Budget,
        CashFlow = CashFlowAdjustedJournal,
        CFAdjustedJournalData = CashFlowAdjustedJournal,
        CashFlowOfSettlement = CashFlowAdjustedJournal,
        // Balance rows of the cash-flow detail (the UNION branch marked -1), neither journal nor budget.
        FCZanData = 3,
    }
}
