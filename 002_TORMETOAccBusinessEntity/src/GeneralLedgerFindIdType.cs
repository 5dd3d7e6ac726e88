namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// Implicit values from zero; appending keeps existing numbers unchanged.
    /// </summary>
    public enum GeneralLedgerFindIdType
    {
        GeneralLedger,
        Hojo,
        KmkRem,
        HojoRem,
        KmkInTran,
        HojoInTran,
        TransferList,
        KmkBudget,
        CashBook,
        BankBook,
        // Journal lines of bank-transfer sub-accounts only (Hojo.BankTransferMode = BankTransfer).
        WithdrawalOfBankTransfer
    }
}
