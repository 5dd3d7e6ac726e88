/*
 * Holds the BudgetData table name and its BudgetDataType and BudgetHeaderId column names as string
 * constants.
 */
namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// テーブル BudgetData の名前と列名です。
    /// </summary>
    internal static class BudgetDataTableGateway
    {
        public const string ColumnName_BudgetDataType = "BudgetDataType";
        public const string ColumnName_BudgetHeaderId = "BudgetHeaderId";
        public const string TableName = "BudgetData";
    }
}
