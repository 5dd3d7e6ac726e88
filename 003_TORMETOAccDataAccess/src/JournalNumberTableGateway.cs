/*
 * Holds the JournalNumber table name and four of its column names as const strings, each equal to
 * its member's suffix, for writing into SQL.
 */
namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// テーブル JournalNumber の名前と列名です。
    /// </summary>
    internal static class JournalNumberTableGateway
    {
        public const string ColumnName_AreaUserId = "AreaUserId";
        public const string ColumnName_BuGroupId = "BuGroupId";
        public const string ColumnName_MgrId = "MgrId";
        public const string ColumnName_NumberType = "NumberType";
        public const string TableName = "JournalNumber";
    }
}
