/*
 * Sums, for one kmkId over an inclusive IntDate range, a budget amount from BudgetData and an
 * actual amount from registered journal lines, both as debit minus credit. Each method runs one
 * fixed parameterized scalar query through a new Database and converts the result to decimal; the
 * methods share no state and need no call order.
 */
using System;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 予算残の集計: 科目の予算額（予算データの借方－貸方）と実績額（仕訳の借方－貸方）を期間で合計します。
    /// </summary>
    [ExceptionContext(Info, ErrCode, ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    internal class DABudgetBalance : ContextBoundObject
    {
        /// <summary>
        /// Info and ErrCode are arguments of the ExceptionContext attribute on the class, so they
        /// must stay compile-time constants.
        /// </summary>
        internal const string Info = "予算残";
        internal const string ErrCode = "DABBL";

        /// <summary>科目の予算額（借方－貸方）を、予算月の日付が期間内のものについて合計します。</summary>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual decimal SumBudgetMoney(int kmkId, IntDate from, IntDate to)
        {
            // BETWEEN includes both ends; a null DrMoney or CrMoney counts as 0, and with no
            // matching row the outer COALESCE gives 0. For example, Dr 500 and Cr 200 give 300.
            const string query = "SELECT COALESCE(SUM(COALESCE(DrMoney, 0) - COALESCE(CrMoney, 0)), 0) FROM BudgetData"
                + " WHERE KmkId = @KmkId AND MonthBudgetDate BETWEEN @From AND @To";
            return Convert.ToDecimal(new Database().ExecuteScalar(query, new IDbDataParameter[]
            {
                DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId),
                DatabaseFactory.CreateParameter("@From", DbType.Int32, (int)from),
                DatabaseFactory.CreateParameter("@To", DbType.Int32, (int)to),
            }));
        }

        /// <summary>科目の実績額（借方－貸方。税込のときは消費税額を含めます）を、伝票日付が期間内の登録済みの仕訳（除く伝票を除く）について合計します。</summary>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual decimal SumJournalMoney(int kmkId, IntDate from, IntDate to, int exceptHeaderId, bool inTax)
        {
            // The sign comes from DrCrMode: 1 adds and any other value subtracts. With InTax 1 the
            // tax is added before the sign, so a credit of 1000 with tax 100 gives -1100.
            const string query = "SELECT COALESCE(SUM((CASE WHEN d.DrCrMode = 1 THEN 1 ELSE -1 END)"
                + " * (d.Money + CASE WHEN @InTax = 1 THEN COALESCE(d.TaxMoney, 0) ELSE 0 END)), 0)"
                + " FROM JournalData d INNER JOIN JournalHeader h ON h.Id = d.HeaderId"
                + " WHERE d.KmkId = @KmkId AND h.Date BETWEEN @From AND @To AND h.Id <> @HeaderId AND h.State = @State";
            // Passing exceptHeaderId leaves that one journal header out of the sum, and only rows
            // whose header State equals Registered count.
            return Convert.ToDecimal(new Database().ExecuteScalar(query, new IDbDataParameter[]
            {
                DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId),
                DatabaseFactory.CreateParameter("@From", DbType.Int32, (int)from),
                DatabaseFactory.CreateParameter("@To", DbType.Int32, (int)to),
                DatabaseFactory.CreateParameter("@HeaderId", DbType.Int32, exceptHeaderId),
                DatabaseFactory.CreateParameter("@State", DbType.Int32, (int)JournalState.Registered),
                DatabaseFactory.CreateParameter("@InTax", DbType.Int32, inTax ? 1 : 0),
            }));
        }
    }
}
