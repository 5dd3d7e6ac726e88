/*
 * Holds the CashFlowAdjustedJournalHeader table name and its State column name as string
 * constants.
 */
namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// テーブル CashFlowAdjustedJournalHeader の名前と列名です。
    /// </summary>
    internal static class CashFlowAdjustedJournalHeaderTableGateway
    {
        public const string ColumnName_State = "State";
        public const string TableName = "CashFlowAdjustedJournalHeader";
    }
}
