/*
 * Const strings are written into SQL text as they are; nothing here adds quoting or escaping.
 */
namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// テーブル JournalData の名前と列名です。
    /// </summary>
    internal static class JournalDataTableGateway
    {
        public const string ColumnName_HeaderId = "HeaderId";
        public const string TableName = "JournalData";
    }
}
