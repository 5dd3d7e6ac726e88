namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// テーブル CashFlowAdjustedJournalData の名前と列名です。
    /// </summary>
    internal static class CashFlowAdjustedJournalDataTableGateway
    {
        public const string TableName = "CashFlowAdjustedJournalData";
    }
}
