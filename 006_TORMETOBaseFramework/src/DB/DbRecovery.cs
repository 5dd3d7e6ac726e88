/*
 * Restores one table from a DbBackupFile, or copies it from another database without using a file.
 * Execute first requires the file to pass ValidateBackupFile, which decrypts it in place and
 * checks its hash. It then opens a session if needed and calls ExecuteCore. For Schema backups,
 * ExecuteCore drops and recreates the table from the file's schema before inserting rows. DataOnly
 * backups insert rows into the existing table, by bulk copy when available. Replicate skips the
 * file and runs one insert-from-select. Subclasses for each server build the SQL, and Create picks
 * one from DatabaseFactory.
 */
using System;
using System.Data;
using System.IO;
using System.Security.Permissions;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using TORMETO.BaseFramework.DbCommand;

namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// データベースファイルのリカバリ機能を提供します。
    /// </summary>
    [SecurityPermission(SecurityAction.Demand, Infrastructure = true)]
    public abstract class DbRecovery : IDatabaseRecovery
    {
        #region [Protected] Abstract Members
        /// <summary>
        /// Set through BackupCondition, which also resets both decryption flags.
        /// </summary>
        private BEBackupCondition m_BackupCondition;

        /// <summary>
        /// Stops Rijndael decryption from running twice on the same file when validation repeats
        /// under one condition.
        /// </summary>
        private bool m_AutoDecrypted;

        protected abstract string EscapedTableName { get; }

        protected abstract string DropTableQuery();

        protected abstract string CreateTableQuery(List<DbTableColumn> columns);

        protected abstract string AlterPrimaryKeyQuery(DbTableKey key);

        protected abstract string CreateIndexQuery(DbTableKey key);

        protected abstract string AlterUniqueKeyQuery(DbTableKey key);

        protected abstract string AlterForeignKeyQuery(DbTableKey key);

        /// <summary>
        /// Receives the source database name and the column names taken from the command files.
        /// </summary>
        protected abstract string InsertIntoSelectQuery(string sourceDatabase, string[] columnNames);

        #endregion
        #region [Protected] Members

        /// <summary>
        /// Separate from DbBackup's lock and version, but likewise static and shared by every
        /// recovery subclass.
        /// </summary>
        private static object s_SyncLock = new object();

        protected static IDictionary<string, object> DatabaseVersion { get; private set; }

        /// <summary>
        /// バックアップ対象となるテーブル名を取得、設定します。
        /// </summary>
        protected string TableName { get; set; }

        /// <summary>
        /// バックアップファイルのハッシュ値評価が終了しているかどうかを取得します。
        /// </summary>
        protected bool Valid { get; set; }

        /// <summary>
        /// バックアップファイルが暗号化されているかどうかを取得します。
        /// </summary>
        private bool Encrypted { get; set; }


        /// <summary>
        /// サポートしているデータ型に応じて DbType 値を変更して返却します。
        /// サポートしていない型で入力があった場合には、入力値をそのまま返却します。
        /// </summary>
        /// <param name="dbType">PHYSICAL DATABASE TYPE</param>
        /// <returns>TRANCE SQL TYPE</returns>
        protected virtual DbType TranslateDbType(DbType dbType)
        {
            // The base returns the type unchanged; overrides change the parameter types that
            // InsertAllRecords uses.
            return dbType;
        }

        #endregion
        #region [Private] Helper Method

        private static void GetDatabaseVersion()
        {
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
            GetDatabaseVersion();
            // The condition's DataTarget, not the file contents, picks the path, so
            // BackupCondition must match how the file was written.
            if (this.BackupCondition.DataTarget == BackupDataTarget.Schema)
                return this.RecoveryBackupFileWithSchema(backupFile);
            else
                return this.RecoveryBackupFile(backupFile);
        }

        /// <summary>
        /// テーブルが存在することを前提に、バックアップファイルのデータ情報をリカバリ先データベースに
        /// 挿入します。
        /// </summary>
        /// <param name="backupFile"></param>
        /// <returns></returns>
        /// <exception cref="TormetoDBException"></exception>
        protected virtual int RecoveryBackupFile(string backupFile)
        {
            int results = 0;

            BPContext bpContext = CallContextAccessor.GetBPContext();

            // BulkCopyが使用可能な場合はそちらを実行
            bool bulkCopyFlag;
            using (ProfileSettings profile = ProfileSettings.CreateCommonProfile(bpContext.AppId))
            {
                bulkCopyFlag = profile.Sections["Recovery"].Entries["BulkCopy"].GetBool(true);
            }
            IDbBulkCopy bulkCopy = bulkCopyFlag ? bpContext.Session?.CreateBulkCopy() : null;

            using (DbBackupFile file = new DbBackupFile(backupFile, DbBackupFileMode.Read))
            {
                file.Table = this.TableName;

                // Columns come from the command files, as in the bulk backup path, so values are
                // read in that order; this call throws when no definition exists.
                List<DdlTableColumn> tableColumns = DbBackup.LoadColumnSchemaInDbCommand(this.ScriptConditions, this.TableName);
                file.SetupTableColumns(tableColumns);

                if (file.Columns.Count <= 0)
                {
                    return 0;
                }

                // Without bulk insert, rows go through a prepared INSERT on a new Database.
                if (bulkCopy == null || !bulkCopy.CanBulkInsert)
                {
                    results = this.InsertAllRecords(file, new Database());
                    return results;
                }

                // Streams rows from the file's data reader into the table and waits synchronously;
                // the count is whatever ExecuteHelperCore returns.
                results = Database.ExecuteHelperCore(() => bulkCopy.BulkInsertAsync(this.EscapedTableName, file.CreateDataReader(), CancellationToken.None).GetAwaiter().GetResult());
                return results;
            }
        }

        /// <summary>
        /// バックアップファイルに記述されているデータ情報をテーブルとして作成し、
        /// バックアップされたデータをリカバリします。
        /// </summary>
        /// <param name="backupFile"></param>
        /// <returns></returns>
        protected virtual int RecoveryBackupFileWithSchema(string backupFile)
        {
            int results = 0;
            using (DbBackupFile file = new DbBackupFile(backupFile, DbBackupFileMode.Schema))
            {
                Database db = new Database();
                StringBuilder metaQuery = new StringBuilder();

                // テーブルを削除
                metaQuery.AppendLine(this.DropTableQuery());
                metaQuery.AppendLine();

                // テーブルを再生成
                metaQuery.AppendLine(this.CreateTableQuery(file.Columns));
                // The primary key is added in the same batch as the table, before the rows;
                // indexes, unique keys and foreign keys are added only after the data is in.
                if (file.HasPrimaryKey())
                {
                    metaQuery.AppendLine(this.AlterPrimaryKeyQuery(file.PrimaryKey));
                }
                metaQuery.AppendLine();
                // The result sums the count returned for the DDL batch and the inserted rows.
                results += db.ExecuteCommand(metaQuery.ToString());

                results += this.InsertAllRecords(file, db);

                // The second batch runs only when the file has at least one index, unique key or
                // foreign key.
                if (0 < file.Indexes.Count || 0 < file.UniqueKeys.Count || 0 < file.ForeignKeys.Count)
                {
                    metaQuery = new StringBuilder();

                    // インデックスを再生成
                    if (0 < file.Indexes.Count)
                    {
                        file.Indexes.ForEach(delegate(DbTableKey key)
                        {
                            metaQuery.AppendLine(this.CreateIndexQuery(key));
                        });
                        metaQuery.AppendLine();
                    }

                    // ユニークキーを再生成
                    if (0 < file.UniqueKeys.Count)
                    {
                        file.UniqueKeys.ForEach(delegate(DbTableKey key)
                        {
                            metaQuery.AppendLine(this.AlterUniqueKeyQuery(key));
                        });
                        metaQuery.AppendLine();
                    }

                    // 外来キーを再生成
                    if (0 < file.ForeignKeys.Count)
                    {
                        file.ForeignKeys.ForEach(delegate(DbTableKey key)
                        {
                            metaQuery.AppendLine(this.AlterForeignKeyQuery(key));
                        });
                        metaQuery.AppendLine();
                    }

                    results += db.ExecuteCommand(metaQuery.ToString());
                }
            }
            return results;
        }

        /// <summary>
        /// Builds one parameterized INSERT with a parameter per file column, prepares it once, then
        /// runs it for each row read from the file.
        /// </summary>
        protected virtual int InsertAllRecords(DbBackupFile file, Database db)
        {
            int results = 0;
            InsertCommandBuilder insertCommand = new InsertCommandBuilder(this.EscapedTableName);
            file.Columns.ForEach(delegate(DbTableColumn col)
            {
                // A length of 0, including lengths the backup stored as 0, becomes a parameter
                // size of -1.
                insertCommand.Append(col.Name, this.TranslateDbType(col.DataType),
                    (col.Length == 0 ? -1 : col.Length));
            });
            db.CreatePreparedCommand(insertCommand.ToString(), insertCommand.Parameters.ToArray());

            // One array is reused for every row; ReadValues fills it and returns false at the end
            // of the data.
            object[] values = new object[file.Columns.Count];
            while (file.ReadValues(values))
            {
                results += db.ExecutePreparedCommand(values);
            }
            // Adds the count from ExecuteBufferingPreparedCommand after all rows, then clears the
            // prepared command.
            results += db.ExecuteBufferingPreparedCommand();
            db.ClearPreparedCommand();
            return results;
        }

        private void DecryptBackupFile(string backupFile)
        {
            // Undoes encryption in the reverse order from DbBackup.Execute: Rijndael first, then
            // the password layer.
            if (m_BackupCondition.UseAutoEncryption && !m_AutoDecrypted)
            {
                DbBackupFile.DecryptByRijndael(backupFile);
                m_AutoDecrypted = true;
            }

            if (this.Encrypted)
            {
                byte[] password = StringTool.StringToByteArray(this.BackupCondition.EncryptionPassword);
                DbBackupFile.Decrypt(backupFile, password);
            }
            // Cleared after every call, so password decryption happens once per BackupCondition
            // assignment, just as m_AutoDecrypted limits the Rijndael step.
            this.Encrypted = false;
        }

        // バックアップファイルは作らず、テーブルのリプリケーション
        protected virtual int ReplicateCore()
        {
            Database db = new Database();

            // Columns come from the command files, and the source database name comes from the
            // condition; no backup file is read.
            List<DdlTableColumn> tableColumns = DbBackup.LoadColumnSchemaInDbCommand(this.ScriptConditions, this.TableName);

            string sourceDatabase = this.BackupCondition.ReplicationSourceDatabaseName;
            string[] columnNames = tableColumns.Select(col => col.Name).ToArray();

            return db.ExecuteCommand(InsertIntoSelectQuery(sourceDatabase, columnNames));
        }
        #endregion

        #region IDatabaseRecovery Members

        /// <summary>
        /// 新しい IDatabaseRecovery オブジェクトを生成します。
        /// </summary>
        /// <returns></returns>
        public static IDatabaseRecovery Create()
        {
            // Server types with no case here, Sqlite among them, return null.
            switch (DatabaseFactory.ServerType)
            {
                case DatabaseServerType.Sql:
                    return new SqlRecovery();
                case DatabaseServerType.Postgres:
                    return new NpgRecovery();
                case DatabaseServerType.Saas:
                    switch (DatabaseFactory.SaasClientType)
                    {
                        case SaasClientType.TORMETOWebClient:
                            return new SaasRecovery();
                        case SaasClientType.TORMETOWebClientCloud:
                            return new Saas2Recovery();
                        default:
                            throw new TormetoDBException("DatabaseFactory.SaasClientType に有効な値が設定されていません。");
                    }
                default:
                    return null;
            }
        }

        /// <summary>
        /// リカバリ条件を取得、設定します。
        /// </summary>
        public BEBackupCondition BackupCondition
        {
            get { return m_BackupCondition; }
            // Assigning a condition re-arms both decryptions: Encrypted is set from the condition,
            // and m_AutoDecrypted goes back to false.
            set { m_BackupCondition = value; Encrypted = m_BackupCondition.IsNecessaryEncryption; m_AutoDecrypted = false; }
        }

        /// <summary>
        /// ハッシュ値評価に使用するデータハッシュを取得、設定します。
        /// </summary>
        public string DataHash { get; set; }

        /// <summary>
        /// データベーススクリプトコンフィグレーションのリストを取得、設定します。
        /// </summary>
        public List<BEDatabaseScriptCondition> ScriptConditions { get; set; }

        /// <summary>
        /// バックアップファイルのハッシュ値を評価します。
        /// </summary>
        /// <param name="backupFile">バックアップファイル</param>
        /// <returns>評価結果</returns>
        public BusinessBoolResult ValidateBackupFile(string backupFile)
        {
            BusinessBoolResult result = new BusinessBoolResult();
            try
            {
                this.DecryptBackupFile(backupFile);

                // Schema files carry their own appended hash. DataOnly files are compared with
                // DataHash, which the caller must set from the backup's DataHash.
                if (this.BackupCondition.DataTarget == BackupDataTarget.Schema)
                {
                    this.Valid = DbBackupFile.ValidateDataHash(backupFile);
                }
                else
                {
                    this.Valid = (DbBackupFile.ComputeDataHash(backupFile) == this.DataHash);
                }
                result.BusinessValue = this.Valid;
            }
            catch (ArgumentException e)
            {
                result.ErrorMessage = e.Message;
            }
            catch (FileNotFoundException e)
            {
                result.ErrorMessage = e.Message;
            }
            return result;
        }

        /// <summary>
        /// テーブルのリカバリ処理を実行します。
        /// </summary>
        /// <param name="tableName">テーブル名</param>
        /// <param name="backupFile">バックアップファイル</param>
        /// <returns>リカバリ数</returns>
        public BusinessIntResult Execute(string tableName, string backupFile)
        {
            // Validation runs only if the file has not passed yet. An error status or a false
            // result throws before any session is opened or data is changed.
            if (!this.Valid)
            {
                BusinessBoolResult validResult = this.ValidateBackupFile(backupFile);
                if (validResult.Status == BusinessStatus.Error || !validResult.BusinessValue)
                {
                    throw new TormetoBCException("ハッシュ値の評価に失敗している状態でリカバリを実行することはできません。");
                }
            }

            this.TableName = tableName;

            var bpContext = CallContextAccessor.GetBPContext();
            bool selfOpen = false;
            // Same session handling as Execute in DbBackup: a session is opened only if absent and
            // closed only if opened here.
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
            return result;
        }

        /// <summary>
        /// テーブルを他のデータベースからコピーする処理を実行します。
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public BusinessIntResult Replicate(string tableName)
        {
            // Replicate does no validation and uses no backup file.
            this.TableName = tableName;

            BPContext bpContext = CallContextAccessor.GetBPContext();
            bool selfOpen = false;
            if (bpContext.IsInConnection == false)
            {
                bpContext.OpenSession();
                selfOpen = true;
            }

            BusinessIntResult result = new BusinessIntResult();
            try
            {
                result.BusinessValue = this.ReplicateCore();
            }
            finally
            {
                if (selfOpen)
                {
                    bpContext.CloseSession();
                }
            }
            return result;
        }
        #endregion
    }
}
