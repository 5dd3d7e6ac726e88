/*
 * Adapts the framework's provider-neutral database interface to SQL Server through
 * System.Data.SqlClient: it creates connections, data adapters, parameters and bulk copies, and
 * returns T-SQL fragments for lock hints, TOP, ordering, casts, escaping and connection strings.
 * DbType values are translated to SqlDbType by ToSqlDbType, which parameter creation and
 * GetDbTypeName both use; ToDbType maps the other way. Driver errors are sorted by
 * SqlException.Number: IsConstraintException returns true for exactly the numbers
 * CreateConstraintException maps, and for connection-loss numbers CreateConstraintException also
 * flags the database session unavailable. The PostgreSQL-named members return empty strings here.
 * SqlConnectionTool is a separate singleton that builds a short-timeout connection string from its
 * base-class settings to open or test a connection.
 */
using System;
using System.Data;
using System.Data.Common;

namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// SQL Client用のファクトリクラスです．
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal class SqlClientFactory : IDataProviderFactory
    {
        // for Sql Server
        private const int DuplicateKeyConstraintNumber = 2627;
        private const int UniqueIndexViolationNumber = 2601;
        private const int ReferenceConstraintNumber = 547;
        private const int PasswordPolicyConstraintNumber = 15118;
        private const int DatabaseAuthorityNumber = 15247;
        private const int DatabaseCantDropNumber = 3702;
        private const int DeadlockDetectedNumber = 1205;

        /// <summary>
        /// Error numbers treated as loss of the server connection; both IsConstraintException and
        /// CreateConstraintException check this list before their switch, so these numbers take
        /// priority over the named constants above.
        /// </summary>
        private static readonly int[] SessionNotAvailableNumbers = new int[] {
            -1, -2, 2, 53, 64, 233, 11001, 10053, 10054, 10060, 10061, 17142 };

        public IDbConnection CreateConnection(string connectionString)
        {
            return new System.Data.SqlClient.SqlConnection(connectionString);
        }

        public DbDataAdapter CreateDataAdapter(string commandText, string connectionString)
        {
            return new System.Data.SqlClient.SqlDataAdapter(commandText, connectionString);
        }

        public DbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            // The command must be a SqlCommand; the direct cast throws InvalidCastException for
            // any other IDbCommand.
            return new System.Data.SqlClient.SqlDataAdapter((System.Data.SqlClient.SqlCommand)command);
        }
        public IDbDataParameter CreatePreparedParameter(string parameterName, DbType dbType)
        {
            // The type goes through ToSqlDbType, so a DbType it does not list becomes
            // SqlDbType.Int.
            return new System.Data.SqlClient.SqlParameter(parameterName, ToSqlDbType(dbType));
        }
        public IDbDataParameter CreatePreparedParameter(string parameterName, DbType dbType, int size)
        {
            return new System.Data.SqlClient.SqlParameter(parameterName, ToSqlDbType(dbType), size);
        }
        public IDbDataParameter CreateParameter(string parameterName, object value)
        {
            // No type is given here, so SqlParameter infers its type from the converted value.
            object primitiveValue = DatabaseFactory.ToPrimitiveValue(value);
            return new System.Data.SqlClient.SqlParameter(parameterName, primitiveValue);
        }
        public IDbDataParameter CreateParameter(string parameterName, DbType dbType, object value)
        {
            // Size 0 is passed through to the full overload.
            return CreateParameter(parameterName, dbType, 0, value);
        }
        public IDbDataParameter CreateParameter(
            string parameterName, DbType dbType, int size, object value)
        {
            System.Data.SqlClient.SqlParameter parameter
                = new System.Data.SqlClient.SqlParameter(parameterName, ToSqlDbType(dbType), size);
            // A null value becomes DBNull.Value so the parameter sends SQL NULL; other values are
            // first converted by DatabaseFactory.ToPrimitiveValue.
            parameter.Value = (value == null) ? DBNull.Value : DatabaseFactory.ToPrimitiveValue(value);
            return parameter;
        }
        public IDbDataParameter CreateParameter(string parameterName, DbType dbType, int size,
                                      ParameterDirection direction, bool isNullable, byte precision,
                                      byte scale, string sourceColumn, DataRowVersion sourceVersion, object value)
        {
            object primitiveValue = DatabaseFactory.ToPrimitiveValue(value);
            return new System.Data.SqlClient.SqlParameter(parameterName, ToSqlDbType(dbType), size, direction,
                isNullable, precision, scale, sourceColumn, sourceVersion, primitiveValue);
        }
        public IDbBulkCopy CreateBulkCopy(IDbConnection connection)
        {
            // Same cast rule as the adapter overload: the connection must be a SqlConnection.
            return new SqlBulkCopy((System.Data.SqlClient.SqlConnection)connection);
        }
        /// <summary>
        /// SQL ServerのテーブルヒントSQL文字列を取得します。
        /// </summary>
        /// <param name="lockHint"></param>
        /// <returns></returns>
        public string GetLockHintForSqlServer(QueryLockHint lockHint)
        {
            // Hints not listed in the switch leave the empty string, so nothing is inserted; for
            // example ForUpdateRowExactly yields "WITH (ROWLOCK, UPDLOCK)".
            string lockHintString = string.Empty;
            switch (lockHint)
            {
                case QueryLockHint.ForUpdate:
                    lockHintString = "WITH (UPDLOCK)";
                    break;
                case QueryLockHint.ForUpdateRowExactly:
                    lockHintString = "WITH (ROWLOCK, UPDLOCK)";
                    break;
                case QueryLockHint.TableExclusive:
                    lockHintString = "WITH (TABLOCKX)";
                    break;
            }
            return lockHintString;
        }
        /// <summary>
        /// PostgreSQLのテーブルヒントSQL文字列を取得します。
        /// </summary>
        /// <param name="lockHint"></param>
        /// <returns></returns>
        public string GetLockHintForPostgeSql(QueryLockHint lockHint)
        {
            // Returns an empty string for every hint in both overloads, so no hint is emitted for
            // this provider.
            return string.Empty;
        }
        public string GetLockHintForPostgeSql(QueryLockHint lockHint, params string[] tableNames)
        {
            return string.Empty;
        }
#region GetTop
        public string GetTopForSqlServer(int count)
        {
            // For example, count 10 gives "TOP 10"; the value is not range-checked.
            return string.Format("TOP {0}", count);
        }
        public string GetTopForPostgeSql(int count)
        {
            return string.Empty;
        }
#endregion

        public string GetOrderbyColumn(string columnName, bool ascending)
        {
            return GetOrderbyColumn(columnName, ascending, false);
        }
        public string GetOrderbyColumn(string columnName, bool ascending, bool byCache)
        {
            // Descending appends " DESC", so ("Name", false) gives "Name DESC"; ascending returns
            // the name unchanged with no ASC keyword.
            if (!ascending) {
                return string.Format("{0} DESC", columnName);
            }
            else {
                return columnName;
            }
        }
        /// <summary>
        /// SQLServerのスキーマ可能リソース名の区切り文字を取得します。
        /// </summary>
        /// <returns></returns>
        public string GetSchemaDot()
        {
            // Written between a database name and an object name, two dots leave the schema part
            // empty, so the default schema is used.
            return "..";
        }

        public bool IsAsyncSupport(IDbCommand cmd)
        {
            // True only for SqlCommand instances; a null or other provider's command gives false.
            return cmd as System.Data.SqlClient.SqlCommand != null;
        }

        public string EscapeString(string value)
        {
            // Doubles each single quote for use inside a quoted T-SQL literal, e.g. O'Brien
            // becomes O''Brien; value must not be null.
            return value.Replace("'", "''");
        }

        public string EscapeLikeString(string value)
        {
            return StringTool.ToSafeSqlServerLikeValue(value);
        }

        public string GetSchemaForNewId()
        {
            return string.Empty;
        }

        public bool IsConstraintException(DbException dbException)
        {
            System.Data.SqlClient.SqlException sqlEx = dbException as System.Data.SqlClient.SqlException;
            if (sqlEx != null) {
                // IndexOf returns -1 when the number is absent, so any index of 0 or more is a
                // match.
                if (Array.IndexOf(SessionNotAvailableNumbers, sqlEx.Number) >= 0) {
                    return true;
                }
                // Deadlock is included here even though it is not a key or reference violation, so
                // callers also route it through CreateConstraintException.
                switch (sqlEx.Number)
                {
                    case ReferenceConstraintNumber:
                    case DeadlockDetectedNumber:
                    case UniqueIndexViolationNumber:
                    case DuplicateKeyConstraintNumber:
                    case DatabaseCantDropNumber:
                    case PasswordPolicyConstraintNumber:
                    case DatabaseAuthorityNumber:
                        return true;
                }
            }
            return false;
        }
        public TormetoException CreateConstraintException(DbException dbException)
        {
            System.Data.SqlClient.SqlException sqlEx = dbException as System.Data.SqlClient.SqlException;
            if (sqlEx == null) {
                // A non-SqlClient exception yields null rather than a framework exception.
                return null;
            }
            if (Array.IndexOf(SessionNotAvailableNumbers, sqlEx.Number) >= 0) {
                CallContextAccessor.GetBPContext();
                // The session is marked unavailable before the wrapping exception is returned, so
                // the state change happens even if the caller never throws it.
                DatabaseSession.SetUnavailable();
                return new TormetoSessionNotAvailableException("サーバーから切断されました。", dbException);
            }
            TormetoException tormetoEx = null;
            switch (sqlEx.Number)
            {
                case DuplicateKeyConstraintNumber:
                    // The key name for the message is extracted from the server's text by the
                    // Perse helpers below, which rely on its quoting.
                    tormetoEx = new DuplicateKeyConstraintException(PerseDuplicateKeyConstraintMessage(sqlEx.Message), dbException);
                    break;
                case UniqueIndexViolationNumber:
                    tormetoEx = new DuplicateKeyConstraintException(PerseUniqueIndexViolationMessage(sqlEx.Message), dbException);
                    break;
                case ReferenceConstraintNumber:
                    tormetoEx = new ReferenceConstraintException(PerseReferenceConstraintMessage(sqlEx.Message), dbException);
                    break;
                case PasswordPolicyConstraintNumber:
                    tormetoEx = new PasswordConstraintException(dbException);
                    break;
                case DatabaseAuthorityNumber:
                    tormetoEx = new DatabaseAuthorityException(dbException);
                    break;
                case DatabaseCantDropNumber:
                    tormetoEx = new DatabaseCantDropException(dbException);
                    break;
                case DeadlockDetectedNumber:
                    tormetoEx = new DeadlockException(dbException, true);
                    break;
                // Numbers outside the mapped set leave tormetoEx null, so the method returns null
                // for them.
                default:
                    break;
            }
            return tormetoEx;
        }
        public bool GetNativeErrorCode(DbException dbException, out int errorCode)
        {
            // errorCode is set to -1 first so the out parameter has a value when false is
            // returned.
            errorCode = -1;
            System.Data.SqlClient.SqlException sqlEx = dbException as System.Data.SqlClient.SqlException;
            if (sqlEx == null) {
                return false;
            }
            errorCode = sqlEx.Number;
            return true;
        }
        public string MakeConnectionString(string server, string userid, string password,
            string database, DatabaseCertifyType cert, int connectionTimeout, int commandTimeout,
            string appName, string customerIdentity)
        {
            System.Data.SqlClient.SqlConnectionStringBuilder connectionString
                = new System.Data.SqlClient.SqlConnectionStringBuilder();
            connectionString.DataSource = server;
            connectionString.InitialCatalog = database;
            connectionString.ApplicationName = appName;
            connectionString.ConnectTimeout = connectionTimeout;
            //{{15.1.1.8321 非同期処理対応
            connectionString.AsynchronousProcessing = true;
            //}}
            if (cert == DatabaseCertifyType.Integrated) {
                // Integrated security ignores userid and password entirely.
                connectionString.IntegratedSecurity = true;
            }
            else {
                connectionString.UserID = userid;
                connectionString.Password = password;
            }
            connectionString.SetTransparentNetworkIPResolution(false);
            return connectionString.ToString();
        }
        public void ClearAllPools()
        {
            System.Data.SqlClient.SqlConnection.ClearAllPools();
        }

        public void ClearPool(IDbConnection connection)
        {
            System.Data.SqlClient.SqlConnection con = connection as System.Data.SqlClient.SqlConnection;
            if (con != null) {
                // Only SqlConnection instances are cleared; any other connection, or null, is
                // ignored silently.
                System.Data.SqlClient.SqlConnection.ClearPool(con);
            }
        }

        public string GetLiteralColumn(object literal, DbType dbType, int size)
        {
            // Numeric literals are formatted with the invariant culture so the decimal separator
            // is always a dot; for example (12.5, Decimal, 0) gives "CAST(12.5 AS money)" because
            // GetDbTypeName maps Decimal to money.
            string value = string.Empty;
            switch (dbType)
            {
                case DbType.Currency:
                case DbType.Decimal:
                case DbType.Int16:
                case DbType.Int32:
                    value = string.Format("{0}", Convert.ToString(literal, System.Globalization.CultureInfo.InvariantCulture));
                    break;
                case DbType.String:
                case DbType.StringFixedLength:
                    // literal must be non-null here; ("O'Neil", String, 20) gives "CAST('O''Neil'
                    // AS nvarchar(20))".
                    value = string.Format("'{0}'", EscapeString(literal.ToString()));
                    break;
                default:
                    // Any other type returns an empty string without a CAST wrapper.
                    return string.Empty;
            }
            return string.Format("CAST({0} AS {1})", value, GetDbTypeName(dbType, size));
        }

        public string GetDbTypeName(DbType dbType, int size)
        {
            // The name is the SqlDbType enum name in lower case, e.g. Int16 gives "smallint" and
            // Currency gives "money".
            var name = string.Empty;
            var sizeName = string.Empty;
            switch (dbType)
            {
#region SQLServer
                case DbType.Currency:
                case DbType.Int16:
                case DbType.Int32:
                    name = ToSqlDbType(dbType).ToString().ToLower();
                    break;
                case DbType.Decimal:
                    // Decimal is deliberately rendered as money, not decimal, so its literal is
                    // cast to money.
                    name = ToSqlDbType(DbType.Currency).ToString().ToLower();
                    break;
                case DbType.String:
                case DbType.StringFixedLength:
                    name = ToSqlDbType(dbType).ToString().ToLower();
                    // String types get the size suffix: (String, 50) gives "nvarchar(50)", and
                    // size 0 gives "nvarchar(0)".
                    sizeName = string.Format("({0})", size.ToString());
                    break;
#endregion
                default: return string.Empty;
            }
            return string.Format("{0}{1}", name, sizeName);
        }

        public string GetCurrentTimestamp()
        {
            return "CURRENT_TIMESTAMP";
        }

        /// <summary>
        /// Does nothing for this provider.
        /// </summary>
        public void SetUnavailable()
        {
        }

        internal static System.Data.SqlDbType ToSqlDbType(DbType dbType)
        {
            // Int is the fallback: any DbType not listed below, such as DbType.Object or
            // DbType.Xml, maps to SqlDbType.Int.
            System.Data.SqlDbType sqlDbType = SqlDbType.Int;
            switch (dbType) {
                case DbType.String:
                    sqlDbType = SqlDbType.NVarChar;
                    break;
                case DbType.StringFixedLength:
                    sqlDbType = SqlDbType.NChar;
                    break;
                case DbType.AnsiString:
                    sqlDbType = SqlDbType.VarChar;
                    break;
                case DbType.AnsiStringFixedLength:
                    sqlDbType = SqlDbType.Char;
                    break;
                case DbType.Int16:
                    sqlDbType = SqlDbType.SmallInt;
                    break;
                case DbType.Int32:
                    sqlDbType = SqlDbType.Int;
                    break;
                case DbType.Int64:
                    sqlDbType = SqlDbType.BigInt;
                    break;
                case DbType.Byte:
                    sqlDbType = SqlDbType.TinyInt;
                    break;
                case DbType.Currency:
                    sqlDbType = SqlDbType.Money;
                    break;
                case DbType.Decimal:
                    sqlDbType = SqlDbType.Decimal;
                    break;
                case DbType.DateTime:
                    sqlDbType = SqlDbType.DateTime;
                    break;
                case DbType.Date:
                    sqlDbType = SqlDbType.Date;
                    break;
                case DbType.Time:
                    sqlDbType = SqlDbType.Time;
                    break;
                case DbType.Binary:
                    sqlDbType = SqlDbType.VarBinary;
                    break;
                case DbType.Guid:
                    sqlDbType = SqlDbType.UniqueIdentifier;
                    break;
                case DbType.Double:
                    sqlDbType = SqlDbType.Float;
                    break;
                case DbType.Single:
                    sqlDbType = SqlDbType.Real;
                    break;
                case DbType.Boolean:
                    sqlDbType = SqlDbType.Bit;
                    break;
                default:
                    break;
            }
            return sqlDbType;
        }

        internal static DbType ToDbType(System.Data.SqlDbType sqlDbType)
        {
            // Several SqlDbTypes collapse to one DbType (Text and VarChar to AnsiString; Binary,
            // VarBinary and Image to Binary), so a round trip through ToSqlDbType is not exact:
            // Image comes back as VarBinary; unlisted types fall back to Int32.
            DbType dbType = DbType.Int32;
            switch (sqlDbType) {
                case SqlDbType.NText:
                case SqlDbType.NVarChar:
                    dbType = DbType.String;
                    break;
                case SqlDbType.NChar:
                    dbType = DbType.StringFixedLength;
                    break;
                case SqlDbType.Text:
                case SqlDbType.VarChar:
                    dbType = DbType.AnsiString;
                    break;
                case SqlDbType.Char:
                    dbType = DbType.AnsiStringFixedLength;
                    break;
                case SqlDbType.SmallInt:
                    dbType = DbType.Int16;
                    break;
                case SqlDbType.Int:
                    dbType = DbType.Int32;
                    break;
                case SqlDbType.BigInt:
                    dbType = DbType.Int64;
                    break;
                case SqlDbType.TinyInt:
                    dbType = DbType.Byte;
                    break;
                case SqlDbType.Money:
                    dbType = DbType.Currency;
                    break;
                case SqlDbType.Decimal:
                    dbType = DbType.Decimal;
                    break;
                case SqlDbType.DateTime:
                    dbType = DbType.DateTime;
                    break;
                case SqlDbType.Date:
                    dbType = DbType.Date;
                    break;
                case SqlDbType.Time:
                    dbType = DbType.Time;
                    break;
                case SqlDbType.Binary:
                    dbType = DbType.Binary;
                    break;
                case SqlDbType.VarBinary:
                    dbType = DbType.Binary;
                    break;
                case SqlDbType.UniqueIdentifier:
                    dbType = DbType.Guid;
                    break;
                case SqlDbType.Image:
                    dbType = DbType.Binary;
                    break;
                case SqlDbType.Float:
                    dbType = DbType.Double;
                    break;
                case SqlDbType.Real:
                    dbType = DbType.Single;
                    break;
                case SqlDbType.Bit:
                    dbType = DbType.Boolean;
                    break;
                default:
                    break;
            }
            return dbType;
        }
#region エラーメッセージからキー名を抜き出す
        private static string PerseDuplicateKeyConstraintMessage(string message)
        {
            // Returns the text between the first two single quotes, e.g. "x 'PK_T' y" gives
            // "PK_T"; the message needs at least two single quotes or Substring receives an
            // invalid range and throws.
            int firstIndex = message.IndexOf('\'');
            int lastIndex = message.IndexOf('\'', firstIndex + 1);
            return message.Substring(firstIndex + 1, lastIndex - firstIndex - 1);
        }
        private static string PerseUniqueIndexViolationMessage(string message)
        {
            // The object name is quoted first, so the index name is taken from the second pair of quotes.
            int firstIndex = message.IndexOf('\'', message.IndexOf('\'', message.IndexOf('\'') + 1) + 1);
            // firstIndex is the third quote and lastIndex the fourth, so "a 'T' b 'IX_T' c" gives
            // "IX_T".
            int lastIndex = message.IndexOf('\'', firstIndex + 1);
            return message.Substring(firstIndex + 1, lastIndex - firstIndex - 1);
        }
        private static string PerseReferenceConstraintMessage(string message)
        {
            // Whichever quote character appears first in the message is used to delimit the name;
            // if neither appears, the single quote stays the default.
            char splitChar = '\'';
            int firstIndex = message.IndexOf('\'');
            int lastIndex = message.IndexOf('"');
            if (0 <= firstIndex && lastIndex == -1) {
                splitChar = '\'';

            }
            else if (firstIndex == -1 && 0 <= lastIndex) {
                splitChar = '"';
            }
            else if (0 <= firstIndex && 0 <= lastIndex) {
                // For example "x \"FK_A\" y 'T'" has the double quote first, so "FK_A" is
                // returned.
                splitChar = (firstIndex < lastIndex) ? '\'' : '"';
            }

            firstIndex = message.IndexOf(splitChar);
            lastIndex = message.IndexOf(splitChar, firstIndex + 1);
            return message.Substring(firstIndex + 1, lastIndex - firstIndex - 1);
        }
#endregion
    }
    /// <summary>
    /// SQLServerへの接続を行うユーティリティです。
    /// </summary>
    public class SqlConnectionTool : DBConnectionTool
    {
        /// <summary>
        /// 内部でシングルトン値を保持しています
        /// </summary>
        private static SqlConnectionTool s_Singleton = new SqlConnectionTool();

        /// <summary>
        /// privateコンストクラタ
        /// </summary>
        private SqlConnectionTool() {
        }

        /// <summary>
        /// インスタンス取得プロパティ
        /// </summary>
        /// <value>唯一のイスタンス</value>
        public static SqlConnectionTool Instance {
            get {
                return s_Singleton;
            }
        }

        /// <summary>
        /// 接続文字列を取得／設定します。
        /// </summary>
        /// <value>The CN.</value>
        public override string CN {
            get {
                // Rebuilt on every read from the base-class Server, Database, Certification,
                // LoginName and Password values, so later changes to them take effect.
                System.Data.SqlClient.SqlConnectionStringBuilder connectionString
                    = new System.Data.SqlClient.SqlConnectionStringBuilder();
                connectionString.DataSource = Server;
                connectionString.InitialCatalog = Database;

                if (Certification) {
                    connectionString.IntegratedSecurity = true;
                }
                else {
                    connectionString.UserID = LoginName;
                    connectionString.Password = Password;
                }

                // A one-second timeout makes a failed connection attempt fail quickly, and Enlist
                // false keeps the connection out of any ambient transaction.
                connectionString.ConnectTimeout = 1;
                connectionString.Enlist = false;

                return connectionString.ToString();
            }
        }
        /// <summary>
        /// SQLServerサーバー名を設定します。
        /// </summary>
        /// <value>The SQL server.</value>
        public string SqlServer {
            get {
                return Server;
            }
            set {
                // Alias for the base-class Server property.
                Server = value;
            }
        }

        /// <summary>
        /// 接続を開く
        /// </summary>
        /// <returns></returns>
        public System.Data.SqlClient.SqlConnection Open()
        {
            // The connection is returned already open; the caller owns it and must close or
            // dispose it.
            System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(CN);
            con.Open();
            return con;
        }

        /// <summary>
        /// テストを行います
        /// </summary>
        /// <returns>実施結果</returns>
        public override string OpenTest()
        {
            // Returns an empty string on success and a message on failure; only SqlException and
            // ArgumentException are caught, so other exceptions propagate.
            System.Data.SqlClient.SqlConnection con = null;
            try {
                con = new System.Data.SqlClient.SqlConnection(CN);
                con.Open();
            }
            catch (System.Data.SqlClient.SqlException e) {
                // "{0}{0}" puts two line breaks between the fixed text and the driver's message.
                return String.Format("SQLServerへの接続に失敗しました。詳細な内容は以下のとおりです。{0}{0}{1}",
                    Environment.NewLine,
                    e.Message);
            }
            catch (ArgumentException e2) {
                return String.Format("SQLServerへの接続に失敗しました。接続文字列が正しくありません。{0}{0}{1}",
                    Environment.NewLine,
                    e2.Message);

            }
            finally {
                // The connection is closed and disposed in every case, including after a
                // successful open.
                if (con != null) {
                    con.Close();
                    con.Dispose();
                }
            }
            return string.Empty;
        }
    }
}
