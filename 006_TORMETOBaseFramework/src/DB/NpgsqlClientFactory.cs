/*
 * Supplies the Npgsql-specific pieces that the framework's database layer asks an
 * IDataProviderFactory for: connections, data adapters and parameters, SQL fragments such as lock
 * hints, LIMIT, null-aware ORDER BY and typed literal casts, connection strings, and pool
 * clearing. Server errors are classified by their SQLSTATE text: GetRawErrorCode extracts it,
 * IsSessionNotAvailable and IsDiskFullError test for a lost connection, and
 * CreateConstraintException turns the code into framework exceptions, marking the database session
 * unavailable on connection loss. ToNpgsqlDbType and ToDbType convert between DbType and
 * NpgsqlDbType and are shared with NpgRecovery, while SplitServerAndPort is shared with
 * PostgresConnectionTool. Currency is rewritten to Decimal in the parameter methods.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;
using TORMETO.Services;

namespace TORMETO.BaseFramework.DB {
    /// <summary>
    /// NpgSQL をサポートするデータプロバイダです。
    /// </summary>
    [DebuggerStepThroughAttribute]
    class NpgsqlClientFactory : IDataProviderFactory {
        /// <summary>
        /// Column type used for both Currency and Decimal: 19 digits in total with 4 after the
        /// point, so the largest magnitude stored is just under 10^15.
        /// </summary>
        public const string MoneyColumnDbType = "numeric (19, 4)";
        /// <summary>
        /// A generic internal error code; IsDiskFullError counts it as disk-full only when the
        /// message text also matches.
        /// </summary>
        private const string InternalDbErrorCode = "XX000";
        private const string DiskFullErrorMessage = "Disk quota exceeded";
        private const string DiskFullErrorCode = "53100";
        /// <summary>
        /// These three codes are compared as strings with GetRawErrorCode's result; any of them
        /// makes IsConstraintException true.
        /// </summary>
        protected const string DuplicateKeyConstraintCode = "23505";
        protected const string ReferenceConstraintCode = "23503";
        protected const string DeadlockDetectedCode = "40P01";
        // --------------------------------------------------
        //２．生成
        #region 生成系

        /// <summary>
        /// データベース接続オブジェクトを作成します。
        /// </summary>
        /// <param name="connectionString">接続文字列。</param>
        /// <returns>生成されたデータベース接続オブジェクト。</returns>
        public virtual IDbConnection CreateConnection(string connectionString) {
            return new NpgsqlConnection(connectionString);
        }
        /// <summary>
        /// データアダプタオブジェクトを作成します。
        /// </summary>
        /// <param name="commandText">コマンドテキスト。</param>
        /// <param name="connectionString">接続文字列。</param>
        /// <returns>生成されたデータアダプタオブジェクト。</returns>
        public virtual DbDataAdapter CreateDataAdapter(string commandText, string connectionString) {
            return new NpgsqlDataAdapter(commandText, connectionString);
        }
        /// <summary>
        /// SELECT の SQL コマンドを割り当てたデータアダプタオブジェクトを作成
        /// します。
        /// </summary>
        /// <param name="command">SELECT の SQL コマンド。</param>
        /// <returns>生成されたデータアダプタオブジェクト。</returns>
        public virtual DbDataAdapter CreateDataAdapter(IDbCommand command) {
            // A command from another provider becomes null through the as cast, so this overload
            // expects an NpgsqlCommand.
            return new NpgsqlDataAdapter(command as NpgsqlCommand);
        }
        /// <summary>
        /// SQL コマンドに指定するパラメータを生成します。
        /// </summary>
        /// <param name="parameterName">パラメータ名。</param>
        /// <param name="dbType">DBタイプ。</param>
        /// <returns>パラメータオブジェクト。</returns>
        public virtual IDbDataParameter CreatePreparedParameter(string parameterName, DbType dbType) {
            // 通貨型は未対応
            if (dbType == DbType.Currency) {
                // Currency is sent as Decimal, matching the numeric (19, 4) columns used for both.
                dbType = DbType.Decimal;
            }
            return new NpgsqlParameter(parameterName, dbType);
        }
        public virtual IDbDataParameter CreatePreparedParameter(string parameterName, DbType dbType, int size) {
            // 通貨型は未対応
            if (dbType == DbType.Currency) {
                dbType = DbType.Decimal;
            }
            return new NpgsqlParameter(parameterName, dbType, size);
        }
        /// <summary>
        /// ストアドプロシージャで使用するパラメータを生成します。
        /// </summary>
        /// <param name="parameterName">パラメータ名。</param>
        /// <param name="value">値</param>
        /// <returns>パラメータオブジェクト。</returns>
        public virtual IDbDataParameter CreateParameter(string parameterName, object value) {
            // With no DbType given, the parameter's type follows the value after
            // DatabaseFactory.ToPrimitiveValue converts it.
            object paramValue = DatabaseFactory.ToPrimitiveValue(value);
            return new NpgsqlParameter(parameterName, paramValue);
        }
        /// <summary>
        /// ストアドプロシージャで使用するパラメータを生成します。
        /// </summary>
        /// <param name="parameterName">パラメータ名。</param>
        /// <param name="dbType">DB タイプ。</param>
        /// <param name="value">値。</param>
        /// <returns>パラメータオブジェクト。</returns>
        public virtual IDbDataParameter CreateParameter(string parameterName, DbType dbType, object value) {
            // Delegates with size 0, so the null handling of the four-argument overload applies
            // here too.
            return CreateParameter(parameterName, dbType, 0, value);

        }

        /// <summary>
        /// ストアドプロシージャで使用するパラメータを生成します。
        /// </summary>
        /// <param name="parameterName">パラメータ名。</param>
        /// <param name="dbType">DB タイプ。</param>
        /// <param name="size">値のサイズ。</param>
        /// <param name="value">値。</param>
        /// <returns>パラメータオブジェクト。</returns>
        public virtual IDbDataParameter CreateParameter(string parameterName, DbType dbType, int size, object value) {
            // 通貨型は未対応
            if (dbType == DbType.Currency) {
                dbType = DbType.Decimal;
            }

            NpgsqlParameter npParameter = new NpgsqlParameter(parameterName, dbType, size);
            // A null value is stored as DBNull.Value, the ADO.NET form for SQL NULL; any other
            // value goes through ToPrimitiveValue first.
            npParameter.Value = (value == null) ? DBNull.Value : DatabaseFactory.ToPrimitiveValue(value);
            return npParameter;
        }

        /// <summary>
        /// Full overload for when direction, precision, scale and source column matter, such as
        /// data adapter updates.
        /// </summary>
        public virtual IDbDataParameter CreateParameter(string parameterName, DbType dbType, int size, ParameterDirection direction, bool isNullable, byte precision, byte scale, string sourceColumn, DataRowVersion sourceVersion, object value) {
            // 通貨型は未対応
            if (dbType == DbType.Currency) {
                dbType = DbType.Decimal;
            }

            object paramValue = DatabaseFactory.ToPrimitiveValue(value);
            return new NpgsqlParameter(parameterName, dbType, size, sourceColumn, direction, isNullable, precision, scale, sourceVersion, paramValue);
        }

        /// <summary>
        /// This provider offers no bulk copy object, so callers get null.
        /// </summary>
        public IDbBulkCopy CreateBulkCopy(IDbConnection connection) {
            return null;
        }

        #endregion

        //４．取得
        #region 排他制御、TOP、OrderbyColumn、EscapeString、EscapeLikeString\n

        #region 排他制御

        public virtual string GetLockHintForSqlServer(QueryLockHint lockHint) {
            // PostgreSQL has no SQL Server style table hints, so the SQL Server slot stays empty
            // for this provider.
            return string.Empty;
        }

        /// <summary>
        /// Without table names only row locks can be expressed; every other hint throws
        /// TormetoDBException.
        /// </summary>
        public virtual string GetLockHintForPostgeSql(QueryLockHint lockHint) {
            string sLockHint = string.Empty;
            switch (lockHint) {
                case QueryLockHint.ForUpdate:
                case QueryLockHint.ForUpdateRowExactly:
                    sLockHint = "FOR UPDATE";
                    break;
                default:
                    throw new TormetoDBException("指定したロックヒントの種類では必ずテーブル名を指定する必要があります。");
            }
            return sLockHint;
        }

        /// <summary>
        /// Null and empty names are skipped when joining, so ("a", "", "b") gives "a, b"; ForUpdate
        /// then yields "FOR UPDATE OF a, b", TableExclusive yields "LOCK a, b;" plus a line break
        /// so it forms its own statement, and any other hint yields an empty string.
        /// </summary>
        public virtual string GetLockHintForPostgeSql(QueryLockHint lockHint, params string[] tableNames) {
            string sLockHint = string.Empty;
            string sTableNames = string.Empty;

            if (0 < tableNames.Length) {
                bool flag = true;
                foreach (string sTableName in tableNames) {
                    if (!string.IsNullOrEmpty(sTableName)) {
                        if (!flag) {
                            sTableNames += ", ";
                        }
                        sTableNames += sTableName;
                        flag = false;
                    }
                }
            }

            switch (lockHint) {
                case QueryLockHint.ForUpdate:
                case QueryLockHint.ForUpdateRowExactly:
                    sLockHint = "FOR UPDATE";
                    // Without usable names the plain FOR UPDATE locks rows from every table in the
                    // query's FROM list.
                    if (!string.IsNullOrEmpty(sTableNames)) {
                        sLockHint += string.Format(" OF {0}", sTableNames);
                    }
                    break;

                case QueryLockHint.TableExclusive:
                    sLockHint += string.Format("LOCK {0};", sTableNames) + Environment.NewLine;
                    break;
            }
            return sLockHint;
        }

        #endregion

        #region Top

        /// <summary>
        /// 取得レコード数の制限句を取得します。
        /// </summary>
        /// <returns>取得レコード数の制限句。</returns>
        public virtual string GetTopForSqlServer(int count) {
            return string.Empty;
        }
        /// <summary>
        /// A count of 10 gives "LIMIT 10"; unlike SQL Server's TOP it goes at the end of the query,
        /// which is why the SQL Server form is empty.
        /// </summary>
        public virtual string GetTopForPostgeSql(int count) {
            return string.Format("LIMIT {0}", count);
        }

        #endregion

        #region OrderbyColumn

        /// <summary>
        /// OrderByで使う列名を取得します 
        /// </summary>
        public virtual string GetOrderbyColumn(string columnName, bool ascending) {
            return this.GetOrderbyColumn(columnName, ascending, false);
        }

        /// <summary>
        /// OrderByで使う列名を取得します 
        /// </summary>
        public virtual string GetOrderbyColumn(string columnName, bool ascending, bool byCache) {
            // The plain form is kept only when caching was requested and LocalDatabase reports no
            // cache behavior; any other behavior falls back to explicit null ordering.
            if (byCache && new LocalDatabase().CacheBehavior != LocalCacheBehavior.None) {
                byCache = false;
            }

            if (!byCache) {
                // Booleans sort false before true, so the leading (col IS NULL) key puts non-null
                // rows first when descending and (col IS NOT NULL) puts NULLs first when
                // ascending; Price ascending gives "(Price IS NOT NULL), Price".
                if (!ascending) {
                    // NULL値は末尾にソートするため
                    return string.Format("({0} IS NULL), {0} DESC", columnName);
                } else {
                    // NULL値は先頭にソートするため
                    return string.Format("({0} IS NOT NULL), {0}", columnName);
                }
            } else {
                // Here NULL placement is left to the database's default ordering.
                if (!ascending) {
                    return string.Format("{0} DESC", columnName);
                } else {
                    return columnName;
                }
            }
        }

        #endregion

        #region SchemaList 
        /// <summary>
        /// SQL中でスキーマ名を列挙する際に使用する記号を返却します。
        /// </summary>
        /// <returns>SQL中でスキーマを列挙する際に使用する記号</returns>
        public string GetSchemaDot() {
            // PostgreSQLは"."が定番
            return ".";
        }
        #endregion

        #region 非同期制御情報
        /// <summary>
        /// 非同期実行が可能であるかどうかを確認します。
        /// </summary>
        /// <param name="cmd">コマンド</param>
        /// <returns>非同期実行が可能なら true、可能でなければ false。</returns>
        public virtual bool IsAsyncSupport(IDbCommand cmd) {
            return false;
        }
        #endregion

        #region EscapeString\n
        /// <summary>
        /// Doubles single quotes for use inside a quoted literal, so O'Neil becomes O''Neil.
        /// </summary>
        public string EscapeString(string value) {
            return value.Replace("'", "''");
        }

        public string EscapeLikeString(string value) {
            return StringTool.ToSafePostgresLikeValue(value);
        }
        #endregion

        #endregion //取得-排他制御、TOP、OrderbyColumn、EscapeString、EscapeLikeString

        #region GetSchemaForNewId

        /// <summary>
        /// ID生成テーブルを格納しているスキーマ名を取得する。
        /// </summary>
        /// <returns>スキーマ名</returns>
        public string GetSchemaForNewId() {
            // The ID generation table is looked up in PostgreSQL's default schema.
            return "public";
        }
        #endregion GetSchemaForNewId

        /// <summary>
        /// データベース制約エラーの例外か確認します。
        /// </summary>
        /// <returns>データベース制約エラーの例外なら true、それ以外なら false を返却。</returns>
        public virtual bool IsConstraintException(DbException dbException) {
            // Non-Npgsql exceptions give a null code and so false; lost connections and disk-full
            // errors also count here, so callers handle them the same way as key, reference and
            // deadlock errors.
            string code = GetRawErrorCode(dbException);
            if (code != null) {
                String errorMes = dbException.Message;
                if (IsSessionNotAvailable(code, errorMes)) {
                    return true;
                }
                if (code == DuplicateKeyConstraintCode ||
                    code == ReferenceConstraintCode ||
                    code == DeadlockDetectedCode) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True for an exact match in SessionNotAvailableCodes or for a disk-full error, which is
        /// handled like a disconnect.
        /// </summary>
        private bool IsSessionNotAvailable(string errorCode, string errorMessage) {
            // 接続断に該当するエラーコード
            if (0 <= Array.IndexOf(SessionNotAvailableCodes, errorCode)) {
                return true;
            }
            // ストレージ使用量超過は、切断と同様の処理とする。
            if (IsDiskFullError(errorCode, errorMessage)) {
                return true;
            }
            return false;
        }

        private bool IsDiskFullError(string errorCode, string errorMessage) {
            // ストレージ制限超過
            if (errorCode == DiskFullErrorCode) {
                return true;
            }
            // Both sides are upper-cased, so the quota text is found regardless of case.
            if (errorCode == InternalDbErrorCode
                && errorMessage.ToUpper().Contains(DiskFullErrorMessage.ToUpper())) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// データベース制約エラーの例外を作成します。
        /// </summary>
        /// <returns>データベース制約エラーの例外。</returns>
        public virtual TormetoException CreateConstraintException(DbException dbException) {
            // 最上位例外の ErrorCode にネイティブコードが入ってくるので、内部的にはそれをパース
            string code = GetRawErrorCode(dbException);
            // Null for non-Npgsql exceptions and, through the default case below, for codes that
            // match nothing, so callers must check the result.
            if (code == null) {
                return null;
            }

            TormetoException tormetoException;
            String errorMes = dbException.Message;
            // Connection loss is tested before the constraint codes and also marks the shared
            // DatabaseSession unavailable, so this method changes state as well as building an
            // exception.
            if (IsSessionNotAvailable(code, errorMes)) {
                DatabaseSession.SetUnavailable();
                string exMessage = "サーバーから切断されました。";
                if (IsDiskFullError(code, errorMes)) {
                    exMessage = "ストレージ使用量超過のためサーバーから切断されました。";
                }
                return new TormetoSessionNotAvailableException(exMessage, dbException);
            }

            switch (code) {
                case DuplicateKeyConstraintCode:
                    // The constraint name is cut from the server message and normalized through
                    // ConstraintDictionary.
                    tormetoException = new DuplicateKeyConstraintException(PerseDuplicateKeyConstraintMessage(errorMes), dbException);
                    break;
                case ReferenceConstraintCode:
                    tormetoException = new ReferenceConstraintException(PerseReferenceConstraintMessage(errorMes), dbException);
                    break;
                case DeadlockDetectedCode:
                    tormetoException = new DeadlockException(dbException, false);
                    break;
                default:
                    tormetoException = null;
                    break;
            }
            return tormetoException;
        }

        /// <summary>
        /// 例外からエラーコードを文字列で取得します。
        /// </summary>
        /// <returns>エラーコード。Npgsql の例外でなければ null。</returns>
        protected virtual string GetRawErrorCode(DbException dbException) {
            // Only Npgsql exceptions carry a code here; anything else gives null.
            NpgsqlException ex = dbException as NpgsqlException;
            if (ex == null) {
                return null;
            }
            // Server errors carry their SQLSTATE; other Npgsql errors fall back to the ErrorCode
            // property as text.
            PostgresException pgEx = ex as PostgresException;
            if (pgEx != null) {
                // SqlState is the five-character SQLSTATE text, in the same form as the code
                // constants above.
                return pgEx.SqlState;
            }
            // Npgsql errors that are not server errors have no SQLSTATE, so their numeric
            // ErrorCode is turned into text.
            return ex.ErrorCode.ToString();
        }

        /// <summary>
        /// ダイアレクトで規定するネイティブエラーコードを取得します。
        /// </summary>
        /// <param name="dbException">DBException</param>
        /// <param name="errorCode">ネイティブエラーコード</param>
        /// <returns>取得できたら true</returns>
        public virtual bool GetNativeErrorCode(DbException dbException, out int errorCode) {
            errorCode = -1;
            string errorCodeString = GetRawErrorCode(dbException);
            if (errorCodeString == null) {
                return false;
            }
            // Purely numeric codes parse, so "23505" gives 23505 and true; codes with letters such
            // as 40P01 or XX000 fail, returning false with errorCode set to 0 by TryParse.
            return int.TryParse(errorCodeString, out errorCode);
        }

        /// <summary>
        /// The server string may carry a port after ':' or '\', split by SplitServerAndPort, and
        /// the user name is lowercased, so "Admin" connects as admin.
        /// </summary>
        public virtual string MakeConnectionString(string server, string userid, string password, string database, DatabaseCertifyType cert, int connectionTimeout, int commandTimeout, string appName, string customerIdentity) {
            ServerAndPort serverPort = SplitServerAndPort(server);
            NpgsqlConnectionStringBuilder builder = new NpgsqlConnectionStringBuilder {
                Host = serverPort.Server,
                Port = serverPort.Port,
                Username = userid.ToLower(),
                Password = password,
                Database = database,
                Timeout = connectionTimeout,
                CommandTimeout = commandTimeout
            };
            return builder.ToString();
        }

        /// <summary>
        /// コネクションプールをクリアします。
        /// </summary>
        public virtual void ClearAllPools() {
            // Empties the pools of every Npgsql connection string in the process.
            NpgsqlConnection.ClearAllPools();
        }
        /// <summary>
        /// コネクションプールをクリアします。
        /// </summary>
        public virtual void ClearPool(IDbConnection connection) {
            // Connections from other providers are left alone.
            NpgsqlConnection npconn = connection as NpgsqlConnection;
            if (npconn != null) {
                NpgsqlConnection.ClearPool(npconn);
            }
        }

        /// <summary>
        /// Splits "host:port" or "host\port", with a backslash taking precedence when both appear.
        /// Values apply only when the split gives exactly two parts, a non-empty host and a
        /// positive integer port: "db1:5433" gives db1 and 5433, while "db1:abc", ":5433" or
        /// "a:b:c" keep the whole string as host with the default port.
        /// </summary>
        public static ServerAndPort SplitServerAndPort(string server) {
            string sv = server;
            // 5432 is PostgreSQL's standard port, kept whenever no valid port is parsed.
            int port = 5432;
            Action<string, char> del = (string sv1, char sep1) => {
                var a = sv1.Split(sep1);
                if (a.Length == 2) {
                    string sv2 = a[0];
                    int p = 0;
                    int p2;
                    if (int.TryParse(a[1], out p2)) {
                        p = p2;
                    }
                    if (!string.IsNullOrEmpty(sv2) && 0 < p) {
                        sv = sv2;
                        port = p;
                    }
                }
            };
            if (sv.Contains('\\')) {
                del(sv, '\\');
            } else if (sv.Contains(':')) {
                del(sv, ':');
            }
            return new ServerAndPort {
                Port = port,
                Server = sv
            };
        }

        /// <summary>
        /// Numbers become bare invariant-culture text and strings become quoted escaped literals,
        /// then both are wrapped in a CAST so the expression has an explicit type: (12.5, Decimal)
        /// gives CAST(12.5 AS numeric (19, 4)) and ("O'K", String, 10) gives CAST('O''K' AS
        /// varchar(10)); unlisted types return an empty string.
        /// </summary>
        public virtual string GetLiteralColumn(object literal, DbType dbType, int size) {
            string value = string.Empty;
            switch (dbType) {
                case DbType.Currency:
                case DbType.Decimal:
                case DbType.Int16:
                case DbType.Int32:
                    // Numbers are written in the invariant culture, so the decimal separator is
                    // always a period.
                    value = string.Format("{0}", Convert.ToString(literal, CultureInfo.InvariantCulture));
                    break;
                case DbType.String:
                case DbType.StringFixedLength:
                    value = string.Format("'{0}'", EscapeString(literal.ToString()));
                    break;
                default:
                    return string.Empty;
            }
            return string.Format("CAST({0} AS {1})", value, GetDbTypeName(dbType, size));
        }

        /// <summary>
        /// String gives varchar and StringFixedLength char with the size appended, so size 10 gives
        /// varchar(10); Int16 and Int32 take the lowercased Npgsql name without a size, and
        /// unlisted types give an empty string.
        /// </summary>
        public virtual string GetDbTypeName(DbType dbType, int size) {
            string typeName = string.Empty;
            string lengthName = string.Empty;
            switch (dbType) {
                case DbType.Currency:
                case DbType.Decimal:
                    typeName = MoneyColumnDbType;
                    break;
                case DbType.Int16:
                case DbType.Int32:
                    typeName = ToNpgsqlDbType(dbType).ToString().ToLower();
                    break;
                case DbType.String:
                case DbType.StringFixedLength:
                    typeName = ToNpgsqlDbType(dbType).ToString().ToLower();
                    lengthName = string.Format("({0})", size.ToString());
                    break;
                default:
                    return string.Empty;
            }
            return string.Format("{0}{1}", typeName, lengthName);
        }

        /// <summary>
        /// データベースが返す現在のタイムスタンプ値を取得します。
        /// </summary>
        public virtual string GetCurrentTimestamp() {
            // Returns the start time of the current statement, so it changes between statements in
            // one transaction, unlike now(), which stays fixed for the whole transaction.
            return "statement_timestamp()";
        }

        /// <summary>
        /// Nothing to do for this provider; session state is set through DatabaseSession in
        /// CreateConstraintException.
        /// </summary>
        public virtual void SetUnavailable() {
        }

        #region CoreTransform

        /// <summary>
        /// DbType を PostgreSQL の NpgsqlDbType に変換します。
        /// </summary>
        internal static NpgsqlDbType ToNpgsqlDbType(DbType dbType) {
            // Types without a case, such as Object or DateTimeOffset, fall back to Integer; Guid
            // is stored as bytea, Byte widens to smallint, and the Ansi and Unicode string types
            // map alike.
            var type = NpgsqlDbType.Integer;
            switch (dbType) {
                case DbType.String:
                    type = NpgsqlDbType.Varchar;
                    break;
                case DbType.StringFixedLength:
                    type = NpgsqlDbType.Char;
                    break;
                case DbType.AnsiString:
                    type = NpgsqlDbType.Varchar;
                    break;
                case DbType.AnsiStringFixedLength:
                    type = NpgsqlDbType.Char;
                    break;
                case DbType.Int16:
                    type = NpgsqlDbType.Smallint;
                    break;
                case DbType.Int32:
                    type = NpgsqlDbType.Integer;
                    break;
                case DbType.Int64:
                    type = NpgsqlDbType.Bigint;
                    break;
                case DbType.Byte:
                    type = NpgsqlDbType.Smallint;
                    break;
                case DbType.Currency:
                case DbType.Decimal:
                    type = NpgsqlDbType.Numeric;
                    break;
                case DbType.DateTime:
                    type = NpgsqlDbType.Timestamp;
                    break;
                case DbType.Date:
                    type = NpgsqlDbType.Date;
                    break;
                case DbType.Time:
                    type = NpgsqlDbType.Time;
                    break;
                case DbType.Binary:
                    type = NpgsqlDbType.Bytea;
                    break;
                case DbType.Guid:
                    type = NpgsqlDbType.Bytea;
                    break;
                case DbType.Double:
                    type = NpgsqlDbType.Double;
                    break;
                case DbType.Single:
                    type = NpgsqlDbType.Real;
                    break;
                case DbType.Boolean:
                    type = NpgsqlDbType.Boolean;
                    break;
            }
            return type;
        }

        /// <summary>
        /// NpgsqlDbType を DbType に変換します。
        /// </summary>
        internal static DbType ToDbType(NpgsqlDbType npgsqlDbType) {
            // Not the exact inverse of ToNpgsqlDbType: Numeric and Money come back as Currency, so
            // Decimal round-trips to Currency, Text joins Varchar as String, and unlisted types
            // give Int32.
            var type = DbType.Int32;
            switch (npgsqlDbType) {
                case NpgsqlDbType.Text:
                case NpgsqlDbType.Varchar:
                    type = DbType.String;
                    break;
                case NpgsqlDbType.Char:
                    type = DbType.StringFixedLength;
                    break;
                case NpgsqlDbType.Smallint:
                    type = DbType.Int16;
                    break;
                case NpgsqlDbType.Integer:
                    type = DbType.Int32;
                    break;
                case NpgsqlDbType.Bigint:
                    type = DbType.Int64;
                    break;
                case NpgsqlDbType.Money:
                case NpgsqlDbType.Numeric:
                    type = DbType.Currency;
                    break;
                case NpgsqlDbType.Timestamp:
                    type = DbType.DateTime;
                    break;
                case NpgsqlDbType.Date:
                    type = DbType.Date;
                    break;
                case NpgsqlDbType.Time:
                    type = DbType.Time;
                    break;
                case NpgsqlDbType.Bytea:
                    type = DbType.Binary;
                    break;
                case NpgsqlDbType.Double:
                    type = DbType.Double;
                    break;
                case NpgsqlDbType.Real:
                    type = DbType.Single;
                    break;
                case NpgsqlDbType.Boolean:
                    type = DbType.Boolean;
                    break;
            }
            return type;
        }
        #endregion //CoreTransform

        /// <summary>
        /// Takes the quoted name after "violates unique constraint" with a non-greedy match,
        /// stopping at the first closing quote; a message that does not match passes an empty name
        /// to Normalize, and the pattern depends on the server's English wording.
        /// </summary>
        private static string PerseDuplicateKeyConstraintMessage(string message) {
            return ConstraintDictionary.Normalize(RegexDuplicateKeyConstraint.Match(message).Groups["name"].Value);
        }

        /// <summary>
        /// Same extraction for foreign key violation messages.
        /// </summary>
        private static string PerseReferenceConstraintMessage(string message) {
            return ConstraintDictionary.Normalize(RegexReferenceConstraint.Match(message).Groups["name"].Value);
        }

        /// <summary>
        /// SQLSTATE values treated as a lost connection; IsSessionNotAvailable compares against
        /// them by exact match.
        /// </summary>
        private static readonly string[] SessionNotAvailableCodes =
            new[] { "08000", "08003", "08006", "08001", "08004", "57P01", "57P02", "57P03" };

        private static readonly Regex RegexDuplicateKeyConstraint = new Regex("violates unique constraint \"(?<name>.*?)\"");
        private static readonly Regex RegexReferenceConstraint = new Regex("violates foreign key constraint \"(?<name>.*?)\"");

        /// <summary>
        /// サーバーとポートの情報
        /// </summary>
        public class ServerAndPort {
            /// <summary>
            /// ポート番号
            /// </summary>
            public int Port { get; set; }
            /// <summary>
            /// サーバー名
            /// </summary>
            public string Server { get; set; }
        }
    }
}
