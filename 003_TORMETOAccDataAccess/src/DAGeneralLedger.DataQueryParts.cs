/*
 * Builds SQL text for the general-ledger calculation and turns each result row into a
 * BEGeneralLedgerData object, with its header and an optional cash-flow part. The journal select
 * part, its cash-flow adjusted variant and the budget select part all emit the same leading
 * columns in the same order. Where a source has no value, they fill the slot with a typed literal,
 * so CreateDataFromReader can read any of them by position. For budgets, CreateJoinQueryBudgetData
 * opens a parenthesised aggregate subquery and CreateOrderByQuery closes it with a GROUP BY; both
 * pick their key columns from the same HojoId, ShoId and BudgetCalc tests, so they must be built
 * from one condition object. When rows are read back, those whose DataId is 0 are treated as
 * budget rows.
 */
using System;
using System.Data;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 出納帳関連のデータアクセスクラスを扱います。
    /// </summary>
    internal partial class DAGeneralLedger : System.ContextBoundObject
    {
        /// <summary>
        /// 振替伝票データを取得するSELECT文部分を作成します。
        /// </summary>
        /// <param name="cFCalcType">資金繰の計算区分。</param>
        /// <param name="isAdjustedJournalData">振替伝票データ(資金繰修正仕訳データ)かどうか</param>
        /// <returns>SELECT文部分</returns>
        protected string CreateSelectCFPartQueryData(CFCalcType cFCalcType, bool isAdjustedJournalData)
        {
            StringBuilder sql = new StringBuilder();

            // Looks up the column expressions for the requested calculation type. A type that is
            // missing from m_CfColumnNameDict throws KeyNotFoundException. The list needs at least
            // nine entries, because indexes 0 to 8 are spliced in order into CFKmkId through
            // CFTaxShoId.
            System.Collections.Generic.List<string> cfColumns = this.m_CfColumnNameDict[cFCalcType];

            // Both branches must yield the same column names in the same order, because
            // CreateDataFromReader reads the leading columns by position. The adjusted branch
            // therefore pads with literals wherever its tables have no matching column.
            if (isAdjustedJournalData == false)
            {
                // 仕訳データの場合
                sql.Append("SELECT JD.HeaderId AS HeaderId, JD.Id AS DataId, JH.Date AS Date, JD.MgrId AS MgrId, JD.DrCrMode AS DrCr, JD.LineNumber AS LineNumber, JD.TaxCalcMode AS TaxCalcMode, JD.BuId AS BuId, JD.KmkId AS KmkId, JD.HojoId AS HojoId, JD.ShoId AS ShoId, JD.TaxClassId AS TaxClassId, JD.TaxKmkId AS TaxKmkId, JD.Money AS Money, JD.TaxMoney AS TaxMoney, JD.Stamp AS Stamp, JD.BankTransferState AS BankTransferState, JD.Reserve1 AS Reserve1, JD.Reserve2 AS Reserve2, JD.Reserve3 AS Reserve3, JD.MatchBuId AS MatchBuId, JD.MatchKmkId AS MatchKmkId, JD.MatchHojoId AS MatchHojoId, JD.MatchShoId AS MatchShoId, JD.MatchTaxClassId AS MatchTaxClassId, JD.DrCrMatchNumber AS DrCrMatchNumber, JR.Id AS ID, JR.Number1 AS Number1, JR.Number2 AS Number2, JR.LabelId AS LabelId, JR.LabelString AS LabelString, JR.InTranType AS InTranType, JR.Summary AS Summary, JH.Id AS HId, JH.Date AS HDate, JH.Number AS HNumber, JH.JournalClass AS HJournalClass, JH.State AS HState, JH.InputDateTime AS HInputDateTime, JH.InputProgramClass AS HInputProgramClass, JH.DeleteDateTime AS HDeleteDateTime, JH.InputMode AS HInputMode, JH.InputModuleName AS HInputModuleName, JH.Reserve1 AS HReserve1, JH.Reserve2 AS HReserve2, JH.Reserve3 AS HReserve3, JH.ReserveMoney1 AS HReserveMoney1, JH.ReserveMoney2 AS HReserveMoney2, JH.ReserveMoney3 AS HReserveMoney3, JH.ReserveString1 AS HReserveString1, JH.ReserveString2 AS HReserveString2, JH.ReserveString3 AS HReserveString3, JH.UpdateTime AS HUpdateTime, 0 AS MatchLineNumber, Mgr.Code AS MgrCode, Bu.Code AS BuCode");

                // 資金繰分析表用データ
                sql.AppendFormat(", JS.HeaderId AS JSHeaderId, JS.Id AS JournalShikinId, JS.DrCrMode AS JSDrCrMode, JS.LineNumber AS JSLineNumber, {0} AS CFKmkId, {1} AS CFCyuId, {2} AS CFShoId, {3} AS MatchCFKmkId, {4} AS MatchCFCyuId, {5} AS MatchCFShoId, {6} AS CFTaxKmkId, {7} AS CFTaxCyuId, {8} AS CFTaxShoId, JS.CfAdjustmentKmkId AS CfAdjustmentKmkId, JS.CfAdjustmentCyuId AS CfAdjustmentCyuId, JS.CfAdjustmentShoId AS CfAdjustmentShoId, JS.CfReplaceClass AS CfReplaceClass", cfColumns[0], cfColumns[1], cfColumns[2], cfColumns[3], cfColumns[4], cfColumns[5], cfColumns[6], cfColumns[7], cfColumns[8]);



                // JournalRem is left-joined on both HeaderId and LineNumber, so a journal line
                // without a remark still appears; its remark columns come back NULL and the reader
                // passes them through the FromDB helpers.
                sql.Append(" FROM JournalData AS JD INNER JOIN JournalHeader AS JH ON JD.HeaderId = JH.Id LEFT OUTER JOIN JournalRem AS JR ON (JD.HeaderId = JR.HeaderId AND JD.LineNumber = JR.LineNumber)");
            }
            else
            {
                // 資金繰修正仕訳データの場合

                sql.Append("SELECT JD.HeaderId AS HeaderId, JD.Id AS DataId, JH.Date AS Date, JD.MgrId AS MgrId, JD.DrCrMode AS DrCr, JD.LineNumber AS LineNumber, CAST(0 as smallint) AS TaxCalcMode, JD.BuId AS BuId, JD.KmkId AS KmkId, JD.HojoId AS HojoId, JD.ShoId AS ShoId, 0 AS TaxClassId, 0 AS TaxKmkId, JD.Money AS Money, CAST(0 as decimal) AS TaxMoney, CAST(0 as smallint) AS Stamp, CAST(0 as smallint) AS BankTransferState, JD.Reserve1 AS Reserve1, JD.Reserve2 AS Reserve2, JD.Reserve3 AS Reserve3, JD.MatchBuId AS MatchBuId, JD.MatchKmkId AS MatchKmkId, JD.MatchHojoId AS MatchHojoId, JD.MatchShoId AS MatchShoId, 0 AS MatchTaxClassId, 0 AS DrCrMatchNumber, JR.Id AS ID, JR.Number1 AS Number1, JR.Number2 AS Number2, JR.LabelId AS LabelId, JR.LabelString AS LabelString, CAST(0 as smallint) AS InTranType, JR.Summary AS Summary, JH.Id AS HId, JH.Date AS HDate, JH.Number AS HNumber, CAST(21 as smallint) AS HJournalClass, JH.State AS HState, JH.InputDateTime AS HInputDateTime, CAST(0 as smallint) AS HInputProgramClass, JH.DeleteDateTime AS HDeleteDateTime, CAST(0 as smallint) AS HInputMode, '0' AS HInputModuleName, JH.Reserve1 AS HReserve1, JH.Reserve2 AS HReserve2, JH.Reserve3 AS HReserve3, JH.ReserveMoney1 AS HReserveMoney1, JH.ReserveMoney2 AS HReserveMoney2, JH.ReserveMoney3 AS HReserveMoney3, JH.ReserveString1 AS HReserveString1, JH.ReserveString2 AS HReserveString2, JH.ReserveString3 AS HReserveString3, JH.UpdateTime AS HUpdateTime, JD.MatchLineNumber AS MatchLineNumber, Mgr.Code AS MgrCode, Bu.Code AS BuCode");

                // 資金繰分析用データ
                sql.Append(", -1 AS JSHeaderId, 0 AS JournalShikinId, CAST(0 as smallint) AS JSDrCrMode, 0 AS JSLineNumber, 0 AS CFKmkId, 0 AS CFCyuId, 0 AS CFShoId, 0 AS MatchCFKmkId, 0 AS MatchCFCyuId, 0 AS MatchCFShoId, 0 AS CFTaxKmkId, 0 AS CFTaxCyuId, 0 AS CFTaxShoId, 0 AS CfAdjustmentKmkId, 0 AS CfAdjustmentCyuId, 0 AS CfAdjustmentShoId, CAST(0 as smallint) AS CfReplaceClass");

                // The adjusted tables use the same JD, JH and JR aliases, so the joins appended
                // after the branch work for both sources. In this variant HJournalClass is fixed
                // at 21 and JSHeaderId at -1, and the smallint and decimal casts keep the column
                // types equal to the journal variant.
                sql.Append(" FROM CashFlowAdjustedJournalData AS JD INNER JOIN CashFlowAdjustedJournalHeader AS JH ON JD.HeaderId = JH.Id LEFT OUTER JOIN CashFlowAdjustedJournalRem AS JR ON (JD.HeaderId = JR.HeaderId AND JD.LineNumber = JR.LineNumber)");
            }
            // This join is appended for both sources; as a LEFT OUTER JOIN it never removes
            // journal lines.
            sql.Append(" LEFT OUTER JOIN Hojo AS Hojo ON (JD.HojoId = Hojo.Id)");
            if (isAdjustedJournalData == false)
            {
                // Only ordinary journal data joins JournalShikin, because the adjusted branch
                // already supplies literal JS and CF columns. Matching on HeaderId, LineNumber and
                // DrCrMode pairs each debit or credit side with its own cash-flow row, and lines
                // without one keep NULLs.
                sql.Append(" LEFT OUTER JOIN JournalShikin AS JS ON (JD.HeaderId = JS.HeaderId AND JD.LineNumber = JS.LineNumber AND JD.DrCrMode = JS.DrCrMode)");
            }
            // These inner joins drop any row whose header manager or line department has no match
            // in Mgr or Bu. They also supply the MgrCode and BuCode columns named in both select
            // lists.
            sql.Append(" INNER JOIN Mgr ON JH.MgrId = Mgr.Id INNER JOIN Bu ON JD.BuId = Bu.Id");
            return sql.ToString();
        }


        /// <summary>
        /// 仕訳金額計算の為の予算データを取得するSELECT文部分を作成します。
        /// </summary>
        /// <param name="condition">出納帳の集計条件を格納したプロパティの集まり。</param>
        /// <param name="kmkType">勘定科目の指定情報。</param>
        /// <returns>SELECT文部分。</returns>
        protected virtual string CreateSelectPartQueryBudgetData(BEGeneralLedgerCalculateCondition condition, FindKmkType kmkType)
        {

            StringBuilder sql = new StringBuilder();
            StringBuilder subSql = new StringBuilder();

            // The key columns follow the narrowest level set in the condition. HojoId 0 gives
            // KmkId only, with zero sub-ids; a HojoId with ShoId 0 adds CyuId as HojoId; both set
            // gives all three. The BD alias and the unqualified BudgetMoney match the columns that
            // CreateJoinQueryBudgetData selects under the same condition.
            if (condition.HojoId == 0)
            {
                subSql.Append("BD.KmkId AS KmkId, (0) AS HojoId, (0) AS ShoId");
            }
            else if (condition.ShoId == 0)
            {
                subSql.Append("BD.KmkId AS KmkId, BD.CyuId AS HojoId, (0) AS ShoId");
            }
            else
            {
                subSql.Append("BD.KmkId AS KmkId, BD.CyuId AS HojoId, BD.ShoId AS ShoId");
            }

            // Yearly budgets are dated by BH.BudgetDate, while monthly ones take
            // BD.MonthBudgetDate. Only the monthly subquery selects that column, so BudgetCalc
            // here must equal the value used to build that subquery.
            if (condition.BudgetCalc == YearMonthType.Year)
            {
                // Budget rows reuse the journal column layout with DataId 0, which
                // CreateDataFromReader uses to mark them as budget rows. LineNumber encodes
                // NpcBudgetType*100+BudgetNumber, so type 1 with number 3 gives 103. Type 0 names
                // the initial budget, type 1 a numbered supplementary budget and any other type a
                // numbered budget transfer, e.g. type 1 with number 12 gives 第12次補正予算. Numbers 0
                // to 9 convert as one character, others as two. HState is fixed at 1.
                sql.AppendFormat("SELECT BH.Id AS HeaderId, (0) AS DataId, BH.BudgetDate AS Date, BH.MgrId AS MgrId, CAST(0 as smallint) AS DrCr, (BH.NpcBudgetType*100)+BH.BudgetNumber AS LineNumber, CAST(0 as smallint) AS TaxCalcMode, BH.BuId AS BuId, {0}, (0) AS TaxClassId, NULL AS TaxKmkId, BudgetMoney AS Money, CAST(0 as decimal) AS TaxMoney, CAST(0 as smallint) AS Stamp, CAST(0 as smallint) AS BankTransferState, (0) AS Reserve1, (0) AS Reserve2, (0) AS Reserve3, (0) AS MatchBuId, NULL AS MatchKmkId, NULL AS MatchHojoId, NULL AS MatchShoId, (0) AS MatchTaxClassId, (0) AS DrCrMatchNumber, (0) AS ID, NULL AS Number1, NULL AS Number2, NULL AS LabelId, NULL AS LabelString, CAST(0 as smallint) AS InTranType, (CASE BH.NpcBudgetType WHEN 0 THEN '当初予算' WHEN 1 THEN CASE WHEN (BH.BudgetNumber >= 0 AND BH.BudgetNumber < 10) THEN '第' + CONVERT(CHAR(1), BH.BudgetNumber) + '次補正予算'  ELSE '第' + CONVERT(CHAR(2), BH.BudgetNumber) + '次補正予算'  END ELSE CASE WHEN (BH.BudgetNumber >= 0 AND BH.BudgetNumber < 10) THEN '第' + CONVERT(CHAR(1), BH.BudgetNumber) + '回予算流用'  ELSE '第' + CONVERT(CHAR(2), BH.BudgetNumber) + '回予算流用' END END) AS Summary, BH.Id AS HId, BH.BudgetDate AS HDate, (0) AS HNumber, CAST(21 as smallint) AS HJournalClass, CAST(1 as smallint) AS HState, BH.InputDateTime AS HInputDateTime, CAST(0 as smallint) AS HInputProgramClass, BH.InputDateTime AS HDeleteDateTime, CAST(0 as smallint) AS HInputMode, NULL  AS HInputModuleName, (0) AS HReserve1, (0) AS HReserve2, (0) AS HReserve3, CAST(0 as decimal) AS HReserveMoney1, CAST(0 as decimal) AS HReserveMoney2, CAST(0 as decimal) AS HReserveMoney3, NULL AS HReserveString1, NULL AS HReserveString2, NULL AS HReserveString3, BH.UpdateTime AS HUpdateTime, Mgr.Code AS MgrCode, Bu.Code AS BuCode", subSql);
            }
            else
            {
                // Uses the same layout as the yearly form; only the date source and the (月次)
                // suffix on the summary text differ.
                sql.AppendFormat("SELECT BH.Id AS HeaderId, (0) AS DataId, BD.MonthBudgetDate AS Date, BH.MgrId AS MgrId, CAST(0 as smallint) AS DrCr, (BH.NpcBudgetType*100)+BH.BudgetNumber AS LineNumber, CAST(0 as smallint) AS TaxCalcMode, BH.BuId AS BuId, {0}, (0) AS TaxClassId, NULL AS TaxKmkId, BudgetMoney AS Money, CAST(0 as decimal) AS TaxMoney, CAST(0 as smallint) AS Stamp, CAST(0 as smallint) AS BankTransferState, (0) AS Reserve1, (0) AS Reserve2, (0) AS Reserve3, (0) AS MatchBuId, NULL AS MatchKmkId, NULL AS MatchHojoId, NULL AS MatchShoId, (0) AS MatchTaxClassId, (0) AS DrCrMatchNumber, (0) AS ID, NULL AS Number1, NULL AS Number2, NULL AS LabelId, NULL AS LabelString, CAST(0 as smallint) AS InTranType, (CASE BH.NpcBudgetType WHEN 0 THEN '当初予算(月次)' WHEN 1 THEN CASE WHEN (BH.BudgetNumber >= 0 AND BH.BudgetNumber < 10) THEN '第' + CONVERT(CHAR(1), BH.BudgetNumber) + '次補正予算(月次)'  ELSE '第' + CONVERT(CHAR(2), BH.BudgetNumber) + '次補正予算(月次)'  END ELSE CASE WHEN (BH.BudgetNumber >= 0 AND BH.BudgetNumber < 10) THEN '第' + CONVERT(CHAR(1), BH.BudgetNumber) + '回予算流用(月次)'  ELSE '第' + CONVERT(CHAR(2), BH.BudgetNumber) + '回予算流用(月次)' END END) AS Summary, BH.Id AS HId, BD.MonthBudgetDate AS HDate, (0) AS HNumber, CAST(21 as smallint) AS HJournalClass, CAST(1 as smallint) AS HState, BH.InputDateTime AS HInputDateTime, CAST(0 as smallint) AS HInputProgramClass, BH.InputDateTime AS HDeleteDateTime, CAST(0 as smallint) AS HInputMode, NULL  AS HInputModuleName, (0) AS HReserve1, (0) AS HReserve2, (0) AS HReserve3, CAST(0 as decimal) AS HReserveMoney1, CAST(0 as decimal) AS HReserveMoney2, CAST(0 as decimal) AS HReserveMoney3, NULL AS HReserveString1, NULL AS HReserveString2, NULL AS HReserveString3, BH.UpdateTime AS HUpdateTime, Mgr.Code AS MgrCode, Bu.Code AS BuCode", subSql);
            }

            // All and Normal need no cash-flow columns. Every other kmk type gets zero-valued
            // Shikin columns, which CreateDataFromReader looks up by name when it fills
            // data.Shikin.
            switch (kmkType)
            {
                case FindKmkType.All:
                case FindKmkType.Normal:
                    break;

                default:
                    sql.Append(", 0 AS JSHeaderId, 0 AS JournalShikinId, CAST(0 as smallint) AS JSDrCrMode, 0 AS JSLineNumber, 0 AS ShikinKmkId, 0 AS ShikinCyuId, 0 AS ShikinShoId, 0 AS MatchShikinKmkId, 0 AS MatchShikinCyuId, 0 AS MatchShikinShoId, 0 AS TaxShikinKmkId, 0 AS TaxShikinCyuId, 0 AS TaxShikinShoId, 0 AS ShomiId, 0 AS KikinId, 0 AS SubKikinId");
                    break;
            }
            // Only BudgetHeader is named here. Callers must append the joins that supply the BD,
            // Mgr and Bu aliases used in the select list.
            sql.Append(" FROM BudgetHeader AS BH");
            return sql.ToString();
        }


        /// <summary>
        /// 仕訳データを取得する際に、予算データを結合するSQL文です。
        /// </summary>
        /// <param name="condition">出納帳の集計条件を格納したプロパティの集まり。</param>
        /// <returns>SQL文。</returns>
        protected string CreateJoinQueryBudgetData(BEGeneralLedgerCalculateCondition condition)
        {
            StringBuilder sql = new StringBuilder();
            // Opens a parenthesised aggregate subquery and leaves it unclosed; the GROUP BY and
            // the closing parenthesis come from CreateOrderByQuery. That method must be built from
            // the same condition so that the grouped columns match the selected ones.
            sql.Append("(SELECT BD1.BudgetHeaderId, ");

            // Monthly calculation adds MonthBudgetDate to the select, so each month's budget is
            // summed separately.
            if (condition.BudgetCalc == YearMonthType.Month)
            {
                sql.Append("BD1.MonthBudgetDate, ");
            }

            // BudgetMoney is a signed net of debit and credit. When the balance side is 1 it is
            // DrMoney minus CrMoney, otherwise CrMoney minus DrMoney, so Dr 500 and Cr 200 give
            // 300 on side 1 and -300 otherwise. With HojoId 0 the side is taken from Kmk.DrCrMode,
            // and rows are grouped per account.
            if (condition.HojoId == 0)
            {
                sql.Append("BD1.KmkId, SUM(CASE WHEN Kmk.DrCrMode = 1 THEN BD1.DrMoney - BD1.CrMoney  ELSE BD1.CrMoney - BD1.DrMoney  END) AS BudgetMoney FROM BudgetData AS BD1 LEFT OUTER JOIN Hojo ON Hojo.Id = (CASE WHEN BD1.ShoId IS NULL then BD1.CyuId ELSE BD1.ShoId END) ");
            }
            else if (condition.ShoId == 0)
            {
                // At sub-account level the matched Hojo row's DrCrMode decides the sign, falling
                // back to Kmk.DrCrMode when that mode is NULL. Here Hojo is matched on CyuId; in
                // the next branch it is matched on ShoId.
                sql.Append("BD1.KmkId, BD1.CyuId, SUM((CASE WHEN  Hojo.DrCrMode IS NULL then (CASE WHEN Kmk.DrCrMode = 1 THEN BD1.DrMoney - BD1.CrMoney  ELSE BD1.CrMoney - BD1.DrMoney  END) ELSE (CASE WHEN Hojo.DrCrMode = 1 THEN BD1.DrMoney - BD1.CrMoney ELSE BD1.CrMoney - BD1.DrMoney END) END)) AS BudgetMoney FROM BudgetData AS BD1 LEFT OUTER JOIN Hojo ON Hojo.Id = BD1.CyuId ");
            }
            else
            {
                sql.Append("BD1.KmkId, BD1.CyuId, BD1.ShoId, SUM((CASE WHEN  Hojo.DrCrMode IS NULL then (CASE WHEN Kmk.DrCrMode = 1 THEN BD1.DrMoney - BD1.CrMoney  ELSE BD1.CrMoney - BD1.DrMoney  END) ELSE (CASE WHEN Hojo.DrCrMode = 1 THEN BD1.DrMoney - BD1.CrMoney ELSE BD1.CrMoney - BD1.DrMoney END) END)) AS BudgetMoney FROM BudgetData AS BD1 LEFT OUTER JOIN Hojo ON Hojo.Id = BD1.ShoId ");
            }
            // Kmk is left-joined, so budget lines with an unmatched account still reach the sum; a
            // NULL Kmk.DrCrMode fails the "= 1" test and takes the ELSE side of the CASE.
            sql.Append("LEFT OUTER JOIN Kmk ON Kmk.Id = BD1.KmkId");

            return sql.ToString();
        }


        /// <summary>
        /// 仕訳金額計算のためにOrderByするためのクエリを作成します。
        /// </summary>
        /// <param name="condition">出納帳の集計条件を格納したプロパティの集まり。</param>
        /// <returns>SELECT文部分。</returns>
        private string CreateOrderByQuery(BEGeneralLedgerCalculateCondition condition)
        {
            // Despite its name, this builds the GROUP BY and closing parenthesis for the subquery
            // that CreateJoinQueryBudgetData opens.
            StringBuilder sql = new StringBuilder();
            StringBuilder subSql = new StringBuilder();

            // The grouping keys mirror the select branches there: HojoId 0 groups by KmkId, ShoId
            // 0 adds CyuId, and otherwise ShoId is added too. A mismatch would leave a selected,
            // non-aggregated column outside the GROUP BY, which SQL rejects.
            if (condition.HojoId == 0)
            {
                subSql.Append("BD1.KmkId");
            }
            else if (condition.ShoId == 0)
            {
                subSql.Append("BD1.KmkId, BD1.CyuId");
            }
            else
            {
                subSql.Append("BD1.KmkId, BD1.CyuId, BD1.ShoId");
            }

            // Monthly mode also groups by MonthBudgetDate. BudgetHeaderId is always the last key,
            // so each budget header keeps its own total row.
            if (condition.BudgetCalc == YearMonthType.Year)
            {
                sql.AppendFormat(" Group by {0}, BD1.BudgetHeaderId)", subSql);
            }
            else
            {
                sql.AppendFormat(" Group by {0}, BD1.MonthBudgetDate, BD1.BudgetHeaderId)", subSql);
            }

            return sql.ToString();
        }


        /// <summary>
        /// リーダからデータを作成して返却します。
        /// </summary>
        /// <param name="reader">データリーダ。</param>
        /// <param name="getBreakdownOfSundry">雑取引の明細かどうか。</param>
        /// <param name="isPreviousArea">前期欄のデータかどうか。</param>
        /// <param name="kmkType">勘定科目の指定情報。</param>
        /// <returns>取得したデータ。</returns>
        protected BEGeneralLedgerData CreateDataFromReader(System.Data.IDataReader reader, Boolean getBreakdownOfSundry, Boolean isPreviousArea, FindKmkType kmkType)
        {
            BEGeneralLedgerData data = new BEGeneralLedgerData();
            // Columns are read strictly by position, so the order below must follow the select
            // lists built above; inserting or moving a column there shifts every later read.
            int ordinal = 0;

            // Sundry breakdown queries put the parent sundry journal id first, which shifts every
            // later ordinal by one.
            if (getBreakdownOfSundry)
            {
                data.ParentSundryJounalId = reader.GetInt32(ordinal++);
            }
            data.JournalHeaderId = reader.GetInt32(ordinal++);
            data.JournalDataId = reader.GetInt32(ordinal++);
            // The third column (JH.Date for journals, the budget or monthly budget date for
            // budgets) goes into BudgetDate for both kinds of row.
            data.BudgetDate = (IntDate)reader.GetInt32(ordinal++);
            data.MgrId = reader.GetInt32(ordinal++);
            data.DrCrMode = (DrCrMode)reader.GetInt16(ordinal++);
            data.LineNumber = reader.GetInt32(ordinal++);
            data.TaxCalcMode = (TaxCalcMode)reader.GetInt16(ordinal++);
            data.BuId = reader.GetInt32(ordinal++);
            data.KmkId = reader.GetInt32(ordinal++);
            // Nullable ids go through TableGateway.FromDBInt. Typed reads such as GetInt32,
            // GetInt16 and GetDecimal need non-NULL values of exactly that type, which is why the
            // select lists cast literal zeros to smallint or decimal.
            data.HojoId = TableGateway.FromDBInt(reader, ordinal++);
            data.ShoId = TableGateway.FromDBInt(reader, ordinal++);
            data.TaxClassId = reader.GetInt32(ordinal++);
            data.TaxKmkId = TableGateway.FromDBInt(reader, ordinal++);
            data.Money = reader.GetDecimal(ordinal++);
            data.TaxMoney = reader.GetDecimal(ordinal++);
            data.Stamp = (StampMode)reader.GetInt16(ordinal++);
            data.BankTransferState = (BankTransferState)reader.GetInt16(ordinal++);
            data.Reserve1 = reader.GetInt32(ordinal++);
            data.Reserve2 = reader.GetInt32(ordinal++);
            data.Reserve3 = reader.GetInt32(ordinal++);
            // 消し込みの相手先部門
            data.MatchBuId = TableGateway.FromDBInt(reader, ordinal++);
            // 消し込みの相手先科目
            data.MatchKmkId = TableGateway.FromDBInt(reader, ordinal++);
            // 消し込みの相手先補助
            data.MatchHojoId = TableGateway.FromDBInt(reader, ordinal++);
            // 消し込みの相手先枝番
            data.MatchShoId = TableGateway.FromDBInt(reader, ordinal++);
            data.MatchTaxClassId = TableGateway.FromDBInt(reader, ordinal++);
            data.DrCrMatchNumber = reader.GetInt32(ordinal++);
            data.RemId = TableGateway.FromDBInt(reader, ordinal++);
            data.Number1 = TableGateway.FromDBString(reader, ordinal++);
            data.Number2 = TableGateway.FromDBString(reader, ordinal++);
            data.LabelId = TableGateway.FromDBInt(reader, ordinal++);
            data.LabelString = TableGateway.FromDBString(reader, ordinal++);
            data.InTranType = (InTranType)reader.GetInt16(ordinal++);
            data.Summary = TableGateway.FromDBString(reader, ordinal++);
            // The previous-period flag comes from the caller, not from the row, and is copied to
            // both the data and its header.
            data.Previous = isPreviousArea;
            // Only budget rows carry DataId 0 in the select lists above, so this test sets the
            // source type; the same test repeats for the header below.
            if (data.JournalDataId == 0)
            {
                data.SourceType = GeneralLedgerSourceType.Budget;
            }
            else
            {
                data.SourceType = GeneralLedgerSourceType.Journal;
            }

            data.Header = new BEGeneralLedgerHeader();
            // The header block starts at HId, directly after Summary. Later columns such as
            // MatchLineNumber, MgrCode and BuCode are not read by position.
            data.Header.JournalHeaderId = reader.GetInt32(ordinal++);
            data.Header.Date = (IntDate)reader.GetInt32(ordinal++);
            data.Header.Number = reader.GetInt32(ordinal++);
            data.Header.JournalClass = (JournalClass)reader.GetInt16(ordinal++);
            data.Header.State = (JournalState)reader.GetInt16(ordinal++);
            data.Header.InputDateTime = TableGateway.FromDBDateTime(reader, ordinal++);
            data.Header.InputProgramClass = (InputProgramClass)reader.GetInt16(ordinal++);
            data.Header.DeleteDateTime = TableGateway.FromDBDateTime(reader, ordinal++);
            data.Header.InputMode = (JournalInputMode)reader.GetInt16(ordinal++);
            data.Header.InputModuleName = TableGateway.FromDBString(reader, ordinal++);
            data.Header.Reserve1 = reader.GetInt32(ordinal++);
            data.Header.Reserve2 = reader.GetInt32(ordinal++);
            data.Header.Reserve3 = reader.GetInt32(ordinal++);
            data.Header.ReserveMoney1 = reader.GetDecimal(ordinal++);
            data.Header.ReserveMoney2 = reader.GetDecimal(ordinal++);
            data.Header.ReserveMoney3 = reader.GetDecimal(ordinal++);
            data.Header.ReserveString1 = TableGateway.FromDBString(reader, ordinal++);
            data.Header.ReserveString2 = TableGateway.FromDBString(reader, ordinal++);
            data.Header.ReserveString3 = TableGateway.FromDBString(reader, ordinal++);
            data.Header.UpdateTime = TableGateway.FromDBDateTime(reader, ordinal++);
            data.Header.Previous = isPreviousArea;
            if (data.JournalDataId == 0)
            {
                data.Header.SourceType = GeneralLedgerSourceType.Budget;
                // The budget select fills HDeleteDateTime from BH.InputDateTime, so budget rows
                // have it reset here to a DateTime of zero ticks.
                data.Header.DeleteDateTime = new DateTime(0);
            }
            else
            {
                data.Header.SourceType = GeneralLedgerSourceType.Journal;
            }

            // Shikin stays null for the All and Normal kmk types and for rows whose
            // JournalHeaderId is 0.
            data.Shikin = null;

            switch (kmkType)
            {
                case FindKmkType.All:
                case FindKmkType.Normal:
                    break;

                default:
                    if (data.JournalHeaderId != 0)
                    {
                        data.Shikin = new BEGeneralLedgerShikin();
                        // Cash-flow fields are read by column name, so their position in the
                        // select list does not matter. Every name read here must exist in the
                        // result, or GetOrdinal throws.
                        data.Shikin.JournalHeaderId = reader.GetInt32(reader.GetOrdinal("JSHeaderId"));
                        data.Shikin.JournalShikinId = reader.GetInt32(reader.GetOrdinal("JournalShikinId"));
                        data.Shikin.DrCrMode = (DrCrMode)reader.GetInt16(reader.GetOrdinal("JSDrCrMode"));
                        data.Shikin.LineNumber = reader.GetInt32(reader.GetOrdinal("JSLineNumber"));
                        data.Shikin.ShikinKmkId = TableGateway.FromDBInt(reader, reader.GetOrdinal("ShikinKmkId"));
                        data.Shikin.ShikinCyuId = TableGateway.FromDBInt(reader, reader.GetOrdinal("ShikinCyuId"));
                        data.Shikin.ShikinShoId = TableGateway.FromDBInt(reader, reader.GetOrdinal("ShikinShoId"));
                        // 消し込みの相手先
                        data.Shikin.MatchShikinKmkId = TableGateway.FromDBInt(reader, reader.GetOrdinal("MatchShikinKmkId"));
                        data.Shikin.MatchShikinCyuId = TableGateway.FromDBInt(reader, reader.GetOrdinal("MatchShikinCyuId"));
                        data.Shikin.MatchShikinShoId = TableGateway.FromDBInt(reader, reader.GetOrdinal("MatchShikinShoId"));

                        data.Shikin.TaxShikinKmkId = TableGateway.FromDBInt(reader, reader.GetOrdinal("TaxShikinKmkId"));
                        data.Shikin.TaxShikinCyuId = TableGateway.FromDBInt(reader, reader.GetOrdinal("TaxShikinCyuId"));
                        data.Shikin.TaxShikinShoId = TableGateway.FromDBInt(reader, reader.GetOrdinal("TaxShikinShoId"));
                        data.Shikin.ShomiId = TableGateway.FromDBInt(reader, reader.GetOrdinal("ShomiId"));
                        data.Shikin.KikinId = TableGateway.FromDBInt(reader, reader.GetOrdinal("KikinId"));
                        data.Shikin.SubKikinId = TableGateway.FromDBInt(reader, reader.GetOrdinal("SubKikinId"));
                    }
                    break;
            }
            return data;
        }
    }
}
