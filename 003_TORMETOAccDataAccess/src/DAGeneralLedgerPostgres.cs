/*
 * Builds the SELECT list and the FROM clause that present budget rows in the same column layout as
 * general ledger journal rows, for PostgreSQL. Columns that budgets lack are filled with zero,
 * NULL or fixed constants, typed with PostgreSQL CAST and joined with || concatenation. The column
 * choice depends on three things: how deep the account condition reaches (HojoId, ShoId), whether
 * budgets are yearly or monthly, and the FindKmkType. The returned text stops at "FROM
 * BudgetHeader AS BH". The BD, Mgr and Bu aliases it refers to must be supplied by the query text
 * that follows it.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using System.Text;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 総勘定元帳のデータアクセス処理のPostgreSQL版です。
    /// PostgreSQL特有の文法に変換する処理をオーバーライドして記述しています。
    /// </summary>
    [ExceptionContext("帳票", "DAREP", ServerLayerType.BusinessProcess)] 
    [LoggingContext()]
    [SessionContext(SessionMode.Manual)]
    internal class DAGeneralLedgerPostgres : DAGeneralLedger
    {
        #region Protected Method

        protected override string CreateSelectPartQueryBudgetData(BEGeneralLedgerCalculateCondition condition, FindKmkType kmkType)
        {
            StringBuilder hojoShoBuilder = new StringBuilder();
            StringBuilder queryBuilder = new StringBuilder();

            // The depth of the account columns follows the condition. HojoId 0 exposes only KmkId.
            // A nonzero HojoId with ShoId 0 exposes BD.CyuId under the name HojoId. Both nonzero
            // also exposes BD.ShoId. For example, HojoId 5 with ShoId 0 gives "BD.KmkId AS KmkId,
            // BD.CyuId AS HojoId, (0) AS ShoId".
            if (condition.HojoId == 0)
            {
                hojoShoBuilder.Append("BD.KmkId AS KmkId, (0) AS HojoId, (0) AS ShoId");
            }
            else if (condition.ShoId == 0)
            {
                hojoShoBuilder.Append("BD.KmkId AS KmkId, BD.CyuId AS HojoId, (0) AS ShoId");
            }
            else
            {
                hojoShoBuilder.Append("BD.KmkId AS KmkId, BD.CyuId AS HojoId, BD.ShoId AS ShoId");
            }

            // Yearly budgets take Date and HDate from BH.BudgetDate. Any other BudgetCalc value
            // takes them from BD.MonthBudgetDate, and the summary labels gain a (月次) suffix.
            if (condition.BudgetCalc == YearMonthType.Year)
            {
                // LineNumber is NpcBudgetType*100 + BudgetNumber, so type 1 with number 2 gives
                // 102. Summary is built the same way: type 0 gives 当初予算, type 1 gives 第2次補正予算 for
                // number 2, and any other type gives the 第N回予算流用 form. The {0} slot receives the
                // account column fragment built above.
                queryBuilder.AppendFormat(
                      "SELECT BH.Id AS HeaderId, (0) AS DataId, BH.BudgetDate AS Date, BH.MgrId AS MgrId,"
                    + " CAST(0 as smallint) AS DrCr, (BH.NpcBudgetType*100)+BH.BudgetNumber AS LineNumber, CAST(0 as smallint) AS TaxCalcMode, BH.BuId AS BuId,"
                    + " {0},"
                    + " (0) AS TaxClassId, NULL AS TaxKmkId, BudgetMoney AS Money, CAST(0 as decimal) AS TaxMoney, CAST(0 as smallint) AS Stamp, CAST(0 as smallint) AS BankTransferState,"
                    + " (0) AS Reserve1, (0) AS Reserve2, (0) AS Reserve3,"
                    + " (0) AS MatchBuId, NULL AS MatchKmkId, NULL AS MatchHojoId, NULL AS MatchShoId, (0) AS MatchTaxClassId, (0) AS DrCrMatchNumber,"
                    + " (0) AS ID,"
                    + " NULL AS Number1,"
                    + " NULL AS Number2,"
                    + " NULL AS LabelId,"
                    + " NULL AS LabelString,"
                    + " CAST(0 as smallint) AS InTranType,"
                    + " (CASE BH.NpcBudgetType WHEN 0 THEN '当初予算' WHEN 1 THEN '第' || CAST(BH.BudgetNumber AS varchar) || '次補正予算' ELSE '第' || CAST(BH.BudgetNumber AS varchar) || '回予算流用' END) AS Summary, BH.Id AS HId, BH.BudgetDate AS HDate, (0) AS HNumber, CAST(21 as smallint) AS HJournalClass, CAST(1 as smallint) AS HState, BH.InputDateTime AS HInputDateTime,"
                    + " CAST(0 as smallint) AS HInputProgramClass, BH.InputDateTime AS HDeleteDateTime, CAST(0 as smallint) AS HInputMode, NULL  AS HInputModuleName, (0) AS HReserve1, (0) AS HReserve2, (0) AS HReserve3, CAST(0 as decimal) AS HReserveMoney1, CAST(0 as decimal) AS HReserveMoney2, CAST(0 as decimal) AS HReserveMoney3, NULL AS HReserveString1, NULL AS HReserveString2, NULL AS HReserveString3, BH.UpdateTime AS HUpdateTime,"
                    + " Mgr.Code AS MgrCode, Bu.Code AS BuCode", hojoShoBuilder);
            }
            else
            {
                // This text must keep the same column names and order as the yearly branch. Only
                // the date source and the summary suffix differ.
                queryBuilder.AppendFormat(
                      "SELECT BH.Id AS HeaderId, (0) AS DataId, BD.MonthBudgetDate AS Date, BH.MgrId AS MgrId,"
                    + " CAST(0 as smallint) AS DrCr, (BH.NpcBudgetType*100)+BH.BudgetNumber AS LineNumber, CAST(0 as smallint) AS TaxCalcMode, BH.BuId AS BuId,"
                    + " {0},"
                    + " (0) AS TaxClassId, NULL AS TaxKmkId, BudgetMoney AS Money, CAST(0 as decimal) AS TaxMoney, CAST(0 as smallint) AS Stamp, CAST(0 as smallint) AS BankTransferState,"
                    + " (0) AS Reserve1, (0) AS Reserve2, (0) AS Reserve3,"
                    + " (0) AS MatchBuId, NULL AS MatchKmkId, NULL AS MatchHojoId, NULL AS MatchShoId, (0) AS MatchTaxClassId, (0) AS DrCrMatchNumber,"
                    + " (0) AS ID,"
                    + " NULL AS Number1,"
                    + " NULL AS Number2,"
                    + " NULL AS LabelId,"
                    + " NULL AS LabelString,"
                    + " CAST(0 as smallint) AS InTranType,"
                    + " (CASE BH.NpcBudgetType WHEN 0 THEN '当初予算(月次)' WHEN 1 THEN  '第' || CAST(BH.BudgetNumber AS varchar) || '次補正予算(月次)' ELSE '第' || CAST(BH.BudgetNumber AS varchar) || '回予算流用(月次)' END) AS Summary, BH.Id AS HId, BD.MonthBudgetDate AS HDate, (0) AS HNumber, CAST(21 as smallint) AS HJournalClass, CAST(1 as smallint) AS HState, BH.InputDateTime AS HInputDateTime,"
                    + " CAST(0 as smallint) AS HInputProgramClass, BH.InputDateTime AS HDeleteDateTime, CAST(0 as smallint) AS HInputMode, NULL  AS HInputModuleName, (0) AS HReserve1, (0) AS HReserve2, (0) AS HReserve3, CAST(0 as decimal) AS HReserveMoney1, CAST(0 as decimal) AS HReserveMoney2, CAST(0 as decimal) AS HReserveMoney3, NULL AS HReserveString1, NULL AS HReserveString2, NULL AS HReserveString3, BH.UpdateTime AS HUpdateTime, Mgr.Code AS MgrCode,"
                    + " Bu.Code AS BuCode", hojoShoBuilder);
            }

            // Normal and All add nothing. Any other FindKmkType appends sixteen extra columns, all
            // set to 0, so the row carries the JS, Shikin, Shomi and Kikin column names expected
            // for those types.
            switch (kmkType)
            {
                case FindKmkType.Normal:
                case FindKmkType.All:
                    break;
                default:
                    queryBuilder.Append(
                          ", 0 AS JSHeaderId, 0 AS JournalShikinId, CAST(0 as smallint) AS JSDrCrMode, 0 AS JSLineNumber, 0 AS ShikinKmkId, 0 AS ShikinCyuId, 0 AS ShikinShoId, 0 AS MatchShikinKmkId, 0 AS MatchShikinCyuId, 0 AS MatchShikinShoId, 0 AS TaxShikinKmkId, 0 AS TaxShikinCyuId, 0 AS TaxShikinShoId, 0 AS ShomiId, 0 AS KikinId, 0 AS SubKikinId");
                    break;
            }

            // No WHERE clause or joins are added here. The caller appends the rest of the
            // statement after this FROM.
            queryBuilder.Append(" FROM BudgetHeader AS BH");

            // The result is only a fragment: the SELECT list plus FROM BudgetHeader AS BH.
            return queryBuilder.ToString();
        }
        #endregion Protected Function Method
    }
}
