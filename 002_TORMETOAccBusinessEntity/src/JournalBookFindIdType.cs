namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>	対象区分</summary>
    public enum JournalBookFindIdType
    {
        /// <summary>		仕訳帳</summary>
        JournalBook = 0,

        /// <summary>		対象印集計表</summary>
        StampAccounts = 1,

        /// <summary>		消費税明細</summary>
        TaxAccounts = 2
    }
}
