/*
 * Implements the SQLite local cache engine. It opens and closes one connection with an optional
 * transaction, keeps a system-info row and a per-table sync-history table, builds CREATE TABLE and
 * CREATE INDEX statements from command models, and bulk-copies rows from a server reader. Most
 * operations go through ExecutePrivateAction on the m_Connection and m_Transaction pair, so Open
 * must come before them, and Close ends them with a commit or a rollback. ExecuteAction opens and
 * closes the connection itself around one caller-supplied command, after rewriting each LIKE
 * @param phrase for SQLite according to the configured server type. Replication keeps state
 * between calls: PrepareReplication records the unique-key column positions, ReplicateTableRecords
 * skips rows whose key tuple was already seen, and CleanupReplication clears that state.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SQLite;
using TORMETO.BaseFramework.DbCommand;

namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// Sqliteデータベースで動作することを保証するクラスです。
    /// </summary>
    class Sqlite : LightweightDbEngine
    {
        /// <summary>
        /// The single connection used by every private execute helper and by ReplicateTableRecords;
        /// Open replaces it, and Close closes it and sets it to null.
        /// </summary>
        private SQLiteConnection m_Connection;
        /// <summary>
        /// Set by Open only for TransactionBehavior.Begin; while non-null it is attached to every
        /// command, so those commands are committed or rolled back together in Close.
        /// </summary>
        private SQLiteTransaction m_Transaction;
        
        /// <summary>
        /// ローカルデータベースのファイル名を返します。
        /// </summary>
        public override string FileName
        {
            // Fixed name of the cache file, the same for every data area; the data area only
            // changes the path that MakeFilePath builds around it.
            get { return "LocalCache.sqlite"; }
        }

        public Sqlite()
        {
        }

        #region 抽象メソッド　ローカルデータベース操作コマンド

        /// <summary>
        /// ローカルデータベースを作成するための接続文字列を返します。
        /// </summary>
        /// <param name="dataSource">データベースファイルのパス</param>
        /// <returns></returns>
        protected override string MakeConnectionString(string dataSource)
        {
            // ローカルキャッシュデータベース用のパスワードを取得します。
            // Sqliteは暗号化されたデータベースですので、パスワードを設定して開く必要があります。
            string databasePassword = LightweightDbEngine.GetDatabasePassword();

            // FailIfMissing=True makes opening fail when the file does not exist, so the database
            // must be created before Open; Pooling with Max Pool Size=20 keeps pooled connections
            // per connection string, and Enlist=N keeps connections out of ambient
            // System.Transactions scopes.
            return string.Format("Data Source=\"{0}\"; Password={1}; FailIfMissing=True; Synchronous=Normal; Pooling=True; Max Pool Size=20; Enlist=N",
                dataSource, databasePassword);
        }

        /// <summary>
        /// ローカルデータベース新規に作成します。
        /// </summary>
        /// <param name="connectionString">データベースの接続文字列</param>
        /// <param name="dataSource">データベースファイルのパス</param>
        /// <param name="collation">データベースの Collation </param>
        protected override void CreateDatabaseCore(string connectionString, string dataSource, DatabaseCollationType collation)
        {
            // データベースファイルを新規に作ります。
            SQLiteConnection.CreateFile(dataSource);

            // The file is created empty first so that it exists when this connection opens; the
            // password is then set on the open connection, and the using block closes it before
            // the method returns.
            using (SQLiteConnection conn = new SQLiteConnection())
            {
                // ローカルキャッシュデータベース用のパスワードを取得します。
                // Sqliteは暗号化されたデータベースですので、パスワードを設定して開く必要があります。
                string databasePassword = LightweightDbEngine.GetDatabasePassword();

                conn.ConnectionString = connectionString;
                conn.Open();

                // データベースにパスワードを設定します。
                conn.ChangePassword(databasePassword);

            }
        }

        /// <summary>
        /// データ領域に指定したデータベースがクラウドデータベースと同期しているかどうかを検査します。
        /// </summary>
        /// <param name="dataArea">データ領域名</param>
        /// <param name="tableName">テーブル名</param>
        /// <returns></returns>
        public override bool IsTableSynchronized(string dataArea, string tableName)
        {
            // Captured by the lambdas below; it stays false when the change table does not exist,
            // so a missing change table counts as not synchronized.
            bool syncExist = false;

            // Runs inside InterProcessExclusiveScope for dataArea and, within it,
            // ExecuteBatchActions with no transaction; the private helpers used here need
            // m_Connection to be open at that point.
            InterProcessExclusiveScope(() =>
            {
                ExecuteBatchActions(dataArea, TransactionBehavior.None, () =>
                {
                    // Checked first because querying a table that does not exist would throw
                    // instead of returning zero.
                    if (ExistsTable(ChangesTableName))
                    {
                        string commandString = string.Format(
                            "SELECT COUNT(*) FROM {0} WHERE TableName = @TableName AND LastUpdateCount >= 0",
                            ChangesTableName);
                        SQLiteParameter parameterTableName = new SQLiteParameter("@TableName", DbType.String) { Value = tableName };

                        // SQLite returns COUNT(*) as a 64-bit integer, hence the cast to long; any
                        // row for the table with LastUpdateCount of 0 or more makes the result
                        // true, while rows with a negative count are ignored.
                        syncExist = (((long)(this.ExecuteScalarPrivate(commandString, parameterTableName))) > 0);
                    }
                });
            }, dataArea);

            return syncExist;
        }

        /// <summary>
        /// システム情報を取得します。
        /// </summary>
        /// <returns></returns>
        public override BESystemInfo GetSystemInfo()
        {
            // SELECTコマンド
            string commandString = string.Format(
                "SELECT LocalDbId, DataVersion FROM {0}",
                SystemTableName);

            // Stays null when the system table has no row; only the first row is read, even if
            // there are more.
            BESystemInfo beSystemInfo = null;
            using (SQLiteDataReader reader = this.ExecuteReaderPrivate(commandString))
            {
                if (reader.Read())
                {
                    beSystemInfo = new BESystemInfo();
                    // LocalDbId is stored as the 16-byte blob that InsertSystemInfo writes with
                    // Guid.ToByteArray, so new Guid(byte[]) restores the same value.
                    beSystemInfo.LocalDbId = new Guid((byte[])reader.GetValue(0));
                    beSystemInfo.DataVersion = reader.GetString(1);
                }
            }
            return beSystemInfo;
        }

        /// <summary>
        /// システム情報を挿入レコードを実行します。
        /// </summary>
        /// <param name="beSystemInfo">システム情報</param>
        /// <returns></returns>
        protected override int InsertSystemInfo(BESystemInfo beSystemInfo)
        {
            // INSERTコマンドパラメータ
            string commandString = String.Format(
                "INSERT INTO {0} (LocalDbId, DataVersion) VALUES (@LocalDbId, @DataVersion)", SystemTableName);
            // The sizes 16 and 20 are declared parameter sizes; LocalDbId is bound as the raw Guid
            // bytes that GetSystemInfo reads back.
            SQLiteParameter[] parameters = new SQLiteParameter[] {
                new SQLiteParameter("@LocalDbId", DbType.Binary, 16) { Value = beSystemInfo.LocalDbId.ToByteArray() },
                new SQLiteParameter("@DataVersion", DbType.String, 20) { Value = beSystemInfo.DataVersion },
            };

            // Returns the affected-row count from ExecuteNonQuery.
            int result = ExecuteCommandPrivate(commandString, parameters);

            return result;
        }

        /// <summary>
        /// 指定したテーブル名に該当する同期履歴情報の一覧を返します。
        /// </summary>
        /// <param name="tableNames">テーブル名</param>
        /// <returns></returns>
        public override List<BESyncChanges> GetSyncChangesList(List<string> tableNames)
        {
            string tableWherePhase = MakeTablesWherePhase(tableNames);
            
            // Rows with a negative LastUpdateCount are left out, the same rule IsTableSynchronized
            // applies, so only entries counted as synchronized are returned.
            string commandString = string.Format(
                "SELECT TableName, SyncType, LastUpdateCount, LastUpdateTime FROM {0} WHERE {1} AND (LastUpdateCount >= 0)",
                ChangesTableName, tableWherePhase);

            List<BESyncChanges> syncChangesList = new List<BESyncChanges>();

            using (SQLiteDataReader reader = this.ExecuteReaderPrivate(commandString))
            {

                while (reader.Read())
                {
                    BESyncChanges syncChanges = new BESyncChanges();
                    syncChanges.TableName = reader.GetString(0);
                    // The read types mirror CreateSyncChangesParameters: SyncType as Int16 cast to
                    // DataSyncType, LastUpdateCount as Int32 and LastUpdateTime as DateTime.
                    syncChanges.SyncType = (DataSyncType)reader.GetInt16(1);
                    syncChanges.LastUpdateCount = reader.GetInt32(2);
                    syncChanges.LastUpdateTime = reader.GetDateTime(3);
                    syncChangesList.Add(syncChanges);
                }
            }
            return syncChangesList;
        }

        /// <summary>
        /// 指定したテーブルに対応する同期履歴テーブルレコードが存在するかどうかを検査します。
        /// </summary>
        /// <param name="tableNames">検査対象テーブル名</param>
        /// <param name="missingTableNames">存在しないテーブル名</param>
        /// <returns></returns>
        protected override bool ExistsSyncChangesList(List<string> tableNames, out List<string> missingTableNames)
        {
            // Starts from a copy of the requested names, so the caller's list is not changed; each
            // returned row then removes one matching entry.
            missingTableNames = new List<string>(tableNames);
            string tableWherePhase = LightweightDbEngine.MakeTablesWherePhase(tableNames);

            string commandString = string.Format(
                "SELECT TableName FROM {0} WHERE {1}",
                ChangesTableName, tableWherePhase);

            using (SQLiteDataReader reader = this.ExecuteReaderPrivate(commandString))
            {

                while (reader.Read())
                {
                    // List.Remove deletes only the first equal entry and ignores names that are
                    // not present; for example, requesting A, B, A when only one A row exists
                    // leaves one A behind, and the method returns false.
                    missingTableNames.Remove(reader.GetString(0));
                }
            }
            // Unlike GetSyncChangesList, this query has no LastUpdateCount filter, so rows with a
            // negative count still count as present.
            return (0 == missingTableNames.Count);
        }

        /// <summary>
        /// 同期履歴テーブルの新規挿入レコードを実行します。
        /// </summary>
        /// <param name="beSyncChanges">同期履歴テーブルのレコードを表すインスタンス</param>
        /// <returns></returns>
        protected override int InsertSyncChanges(BESyncChanges beSyncChanges)
        {
            // INSERTコマンド文字列
            string commandString = string.Format(
                "INSERT INTO {0} (TableName, SyncType, LastUpdateCount, LastUpdateTime) VALUES (@TableName, @SyncType, @LastUpdateCount, @LastUpdateTime)",
                ChangesTableName);
            // Uses the same parameter set as UpdateSyncChanges, so both statements bind the same
            // four named values.
            SQLiteParameter[] parameters = CreateSyncChangesParameters(beSyncChanges);

            // 挿入実行
            int result = ExecuteCommandPrivate(commandString, parameters);

            return result;
        }

        /// <summary>
        /// 同期履歴テーブルのレコードを更新します。
        /// </summary>
        /// <param name="beSyncChanges">更新対象のレコードを表すインスタンス</param>
        /// <returns></returns>
        public override int UpdateSyncChanges(BESyncChanges beSyncChanges)
        {
            // UPDATEコマンド文字列
            string commandString = string.Format(
                "UPDATE {0} SET SyncType = @SyncType, LastUpdateCount = @LastUpdateCount, LastUpdateTime = @LastUpdateTime WHERE TableName = @TableName",
                ChangesTableName);
            SQLiteParameter[] parameters = CreateSyncChangesParameters(beSyncChanges);

            // 更新実行
            int result = ExecuteCommandPrivate(commandString, parameters);
            // Update, then insert: zero affected rows means there is no row for this TableName
            // yet, and the returned count becomes the insert's count.
            if (0 == result)
            {
                // レコードが無い場合は、新規挿入する。
                result = InsertSyncChanges(beSyncChanges);
            }
            return result;
        }

        /// <summary>
        /// 同期履歴テーブルのレコードを挿入するときに使用します。
        /// </summary>
        /// <param name="changes">同期履歴テーブルのレコードを表すインスタンス</param>
        /// <returns></returns>
        private SQLiteParameter[] CreateSyncChangesParameters(BESyncChanges changes)
        {
            // TableName is declared with size 64; SyncType is assigned as the enum value under
            // DbType.Int16, which matches GetInt16 on read.
            SQLiteParameter parameterTableName = new SQLiteParameter("@TableName", DbType.String, 64) { Value = changes.TableName };
            SQLiteParameter parameterSyncType = new SQLiteParameter("@SyncType", DbType.Int16) { Value = changes.SyncType };
            SQLiteParameter parameterLastUpdateCount = new SQLiteParameter("@LastUpdateCount", DbType.Int32) { Value = changes.LastUpdateCount };
            SQLiteParameter parameterLastUpdateTime = new SQLiteParameter("@LastUpdateTime", DbType.DateTime) { Value = changes.LastUpdateTime };

            return new SQLiteParameter[] { parameterTableName, parameterSyncType, parameterLastUpdateCount, parameterLastUpdateTime };
        }

        /// <summary>
        /// テーブルの存在チェック処理の実体
        /// </summary>
        /// <param name="tableName">テーブル名</param>
        /// <returns>true:存在する、false:存在しない</returns>
        protected override bool ExistsTable(string tableName)
        {
            string commandString =
                "SELECT COUNT(*) FROM sqlite_master WHERE (type = 'table') AND (name = @TableName)";

            // sqlite_master lists schema objects; filtering on type 'table' means a view or index
            // with the same name does not count.
            object o = ExecuteScalarPrivate(commandString, new SQLiteParameter("@TableName", DbType.String) { Value = tableName });
            if (null == o || o == DBNull.Value)
            {
                // マスター参照に失敗した場合は存在しないと扱う
                return false;
            }
            // A positive 64-bit COUNT(*) means the table exists.
            return (0 < (long)o);
        }

        /// <summary>
        /// 指定された列定義でテーブルを作成します。
        /// </summary>
        /// <param name="command">テーブル作成時に指定するコマンドモデル。</param>
        /// <param name="constraintCommands">テーブル作成時に指定する拘束コマンドモデルのリスト。</param>
        /// <param name="indexCommands">テーブル作成時に指定するインデックスコマンドモデルのリスト。</param>
        /// <remarks>
        /// constraintCommand または indexCommand でエラーが発生した場合はテーブル定義部分のみ作成されたテーブルが検査対象のローカルデータベースに残ります。
        /// このことが問題となる場合、マルチプロセスであれば InterProcessExclusiveScope() で処理全体を囲い対処してください。
        /// トランザクションに含める方法はテーブル作成 DDL が AutoCommit として実行されるシステム構成では効果がありません。
        /// そのため、トランザクションを利用する方法を推奨しません。
        /// </remarks>
        protected override void ExecuteCreateTableCommand(CreateTableCommand command, IEnumerable<AlterTableConstraintCommand> constraintCommands, IEnumerable<CreateIndexCommand> indexCommands)
        {
            // create table command
            StringBuilder createTableString = new StringBuilder();

            // Example: columns Id (Int32, not nullable) and Name (String, nullable) with a primary
            // key on Id produce "CREATE TABLE T (Id INTEGER NOT NULL, Name TEXT, PRIMARY KEY
            // (Id))".
            bool first = true;
            createTableString.AppendFormat("CREATE TABLE {0} (", command.TableName);
            foreach (DdlTableColumn column in command.Columns)
            {
                if (!first) createTableString.Append(", ");
                string dataType = ToSqliteType(column.DataType);
                createTableString.AppendFormat("{0} {1}", column.Name, dataType);
                if (!column.Nullable) createTableString.Append(" NOT NULL");
                first = false;
            }

            // constraint commands (primary key or unique)
            if (constraintCommands != null)
            {
                // Only constraints that DdlCommand.MatchAny accepts against "primary key" or
                // "unique" are written, inline in CREATE TABLE, since SQLite's ALTER TABLE cannot
                // add them later; any other constraint type is skipped.
                foreach (AlterTableConstraintCommand command2 in constraintCommands.Where(x => DdlCommand.MatchAny(x.ConstraintType, new string[] { "primary key", "unique" })))
                {
                    createTableString.Append(", ");
                    string columns = string.Join(", ", command2.ColumnNames.Select(x => x.Name).ToArray());
                    // The constraint keyword comes from the model's ConstraintType text,
                    // upper-cased, followed by its column names joined with commas.
                    createTableString.AppendFormat("{0} ({1})", command2.ConstraintType.ToUpper(), columns);
                }
            }

            createTableString.Append(")");
            // The table is created before the indexes because CREATE INDEX needs the table to
            // exist.
            ExecuteCommandPrivate(createTableString.ToString());

            // index commands
            if (indexCommands != null)
            {
                ExecuteCreateIndexCommands(indexCommands);
            }
        }

        /// <summary>
        /// Maps a DbType to a SQLite declared column type: strings and DateTime go to TEXT,
        /// Currency, Decimal, Double and Single to REAL, Int16, Int32 and Int64 to INTEGER, and
        /// every other DbType, such as Boolean, Guid or Binary, to "NONE".
        /// </summary>
        private static string ToSqliteType(DbType dbType)
        {
            string sqliteType;

            switch (dbType)
            {
                #region String types
                case DbType.String:
                case DbType.StringFixedLength:
                    sqliteType = "TEXT";
                    break;
                #endregion

                #region Double types
                case DbType.Currency:
                case DbType.Decimal:
                case DbType.Double:
                case DbType.Single:
                    sqliteType = "REAL";
                    break;
                #endregion

                #region Int64 types
                case DbType.Int16:
                case DbType.Int32:
                case DbType.Int64:
                    sqliteType = "INTEGER";
                    break;
                #endregion

                #region DateTime types
                // DateTime columns are declared TEXT, so their values are kept under text
                // affinity.
                case DbType.DateTime:
                    sqliteType = "TEXT";
                    break;
                #endregion

                default:
                    sqliteType = "NONE";
                    break;
            }

            return sqliteType;
        }

        /// <summary>
        /// インデクスを作るDDLを一括実行します。
        /// </summary>
        /// <param name="commands">インデクス生成用のコマンドモデルのリスト。</param>
        private void ExecuteCreateIndexCommands(IEnumerable<CreateIndexCommand> commands)
        {
            // Builds one CREATE INDEX statement per model; Clustered set to true adds UNIQUE,
            // while false or no value gives a plain index. Example: IX_T on T with columns A and B
            // and Clustered true gives "CREATE UNIQUE INDEX IX_T ON T (A, B)".
            Func<CreateIndexCommand, string> MakeSql = command =>
            {
                StringBuilder indexCommandString = new StringBuilder();
                string unique = string.Empty;
                bool first = true;

                if (command.Clustered.HasValue)
                {
                    if (command.Clustered.Value)
                    {
                        unique = "UNIQUE ";
                    }
                }

                // index 名は Sqlite の指標上 context 単位でのユニーク必須
                indexCommandString.AppendFormat("CREATE {0}INDEX {1} ON {2} (",
                    unique, command.IndexName, command.TableName);
                foreach (DdlTableColumnName column in command.ColumnNames)
                {
                    if (!first) indexCommandString.Append(", ");
                    indexCommandString.AppendFormat("{0}", column.Name);
                    first = false;
                }
                indexCommandString.Append(")");
                return indexCommandString.ToString();
            };

            // Each statement runs separately and in order; an exception stops the loop, and
            // indexes created before it stay in place.
            foreach (CreateIndexCommand command in commands)
            {
                ExecuteCommandPrivate(MakeSql(command));
            }
        }

        /// <summary>
        /// テーブルに対して削除レコードを実行します。
        /// </summary>
        /// <param name="tableName">テーブル名</param>
        /// <param name="criteria">削除対象条件 テーブル名を省略した条件句</param>
        /// <returns>削除レコード数</returns>
        public override int DeleteTableRecords(string tableName, string criteria)
        {
            StringBuilder deleteString = new StringBuilder();
            deleteString.AppendFormat("DELETE FROM {0}", tableName);
            // A null or empty criteria leaves out the WHERE clause, so every row of the table is
            // deleted; otherwise criteria is appended as written after WHERE.
            if (!string.IsNullOrEmpty(criteria))
            {
                deleteString.AppendFormat(" WHERE {0}", criteria);
            }
            return ExecuteCommandPrivate(deleteString.ToString());
        }

        /// <summary>
        /// Replication state written by PrepareReplication and read by IsReplicatedRecord: the key
        /// tuples already copied in this run, and the positions of the UniqueKey columns in
        /// columnDefs.
        /// </summary>
        private List<object[]> m_ReplRowIndicators = null;
        private int[] m_ReplKeyPositions = null;

        /// <summary>
        /// 外部リソースからサーバ上テーブルレコード複製を伴うローカルキャッシュオフライン利用準備を行います。
        /// </summary>
        public override void PrepareReplication(string tableName, List<TableColumnDef> columnDefs)
        {
            // Both fields are reset first so that keys seen in an earlier run never carry over;
            // with no UniqueKey column they stay null, and duplicate detection is off.
            m_ReplRowIndicators = null;
            m_ReplKeyPositions = null;
            int numUnique = columnDefs.Where(x => x.UniqueKey).Count();
            if (0 < numUnique)
            {
                m_ReplRowIndicators = new List<object[]>();
                m_ReplKeyPositions = new int[numUnique];
                int i = 0;
                // Example: columnDefs Id (unique), Name, Code (unique) give positions [0, 2].
                // These positions are later used as reader ordinals, so columnDefs must list the
                // columns in the server reader's order.
                for (int j = 0; j < columnDefs.Count; j++)
                {
                    if (columnDefs[j].UniqueKey)
                    {
                        m_ReplKeyPositions[i++] = j;
                    }
                }
            }
        }

        /// <summary>
        /// 外部リソースからサーバ上テーブルレコード複製を伴うローカルキャッシュオフライン利用準備をクリアします。
        /// </summary>
        public override void CleanupReplication()
        {
            m_ReplRowIndicators = null;
            m_ReplKeyPositions = null;
        }

        /// <summary>
        /// Indicator 列から判定して複製済みのレコードかを判定します。
        /// 未複製の場合は登録してから返します。
        /// 重複する部分データ配列が無いことを前提とした動作です。
        /// </summary>
        /// <param name="serverReader">サーバ上のレコードを指すセッション</param>
        /// <returns></returns>
        private bool IsReplicatedRecord(IDataReader serverReader)
        {
            // Without prepared key positions every row counts as new, so ReplicateTableRecords
            // inserts all rows.
            if (m_ReplRowIndicators == null || m_ReplKeyPositions == null || m_ReplKeyPositions.Length == 0)
            {
                return false;
            }

            // Collects the current row's values at the key positions; with positions [0, 2] and a
            // row (1, "a", "X"), the tuple is (1, "X").
            object[] rowIndicator = new object[m_ReplKeyPositions.Length];
            int i = 0;
            foreach (int pos in m_ReplKeyPositions)
            {
                rowIndicator[i++] = serverReader.GetValue(pos);
            }

            // Compares a stored tuple with the current one element by element using Equals; the
            // search is linear over every stored tuple, so the cost grows with the number of rows
            // copied.
            Predicate<object[]> match = x =>
            {
                for (int j = 0; j < x.Length; j++)
                {
                    if (!x[j].Equals(rowIndicator[j])) return false;
                }
                return true;
            };
            // The first row with a given key tuple is recorded and reported as new; later rows
            // with the same tuple return true and are skipped.
            if (m_ReplRowIndicators.Exists(match))
            {
                return true;
            }
            else
            {
                m_ReplRowIndicators.Add(rowIndicator);
                return false;
            }
        }

        /// <summary>
        /// 外部リソースからサーバ上テーブルレコードを複製してローカルキャッシュオフラインを可能にするレコードを挿入します。
        /// Replicate table records from SQL Server local db 
        /// </summary>
        /// <param name="tableName">テーブル名</param>
        /// <param name="criteria">対象条件 Where 句</param>
        /// <param name="serverReader">複製元テーブルの sqldr を開いた流し読み出しクラス</param>
        /// <returns>レプリケーション件数</returns>
        public override int ReplicateTableRecords(string tableName, string criteria, List<TableColumnDef> columnDefs, IDataReader serverReader)
        {
            int replCount = 0;

            // One INSERT text and one prepared command are reused for every row; only the
            // parameter values change between rows.
            string commandString = MakeInsertCommand(tableName, columnDefs);
            using (SQLiteCommand localCommand = new SQLiteCommand())
            {
                // Uses the connection and any transaction that Open set up, so Open must be called
                // before this method.
                localCommand.Connection = m_Connection;
                localCommand.CommandText = commandString;
                if (m_Transaction != null) localCommand.Transaction = m_Transaction;
                // Parameters are added in columnDefs order and filled by index i below, which
                // again requires the reader's columns to follow columnDefs.
                columnDefs.ForEach(c =>
                {
                    localCommand.Parameters.Add(new SQLiteParameter(c.Name, c.DataType));
                });
                localCommand.Prepare();
                while (serverReader.Read())
                {
                    if (!IsReplicatedRecord(serverReader))
                    {
                        object[] values = new object[columnDefs.Count];
                        // GetValues fills values in the reader's column order; values has
                        // columnDefs.Count slots, equal to the number of parameters.
                        serverReader.GetValues(values);
                        for (int i = 0; i < localCommand.Parameters.Count; i++)
                        {
                            object value = values[i];
                            // Trailing whitespace is trimmed from string values, so "abc  " is
                            // stored as "abc"; other values, DBNull included, pass through
                            // unchanged.
                            if (value != null && value is String)
                            {
                                // 末尾の空白文字をカットします。
                                value = ((String)value).TrimEnd();
                            }
                            localCommand.Parameters[i].Value = value;
                        }
                        localCommand.ExecuteNonQuery();
                        // Counts only the rows inserted; rows skipped as already replicated are
                        // not counted.
                        replCount += 1;
                    }
                }
            }
            return replCount;
        }

        private static string MakeInsertCommand(string tableName, List<TableColumnDef> columnDefs)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("INSERT INTO ");
            sql.AppendFormat("{0}", tableName);
            sql.Append(" (");
            foreach (var columnDef in columnDefs)
            {
                sql.Append(columnDef.Name);
                sql.Append(", ");
            }
            sql.Remove(sql.Length - 2, 2);
            sql.Append(") VALUES (");
            foreach (var columnDef in columnDefs)
            {
                sql.Append("@");
                sql.Append(columnDef.Name);
                sql.Append(", ");
            }
            sql.Remove(sql.Length - 2, 2);
            sql.Append(")");
            return sql.ToString();
        }

        #endregion

        #region Public メソッド


        /// <summary>
        /// データベースをオープンします。
        /// </summary>
        /// <param name="dataArea">データ領域名</param>
        /// <param name="tran">トランザクション動作</param>
        public override void Open(string dataArea, TransactionBehavior tran)
        {
            // ローカルデータベースのパスに変換して接続文字列を作る。
            string dataBasePath = MakeFilePath(dataArea, true);
            string connectionString = MakeConnectionString(dataBasePath);

            // An existing connection is replaced only when it is Closed or Broken; any other state
            // throws TormetoDBException, so each Open must be paired with a Close.
            if (null != m_Connection)
            {
                // コネクションが開かれた状態の場合、またはオープン中の未破棄のオブジェクトがある場合は例外
                bool closed = (this.m_Connection.State == System.Data.ConnectionState.Closed);
                // ConnectionState is a flags enum, so Broken is tested with a bit mask rather than
                // equality.
                bool broken = ((this.m_Connection.State & System.Data.ConnectionState.Broken) == System.Data.ConnectionState.Broken);

                if (!closed && !broken)
                {
                    throw new TormetoDBException(
                        string.Format("データ領域 '{0}' に対して既にローカルデータベース接続は開かれています。", dataArea));
                }
            }

            m_Connection = new SQLiteConnection(connectionString);
            // Clears any earlier transaction so that commands on the new connection never attach a
            // transaction from a previous one.
            m_Transaction = null;

            // DB接続
            this.m_Connection.Open();

            // Only Begin starts a transaction; with other behaviours each command commits on its
            // own under SQLite's autocommit.
            if (tran == TransactionBehavior.Begin)
            {
                // トランザクション開始
                m_Transaction = this.m_Connection.BeginTransaction();
            }
        }

        /// <summary>
        /// 開かれたデータベースを終了します。
        /// </summary>
        /// <param name="commit">true:トランザクションをコミットする。false:ロールバック</param>
        public override void Close(bool commit)
        {
            // Commit or rollback happens before the connection is closed, because the transaction
            // needs its connection open.
            if (null != m_Transaction)
            {
                // トランザクション終了
                if (commit)
                {
                    // 整合性保証された処理なので反映する。
                    m_Transaction.Commit();
                }
                else
                {
                    // 整合性保証がされない処理なので反映しない。
                    m_Transaction.Rollback();
                }

                // トランザクションを破棄する。
                m_Transaction = null;
            }

            // DB切断
            if (null != this.m_Connection)
            {
                // With pooling enabled in the connection string, closing returns the connection to
                // the pool rather than releasing the file.
                this.m_Connection.Close();

                // コネクションを破棄する。
                this.m_Connection = null;
            }

        }

        #endregion

        #region プロテクト メソッド

        /// <summary>
        /// Empties System.Data.SQLite's connection pools so that pooled connections let go of the
        /// database file.
        /// </summary>
        protected override void ClearAllPools()
        {
            SQLiteConnection.ClearAllPools();
        }

        /// <summary>
        /// A reader executed with CloseConnection closes its connection when the reader is closed.
        /// </summary>
        public override CommandBehavior CommandBehavior { get { return CommandBehavior.CloseConnection; } }

        /// <summary>
        /// Opens the data area without a transaction, rewrites LIKE phrases, copies the parameters
        /// onto a new command and runs the caller's delegate; a reader result keeps the connection
        /// open, and any other result closes it before returning.
        /// </summary>
        public override T ExecuteAction<T>(string dataArea, string commandString, Func<IDbCommand, T> execute, params IDbDataParameter[] parameters)
        {
            T result = default(T);

            this.Open(dataArea, TransactionBehavior.None);
            // The LIKE rewrite runs before the parameters are copied because it changes the
            // caller's parameter values in place; the copies made below carry the rewritten
            // values.
            commandString = s_LikeMatchPattern.Replace(commandString,
                new MatchEvaluator(m => TranslateLikePhrase(m.Value, parameters)));

            try
            {
                using (SQLiteCommand command = new SQLiteCommand(commandString, m_Connection))
                {
                    if (parameters != null && 0 < parameters.Length)
                    {
                        foreach (var par in parameters)
                        {
                            // Each caller parameter is copied into a new SQLiteParameter with its
                            // name, type, size and value, so any IDbDataParameter implementation
                            // can be passed in.
                            SQLiteParameter sqlPar = new SQLiteParameter();
                            sqlPar.ParameterName = par.ParameterName;
                            sqlPar.DbType = par.DbType;
                            sqlPar.Size = par.Size;
                            sqlPar.Value = par.Value;
                            command.Parameters.Add(sqlPar);
                        }
                    }
                    result = execute(command);

                    // A reader result is returned inside SQLiteDataReaderWrapper, and the finally
                    // block then skips Close, because closing the connection here would leave the
                    // reader unusable.
                    var reader = result as SQLiteDataReader;
                    if (reader != null)
                    {
                        result = (T)(object)new SQLiteDataReaderWrapper(reader);
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, including one thrown by the caller's delegate, is rethrown as
                // TormetoDBException with the original as the inner exception.
                throw new TormetoDBException("ローカルデータベースに対してクエリコマンドを実行中にデータベースエラーが発生しました。", e);
            }
            finally
            {
                if (!(result is SQLiteDataReaderWrapper))
                {
                    // Non-reader results close the connection at once; Close(true) has no
                    // transaction to commit, because Open was called with
                    // TransactionBehavior.None.
                    this.Close(true);
                }
            }

            return result;
        }

        private static string TranslateLikePhrase(string likePhrase, params IDbDataParameter[] parameters)
        {
            // The server type decides how the pattern text is read: PostgreSQL and one other
            // listed server type get the backslash-escape to GLOB translation, and every other
            // type gets the bracket-escape translation with an ESCAPE clause.
            if (DatabaseServerType.PostgreSQL == DatabaseFactory.ServerType
             || DatabaseServerType.Cybozu == DatabaseFactory.ServerType)
            {
                return TranslateLikePhraseFromPostgreSql(likePhrase, parameters);
            }
            else
            {
                return TranslateLikePhraseFromSqlServer(likePhrase, parameters);
            }
        }

        private static string TranslateLikePhraseFromSqlServer(string likePhrase, params IDbDataParameter[] parameters)
        {
            // "$" is the default escape character; it is replaced only when the value already
            // contains "$".
            string escapeCharacter = "$";

            // パラメータ１件抽出
            string paramName = likePhrase.Substring(likePhrase.IndexOf('@'));
            // The phrase matched by s_LikeMatchPattern ends with the parameter name, so for " LIKE
            // @p" this takes "@p"; if no parameter has that exact name, the value is left alone,
            // but the ESCAPE clause is still added.
            IDbDataParameter param = parameters.FirstOrDefault(x => x.ParameterName == paramName);
            if (param != null)
            {
                string value = param.Value as string;
                // Only non-empty string values are rewritten: "[%]" and "[_]" become
                // escape-prefixed literals, and "[[]" becomes "[", since SQLite LIKE has no
                // bracket classes. Example: "50[%]" becomes "50$%" under ESCAPE '$'.
                if (!string.IsNullOrEmpty(value))
                {
                    // エスケープ文字として使用する文字を探す
                    char escapeChar = 'A';
                    // Tries A to Z and then a to z, taking the first letter the value does not
                    // contain; if the value holds "$" and every letter, the loop stops at z and
                    // "$" is kept.
                    while (value.Contains(escapeCharacter))
                    {
                        if (!value.Contains(escapeChar))
                        {
                            escapeCharacter = escapeChar.ToString();
                            break;
                        }
                        else
                        {
                            if (escapeChar == 'z')
                            {
                                break;
                            }
                            else if (escapeChar == 'Z')
                            {
                                escapeChar = 'a';
                            }
                            else
                            {
                                escapeChar++;
                            }
                        }
                    }

                    // パラメータエスケープ
                    param.Value = value.Replace("[%]", escapeCharacter + "%").
                                        Replace("[_]", escapeCharacter + "_").
                                        Replace("[[]", "[");
                }
            }

            // ESCAPE句を付与して返す
            return likePhrase + string.Format(" ESCAPE '{0}'", escapeCharacter);
        }

        // 与えられたフレーズと、それに対応するパラメータを Sqlite が受け入れ可能な内容に書き換えます。
        // LIKE を GLOB に置き換え、パラメータを glob_pattern の範囲内におさめるように変換します。
        // 詳細は  https://www.sqlite.org/lang_expr.html
        // %  前方一致の * を許容する
        // \% 中間または後部に位置する % は [*] に置き換え
        // _  1文字一致の ? を許容する
        // \_ 中間または後部に位置する _ は [?] に置き換え
        // \* 中間または後部に位置する * は [*] に置き換え
        // \? 中間または後部に位置する ? は [?] に置き換え
        private static string TranslateLikePhraseFromPostgreSql(string likePhrase, params IDbDataParameter[] parameters)
        {
            // " LIKE " with any surrounding whitespace becomes " GLOB ", and the parameter name is
            // kept; GLOB uses * and ? as wildcards and is case sensitive, so the value below is
            // rewritten into glob syntax.
            string newLikePhrase = new Regex(@"\s+LIKE\s+", RegexOptions.IgnoreCase).Replace(likePhrase, " GLOB ");
            string paramName = likePhrase.Substring(likePhrase.IndexOf('@'));
            // Same exact-name lookup as in the bracket-escape translation; without a match, only
            // the phrase is changed.
            IDbDataParameter param = parameters.FirstOrDefault(x => x.ParameterName == paramName);
            if (param != null)
            {
                string value = param.Value as string;
                if (!string.IsNullOrEmpty(value))
                {
                    List<string> newValues = new List<string>();
                    // Braces are doubled because the value later goes through string.Format; each
                    // step replaces its matches with a {n} placeholder so that later steps cannot
                    // rewrite text produced by earlier ones.
                    value = value.Replace("{", "{{").Replace("}", "}}");

                    // \\ 最初に書き換え
                    value = ReplaceMatchPattern(value, "\\\\\\\\", "\\", newValues);
                    // % 前方一致の * を許容する (\% \\% 以外)
                    value = ReplaceMatchPattern(value, "(?<!\\\\)%", "*", newValues);
                    // _  1文字一致の ? を許容する (\_ \\_ 以外)
                    value = ReplaceMatchPattern(value, "(?<!\\\\)_", "?", newValues);
                    // \% \_ は元の文字要素に戻す。
                    value = value.Replace("\\%", "%").Replace("\\_", "_");
                    // \* 中間または後部に位置する * は [*] に置き換え
                    value = ReplaceMatchPattern(value, "\\*", "[*]", newValues);
                    // \? 中間または後部に位置する ? は [?] に置き換え
                    value = ReplaceMatchPattern(value, "\\?", "[?]", newValues);
                    // \[ 中間または後部に位置する [ は [[] に置き換え ( "[" の直後が "]", "*", "?", "[" いずれかの場合は対象 [ から除外  厄介 @"\[\]_\]" => @"[[][]]"; @"\[\*_\]" => @"[[][*]]"; @"\[\?_\]" => @"[[][?]]"; @"\[\[_\]" => @"[[][[]]"; )
                    value = ReplaceMatchPattern(value, "\\[(?!(\\*|\\?|\\[|\\])\\])", "[[]", newValues);
                    // \] 中間または後部に位置する ] は []] に置き換え ( "]" の直前が "*", "?", "[", "]" いずれかの場合は対象 ] から除外 厄介 @"\[_\]\]" => @"[[][]]]"; @"\[_\*\]" => @"[[][*]]"; @"\[_\?\]" => @"[[][?]]"; @"\[_\[\]" => @"[[][[]]"; )
                    value = ReplaceMatchPattern(value, "(?<!\\[(\\*|\\?|\\[|\\]))\\]", "[]]", newValues);

                    // Fills the placeholders in order. Example: "a*%" becomes "a*{0}" with "*" at
                    // the % step, then "a{1}{0}" with "[*]" at the literal * step, and the result
                    // is "a[*]*". A doubled backslash turns into a placeholder first, so a % after
                    // it is not treated as escaped.
                    param.Value = string.Format(value, newValues.ToArray());
                }
            }

            // Returns the GLOB phrase; the rewritten pattern has already been stored in the
            // parameter's Value.
            return newLikePhrase;
        }

        /// <summary>
        /// Replaces every match with the placeholder {n}, where n is the current newValues.Count,
        /// and appends newValue; when nothing matches, nothing is added, so the placeholder indices
        /// stay contiguous from 0.
        /// </summary>
        private static string ReplaceMatchPattern(string targetString, string matchPattern, string newValue, List<string> newValues)
        {
            Regex regex = new Regex(matchPattern, RegexOptions.IgnoreCase);
            if (regex.IsMatch(targetString))
            {
                string key = "{" + newValues.Count.ToString() + "}";
                targetString = regex.Replace(targetString, key);
                newValues.Add(newValue);
            }
            return targetString;
        }

        #endregion

        #region プライベート メソッド

        // LIKEの値を正規表現で抽出
        private static Regex s_LikeMatchPattern = new Regex(@"\s+LIKE\s+@\w+", RegexOptions.IgnoreCase);

        private SQLiteDataReader ExecuteReaderPrivate(string queryString, params SQLiteParameter[] parameters)
        {
            // Runs the query through ExecutePrivateAction; callers read and dispose the returned
            // reader inside a using block.
            return this.ExecutePrivateAction(queryString, command => command.ExecuteReader(), parameters);
        }

        private int ExecuteCommandPrivate(string commandString, params SQLiteParameter[] parameters)
        {
            // Returns the affected-row count reported for the statement.
            return this.ExecutePrivateAction(commandString, command => command.ExecuteNonQuery(), parameters);
        }

        private object ExecuteScalarPrivate(string commandString, params SQLiteParameter[] parameters)
        {
            // Returns the first column of the first row, or null when there is no row.
            return this.ExecutePrivateAction(commandString, command => command.ExecuteScalar(), parameters);
        }

        /// <summary>
        /// Every private execute goes through here: a command is built on m_Connection,
        /// m_Transaction is attached when present, and the given parameter objects are added as
        /// they are. m_Connection must already be open.
        /// </summary>
        private T ExecutePrivateAction<T>(string commandString, Func<SQLiteCommand, T> execute, params SQLiteParameter[] parameters)
        {
            using (var command = new SQLiteCommand(commandString, this.m_Connection))
            {
                if (m_Transaction != null) command.Transaction = m_Transaction;

                if (parameters != null && 0 < parameters.Length)
                {
                    foreach (var p in parameters)
                    {
                        command.Parameters.Add(p);
                    }
                }

                return execute(command);
            }
        }

        #endregion
    }
}
