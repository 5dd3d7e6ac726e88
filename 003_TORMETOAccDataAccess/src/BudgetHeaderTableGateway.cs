/*
 * Holds the BudgetHeader table name and its column names as string constants; the approval user
 * and approval date entries below are name prefixes, not full columns.
 */
namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// テーブル BudgetHeader の名前と列名です。
    /// </summary>
    internal static class BudgetHeaderTableGateway
    {
        /// <summary>
        /// Unlike those two prefixes, these constants are complete column names and take no suffix.
        /// </summary>
        public const string ColumnName_ApprovalRank = "ApprovalRank";
        public const string ColumnName_BudgetRegisterState = "BudgetRegisterState";
        public const string ColumnName_Id = "Id";
        public const string ColumnName_NpcBudgetType = "NpcBudgetType";
        public const string ColumnName_UpdateTime = "UpdateTime";
        public const string TableName = "BudgetHeader";
        /// <summary>承認者の列名の頭（承認ランクの番号を付けて使います）。</summary>
        public const string ColumnName_ApprovalAreaUserId = "ApprovalAreaUserId";
        /// <summary>承認日時の列名の頭（承認ランクの番号を付けて使います）。</summary>
        public const string ColumnName_ApprovalDateTime = "ApprovalDateTime";
    }
}
