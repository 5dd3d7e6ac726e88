/*
 * Keeps the list of registration numbers whose digital invoices are to be received, one row per
 * number and check-area user. Insert and Delete pass the key fields straight to a
 * ReceivedEInvoiceTargetGateway. Select asks CreateSelectQueryInfo for the SQL text and its
 * parameters together as a QueryInfo, runs the query, and maps each row with CreateFromReader. The
 * query-building steps are virtual, so a subclass can replace the WHERE or ORDER BY part on its
 * own.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

namespace TORMETO.EITool
{
    [ExceptionContext("受信対象デジタルインボイス", "DARET", ServerLayerType.BusinessComponent)]
    [LoggingContext, SessionContext(SessionMode.FullAuto)]
    internal class DAReceivedEInvoiceTarget : ContextBoundObject
    {
        /// <summary>
        /// Info and ErrCode repeat the strings in the ExceptionContext attribute above; keep both
        /// places the same.
        /// </summary>
        internal const string Info = "受信対象デジタルインボイス";
        internal const string ErrCode = "DARET";
        #region コンストラクター
        #endregion

        #region パブリックメソッド

        /// <summary>
        /// 取得対象のデジタルインボイスを登録します。
        /// </summary>
        /// <param name="target">受信デジタルインボイス</param>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEReceivedEInvoiceTarget Insert(BEReceivedEInvoiceTarget target)
        {
            var gateway = new ReceivedEInvoiceTargetGateway();

            // Only the number, name and check-area user id are written, and target is returned
            // unchanged.
            gateway.Insert(
                target.BusinessRegistrationNumber,
                target.BusinessRegistrationName,
                target.CheckAreaUserId);

            return target;
        }

        /// <summary>
        /// 取得対象のデジタルインボイスを削除します。
        /// </summary>
        /// <param name="target">受信デジタルインボイス</param>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual Int32 Delete(BEReceivedEInvoiceTarget target)
        {
            // Rows are identified by the registration number together with CheckAreaUserId. The
            // result is the gateway's delete count.
            return new ReceivedEInvoiceTargetGateway().Delete(
                target.BusinessRegistrationNumber,
                target.CheckAreaUserId);
        }

        /// <summary>
        /// 取得対象のデジタルインボイスを検索します。
        /// </summary>
        /// <param name="condition">検索条件</param>
        /// <param name="forUpdate">更新目的で読み込みの場合は true</param>
        /// <returns>取得した受信デジタルインボイス</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEReceivedEInvoiceTarget> Select(BEReceivedEInvoiceTargetCondition condition, Boolean forUpdate)
        {
            var result = new List<BEReceivedEInvoiceTarget>();
            var gateway = new ReceivedEInvoiceTargetGateway();
            // forUpdate decides whether the two lock hints are added to the statement.
            var queryInfo = this.CreateSelectQueryInfo(gateway, condition, forUpdate);

            // Query and Parameters come from the same QueryInfo, so the text and the values it
            // refers to stay paired.
            using (var reader = gateway.ExecuteReader(queryInfo.Query, queryInfo.Parameters))
            {
                while (reader.Read())
                {
                    result.Add(CreateFromReader(reader));
                }
            }

            return result;
        }

        /// <summary>
        /// 検索結果を表すオブジェクトを作成します。
        /// </summary>
        protected class QueryInfo
        {
            /// <summary>
            /// クエリ文字列を取得します。
            /// </summary>
            public StringBuilder Query { get; }

            /// <summary>
            /// パラメータのリストを取得します。
            /// </summary>
            public List<IDbDataParameter> Parameters { get; }

            /// <summary>
            /// インスタンスを生成します。
            /// </summary>
            /// <param name="query">クエリ</param>
            /// <param name="parameters">パラメータ</param>
            public QueryInfo( StringBuilder query, List<IDbDataParameter> parameters )
            {
                // QueryInfo only pairs the SQL buffer with the parameter list produced by the
                // WHERE builder.
                this.Query = query;
                this.Parameters = parameters;
            }
        }

        /// <summary>
        /// 検索用SQLの情報を取得します。
        /// </summary>
        /// <param name="gateway">ドメインオブジェクト</param>
        /// <param name="condition">検索条件</param>
        /// <param name="withUpdateLock">更新ロック用クエリを追加する場合は true</param>
        /// <returns></returns>
        protected virtual QueryInfo CreateSelectQueryInfo(ReceivedEInvoiceTargetGateway gateway, BEReceivedEInvoiceTargetCondition condition, bool withUpdateLock)
        {
            // Statement order: SELECT phrase, optional SQL Server hint, WHERE text, fixed ORDER
            // BY, then the optional PostgreSQL hint at the end.
            var query = new StringBuilder();

            // SELECT
            query.AppendLine(gateway.SelectPhrase);

            // 更新ロック開始
            if (withUpdateLock)
            {
                // このデータベース限定の更新ロック用のクエリを追加
                query.AppendFormat("{0} ", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // WHERE
            var wherePhrase = this.CreateWherePhrase(condition);
            // Here the WHERE builder has its own buffer, so its text is appended explicitly. Its
            // Parameters are returned alongside it in the QueryInfo.
            query.AppendLine(wherePhrase.ToString());

            // ORDER BY
            query.AppendLine(this.CreateOrderByPhrase());

            // 更新ロック終了
            if (withUpdateLock)
            {
                // このデータベース限定の更新ロック用のクエリを追加
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            return new QueryInfo(query, wherePhrase.Parameters);
        }

        /// <summary>
        /// WHERE句を作成します。
        /// </summary>
        /// <param name="condition">検索条件</param>
        /// <returns>作成したWhereQueryBuilder</returns>
        protected virtual WhereQueryBuilder CreateWherePhrase(BEReceivedEInvoiceTargetCondition condition)
        {
            // A null condition returns an empty builder, so no filter is added and every row is
            // read.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder();

            if (condition != null)
            {
                // The registration number filter uses the condition's operator, single value and
                // collection, with 14 passed as the length.
                WhereQueryBuilderHelper.AppendString(
                    whereQuery,
                    condition.BusinessRegistrationNumberOperator,
                    "ReceivedEInvoiceTarget.BusinessRegistrationNumber",
                    condition.BusinessRegistrationNumber,
                    condition.BusinessRegistrationNumberCollection,
                    14,
                    false);

                // The check-area user filter is built the same way, from the condition's operator,
                // value and collection.
                WhereQueryBuilderHelper.Append(
                    whereQuery, 
                    condition.AreaUserIdOperator,
                    "ReceivedEInvoiceTarget.CheckAreaUserId",
                    condition.AreaUserId,
                    condition.AreaUserIdCollection);
            }

            return whereQuery;
        }

        /// <summary>
        /// Order by 句を作成します。
        /// </summary>
        /// <returns>Order by 句</returns>
        protected virtual string CreateOrderByPhrase()
        {
            // ソートキーを用いて、ソート条件を取得
            return "ORDER BY BusinessRegistrationNumber ";
        }

        /// <summary>
        /// IDataReaderからBEReceivedEInvoiceTargetを作成します。
        /// </summary>
        /// <param name="reader">IDataReader</param>
        /// <returns>作成したBEReceivedEInvoiceTarget</returns>
        protected static BEReceivedEInvoiceTarget CreateFromReader(IDataReader reader)
        {
            // Columns are read by position in the order number, name, user id, so the SELECT
            // phrase must list them in that order.
            int index = 0;
            var target = new BEReceivedEInvoiceTarget()
            {
                BusinessRegistrationNumber = TableGateway.FromDBString(reader, index++),
                BusinessRegistrationName = TableGateway.FromDBString(reader, index++),
                CheckAreaUserId = reader.GetInt32(index++),
            };

            return target;
        }
        #endregion
    }
}
