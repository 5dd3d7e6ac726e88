/*
 * Implements the framework's data-provider factory for SQLite. It creates connections, data
 * adapters and parameters, builds file-based connection strings, maps SQLite result codes onto
 * framework exceptions, and returns the dialect fragments the framework asks each provider for.
 * Every error check goes through GetRawErrorCode, which yields Ok (zero) for anything that is not
 * a SQLiteException, so zero means "no SQLite code" in all three public error methods. The
 * parameter creators map Currency to Decimal and pass values through
 * DatabaseFactory.ToPrimitiveValue. Several dialect hooks return empty strings, and row limiting
 * uses a LIMIT clause.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;

namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// SQLite用データプロバイダです。このクラスのオブジェクトを使用するには、
    /// インテグレータプロバイダを経由して使用する必要があります。
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    class SqliteClientFactory : IDataProviderFactory
    {
        #region エラー処理
        /// <summary>
        /// Result codes treated as a lost session: a corrupt, missing or unopenable database file,
        /// or a changed schema. Both error methods test this list before they check for the
        /// Constraint code.
        /// </summary>
        private static readonly SQLiteErrorCode[] SessionNotAvailableCodes =
            {
                SQLiteErrorCode.Corrupt,
                SQLiteErrorCode.Schema,
                SQLiteErrorCode.NotFound,
                SQLiteErrorCode.CantOpen,
            };

        /// <summary>
        /// エラーがConstraintExceptionかどうか判定する。
        /// </summary>
        public bool IsConstraintException(DbException dbException)
        {
            // Returns true for the session codes as well as for Constraint. This means every code
            // for which CreateConstraintException builds an exception is also reported here, so
            // callers can pair the two calls.
            SQLiteErrorCode errorCode = GetRawErrorCode(dbException);
            if (errorCode != 0)
            {
                // セッション利用不可能な処理として扱う
                if (0 <= Array.IndexOf(SessionNotAvailableCodes, errorCode))
                    return true;

                if (errorCode == SQLiteErrorCode.Constraint)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// ConstraintExceptionを生成する。
        /// </summary>
        public TormetoException CreateConstraintException(DbException dbException)
        {
            SQLiteErrorCode errorCode = GetRawErrorCode(dbException);
            if (errorCode == 0)
                return null;

            // セッション利用不可能な処理として扱う
            if (0 <= Array.IndexOf(SessionNotAvailableCodes, errorCode))
            {
                DatabaseSession.SetUnavailable();
                // Marks the shared database session as unavailable before returning, so this call
                // has a side effect beyond building the exception.
                return new TormetoSessionNotAvailableException("サーバーから切断されました。", dbException);
            }

            TormetoException exception = null;
            // No constraint name is read from the exception, so every constraint error is reported
            // as a duplicate key named Unknown.
            string constraintName = "Unknown";

            if (errorCode == SQLiteErrorCode.Constraint)
            {
                exception = new DuplicateKeyConstraintException(constraintName, dbException);
            }
            // Stays null for any other non-zero code, such as Busy, so callers must handle a null
            // result.
            return exception;
        }

        /// <summary>
        /// 例外からエラーコードを取得する。
        /// </summary>
        private SQLiteErrorCode GetRawErrorCode(DbException dbException)
        {
            // Any exception that is not a SQLiteException, including null, maps to Ok, whose value
            // is zero.
            var exception = dbException as SQLiteException;
            if (exception == null)
                return SQLiteErrorCode.Ok;
            return exception.ResultCode;
        }

        /// <summary>
        /// 例外からエラーコードを取得する。
        /// </summary>
        public bool GetNativeErrorCode(DbException dbException, out int errorCode)
        {
            // errorCode stays -1 when false is returned. Otherwise it holds the numeric SQLite
            // result code.
            errorCode = -1;
            SQLiteErrorCode code = GetRawErrorCode(dbException);
            if (code == 0)
                return false;
            errorCode = (int)code;
            return true;
        }
        #endregion

        #region コネクション関連処理
        /// <summary>
        /// 指定した接続文字列用のSQLite用のコネクションを作成します。
        /// </summary>
        /// <param name="connectionString">接続文字列</param>
        public IDbConnection CreateConnection(string connectionString)
        {
            return new SQLiteConnection(connectionString);
        }

        /// <summary>
        /// 接続文字列を生成します。
        /// </summary>
        /// <param name="server">DB取得URL</param>
        /// <param name="userid">ユーザーID</param>
        /// <param name="password">パスワード</param>
        /// <param name="database">DB名</param>
        /// <param name="cert">認証方法</param>
        /// <param name="connectionTimeout">Connect時のタイムアウト時間</param>
        /// <returns></returns>
        public string MakeConnectionString(string server, string userid, string password, string database, DatabaseCertifyType cert, int connectionTimeout, int commandTimeout, string appName, string customerIdentity)
        {
            var ret = new SQLiteConnectionStringBuilder();

            // パスワードの長さの最大は40文字
            const int maxPasswordLength = 40;
            // A path to an existing file is reduced to its folder, so server may name either the
            // folder or a file inside it. For example, server data with database sales gives the
            // data source sales.db inside data, joined with the platform's separator.
            if (File.Exists(server))
                server = Path.GetDirectoryName(server);

            // password must not be null, because its length is read. Values longer than 40
            // characters keep only their first 40.
            if (maxPasswordLength < password.Length)
            {
                password = password.Substring(0, maxPasswordLength);
            }
            ret.DataSource = Path.Combine(server, database + ".db");
            ret.Password = password;
            // A missing database file makes Open fail instead of creating a new, empty file.
            // Enlist false keeps connections out of any ambient transaction.
            ret.FailIfMissing = true;
            ret.Pooling = true;
            ret.Enlist = false;
            // commandTimeout becomes the default command timeout, in seconds.
            ret.DefaultTimeout = commandTimeout;

            return ret.ToString();
        }

        /// <summary>
        /// 接続プールの接続をすべて破棄する。
        /// </summary>
        public void ClearAllPools()
        {
            SQLiteConnection.ClearAllPools();
        }

        /// <summary>
        /// 指定されたコネクションの接続プールの接続を破棄する。
        /// </summary>
        /// <param name="connection"></param>
        public void ClearPool(IDbConnection connection)
        {
            // Connections from other providers are ignored.
            var cnn = connection as SQLiteConnection;
            if (cnn != null)
                SQLiteConnection.ClearPool(cnn);
        }
        #endregion

        #region コマンド関連処理
        /// <summary>
        /// 指定したインスタンスを生成します。
        /// </summary>
        /// <param name="commandText">コマンドテキスト</param>
        /// <param name="connectionString">接続文字列</param>
        /// <returns>SQLiteDataAdapterのインスタンス</returns>
        public DbDataAdapter CreateDataAdapter(string commandText, string connectionString)
        {
            return new SQLiteDataAdapter(commandText, connectionString);
        }

        /// <summary>
        /// 指定したインスタンスを生成します。
        /// </summary>
        /// <param name="command">コマンド</param>
        /// <returns>SQLiteDataAdapterのインスタンス</returns>
        public DbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            return new SQLiteDataAdapter(command as SQLiteCommand);
        }
        #endregion

        #region パラメーター関連処理
        /// <summary>
        /// 指定したインスタンスを生成します。
        /// </summary>
        /// <param name="parameterName">パラメータ名</param>
        /// <param name="dbType">DbType型データ型情報</param>
        /// <returns></returns>
        public IDbDataParameter CreatePreparedParameter(string parameterName, DbType dbType)
        {
            // Every parameter creator here sends Currency as Decimal.
            if (dbType == DbType.Currency)
            {
                dbType = DbType.Decimal;
            }

            return new SQLiteParameter(parameterName, dbType);
        }

        /// <summary>
        /// 指定したインスタンスを生成します。
        /// </summary>
        /// <param name="parameterName">パラメータ名</param>
        /// <param name="dbType">DbType型データ型情報</param>
        /// <param name="size">サイズ</param>
        /// <returns></returns>
        public IDbDataParameter CreatePreparedParameter(string parameterName, DbType dbType, Int32 size)
        {
            if (dbType == DbType.Currency)
            {
                dbType = DbType.Decimal;
            }

            return new SQLiteParameter(parameterName, dbType, size);
        }

        /// <summary>
        /// 指定したインスタンスを生成します。
        /// </summary>
        /// <param name="parameterName">パラメータ名</param>
        /// <param name="value">値</param>
        /// <returns></returns>
        public IDbDataParameter CreateParameter(string parameterName, object value)
        {
            // The value is converted by DatabaseFactory.ToPrimitiveValue before it is stored, as
            // in the other overloads that take a value.
            object primitiveValue = DatabaseFactory.ToPrimitiveValue(value);
            return new SQLiteParameter(parameterName, primitiveValue);
        }

        /// <summary>
        /// 指定したインスタンスを生成します。
        /// </summary>
        /// <param name="parameterName">パラメータ名</param>
        /// <param name="dbType">DbType型データ型情報</param>
        /// <param name="value">値</param>
        /// <returns></returns>
        public IDbDataParameter CreateParameter(string parameterName, DbType dbType, object value)
        {
            // Passes size 0, so this overload shares the Currency mapping and null handling of the
            // size overload.
            return this.CreateParameter(parameterName, dbType, 0, value);
        }

        /// <summary>
        /// 指定したインスタンスを生成します。
        /// </summary>
        /// <param name="parameterName">パラメータ名</param>
        /// <param name="dbType">DbType型データ型情報</param>
        /// <param name="size">サイズ</param>
        /// <param name="value">値</param>
        /// <returns></returns>
        public IDbDataParameter CreateParameter(string parameterName, DbType dbType, Int32 size, object value)
        {
            if (dbType == DbType.Currency)
            {
                dbType = DbType.Decimal;
            }

            var parameter = new SQLiteParameter(parameterName, dbType, size);

            // Here a null value becomes DBNull.Value directly. The other overloads hand null on to
            // ToPrimitiveValue.
            parameter.Value = (value == null) ? DBNull.Value : DatabaseFactory.ToPrimitiveValue(value);

            return parameter;
        }

        /// <summary>
        /// 指定したインスタンスを生成します。
        /// </summary>
        /// <param name="parameterName">パラメータ名</param>
        /// <param name="dbType">DbType型データ型情報</param>
        /// <param name="size">サイズ</param>
        /// <param name="direction">方向</param>
        /// <param name="isNullable">是非ヌル値かどうか</param>
        /// <param name="precision">精度</param>
        /// <param name="scale">桁数</param>
        /// <param name="sourceColumn">ソース列名</param>
        /// <param name="sourceVersion">ソースバージョン</param>
        /// <param name="value">値</param>
        /// <returns></returns>
        public IDbDataParameter CreateParameter(string parameterName, DbType dbType, Int32 size, ParameterDirection direction, bool isNullable, Byte precision, Byte scale, string sourceColumn, DataRowVersion sourceVersion, object value)
        {
            if (dbType == DbType.Currency)
            {
                dbType = DbType.Decimal;
            }

            object primitiveValue = DatabaseFactory.ToPrimitiveValue(value);
            return new SQLiteParameter(parameterName, dbType, size, direction, isNullable, precision, scale, sourceColumn, sourceVersion, primitiveValue);
        }

        /// <summary>
        /// 一括処理クラスのIDbBulkCopyを取得します。
        /// </summary>
        public IDbBulkCopy CreateBulkCopy(System.Data.IDbConnection connection)
        {
            // Returns null, so no bulk-copy object is available from this provider.
            return null;
        }
        #endregion

        #region その他の処理
        /// <summary>
        /// Sqlite用のロックヒントを取得します。
        /// </summary>
        /// <param name="lockHint"></param>
        /// <returns></returns>
        public string GetLockHintForSqlServer(QueryLockHint lockHint)
        {
            // Every lock-hint method returns an empty string, so a query built with them gets no
            // extra clause for SQLite.
            return string.Empty;
        }

        /// <summary>
        /// Sqlite用のロックヒントを取得します。
        /// </summary>
        /// <param name="lockHint"></param>
        /// <returns></returns>
        public string GetLockHintForPostgeSql(QueryLockHint lockHint)
        {
            return string.Empty;
        }

        /// <summary>
        /// Sqlite用のロックヒントを取得します。
        /// </summary>
        /// <param name="lockHint"></param>
        /// <returns></returns>
        public string GetLockHintForPostgeSql(QueryLockHint lockHint, params string[] tableNames)
        {
            return string.Empty;
        }

        /// <summary>
        /// トップNのNを通常のクエリで使用する書式で取得します。
        /// </summary>
        /// <param name="count">取得件数</param>
        /// <returns></returns>
        public string GetTopForSqlServer(int count)
        {
            // Returns nothing for the TOP position. The row limit comes from GetTopForPostgeSql
            // instead; for example, count 10 gives LIMIT 10.
            return string.Empty;
        }

        /// <summary>
        /// トップNのNを通常のクエリで使用する書式で取得します。
        /// </summary>
        /// <param name="count">取得件数</param>
        /// <returns></returns>
        public string GetTopForPostgeSql(int count)
        {
            return string.Format("LIMIT {0}", count);
        }

        /// <summary>
        /// ORDER BYで指定するカラム名の表記を生成して取得します。
        /// </summary>
        /// <param name="columnName">カラム名</param>
        /// <param name="ascending">trueは昇順、falseは降順</param>
        /// <returns></returns>
        public string GetOrderbyColumn(string columnName, bool ascending)
        {
            return GetOrderbyColumn(columnName, ascending, false);
        }

        public string GetOrderbyColumn(string columnName, bool ascending, bool byCache)
        {
            // For example, Name with ascending false gives Name DESC. Ascending order adds no
            // keyword.
            if (ascending == false)
            {
                return string.Format("{0} DESC", columnName);
            }
            return columnName;
        }

        /// <summary>
        /// スキーマで使用する DOT を取得します。
        /// </summary>
        /// <returns></returns>
        public string GetSchemaDot()
        {
            return ".";
        }

        /// <summary>
        /// IDbCommand が非同期実行をサポートしているものであるかどうかを判定します。
        /// </summary>
        /// <param name="cmd">判定するコマンド</param>
        /// <returns>非同期実行をサポートしている場合は <see cref="true" />、それ以外は <see cref="false" />。</returns>
        public bool IsAsyncSupport(IDbCommand cmd)
        {
            // Always false, so no command is reported as supporting asynchronous execution.
            return false;
        }

        /// <summary>
        /// 対象の値をエスケープします。
        /// </summary>
        /// <param name="value">対象の値</param>
        /// <returns></returns>
        public string EscapeString(string value)
        {
            throw new NotImplementedException("SQLiteに対してEscapeStringは実装されいません。");
        }

        /// <summary>
        /// 対象の値をエスケープします。
        /// </summary>
        /// <param name="value">対象の値</param>
        /// <returns></returns>
        public string EscapeLikeString(string value)
        {
            throw new NotImplementedException("SQLiteに対してEscapeLikeStringは実装されいません。");
        }

        /// <summary>
        /// 新規登録用コードを取得する際の書式を作成します。
        /// </summary>
        public string GetSchemaForNewId()
        {
            return string.Empty;
        }

        /// <summary>
        /// リテラル値を指定した型のカラムとして表記する文字列を取得します。
        /// </summary>
        /// <param name="literal">リテラル値</param>
        /// <param name="dbType">DbType型データ型情報</param>
        /// <param name="size">サイズ</param>
        /// <returns></returns>
        public string GetLiteralColumn(object literal, DbType dbType, int size)
        {
            string value = string.Empty;
            switch (dbType)
            {
                case DbType.Currency:
                case DbType.Decimal:
                case DbType.Int16:
                case DbType.Int32:
                    // Numbers are formatted with the invariant culture, so the decimal separator
                    // is always a dot. For example, 12.5 as Decimal gives CAST(12.5 AS REAL).
                    value = string.Format("{0}", Convert.ToString(literal, System.Globalization.CultureInfo.InvariantCulture));
                    break;
                case DbType.String:
                case DbType.StringFixedLength:
                    // Single quotes are doubled; for example, O'Neil gives CAST('O''Neil' AS
                    // TEXT). literal must not be null.
                    value = string.Format("'{0}'", literal.ToString().Replace("'", "''"));
                    break;
                default:
                    // Other types return an empty string. This keeps these cases in line with the
                    // ones GetDbTypeName maps, so the CAST never receives an empty type name.
                    return string.Empty;
            }
            return string.Format("CAST({0} AS {1})", value, GetDbTypeName(dbType, size));
        }

        /// <summary>
        /// 指定した型のSQLiteでの型名を取得します。
        /// </summary>
        /// <param name="dbType">DbType型データ型情報</param>
        /// <param name="size">サイズ</param>
        /// <returns></returns>
        public string GetDbTypeName(DbType dbType, int size)
        {
            // Covers only the types that GetLiteralColumn accepts. Every other type maps to an
            // empty string.
            string typeName = string.Empty;
            switch (dbType)
            {
                case DbType.Currency:
                case DbType.Decimal:
                    typeName = "REAL";
                    break;
                case DbType.Int16:
                case DbType.Int32:
                    typeName = "INTEGER";
                    break;
                case DbType.String:
                case DbType.StringFixedLength:
                    typeName = "TEXT";
                    break;
                default:
                    return string.Empty;
            }
            return typeName;
        }

        /// <summary>
        /// 現在日時を取得する式を取得します。
        /// </summary>
        /// <returns></returns>
        public string GetCurrentTimestamp()
        {
            // Evaluates in SQLite to the current local date and time as text.
            return "datetime('now', 'localtime')";
        }

        public void SetUnavailable()
        {
        }

        /// <summary>
        /// 標準のDB型情報をSQLiteの型名に変換します。
        /// </summary>
        /// <param name="dbType">DbType型データ型情報</param>
        /// <returns></returns>
        internal static string ToSqliteDbType(DbType dbType)
        {
            // Maps types onto SQLite storage classes. Strings, dates and times become TEXT, and
            // integers become INTEGER. Boolean and the other numeric types become REAL, while
            // Binary and Guid become NONE. Any type not listed leaves an empty string.
            string typeName = string.Empty;
            switch (dbType)
            {
                case DbType.AnsiString:
                case DbType.String:
                case DbType.AnsiStringFixedLength:
                case DbType.StringFixedLength:
                    typeName = "TEXT";
                    break;
                case DbType.Int16:
                case DbType.Int32:
                case DbType.Int64:
                    typeName = "INTEGER";
                    break;
                case DbType.Boolean:
                case DbType.Currency:
                case DbType.Decimal:
                case DbType.Double:
                case DbType.Single:
                    typeName = "REAL";
                    break;
                case DbType.Date:
                case DbType.DateTime:
                case DbType.Time:
                    typeName = "TEXT";
                    break;
                case DbType.Binary:
                case DbType.Guid:
                    typeName = "NONE";
                    break;
            }
            return typeName;
        }
        #endregion
    }
}
