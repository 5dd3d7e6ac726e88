/*
 * Holds the JournalHeader table name and six of its column names as const strings. Each value
 * equals its member's suffix, so SQL built from them spells the columns exactly as the members are
 * named.
 */
namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// テーブル JournalHeader の名前と列名です。
    /// </summary>
    internal static class JournalHeaderTableGateway
    {
        public const string ColumnName_ApprovalRank = "ApprovalRank";
        public const string ColumnName_Date = "Date";
        public const string ColumnName_Id = "Id";
        public const string ColumnName_InputAreaUserId = "InputAreaUserId";
        public const string ColumnName_JournalAllocationId = "JournalAllocationId";
        public const string ColumnName_State = "State";
        public const string TableName = "JournalHeader";
    }
}
