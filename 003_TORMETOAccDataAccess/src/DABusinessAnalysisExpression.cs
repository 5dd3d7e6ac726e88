/*
 * Reads, counts, inserts, updates and deletes rows of the BusinessAnalysisExpression table and
 * maps each row to and from a BEBusinessAnalysisExpression entity. Select builds one SQL string:
 * the gateway's select phrase, then a lock hint, the WHERE clause and ORDER BY. It then turns each
 * row into an entity through CreateFromReader, which reads columns by position. Insert and Update
 * stamp UpdateTime with the local clock before writing, and BatchUpdate rewrites only Name,
 * UseMode and UpdateTime, matched on Id. The methods that use a gateway each create a new one, so
 * no instance state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.BusinessEntity;

using TORMETO.Acc.BusinessEntity;


namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 経営分析計算式 データアクセスレイヤ情報
    /// </summary>
    /// <remarks>
    /// （経営分析計算式 データ アクセスレイヤ情報）
    /// </remarks>
    [ExceptionContext("経営分析計算式", "DABAE", ServerLayerType.DataAccess)]
    [LoggingContext()]
    [SessionContext(SessionMode.FullAuto)]
    internal class DABusinessAnalysisExpression : System.ContextBoundObject
    {
        /// <summary>情報名</summary>
        internal const string Info = "経営分析計算式";
        /// <summary>エラーコード</summary>
        internal const string ErrCode = "DABAE";

        /// <summary>
        /// Builds the SET columns for BatchUpdate: Name as a string of size 46, UseMode stored as 1
        /// or 0, and UpdateTime converted for the database. No other column is written by a batch
        /// update. A new list is built on every call.
        /// </summary>
        private static List<BatchCommandData<BEBusinessAnalysisExpression>> CreareEntityList()
        {
            return new List<BatchCommandData<BEBusinessAnalysisExpression>>()
            {
                new BatchCommandData<BEBusinessAnalysisExpression>("Name", DbType.String, 46, entity => entity.Name),
                new BatchCommandData<BEBusinessAnalysisExpression>("UseMode", DbType.Int16, null, entity => entity.UseMode ? (short)1 : (short)0),
                new BatchCommandData<BEBusinessAnalysisExpression>("UpdateTime", DbType.DateTime, null, entity => TableGateway.ToDBDateTime(entity.UpdateTime))
            };
        }

        /// <summary>
        /// テーブルデータを検索し、条件に一致するDTOのリストを返します。
        /// </summary>
        /// <param name="beCondition">検索条件DTO</param> 
        /// <param name="withUpdlock">更新ロック</param> 
        /// <returns>テーブルデータにより作成されたDTOのリスト</returns>
        /// <remarks>
        /// <para>【機能】</para>
        /// <para>テーブルデータを検索し、条件に一致するDTOのリストを返します。</para>
        /// </remarks>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodException(ExceptionVerbType.Select)]
        public virtual List<BEBusinessAnalysisExpression> Select(BEBusinessAnalysisExpressionCondition beCondition, bool withUpdlock)
        {
            var beList = new List<BEBusinessAnalysisExpression>();
            var gw = new BusinessAnalysisExpressionGateway();

            // SQL文の作成
            var sql = new StringBuilder();

            // The builder wraps the same StringBuilder as sql, so the WHERE text lands wherever
            // sql ends when AppendWherePhrase runs, while its parameters gather in
            // query.Parameters. The select phrase and lock hint must therefore be appended before
            // the condition.
            var query = new WhereQueryBuilder(sql);

            sql.Append(gw.SelectPhrase);
            if (withUpdlock)
            {
                // Here the SQL Server hint is placed straight after the select phrase, ahead of
                // WHERE; the PostgreSQL hint is added further down, after ORDER BY.
                sql.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // With a null condition no WHERE is added, and every row is returned.
            if (beCondition != null)
            {
                AppendWherePhrase(query, beCondition);
            }

            // ORDER BY 句を生成します
            var columnName = new List<string>();
            // Rows sort by Institution, then Code, then Id, so rows that share Institution and
            // Code still come back in Id order.
            columnName.AddRange(new string[] {"Institution", "Code", "Id" });

            StringBuilder orderBy = new StringBuilder();
            orderBy.Append(" ORDER BY ");
            // Each name goes through GetOrderbyColumn and the results are joined with ", ", giving
            // " ORDER BY " followed by three column expressions.
            orderBy.Append(string.Join(", ", columnName.ConvertAll(s => DatabaseFactory.GetOrderbyColumn(s, true)).ToArray()));

            sql.Append(orderBy.ToString());


            if (withUpdlock)
            {
                // This hint follows ORDER BY, at the end of the statement.
                sql.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // リーダーから情報を取得します
            using (IDataReader reader = gw.ExecuteReader(sql, query.Parameters))
            {
                // When no row matches, the loop never runs and an empty list is returned, never
                // null.
                while (reader.Read())
                {
                    beList.Add(CreateFromReader(reader));
                }
            }

            return beList;
        }


        /// <summary>
        /// 指定されたDTO情報をもとにテーブルデータを更新し、更新されたDTOを返します。
        /// </summary>
        /// <param name="beBusinessAnalysisExpressionList">更新するDTO</param>
        /// <returns>更新したDTO</returns>
        /// <remarks>
        /// <para>【機能】</para>
        /// <para>指定されたDTO情報をもとにテーブルデータを更新し、 更新されたDTOを返します。</para>
        /// </remarks>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodException(ExceptionVerbType.Update)]
        public virtual List<BEBusinessAnalysisExpression> BatchUpdate(List<BEBusinessAnalysisExpression> beBusinessAnalysisExpressionList)
        {
            // A null or empty input returns a new empty list without touching the database.
            if(beBusinessAnalysisExpressionList == null || beBusinessAnalysisExpressionList.Count == 0)
            {
                return new List<BEBusinessAnalysisExpression>();
            }

            var updCols = CreareEntityList();
            // 条件
            var whereCols = new List<BatchCommandData<BEBusinessAnalysisExpression>>();
            // Each row is matched on Id alone.
            whereCols.Add(new BatchCommandData<BEBusinessAnalysisExpression>("Id", DbType.Int32, null, entity => entity.Id));
            // The command targets the BusinessAnalysisExpression table with the three SET columns
            // and the Id condition.
            var batchCmd = new BatchUpdateCommand<BEBusinessAnalysisExpression>("BusinessAnalysisExpression", 10, updCols, null, whereCols);
            batchCmd.Execute(beBusinessAnalysisExpressionList);
            // Returns the same list instance. Unlike Update, UpdateTime is not refreshed here, so
            // each entity's existing UpdateTime is the value written.
            return beBusinessAnalysisExpressionList;
        }


        /// <summary>情報より情報を作成します。</summary>
        /// <param name="reader">リーダ</param>
        /// <returns>情報DTO</returns>
        protected static BEBusinessAnalysisExpression CreateFromReader(IDataReader reader)
        {
            var be = new BEBusinessAnalysisExpression();
            // Columns are read strictly by position, and index advances once per field. The 17
            // reads must follow the column order of the gateway's select phrase, which is also the
            // argument order of Insert and Update; reordering either breaks the mapping.
            var index = 0;
            
            be.Id = reader.GetInt32(index++);
            // Small-integer columns are read as Int16 and cast to their enum types; the cast does
            // not check that a value is a defined enum member.
            be.Institution = (InstitutionType)reader.GetInt16(index++);
            be.Name = TableGateway.FromDBString(reader, index++);
            be.Code = TableGateway.FromDBString(reader, index++);
            be.IndexType = (IndexType)reader.GetInt16(index++);
            be.ParentId = reader.GetInt32(index++);
            be.OrderNumber = reader.GetInt32(index++);
            be.Expression = TableGateway.FromDBString(reader, index++);
            be.Unit = TableGateway.FromDBString(reader, index++);
            be.IntegerDigit = reader.GetInt16(index++);
            be.DecimalDigit = reader.GetInt16(index++);
            // Any nonzero value reads as true, which mirrors the 1 or 0 written on save.
            be.UseMode = (reader.GetInt16(index++) != 0);
            be.TargetDisplay = (DisplayMode)reader.GetInt16(index++);
            be.TargetInput = (TargetInputMode)reader.GetInt16(index++);
            be.Text = TableGateway.FromDBString(reader, index++);
            be.EnterDayCare = (BusinessAnalysisEnterDayCareType)reader.GetInt16(index++);
            be.UpdateTime = TableGateway.FromDBDateTime(reader, index++);
            
            return be;
        }

        /// <summary>指定された条件から、Where句を作成します。</summary>
        /// <param name="whereQuery">WHERE句構築クラス</param>
        /// <param name="beCondition">検索条件DTO</param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEBusinessAnalysisExpressionCondition beCondition)
        {
            // Callers in this class already skip a null condition; this guard covers any other
            // caller.
            if (beCondition == null)
            {
                return;
            }

            // Only Id and Institution can filter. Each is passed with its operator plus a single
            // value and a collection for the helper to turn into WHERE terms.
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.InstitutionOperator, "Institution", beCondition.Institution, beCondition.InstitutionCollection);
        }

        /// <summary>
        /// テーブルデータを検索し、条件に一致するDTOのリストを返します。
        /// </summary>
        /// <param name="beCondition">検索条件DTO</param>
        /// <returns>テーブルデータにより作成されたDTOのリスト</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodException(ExceptionVerbType.Select)]
        public virtual List<BEBusinessAnalysisExpression> Select(BEBusinessAnalysisExpressionCondition beCondition)
        {
            // Same query without any lock hint.
            return Select(beCondition, false);
        }

        /// <summary>
        /// テーブルデータを検索し、条件に一致するデータの件数を返します。
        /// </summary>
        /// <param name="beCondition">検索条件DTO</param>
        /// <returns>件数</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodException(ExceptionVerbType.Select)]
        public virtual int SelectCount(BEBusinessAnalysisExpressionCondition beCondition)
        {
            var gw = new BusinessAnalysisExpressionGateway();

            // SQL文の作成
            var sql = new StringBuilder();

            var query = new WhereQueryBuilder(sql);

            // The count query takes the same WHERE clause as Select but has no ORDER BY and no
            // lock hint.
            sql.Append(gw.SelectCountPhrase);

            if (beCondition != null)
            {
                AppendWherePhrase(query, beCondition);
            }

            // The unboxing cast succeeds only if the scalar is a boxed Int32.
            return (int)gw.ExecuteScalar(sql, query.Parameters);
        }

        /// <summary>
        /// 指定されたDTO情報をもとにテーブルデータを登録し、登録されたDTOを返します。
        /// </summary>
        /// <param name="beInsert">登録するDTO</param>
        /// <returns>登録したDTO</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodException(ExceptionVerbType.Insert)]
        public virtual BEBusinessAnalysisExpression Insert(BEBusinessAnalysisExpression beInsert)
        {
            var gw = new BusinessAnalysisExpressionGateway();

            // A fresh Id from the generator always overwrites any Id the caller set, and the
            // caller's object is changed in place.
            beInsert.Id = new DAIdGenerator().New("BusinessAnalysisExpression");
            // Local time, not UTC, is stored as the update time.
            beInsert.UpdateTime = DateTime.Now;

            // Arguments are positional and must match the gateway's Insert parameters. Expression,
            // Unit and Text pass through ToDBString, while Name and Code are passed as they are.
            gw.Insert(
                beInsert.Id,
                (short)beInsert.Institution,
                beInsert.Name,
                beInsert.Code,
                (short)beInsert.IndexType,
                beInsert.ParentId,
                beInsert.OrderNumber,
                TableGateway.ToDBString(beInsert.Expression),
                TableGateway.ToDBString(beInsert.Unit),
                beInsert.IntegerDigit,
                beInsert.DecimalDigit,
                beInsert.UseMode ? (short)1 : (short)0,
                (short)beInsert.TargetDisplay,
                (short)beInsert.TargetInput,
                TableGateway.ToDBString(beInsert.Text),
                (short)beInsert.EnterDayCare,
                TableGateway.ToDBDateTime(beInsert.UpdateTime));

            // The same instance is returned, now carrying the new Id and UpdateTime.
            return beInsert;
        }

        /// <summary>
        /// 指定されたDTO情報をもとにテーブルデータを削除します。
        /// </summary>
        /// <param name="beDelete">削除するDTO</param>
        /// <returns>削除件数</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodException(ExceptionVerbType.Delete)]
        public virtual int Delete(BEBusinessAnalysisExpression beDelete)
        {
            // Only the entity's Id is used, so a null entity throws NullReferenceException before
            // any database call.
            return new BusinessAnalysisExpressionGateway().Delete(beDelete.Id);
        }

        /// <summary>
        /// 指定されたIDのテーブルデータを削除します。
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns>削除件数</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodException(ExceptionVerbType.Delete)]
        public virtual int Delete(int id)
        {
            // Returns the row count reported by the gateway.
            return new BusinessAnalysisExpressionGateway().Delete(id);
        }

        /// <summary>
        /// 指定されたDTO情報をもとにテーブルデータを更新し、更新されたDTOを返します。
        /// </summary>
        /// <param name="beUpdate">更新するDTO</param>
        /// <param name="updatedCount">更新件数</param>
        /// <returns>更新したDTO</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodException(ExceptionVerbType.Update)]
        public virtual BEBusinessAnalysisExpression Update(BEBusinessAnalysisExpression beUpdate, out int updatedCount)
        {
            var gw = new BusinessAnalysisExpressionGateway();

            // The caller's entity gets the new UpdateTime even when no row is updated.
            beUpdate.UpdateTime = DateTime.Now;

            // The same positional order as Insert applies. updatedCount takes the gateway's
            // result, so zero tells the caller that no row was changed.
            updatedCount = gw.Update(
                beUpdate.Id,
                (short)beUpdate.Institution,
                beUpdate.Name,
                beUpdate.Code,
                (short)beUpdate.IndexType,
                beUpdate.ParentId,
                beUpdate.OrderNumber,
                TableGateway.ToDBString(beUpdate.Expression),
                TableGateway.ToDBString(beUpdate.Unit),
                beUpdate.IntegerDigit,
                beUpdate.DecimalDigit,
                beUpdate.UseMode ? (short)1 : (short)0,
                (short)beUpdate.TargetDisplay,
                (short)beUpdate.TargetInput,
                TableGateway.ToDBString(beUpdate.Text),
                (short)beUpdate.EnterDayCare,
                TableGateway.ToDBDateTime(beUpdate.UpdateTime));

            return beUpdate;
        }
    }
}
