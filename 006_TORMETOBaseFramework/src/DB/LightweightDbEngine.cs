/*
 * Base for a file-based local database kept per data area, with subclasses supplying the
 * connection, the engine-specific SQL and the file name. The shared logic places the file under
 * the common application data folder and serializes work across processes with a named mutex built
 * from AppId and the data area. Work runs as Open, then the action, then Close with commit only on
 * success. CreateDatabase makes the file, the SystemInfo and SyncChanges tables and a system info
 * row. Other members drop the file, read the local id, seed SyncChanges rows and build tables from
 * merged DDL command files. AppId must be set before any call that forms a path or mutex name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Data;
using System.Text;
using System.Threading;
using TORMETO.BaseFramework.DbCommand;

namespace TORMETO.BaseFramework.DB
{
    internal abstract class LightweightDbEngine
    {
        /// <summary>
        /// Names of the two tables that CreateCommonTables builds in every new database.
        /// </summary>
        protected const string SystemTableName = "SystemInfo";
        protected const string ChangesTableName = "SyncChanges";

        public abstract string FileName { get; }

        protected abstract string MakeConnectionString(string dataSource);

        protected abstract void CreateDatabaseCore(string connectionString, string dataSource, DatabaseCollationType collation);

        public abstract bool IsTableSynchronized(string dataArea, string tableName);

        public abstract BESystemInfo GetSystemInfo();

        protected abstract int InsertSystemInfo(BESystemInfo beSystemInfo);

        public abstract List<BESyncChanges> GetSyncChangesList(List<string> tableNames);

        /// <summary>
        /// CreateDefaultSyncChanges uses this as follows: it expects true when every name has a
        /// row, and otherwise false with the names that lack one in missingTableNames.
        /// </summary>
        protected abstract bool ExistsSyncChangesList(List<string> tableNames, out List<string> missingTableNames);

        protected abstract int InsertSyncChanges(BESyncChanges beSyncChanges);

        public abstract int UpdateSyncChanges(BESyncChanges beSyncChanges);

        protected abstract bool ExistsTable(string tableName);

        protected abstract void ExecuteCreateTableCommand(CreateTableCommand command, IEnumerable<AlterTableConstraintCommand> constraintCommands, IEnumerable<CreateIndexCommand> indexCommands);

        public abstract int DeleteTableRecords(string tableName, string criteria);

        public abstract void PrepareReplication(string tableName, List<TableColumnDef> columnDefs);

        public abstract int ReplicateTableRecords(string tableName, string criteria, List<TableColumnDef> columnDefs, IDataReader serverReader);

        public abstract void CleanupReplication();


        /// <summary>
        /// Open and Close bracket every batch run by ExecuteBatchActions. Close gets true only when
        /// the batch action completed without throwing.
        /// </summary>
        public abstract void Open(string dataArea, TransactionBehavior tran);

        public abstract void Close(bool commit);

        protected abstract void ClearAllPools();


        public abstract CommandBehavior CommandBehavior { get; }

        public abstract T ExecuteAction<T>(string dataArea, string commandString, Func<IDbCommand, T> execute, params IDbDataParameter[] parameters);

        /// <summary>
        /// Part of both the file path and the mutex name, so two engines with different AppId
        /// values share neither the file nor the lock.
        /// </summary>
        public string AppId { get; set; }


        /// <summary>
        /// Returns true when the file already existed or was created during this call, including
        /// when another process created it while this one waited. Returns false only when the file
        /// was absent and the 3-second mutex wait timed out.
        /// </summary>
        public bool CreateDatabase(string dataArea, Func<DatabaseCollationType> getCollation, Func<BESystemInfo> createSystemInfo)
        {
            var dataFilePath = MakeFilePath(dataArea, true);

            var connectionString = this.MakeConnectionString(dataFilePath);

            bool fileCreated = false;
            // The unlocked check is a fast path; the check is repeated inside the mutex because
            // another process may create the file while this one waits.
            if (!File.Exists(dataFilePath))
            {
                this.InterProcessExclusiveScope(
                    () =>
                    {
                        if (!File.Exists(dataFilePath))
                        {
                            // CI is used when no collation callback is supplied.
                            DatabaseCollationType collation = DatabaseCollationType.CI;
                            if (getCollation != null)
                            {
                                collation = getCollation();
                            }

                            try
                            {
                                this.CreateDatabaseCore(connectionString, dataFilePath, collation);

                                this.ExecuteBatchActions(dataArea, TransactionBehavior.None, () =>
                                {
                                    this.CreateCommonTables();

                                    this.InsertSystemInfo(createSystemInfo());
                                });
                            }
                            catch
                            {
                                // Any failure during creation, including one thrown by
                                // createSystemInfo, deletes the file. The next call then starts
                                // over instead of finding a file without the common tables.
                                File.Delete(dataFilePath);

                                throw;
                            }
                        }

                        fileCreated = true;
                    }, dataArea);
            }
            else
            {
                fileCreated = true;
            }

            return fileCreated;
        }

        /// <summary>
        /// Returns true when the file was already absent or is gone after deletion. Returns false
        /// when the mutex wait timed out or the delete failed with a TormetoFileIOException.
        /// </summary>
        public bool DropDatabase(string dataArea)
        {
            var dataFilePath = this.MakeFilePath(dataArea, false);

            bool fileDeleted = false;
            if (File.Exists(dataFilePath))
            {
                this.InterProcessExclusiveScope(
                    () =>
                    {
                        try
                        {
                            // Connection pools are cleared first, so pooled connections from this
                            // process are released before the file is deleted.
                            this.ClearAllPools();
                        }
                        catch
                        {
                            // ReadProcessMemoryを使用したdll呼び出しによりアクセス違反例外が発生するが無視する。
                        }

                        try
                        {
                            Tool.ActionWithAggregatedException(() =>
                            {
                                File.Delete(dataFilePath);
                                // The result is recorded before the folder is removed, so a later
                                // failure to remove the folder does not change it.
                                fileDeleted = !File.Exists(dataFilePath);

                                var folderPath = Path.GetDirectoryName(dataFilePath);
                                if (Directory.Exists(folderPath))
                                {
                                    // Without the recursive flag this removes the folder only when
                                    // it is empty.
                                    Directory.Delete(folderPath);
                                }
                            });
                        }
                        catch (TormetoFileIOException)
                        {
                            // 複数台の起動中にサーバ側からセットアップ呼び出しを行い、ファイル削除に失敗しても無視する。
                        }
                    }, dataArea);

            }
            else
            {
                fileDeleted = true;
            }

            return fileDeleted;
        }

        /// <summary>
        /// A missing file is checked again under the mutex, so a creation in progress in another
        /// process can finish first. If the wait times out, the result is false.
        /// </summary>
        public bool ExistsDatabase(string dataArea)
        {
            var dataFilePath = this.MakeFilePath(dataArea, false);

            if (File.Exists(dataFilePath))
            {
                return true;
            }

            bool fileExists = false;
            this.InterProcessExclusiveScope(
                () =>
                {
                    fileExists = File.Exists(dataFilePath);
                }, 
                dataArea);

            return fileExists;
        }

        /// <summary>
        /// SystemInfo holds a 16-byte LocalDbId, the size of a Guid, and a DataVersion. SyncChanges
        /// gets a primary key on TableName, so it holds at most one row per table.
        /// </summary>
        private void CreateCommonTables()
        {
            var createSystemInfoCommand = new CreateTableCommand("create", "table");
            createSystemInfoCommand.TableName = LightweightDbEngine.SystemTableName;
            createSystemInfoCommand.Columns.Add(new DdlTableColumn { Name = "LocalDbId", DataType = DbType.Binary, Length = 16 });
            createSystemInfoCommand.Columns.Add(new DdlTableColumn { Name = "DataVersion", DataType = DbType.String, Length = 20 });

            this.ExecuteCreateTableCommand(createSystemInfoCommand, null, null);

            var createSyncChangesCommand = new CreateTableCommand("create", "table");
            createSyncChangesCommand.TableName = LightweightDbEngine.ChangesTableName;
            createSyncChangesCommand.Columns.Add(new DdlTableColumn { Name = "TableName", DataType = DbType.String, Length = 64 });
            createSyncChangesCommand.Columns.Add(new DdlTableColumn { Name = "SyncType", DataType = DbType.Int16 });
            createSyncChangesCommand.Columns.Add(new DdlTableColumn { Name = "LastUpdateCount", DataType = DbType.Int32 });
            createSyncChangesCommand.Columns.Add(new DdlTableColumn { Name = "LastUpdateTime", DataType = DbType.DateTime });

            var alterSyncChangesCommand = new AlterTableConstraintCommand("alter", "table");
            alterSyncChangesCommand.TableName = LightweightDbEngine.ChangesTableName;
            alterSyncChangesCommand.ConstraintName = "PK_SyncChanges";
            alterSyncChangesCommand.ConstraintType = "PRIMARY KEY";
            alterSyncChangesCommand.ColumnNames.Add(new DdlTableColumnName { Name = "TableName" });

            this.ExecuteCreateTableCommand(createSyncChangesCommand, new[] { alterSyncChangesCommand }, null);
        }

        /// <summary>
        /// dbFound is true whenever the file exists, even if reading it fails. The result is
        /// Guid.Empty when there is no SystemInfo row, the mutex wait times out or the read throws.
        /// </summary>
        public Guid GetLocalDbId(string dataArea, out bool dbFound)
        {
            dbFound = false;

            var filePath = this.MakeFilePath(dataArea, false);

            Guid localDbId = Guid.Empty;
            if (File.Exists(filePath))
            {
                dbFound = true;

                this.InterProcessExclusiveScope(
                    () =>
                    {
                        try
                        {
                            this.ExecuteBatchActions(dataArea, TransactionBehavior.None, () =>
                                {
                                    var beSystemInfo = this.GetSystemInfo();
                                    if (beSystemInfo != null)
                                    {
                                        localDbId = beSystemInfo.LocalDbId;
                                    }
                                });
                        }
                        catch
                        {
                            // 失敗はとりあえず無視
                        }
                    },
                    dataArea);
            }

            return localDbId;
        }

        /// <summary>
        /// Inserts SyncChanges rows only for the listed tables that lack one, inside a transaction,
        /// so existing rows keep their counters. It throws when the mutex cannot be taken within 3
        /// seconds.
        /// </summary>
        public void CreateDefaultSyncChanges(string dataArea, DataSyncType syncType, List<string> tableNames)
        {
            bool executed = false;
            this.InterProcessExclusiveScope(
                () =>
                    {
                        // Set first inside the scope because InterProcessExclusiveScope skips the
                        // action silently on timeout; a false value afterward can only mean the
                        // wait timed out.
                        executed = true;
                        this.ExecuteBatchActions(dataArea, TransactionBehavior.Begin, () =>
                        {
                            List<string> missingTableNames;
                            var existsAll = this.ExistsSyncChangesList(tableNames, out missingTableNames);

                            if (!existsAll)
                            {
                                missingTableNames.ForEach(tableName =>
                                    {
                                        var beSyncChanges = new BESyncChanges
                                        {
                                            TableName = tableName,
                                            SyncType = syncType,
                                        };

                                        this.InsertSyncChanges(beSyncChanges);
                                    });
                            }
                        });
                    },
                dataArea);

            if (!executed)
            {
                throw new TormetoDBException(string.Format("データ領域 '{0}' の排他ロックを待機中にタイムアウトしました。", dataArea));
            }
        }

        public void CreateTable(string dataArea, string tableName, Func<string, List<DbCommandFile>> getDbCommandFiles)
        {
            bool executed = false;
            this.InterProcessExclusiveScope(
                () =>
                    {
                        executed = true;
                        this.ExecuteBatchActions(dataArea, TransactionBehavior.None, () =>
                        {
                            // The existence check runs inside the mutex, so two processes cannot
                            // both create the same table.
                            if (!this.ExistsTable(tableName))
                            {
                                this.CreateTableCore(tableName, getDbCommandFiles);
                            }
                        });
                    },
                dataArea);

            if (!executed)
            {
                throw new TormetoDBException(string.Format("データ領域 '{0}' の排他ロックを待機中にタイムアウトしました。", dataArea));
            }
        }

        /// <summary>
        /// Replays the command files in the order given. The first CREATE TABLE found for the table
        /// is used. Constraint and foreign-key adds accumulate, and a drop removes the earlier
        /// entry with the same name. Index creates accumulate, and index drops remove by name. For
        /// example, if one file adds PK_A and a later file drops PK_A and adds PK_B, only PK_B
        /// remains.
        /// </summary>
        private void CreateTableCore(string tableName, Func<string, List<DbCommandFile>> getDbCommandFiles)
        {
            CreateTableCommand createTableCommand = null;
            var constraintCommands = new List<AlterTableConstraintCommand>();
            var foreignKeyCommands = new List<AlterTableForeignKeyCommand>();
            var indexCommands = new List<CreateIndexCommand>();

            foreach (var dbCommandFile in getDbCommandFiles(tableName))
            {
                var tableCommand = dbCommandFile.CreateTableCommands.Find(command => command.TableName == tableName);
                if (tableCommand != null && createTableCommand == null)
                {
                    createTableCommand = tableCommand;
                }

                var columnCommands = dbCommandFile.AlterTableColumnCommands.Find(command => command.TableName == tableName);
                // Column changes are merged only after a create command has been found, by handing
                // its column list to the command file.
                if (columnCommands != null && createTableCommand != null)
                {
                    dbCommandFile.CollectColumnDefines(tableName, createTableCommand.Columns);
                }

                var constraints = dbCommandFile.AlterTableCosntraintCommands.FindAll(command => command.TableName == tableName);
                if (constraints != null)
                {
                    foreach (var command in constraints)
                    {
                        if (!command.Drop)
                        {
                            constraintCommands.Add(command);
                        }
                        else
                        {
                            var target = constraintCommands.Find(c => c.ConstraintName == command.ConstraintName);
                            if (target != null)
                            {
                                constraintCommands.Remove(target);
                            }
                        }
                    }
                }

                var foreignKeys = dbCommandFile.AlterTableForeignKeyCommands.FindAll(command => command.TableName == tableName);
                if (foreignKeys != null)
                {
                    foreach (var command in foreignKeys)
                    {
                        if (!command.Drop)
                        {
                            foreignKeyCommands.Add(command);
                        }
                        else
                        {
                            var target = foreignKeyCommands.Find(c => c.ConstraintName == command.ConstraintName);
                            if (target != null)
                            {
                                foreignKeyCommands.Remove(target);
                            }
                        }
                    }
                }

                var createIndexes = dbCommandFile.CreateIndexCommands.FindAll(command => command.TableName == tableName);
                if (createIndexes != null && 0 < createIndexes.Count)
                {
                    indexCommands.AddRange(createIndexes);
                }

                var dropIndexes = dbCommandFile.DropIndexCommands.FindAll(command => command.TableName == tableName);
                if (dropIndexes != null)
                {
                    foreach (var command in dropIndexes)
                    {
                        var target = indexCommands.Find(c => c.IndexName == command.IndexName);
                        if (target != null)
                        {
                            indexCommands.Remove(target);
                        }
                    }
                }
            }

            // Thrown when no command file defines the table.
            if (createTableCommand == null)
            {
                throw new TormetoDBException(string.Format("テーブル '{0}' を作成するためのコマンド定義が見つかりませんでした。", tableName));
            }

            this.ExecuteCreateTableCommand(createTableCommand, constraintCommands, indexCommands);
        }

        /// <summary>
        /// Column names, table name and criteria are placed into the SQL text as given. With
        /// columns A and B and table T, the loop builds "SELECT A, B, ", and the Remove call
        /// deletes the last comma, giving "SELECT A, B FROM T".
        /// </summary>
        public string MakeSelectPhrase(string tableName, string criteria, List<TableColumnDef> columnDefs)
        {
            var queryString = new StringBuilder();
            queryString.Append("SELECT ");
            columnDefs.ForEach(column => queryString.AppendFormat("{0}, ", column.Name));
            queryString.Remove(queryString.Length - 2, 1);
            queryString.Append("FROM ");
            queryString.AppendFormat("{0}", tableName);
            if (!string.IsNullOrEmpty(criteria))
            {
                queryString.AppendFormat(" WHERE {0}", criteria);
            }

            return queryString.ToString();
        }

        /// <summary>
        /// Reads the built-in database password from the server-side application configuration for
        /// use by subclasses.
        /// </summary>
        protected static string GetDatabasePassword()
        {
            var password = string.Empty;
            var maxSize = 40;        //現状40文字が最大

            using (ApplicationConfigReader appConfigReader = ApplicationConfigReader.FromServer(false))
            {
                password = appConfigReader.BuiltInDatabasePassword;
                if (maxSize < password.Length)
                {
                    password = password.Substring(0, maxSize);
                }
            }

            return password;
        }

        /// <summary>
        /// Unlike the 3-second callers, this waits for the mutex without a time limit (-1) and runs
        /// the action inside a transaction, so it never silently skips the work.
        /// </summary>
        public void ExecuteBatchExclusive(string dataArea, Action execute)
        {
            this.InterProcessExclusiveScope(() =>
            {
                this.ExecuteBatchActions(dataArea, TransactionBehavior.Begin, execute);
            }, -1, dataArea);
        }

        /// <summary>
        /// When execute throws, Close still runs, with false, and the exception then propagates to
        /// the caller.
        /// </summary>
        protected void ExecuteBatchActions(string dataArea, TransactionBehavior tran, Action execute)
        {
            this.Open(dataArea, tran);

            bool success = false;
            try
            {
                execute();
                success = true;
            }
            finally
            {
                this.Close(success);
            }
        }

        protected void InterProcessExclusiveScope(Action action, string dataArea)
        {
            this.InterProcessExclusiveScope(action, 3000, dataArea);                        // ファイル処理待ちタイムアウトは3秒
        }

        /// <summary>
        /// On timeout WaitOne returns false and the action is skipped without an exception. If
        /// another process ended while holding the mutex, WaitOne throws AbandonedMutexException.
        /// </summary>
        protected void InterProcessExclusiveScope(Action action, int millisecondsTimeout, string dataArea)
        {
            using (var mutex = new Mutex(false, MakeMutexName(dataArea)))
            {
                if (mutex.WaitOne(millisecondsTimeout))
                {
                    try
                    {
                        action();
                    }
                    finally
                    {
                        mutex.ReleaseMutex();
                    }
                }
            }
        }

        private string MakeMutexName(string dataArea)
        {
            // The same AppId and data area give the same name in every process, which is what
            // makes the lock work across processes.
            return string.Format("TORMETO.{0}.{1}.LocalDatabase", this.AppId, dataArea);
        }

        protected string MakeFilePath(string dataArea, bool createDirectoryIfNot)
        {
            // apppath\@@Database\{DataArea}\{FileName}が一時作業用データベースファイルつくる位置
            var directoryPath = Path.Combine(Tool.GetUserAppDataPath(this.AppId, Environment.SpecialFolder.CommonApplicationData), string.Format(@"@@Database\{0}", dataArea));
            if (createDirectoryIfNot)
            {
                Directory.CreateDirectory(directoryPath);
            }

            return Path.Combine(directoryPath, this.FileName);
        }

        protected static string MakeTablesWherePhase(List<string> tableNames)
        {
            // Each name is quoted, with embedded single quotes doubled and null turned into an
            // empty string. For example, A and O'B give TableName IN ('A', 'O''B').
            var names = tableNames.Select(tableName => "'" + (tableName ?? string.Empty).Replace("'", "''") + "'").ToArray();
            return string.Format("TableName IN ({0})", string.Join(", ", names));
        }
    }
}
