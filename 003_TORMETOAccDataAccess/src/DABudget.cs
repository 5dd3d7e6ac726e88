/*
 * Reads and writes budget data in two tables: headers, and detail rows linked to them by
 * BudgetHeaderId. Queries return the distinct months that hold nonzero budget input and the
 * distinct budget dates. Header lookups are split into slices of department ids and passed to the
 * header data access object. Deletion removes detail rows before their headers, in batches of up
 * to 2000 ids, because the detail delete finds its rows through the headers. Registration writes
 * all headers through one prepared insert, then all detail rows through another, keyed by header
 * Id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// Info and ErrCode below are the values handed to the exception context attribute on this
    /// class.
    /// </summary>
    [ExceptionContext(DABudget.Info, DABudget.ErrCode, ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    internal class DABudget : ContextBoundObject
    {
        /// <summary>
        /// 部科別予算の最大件数
        /// </summary>
        private const int MaxCount = 12;

        /// <summary>
        /// 分散モード行の最大件数
        /// </summary>
        private const int RemLineMaxCount = 300;

        /// <summary>
        /// トレースログで表示する情報の名称
        /// </summary>
        internal const string Info = "予算データ";

        /// <summary>
        /// エラーコード
        /// </summary>
        internal const string ErrCode = "DABUD";

        /// <summary>
        /// Returns each month once, through GROUP BY. A month is included when it has a
        /// detail-money row with a nonzero debit or credit, or a month-budget row with a nonzero
        /// MonthBudgetDate, and its header is not a request-type budget. There is no ORDER BY, so
        /// the months come back in whatever order the database groups them.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual List<int> SelectInputBudgetMonth()
        {
            var monthList = new List<int>();

            var sql = new StringBuilder();
            // Table names and enum values are formatted into the SQL text as integers, so the
            // query has no parameters. The outer parentheses keep the OR of the two data-type
            // cases inside the AND with the header type filter. Example: a month whose only detail
            // rows have DrMoney 0 and CrMoney 0 is left out.
            sql.AppendFormat(
                "SELECT BD.Month " +
                "FROM {0} AS BD " +
                "INNER JOIN {1} As BH ON BD.BudgetHeaderId = BH.Id " +
                "WHERE " +
                "(" +
                "(" +
                    "(BD.BudgetDataType = {2}) AND " +
                    "(BD.DrMoney != 0 OR BD.CrMoney != 0)" +
                ") OR (" +
                    "(BD.BudgetDataType = {3}) AND " +
                    "(BD.MonthBudgetDate <> 0)" +
                ")" +
                ") " +
                "AND (BH.NpcBudgetType != {4}) " +
                "GROUP BY BD.Month",
                "BudgetData",
                "BudgetHeader",
                (int)BudgetDataType.DetailsMoney,
                (int)BudgetDataType.MonthBudget,
                (int)NpcBudgetType.Request);

            using (var rd = new Database().ExecuteReader(sql.ToString(), CommandBehavior.Default))
            {
                while (rd.Read())
                {
                    // Column 0 is BD.Month, the only selected column.
                    monthList.Add(rd.GetInt32(0));
                }
            }

            return monthList;
        }

        /// <summary>
        /// Fetches headers matching the condition through the header data access object. When
        /// department ids are given, each call gets at most 2000 of them, and the results of all
        /// calls are concatenated in slice order.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual List<BEBudgetHeader> SelectBudgetHeader(BEBudgetHeaderCondition headerCondition)
        {
            var result = new List<BEBudgetHeader>();

            if (headerCondition.BuIdCollection.Count > 0)
            {
                // 部門条件のリストを2000件ずつに分割して検索し、結果を結合して返す
                var headerCondition2 = headerCondition.Clone();
                for (int i = 0; i < headerCondition.BuIdCollection.Count; i += 2000)
                {
                    List<int> buList = null;
                    // The last slice takes whatever remains. Example with 4500 ids: i = 0 and i =
                    // 2000 each take 2000. At i = 4000, 4000 + 2000 >= 4500, so GetRange(4000,
                    // 500) takes the rest.
                    if (i + 2000 >= headerCondition.BuIdCollection.Count)
                    {
                        buList = headerCondition.BuIdCollection.GetRange(i, headerCondition.BuIdCollection.Count - i);
                    }
                    else
                    {
                        buList = headerCondition.BuIdCollection.GetRange(i, 2000);
                    }
                    headerCondition2.BuIdCollection = buList;
                    result.AddRange(DAFactory.Instance.CreateDABudgetHeader().Select(headerCondition2));
                }
            }
            else
            {
                // With no department ids, the condition is passed unchanged in a single call.
                result.AddRange(DAFactory.Instance.CreateDABudgetHeader().Select(headerCondition));
            }

            return result;
        }

        /// <summary>
        /// Returns each distinct BudgetDate among headers whose NpcBudgetType is 1 or 2, cast from
        /// the stored int to IntDate. There is no ORDER BY, so the order is whatever the database
        /// returns.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual List<IntDate> SelectBudgetDate()
        {
            var budgetDateList = new List<IntDate>();
            var sql = new StringBuilder();
            sql.AppendFormat(
                "SELECT BudgetDate " +
                "FROM {0} " +
                "WHERE NpcBudgetType IN (1,2) " +
                "GROUP BY BudgetDate",
                "BudgetHeader");

            using (var rd = new Database().ExecuteReader(sql.ToString(), CommandBehavior.Default))
            {
                while (rd.Read())
                {
                    budgetDateList.Add((IntDate)rd.GetInt32(0));
                }
            }

            return budgetDateList;
        }

        /// <summary>
        /// The values in idList are matched against BuId, not against header Id. Every header of
        /// the given budget type for those departments is removed, together with its detail rows.
        /// The ids are bound as parameters, while budgetType is formatted into the SQL as an
        /// integer.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual void Delete(NpcBudgetType budgetType, List<int> idList)
        {
            var queryString = string.Empty;
            var inParamString = new StringBuilder();
            var cmdDataParams = new List<IDbDataParameter>();
            var cmdHeaderParams = new List<IDbDataParameter>();
            // Detail rows are found through a subquery on BudgetHeader, so this statement must run
            // before the header delete of the same batch. Once the headers are gone, the subquery
            // would match nothing and the detail rows would stay.
            Func<string, string> CreateDeleteDataQueryString = (paramString) =>
            {
                return string.Format(
                    "DELETE FROM {0} WHERE BudgetHeaderId IN ( Select Id from {1} WHERE BuId IN ({2}) AND NpcBudgetType = {3})",
                    "BudgetData",
                    "BudgetHeader",
                    paramString,
                    (int)budgetType);
            };

            Func<string, string> CreateDeleteHeaderQueryString = (paramString) =>
            {
                return string.Format(
                    "DELETE FROM {0} WHERE BuId IN ({1}) AND NpcBudgetType = {2}",
                    "BudgetHeader",
                    paramString,
                    (int)budgetType);
            };

            // Each id gets a parameter named @Id1, @Id2 and so on. It is added with the same name
            // and value to two lists, so each of the two commands receives its own parameter
            // objects.
            var paramNumber = 0;
            idList.ForEach(id =>
            {
                if (inParamString.Length > 0)
                {
                    inParamString.Append(", ");
                }
                
                paramNumber++;
                var paramName = string.Format("@Id{0}", paramNumber);
                inParamString.Append(paramName);
                cmdDataParams.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, id));
                cmdHeaderParams.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, id));
                
                // When a batch reaches 2000 parameters, both deletes run and the builder, lists
                // and counter restart, so names begin again at @Id1. Example: with 4500 ids, full
                // batches run after the 2000th and the 4000th id, and the last 500 are left for
                // the step after the loop.
                if (cmdDataParams.Count >= 2000)
                {
                    queryString = string.Empty;
                    queryString = CreateDeleteDataQueryString(inParamString.ToString());
                    new Database().ExecuteCommand(queryString.ToString(), cmdDataParams.ToArray());

                    queryString = string.Empty;
                    queryString = CreateDeleteHeaderQueryString(inParamString.ToString());
                    new Database().ExecuteCommand(queryString.ToString(), cmdHeaderParams.ToArray());

                    inParamString = new StringBuilder();
                    cmdDataParams = new List<IDbDataParameter>();
                    cmdHeaderParams = new List<IDbDataParameter>();
                    paramNumber = 0;
                }
            });

            // Runs the final partial batch. Nothing executes when idList is empty, or when its
            // count is an exact multiple of 2000, since the last full batch already reset the
            // builder.
            if (inParamString.Length > 0)
            {
                queryString = string.Empty;
                queryString = CreateDeleteDataQueryString(inParamString.ToString());
                new Database().ExecuteCommand(queryString.ToString(), cmdDataParams.ToArray());

                queryString = string.Empty;
                queryString = CreateDeleteHeaderQueryString(inParamString.ToString());
                new Database().ExecuteCommand(queryString.ToString(), cmdHeaderParams.ToArray());
            }
        }

        /// <summary>
        /// 予算データ（予算ヘッダ、部科別予算、分散モードデータ）を登録する
        /// </summary>
        /// <param name="budgetHeaderList">予算ヘッダのリスト</param>
        /// <param name="budgetDataDict">部科別予算のリスト</param>
        /// <param name="budgetRegisterState">登録状態</param>
        [MethodExceptionAttribute(ExceptionVerbType.Create)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual List<BEBudgetHeader> BatchInsert(
            List<BEBudgetHeader> budgetHeaderList,
            Dictionary<int, List<BEBudgetDataCore>> budgetDataDict,
            BudgetRegisterState budgetRegisterState)
        {
            //ヘッダ登録
            this.BatchInsertHeader(budgetHeaderList, budgetRegisterState);
            //明細登録
            this.BatchInsertData(budgetDataDict);

            // Returns the list it was given; BatchInsertHeader has stamped each entry's UpdateTime
            // with the insert time.
            return budgetHeaderList;
        }

        /// <summary>
        /// 予算ヘッダのバッチインサートを行う
        /// </summary>
        /// <param name="beInsertList">登録対象の予算ヘッダリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Create)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        protected virtual List<BEBudgetHeader> BatchInsertHeader(List<BEBudgetHeader> beInsertList, BudgetRegisterState budgetRegisterState)
        {
            // A single timestamp taken before the loop is shared by every row, so all headers from
            // one call carry the same InputDateTime and UpdateTime.
            var dateTime = DateTime.Now;

            var budgetHeaderGateway = new BudgetHeaderGateway();
            // データベース接続処理
            var db = new Database();
            // Columns are appended in the order in which each row's values array must list them,
            // because the values are passed as a plain array without names. Id is taken from the
            // entity, not generated here.
            var insertBuilder = new InsertCommandBuilder(budgetHeaderGateway.TableName);
            insertBuilder.Append("Id", DbType.Int32);
            insertBuilder.Append("MgrId", DbType.Int32);
            insertBuilder.Append("BuId", DbType.Int32);
            insertBuilder.Append("NpcBudgetType", DbType.Int16);
            insertBuilder.Append("BudgetNumber", DbType.Int16);
            insertBuilder.Append("BudgetDate", DbType.Int32);
            insertBuilder.Append("InputDateTime", DbType.DateTime);
            insertBuilder.Append("InputAreaUserId", DbType.Int32);
            insertBuilder.Append("BudgetRegisterState", DbType.Int16);
            insertBuilder.Append("ApprovalRank", DbType.Int16);
            insertBuilder.Append("ApprovalAreaUserId1", DbType.Int32);
            insertBuilder.Append("ApprovalAreaUserId2", DbType.Int32);
            insertBuilder.Append("ApprovalAreaUserId3", DbType.Int32);
            insertBuilder.Append("ApprovalAreaUserId4", DbType.Int32);
            insertBuilder.Append("ApprovalAreaUserId5", DbType.Int32);
            insertBuilder.Append("ApprovalDateTime1", DbType.DateTime);
            insertBuilder.Append("ApprovalDateTime2", DbType.DateTime);
            insertBuilder.Append("ApprovalDateTime3", DbType.DateTime);
            insertBuilder.Append("ApprovalDateTime4", DbType.DateTime);
            insertBuilder.Append("ApprovalDateTime5", DbType.DateTime);
            insertBuilder.Append("UpdateTime", DbType.DateTime);

            // The insert is prepared once and executed per row. After the loop,
            // ExecuteBufferingPreparedCommand and then ClearPreparedCommand are called. An empty
            // list still prepares and clears the command.
            db.CreatePreparedCommand(insertBuilder.ToString(), insertBuilder.GetParameterArray());

            // A DateTime of zero ticks, written through ToDBDateTime into all five approval date
            // columns.
            var defaultDateTime = new DateTime(0);

            // 登録処理
            beInsertList.ForEach(beInsert =>
            {
                // Writing the timestamp back onto the entity is how the caller sees the stored
                // UpdateTime in the returned list.
                beInsert.UpdateTime = dateTime;
                // バインドする値のリスト
                var values = new object[]
                {
                    // Id
                    beInsert.Id, 
                    // MgrId
                    beInsert.MgrId,
                    beInsert.BuId,
                    // NpcBudgetType
                    (short)beInsert.NpcBudgetType,
                    // BudgetNumber
                    beInsert.BudgetNumber,
                    // BudgetDate
                    (int)beInsert.BudgetDate,
                    // InputDateTime
                    TableGateway.ToDBDateTime(beInsert.UpdateTime),
                    // InputAreaUserId
                    beInsert.InputAreaUserId,
                    // BudgetRegisterState
                    (short)budgetRegisterState,
                    // ApprovalRank
                    (short)beInsert.ApprovalRank,
                    // ApprovalAreaUserId1
                    TableGateway.ToDBInt(0),
                    // ApprovalAreaUserId2
                    TableGateway.ToDBInt(0),
                    // ApprovalAreaUserId3
                    TableGateway.ToDBInt(0),
                    // ApprovalAreaUserId4
                    TableGateway.ToDBInt(0),
                    // ApprovalAreaUserId5
                    TableGateway.ToDBInt(0),
                    // ApprovalDateTime1
                    TableGateway.ToDBDateTime(defaultDateTime),
                    // ApprovalDateTime2
                    TableGateway.ToDBDateTime(defaultDateTime),
                    // ApprovalDateTime3
                    TableGateway.ToDBDateTime(defaultDateTime),
                    // ApprovalDateTime4
                    TableGateway.ToDBDateTime(defaultDateTime),
                    // ApprovalDateTime5
                    TableGateway.ToDBDateTime(defaultDateTime),
                    // UpdateTime
                    TableGateway.ToDBDateTime(beInsert.UpdateTime),
                };

                db.ExecutePreparedCommand(values);
            });

            db.ExecuteBufferingPreparedCommand();
            db.ClearPreparedCommand();

            return beInsertList;
        }

        /// <summary>
        /// 部科別予算のバッチインサートを行う
        /// </summary>
        /// <param name="beInsertDict">登録対象の予算・見積データの部科別予算Dict</param>
        [MethodExceptionAttribute(ExceptionVerbType.Create)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        protected virtual void BatchInsertData(Dictionary<int, List<BEBudgetDataCore>> beInsertDict)
        {
            // データベース接続処理
            var budgetDataGateway = new BudgetDataGateway();
            // Uses the same prepared-insert pattern as the header insert. The parameter
            // definitions limit Summary to 36 characters and Unit1 and Unit2 to 4.
            var db = new Database();
            var insertBuilder = new InsertCommandBuilder(budgetDataGateway.TableName);
            insertBuilder.Append("BudgetHeaderId", DbType.Int32);
            insertBuilder.Append("KmkId", DbType.Int32);
            insertBuilder.Append("CyuId", DbType.Int32);
            insertBuilder.Append("ShoId", DbType.Int32);
            insertBuilder.Append("BudgetDataType", DbType.Int16);
            insertBuilder.Append("LineNumber", DbType.Int16);
            insertBuilder.Append("Month", DbType.Int32);
            insertBuilder.Append("DistributionMode", DbType.Int16);
            insertBuilder.Append("MonthBudgetDate", DbType.Int32);
            insertBuilder.Append("DrMoney", DbType.Currency);
            insertBuilder.Append("CrMoney", DbType.Currency);
            insertBuilder.Append("Summary", DbType.String, 36);
            insertBuilder.Append("Price", DbType.Currency);
            insertBuilder.Append("Quantity1", DbType.Currency);
            insertBuilder.Append("Unit1", DbType.String, 4);
            insertBuilder.Append("Quantity2", DbType.Currency);
            insertBuilder.Append("Unit2", DbType.String, 4);
            insertBuilder.Append("InTranType", DbType.Int16);

            db.CreatePreparedCommand(insertBuilder.ToString(), insertBuilder.GetParameterArray());

            // Each key is written as the BudgetHeaderId of every detail row in its list, so the
            // dictionary must be keyed by the Ids of the headers those rows belong to.
            foreach (var keyValue in beInsertDict)
            {
                // 登録処理
                keyValue.Value.ForEach(beInsert =>
                {
                    // バインドする値のリスト
                    var values = new object[]
                    {
                        // BudgetHeaderId
                        keyValue.Key, 
                        // KmkId
                        beInsert.KmkId,
                        // CyuId
                        TableGateway.ToDBInt(beInsert.CyuId),
                        // ShoId
                        TableGateway.ToDBInt(beInsert.ShoId),
                        // BudgetDataType
                        (short)beInsert.BudgetDataType,
                        // LineNumber
                        beInsert.LineNumber,
                        // Month
                        beInsert.Month,
                        // DistributionMode
                        (short)beInsert.DistributionMode,
                        // MonthBudgetDate
                        (int)beInsert.MonthBudgetDate,
                        // DrMoney
                        beInsert.DrMoney,
                        // CrMoney
                        beInsert.CrMoney,
                        // Summary
                        TableGateway.ToDBString(beInsert.Summary),
                        // Price
                        beInsert.Price,
                        // Quantity1
                        beInsert.Quantity1,
                        // Unit1
                        TableGateway.ToDBString(beInsert.Unit1),
                        // Quantity2
                        beInsert.Quantity2,
                        // Unit2
                        TableGateway.ToDBString(beInsert.Unit2),
                        // InTranType
                        (short)beInsert.InTranType,
                    };

                    db.ExecutePreparedCommand(values);
                });
            }

            // Called once after all dictionary entries, so one prepared command covers the rows of
            // every header. An empty dictionary still prepares and clears it.
            db.ExecuteBufferingPreparedCommand();
            db.ClearPreparedCommand();
        }
    }
}
