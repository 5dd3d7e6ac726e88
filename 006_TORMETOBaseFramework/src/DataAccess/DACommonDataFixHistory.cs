/*
 * Reads and writes data-fix history rows. SelectUnions queries the same history table across many
 * data areas at once. It builds one SELECT template with a placeholder for the area name, fills
 * the template in for each area, joins the copies with UNION ALL in batches of 100, and maps every
 * row through CreateFromReader. AppendWherePhrase supplies the shared filter. Insert writes one
 * row, stamped with the current time, through Common_App_DataFixHistoryGateway.
 */
using TORMETO.BaseFramework.DB;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System;
using TORMETO.SaasClient2;
using System.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.BaseFramework.DataAccess
{
    /// <summary>
    /// データ修復履歴データアクセスクラス
    /// </summary>
    [ExceptionContext("データ修復履歴", "DADFH000900", ServerLayerType.DataAccess)]
    [SessionContext(SessionMode.FullAuto)]
    [LoggingContext]
    internal class DACommonDataFixHistory : ContextBoundObject
    {
    	internal const string Subject = "データ修復履歴";
        internal const string Code = "DADFH";

        /// <summary>
        /// 検索
        /// </summary>
        /// <param name="beCondition">BECommonDataFixHistoryConditionオブジェクト</param>
        /// <returns>データ修復履歴のリスト</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BECommonDataFixHistory> SelectUnions(string appId, List<string> dataAreas, BECommonDataFixHistoryCondition beCondition)
        {
            // Number of areas per query. For example, 250 areas run three queries of 100, 100 and
            // 50 areas; an empty list runs none and returns an empty list.
            const int UNION_PER_LOOP = 100;
            List<BECommonDataFixHistory> result = new List<BECommonDataFixHistory>();
            int skipCount = 0;
            var gateway = new Common_App_DataFixHistoryGateway();
            int rest = dataAreas.Count;
            string dot = DatabaseFactory.GetSchemaDot();
            for (; 0 < rest; rest -= UNION_PER_LOOP) {
                var areas = dataAreas.Skip(skipCount).Take(UNION_PER_LOOP);
                StringBuilder allQuery = new StringBuilder();
                StringBuilder subQuery = new StringBuilder();
                var builder = new WhereQueryBuilder(subQuery);
                bool doAppendUnionAll = false;
                // Passing the literal "{0}" as argument 0 leaves a fresh {0} placeholder both in
                // the CAST and before the dot and table name. Each area name therefore becomes the
                // DataAreaName value and also the prefix of the queried table.
                subQuery.AppendFormat("SELECT CAST('{0}' AS varchar(20)) AS DataAreaName, {1} FROM {0}{2}{3}", @"{0}", gateway.ColumnListPhrase, dot, gateway.TableName);
                // The WHERE text is appended to subQuery once, before it is copied, so every UNION
                // branch refers to the same parameters in builder.Parameters.
                AppendWherePhrase(appId, beCondition, builder);
                foreach (var area in areas) {
                    if (doAppendUnionAll) {
                        allQuery.Append(" UNION ALL ");
                    }
                    // Fills both {0} placeholders with the current area name.
                    allQuery.AppendFormat(subQuery.ToString(), area);
                    doAppendUnionAll = true;
                }
                // The ordering applies within one batch only; rows from later batches are appended
                // after those of earlier ones.
                allQuery.Append(" ORDER BY DataAreaName, FixCode, UpdateTime");
                using (IDataReader reader = gateway.ExecuteReader(allQuery, builder.Parameters))
                {
                    while (reader.Read())
                    {
                        result.Add(CreateFromReader(reader));
                    }
                }
                skipCount += UNION_PER_LOOP;
            }
            return result;
        }
        
        protected void AppendWherePhrase(string appId, BECommonDataFixHistoryCondition beCondition, WhereQueryBuilder builder)
        {
        	// AppId is filtered even when the condition is null. The lengths 10 and 20 match the
        	// parameter sizes the gateway uses for AppId and FixCode.
        	builder.AppendString("AppId", appId, 10);
            if (beCondition == null) { return; }
            
			builder.AppendString("FixCode", beCondition.FixCode, 20);
            builder.Append("Status", beCondition.Status);
        }

        protected BECommonDataFixHistory CreateFromReader(IDataReader reader)
        {
            BECommonDataFixHistory beDataFixHistory = new BECommonDataFixHistory();
            int i = 0;
        	// Index 0 is the DataAreaName column added by SelectUnions. The later reads expect the
        	// columns to follow in the order AppId, UserId, ComputerName, FixCode, Status,
        	// ErrorCode, Details, UpdateTime.
        	beDataFixHistory.DataArea = TableGateway.FromDBString(reader, i++);
            beDataFixHistory.AppId = TableGateway.FromDBString(reader, i++);
            beDataFixHistory.UserId = TableGateway.FromDBString(reader, i++);
            beDataFixHistory.ComputerName = TableGateway.FromDBString(reader, i++);
            beDataFixHistory.FixCode = TableGateway.FromDBString(reader, i++);
            // Status is read as a 16-bit value, matching the Int16 parameter the gateway writes.
            beDataFixHistory.Status = reader.GetInt16(i++);
            beDataFixHistory.ErrorCode = TableGateway.FromDBString(reader, i++);
            beDataFixHistory.Details = TableGateway.FromDBString(reader, i++);
            beDataFixHistory.UpdateTime = reader.GetDateTime(i++);
            return beDataFixHistory;
        }

        /// <summary>
        /// データ作成メソッド
        /// </summary>
        /// <param name="beDataFixHistory">BECommonDataFixHistoryオブジェクト</param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Insert(string appId, BECommonDataFixHistory beDataFixHistory)
        {
            Common_App_DataFixHistoryGateway gateway = new Common_App_DataFixHistoryGateway();
            // The entity passed in is modified: its UpdateTime is set to local now before the row
            // is written.
            beDataFixHistory.UpdateTime  = DateTime.Now;
            return gateway.Insert(appId, beDataFixHistory.UserId, beDataFixHistory.ComputerName, beDataFixHistory.FixCode, beDataFixHistory.Status, TableGateway.ToDBString(beDataFixHistory.ErrorCode), TableGateway.ToDBString(beDataFixHistory.Details), beDataFixHistory.UpdateTime);
        }
    }
}
