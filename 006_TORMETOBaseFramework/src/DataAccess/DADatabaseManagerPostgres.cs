/*
 * Implements the PostgreSQL side of the framework's database administration layer. Each framework
 * "database" is a schema inside one application PostgreSQL database, and server logins and server
 * roles are PostgreSQL roles and role attributes. Most methods build SQL text, quoting identifiers
 * with EscapeName and doubling quotes in literals with EscapeLiteral, or passing values as
 * WhereQueryBuilder parameters, then run it through a Database instance. Existence checks read the
 * schema cache returned by PeekSchemaCache when there is one and query the system catalogs
 * otherwise, and the DDL methods update that cache after their command succeeds. Schema-level work
 * runs inside ApplicationDatabaseScope, which switches the call context to "public" when the
 * connection is not on the application database and switches back when disposed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Linq;
using NpgsqlTypes;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DbCommand;

namespace TORMETO.BaseFramework.DataAccess
{
    using Base = DADatabaseManager;

    /// <summary>
    /// PostgreSQLによるデータベース操作のためのデータアクセスコンポーネント クラス
    /// </summary>
    /// <remarks>
    /// このクラスのインスタンスを直接生成して利用することはありません。<br />
    /// データベース操作のため、ファサードよりデータアクセスコンポーネントへのアクセスが必要な際には、<br />
    /// DataAccessFactoryクラスよりIDALDatabaseManagerインターフェースを実装した該当のインスタンスを生成して利用します。<br />
    /// </remarks>
    [ExceptionContext("データベース", "DADBM000900", ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    internal class DADatabaseManagerPostgres : DADatabaseManager
    {
        /// <summary>
        /// 日本語辞書の照合順序
        /// </summary>
        public override string JapaneseDictionaryCollationName
        {
            // The PostgreSQL variant supplies no dictionary collation name; GetDatabaseCollation
            // further down reports a fixed name instead.
            get { return string.Empty; }
        }

        /// <summary>
        /// バイナリの照合順序
        /// </summary>
        public override string BinaryCollationName
        {
            // As with the dictionary collation, no binary collation name is supplied for this
            // engine.
            get { return string.Empty; }
        }

        /// <summary>
        /// サーバーログインのWindows認証アカウント作成サポートの有無
        /// </summary>
        public override bool WindowsCertificationSupport
        {
            // No Windows-authenticated logins exist here, which matches SelectServerLogins marking
            // every login with WindowsCertification = false.
            get { return false; }
        }

        #region コンストラクタ

        /// <summary>
        /// 規定コンストラクタ
        /// </summary>
        public DADatabaseManagerPostgres()
            : base() { }

        /// <summary>
        /// データベース指定コンストラクタ
        /// </summary>
        /// <param name="db"></param>
        public DADatabaseManagerPostgres(IDatabase db)
            : base(db) { }

        #endregion コンストラクタ

        // ==============================
        // 共通処理
        // ==============================

        #region セットアップ

        /// <summary>
        /// デフォルトのデータベースファイル格納パスを取得する
        /// </summary>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public override string GetDefaultDataFolderPath()
        {
            // A fresh Database instance is created per call, a pattern most methods in this class
            // repeat.
            Database db = new Database();

            // SHOW returns the server's data_directory setting as a single text value, so the
            // scalar result is cast straight to string.
            return (string)db.ExecuteScalar("SHOW data_directory");
        }

        /// <summary>
        /// データベースファイルの格納パスを取得する
        /// パスの表現は、OSに依存する
        /// </summary>
        /// <param name="databaseName"></param>
        /// <returns>
        /// null: データベースが存在しない
        /// </returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public override string GetDataFilePath(string databaseName)
        {
            // Any name other than the master name resolves to the application database, because
            // framework databases are schemas inside it and share its tablespace.
            string dbName = DatabaseSession.ApplicationDatabase.PostgreSQL;
            // Only the master name is looked up under its own name in pg_database.
            if (databaseName == DatabaseSession.MasterDatabaseName)
            {
                dbName = DatabaseSession.MasterDatabaseName;
            }

            // Joins pg_database to pg_tablespace through dattablespace; pg_tablespace_location
            // yields an empty string for the built-in default tablespace, and that case is handled
            // below.
            string commandText = string.Format("SELECT datname, spcname, pg_tablespace_location(ts.oid) AS spclocation FROM pg_database INNER JOIN pg_tablespace AS ts ON (dattablespace = ts.oid) WHERE datname = '{0}'", dbName);

            Database db = new Database();

            string pgDbName = null;
            string pgSpcName = null;
            string pgSpcLocation = null;

            // Reads at most the first row; the three variables stay null if the database name has
            // no row.
            using (IDataReader reader = db.ExecuteReader(commandText))
            {
                if (reader.Read())
                {
                    pgDbName = reader.GetString(0);
                    pgSpcName = reader.GetString(1);
                    pgSpcLocation = reader.GetString(2);
                }
            }

            // All three still being null means the reader returned no row, which the method
            // contract reports as null (database does not exist).
            if (pgDbName == null || pgSpcName == null || pgSpcLocation == null)
            {
                return null;
            }

            // An empty location means the database lives in the default tablespace, so the
            // server's data directory is returned instead, e.g. a database created by a plain
            // CREATE DATABASE.
            if (string.IsNullOrEmpty(pgSpcLocation))
            {
                return GetDefaultDataFolderPath();
            }

            // Otherwise the tablespace's own directory is returned, as set up by the CREATE
            // TABLESPACE branch of CreateDatabase.
            return pgSpcLocation;
        }

        /// <summary>
        /// サーバー動作環境を取得する
        /// </summary>
        /// <param name="configName"></param>
        /// <returns></returns>
        protected override string SelectConfigurationValue(string configName)
        {
            // サーバー動作環境
            return null;
        }

        /// <summary>
        /// サーバー動作環境を変更する
        /// </summary>
        /// <param name="configName"></param>
        /// <param name="configValue"></param>
        /// <param name="reconfigure"></param>
        /// <returns>
        /// 0: 正常終了
        /// 1: 処理に失敗した
        /// </returns>
        protected override int Configure(string configName, string configValue, bool reconfigure)
        {
            // サーバー動作環境
            return 0;
        }

        #endregion セットアップ

        // ==============================
        // データベースの管理
        // ==============================

        #region データベースの管理

        /// <summary>
        /// データベース自動終了オプションを設定する
        /// </summary>
        /// <param name="database">用途部分に該当するデータベース名</param>
        /// <param name="enabled">自動終了の有効化有無</param>
        /// <returns>
        /// 0: 正常終了
        /// 1: 処理に失敗した
        /// -1: 未サポート
        /// </returns>
        [MethodException(ExceptionVerbType.Execute, Subject = "データベース自動終了オプションの設定")]
        [TransactionSupport(TransactionMode.Supported)]
        public override int EnableAutoClose(string database, bool enabled)
        {
            // PostgreSQLは、autocloseオプションをサポートしていない
            return -1;
        }

        /// <summary>
        /// データベースリソースを解放する
        /// </summary>
        [MethodException(ExceptionVerbType.Execute, Subject = "サーバーリソースの解放")]
        [TransactionSupport(TransactionMode.Supported)]
        public override void CleanupResources()
        {
            // 処理なし
        }

        /// <summary>
        /// データベースの作成
        /// </summary>
        /// <param name="beDatabase"></param>
        [MethodException(ExceptionVerbType.Create)]
        [TransactionSupport(TransactionMode.Supported)]
        public override void CreateDatabase(BEDatabase beDatabase)
        {
            // One Database instance serves both the CREATE DATABASE step and the CREATE SCHEMA
            // step below.
            Database db = new Database();

            // データベースを作成
            string tormetoDbName = DatabaseSession.ApplicationDatabase.PostgreSQL;
            // The application database is created only when pg_database has no row with its name,
            // so later calls skip straight to creating the schema.
            if ((int)db.ExecuteScalar(string.Format("SELECT COUNT(*) FROM pg_database WHERE datname = '{0}'", tormetoDbName)) <= 0)
            {
                // The requested DataPath is compared with the server's data directory by plain
                // string equality; equal text uses the default tablespace, and any other text,
                // even another spelling of the same folder, takes the tablespace branch.
                if (beDatabase.DataPath == this.GetDefaultDataFolderPath())
                {
                    // The name is written unquoted, so PostgreSQL folds it to lower case when
                    // creating the database.
                    db.ExecuteCommand(string.Format("CREATE DATABASE {0}", tormetoDbName));
                }
                else
                {
                    // Fixed tablespace name, used by both statements below.
                    string tormetoSpcName = "tormeto_tablespace";
                    // The tablespace must exist before CREATE DATABASE can name it, so this
                    // statement runs first; the path is embedded as a string literal with single
                    // quotes doubled.
                    db.ExecuteCommand(string.Format("CREATE TABLESPACE {0} LOCATION '{1}'", tormetoSpcName, EscapeLiteral(beDatabase.DataPath)));
                    // Places the new application database in the tablespace just created.
                    db.ExecuteCommand(string.Format("CREATE DATABASE {0} TABLESPACE {1}", tormetoDbName, tormetoSpcName));
                }
            }

            // スキーマを作成
            string commandText = string.Format("CREATE SCHEMA {0}", EscapeName(beDatabase.Name));

            // The schema is created inside the scope so the command runs with the context switched
            // when the connection is not already on the application database.
            using (var scope = new ApplicationDatabaseScope(db))
            {
                // The schema name comes from beDatabase.Name quoted by EscapeName.
                db.ExecuteCommand(commandText);
            }
        }

        /// <summary>
        /// データベースの削除
        /// </summary>
        /// <param name="databaseName"></param>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public override void DropDatabase(string databaseName)
        {
            // Dropping a framework database means dropping its schema, not a PostgreSQL database.
            Database db = new Database();

            // スキーマ内のオブジェクトをすべて削除してスキーマを削除する
            string commandText = string.Format("DROP SCHEMA {0} CASCADE", EscapeName(databaseName));

            // CASCADE in the command removes every table, index and constraint in the schema
            // together with it; the scope gives the same context switch as CreateDatabase.
            using (var scope = new ApplicationDatabaseScope(db))
            {
                db.ExecuteCommand(commandText);
            }
        }

        /// <summary>
        /// データベース名の一覧を取得する
        /// </summary>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public override List<string> SelectDatabases()
        {
            // Collects schema names of the application database as framework database names.
            List<string> databasesName = new List<string>();

            StringBuilder commandText = new StringBuilder();
            Database db = new Database();

            // 既存スキーマを取得する
            commandText.Append("SELECT nspname FROM pg_namespace WHERE nspname NOT LIKE 'pg_%' AND nspname NOT IN ('public', 'information_schema')");

            // The query excludes the pg_ system schemas, public and information_schema, leaving
            // only schemas created through CreateDatabase or otherwise by users.
            using (var scope = new ApplicationDatabaseScope(db))
            using (IDataReader reader = db.ExecuteReader(commandText.ToString()))
            {
                while (reader.Read())
                {
                    // Names are upper-cased, e.g. schema "sales01" is reported as "SALES01";
                    // GetDatabaseState therefore compares case-insensitively.
                    databasesName.Add(reader.GetString(0).ToUpper());
                }
            }

            // Empty list when the application database holds no user schemas.
            return databasesName;
        }

        /// <summary>
        /// データベースの件数の取得
        /// </summary>
        /// <param name="databaseName"></param>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public override int SelectDatabaseCount(string databaseName)
        {
            // The Database instance is only used when the name is not the master name.
            Database db = new Database();

            // The master name always counts as one existing database without touching the catalog.
            if (databaseName == DatabaseSession.MasterDatabaseName)
            {
                return 1;
            }

            // Counting runs inside the scope so pg_namespace is read in the application database.
            using (var scope = new ApplicationDatabaseScope(db))
            {
                // The same system-schema filter as SelectDatabases, so the count agrees with that
                // list.
                WhereQueryBuilder builder = new WhereQueryBuilder("SELECT COUNT(*) FROM pg_namespace WHERE nspname NOT LIKE 'pg_%' AND nspname NOT IN ('public', 'information_schema')");
                // Adds a parameterised condition on nspname with the lowered name, matching how
                // unquoted identifiers are stored.
                builder.AppendString("nspname", LowerName(databaseName), 63);

                // Returns the count, 0 or 1 for a single exact name, cast directly to int.
                return (int)db.ExecuteScalar(builder.ToString(), builder.GetParameterArray());
            }
        }

        /// <summary>
        /// データベースの状態情報を取得する
        /// </summary>
        /// <param name="databaseName">対象データベース名</param>
        /// <param name="description">概要情報</param>
        /// <returns>
        /// 0: オンライン
        /// 1: オフライン
        /// -1: データベースが存在しない
        /// </returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public override int GetDatabaseState(string databaseName, out string description)
        {
            // No description is produced for PostgreSQL, so the out value is null on every path.
            description = null;
            // Existence is decided from the upper-cased SelectDatabases list with an ordinal
            // case-insensitive compare, so "sales01" matches "SALES01".
            if (!this.SelectDatabases().Any(x => string.Compare(x, databaseName, StringComparison.OrdinalIgnoreCase) == 0))
            {
                // -1 is the contract's "database does not exist".
                return -1;
            }
            // Every existing schema is reported online (0); offline (1) is never returned by this
            // engine.
            return 0;
        }

        /// <summary>
        /// 指定したデータベースの状態概要をデータベース単位で取得する
        /// </summary>
        /// <returns>[データベース名, 状態値(0: オンライン, 1: オフライン, -1: データベースが存在しない)]の辞書</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public override Dictionary<string, int> SelectDatabaseStates()
        {
            // Keys are the upper-cased names from SelectDatabases.
            var states = new Dictionary<string, int>();
            foreach (string database in SelectDatabases())
            {
                // Each schema gets state 0 (online), consistent with GetDatabaseState.
                states.Add(database, 0);
            }
            // An empty dictionary when no user schemas exist.
            return states;
        }

        /// <summary>
        /// 指定したデータベースで設定している照合順序名の取得
        /// </summary>
        /// <param name="databaseName"></param>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public override string GetDatabaseCollation(string databaseName)
        {
            // The same fixed collation name is returned for every databaseName, existing or not.
            return "Japanese_BIN";
        }

        #endregion データベースの管理

        // ==============================
        // サーバーログインの管理
        // ==============================

        #region サーバーログインの管理

        /// <summary>
        /// Windows認証しかできないかどうかを取得する
        /// </summary>
        /// <returns>
        /// 0: できない
        /// 1: できる
        /// 2: 未カスタム
        /// </returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public override int IsIntegratedSecurityOnly()
        {
            // 0 means "cannot", i.e. the server is not restricted to Windows authentication.
            return 0;
        }

        /// <summary>
        /// サーバーログイン情報一覧を取得する
        /// </summary>
        /// <param name="beCondition">サーバーログイン情報クラス(検索用)</param>
        /// <returns>サーバーログイン情報クラス</returns>
        [MethodException(ExceptionVerbType.Select, Subject = "サーバーログイン")]
        [TransactionSupport(TransactionMode.Supported)]
        public override BEServerLoginCollection SelectServerLogins(BEServerLoginCondition beCondition)
        {
            // Filled with one entry per login-capable role; the search condition argument is not
            // applied to the query.
            BEServerLoginCollection beCollection = new BEServerLoginCollection();

            // Only roles with rolcanlogin set are listed; PostgreSQL accepts 'True' as boolean
            // input, so the comparison is against true.
            string commandText = "SELECT rolname FROM pg_roles WHERE rolcanlogin = 'True'";

            Database db = new Database();

            using (IDataReader reader = db.ExecuteReader(commandText))
            {
                while (reader.Read())
                {
                    // Each role becomes one BEServerLogin; the name is copied as stored in
                    // pg_roles.
                    BEServerLogin beLogin = new BEServerLogin();
                    beLogin.Name = reader.GetString(0);
                    // Neither Windows authentication nor password policy checking exists here, so
                    // both flags are false.
                    beLogin.WindowsCertification = false;
                    beLogin.IsPolicyChecked = false;
                    beCollection.Add(beLogin);
                }
            }

            // Empty collection when no role can log in.
            return beCollection;
        }

        /// <summary>
        /// サーバーログイン情報件数を取得する
        /// </summary>
        /// <param name="serverLoginName">サーバーログイン名</param>
        /// <returns>件数</returns>
        [MethodException(ExceptionVerbType.Select, Subject = "サーバーログイン")]
        [TransactionSupport(TransactionMode.Supported)]
        public override int SelectServerLoginCount(string serverLoginName)
        {
            // Counts pg_roles rows; since role names are unique the result is 0 or 1.
            WhereQueryBuilder builder = new WhereQueryBuilder("SELECT COUNT(*) FROM pg_roles");
            // The login name is lowered before the parameter is built, unless it contains a space.
            builder.AppendString("rolname", LowerName(serverLoginName), 63);

            Database db = new Database();
            // The count is cast directly to int.
            return (int)db.ExecuteScalar(builder.ToString(), builder.GetParameterArray());
        }

        /// <summary>
        /// サーバー管理者権限を持っているかどうかを取得
        /// </summary>
        /// <param name="serverLoginName">サーバーログイン名</param>
        [MethodException(ExceptionVerbType.Select, Subject = "サーバーログイン")]
        [TransactionSupport(TransactionMode.Supported)]
        public override int SelectServerLoginAdmin(string serverLoginName)
        {
            // Reads the superuser flag of the one role with the given name.
            WhereQueryBuilder builder = new WhereQueryBuilder("SELECT rolsuper FROM pg_roles");
            builder.AppendString("rolname", LowerName(serverLoginName), 63);

            Database db = new Database();
            // ExecuteScalar yields null or DBNull when no role row exists.
            object result = db.ExecuteScalar(builder.ToString(), builder.GetParameterArray());
            // No role row gives -1, so callers can tell "no such login" from "not an
            // administrator".
            if (result == null || result == DBNull.Value)
            {
                return -1;
            }
            // rolsuper false gives 0; true falls through to 1.
            if (!(bool)result)
            {
                return 0;
            }
            // Example: a role with rolsuper = true returns 1.
            return 1;
        }

        /// <summary>
        /// サーバーログインを追加する
        /// </summary>
        /// <param name="beServerLogin">サーバーログイン情報クラス</param>
        /// <returns>0(正常) or 1</returns>
        [MethodException(ExceptionVerbType.Execute, Subject = "サーバーログインの追加")]
        [TransactionSupport(TransactionMode.Supported)]
        public override int AddServerLogin(BEServerLogin beServerLogin)
        {
            // Creates a login-capable role and confirms it through SelectServerLoginCount.
            Database db = new Database();

            // The name is a quoted identifier and the password a literal with single quotes
            // doubled, e.g. it's becomes it''s; ENCRYPTED asks the server to store the password
            // hashed.
            string commandText = string.Format("CREATE USER {0} ENCRYPTED PASSWORD '{1}'", EscapeName(beServerLogin.Name), EscapeLiteral(beServerLogin.Password));

            db.ExecuteCommand(commandText);

            // Success is confirmed by reading pg_roles back; anything but exactly one match
            // returns 1.
            if (SelectServerLoginCount(beServerLogin.Name) != 1)
            {
                return 1;
            }
            // 0 signals success per the method contract.
            return 0;
        }

        /// <summary>
        /// サーバーログインを削除する
        /// </summary>
        /// <param name="serverLoginName"></param>
        /// <param name="windowsCertification">Windows認証の有無</param>
        /// <returns>0(正常) or 1</returns>
        [MethodException(ExceptionVerbType.Execute, Subject = "サーバーログインの削除")]
        [TransactionSupport(TransactionMode.Supported)]
        public override int DropServerLogin(string serverLoginName, bool windowsCertification)
        {
            // Removes everything the role owns, then the role itself, then verifies it is gone.
            Database db = new Database();

            // ユーザが保有するスキーマをDROPする
            string commandText = string.Format("DROP OWNED BY {0} CASCADE", EscapeName(serverLoginName));
            // This must run before DROP USER because PostgreSQL refuses to drop a role that still
            // owns objects; CASCADE also removes objects that depend on what is dropped.
            db.ExecuteCommand(commandText);

            // ユーザーをDROPする
            commandText = string.Format("DROP USER {0}", EscapeName(serverLoginName));
            // With ownership cleared the role can now be dropped.
            db.ExecuteCommand(commandText);

            // Any remaining row with the name returns 1; 0 rows means success.
            if (SelectServerLoginCount(serverLoginName) != 0)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// サーバーロールを追加する
        /// </summary>
        /// <param name="serverLoginName"></param>
        /// <param name="serverRole"></param>
        /// <returns>通知クラスリスト</returns>
        [MethodException(ExceptionVerbType.Execute, Subject = "サーバーロールの追加")]
        [TransactionSupport(TransactionMode.Supported)]
        public override int AddServerRole(string serverLoginName, string serverRole)
        {
            // Builds one ALTER USER statement that grants a single role attribute.
            StringBuilder commandText = new StringBuilder();
            Database db = new Database();
            // Stays false for role names not mapped below.
            bool isDefiend = false;
            // Holds the pg_roles column that reflects the granted attribute, read back after the
            // ALTER.
            string definedColumn = null;

            // ALTER USER [ユーザ名] [オプションリスト]
            // sysadmin      : SUPERUSER
            // securityadmin : CREATEROLE
            // dbcreator     : CREATEDB
            // いずれか一つのオプションが設定されればOKとする
            commandText.AppendFormat("ALTER USER {0} ", EscapeName(serverLoginName));

            // Example: "sysadmin" produces ALTER USER "name" SUPERUSER and is verified through
            // rolsuper.
            if (serverRole == "sysadmin")
            {
                commandText.Append("SUPERUSER");
                definedColumn = "rolsuper";
                isDefiend = true;
            }
            else if (serverRole == "securityadmin")
            {
                commandText.Append("CREATEROLE");
                definedColumn = "rolcreaterole";
                isDefiend = true;
            }
            else if (serverRole == "dbcreator")
            {
                commandText.Append("CREATEDB");
                definedColumn = "rolcreatedb";
                isDefiend = true;
            }

            // An unknown role name runs no SQL and still returns 0.
            if (!isDefiend)
            {
                return 0;
            }

            // Runs the single ALTER USER statement built above.
            db.ExecuteCommand(commandText.ToString());

            // Reads the matching flag column for the lowered name and casts it to bool; false
            // means the attribute did not take effect and 1 is returned.
            if (!(bool)db.ExecuteScalar(string.Format("SELECT {0} FROM pg_roles WHERE rolName = '{1}'", definedColumn, EscapeLiteral(LowerName(serverLoginName)))))
            {
                return 1;
            }

            // 0 means the attribute is now set.
            return 0;
        }

        #endregion サーバーログインの管理

        // ==============================
        // データベースユーザーの管理
        // ==============================

        #region データベースユーザーの管理

        /// <summary>
        /// 現在のデータベースのデフォルトのログインを設定する
        /// </summary>
        /// <param name="serverLoginName"></param>
        /// <param name="defaultDatabase"></param>
        /// <returns>
        /// 0: 正常終了
        /// 1: 処理に失敗した
        /// 2: データベースが存在しない
        /// </returns>
        [MethodException(ExceptionVerbType.Execute, Subject = "デフォルトデータベースの変更")]
        [TransactionSupport(TransactionMode.Supported)]
        public override int ChangeDefaultDatabase(string serverLoginName, string defaultDatabase)
        {
            // ログイン時にデータベースを選択できるオプションはない
            return 0;
        }

        /// <summary>
        /// データベース所有者を取得する
        /// </summary>
        [MethodException(ExceptionVerbType.Select, Subject = "データベース所有者")]
        [TransactionSupport(TransactionMode.Supported)]
        public override string SelectDatabaseOwner()
        {
            // Reports the owner of the session's current schema, i.e. of the framework database in
            // use.
            Database db = new Database();

            // information_schema.schemata is filtered to the schema named by current_schema().
            string commandText = "SELECT schema_owner FROM information_schema.schemata WHERE schema_name = current_schema()";

            // データベース所有者
            return (string)db.ExecuteScalar(commandText);
        }

        /// <summary>
        /// データベース所有者を変更する
        /// </summary>
        /// <param name="serverLoginName"></param>
        /// <returns>0: 正常終了 1: 処理に失敗した</returns>
        [MethodException(ExceptionVerbType.Execute, Subject = "データベース所有者の変更")]
        [TransactionSupport(TransactionMode.Supported)]
        public override int ChangeDatabaseOwner(string serverLoginName)
        {
            // Reads current_schema(), reassigns that schema to the given role, then confirms the
            // change through SelectDatabaseOwner.
            Database db = new Database();

            // カレントスキーマ
            string currentSchema = (string)db.ExecuteScalar("SELECT current_schema()");

            // スキーマのオーナーを変更する
            db.ExecuteCommand(string.Format("ALTER SCHEMA {0} OWNER TO {1}", currentSchema, EscapeName(serverLoginName)));

            // 設定結果をチェックする
            if (string.Compare(this.SelectDatabaseOwner(), serverLoginName, StringComparison.OrdinalIgnoreCase) != 0)
            {
                // Returned when the owner read back differs from serverLoginName ignoring case.
                return 1;
            }
            // 0 means the new owner was confirmed.
            return 0;
        }

        /// <summary>
        /// データベースユーザーを追加する
        /// </summary>
        /// <param name="serverLoginName"></param>
        /// <param name="databaseUser"></param>
        /// <param name="datbaseRole"></param>
        /// <returns>0(正常) or 1</returns>
        [MethodException(ExceptionVerbType.Execute, Subject = "データベースユーザーの追加")]
        [TransactionSupport(TransactionMode.Supported)]
        public override int AddDatabaseUser(string serverLoginName, string databaseUser, string datbaseRole)
        {
            // PostgreSQLにはない概念なので、何も行わない
            return 0;
        }

        /// <summary>
        /// データベースユーザーを削除する
        /// </summary>
        /// <param name="databaseUser">ユーザー名</param>
        /// <returns>0 (正常) or 1 </returns>
        [MethodException(ExceptionVerbType.Execute, Subject = "データベースユーザーの削除")]
        [TransactionSupport(TransactionMode.Supported)]
        public override int DropDatabaseUser(string databaseUser)
        {
            // PostgreSQLにはない概念なので、何も行わない
            return 0;
        }

        #endregion データベースユーザーの管理

        // ==============================
        // データベーステーブルの管理
        // ==============================

        #region データベーステーブルの管理

        /// <summary>
        /// データベーステーブルを作成する
        /// </summary>
        /// <param name="dbCommand">CreateTableコマンド</param>
        [MethodException(ExceptionVerbType.DDLExecute, Subject = "データベーステーブルの作成")]
        [TransactionSupport(TransactionMode.Supported)]
        public override void CreateTable(CreateTableCommand dbCommand)
        {
            // Creating a table that already exists is a no-op, so repeated setup runs do not fail.
            if (this.ExistTable(dbCommand.TableName))
            {
                return;
            }

            // Builds CREATE TABLE "T" (col type ..., col type ...) in one statement.
            StringBuilder commandString = new StringBuilder();

            // データベーステーブルを作成するCREATE文を構築する
            commandString.AppendFormat("CREATE TABLE {0} (", EscapeName(dbCommand.TableName));
            // A null verb means columns are listed without any keyword in front.
            this.AppendColumnsForPostgres(dbCommand.Columns, commandString, null);
            // Primary keys are not part of this statement; they are added afterwards through
            // AlterTableConstraint.
            commandString.Append(")");

            // The table exists only after this command succeeds, so the cache is updated
            // afterwards.
            Database db = new Database();
            // Runs the complete CREATE TABLE statement built above.
            db.ExecuteCommand(commandString.ToString());

            // キャッシュ上のDBスキーマ情報を更新する
            DatabaseSchemaCache dbSchema = this.PeekSchemaCache();
            // The cache is updated only when one is active; without it later checks query the
            // catalog directly.
            if (dbSchema != null)
            {
                // The table and each of its columns are registered so ExistTable and
                // ExistTableColumn see them without a query.
                dbSchema.AddTable(dbCommand.TableName);
                // Columns are registered by name only.
                dbCommand.Columns.ForEach(x => dbSchema.AddColumn(dbCommand.TableName, x.Name));
            }
        }

        /// <summary>
        /// データベーステーブル列を追加する
        /// </summary>
        /// <param name="dbCommand">AlterTableColumnコマンド</param>
        [MethodException(ExceptionVerbType.DDLExecute, Subject = "データベーステーブル列の追加")]
        [TransactionSupport(TransactionMode.Supported)]
        public override void AddColumns(AlterTableColumnCommand dbCommand)
        {
            // Only the first column is checked: if it already exists the whole batch is skipped,
            // otherwise all columns are added; an empty list throws from the index access.
            if (this.ExistTableColumn(dbCommand.TableName, dbCommand.Columns[0].Name))
            {
                return;
            }

            // One Database instance runs the single ALTER TABLE statement.
            Database db = new Database();

            // Builds ALTER TABLE "T" ADD "c1" type, ADD "c2" type in one statement.
            StringBuilder commandString = new StringBuilder();

            // ALTER TABLE [テーブル] ADD [インデックス]
            commandString.AppendFormat("ALTER TABLE {0} ", EscapeName(dbCommand.TableName));
            // The "ADD" verb is written before each column, giving PostgreSQL's comma-separated
            // list of ADD actions.
            this.AppendColumnsForPostgres(dbCommand.Columns, commandString, "ADD");

            // All columns are added by one command, so they succeed or fail together.
            db.ExecuteCommand(commandString.ToString());

            // キャッシュ上のDBスキーマ情報を更新する
            DatabaseSchemaCache dbSchema = this.PeekSchemaCache();
            // Only when a cache is active are the new columns registered in it.
            if (dbSchema != null)
            {
                // Each added column is registered under the table name.
                dbCommand.Columns.ForEach(x => dbSchema.AddColumn(dbCommand.TableName, x.Name));
            }
        }

        /// <summary>
        /// データベーステーブル列を変更する
        /// </summary>
        /// <remarks>データ型とサイズ、nullableフラグの変更が必要な場合に使用する</remarks>
        /// <param name="dbCommand">AlterTableColumnコマンド</param>
        [MethodException(ExceptionVerbType.DDLExecute, Subject = "データベーステーブル列の変更")]
        [TransactionSupport(TransactionMode.Supported)]
        public override void AlterColumns(AlterTableColumnCommand dbCommand)
        {
            // Each existing column gets its own ALTER TABLE statement; missing columns are skipped
            // silently.
            Database db = new Database();

            // No cache update is needed here because column names do not change.
            foreach (DdlTableColumn column in dbCommand.Columns)
            {
                // A column absent from the cache or catalog is left alone rather than added.
                if (!this.ExistTableColumn(dbCommand.TableName, column.Name))
                {
                    continue;
                }

                // Fresh builder per column, so each statement holds exactly one column's changes.
                StringBuilder commandString = new StringBuilder();

                // ALTER TABLE [テーブル]
                commandString.AppendFormat("ALTER TABLE {0} ", EscapeName(dbCommand.TableName));
                // Appends the TYPE change and the NOT NULL change for this column.
                this.AppendAlterColumnForPostgres(column, commandString);

                // One command per column, so a failure stops the loop with the earlier columns
                // already altered.
                db.ExecuteCommand(commandString.ToString());
            }
        }

        /// <summary>
        /// データベーステーブル列定義部のCOMMANDを追加する
        /// </summary>
        /// <param name="columns"></param>
        /// <param name="commandString"></param>
        /// <param name="verb"></param>
        protected void AppendColumnsForPostgres(List<DdlTableColumn> columns, StringBuilder commandString, string verb)
        {
            // Tracks whether a separating comma is needed before the next column.
            bool first = true;

            // Emits one definition per column in list order, e.g. "a" type NOT NULL, "b" type
            // (50).
            foreach (DdlTableColumn column in columns)
            {
                // Every column except the first is preceded by ", ".
                if (!first)
                {
                    commandString.Append(", ");
                }

                // A null or empty verb writes nothing; AddColumns passes "ADD".
                if (!string.IsNullOrEmpty(verb))
                {
                    commandString.AppendFormat("{0} ", verb);
                }

                // Quoted name followed by the native type text from ToNativeDbType.
                commandString.AppendFormat("{0} {1}", EscapeName(column.Name), this.ToNativeDbType(column.DataType));

                // BLOB、Textの場合はサイズを付けず、サイズ指定が無制限の場合も指定なし
                if (!column.IsFixedLength() && !Base.IsUnlimitedLength(column.Length) && column.DataType != DbType.Binary)
                {
                    // The length suffix is written only for types that are not fixed-length, not
                    // unlimited and not Binary, e.g. Length 50 gives " (50)".
                    commandString.AppendFormat(" ({0})", column.Length);
                }

                // Constraint
                // Primaryキーは別途定義が必要な為、ここでは定義しない
                if (!column.Nullable)
                {
                    // Non-nullable columns get NOT NULL; nullable ones get no clause, which
                    // PostgreSQL treats as nullable.
                    commandString.Append(" NOT NULL");
                }

                // デフォルト値
                if (!string.IsNullOrEmpty(column.Default))
                {
                    // Quotable types get their default wrapped in single quotes, e.g. "abc"
                    // becomes DEFAULT 'abc', while a number such as 0 becomes DEFAULT 0.
                    if (Base.IsQuotable(column.DataType))
                    {
                        // The default text is placed between the quotes unchanged.
                        commandString.AppendFormat(" DEFAULT '{0}'", column.Default);
                    }
                    else
                    {
                        // Non-quotable defaults are written as-is, so they can also be
                        // expressions.
                        commandString.AppendFormat(" DEFAULT {0}", column.Default);
                    }
                }

                // After the first column every later one is comma-separated.
                first = false;
            }
        }

        /// <summary>
        /// データベーステーブル列定義部のCOMMANDを追加する
        /// </summary>
        /// <param name="column"></param>
        /// <param name="commandString"></param>
        protected void AppendAlterColumnForPostgres(DdlTableColumn column, StringBuilder commandString)
        {
            // Escaped once and used in both ALTER clauses.
            string name = EscapeName(column.Name);

            // Produces, for example, ALTER "c" TYPE t (50), ALTER "c" SET NOT NULL; the TYPE
            // change is attempted even when the type is unchanged.
            commandString.AppendFormat("ALTER {0} TYPE {1}", name, this.ToNativeDbType(column.DataType));

            // サイズ有無を判定する
            // BLOB、Textの場合はサイズを付けず、サイズ指定が無制限の場合も指定なし
            if (!column.IsFixedLength() && !Base.IsUnlimitedLength(column.Length) && column.DataType != DbType.Binary)
            {
                // Same length rule as AppendColumnsForPostgres, so created and altered columns are
                // declared alike; after this comes DROP NOT NULL for nullable columns and SET NOT
                // NULL otherwise, which fails if existing rows hold nulls.
                commandString.AppendFormat(" ({0})", column.Length);
            }

            // NOT NULLの有無を指定する
            commandString.AppendFormat(", ALTER {0} {1} NOT NULL", name, column.Nullable ? "DROP" : "SET");
        }

        /// <summary>
        /// 指定したテーブル、列が存在するかどうか
        /// </summary>
        /// <param name="tableName">テーブル名</param>
        /// <param name="columnName">列名</param>
        /// <returns>結果</returns>
        protected override bool ExistTableColumn(string tableName, string columnName)
        {
            // キャッシュされたDBスキーマ情報を利用する
            DatabaseSchemaCache dbSchema = this.PeekSchemaCache();
            // With a cache the answer comes from it and no query is sent.
            if (dbSchema != null)
            {
                // Returns the cache's answer directly.
                return dbSchema.ExistsColumn(tableName, columnName);
            }

            // Counts pg_attribute rows of the named regular table (relkind 'r') in the current
            // schema whose column name matches.
            WhereQueryBuilder builder = new WhereQueryBuilder("SELECT COUNT(*) FROM pg_attribute");
            builder.AppendQuery("WHERE attrelid =");
            builder.AppendQuery("(");
            builder.AppendQuery("SELECT oid FROM pg_class");
            // Table and column names are lowered before being passed as parameters.
            builder.AppendString("relname", LowerName(tableName), 63);
            // Restricting to the current schema avoids matching tables of the same name in other
            // framework databases.
            builder.AppendQuery("AND relnamespace = (SELECT oid FROM pg_namespace WHERE nspname = current_schema())");
            builder.AppendQuery("AND relkind = 'r'");
            builder.AppendQuery(")");
            builder.AppendString("attname", LowerName(columnName), 63);

            Database db = new Database();

            // The count is returned as a scalar.
            object result = db.ExecuteScalar(builder.ToString(), builder.GetParameterArray());
            // null, DBNull or a zero count all mean the column does not exist.
            if (result == null || result == DBNull.Value || (int)result == 0)
            {
                return false;
            }
            // Any positive count means it exists.
            return true;
        }

        /// <summary>
        /// 一般に扱うDB型(ANSI)から、DBMS固有のDB型(PostgreSQLではNpgsqlDbType)に変換する
        /// </summary>
        protected virtual string ToNativeDbType(DbType dbType)
        {
            // Maps the framework DbType to an NpgsqlDbType through NpgsqlClientFactory.
            NpgsqlDbType nativeDbType = NpgsqlClientFactory.ToNpgsqlDbType(dbType);

            // 金銭をnumeric 19桁とし、小数点部分を4桁で定義する
            if (nativeDbType == NpgsqlDbType.Numeric || nativeDbType == NpgsqlDbType.Money)
            {
                // Both Numeric and Money become numeric (19, 4): 19 digits in total, 4 of them
                // after the decimal point.
                return "numeric (19, 4)";
            }

            // Other types use the lower-cased enum member name, e.g. a member named Varchar
            // becomes varchar.
            return nativeDbType.ToString().ToLower();
        }

        /// <summary>
        /// テーブル制約を設定するための共通関数
        /// </summary>
        /// <param name="dbCommand">AlterTableConstraintコマンド</param>
        [MethodException(ExceptionVerbType.DDLExecute, Subject = "データベーステーブルのキー作成")]
        [TransactionSupport(TransactionMode.Supported)]
        public override void AlterTableConstraint(AlterTableConstraintCommand dbCommand)
        {
            // Names are lowered before the check; if the constraint exists nothing is done, so
            // repeated runs do not fail.
            if (this.ExistConstraint(LowerName(dbCommand.TableName), LowerName(dbCommand.ConstraintName)))
            {
                return;
            }

            // Builds ALTER TABLE "T" ADD CONSTRAINT "name" TYPE ("col", ...).
            StringBuilder commandText = new StringBuilder();

            // ALTER TABLE文を構築する
            commandText.AppendFormat("ALTER TABLE {0} ADD CONSTRAINT {1} {2} (", EscapeName(dbCommand.TableName), EscapeName(dbCommand.ConstraintName), dbCommand.ConstraintType.ToUpper());
            // Comma handling as in AppendColumnsForPostgres.
            bool first = true;
            // Example: ConstraintType "primary key" with columns a, b yields PRIMARY KEY ("a",
            // "b").
            foreach (DdlTableColumnName columnName in dbCommand.ColumnNames)
            {
                if (!first)
                {
                    commandText.Append(", ");
                }
                commandText.AppendFormat("{0}", EscapeName(columnName.Name));
                first = false;
            }
            // Closes the column list.
            commandText.Append(")");

            // The constraint exists once this command succeeds.
            Database db = new Database();
            // Runs the complete ALTER TABLE statement.
            db.ExecuteCommand(commandText.ToString());

            // キャッシュ上のDBスキーマ情報を更新する
            DatabaseSchemaCache dbSchema = this.PeekSchemaCache();
            // With a cache active the constraint is recorded so later ExistConstraint calls answer
            // without a query.
            if (dbSchema != null)
            {
                // Recorded under the table and constraint names as given in the command.
                dbSchema.AddConstraint(dbCommand.TableName, dbCommand.ConstraintName);
            }
        }

        /// <summary>
        /// 外部参照(Constraint Foreign Key)を追加する
        /// </summary>
        /// <param name="dbCommand">AlterTableForeignKeyコマンド</param>
        [MethodException(ExceptionVerbType.DDLExecute, Subject = "データベーステーブルの外部キー作成")]
        [TransactionSupport(TransactionMode.Supported)]
        public override void AlterTableForeignKey(AlterTableForeignKeyCommand dbCommand)
        {
            // Same lowered-name existence check as AlterTableConstraint; an existing foreign key
            // is left unchanged.
            if (this.ExistConstraint(LowerName(dbCommand.TableName), LowerName(dbCommand.ConstraintName)))
            {
                return;
            }

            // ALTER TABLE文を構築する
            StringBuilder commandString = new StringBuilder();
            // Shared with the delegate below; it is reset before the second column list is
            // written.
            bool first = true;
            // One delegate writes both the local and the referenced column lists, capturing first
            // and commandString.
            Action<DdlTableColumnName> appendColumn = delegate (DdlTableColumnName columnName)
            {
                // A comma precedes each column after the first in the list currently being
                // written.
                if (!first)
                {
                    commandString.Append(", ");
                }

                // Column names are quoted like all other identifiers.
                commandString.AppendFormat("{0}", EscapeName(columnName.Name));

                // Later columns in the same list get a comma prefix.
                first = false;
            };

            // FK設定
            string constraintType = dbCommand.ConstraintType.ToUpper();
            // The constraint type is upper-cased, e.g. "foreign key" becomes FOREIGN KEY.
            commandString.AppendFormat("ALTER TABLE {0} ADD CONSTRAINT {1} {2} (", EscapeName(dbCommand.TableName), EscapeName(dbCommand.ConstraintName), constraintType);
            // Local columns in list order.
            dbCommand.ColumnNames.ForEach(appendColumn);
            // Closes the local column list.
            commandString.Append(")");

            // 参照先のテーブルと参照キー
            first = true;
            // first has just been reset, so the referenced column list starts without a leading
            // comma.
            commandString.AppendFormat(" REFERENCES {0} (", EscapeName(dbCommand.ReferenceTableName));
            // Referenced columns pair up with the local ones by position.
            dbCommand.ReferenceColumnNames.ForEach(appendColumn);
            // Closes the referenced column list.
            commandString.Append(")");

            // 更新および削除会カスケードオプション
            if (dbCommand.ReferenceDeletedActionType == ForeignKeyActionType.Cascade)
            {
                // Only Cascade adds a clause; any other action type leaves PostgreSQL's default of
                // NO ACTION.
                commandString.Append(" ON DELETE CASCADE");
            }
            if (dbCommand.ReferenceUpdatedActionType == ForeignKeyActionType.Cascade)
            {
                // Update behaviour follows the same rule as delete.
                commandString.Append(" ON UPDATE CASCADE");
            }

            // Executed through the inherited Db member rather than a new Database instance.
            Db.ExecuteCommand(commandString.ToString());

            // キャッシュ上のDBスキーマ情報を更新する
            DatabaseSchemaCache dbSchema = this.PeekSchemaCache();
            // The cache entry is added only after the command succeeds.
            if (dbSchema != null)
            {
                // Recorded the same way as other constraints.
                dbSchema.AddConstraint(dbCommand.TableName, dbCommand.ConstraintName);
            }
        }

        /// <summary>
        /// テーブル制約を削除する
        /// </summary>
        /// <param name="dbCommand">AlterTableConstraintコマンド</param>
        [MethodException(ExceptionVerbType.DDLExecute, Subject = "データベーステーブルのキー削除")]
        [TransactionSupport(TransactionMode.Supported)]
        public override void DropTableConstraint(AlterTableConstraintCommand dbCommand)
        {
            // A constraint that is not found is not dropped, so repeated calls do not fail.
            if (!this.ExistConstraint(LowerName(dbCommand.TableName), LowerName(dbCommand.ConstraintName)))
            {
                return;
            }

            // DropConstraint issues the ALTER TABLE; the cache bookkeeping stays here.
            this.DropConstraint(dbCommand.TableName, dbCommand.ConstraintName);

            // キャッシュ上のDBスキーマ情報を更新する
            DatabaseSchemaCache dbSchema = this.PeekSchemaCache();
            // The cache is updated only when one is active.
            if (dbSchema != null)
            {
                // Removes the constraint so later existence checks report it as gone.
                dbSchema.RemoveConstraint(dbCommand.TableName, dbCommand.ConstraintName);
            }
        }

        /// <summary>
        /// インデックスを追加する
        /// </summary>
        /// <param name="dbCommand">CreateIndexコマンド</param>
        [MethodException(ExceptionVerbType.DDLExecute, Subject = "データベースインデックスの作成")]
        [TransactionSupport(TransactionMode.Supported)]
        public override void CreateIndex(CreateIndexCommand dbCommand)
        {
            // Existing indexes are left alone, making the call repeatable.
            if (this.ExistIndex(dbCommand.TableName, dbCommand.IndexName))
            {
                return;
            }

            // CREATE INDEX文を構築する
            StringBuilder commandText = new StringBuilder();
            // Stays empty for non-unique indexes, giving CREATE INDEX.
            string unique = string.Empty;
            // Comma handling for the indexed column list.
            bool first = true;
            // Unique indexes become CREATE UNIQUE INDEX.
            if (dbCommand.Unique)
            {
                unique = "UNIQUE ";
            }
            // Example: CREATE UNIQUE INDEX "ix" ON "T" ("a", "b" DESC) WHERE ...
            commandText.AppendFormat("CREATE {0}INDEX {1} ON {2} (", unique, EscapeName(dbCommand.IndexName), EscapeName(dbCommand.TableName));
            // Writes the indexed columns in list order.
            foreach (DdlTableColumnName columnName in dbCommand.ColumnNames)
            {
                // A comma precedes each column after the first.
                if (!first)
                {
                    // Separator between indexed columns.
                    commandText.Append(", ");
                }
                // Each indexed column name is quoted.
                commandText.AppendFormat("{0}", EscapeName(columnName.Name));
                // DESC is added when the column's Order matches "desc" through
                // DdlCommand.MatchAny; any other value leaves the default ascending order.
                if (DdlCommand.MatchAny(columnName.Order, "desc"))
                {
                    // Descending order for this column only.
                    commandText.Append(" DESC");
                }
                // Later columns get a comma prefix.
                first = false;
            }
            // Closes the column list.
            commandText.Append(")");

            // フィルタオプション
            if (!string.IsNullOrEmpty(dbCommand.Filter))
            {
                // The filter text is appended unchanged as the predicate of a partial index.
                commandText.AppendFormat(" WHERE {0}", dbCommand.Filter);
            }

            // Executed through the inherited Db member, as in AlterTableForeignKey.
            Db.ExecuteCommand(commandText.ToString());

            // キャッシュ上のDBスキーマ情報を更新する
            DatabaseSchemaCache dbSchema = this.PeekSchemaCache();
            // The index is recorded in the cache only after creation succeeds.
            if (dbSchema != null)
            {
                // Recorded under the table and index names from the command.
                dbSchema.AddIndex(dbCommand.TableName, dbCommand.IndexName);
            }
        }

        /// <summary>
        /// インデックスを削除する
        /// </summary>
        /// <param name="dbCommand">DropIndexコマンド</param>
        [MethodException(ExceptionVerbType.DDLExecute, Subject = "データベースインデックスの削除")]
        [TransactionSupport(TransactionMode.Supported)]
        public override void DropIndex(DropIndexCommand dbCommand)
        {
            // Missing indexes are not dropped, so repeated calls do not fail.
            if (!this.ExistIndex(dbCommand.TableName, dbCommand.IndexName))
            {
                return;
            }

            // DROP INDEX文を構築する
            // インデックス名には、属するスキーマが付けられない
            StringBuilder commandText = new StringBuilder();
            // Only the index name is written, as DROP INDEX takes no table; IF EXISTS keeps the
            // statement from failing if the index vanished after the check, and CASCADE drops
            // dependent objects.
            commandText.AppendFormat("DROP INDEX IF EXISTS {0} CASCADE", EscapeName(dbCommand.IndexName));

            // Fresh Database instance for this single command.
            Database db = new Database();
            // Drops the index named above.
            db.ExecuteCommand(commandText.ToString());

            // キャッシュ上のDBスキーマ情報を更新する
            DatabaseSchemaCache dbSchema = this.PeekSchemaCache();
            // The cache is updated only when one is active.
            if (dbSchema != null)
            {
                // Removes the index under the table it was checked against.
                dbSchema.RemoveIndex(dbCommand.TableName, dbCommand.IndexName);
            }
        }

        /// <summary>
        /// データベーステーブルを削除する
        /// </summary>
        /// <param name="tableName"></param>
        [MethodException(ExceptionVerbType.Delete, Subject = "データベーステーブル")]
        [TransactionSupport(TransactionMode.Supported)]
        public override void DropTable(string tableName)
        {
            // The drop is issued without an existence check; IF EXISTS makes a missing table a
            // no-op.
            Database db = new Database();

            // CASCADE also removes dependent objects such as foreign keys in other tables that
            // reference this one.
            db.ExecuteCommand("DROP TABLE IF EXISTS " + EscapeName(tableName) + " CASCADE");

            // キャッシュ上のDBスキーマ情報を更新する
            DatabaseSchemaCache dbSchema = this.PeekSchemaCache();
            // The cache is updated only when one is active.
            if (dbSchema != null)
            {
                // Removes the table from the cache.
                dbSchema.RemoveTable(tableName);
            }
        }

        /// <summary>テーブルのすべての行を、外部キーの順に関わらず 1 つの TRUNCATE で消します。</summary>
        [TransactionSupport(TransactionMode.Supported)]
        public override int DeleteAllRows(IEnumerable<string> tableNames)
        {
            // Each name is wrapped in double quotes with embedded quotes doubled, e.g. a"b becomes
            // "a""b"; no case change is applied, unlike LowerName.
            List<string> tables = tableNames.Select(x => "\"" + x.Replace("\"", "\"\"") + "\"").ToList();
            // An empty list runs no SQL, since TRUNCATE needs at least one table.
            if (tables.Count == 0)
            {
                // Nothing truncated, so 0 is reported.
                return 0;
            }
            // Naming every table in one TRUNCATE lets tables that reference each other through
            // foreign keys be emptied together, which PostgreSQL requires.
            new Database().ExecuteCommand("TRUNCATE TABLE " + string.Join(", ", tables));
            // The return value is the number of tables truncated, not the number of rows removed.
            return tables.Count;
        }

        /// <summary>
        /// 全テーブルの名前を取得する
        /// </summary>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Select, Subject = "データベーステーブル")]
        [TransactionSupport(TransactionMode.Supported)]
        public override List<string> SelectAllTables()
        {
            // Names are returned as stored in the catalog, with no case change.
            List<string> tablesName = new List<string>();

            // Only tables in the current schema, i.e. the framework database in use.
            string commandText = "SELECT tablename FROM pg_tables WHERE schemaname = current_schema()";

            // Fresh Database instance for the reader.
            Database db = new Database();
            // Reads every row the query returns.
            using (IDataReader reader = db.ExecuteReader(commandText))
            {
                while (reader.Read())
                {
                    // One entry per table name.
                    tablesName.Add(reader.GetString(0));
                }
            }
            // Empty when the current schema has no tables.
            return tablesName;
        }

        /// <summary>
        /// 全テーブルのスキーマ情報を取得する
        /// </summary>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Select, Subject = "データベース内のテーブルスキーマ")]
        [TransactionSupport(TransactionMode.Supported)]
        public override DataSet SelectAllTableSchema()
        {
            // Receives three tables: ColumnSet, ConstraintSet and IndexSet.
            DataSet dataSet = new DataSet();

            // One Database instance fills all three tables.
            Database db = new Database();

            // Reused for each of the three queries.
            string commandText;

            // 列情報一覧を取得する
            commandText = "SELECT c.relname AS TableName, attr.attname AS ColumnName " +
                "FROM pg_attribute AS attr INNER JOIN pg_class AS c ON (c.oid = attr.attrelid) " +
                "INNER JOIN pg_namespace AS ns ON (ns.oid = c.relnamespace) " +
                "WHERE attr.attnum > 0 AND c.relkind = 'r' AND ns.nspname = current_schema() " +
                "ORDER BY c.relname, attr.attnum";
            // attnum > 0 skips system columns; rows are ordered by table and column position.
            db.ExecuteDataSet(commandText, dataSet, "ColumnSet");

            // 制約の一覧を取得する
            commandText = "SELECT c.relname AS TableName, con.conname AS ConstraintName " +
                "FROM pg_constraint AS con INNER JOIN pg_class AS c ON (c.oid = con.conrelid) " +
                "INNER JOIN pg_namespace AS ns ON (ns.oid = c.relnamespace) " +
                "WHERE ns.nspname = current_schema() " +
                "ORDER BY c.relname, con.conname";
            // Every constraint of tables in the current schema, ordered by table and name.
            db.ExecuteDataSet(commandText, dataSet, "ConstraintSet");

            // インデックスの一覧を取得する
            commandText = "SELECT tablename AS TableName, indexname AS IndexName " +
                "FROM pg_indexes WHERE schemaname = current_schema() AND indexname NOT IN (SELECT conname FROM pg_constraint) " +
                "ORDER BY tablename, indexname";
            // Indexes named like a constraint are excluded, so indexes backing primary or unique
            // keys appear only in ConstraintSet; ExistIndex uses the same filter.
            db.ExecuteDataSet(commandText, dataSet, "IndexSet");

            // Returns the DataSet holding all three tables.
            return dataSet;
        }

        /// <summary>
        /// 全外部参照を取得する
        /// </summary>
        /// <returns>外部参照一覧</returns>
        [MethodException(ExceptionVerbType.Select, Subject = "データベースリレーション")]
        [TransactionSupport(TransactionMode.Supported)]
        public override DataSet SelectAllForeignKeys()
        {
            // Receives a single "foreignKeysInfo" table.
            DataSet dataSet = new DataSet();

            // Fresh Database instance for the query.
            Database db = new Database();

            // 外部参照テーブルに設定された外部キー、参照テーブルの参照キー等を取得
            db.ExecuteDataSet("SELECT PT.table_name AS TargetTable, FK.unique_constraint_name AS TargetKey, " +
                "FT.table_name AS ReferenceTable, FK.constraint_name AS ReferenceKey " +
                "FROM information_schema.referential_constraints AS FK " +
                "INNER JOIN information_schema.table_constraints AS FT ON (FK.constraint_name = FT.constraint_name AND FK.constraint_schema = FT.constraint_schema) " +
                "INNER JOIN information_schema.table_constraints AS PT ON (FK.unique_constraint_name = PT.constraint_name AND FK.unique_constraint_schema = PT.constraint_schema) " +
                "WHERE FK.constraint_schema = current_schema()",
                dataSet, "foreignKeysInfo");

            // Returns the DataSet holding the foreign key rows.
            return dataSet;
        }

        /// <summary>
        /// テーブルの制約を削除する
        /// </summary>
        /// <param name="tableName">テーブル名</param>
        /// <param name="constraintName">制約名</param>
        [MethodException(ExceptionVerbType.DDLExecute, Subject = "テーブル制約の削除")]
        [TransactionSupport(TransactionMode.Supported)]
        public override void DropConstraint(string tableName, string constraintName)
        {
            // Issues the drop without any existence check or cache update; DropTableConstraint
            // adds both around this call.
            string commandText = string.Format("ALTER TABLE {0} DROP CONSTRAINT {1}", EscapeName(tableName), EscapeName(constraintName));

            // Fresh Database instance for this single command.
            Database db = new Database();
            // Runs the ALTER TABLE ... DROP CONSTRAINT statement.
            db.ExecuteCommand(commandText);
        }

        /// <summary>
        /// 指定したテーブルが存在するかどうか
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns>結果</returns>
        [MethodException(ExceptionVerbType.Select, Subject = "データベーステーブル")]
        [TransactionSupport(TransactionMode.Supported)]
        public override bool ExistTable(string tableName)
        {
            // キャッシュされたDBスキーマ情報を利用する
            DatabaseSchemaCache dbSchema = this.PeekSchemaCache();
            // The cache answers directly when active.
            if (dbSchema != null)
            {
                // Returns the cache's answer without a query.
                return dbSchema.ExistsTable(tableName);
            }

            // Counts pg_tables rows for the lowered name in the current schema.
            WhereQueryBuilder builder = new WhereQueryBuilder("SELECT COUNT(*) FROM pg_tables");
            builder.AppendQuery("WHERE schemaname = current_schema()");
            builder.AppendString("tablename", LowerName(tableName), 63);

            // Fresh Database instance for the count.
            Database db = new Database();

            // True only when the count is exactly 1.
            return (int)db.ExecuteScalar(builder.ToString(), builder.GetParameterArray()) == 1;
        }

        /// <summary>
        /// 指定したテーブルが存在するかどうか
        /// </summary>
        /// <param name="tableNames"></param>
        /// <returns>結果</returns>
        [MethodException(ExceptionVerbType.Select, Subject = "データベーステーブル")]
        [TransactionSupport(TransactionMode.Supported)]
        public override bool ExistTables(IEnumerable<string> tableNames)
        {
            // Checks that every listed table exists.
            DatabaseSchemaCache dbSchema = this.PeekSchemaCache();
            // With a cache, each name is tested in memory.
            if (dbSchema != null)
            {
                // All returns true for an empty name list.
                return tableNames.All(tableName => dbSchema.ExistsTable(tableName));
            }

            // Without a cache, one query counts the listed tables present in the current schema.
            WhereQueryBuilder builder = new WhereQueryBuilder("SELECT COUNT(*) FROM pg_tables WHERE schemaname = current_schema()");
            // Every name is lowered before it becomes a parameter.
            builder.AppendStringCollection("tablename", tableNames.Select(x => LowerName(x)).ToList(), 63);

            // Fresh Database instance for the count.
            Database db = new Database();
            // All tables exist when the count equals the number of names given, e.g. 3 found for 3
            // names gives true.
            return (int)db.ExecuteScalar(builder.ToString(), builder.GetParameterArray()) == tableNames.Count();
        }

        /// <summary>
        /// 全スキーマから指定したテーブルが属しているスキーマ名を取得する
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="databases"></param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Select, Subject = "データベーステーブル")]
        [TransactionSupport(TransactionMode.Supported)]
        public override List<string> ExistTableInDatabases(string tableName, List<string> databases)
        {
            // Filled with the caller's spellings of the schemas that contain the table.
            List<string> existing = new List<string>();

            // Searches all schemas, not just the current one.
            WhereQueryBuilder builder = new WhereQueryBuilder("SELECT schemaname FROM pg_tables");
            // Table name and schema names are lowered before being passed as parameters.
            builder.AppendString("tablename", LowerName(tableName), 63);
            builder.AppendStringCollection("schemaname", databases.Select(x => LowerName(x)).ToList(), 63);

            // Fresh Database instance for the reader.
            Database db = new Database();
            // One row per matching schema.
            using (IDataReader reader = db.ExecuteReader(builder.ToString(), builder.GetParameterArray()))
            {
                while (reader.Read())
                {
                    // Schema name as stored in the catalog.
                    string schemaName = reader.FromDBString(0);

                    // 検索対象のスキーマ名を取得する(大文字小文字の区別を吸収)
                    string databaseName = databases.Find(x => string.Compare(x, schemaName, true) == 0);
                    // Names that match no entry in the caller's list are skipped.
                    if (!string.IsNullOrEmpty(databaseName))
                    {
                        // Added in the caller's original spelling.
                        existing.Add(databaseName);
                    }
                }
            }

            // Empty when no listed schema contains the table.
            return existing;
        }

        /// <summary>
        /// 指定したテーブルにデータが存在するかどうか
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="appId"></param>
        /// <returns>結果</returns>
        [MethodException(ExceptionVerbType.Select, Subject = "データベーステーブルデータ")]
        [TransactionSupport(TransactionMode.Supported)]
        public override bool ExistTableData(string tableName, string appId)
        {
            // Counts all rows, or only those of one AppId when appId is given.
            StringBuilder commandText = new StringBuilder();
            commandText.AppendFormat("SELECT COUNT(*) FROM {0}", EscapeName(tableName));
            // A null or empty appId counts every row of the table.
            if (!string.IsNullOrEmpty(appId))
            {
                // AppId is unquoted, so PostgreSQL folds it to appid; the value is embedded as an
                // escaped literal.
                commandText.AppendFormat(" WHERE AppId = '{0}'", EscapeLiteral(appId));
            }
            // Fresh Database instance for the count.
            Database db = new Database();
            // The count is cast directly to int.
            int rows = (int)db.ExecuteScalar(commandText.ToString());
            // Any row at all gives true.
            return 0 < rows;
        }

        /// <summary>
        /// 指定した:Constraint:Foreign Keyが存在するかどうか
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="constraintName"></param>
        /// <returns>結果</returns>
        [MethodException(ExceptionVerbType.Select, Subject = "テーブル制約")]
        [TransactionSupport(TransactionMode.Supported)]
        public override bool ExistConstraint(string tableName, string constraintName)
        {
            // キャッシュされたDBスキーマ情報を利用する
            DatabaseSchemaCache dbSchema = this.PeekSchemaCache();
            // The cache answers directly when active.
            if (dbSchema != null)
            {
                // Returns the cache's answer without a query.
                return dbSchema.ExistsConstraint(tableName, constraintName);
            }

            // Counts constraints with the given name on the named table in the current schema.
            WhereQueryBuilder builder = new WhereQueryBuilder("SELECT COUNT(*) FROM pg_constraint");
            builder.AppendQuery("WHERE conrelid IN");
            builder.AppendQuery("(");
            builder.AppendQuery("SELECT oid FROM pg_class");
            // Names are used as given; the callers in this class lower them before calling.
            builder.AppendString("relname", tableName, 63);
            builder.AppendQuery("AND relnamespace = (SELECT oid FROM pg_namespace WHERE nspname = current_schema())");
            builder.AppendQuery(")");
            builder.AppendString("conname", constraintName, 63);

            // Uses the inherited Db member instead of a new Database instance.
            IDatabase db = Db;

            // The count is cast directly to int.
            int count = (int)db.ExecuteScalar(builder.ToString(), builder.GetParameterArray());

            // Any match means the constraint exists.
            return 0 < count;
        }

        /// <summary>
        /// 指定したテーブルにインデックスが存在するかどうか
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="indexName"></param>
        /// <returns>結果</returns>
        [MethodException(ExceptionVerbType.Select, Subject = "テーブルインデックス")]
        [TransactionSupport(TransactionMode.Supported)]
        public override bool ExistIndex(string tableName, string indexName)
        {
            // キャッシュされたDBスキーマ情報を利用する
            DatabaseSchemaCache dbSchema = this.PeekSchemaCache();
            // The cache answers directly when active.
            if (dbSchema != null)
            {
                // Returns the cache's answer without a query.
                return dbSchema.ExistsIndex(tableName, indexName);
            }

            // Counts indexes with the given name on the given table in the current schema.
            WhereQueryBuilder builder = new WhereQueryBuilder("SELECT COUNT(*) FROM pg_indexes WHERE schemaname = current_schema()");
            // Table and index names are lowered before being passed as parameters.
            builder.AppendString("tablename", LowerName(tableName), 63);
            builder.AppendString("indexname", LowerName(indexName), 63);
            // Indexes named like a constraint are excluded, so key-backing indexes are not seen as
            // plain indexes.
            builder.AppendQuery(" AND indexname NOT IN (SELECT conname FROM pg_constraint)");

            // Uses the inherited Db member, as ExistConstraint does.
            IDatabase db = Db;

            // The count is cast directly to int.
            int count = (int)db.ExecuteScalar(builder.ToString(), builder.GetParameterArray());

            // Any match means the index exists.
            return 0 < count;
        }

        /// <summary>
        /// インデックスを再構築する
        /// </summary>
        /// <param name="tableName"></param>
        [MethodException(ExceptionVerbType.Execute, Subject = "テーブルインデックスの再構築")]
        [TransactionSupport(TransactionMode.Supported)]
        public override void ReindexTable(string tableName)
        {
            // REINDEX rebuilds every index of the table.
            StringBuilder commandText = new StringBuilder();
            commandText.AppendFormat("REINDEX TABLE {0}", EscapeName(tableName));

            // Fresh Database instance for this single command.
            Database db = new Database();
            // Runs the REINDEX statement.
            db.ExecuteCommand(commandText.ToString());
        }

        /// <summary>
        /// テーブルの統計情報を更新する
        /// </summary>
        /// <param name="tableName"></param>
        [MethodException(ExceptionVerbType.Execute, Subject = "テーブル統計情報の更新")]
        [TransactionSupport(TransactionMode.Supported)]
        public override void UpdateStatistics(string tableName)
        {
            // ANALYZE refreshes the planner statistics for the table.
            StringBuilder commandText = new StringBuilder();
            commandText.AppendFormat("ANALYZE {0}", EscapeName(tableName));

            // Fresh Database instance for this single command.
            Database db = new Database();
            // Runs the ANALYZE statement.
            db.ExecuteCommand(commandText.ToString());
        }

        /// <summary>
        /// テーブルデータサイズを圧縮する
        /// </summary>
        /// <param name="tableName"></param>
        [MethodException(ExceptionVerbType.Execute, Subject = "テーブルデータサイズの圧縮")]
        [TransactionSupport(TransactionMode.Supported)]
        public override void ShrinkTable(string tableName)
        {
            // VACUUM FULL rewrites the table to reclaim space, holding an exclusive lock
            // meanwhile; PostgreSQL rejects VACUUM inside a transaction block.
            StringBuilder commandText = new StringBuilder();
            commandText.AppendFormat("VACUUM FULL {0}", EscapeName(tableName));

            // Fresh Database instance for this single command.
            Database db = new Database();
            // Runs the VACUUM FULL statement.
            db.ExecuteCommand(commandText.ToString());
        }

        /// <summary>
        /// トランザクションログファイルサイズを圧縮する
        /// </summary>
        [MethodException(ExceptionVerbType.Execute, Subject = "トランザクションログの圧縮")]
        [TransactionSupport(TransactionMode.Supported)]
        public override void ShrinkTransactionLog()
        {
            // 未サポート
            // PostgreSQLは自動でトランザクションログを管理する
        }

        /// <summary>
        /// データベースサイズを取得する
        /// </summary>
        [MethodException(ExceptionVerbType.Select, Subject = "データベースサイズ")]
        [TransactionSupport(TransactionMode.Supported)]
        public override long CalculateDbSize()
        {
            // Sizes the current schema by summing pg_total_relation_size over its tables.
            Database db = new Database();

            // relid of each table in the current schema as listed by pg_stat_all_tables.
            string commandText = "SELECT relid FROM pg_stat_all_tables WHERE schemaname = current_schema()";

            // Stays 0 when the schema has no tables or the sum comes back null.
            long size = 0;
            // OIDs are collected first so the reader is closed before the second query.
            List<int> oids = new List<int>();

            using (IDataReader reader = db.ExecuteReader(commandText))
            {
                while (reader.Read())
                {
                    // Each OID is read as a 32-bit integer.
                    oids.Add(reader.GetInt32(0));
                }
            }

            // With no tables no size query is sent and 0 is returned.
            if (0 < oids.Count)
            {
                // One size expression per table.
                List<string> sizePhrases = new List<string>();

                foreach (int oid in oids)
                {
                    //PostgreSQLのpg_total_relation_size関数は表のすべてのインデックスと TOAST データを含む合計のディスク領域を返すため、これを利用する
                    sizePhrases.Add(string.Format("CAST(pg_total_relation_size({0}) AS bigint)", oid));
                }

                // Example: OIDs 100 and 200 give SELECT CAST(pg_total_relation_size(100) AS
                // bigint) + CAST(pg_total_relation_size(200) AS bigint).
                string expression = "SELECT " + string.Join(" + ", sizePhrases.ToArray());

                // One round trip returns the combined size in bytes.
                object result = db.ExecuteScalar(expression);

                // A null result leaves the size at 0.
                if (result != null && result != DBNull.Value)
                {
                    // The bigint casts make the result castable to long.
                    size = (long)result;
                }
            }

            // Total bytes for the current schema's tables.
            return size;
        }

        /// <summary>
        /// データベース合計サイズを取得する
        /// </summary>
        [MethodException(ExceptionVerbType.Select, Subject = "データベース合計サイズ")]
        [TransactionSupport(TransactionMode.Supported)]
        public override long CalculateTotalDbSize()
        {
            // Sums recorded sizes from a usage table instead of measuring relations.
            Database db = new Database();

            // Returned unchanged when the usage table is missing or holds no matching rows.
            long totalSize = 0L;

            // PCAOP.STORAGEUSAGEテーブルが存在するか
            string query = @"SELECT COUNT(*) FROM pg_tables WHERE schemaname = 'pcaop' AND tablename = 'storageusage'";
            // 0 is returned early when the usage table does not exist in its schema.
            if ((int)db.ExecuteScalar(query) == 0)
            {
                // No usage table, so the total stays 0.
                return totalSize;
            }

            // ILIKE matches case-insensitively; the table name is unqualified, so it resolves
            // through the session's search path.
            query = @"SELECT SUM(dbsize) FROM storageusage WHERE DataAreaName ILIKE 'P20V01%' OR DataAreaName ILIKE 'P10V01%' OR DataAreaName ILIKE 'PCATLM%' OR DataAreaName ILIKE 'P20TLM%' OR DataAreaName ILIKE 'PHO%' OR DataAreaName ILIKE 'PSHO%' OR DataAreaName ILIKE 'PCAOP' OR DataAreaName ILIKE 'PCAUPDATER' ";

            // SUM over no matching rows yields null.
            object totalSizeObj = db.ExecuteScalar(query);

            // null or DBNull leaves the total at 0.
            if (totalSizeObj != null && totalSizeObj != DBNull.Value)
            {
                // Convert.ToInt64 accepts whatever numeric type SUM returns.
                totalSize = Convert.ToInt64(totalSizeObj);
            }

            // Combined recorded size of the matching data areas.
            return totalSize;
        }

        /// <summary>
        /// データベースサイズを取得する
        /// 当メソッドと対象のユーザーリストとの比較により、データベースが存在しない場合に
        /// データベースが存在しない旨の例外を発生させる。
        /// このメソッドの「return」文の上で例外が発生しないようにしてほしい
        /// </summary>
        /// <param name="beUserDataList">ユーザーデータリスト [IN][OUT]</param>
        /// <param name="explicitDataArea">明示的な名称をのデータ領域があるか</param>
        [MethodException(ExceptionVerbType.Select, Subject = "データベースサイズ一覧")]
        [TransactionSupport(TransactionMode.Supported)]
        public override void CalculateDbSizeList(List<BECommonUserDataSize> beUserDataList, bool explicitDataArea)
        {
            // Fills Size on matching entries of beUserDataList in place; entries without a result
            // row keep their previous Size.
            Database db = new Database();
            // Stays null until one of the two branches builds the parameters.
            IDbDataParameter[] parameters = null;

            // Becomes the subquery that selects the schema OIDs to measure.
            string query = "SELECT oid FROM pg_namespace";

            // 取得したスキーマ名を判定し、合計サイズ取得SQLを作成する
            List<string> names = beUserDataList.Select(x => x.DatabaseName.Replace("\"", string.Empty)).ToList();
            // Names beginning "PCATLM", or "P", two digits and "TLM", form one group and keep
            // their case.
            IEnumerable<string> tlmNames = names.Where(x => x.StartsWith("PCATLM") || Regex.IsMatch(x, @"^P[0-9][0-9]TLM"));
            // All other names form the second group and are lowered to match their folded schema
            // names.
            IEnumerable<string> tormetoNames = names.Except(tlmNames).Select(x => x.ToLower());

            // Chooses between exact schema names and name patterns.
            if (explicitDataArea)
            {
                // 明示的とき(拡張情報には明示名が記録される)
                WhereQueryBuilder builder = new WhereQueryBuilder(query);
                // Explicit mode matches the exact names of both groups.
                List<string> allNames = tormetoNames.Concat(tlmNames).ToList();
                // The names go in as parameters on nspname.
                builder.AppendStringCollection("nspname", allNames, 63);
                // The builder's SQL replaces the plain query.
                query = builder.ToString();
                // Parameters matching the SQL just built.
                parameters = builder.GetParameterArray();
            }
            else
            {
                // 暗黙的なとき(PCAテーブルとTLMテーブルが存在することで区別できる)
                query += " WHERE nspname ~ @nspname";
                // Pattern replacing the trailing four digits of names in the second group.
                string tormetoReplace = @"[0-9]{4}";
                string tormetoNamePattern = tormetoReplace + "$";
                // Example: "abc0001" becomes "abc[0-9]{4}", matching abc0002 and other numbered
                // siblings; Distinct removes repeats.
                IEnumerable<string> tormetoPatterns = tormetoNames.Select(x => Regex.Replace(x, tormetoNamePattern, tormetoReplace)).Distinct();
                // Pattern replacing the trailing eight digits of names in the first group.
                string tlmReplace = @"[0-9]{8}";
                string tlmNamePattern = tlmReplace + "$";
                // Example: "P11TLM00000001" becomes "P11TLM[0-9]{8}".
                IEnumerable<string> tlmPatterns = tlmNames.Select(x => Regex.Replace(x, tlmNamePattern, tlmReplace)).Distinct();
                IEnumerable<string> concatPatterns = tormetoPatterns.Concat(tlmPatterns);
                // The patterns are joined as alternatives, e.g. "abc[0-9]{4}|P11TLM[0-9]{8}".
                string pattern = string.Join("|", concatPatterns.ToArray());

                // The parameter size is at least 1024 and grows to the pattern length.
                parameters = new IDbDataParameter[] { DatabaseFactory.CreateParameter("@nspname", DbType.String, Math.Max(pattern.Length, 1024), pattern) };
            }

            // 表のみをカウント対象とし、所有者がPCAUSERであること
            string innerQuery = "SELECT relnamespace, relname, pg_total_relation_size(oid) AS datasize "
                + "FROM pg_class WHERE relnamespace IN (" + query + ") "
                + " AND ((relkind = 'r') "
                + "AND (relowner IN (SELECT oid FROM pg_roles WHERE (rolname = 'pcauser')))) ";

            // Sizes are summed per schema name and ordered by name.
            string allQuery = "SELECT P1.nspname, SUM(P2.datasize) AS totalsize "
                + "FROM pg_namespace AS P1 "
                + "RIGHT JOIN (" + innerQuery + ") AS P2 "
                + "ON P1.oid = P2.relnamespace "
                + "GROUP BY P1.nspname "
                + "ORDER BY P1.nspname ASC";

            // データベースからクエリを実行して各データベースからデータを取得する
            using (IDataReader reader = db.ExecuteReader(allQuery, parameters))
            {
                // One row per schema with its total size.
                while (reader.Read())
                {
                    // Schema name of this row.
                    string databaseName = reader.GetString(0);
                    // Matched ignoring case and double quotes, so "ABC0001" in the list receives
                    // the size of schema abc0001.
                    BECommonUserDataSize beData = beUserDataList.FirstOrDefault(x => string.Compare(x.DatabaseName.Replace("\"", string.Empty), databaseName, true) == 0);

                    // Rows for schemas not in the list are skipped.
                    if (beData != null)
                    {
                        // Total size in bytes for the matched entry.
                        beData.Size = reader.GetInt64(1);
                    }
                }
            }
        }
        #endregion データベーステーブルの管理

        // ==============================
        // データベーススクリプトの管理
        // ==============================

        #region データベーススクリプトの管理

        private static Regex s_GetDatePattern = new Regex(@"getdate\(\)", RegexOptions.IgnoreCase);

        /// <summary>
        /// SQLコマンドを実行し、処理件数を取得する
        /// </summary>
        /// <param name="script">SQL文字列</param>
        /// <returns>処理件数</returns>
        [MethodException(ExceptionVerbType.Execute, Subject = "スクリプトコマンド")]
        [TransactionSupport(TransactionMode.Supported)]
        public override int ExecuteScript(string script)
        {
            // PostgreSQLに互換性がないSQLコマンドを置換する
            if (s_GetDatePattern.IsMatch(script))
                script = s_GetDatePattern.Replace(script, eval => DatabaseFactory.GetCurrentTimestamp());

            // By now each getdate() call, in any case, has been replaced with the text from
            // DatabaseFactory.GetCurrentTimestamp; the script runs as one command and its
            // affected-row count is returned.
            return (new Database()).ExecuteCommand(script);
        }
        #endregion

        /// <summary>
        /// データベースのオブジェクト名を変更する。
        /// 大文字小文字を区別する名称は、キーが重複してしまう場合があるため、必ずダブルクォートで囲む。
        /// </summary>
        /// <param name="dbObject">名称</param>
        protected static string EscapeName(string dbObject)
        {
            // Wraps the name in double quotes through DbTableKey.EscapeName, with the last
            // argument set to true.
            return DbTableKey.EscapeName(dbObject, "\"", "\"", true);
        }

        /// <summary>
        /// SQLの文字列リテラルに埋め込む値の単一引用符をエスケープする
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>エスケープした値</returns>
        private static string EscapeLiteral(string value)
        {
            // null is passed through, so String.Format writes it as empty text.
            if (value == null)
            {
                return null;
            }

            // Doubles single quotes so the value stays inside a SQL string literal, e.g. it's
            // becomes it''s.
            return value.Replace("'", "''");
        }

        /// <summary>
        /// 指定したデータベースオブジェクトの名種から、空白を含まない場合に
        /// 必ず小文字にしたデータベースオブジェクトを返却する
        /// </summary>
        /// <param name="dbObject">データベースオブジェクトの名称</param>
        /// <returns>小文字にしたデータベースオブジェクト</returns>
        protected static string LowerName(string dbObject)
        {
            // 一時的な処理。DB側のバグで、固定長リラショナルのインデックスがマッチしないものの修正
            if (dbObject.Contains(" "))
            {
                // 固定長リレーション用切り替え
                return dbObject;
            }

            // Lowering matches how PostgreSQL stores unquoted identifiers; a null name throws at
            // the Contains call above.
            return dbObject.ToLower();
        }

        /// <summary>
        /// アプリケーションのデータベースにおける処理スコープ
        /// </summary>
        /// <remarks>
        /// PostgreSQLの場合、処理対象のデータベースが基点(CurrentDatabase)になるか、
        /// アプリケーションのデータベースでそのテーブルが属しているスキーマから
        /// 検索していかないと、ユーザが対象とするデータベースが見つからない
        /// </remarks>
        private struct ApplicationDatabaseScope : IDisposable
        {
            /// <summary>
            /// Call context taken when the scope starts and switched back on Dispose.
            /// </summary>
            BPContext m_bpContext;
            /// <summary>
            /// Used only to ask for the current database name.
            /// </summary>
            Database m_db;
            /// <summary>
            /// Records whether the constructor switched the context, so Dispose reverts only its
            /// own change.
            /// </summary>
            bool m_changed;

            /// <summary>
            /// Use with using so Dispose runs even when the wrapped command throws.
            /// </summary>
            public ApplicationDatabaseScope(Database db)
            {
                // Read once from the call context so the same context is restored later.
                m_bpContext = CallContextAccessor.GetBPContext();
                m_db = db;
                // Stays false when the connection is already on the application database.
                m_changed = false;

                // CurrentDatabaseがPostgreSQLのデータベースの場合はアプリケーションのデータベースに変更する
                string tormetoDbName = DatabaseSession.ApplicationDatabase.PostgreSQL;
                // The switch happens only when current_database() differs from the application
                // database name.
                if ((string)m_db.ExecuteScalar("SELECT current_database()") != tormetoDbName)
                {
                    // スキーマ移行前の状態を保持する
                    m_bpContext.ChangeDatabase("public");
                    // Marks that Dispose must call ChangeBackDatabase.
                    m_changed = true;
                }
            }

            /// <summary>
            /// Undoes the constructor's switch, and does nothing when no switch took place.
            /// </summary>
            public void Dispose()
            {
                // Reverts only a switch made by this scope.
                if (m_changed)
                {
                    // スキーマを戻す
                    m_bpContext.ChangeBackDatabase();
                }
            }
        }
    }
}
