/*
 * Reads and writes per-unit distribution bookkeeping in two tables. One table holds a row per unit
 * and table with an update counter, and the other is a log of commands with their criteria.
 * Whether the two tables exist is checked once per data area and cached in a static dictionary
 * under a lock. Every public read and write consults that cache first and does nothing, returning
 * null or an empty list, when the needed table is absent. Each call takes the unit id from the BP
 * context, and the writers insert any log rows before bumping the counter row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// データベースに関するビジネスルール実行クラスです。
    /// </summary>
    internal class DASyncLocal
    {
        /// <summary>
        /// 配布済みテーブル情報のテーブル名定数を表します。
        /// </summary>
        internal const string SyncLocalTableName = "Common_Unit_SyncLocal";

        /// <summary>
        /// 配布ログのテーブル名定数を表します。
        /// </summary>
        internal const string SyncLocalLogTableName = "Common_Unit_SyncLocalLog";

        /// <summary>
        /// 処理対象のデータエリアを指定してインスタンスを初期化します。
        /// </summary>
        public DASyncLocal(string dataArea)
        {
            // DataArea is the key into s_SyncLocals, so instances created with the same data area
            // share one cached existence result.
            this.DataArea = dataArea;
        }

        /// <summary>
        /// 処理対象のデータエリアを取得します。
        /// </summary>
        public string DataArea { get; private set; }

        /// <summary>
        /// 配布済みテーブル情報のテーブルが存在するかを取得します。
        /// </summary>
        /// <returns>配布済みテーブル情報のテーブルが存在する場合はtrue、しない場合はfalse。</returns>
        public bool ExistsSyncLocalTable()
        {
            // The first call for a data area queries the database; later calls for that data area
            // read only the cache.
            return this.ExistsSyncLocalTables().Exist;
        }

        /// <summary>
        /// 配布ログのテーブルが存在するかを取得します。
        /// </summary>
        /// <returns>配布ログのテーブルが存在する場合はtrue、しない場合はfalse。</returns>
        public bool ExistsSyncLocalLogTable()
        {
            // LogExist can only be true when Exist is true, because the log table is looked up
            // only after the main table is found.
            return this.ExistsSyncLocalTables().LogExist;
        }

        /// <summary>
        /// Shared by every instance and thread, keyed by data area, and guarded by locking the
        /// dictionary itself. Entries are never removed here, so a result cached as false stays
        /// false for the life of the process.
        /// </summary>
        private static readonly Dictionary<string, SyncLocalInfo> s_SyncLocals = new Dictionary<string, SyncLocalInfo>();

        /// <summary>
        /// 配布済みテーブル情報および配布ログテーブルの有無を保持するクラスです。
        /// </summary>
        private class SyncLocalInfo
        {
            /// <summary>
            /// 同期ローカルテーブルの有無を表すフラグ。
            /// </summary>
            public bool Exist;

            /// <summary>
            /// 同期ローカルのログテーブルの有無を表すフラグ。
            /// </summary>
            public bool LogExist;
        }

        /// <summary>
        /// 配布済みテーブルおよび配布ログテーブルが存在するか返します
        /// </summary>
        /// <returns>存在するかどうか。</returns>
        private SyncLocalInfo ExistsSyncLocalTables()
        {
            SyncLocalInfo result = null;

            // The lock covers the database lookups as well, so first calls for any data area run
            // one at a time and each data area is checked once.
            lock (DASyncLocal.s_SyncLocals)
            {
                if (!DASyncLocal.s_SyncLocals.ContainsKey(this.DataArea))
                {
                    result = new SyncLocalInfo();

                    var dbManager = DADatabaseManagerFactory.Instance.CreateDADatabaseManager();
                    result.Exist = dbManager.ExistTable(SyncLocalTableName);
                    // When the main table is missing, the log lookup is skipped and LogExist keeps
                    // its default of false.
                    if (result.Exist)
                    {
                        result.LogExist = dbManager.ExistTable(SyncLocalLogTableName);
                    }
                    // The entry is stored after the two lookups. If ExistTable throws, nothing is
                    // cached and the next call asks again.
                    DASyncLocal.s_SyncLocals[this.DataArea] = result;
                }
                else
                {
                    result = DASyncLocal.s_SyncLocals[this.DataArea];
                }
            }

            return result;
        }

        /// <summary>
        /// 配布済みテーブルから該当するテーブルの情報を取得します。
        /// </summary>
        /// <param name="tableName">取得したいテーブル名。</param>
        /// <returns>配布済みテーブル情報。配布済みテーブル情報になにも無い場合はnull。</returns>
        public BESyncLocal GetSyncLocal(string tableName)
        {
            // Null is returned both when the table is absent and when no row matches, so callers
            // cannot tell the two apart from the result.
            if (!this.ExistsSyncLocalTable())
            {
                return null;
            }

            var context = CallContextAccessor.GetBPContext();

            // Only the constant table name is formatted into the SQL; the unit id and table name
            // are bound as parameters.
            string queryString = String.Format(
                @"SELECT TableName, UpdateCount, Incremental, UpdateTime FROM {0} WHERE (UnitId = @UnitId) AND (TableName = @TableName)",
                DASyncLocal.SyncLocalTableName);

            var parameterUnitId = DatabaseFactory.CreateParameter("@UnitId", DbType.String, 10, context.UnitId);
            var parameterTableName = DatabaseFactory.CreateParameter("@TableName", DbType.String, 64, tableName);

            BESyncLocal result = null;

            var db = new Database();
            using (var reader = db.ExecuteReader(queryString, new[] { parameterUnitId, parameterTableName }))
            {
                // Only the first row is read; any further matching rows are ignored.
                if (reader.Read())
                {
                    result = new BESyncLocal();
                    result.TableName = reader.GetString(0);
                    result.UpdateCount = reader.GetInt32(1);
                    // Incremental is stored as a 16-bit integer, and any nonzero value reads as
                    // true, which matches the 1 or 0 written by UpdateSyncLocal.
                    result.Incremental = (reader.GetInt16(2) != 0);
                    result.UpdateTime = reader.GetDateTime(3);
                }
            }

            return result;
        }

        /// <summary>
        /// 同期ローカルのレコード情報を取得します。
        /// </summary>
        /// <param name="tableNames">取得したいテーブル名のリスト。</param>
        /// <returns>The SyncLocalテーブルレコードのリスト。</returns>
        public List<BESyncLocal> GetSyncLocals(List<String> tableNames)
        {
            // Unlike GetSyncLocal, this returns an empty list rather than null when the table is
            // absent.
            var result = new List<BESyncLocal>();
            if (!this.ExistsSyncLocalTable())
            {
                return result;
            }

            var context = CallContextAccessor.GetBPContext();

            var whereQueryBuilder = new WhereQueryBuilder(String.Format(
                @"SELECT TableName, UpdateCount, Incremental, UpdateTime FROM {0}", DASyncLocal.SyncLocalTableName));
            // The unit condition and the table-name list condition both go into the WHERE clause
            // built by the query builder, and GetParameterArray supplies the matching parameters.
            whereQueryBuilder.AppendString("UnitId", context.UnitId, 10);
            whereQueryBuilder.AppendStringCollection("TableName", tableNames, 64);

            var db = new Database();
            using (var reader = db.ExecuteReader(whereQueryBuilder.ToString(), whereQueryBuilder.GetParameterArray()))
            {
                while (reader.Read())
                {
                    var syncLocal = new BESyncLocal();
                    syncLocal.TableName = reader.GetString(0);
                    syncLocal.UpdateCount = reader.GetInt32(1);
                    syncLocal.Incremental = (reader.GetInt16(2) != 0);
                    syncLocal.UpdateTime = reader.GetDateTime(3);

                    result.Add(syncLocal);
                }
            }

            return result;
        }

        /// <summary>
        /// 指定テーブルの配布ログを取得します。
        /// </summary>
        /// <param name="tableName">配布ログを取得するテーブル名</param>
        /// <param name="updateTime">配布ログを取得するテーブルの更新時間。取得した時間以降のログを取る。</param>
        /// <returns>配布済みテーブル情報。配布ログテーブル情報になにも無い場合はnull。</returns>
        public List<BESyncLocalLog> GetSyncLocalLogs(string tableName, DateTime updateTime)
        {
            // DbEmpty as the upper bound is replaced in the three-argument overload by
            // DateTime.MaxValue.Date, so in practice there is no upper limit.
            return this.GetSyncLocalLogs(tableName, updateTime, DateTimeExtension.DbEmpty);
        }

        /// <summary>
        /// 指定テーブルの配布ログを取得します。
        /// </summary>
        /// <param name="tableName">配布ログを取得するテーブル名</param>
        /// <param name="updateTimeFrom">配布ログを取得するテーブルの更新時間。取得した時間以降のログを取る。</param>
        /// <param name="updateTimeTo">配布ログを取得するテーブルの更新時間。取得した時間以前のログを取る。</param>
        /// <returns>配布済みテーブル情報。配布ログテーブル情報になにも無い場合はnull。</returns>
        public List<BESyncLocalLog> GetSyncLocalLogs(string tableName, DateTime updateTimeFrom, DateTime updateTimeTo)
        {
            var result = new List<BESyncLocalLog>();
            if (!this.ExistsSyncLocalLogTable())
            {
                return result;
            }

            var context = CallContextAccessor.GetBPContext();

            // The lower bound is exclusive and the upper bound inclusive. With bounds 10:00 and
            // 11:00, rows at 10:00:01 and 11:00 are returned but a row at exactly 10:00 is not.
            // Ordering by UpdateTime returns the log in write order.
            string queryString = String.Format(
                @"SELECT TableName, CommandType, Criteria, UpdateTime FROM {0} WHERE (UnitId = @UnitId) AND (TableName = @TableName) AND (UpdateTime > @UpdateTimeFrom) AND (UpdateTime <= @UpdateTimeTo) ORDER BY UnitId, UpdateTime",
                DASyncLocal.SyncLocalLogTableName);

            if (updateTimeTo == DateTimeExtension.DbEmpty)
            {
                // MaxValue.Date is midnight at the start of the last day DateTime can hold, which
                // is used as an open upper bound.
                updateTimeTo = DateTime.MaxValue.Date;
            }

            var parameterUnitId = DatabaseFactory.CreateParameter("@UnitId", DbType.String, 10, context.UnitId);
            var parameterTableName = DatabaseFactory.CreateParameter("@TableName", DbType.String, 64, tableName);
            var parameterUpdateTimeFrom = DatabaseFactory.CreateParameter("@UpdateTimeFrom", DbType.DateTime, updateTimeFrom);
            var parameterUpdateTimeTo = DatabaseFactory.CreateParameter("@UpdateTimeTo", DbType.DateTime, updateTimeTo);

            var db = new Database();
            using (var reader = db.ExecuteReader(queryString, new[] { parameterUnitId, parameterTableName, parameterUpdateTimeFrom, parameterUpdateTimeTo }))
            {
                while (reader.Read())
                {
                    var resultLine = new BESyncLocalLog();
                    resultLine.TableName = reader.GetString(0);
                    // The stored Int16 is cast straight back to the enum, which is the reverse of
                    // the (short) cast used when the log is written.
                    resultLine.CommandType = (SyncCommandType)reader.GetInt16(1);
                    resultLine.Criteria = TableGateway.FromDBString(reader, 2);
                    resultLine.UpdateTime = reader.GetDateTime(3);

                    result.Add(resultLine);
                }
            }

            return result;
        }

        /// <summary>
        /// 配布スクリプト出力ログを書き込みます
        /// </summary>
        /// <param name="tableName">テーブル名</param>
        public void WriteSyncLog(string tableName)
        {
            // This overload writes no log row; it only bumps the counter row, with Incremental set
            // to false.
            if (this.ExistsSyncLocalTable())
            {
                var userContext = CallContextAccessor.GetBPContext();
                this.UpdateSyncLocal(userContext, tableName, false);
            }
        }

        /// <summary>
        /// 配布済みテーブルを更新する。
        /// </summary>
        private void UpdateSyncLocal(BPContext context, String tableName, bool incremental)
        {
            // Works as an upsert: update first, then insert if nothing was updated. On the first
            // call for a table the update touches 0 rows and the insert creates the row with count
            // 1. On the next call the update raises the count to 2.
            var db = new Database();

            // The factory is called again for the insert, so the insert gets its own parameter
            // objects instead of the ones already passed to the update.
            Func<string, bool, IDbDataParameter[]> getParams = (string table, bool inc) =>
                {
                    var parameterUnitId = DatabaseFactory.CreateParameter("@UnitId", DbType.String, 10, context.UnitId);
                    var parameterTableName = DatabaseFactory.CreateParameter("@TableName", DbType.String, 64, table);
                    var parametarIncremental = DatabaseFactory.CreateParameter("@Incremental", DbType.Int16, inc ? (short)1 : (short)0);

                    return new IDbDataParameter[] { parameterUnitId, parameterTableName, parametarIncremental };
                };

            // The timestamp is the database's own current-time expression placed in the SQL text,
            // so the time comes from the database server rather than the client.
            string updateQuery = String.Format(
                  @"UPDATE {0} SET UpdateCount = UpdateCount + 1, UpdateTime = {1}, Incremental = @Incremental WHERE (UnitId = @UnitId) AND (TableName = @TableName)",
                DASyncLocal.SyncLocalTableName, DatabaseFactory.GetCurrentTimestamp());

            var updateParams = getParams(tableName, incremental);
            // Zero affected rows means there is no row yet for this unit and table.
            if (db.ExecuteCommand(updateQuery, updateParams) == 0)
            {
                string insertQuery = String.Format(
                    @"INSERT INTO {0} (UnitId, TableName, UpdateCount, UpdateTime, Incremental) VALUES (@UnitId, @TableName, 1, {1}, @Incremental)",
                    DASyncLocal.SyncLocalTableName, DatabaseFactory.GetCurrentTimestamp());
                var insertParams = getParams(tableName, incremental);

                db.ExecuteCommand(insertQuery, insertParams);
            }
        }

        /// <summary>
        /// 配布スクリプト出力ログを書き込みます
        /// </summary>
        /// <param name="tableName">テーブル名。</param>
        /// <param name="commandType">コマンドタイプ。</param>
        /// <param name="criteria">条件式。</param>
        public void WriteSyncLog(string tableName, SyncCommandType commandType, string criteria)
        {
            var context = CallContextAccessor.GetBPContext();

            // Checked once and reused as the Incremental flag, so the counter row is marked
            // incremental exactly when a log row could be written in this call.
            bool existsLogTable = this.ExistsSyncLocalLogTable();
            if (existsLogTable)
            {
                var db = new Database();
                string queryString = MakeInsertSyncLocalLogCommand();

                var parameterUnitId = DatabaseFactory.CreateParameter("@UnitId", DbType.String, 10, context.UnitId);
                var parameterTableName = DatabaseFactory.CreateParameter("@TableName", DbType.String, 64, tableName);
                var parameterCommandType = DatabaseFactory.CreateParameter("@CommandType", DbType.Int16, (short)commandType);
                var parameterCriteria = DatabaseFactory.CreateParameter("@Criteria", DbType.String, 256, criteria);

                db.ExecuteCommand(queryString, new[] { parameterUnitId, parameterTableName, parameterCommandType, parameterCriteria });
            }

            // Runs after the log insert, so if the insert throws, the counter is not bumped.
            if (this.ExistsSyncLocalTable())
            {
                this.UpdateSyncLocal(context, tableName, existsLogTable);
            }
        }

        /// <summary>
        /// 配布スクリプト出力ログを書き込みます
        /// </summary>
        /// <param name="tableName">テーブル名。</param>
        /// <param name="commandType">コマンドタイプ。</param>
        /// <param name="criterias">条件式。</param>
        public void WriteSyncLog(string tableName, SyncCommandType commandType, IEnumerable<string> criterias)
        {
            var context = CallContextAccessor.GetBPContext();

            bool existsLogTable = this.ExistsSyncLocalLogTable();
            if (existsLogTable)
            {
                var db = new Database();
                string queryString = MakeInsertSyncLocalLogCommand();

                // Prepared parameters carry no values; each ExecutePreparedCommand call passes
                // values positionally in the same order as this array.
                var parameterUnitId = DatabaseFactory.CreatePreparedParameter("@UnitId", DbType.String, 10);
                var parameterTableName = DatabaseFactory.CreatePreparedParameter("@TableName", DbType.String, 64);
                var parameterCommandType = DatabaseFactory.CreatePreparedParameter("@CommandType", DbType.Int16);
                var parameterCriteria = DatabaseFactory.CreatePreparedParameter("@Criteria", DbType.String, 256);

                db.CreatePreparedCommand(
                    queryString,
                    new[] { parameterUnitId, parameterTableName, parameterCommandType, parameterCriteria });

                // If criterias is empty, no log rows are written, yet the counter below is still
                // bumped and marked incremental when the log table exists.
                foreach (var criteria in criterias)
                {
                    db.ExecutePreparedCommand(context.UnitId, tableName, (short)commandType, criteria);
                }

                db.ClearPreparedCommand();
            }

            if (this.ExistsSyncLocalTable())
            {
                this.UpdateSyncLocal(context, tableName, existsLogTable);
            }
        }

        /// <summary>
        /// Used by both log-writing overloads. UpdateTime is filled by the database clock, which is
        /// the same clock that GetSyncLocalLogs' time bounds are compared against.
        /// </summary>
        private static string MakeInsertSyncLocalLogCommand()
        {
            return String.Format(
                @"INSERT INTO {0} (UnitId, TableName, CommandType, Criteria, UpdateTime) VALUES (@UnitId, @TableName, @CommandType, @Criteria, {1})",
                DASyncLocal.SyncLocalLogTableName, DatabaseFactory.GetCurrentTimestamp());
        }
    }
}
