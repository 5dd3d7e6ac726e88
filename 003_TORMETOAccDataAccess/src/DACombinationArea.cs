/*
 * Clears budget data in two passes: BudgetData rows under headers in the Temporary register state
 * are deleted, along with every BudgetData row of the DetailsMoney type, and then each
 * BudgetHeader left without any BudgetData row is deleted. DeleteBudget drives the sequence. It
 * calls DeleteBudgetData before SelectHeaderId so that the header query sees the rows the first
 * pass has just removed. Each statement runs on its own new Database instance, and the class
 * attributes supply the exception, logging and session handling.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    // 合算領域
    [ExceptionContext(Info, ErrCode, ServerLayerType.DataAccess)]
    [LoggingContext()]
    [SessionContext(SessionMode.FullAuto)]
    public class DACombinationArea
    {
        /// <summary>
        /// Passed with ErrCode to the class's ExceptionContext attribute.
        /// </summary>
        internal const String Info = "合算領域";
        internal const string ErrCode = "DACAR";

        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int DeleteBudget()
        {
            // BudgeDataの削除
            this.DeleteBudgetData();

            // BudgeHeaderのIDのみ存在するもの
            List<int> budgeHeaderIdList = this.SelectHeaderId();
            // Example: Temporary header 1 has rows, header 2 holds only DetailsMoney rows, and
            // header 3 has other rows. After the data pass, headers 1 and 2 have no rows and are
            // listed here, while header 3 is kept. The returned count covers only these header
            // rows, not the BudgetData rows deleted above.
            if (budgeHeaderIdList.Count > 0)
            {
                StringBuilder query = new StringBuilder();
                query.Append("DELETE FROM ");
                query.Append("BudgetHeader");
                WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);
                whereQuery.AppendCollection<int>("Id", budgeHeaderIdList, true);

                // クエリ実行
                Database db = new Database();
                return db.ExecuteCommand(query.ToString(), whereQuery.Parameters.ToArray());
            }
            // Nothing is deleted when no header is orphaned, so the DELETE is never sent with an
            // empty id set.
            return 0;
        }

        // BudgetDataの削除
        private int DeleteBudgetData()
        {
            int deleteCnt = 0;
            // BudgetHeaderIdに基づき削除
            StringBuilder query;
            // Headers still in the Temporary register state; their data rows are removed whatever
            // their data type.
            List<int> budgeHeaderIdList = this.SelectTemporaryHeaderId();
            if (budgeHeaderIdList.Count > 0)
            {
                query = new StringBuilder();
                query.Append("DELETE FROM ");
                query.Append("BudgetData");
                WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);
                whereQuery.AppendCollection<int>("BudgetHeaderId", budgeHeaderIdList, true);

                // クエリ実行
                Database db = new Database();
                deleteCnt += db.ExecuteCommand(query.ToString(), whereQuery.Parameters.ToArray());
            }

            query = new StringBuilder();
            // Runs whether or not any Temporary header exists, removing DetailsMoney rows under
            // every header.
            query.AppendFormat("DELETE FROM {0} WHERE (BudgetDataType = {1}) ", "BudgetData", (int)BudgetDataType.DetailsMoney);
            Database futyDB = new Database();
            deleteCnt += futyDB.ExecuteCommand(query.ToString());

            return deleteCnt;
        }

        // BudgetHeaderのIDのみ存在するもの
        private List<int> SelectHeaderId()
        {
            List<int> idList = new List<int>();
            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            // The LEFT OUTER JOIN keeps headers with no matching BudgetData row, and the IS NULL
            // test then selects exactly those.
            query.AppendFormat("SELECt BH.Id FROM {0} AS BH LEFT OUTER JOIN {1} AS BD ON BH.Id = BD.BudgetHeaderId WHERE BD.BudgetHeaderId IS NULL",
                "BudgetHeader", "BudgetData");

            // クエリ実行
            Database db = new Database();
            using (IDataReader reader = db.ExecuteReader(query.ToString(), whereQuery.Parameters.ToArray(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    idList.Add(TableGateway.FromDBInt(reader, 0));
                }
            }
            return idList;
        }

        private List<int> SelectTemporaryHeaderId()
        {
            List<int> idList = new List<int>();
            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            query.AppendFormat("SELECt BH.Id FROM {0} AS BH WHERE BH.BudgetRegisterState = {1}", "BudgetHeader", (int)BudgetRegisterState.Temporary);

            // クエリ実行
            Database db = new Database();
            using (IDataReader reader = db.ExecuteReader(query.ToString(), whereQuery.Parameters.ToArray(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    idList.Add(TableGateway.FromDBInt(reader, 0));
                }
            }
            return idList;
        }
    }
}
