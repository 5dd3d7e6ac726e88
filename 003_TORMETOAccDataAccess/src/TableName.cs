/*
 * Four table names as const strings; JournalData repeats the value held in
 * JournalDataTableGateway.TableName and SqlName.Table.JournalData.
 */
namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// データ領域のテーブル名です。
    /// </summary>
    internal static class TableName
    {
        public const string CashFlowAdjustedJournalData = "CashFlowAdjustedJournalData";
        public const string JournalData = "JournalData";
        public const string JournalRem = "JournalRem";
        public const string JournalShikin = "JournalShikin";
    }
}
