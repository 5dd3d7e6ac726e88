/*
 * Reads and writes rows of the month range table through MonthRangeGateway and the framework
 * Database. Each row maps to a BEMonthRange with int dates, short-coded enum modes and a 0/1 State
 * flag. Select and SelectCount build a parameterised query from a BEMonthRangeCondition through
 * AppendWherePhrase, and read from the LocalDatabase cache instead when ByCache is set. Select
 * turns rows back into objects with CreateFromReader. The bulk Delete and BatchInsert write their
 * own entries to the local sync log, while the single-row Insert, Delete and Update set the
 * gateway's sync type to Comp. SyncCache overwrites the local copy of the table from the server.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Contexts;
using System.Text;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>月度範囲のデータアクセスクラス。</summary>
    [ExceptionContext("月度範囲", "DAMRA")]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    internal class DAMonthRange : ContextBoundObject
    {
        /// <summary>
        /// Keep these two constants in step with the ExceptionContext attribute arguments, which
        /// repeat the same values.
        /// </summary>
        internal const string Info = "月度範囲";
        internal const string ErrCode = "DAMRA";

        /// <summary>Where句のクエリを組み立てる</summary>
        /// <param name="whereQuery">Where句のためのクエリ組み立てオブジェクト</param>
        /// <param name="beCondition">取得条件</param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEMonthRangeCondition beCondition)
        {
            // A null condition adds no clause at all, so the query matches every row of the table.
            if (beCondition == null) return;

            // Id and Month pass both a single value and a value collection to the helper together
            // with their operator.
            WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
            WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.MonthOperator, "Month", beCondition.Month, beCondition.MonthCollection);
            // State is a bool on the condition; Convert.ToInt16 turns it into 1 or 0 to match the
            // short column, and no collection is passed for it.
            WhereQueryBuilderHelper.Append<short>(whereQuery, beCondition.StateOperator, "State", System.Convert.ToInt16(beCondition.State), null);
        }

        /// <summary>月度範囲テーブルのレコードをすべて削除する。</summary>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete()
        {
            // Deletes every row through the gateway, then records the deletion in the local sync
            // log.
            MonthRangeGateway gateway = new MonthRangeGateway();
            int result = gateway.Delete();
            LocalDatabase ldb = new LocalDatabase();
            // The sync entry describes the removed rows with the criterion "Id > 0".
            ldb.WriteSyncLog("MonthRange", SyncCommandType.Delete, "Id > 0");
            return result;
        }

        /// <summary>月度範囲のリストを一括挿入する</summary>
        /// <param name="beInsertList">挿入するデータを含む、月度範囲データリスト</param>
        /// <returns>挿入できたデータを含む、月度範囲データリスト</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEMonthRange> BatchInsert(List<BEMonthRange> beInsertList)
        {
            MonthRangeGateway gateway = new MonthRangeGateway();
            Database db = new Database();

            // The column list fixes the parameter order: the values given to
            // ExecutePreparedCommand below must follow exactly this sequence and these DbTypes.
            InsertCommandBuilder cqb = new InsertCommandBuilder(gateway.TableName);
            List<string> criterias = new List<string>();

            cqb.Append("Id", DbType.Int32);
            cqb.Append("Month", DbType.Int32);
            cqb.Append("FromDate", DbType.Int32);
            cqb.Append("ToDate", DbType.Int32);
            cqb.Append("QuarterMode", DbType.Int16);
            cqb.Append("HalfMode", DbType.Int16);
            cqb.Append("State", DbType.Int16);
            cqb.Append("OrderNumber", DbType.Int32);

            // The command is prepared once and reused for every element of the list.
            db.CreatePreparedCommand(cqb.ToString(), cqb.GetParameterArray());

            var insertCount = 0;

            beInsertList.ForEach(beInsert =>
            {
                // IntDate and the enums are cast to their stored int or short forms, and State
                // becomes 1 or 0. Each returned count is summed, and one "Id = n" criterion is
                // collected per row for the sync log.
                insertCount += db.ExecutePreparedCommand(beInsert.Id, beInsert.Month, (int)beInsert.FromDate, (int)beInsert.ToDate, (short)beInsert.QuarterMode, (short)beInsert.HalfMode, (beInsert.State) ? (short)1 : (short)0, beInsert.OrderNumber);
                criterias.Add(string.Format("Id = {0}", beInsert.Id));
            });
            // The count from ExecuteBufferingPreparedCommand is added to the running total before
            // the prepared command is cleared.
            insertCount += db.ExecuteBufferingPreparedCommand();
            db.ClearPreparedCommand();

            // One Update sync entry lists every collected criterion, and it is written only when
            // at least one row was counted. For example, inserting Ids 3 and 4 logs "Id = 3" and
            // "Id = 4".
            if (insertCount > 0)
            {
                LocalDatabase ldb = new LocalDatabase();
                ldb.WriteSyncLog("MonthRange", SyncCommandType.Update, criterias);
            }

            // Returns the same list that was passed in, whatever the count.
            return beInsertList;
        }

        /// <summary>読み込み位置にあるレコードからMonthRangeデータを作成する</summary>
        /// <param name="reader">取得元のデータリーダ</param>
        /// <returns>生成したMonthRangeデータ</returns>
        protected static BEMonthRange CreateFromReader(IDataReader reader)
        {
            BEMonthRange record = new BEMonthRange();
            int idx = 0;

            // Columns are read by position from 0 upwards. The query must therefore return Id,
            // Month, FromDate, ToDate, QuarterMode, HalfMode, State, OrderNumber in that order,
            // the same order BatchInsert writes.
            record.Id = reader.GetInt32(idx++);
            record.Month = reader.GetInt32(idx++);
            record.FromDate = (IntDate)reader.GetInt32(idx++);
            record.ToDate = (IntDate)reader.GetInt32(idx++);
            record.QuarterMode = (QuarterMode)reader.GetInt16(idx++);
            record.HalfMode = (HalfMode)reader.GetInt16(idx++);
            // Any non-zero State value reads as true, the reverse of the 1/0 written on insert.
            record.State = reader.GetInt16(idx++) != 0;
            record.OrderNumber = reader.GetInt32(idx++);

            return record;
        }

        /// <summary>条件に合致する MonthRange レコードをすべて取得する。</summary>
        /// <param name="beCondition">条件を含むパラメータオブジェクト</param>
        /// <param name="withUpdlock">WITH(UPDLOCK)を使用するか。</param>
        /// <returns>合致する MonthRange テーブルのレコードのリスト</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEMonthRange> Select(BEMonthRangeCondition beCondition, bool withUpdlock)
        {
            List<BEMonthRange> beList = new List<BEMonthRange>();
            MonthRangeGateway gateway = new MonthRangeGateway();

            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            // With ByCache the gateway reads from the LocalDatabase instead of its default source.
            if (beCondition != null && beCondition.ByCache)
            {
                gateway.DatabaseReader = new LocalDatabase();
            }

            query.Append(gateway.SelectPhrase);
            // The lock hint goes in two places: right after the select phrase from the SQL Server
            // helper, and at the very end from the PostgreSQL helper. These match where SQL Server
            // table hints and PostgreSQL FOR UPDATE clauses sit.
            if (withUpdlock) query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));

            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }

            List<String> orderbyColumns = new List<string>();
            // A null condition sorts by OrderNumber. Otherwise the condition's OrderBy must be
            // OrderNumber for any ORDER BY to be added, and other values leave the result
            // unsorted.
            if ((beCondition != null ? beCondition.OrderBy : BEMonthRangeCondition.OrderByType.OrderNumber) == BEMonthRangeCondition.OrderByType.OrderNumber)
                orderbyColumns.Add("OrderNumber");

            if (orderbyColumns.Count > 0)
            {
                // The sort is ascending when there is no condition or OrderByDirection is true.
                // The ByCache flag is passed on so the column text can suit the cache database.
                bool asc = (beCondition == null || beCondition.OrderByDirection);
                var orderByPhrase = new StringBuilder();
                orderByPhrase.Append(" ORDER BY ");
                orderByPhrase.Append(String.Join(", ", orderbyColumns.ConvertAll(s => DatabaseFactory.GetOrderbyColumn(s, asc, beCondition != null && beCondition.ByCache)).ToArray()));

                query.Append(orderByPhrase.ToString());
            }

            if (withUpdlock) query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));

            // The using block disposes the reader even if mapping a row throws.
            using (IDataReader reader = gateway.ExecuteReader(query, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    beList.Add(CreateFromReader(reader));
                }
            }

            return beList;
        }

        /// <summary>条件に合致する MonthRange レコードをすべて取得する。</summary>
        /// <param name="beCondition">条件を含むパラメータオブジェクト</param>
        /// <returns>合致する MonthRange テーブルのレコードのリスト</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEMonthRange> Select(BEMonthRangeCondition beCondition)
        {
            // Runs the two-argument Select without the update lock.
            return Select(beCondition, false);
        }

        /// <summary>条件に合致するMonthRangeのレコード数を取得する</summary>
        /// <param name="beCondition">条件を含むパラメータオブジェクト</param>
        /// <returns>合致するレコード数</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int SelectCount(BEMonthRangeCondition beCondition)
        {
            MonthRangeGateway gateway = new MonthRangeGateway();

            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            if (beCondition != null && beCondition.ByCache)
            {
                gateway.DatabaseReader = new LocalDatabase();
            }

            // The count query shares the WHERE construction with Select but adds no ORDER BY or
            // lock hint.
            query.Append(gateway.SelectCountPhrase);

            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }

            // The scalar is unboxed directly to int, so the provider must return an Int32 count.
            return (int)gateway.ExecuteScalar(query, whereQuery.Parameters);
        }

        /// <summary>データを一件追加する。</summary>
        /// <param name="beInsert">追加項目を示したパラメータオブジェクト</param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEMonthRange Insert(BEMonthRange beInsert)
        {
            MonthRangeGateway gateway = new MonthRangeGateway();
            // The gateway's sync type is set to Comp before the write; BatchInsert and the bulk
            // Delete write sync entries directly instead.
            gateway.SyncType = DataSyncType.Comp;

            gateway.Insert(
                beInsert.Id, beInsert.Month,
                (int)beInsert.FromDate,
                (int)beInsert.ToDate,
                (short)beInsert.QuarterMode,
                (short)beInsert.HalfMode,
                (beInsert.State) ? (short)1 : (short)0,
                beInsert.OrderNumber);

            // Returns the argument unchanged.
            return beInsert;
        }

        /// <summary>レコードを指定して削除する。</summary>
        /// <param name="beDelete"></param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(BEMonthRange beDelete)
        {
            MonthRangeGateway gateway = new MonthRangeGateway();
            gateway.SyncType = DataSyncType.Comp;

            // Only the Id of beDelete is used, and the gateway's deleted-row count is returned.
            return gateway.Delete(beDelete.Id);
        }

        /// <summary>レコードを指定して削除する。</summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(int id)
        {
            MonthRangeGateway gateway = new MonthRangeGateway();
            gateway.SyncType = DataSyncType.Comp;

            return gateway.Delete(id);
        }

        /// <summary>データを一件更新する。</summary>
        /// <param name="beUpdate">更新後項目を示したパラメータオブジェクト</param>
        /// <param name="updatedCount">更新件数</param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEMonthRange Update(BEMonthRange beUpdate, out int updatedCount)
        {
            MonthRangeGateway gateway = new MonthRangeGateway();
            gateway.SyncType = DataSyncType.Comp;

            // The row is matched by Id. The gateway's affected count goes out through
            // updatedCount, and the input object is returned as is.
            updatedCount = gateway.Update(beUpdate.Id, beUpdate.Month, (int)beUpdate.FromDate, (int)beUpdate.ToDate, (short)beUpdate.QuarterMode, (short)beUpdate.HalfMode, (beUpdate.State) ? (short)1 : (short)0, beUpdate.OrderNumber);
            return beUpdate;
        }
        /// <summary>
        /// 指定されたテーブルの内部キャッシュテーブルをサーバーの情報で上書きします。
        /// </summary>
        /// <param name="subTableNames"></param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.SyncCache)]
        [TransactionSupport(TransactionMode.NotSupported)]
        public virtual int SyncCache(params string[] subTableNames)
        {
            // Runs outside any transaction and returns the result of LocalDatabase.Synchronize for
            // this table plus any extra table names given.
            var gateway = new LocalDatabase();
            MonthRangeGateway mrGateway = new MonthRangeGateway();
            return gateway.Synchronize(DataSyncType.Comp, mrGateway.TableName, subTableNames);
        }
    }
}
