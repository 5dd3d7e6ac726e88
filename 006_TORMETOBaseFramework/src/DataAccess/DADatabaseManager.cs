/*
 * Builds and runs SQL Server administration and DDL statements. These cover creating, attaching
 * and dropping databases; managing logins, users and roles; defining tables, constraints and
 * indexes; reading catalog views; and maintenance such as index rebuilds and size figures.
 * Identifiers are wrapped by Quote, and values embedded in statement text go through Literal.
 * Lookups by name bind parameters instead, and those returning a number go through Count. Nearly
 * every method opens a new Database for its own statement. The virtual members, including the
 * collation names and TableExistCondition, are where a derived class supplies different SQL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DbCommand;

namespace TORMETO.BaseFramework.DataAccess
{
    /// <summary>
    /// データベース（データ領域）の作成・削除、ログイン、テーブル定義の管理です。この基底クラスは SQL Server 2005 以降の
    /// 実装で、SQL Server 2000・2008、PostgreSQL、SQLite 用のクラスが違うところを上書きします。
    /// </summary>
    [ExceptionContext("データベース", "DADBM000900", ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    internal abstract class DADatabaseManager : ContextBoundObject
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used. In that case Db falls back to a
        /// fresh Database.
        /// </summary>
        private readonly IDatabase m_Db;

        protected DADatabaseManager()
        {
        }

        /// <summary>SQL を実行するデータベースを指定します（既定は呼び出しコンテキストの現在のセッション）。</summary>
        protected DADatabaseManager(IDatabase db)
        {
            m_Db = db;
        }

        /// <summary>SQL を実行するデータベース。</summary>
        protected IDatabase Db
        {
            // Returns the injected database when one was given. Otherwise it creates a new
            // Database on every access.
            get { return m_Db ?? new Database(); }
        }

        /// <summary>呼び出しコンテキストにあるデータベーススキーマのキャッシュ。なければ null。</summary>
        protected DatabaseSchemaCache PeekSchemaCache()
        {
            // Gives null in three cases: there is no BP context, the cache has no "DatabaseSchema"
            // entry, or the entry is not a DatabaseSchemaCache.
            BPContext context = CallContextAccessor.GetBPContext();
            object cache;
            return (context != null && context.Cache.TryGetValue("DatabaseSchema", out cache)) ? cache as DatabaseSchemaCache : null;
        }

        #region 共通の道具

        /// <summary>長さ 0 以下（-1 など）は長さの指定なし（max）です。</summary>
        protected static bool IsUnlimitedLength(int length)
        {
            return length <= 0;
        }

        /// <summary>既定値を引用符で囲む型のとき true。</summary>
        protected static bool IsQuotable(DbType dbType)
        {
            // Numeric, boolean, binary and all unlisted types fall to default, so AppendColumns
            // writes their default text as it stands instead of as a string literal.
            switch (dbType)
            {
                case DbType.AnsiString:
                case DbType.AnsiStringFixedLength:
                case DbType.String:
                case DbType.StringFixedLength:
                case DbType.Date:
                case DbType.DateTime:
                case DbType.DateTime2:
                case DbType.Time:
                case DbType.Guid:
                    return true;
                default:
                    return false;
            }
        }

        private static string Quote(string name)
        {
            // Wraps a name in brackets and doubles any closing bracket, so "a]b" becomes "[a]]b]".
            // A null name becomes "[]".
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        private static string Literal(string value)
        {
            // Produces a Unicode string literal with single quotes doubled, so O'Neil becomes
            // N'O''Neil'. A null value becomes N''.
            return "N'" + (value ?? string.Empty).Replace("'", "''") + "'";
        }

        private static string ToSqlType(DbType dbType, int length)
        {
            // Gives the type name only. For Binary, AnsiString and the default nvarchar, the
            // length only decides whether "(max)" is used; any numeric length suffix is added by
            // AppendColumns. Decimal and VarNumeric always map to decimal(19, 4), and String plus
            // any type not listed becomes nvarchar.
            switch (dbType)
            {
                case DbType.Int16: return "smallint";
                case DbType.Int32: return "int";
                case DbType.Int64: return "bigint";
                case DbType.Byte: return "tinyint";
                case DbType.Boolean: return "bit";
                case DbType.Decimal: case DbType.VarNumeric: return "decimal(19, 4)";
                case DbType.Currency: return "money";
                case DbType.Double: return "float";
                case DbType.Single: return "real";
                case DbType.Date: return "date";
                case DbType.DateTime: return "datetime";
                case DbType.DateTime2: return "datetime2";
                case DbType.Time: return "time";
                case DbType.Guid: return "uniqueidentifier";
                case DbType.Binary: return IsUnlimitedLength(length) ? "varbinary(max)" : "varbinary";
                case DbType.AnsiString: return IsUnlimitedLength(length) ? "varchar(max)" : "varchar";
                case DbType.AnsiStringFixedLength: return "char";
                case DbType.StringFixedLength: return "nchar";
                default: return IsUnlimitedLength(length) ? "nvarchar(max)" : "nvarchar";
            }
        }

        /// <summary>テーブル定義の列を「名前 型 (長さ) NOT NULL DEFAULT ...」の並びで書きます。</summary>
        protected virtual void AppendColumns(List<DdlTableColumn> columns, StringBuilder commandString)
        {
            for (int i = 0; i < columns.Count; i++)
            {
                DdlTableColumn column = columns[i];
                if (i != 0)
                {
                    commandString.Append(", ");
                }
                // For example, a String column "Title" of length 50, not nullable, with default
                // "x" becomes [Title] nvarchar(50) NOT NULL DEFAULT N'x'. An Int32 column with
                // default "0" ends in DEFAULT 0.
                commandString.AppendFormat("{0} {1}", Quote(column.Name), ToSqlType(column.DataType, column.Length));
                // A length suffix is added only for columns that are not fixed-length, have a
                // positive length and are not Binary. A length of 0 or -1 has already produced
                // "(max)" through ToSqlType.
                if (!column.IsFixedLength() && !IsUnlimitedLength(column.Length) && column.DataType != DbType.Binary)
                {
                    commandString.AppendFormat("({0})", column.Length);
                }
                if (!column.Nullable)
                {
                    commandString.Append(" NOT NULL");
                }
                if (!string.IsNullOrEmpty(column.Default))
                {
                    // The format string picks the argument. {0} is the quoted literal, used for
                    // string, date, time and Guid types; {1} is the raw default text, used for
                    // everything else.
                    commandString.AppendFormat(IsQuotable(column.DataType) ? " DEFAULT {0}" : " DEFAULT {1}", Literal(column.Default), column.Default);
                }
            }
        }

        private static string ColumnList(IEnumerable<DdlTableColumnName> columns)
        {
            // Joins the quoted column names, each followed by its sort order when one is set. For
            // example, A with "DESC" and B with none give "[A] DESC, [B]".
            return string.Join(", ", columns.Select(c => Quote(c.Name) + (string.IsNullOrEmpty(c.Order) ? string.Empty : " " + c.Order)));
        }

        private static int Count(string query, params IDbDataParameter[] parameters)
        {
            // Turns the single scalar result into an int. It serves COUNT(*) queries as well as
            // the 0/1 flags from SERVERPROPERTY and IS_SRVROLEMEMBER.
            return Convert.ToInt32(new Database().ExecuteScalar(query, parameters));
        }

        #endregion

        #region 照合順序・機能

        /// <summary>
        /// A case-insensitive, accent-, kana- and width-sensitive Japanese collation, used by
        /// CreateDatabase for any collation choice other than Binary.
        /// </summary>
        public virtual string JapaneseDictionaryCollationName { get { return "Japanese_CI_AS_KS_WS"; } }

        /// <summary>
        /// The code-point ordered collation, used by CreateDatabase when
        /// DatabaseCollationType.Binary is requested.
        /// </summary>
        public virtual string BinaryCollationName { get { return "Japanese_BIN2"; } }

        public virtual bool WindowsCertificationSupport { get { return true; } }

        public virtual bool FileStreamSupport { get { return false; } }

        /// <summary>
        /// In this class FILESTREAM is reported as unsupported, and this call does nothing and
        /// returns 0.
        /// </summary>
        public virtual int EnableFileStream(bool enabled)
        {
            return 0;
        }

        #endregion

        #region サーバー構成

        protected virtual string SelectConfigurationValue(string configName)
        {
            // Reads the value currently in effect (value_in_use) for one server option, converted
            // to text.
            return Convert.ToString(new Database().ExecuteScalar("SELECT CONVERT(nvarchar(100), value_in_use) FROM sys.configurations WHERE name = @Name",
                new[] { DatabaseFactory.CreateParameter("@Name", DbType.String, 70, configName) }));
        }

        protected virtual int Configure(string configName, string configValue, bool reconfigure)
        {
            var db = new Database();
            // sp_configure only records the new value; a plain option takes effect only after
            // RECONFIGURE. The result is the count from sp_configure alone.
            int result = db.ExecuteCommand(CommandType.StoredProcedure, "sp_configure", new[]
            {
                DatabaseFactory.CreateParameter("@configname", DbType.String, 70, configName),
                DatabaseFactory.CreateParameter("@configvalue", DbType.String, 100, configValue),
            });
            if (reconfigure)
            {
                db.ExecuteCommand("RECONFIGURE");
            }
            return result;
        }

        /// <summary>作ったデータベースを自動で閉じるか（設定 DatabaseAutoClose、既定 false）。</summary>
        protected bool ReadAutoCloseSetting()
        {
            using (ApplicationConfigReader reader = ApplicationConfigReader.FromServer())
            {
                bool value;
                // Only a value that bool.TryParse accepts as true, such as "True" or "true", gives
                // true. A missing or unparsable setting gives false.
                return bool.TryParse(reader.GetString("DatabaseAutoClose"), out value) && value;
            }
        }

        public virtual int IsIntegratedSecurityOnly()
        {
            // SERVERPROPERTY returns 1 when the server accepts only Windows authentication and 0
            // when it also accepts SQL Server logins.
            return Count("SELECT CONVERT(int, SERVERPROPERTY('IsIntegratedSecurityOnly'))");
        }

        public virtual void CleanupResources()
        {
            // Clears the cached entries held in all of the server's caches.
            new Database().ExecuteCommand("DBCC FREESYSTEMCACHE('ALL')");
        }

        #endregion

        #region データベース

        public virtual string GetDefaultDataFolderPath()
        {
            // database_id 1 is master and file_id 1 is its primary data file. The folder of that
            // file is returned, or null when no path is found.
            string path = Convert.ToString(new Database().ExecuteScalar("SELECT physical_name FROM sys.master_files WHERE database_id = 1 AND file_id = 1"));
            return string.IsNullOrEmpty(path) ? null : System.IO.Path.GetDirectoryName(path);
        }

        public virtual string GetDataFilePath(string databaseName)
        {
            // Returns the physical path of the primary data file (file_id 1) of the named
            // database.
            return Convert.ToString(new Database().ExecuteScalar(
                "SELECT f.physical_name FROM sys.master_files AS f INNER JOIN sys.databases AS d ON (d.database_id = f.database_id) WHERE d.name = @Name AND f.file_id = 1",
                new[] { DatabaseFactory.CreateParameter("@Name", DbType.String, 128, databaseName) }));
        }

        public virtual int EnableAutoClose(string database, bool enabled)
        {
            // The database name is bracket-quoted, and the flag maps to ON or OFF.
            return new Database().ExecuteCommand(string.Format("ALTER DATABASE {0} SET AUTO_CLOSE {1}", Quote(database), enabled ? "ON" : "OFF"));
        }

        public virtual void CreateDatabase(BEDatabase beDatabase)
        {
            var command = new StringBuilder("CREATE DATABASE " + Quote(beDatabase.Name));
            if (!string.IsNullOrEmpty(beDatabase.DataPath))
            {
                // For example, DataPath "D:\Data" and name "App1" give the data file
                // D:\Data\App1.mdf with logical name [App1], and the log file D:\Data\App1_log.ldf
                // with logical name [App1_log]. Without a DataPath, the server places the files.
                string file = System.IO.Path.Combine(beDatabase.DataPath, beDatabase.Name);
                command.AppendFormat(" ON (NAME = {0}, FILENAME = {1}) LOG ON (NAME = {2}, FILENAME = {3})",
                    Quote(beDatabase.Name), Literal(file + ".mdf"), Quote(beDatabase.Name + "_log"), Literal(file + "_log.ldf"));
            }
            // A null or Undefined collation leaves the server default. Binary selects
            // BinaryCollationName, and every other value selects JapaneseDictionaryCollationName.
            if (beDatabase.Collation.HasValue && beDatabase.Collation.Value != DatabaseCollationType.Undefined)
            {
                command.AppendFormat(" COLLATE {0}", beDatabase.Collation.Value == DatabaseCollationType.Binary ? BinaryCollationName : JapaneseDictionaryCollationName);
            }
            new Database().ExecuteCommand(command.ToString());
        }

        public virtual void AttachDatabase(string databaseName, string[] fileNames)
        {
            // Each path becomes one file entry, so a.mdf and a_log.ldf give (FILENAME = N'a.mdf'),
            // (FILENAME = N'a_log.ldf').
            string files = string.Join(", ", fileNames.Select(f => "(FILENAME = " + Literal(f) + ")"));
            new Database().ExecuteCommand(string.Format("CREATE DATABASE {0} ON {1} FOR ATTACH", Quote(databaseName), files));
        }

        public virtual void DropDatabase(string databaseName)
        {
            new Database().ExecuteCommand("DROP DATABASE " + Quote(databaseName));
        }

        public virtual void DetachDatabase(string databaseName)
        {
            // The name is bound as a parameter to sp_detach_db. This leaves the files on disk,
            // which can later be passed to AttachDatabase.
            new Database().ExecuteCommand(CommandType.StoredProcedure, "sp_detach_db",
                new[] { DatabaseFactory.CreateParameter("@dbname", DbType.String, 128, databaseName) });
        }

        public virtual List<string> SelectDatabases()
        {
            var names = new List<string>();
            // database_id 1 to 4 are the system databases master, tempdb, model and msdb, so only
            // user databases are listed.
            using (IDataReader reader = new Database().ExecuteReader("SELECT name FROM sys.databases WHERE database_id > 4 ORDER BY name", CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    names.Add(reader.GetString(0));
                }
            }
            return names;
        }

        public virtual int SelectDatabaseCount(string databaseName)
        {
            return Count("SELECT COUNT(*) FROM sys.databases WHERE name = @Name", DatabaseFactory.CreateParameter("@Name", DbType.String, 128, databaseName));
        }

        /// <summary>
        /// データベースの状態値（<see cref="GetDatabaseState"/>）の説明を返します。<paramref name="description"/> があればそれを返します。
        /// </summary>
        public static string TranslateStateDescription(int state, string description)
        {
            if (!string.IsNullOrEmpty(description))
            {
                return description;
            }
            // The codes match the state column of sys.databases. -1 is the value GetDatabaseState
            // returns for a missing database, and any other code gives an empty string.
            switch (state)
            {
                case -1: return "データベースが存在しません";
                case 0: return "オンライン";
                case 1: return "復元中";
                case 2: return "復旧中";
                case 3: return "復旧待ち";
                case 4: return "問題あり";
                case 5: return "緊急モード";
                case 6: return "オフライン";
                default: return string.Empty;
            }
        }

        /// <summary>データベースの状態（sys.databases の state）と、その説明を返します。ないときは -1。</summary>
        public virtual int GetDatabaseState(string databaseName, out string description)
        {
            // description stays null when the database is not found.
            description = null;
            using (IDataReader reader = new Database().ExecuteReader("SELECT state, state_desc FROM sys.databases WHERE name = @Name",
                new[] { DatabaseFactory.CreateParameter("@Name", DbType.String, 128, databaseName) }, CommandBehavior.Default))
            {
                if (!reader.Read())
                {
                    return -1;
                }
                description = reader.GetString(1);
                return Convert.ToInt32(reader.GetValue(0));
            }
        }

        public virtual Dictionary<string, int> SelectDatabaseStates()
        {
            // Names are compared ignoring case, so a lookup for "APP1" finds "App1". System
            // databases are included, because the query has no filter.
            var states = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            using (IDataReader reader = new Database().ExecuteReader("SELECT name, state FROM sys.databases", CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    states[reader.GetString(0)] = Convert.ToInt32(reader.GetValue(1));
                }
            }
            return states;
        }

        public virtual string GetDatabaseCollation(string databaseName)
        {
            return Convert.ToString(new Database().ExecuteScalar("SELECT collation_name FROM sys.databases WHERE name = @Name",
                new[] { DatabaseFactory.CreateParameter("@Name", DbType.String, 128, databaseName) }));
        }

        public virtual string SelectDatabaseOwner()
        {
            // DB_NAME() is the database of the current connection, and SUSER_SNAME turns the
            // owner's SID into a login name.
            return Convert.ToString(new Database().ExecuteScalar("SELECT SUSER_SNAME(owner_sid) FROM sys.databases WHERE name = DB_NAME()"));
        }

        public virtual int ChangeDatabaseOwner(string serverLoginName)
        {
            // The current database name is read first with a separate SELECT DB_NAME(), then used
            // as the target of ALTER AUTHORIZATION.
            return new Database().ExecuteCommand(string.Format("ALTER AUTHORIZATION ON DATABASE::{0} TO {1}", Quote(Convert.ToString(new Database().ExecuteScalar("SELECT DB_NAME()"))), Quote(serverLoginName)));
        }

        #endregion

        #region ログイン・ユーザー

        public virtual BEServerLoginCollection SelectServerLogins(BEServerLoginCondition beCondition)
        {
            var logins = new BEServerLoginCollection();
            // The types are S for SQL Server logins, U for Windows users and G for Windows groups.
            // Any type other than S is marked as Windows authentication.
            using (IDataReader reader = new Database().ExecuteReader(
                "SELECT name, default_database_name, type FROM sys.server_principals WHERE type IN ('S', 'U', 'G') ORDER BY name", CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    var login = new BEServerLogin
                    {
                        Name = reader.GetString(0),
                        DefaultDatabase = reader.IsDBNull(1) ? null : reader.GetString(1),
                        WindowsCertification = reader.GetString(2) != "S",
                    };
                    logins.Add(login);
                }
            }
            return logins;
        }

        public virtual int SelectServerLoginCount(string serverLoginName)
        {
            return Count("SELECT COUNT(*) FROM sys.server_principals WHERE name = @Name", DatabaseFactory.CreateParameter("@Name", DbType.String, 128, serverLoginName));
        }

        public virtual int SelectServerLoginAdmin(string serverLoginName)
        {
            // IS_SRVROLEMEMBER gives 1 when the login is a member of sysadmin and 0 when it is
            // not.
            return Count("SELECT IS_SRVROLEMEMBER('sysadmin', @Name)", DatabaseFactory.CreateParameter("@Name", DbType.String, 128, serverLoginName));
        }

        public virtual int AddServerLogin(BEServerLogin beServerLogin)
        {
            // A Windows login takes no password. A SQL Server login gets its password as a
            // literal, and CHECK_POLICY is set from IsPolicyChecked.
            string command = beServerLogin.WindowsCertification
                ? string.Format("CREATE LOGIN {0} FROM WINDOWS", Quote(beServerLogin.Name))
                : string.Format("CREATE LOGIN {0} WITH PASSWORD = {1}, CHECK_POLICY = {2}", Quote(beServerLogin.Name), Literal(beServerLogin.Password), beServerLogin.IsPolicyChecked ? "ON" : "OFF");
            if (!string.IsNullOrEmpty(beServerLogin.DefaultDatabase))
            {
                // The SQL Server form already contains WITH, so the default database is added
                // after a comma. The Windows form needs its own WITH, giving for example CREATE
                // LOGIN [x] FROM WINDOWS WITH DEFAULT_DATABASE = [db].
                command += (beServerLogin.WindowsCertification ? " WITH" : ",") + " DEFAULT_DATABASE = " + Quote(beServerLogin.DefaultDatabase);
            }
            return new Database().ExecuteCommand(command);
        }

        public virtual int DropServerLogin(string serverLoginName, bool windowsCertification)
        {
            return new Database().ExecuteCommand("DROP LOGIN " + Quote(serverLoginName));
        }

        public virtual int AddServerRole(string serverLoginName, string serverRole)
        {
            return new Database().ExecuteCommand(string.Format("ALTER SERVER ROLE {0} ADD MEMBER {1}", Quote(serverRole), Quote(serverLoginName)));
        }

        public virtual int ChangeDefaultDatabase(string serverLoginName, string defaultDatabase)
        {
            return new Database().ExecuteCommand(string.Format("ALTER LOGIN {0} WITH DEFAULT_DATABASE = {1}", Quote(serverLoginName), Quote(defaultDatabase)));
        }

        public virtual int AddDatabaseUser(string serverLoginName, string databaseUser, string datbaseRole)
        {
            var db = new Database();
            // The result adds the count from CREATE USER to the count from the role step. The role
            // step runs only when a role name is given, and it goes through the virtual
            // AddDatabaseRole, so any override of that method applies here too.
            int result = db.ExecuteCommand(string.Format("CREATE USER {0} FOR LOGIN {1}", Quote(databaseUser), Quote(serverLoginName)));
            if (!string.IsNullOrEmpty(datbaseRole))
            {
                result += AddDatabaseRole(datbaseRole, databaseUser);
            }
            return result;
        }

        public virtual int AddDatabaseRole(string databaseRole, string databaseUser)
        {
            return new Database().ExecuteCommand(string.Format("ALTER ROLE {0} ADD MEMBER {1}", Quote(databaseRole), Quote(databaseUser)));
        }

        public virtual int DropDatabaseUser(string databaseUser)
        {
            return new Database().ExecuteCommand("DROP USER " + Quote(databaseUser));
        }

        #endregion

        #region テーブル定義

        public virtual void CreateTable(CreateTableCommand dbCommand)
        {
            var command = new StringBuilder();
            // The table ends up as, for example, CREATE TABLE [T] ([Id] int NOT NULL, [Name]
            // nvarchar(20)), with the column list written by AppendColumns.
            command.AppendFormat("CREATE TABLE {0} (", Quote(dbCommand.TableName));
            AppendColumns(dbCommand.Columns, command);
            command.Append(")");
            new Database().ExecuteCommand(command.ToString());
        }

        public virtual void AddColumns(AlterTableColumnCommand dbCommand)
        {
            var command = new StringBuilder();
            // All columns are added in one statement, as a comma-separated list after ADD.
            command.AppendFormat("ALTER TABLE {0} ADD ", Quote(dbCommand.TableName));
            AppendColumns(dbCommand.Columns, command);
            new Database().ExecuteCommand(command.ToString());
        }

        public virtual void AlterColumns(AlterTableColumnCommand dbCommand)
        {
            // ALTER COLUMN changes one column per statement, so each column gets its own command.
            // Columns handled before a failing one keep their changes.
            foreach (DdlTableColumn column in dbCommand.Columns)
            {
                var command = new StringBuilder();
                command.AppendFormat("ALTER TABLE {0} ALTER COLUMN ", Quote(dbCommand.TableName));
                AppendColumns(new List<DdlTableColumn> { column }, command);
                new Database().ExecuteCommand(command.ToString());
            }
        }

        protected virtual bool ExistTableColumn(string tableName, string columnName)
        {
            // The match is by table and column name only, across every schema of the current
            // database.
            return 0 < Count("SELECT COUNT(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @Table AND COLUMN_NAME = @Column",
                DatabaseFactory.CreateParameter("@Table", DbType.String, 128, tableName), DatabaseFactory.CreateParameter("@Column", DbType.String, 128, columnName));
        }

        public virtual void AlterTableConstraint(AlterTableConstraintCommand dbCommand)
        {
            // When Drop is set, the constraint is removed by name and nothing is added.
            if (dbCommand.Drop)
            {
                DropTableConstraint(dbCommand);
                return;
            }
            // With Clustered unset, no keyword is written and the server chooses the default. For
            // example, the result can be ALTER TABLE [T] ADD CONSTRAINT [PK_T] PRIMARY KEY
            // CLUSTERED ([Id]).
            string clustered = dbCommand.Clustered.HasValue ? (dbCommand.Clustered.Value ? " CLUSTERED" : " NONCLUSTERED") : string.Empty;
            new Database().ExecuteCommand(string.Format("ALTER TABLE {0} ADD CONSTRAINT {1} {2}{3} ({4})",
                Quote(dbCommand.TableName), Quote(dbCommand.ConstraintName), dbCommand.ConstraintType.ToUpperInvariant(), clustered, ColumnList(dbCommand.ColumnNames)));
        }

        private static string ToAction(ForeignKeyActionType action)
        {
            // Only an enum value whose name reads CASCADE, in any case, maps to CASCADE. Every
            // other value becomes NO ACTION.
            return action.ToString().ToUpperInvariant() == "CASCADE" ? "CASCADE" : "NO ACTION";
        }

        public virtual void AlterTableForeignKey(AlterTableForeignKeyCommand dbCommand)
        {
            if (dbCommand.Drop)
            {
                DropTableConstraint(dbCommand);
                return;
            }
            // The delete and update rules are mapped separately through ToAction, and both column
            // lists go through ColumnList, including any sort-order text.
            new Database().ExecuteCommand(string.Format("ALTER TABLE {0} ADD CONSTRAINT {1} FOREIGN KEY ({2}) REFERENCES {3} ({4}) ON DELETE {5} ON UPDATE {6}",
                Quote(dbCommand.TableName), Quote(dbCommand.ConstraintName), ColumnList(dbCommand.ColumnNames), Quote(dbCommand.ReferenceTableName),
                ColumnList(dbCommand.ReferenceColumnNames), ToAction(dbCommand.ReferenceDeletedActionType), ToAction(dbCommand.ReferenceUpdatedActionType)));
        }

        public virtual void DropTableConstraint(AlterTableConstraintCommand dbCommand)
        {
            DropConstraint(dbCommand.TableName, dbCommand.ConstraintName);
        }

        public virtual void CreateIndex(CreateIndexCommand dbCommand)
        {
            // For example, Unique set, Clustered false and filter "Deleted = 0" give CREATE UNIQUE
            // NONCLUSTERED INDEX [IX] ON [T] ([A]) WHERE Deleted = 0.
            string clustered = dbCommand.Clustered.HasValue ? (dbCommand.Clustered.Value ? "CLUSTERED " : "NONCLUSTERED ") : string.Empty;
            string command = string.Format("CREATE {0}{1}INDEX {2} ON {3} ({4})", dbCommand.Unique ? "UNIQUE " : string.Empty, clustered,
                Quote(dbCommand.IndexName), Quote(dbCommand.TableName), ColumnList(dbCommand.ColumnNames));
            if (!string.IsNullOrEmpty(dbCommand.Filter))
            {
                // The filter text is added as given, without quoting.
                command += " WHERE " + dbCommand.Filter;
            }
            new Database().ExecuteCommand(command);
        }

        public virtual void DropIndex(DropIndexCommand dbCommand)
        {
            new Database().ExecuteCommand(string.Format("DROP INDEX {0} ON {1}", Quote(dbCommand.IndexName), Quote(dbCommand.TableName)));
        }

        public virtual void DropTable(string tableName)
        {
            new Database().ExecuteCommand("DROP TABLE " + Quote(tableName));
        }

        public virtual void DropConstraint(string tableName, string constraintName)
        {
            new Database().ExecuteCommand(string.Format("ALTER TABLE {0} DROP CONSTRAINT {1}", Quote(tableName), Quote(constraintName)));
        }

        /// <summary>ユーザーテーブルを探す条件（sys.tables の列に対する条件）。</summary>
        protected virtual string TableExistCondition
        {
            // Leaves out tables shipped with the server. Both SelectAllTables and ExistTable
            // append this text to their WHERE clause.
            get { return "is_ms_shipped = 0"; }
        }

        /// <summary>
        /// テーブルのすべての行を消します（リカバリの前に使います）。外部キーを一時的に無効にして消し、元に戻します。
        /// </summary>
        public virtual int DeleteAllRows(IEnumerable<string> tableNames)
        {
            var db = new Database();
            // Uses the same bracket quoting as Quote, so each name is safe as an identifier in the
            // statements below.
            var tables = tableNames.Select(x => "[" + x.Replace("]", "]]") + "]").ToList();
            // All constraints on every listed table are disabled first, so the order of the
            // deletes does not matter for foreign keys between these tables.
            tables.ForEach(x => db.ExecuteCommand("ALTER TABLE " + x + " NOCHECK CONSTRAINT ALL"));
            // The counts from all tables are added up; for example, 10, 0 and 5 rows give 15.
            int deleted = tables.Sum(x => db.ExecuteCommand("DELETE FROM " + x));
            // WITH CHECK CHECK turns the constraints back on and also checks the rows that remain.
            // This keeps the constraints marked as trusted.
            tables.ForEach(x => db.ExecuteCommand("ALTER TABLE " + x + " WITH CHECK CHECK CONSTRAINT ALL"));
            return deleted;
        }

        public virtual List<string> SelectAllTables()
        {
            var names = new List<string>();
            using (IDataReader reader = new Database().ExecuteReader("SELECT name FROM sys.tables WHERE " + TableExistCondition + " ORDER BY name", CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    names.Add(reader.GetString(0));
                }
            }
            return names;
        }

        public virtual DataSet SelectAllTableSchema()
        {
            var dataSet = new DataSet();
            // The columns are returned in the DataSet table "Columns", ordered by table and then
            // by ordinal position. A missing length or default comes back as DBNull.
            new Database().ExecuteDataSet("SELECT TABLE_NAME, COLUMN_NAME, DATA_TYPE, CHARACTER_MAXIMUM_LENGTH, IS_NULLABLE, COLUMN_DEFAULT FROM INFORMATION_SCHEMA.COLUMNS ORDER BY TABLE_NAME, ORDINAL_POSITION", dataSet, "Columns");
            return dataSet;
        }

        public virtual DataSet SelectAllForeignKeys()
        {
            var dataSet = new DataSet();
            // The foreign keys are returned in the DataSet table "ForeignKeys", with one row per
            // foreign key.
            new Database().ExecuteDataSet("SELECT OBJECT_NAME(parent_object_id) AS TableName, name AS ConstraintName FROM sys.foreign_keys ORDER BY TableName, ConstraintName", dataSet, "ForeignKeys");
            return dataSet;
        }

        public virtual bool ExistTable(string tableName)
        {
            return 0 < Count("SELECT COUNT(*) FROM sys.tables WHERE name = @Name AND " + TableExistCondition, DatabaseFactory.CreateParameter("@Name", DbType.String, 128, tableName));
        }

        public virtual bool ExistTables(IEnumerable<string> tableNames)
        {
            // Stops at the first missing table. An empty list gives true.
            return tableNames.All(ExistTable);
        }

        /// <summary>テーブル <paramref name="tableName"/> がある、<paramref name="databases"/> のうちのデータベースを返します。</summary>
        public virtual List<string> ExistTableInDatabases(string tableName, List<string> databases)
        {
            var result = new List<string>();
            foreach (string database in databases)
            {
                // A three-part name queries each database's own sys.tables. No TableExistCondition
                // is applied here, and the result keeps the input order.
                string query = string.Format("SELECT COUNT(*) FROM {0}.sys.tables WHERE name = @Name", Quote(database));
                if (0 < Count(query, DatabaseFactory.CreateParameter("@Name", DbType.String, 128, tableName)))
                {
                    result.Add(database);
                }
            }
            return result;
        }

        /// <summary>テーブルにアプリケーション <paramref name="appId"/> の行があるとき true（AppId 列がなければ行があるとき true）。</summary>
        public virtual bool ExistTableData(string tableName, string appId)
        {
            // When appId is empty, or the table has no AppId column, the check falls back to
            // counting every row of the table.
            if (!string.IsNullOrEmpty(appId) && ExistTableColumn(tableName, "AppId"))
            {
                return 0 < Count(string.Format("SELECT COUNT(*) FROM {0} WHERE AppId = @AppId", Quote(tableName)), DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, appId));
            }
            return 0 < Count(string.Format("SELECT COUNT(*) FROM {0}", Quote(tableName)));
        }

        public virtual bool ExistConstraint(string tableName, string constraintName)
        {
            return 0 < Count("SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS WHERE TABLE_NAME = @Table AND CONSTRAINT_NAME = @Name",
                DatabaseFactory.CreateParameter("@Table", DbType.String, 128, tableName), DatabaseFactory.CreateParameter("@Name", DbType.String, 128, constraintName));
        }

        /// <summary>テーブルのすべての索引（主キーなどの制約の索引を除く）を返す SQL。</summary>
        protected virtual string MakeAllIndexQuery()
        {
            // index_id 0 is a heap, which is not an index. Indexes behind primary keys and unique
            // constraints are left out, so only indexes that can be dropped with DropIndex remain.
            return "SELECT t.name AS TableName, ix.name AS IndexName FROM sys.indexes AS ix INNER JOIN sys.tables AS t ON (t.object_id = ix.object_id)"
                + " WHERE ix.index_id > 0 AND ix.is_primary_key = 0 AND ix.is_unique_constraint = 0 ORDER BY t.name, ix.name";
        }

        public virtual bool ExistIndex(string tableName, string indexName)
        {
            return 0 < Count("SELECT COUNT(*) FROM sys.indexes AS ix INNER JOIN sys.tables AS t ON (t.object_id = ix.object_id) WHERE t.name = @Table AND ix.name = @Name",
                DatabaseFactory.CreateParameter("@Table", DbType.String, 128, tableName), DatabaseFactory.CreateParameter("@Name", DbType.String, 128, indexName));
        }

        #endregion

        #region 保守

        public virtual void ReindexTable(string tableName)
        {
            // REBUILD recreates every index on the table, while ShrinkTable uses REORGANIZE, which
            // only compacts the existing pages.
            new Database().ExecuteCommand(string.Format("ALTER INDEX ALL ON {0} REBUILD", Quote(tableName)));
        }

        public virtual void UpdateStatistics(string tableName)
        {
            new Database().ExecuteCommand("UPDATE STATISTICS " + Quote(tableName));
        }

        public virtual void ShrinkTable(string tableName)
        {
            new Database().ExecuteCommand(string.Format("ALTER INDEX ALL ON {0} REORGANIZE", Quote(tableName)));
        }

        public virtual void ShrinkTransactionLog()
        {
            // Shrinks the file with file_id 2 of the current database. When the database has one
            // data file, as CreateDatabase makes it, that is the log file.
            new Database().ExecuteCommand("DBCC SHRINKFILE (2)");
        }

        /// <summary>現在のデータベースの使用量（バイト）。</summary>
        public virtual long CalculateDbSize()
        {
            // size is counted in 8 KB pages, so 1280 pages give 1280 × 8192 = 10,485,760 bytes.
            // Data and log files are both included.
            return Convert.ToInt64(new Database().ExecuteScalar("SELECT SUM(CONVERT(bigint, size)) * 8192 FROM sys.database_files"));
        }

        /// <summary>すべてのデータベースの使用量（バイト）。</summary>
        public virtual long CalculateTotalDbSize()
        {
            // Sums the files of every user database; ids 1 to 4, the system databases, are left
            // out.
            return Convert.ToInt64(new Database().ExecuteScalar("SELECT SUM(CONVERT(bigint, size)) * 8192 FROM sys.master_files WHERE database_id > 4"));
        }

        /// <summary>利用データ量の一覧の各データベースの使用量を入れます。</summary>
        public virtual void CalculateDbSizeList(List<BECommonUserDataSize> beUserDataList, bool explicitDataArea)
        {
            foreach (BECommonUserDataSize beUserData in beUserDataList)
            {
                // Runs one query per entry and writes Size back into each list item. A null scalar
                // result becomes 0.
                beUserData.Size = Convert.ToInt64(new Database().ExecuteScalar(
                    "SELECT SUM(CONVERT(bigint, f.size)) * 8192 FROM sys.master_files AS f INNER JOIN sys.databases AS d ON (d.database_id = f.database_id) WHERE d.name = @Name",
                    new[] { DatabaseFactory.CreateParameter("@Name", DbType.String, 128, beUserData.DatabaseName) }) ?? 0L);
            }
        }

        /// <summary>SQL のスクリプトを実行し、影響を受けた行数を返します。</summary>
        public virtual int ExecuteScript(string script)
        {
            // The whole text goes to the server as one batch. Client-side separators such as GO
            // are not understood there.
            return new Database().ExecuteCommand(script);
        }

        /// <summary>列 <paramref name="columnName"/> の中の <paramref name="searchPattern"/> を置き換え、更新した行数を返します。</summary>
        public virtual int UpdateByReplace(string tableName, string columnName, string searchPattern, string replaceValue)
        {
            // The WHERE clause limits the update to rows that contain the pattern, so the returned
            // count covers only those rows. REPLACE gets the raw pattern, while the LIKE parameter
            // gets the pattern passed through EscapeLikeString and wrapped in %.
            string query = string.Format("UPDATE {0} SET {1} = REPLACE({1}, @Search, @Replace) WHERE {1} LIKE @Like", Quote(tableName), Quote(columnName));
            return new Database().ExecuteCommand(query, new[]
            {
                DatabaseFactory.CreateParameter("@Search", DbType.String, searchPattern),
                DatabaseFactory.CreateParameter("@Replace", DbType.String, replaceValue),
                DatabaseFactory.CreateParameter("@Like", DbType.String, "%" + DatabaseFactory.EscapeLikeString(searchPattern) + "%"),
            });
        }

        #endregion
    }
}
