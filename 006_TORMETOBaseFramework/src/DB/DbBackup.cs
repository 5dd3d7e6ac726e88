/*
 * Backs up one table into a DbBackupFile, either as schema plus rows or as rows only, then hashes
 * the file and can encrypt it. Execute sets TableName, opens a session if none is open, and calls
 * ExecuteCore. ExecuteCore reads rows in one of two ways: through a plain reader over
 * SelectAllQuery, or through the session's bulk copy when the common profile allows it and
 * ScriptConditions is set. The bulk path and the column-listing query take their columns from the
 * table-creation command files via LoadColumnSchemaInDbCommand, which DbRecovery also calls.
 * Subclasses for each server supply the escaped table name, the schema queries and the type
 * mapping, and Create picks the subclass from DatabaseFactory.
 */
using System;
using System.IO;
using System.Data;
using System.Data.Common;
using System.Security.Permissions;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Threading;
using TORMETO.BaseFramework.DbCommand;

namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// データベースファイルバックアップ機能を提供します。
    /// </summary>
    [SecurityPermission(SecurityAction.Demand, Infrastructure = true)]
    public abstract class DbBackup : IDatabaseBackup
    {
        #region [Protected] Abstract Members

        /// <summary>
        /// Inserted verbatim after FROM in SelectAllQuery.
        /// </summary>
        protected abstract string EscapedTableName { get; }

        /// <summary>
        /// The schema queries are read by position. Columns: name, data type, length, nullable,
        /// collation. Primary and unique keys: key name, column. Foreign keys: key name, column,
        /// referenced column, referenced table. Indexes: name at ordinal 2, column at 4, descending
        /// flag at 5.
        /// </summary>
        protected abstract string ColumnsSchemaQuery();

        protected abstract string PrimaryKeySchemaQuery();

        protected abstract string UniqueKeySchemaQuery();

        protected abstract string IndexSchemaQuery();

        protected abstract string ForeignKeySchemaQuery();

        /// <summary>
        /// Maps the data type name from the columns query to the DbType stored in the file.
        /// </summary>
        protected abstract DbType ToDbType(string dataType);

        #endregion
        #region [Protected] Members

        /// <summary>
        /// Guards the one-time load of DatabaseVersion, which is static and so shared by every
        /// DbBackup subclass in the process.
        /// </summary>
        private static object s_SyncLock = new object();

        /// <summary>
        /// Loaded once by GetDatabaseVersion; nothing in this class resets it afterwards.
        /// </summary>
        protected static IDictionary<string, object> DatabaseVersion { get; private set; }

        /// <summary>
        /// バックアップ対象となるテーブル名を取得、設定します。
        /// </summary>
        protected string TableName { get; set; }

        /// <summary>
        /// テーブル内の全レコードを取り出すクエリを返却します。
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        protected virtual string SelectAllQuery(DbBackupFile file)
        {
            // Without ScriptConditions, every column is selected in the table's own order.
            string selectQuery = String.Format("SELECT * FROM {0}", this.EscapedTableName);

            if (this.ScriptConditions != null)
            {
                // Throws TormetoDBException if no command file defines this table, so a missing
                // definition fails here and not at write time.
                List<DdlTableColumn> tableColumns = LoadColumnSchemaInDbCommand(this.ScriptConditions, this.TableName);
                // Builds an explicit column list in command-file order. For example, columns A and
                // B give "SELECT A, B FROM <table>", so row values line up with the columns that
                // recovery sets up from the same files.
                StringBuilder columnsBuilder = new StringBuilder();
                // True only before the first name, so ", " goes between names and never in front
                // of the first one.
                bool noCommma = true;
                columnsBuilder.Append("SELECT ");
                foreach (DdlTableColumn tableColumn in tableColumns)
                {
                    if (!noCommma)
                    {
                        columnsBuilder.Append(", ");
                    }
                    columnsBuilder.Append(tableColumn.Name);
                    noCommma = false;
                }
                columnsBuilder.AppendFormat(" FROM {0}", this.EscapedTableName);
                selectQuery = columnsBuilder.ToString();
            }

            // Prefers the primary key and falls back to the first unique key; with neither, no
            // ORDER BY is added. The keys must already be loaded into the file, which ExecuteCore
            // does before calling this.
            if (this.Condition.SortByKeys)
            {
                if (file.HasPrimaryKey())
                {
                    // ColumnNames is comma-joined, so a key on Id and Seq gives " ORDER BY
                    // Id,Seq".
                    selectQuery += String.Format(" ORDER BY {0}", file.PrimaryKey.ColumnNames);
                }
                else if (0 < file.UniqueKeys.Count)
                {
                    selectQuery += String.Format(" ORDER BY {0}", file.UniqueKeys[0].ColumnNames);
                }
            }
            return selectQuery;
        }

        /// <summary>
        /// バックアップ対象のテーブル定義を対象テーブルの作成に用いたデータベースコマンドファイルから
        /// 取得します。 
        /// </summary>
        /// <param name="scriptConditions"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        /// <exception cref="TormetoDBException"></exception>
        internal static List<DdlTableColumn> LoadColumnSchemaInDbCommand(
            List<BEDatabaseScriptCondition> scriptConditions,
            string tableName)
        {
            var bpContext = CallContextAccessor.GetBPContext();
            // Ordinary command files are found under the script directory plus the context's
            // AppId; add-in files use their own directory.
            string scriptDirectory = Path.Combine(Tool.FindScriptDirectory(), bpContext.AppId);

            // Keeps only the entries for this table whose file names are command files; every
            // match adds its columns, in list order, to one shared list.
            var tableCreateScripts =
                from script in scriptConditions
                where script.TargetTable == tableName
                where DbCommandFileCatalog.IsDbCommandFile(script.FileName)
                select script;

            List<DdlTableColumn> tableColumns = new List<DdlTableColumn>();
            foreach (var script in tableCreateScripts)
            {
                DbCommandFile ddlFile = new DbCommandFile();
                if (script.IsAddin)
                {
                    ddlFile.Load(Path.Combine(script.AddinScriptDirectory, script.FileName));
                }
                else
                {
                    ddlFile.Load(Path.Combine(scriptDirectory, script.FileName));
                }
                // Appends to the shared list, so definitions spread over several files add up.
                ddlFile.CollectColumnDefines(tableName, tableColumns);
            }

            // An empty result throws instead of being returned, so callers never get zero columns
            // from this method.
            if (tableColumns.Count <= 0)
            {
                throw new TormetoDBException(
                    String.Format(
                        "テーブル作成コマンドファイルに、バックアップ対象のテーブル定義 '{0}' が見つかりませんでした。",
                        tableName));
            }

            return tableColumns;
        }

        #endregion
        #region [Private] Helper Method

        private static void GetDatabaseVersion()
        {
            // Double-checked lock. The outer check avoids taking the lock after the first load,
            // and the inner check stops two threads from both calling Database.GetVersion.
            if (DatabaseVersion == null)
            {
                lock (s_SyncLock)
                {
                    if (DatabaseVersion == null)
                    {
                        DatabaseVersion = Database.GetVersion();
                    }
                }
            }
        }

        #endregion
        #region [Protected] Virtual Method (非同期対応していないため、sync over async に実装。async over sync が正解。)

        protected virtual int ExecuteCore(string backupFile)
        {
            // Counts schema rows read plus data rows written.
            int results = 0;
            GetDatabaseVersion();

            BPContext bpContext = CallContextAccessor.GetBPContext();

            // BulkCopyが使用可能な場合はそちらを実行
            bool bulkCopyFlag;
            // The BulkCopy entry in the Backup section of the common profile defaults to true when
            // it is absent.
            using (ProfileSettings profile = ProfileSettings.CreateCommonProfile(bpContext.AppId))
            {
                bulkCopyFlag = profile.Sections["Backup"].Entries["BulkCopy"].GetBool(true);
            }
            // Bulk copy is used only when ScriptConditions is set, because its column list comes
            // from the command files. With no session, the null-conditional gives null and the
            // reader path is taken.
            IDbBulkCopy bulkCopy =
                (bulkCopyFlag && this.ScriptConditions != null)
                    ? bpContext.Session?.CreateBulkCopy()
                    : null;

            using (DbBackupFile file = new DbBackupFile(backupFile, DbBackupFileMode.Write, this.TableName))
            {
                // Falls back to a plain reader when there is no bulk copy or it cannot bulk
                // select.
                if (bulkCopy == null || !bulkCopy.CanBulkSelect)
                {
                    Database db = new Database();
                    // A Schema backup loads every schema part and flushes it before any row is
                    // written. A DataOnly backup with SortByKeys loads only the keys, so
                    // SelectAllQuery can add ORDER BY.
                    if (this.Condition.DataTarget == BackupDataTarget.Schema)
                    {
                        results = this.LoadSchemaCore(db, file);
                        file.FlushSchema();
                    }
                    else if (this.Condition.DataTarget == BackupDataTarget.DataOnly)
                    {
                        if (this.Condition.SortByKeys)
                        {
                            results += LoadPrimaryKey(db, file);
                            results += LoadUniqueKeys(db, file);
                        }
                    }

                    // Each row is written as an object array of FieldCount values, and each row
                    // adds one to the count.
                    using (IDataReader reader = db.ExecuteReader(this.SelectAllQuery(file)))
                    {
                        while (reader.Read())
                        {
                            object[] values = new object[reader.FieldCount];
                            reader.GetValues(values);
                            file.WriteValues(values);
                            results++;
                        }
                        // Returns from inside the using blocks, so the bulk-copy code below runs
                        // only when the reader path was not taken.
                        return results;
                    }
                }

                // ここから BulkCopy
                if (this.Condition == null)
                {
                    throw new InvalidOperationException("Condition プロパティが null です。");
                }
                // The bulk path accepts DataOnly only, so a Schema backup throws here whenever
                // bulk select is available.
                if (this.Condition.DataTarget != BackupDataTarget.DataOnly)
                {
                    throw new TormetoDBException("Condition の DataTarget は DataOnly のみサポートされています。");
                }

                // Column definitions come from the command files rather than the database, and the
                // file records them before any value is written.
                List<DdlTableColumn> tableColumns = LoadColumnSchemaInDbCommand(this.ScriptConditions, this.TableName);
                file.SetupTableColumns(tableColumns);

                var bulkSelectColumns = tableColumns.Select(
                    c => new DbTableColumn { Name = c.Name, DataType = c.DataType, Length = c.Length, Nullable = c.Nullable }
                );
                // Requests the columns by name in command-file order and waits on the asynchronous
                // call synchronously, with no cancellation.
                using (var reader = bulkCopy.BulkSelectAsync(TableName, bulkSelectColumns.Select(c => c.Name).ToArray(), CancellationToken.None).GetAwaiter().GetResult())
                {
                    while (reader.Read())
                    {
                        object[] values = new object[reader.FieldCount];
                        reader.GetValues(values);
                        file.WriteValues(values);
                        results++;
                    }
                    return results;
                }
            }
        }

        /// <summary>
        /// Returns the sum of the counts from the five loaders. For example, 3 column rows, 2
        /// primary-key column rows, 2 unique-key rows, 1 index and 0 foreign-key rows give 8.
        /// </summary>
        protected virtual int LoadSchemaCore(Database db, DbBackupFile file)
        {
            int results = 0;
            results += LoadColumns(db, file);
            results += LoadPrimaryKey(db, file);
            results += LoadUniqueKeys(db, file);
            results += LoadIndexes(db, file);
            results += LoadForeignKeys(db, file);
            return results;
        }

        protected virtual int LoadColumns(Database db, DbBackupFile file)
        {
            int cnt = 0;
            using (IDataReader reader = db.ExecuteReader(this.ColumnsSchemaQuery()))
            {
                while (reader.Read())
                {
                    DbTableColumn column = new DbTableColumn();
                    column.Name = (!reader.IsDBNull(0) ? reader.GetString(0) : String.Empty);
                    column.DataType = this.ToDbType(reader.GetString(1));
                    int length = (!reader.IsDBNull(2) ? reader.GetInt32(2) : 0);
                    // A length of -1, Int32.MaxValue or 1073741823 is stored as 0;
                    // InsertAllRecords in DbRecovery later turns 0 into a parameter size of -1.
                    column.Length = (length == -1 || length == Int32.MaxValue || length == 1073741823 ? 0 : length);
                    // Nullable only when the text is exactly "YES"; any other value gives false.
                    column.Nullable = (reader.GetString(3) == "YES" ? true : false);
                    column.Collation = (!reader.IsDBNull(4) ? reader.GetString(4) : String.Empty);
                    file.Columns.Add(column);
                    ++cnt;
                }
            }
            return cnt;
        }

        protected virtual int LoadPrimaryKey(Database db, DbBackupFile file)
        {
            int cnt = 0;
            using (IDataReader reader = db.ExecuteReader(this.PrimaryKeySchemaQuery()))
            {
                // Collects each row's column name, while the key name is overwritten on every row
                // so the last one wins. For example, rows (PK_T, A) and (PK_T, B) give ColumnNames
                // "A,B".
                List<string> removeMes = new List<string>();
                while (reader.Read())
                {
                    file.PrimaryKey.KeyName = (!reader.IsDBNull(0) ? reader.GetString(0) : String.Empty);
                    removeMes.Add(!reader.IsDBNull(1) ? reader.GetString(1) : String.Empty);
                    ++cnt;
                }
                file.PrimaryKey.ColumnNames = String.Join(",", removeMes.ToArray());
            }
            // Counts primary-key column rows, so a table without a primary key gives 0.
            return cnt;
        }

        protected virtual int LoadUniqueKeys(Database db, DbBackupFile file)
        {
            int cnt = 0;
            using (IDataReader reader = db.ExecuteReader(this.UniqueKeySchemaQuery()))
            {
                while (reader.Read())
                {
                    DbTableKey key = null;
                    string keyName = (!reader.IsDBNull(0) ? reader.GetString(0) : String.Empty);
                    // Rows are grouped by key name. The first row of a name creates the key, and
                    // columns keep row order. The count is per row, not per key.
                    key = file.UniqueKeys.Find(delegate(DbTableKey k) { return k.KeyName == keyName; });
                    if (key == null)
                    {
                        key = new DbTableKey(keyName);
                        file.UniqueKeys.Add(key);
                    }
                    string columnName = (!reader.IsDBNull(1) ? reader.GetString(1) : String.Empty);
                    key.AddColumnName(columnName);
                    ++cnt;
                }
            }
            return cnt;
        }

        protected virtual int LoadIndexes(Database db, DbBackupFile file)
        {
            int cnt = 0;
            using (IDataReader reader = db.ExecuteReader(this.IndexSchemaQuery()))
            {
                while (reader.Read())
                {
                    DbTableKey key = null;
                    string keyName = (!reader.IsDBNull(2) ? reader.GetString(2) : String.Empty);
                    key = file.Indexes.Find(delegate(DbTableKey k) { return k.KeyName == keyName; });
                    if (key == null)
                    {
                        key = new DbTableKey(keyName);
                        file.Indexes.Add(key);
                        // Unlike the other loaders, the count goes up once per distinct index, not
                        // per row.
                        ++cnt;
                    }
                    string columnName = (!reader.IsDBNull(4) ? reader.GetString(4) : String.Empty);
                    // A value of 1 at ordinal 5 marks the column descending, so its text becomes,
                    // for example, "Col DESC".
                    bool isDesc = !reader.IsDBNull(5) ? reader.GetInt32(5) == 1 : false;
                    if (isDesc)
                    {
                        columnName += " DESC";
                    }
                    key.AddColumnName(columnName);
                }
            }
            return cnt;
        }

        protected virtual int LoadForeignKeys(Database db, DbBackupFile file)
        {
            int cnt = 0;
            using (IDataReader reader = db.ExecuteReader(this.ForeignKeySchemaQuery()))
            {
                while (reader.Read())
                {
                    DbTableKey key = null;
                    string keyName = (!reader.IsDBNull(0) ? reader.GetString(0) : String.Empty);
                    key = file.ForeignKeys.Find(delegate(DbTableKey k) { return k.KeyName == keyName; });
                    if (key == null)
                    {
                        key = new DbTableKey(keyName);
                        file.ForeignKeys.Add(key);
                        // The referenced table is taken from the first row of each key.
                        key.ReferenceTableName = (!reader.IsDBNull(3) ? reader.GetString(3) : String.Empty);
                    }
                    string columnName = (!reader.IsDBNull(1) ? reader.GetString(1) : String.Empty);
                    string refColumnName = (!reader.IsDBNull(2) ? reader.GetString(2) : String.Empty);
                    key.AddColumnName(columnName);
                    // Columns and referenced columns are added in pairs, so their positions
                    // correspond.
                    key.AddReferenceColumnName(refColumnName);
                    ++cnt;
                }
            }
            return cnt;
        }

        #endregion
        #region IDatabaseBackup Members

        /// <summary>
        /// 新しい IDatabaseBackup オブジェクトを生成します。
        /// </summary>
        /// <returns></returns>
        public static IDatabaseBackup Create()
        {
            // Server types with no case here, Sqlite among them, return null.
            switch (DatabaseFactory.ServerType)
            {
                case DatabaseServerType.Sql:
                    return new SqlBackup();
                case DatabaseServerType.Postgres:
                    return new NpgBackup();
                case DatabaseServerType.Saas:
                    switch (DatabaseFactory.SaasClientType)
                    {
                        case SaasClientType.TORMETOWebClient:
                            return new SaasBackup();
                        case SaasClientType.TORMETOWebClientCloud:
                            return new Saas2Backup();
                        default:
                            throw new TormetoDBException("DatabaseFactory.SaasClientType に有効な値が設定されていません。");
                    }
                default:
                    return null;
            }
        }

        /// <summary>
        /// バックアップ条件を取得、設定します。
        /// </summary>
        public BEBackupCondition Condition { get; set; }

        /// <summary>
        /// バックアップデータのハッシュ値を取得します。
        /// </summary>
        public string DataHash { get; private set; }

        /// <summary>
        /// データベーススクリプトコンフィグレーションのリストを取得、設定します。
        /// </summary>
        public List<BEDatabaseScriptCondition> ScriptConditions { get; set; }

        /// <summary>
        /// テーブルのバックアップ処理を実行します。
        /// </summary>
        /// <param name="table">バックアップ対象テーブル名</param>
        /// <param name="backupFile">バックアップ先ファイル名</param>
        /// <returns>取得 or 復元レコード数</returns>
        public BusinessIntResult Execute(string table, string backupFile)
        {
            // Must be set before ExecuteCore, because SelectAllQuery and
            // LoadColumnSchemaInDbCommand use it.
            this.TableName = table;

            BPContext bpContext = CallContextAccessor.GetBPContext();
            bool selfOpen = false;
            // Opens a session only when none is open, and the finally block closes only a session
            // opened here, even if ExecuteCore throws.
            if (bpContext.IsInConnection == false)
            {
                bpContext.OpenSession();
                selfOpen = true;
            }

            BusinessIntResult result = new BusinessIntResult();
            try
            {
                result.BusinessValue = this.ExecuteCore(backupFile);
            }
            finally
            {
                if (selfOpen)
                {
                    bpContext.CloseSession();
                }
            }

            // The hash is taken after the session closes and before any encryption, so it covers
            // the plain file. Schema backups append it to the file itself; DataOnly backups keep
            // it only in DataHash.
            this.DataHash = DbBackupFile.ComputeDataHash(backupFile);
            if (this.Condition.DataTarget == BackupDataTarget.Schema)
            {
                DbBackupFile.AppendDataHash(backupFile, this.DataHash);
            }

            // Password encryption runs before Rijndael auto-encryption, and both may apply;
            // DbRecovery.DecryptBackupFile undoes them in the reverse order.
            if (this.Condition.IsNecessaryEncryption)
            {
                byte[] password = StringTool.StringToByteArray(this.Condition.EncryptionPassword);
                DbBackupFile.Encrypt(backupFile, password);
            }

            if (this.Condition.UseAutoEncryption)
            {
                DbBackupFile.EncryptByRijndael(backupFile);
            }

            return result;
        }

        #endregion
    }
}
