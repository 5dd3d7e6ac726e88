/*
 * Internal codes 0 to 5 for what a financial statements money column shows.
 */
namespace TORMETO.Acc.BusinessEntity
{
    internal enum FinancialStatementsMoneyColumnType
    {
        Zan = 0,
        BudgetAndZan = 1,
        Budget = 2,
        Money = 3,
        MoveMoney = 4,
        Inventory = 5
    }
}
