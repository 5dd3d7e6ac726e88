/*
 * Implements the data provider factory for the second SaaS client, which speaks a PostgreSQL
 * dialect. It creates that client's connections, adapters, parameters and bulk copier, and builds
 * connection strings. It produces PostgreSQL SQL fragments for locking, row limits, ordering,
 * literals and type names, while returning empty strings for the SQL Server hooks.
 * IsConstraintException and CreateConstraintException work as a pair over the same error codes.
 * The first decides whether a database exception is translated; the second builds the framework
 * exception, first marking the session unavailable for lost-connection cases.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using TORMETO.SaasClient2;

namespace TORMETO.BaseFramework.DB
{
    /// <summary>
	/// SaaS2版データプロバイダを実装します
	/// </summary>
    internal sealed class SaasClient2Factory : IDataProviderFactory
	{
        #region IDataProvider インターフェイスの実装

        /// <summary>
        /// SaaS2が提供するDbConnectionの実装インスタンスを返します。
        /// </summary>
        /// <returns>Saas2Connection</returns>
        public IDbConnection CreateConnection(string connectionString)
        {
            // The connection string is handed to Saas2Connection unchanged; MakeConnectionString
            // builds one in the form this client reads.
            return new Saas2Connection(connectionString);
        }

        /// <summary>
        /// SaaS2が提供するDbCommandの取得用の<see cref="DbDataAdapter"/>実装インスタンスを返します。
        /// </summary>
        /// <returns>Saas2DataAdapter</returns>
        public DbDataAdapter CreateDataAdapter(string commandText, string connectionString)
        {
            return new Saas2DataAdapter(commandText, connectionString);
        }
        
        /// <summary>
        /// SaaS2が提供するDbCommand取得用の<see cref="DbDataAdapter"/>実装インスタンスを返します。
        /// </summary>
        /// <returns>Saas2DataAdapter</returns>
        public DbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            // The direct cast throws InvalidCastException when the command belongs to another
            // provider, while a null command passes the cast as null.
            return new Saas2DataAdapter((Saas2Command)command);
        }
        
        /// <summary>
        /// SaaS2が提供するIDbDataParameterの実装インスタンスを返します。
        /// </summary>
        /// <returns>Saas2Parameter</returns>
        public IDbDataParameter CreatePreparedParameter(string parameterName, DbType dbType, int size)
        {
            return new Saas2Parameter(parameterName, dbType);
        }

        /// <summary>
        /// SaaS2が提供するIDbDataParameterの実装インスタンスを返します。
        /// </summary>
        /// <returns>Saas2Parameter</returns>
        public IDbDataParameter CreatePreparedParameter(string parameterName, DbType dbType)
        {
            return new Saas2Parameter(parameterName, dbType);
        }

        /// <summary>
        /// SaaS2が提供するIDbDataParameterの実装インスタンスを返します。
        /// <para>パラメータの型と長さは、引数として渡される値から設定します。</para>
        /// </summary>
        /// <returns>Saas2Parameter</returns>
        public IDbDataParameter CreateParameter(string parameterName, object value)
        {
            // SQL Server の System.Data.SqlClient 名前空間が提供する System.Data.SqlTypes に該当する型を
            // ADO.NET で定義済みのプリミティブ型に変換する必要があります。
            object val = DatabaseFactory.ToPrimitiveValue(value);

            return new Saas2Parameter(parameterName, val);
        }

        /// <summary>
        /// SaaS2が提供するIDbDataParameterの実装インスタンスを返します。
        /// <para>パラメータの長さは、引数として渡される値から自動的に判断します。</para>
        /// </summary>
        /// <returns>Saas2Parameter</returns>
        public IDbDataParameter CreateParameter(string parameterName, DbType dbType, object value)
        {
            // SQL Server の System.Data.SqlClient 名前空間が提供する System.Data.SqlTypes に該当する型を
            // ADO.NET で定義済みのプリミティブ型に変換する必要があります。
            object val = DatabaseFactory.ToPrimitiveValue(value);

            return new Saas2Parameter(parameterName, dbType, val);
        }

        /// <summary>
        /// SaaS2が提供するIDbDataParameterの実装インスタンスを返します。
        /// </summary>
        /// <returns>Saas2Parameter</returns>
        public IDbDataParameter CreateParameter(string parameterName, DbType dbType, int size, object value)
        {
            // SQL Server の System.Data.SqlClient 名前空間が提供する System.Data.SqlTypes に該当する型を
            // ADO.NET で定義済みのプリミティブ型に変換する必要があります。
            object val = DatabaseFactory.ToPrimitiveValue(value);

            return new Saas2Parameter(parameterName, dbType, val);
        }
	    
        /// <summary>
        /// SaaS2が提供するIDbDataParameterの実装インスタンスを返します。
        /// </summary>
        /// <param name="parameterName">パラメータ名</param>
        /// <param name="dbType">パラメータの要求される型</param>
        /// <param name="size">パラメータの長さ</param>
        /// <param name="sourceColumn">元のバージョンの取出し先の列名称</param>
        /// <param name="direction">パラメータの方向</param>
        /// <param name="isNullable">Nullが許可されているかどうか</param>
        /// <param name="precision">パラメータの解像度</param>
        /// <param name="scale">パラメータの計数値の桁数</param>
        /// <param name="sourceVersion">UPDATEに使用する元の DataRowVersion</param>
        /// <param name="value">パラメータの値</param>
        /// <returns>Saas2Parameter</returns>
        public IDbDataParameter CreateParameter(
            string parameterName, DbType dbType, int size, ParameterDirection direction,
            bool isNullable, byte precision, byte scale, string sourceColumn,
            DataRowVersion sourceVersion, object value)
        {
            // SQL Server の System.Data.SqlClient 名前空間が提供する System.Data.SqlTypes に該当する型を
            // ADO.NET で定義済みのプリミティブ型に変換する必要があります。
            object val = DatabaseFactory.ToPrimitiveValue(value);

            return new Saas2Parameter(parameterName, dbType, direction, isNullable, precision, scale, 
                sourceColumn, sourceVersion, val);
        }

        /// <summary>
        /// SaaS2が提供する高速な挿入機能を実現する<see cref="IDbBulkCopy" />インターフェイスの実装を取得します。
        /// </summary>
        /// <param name="connection">一括挿入処理に使用する接続オブジェクト。</param>
        public IDbBulkCopy CreateBulkCopy(IDbConnection connection)
        {
            // A null connection throws ArgumentNullException and a connection from any other
            // provider throws ArgumentException, so only a Saas2Connection reaches the bulk
            // copier.
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            if (!(connection is Saas2Connection))
            {
                throw new ArgumentException(string.Format("{0} の型は {1} である必要があります。", "connection", typeof(Saas2Connection)));
            }

            // For a legacy database no bulk copier is returned, so callers must check the result
            // for null before using it.
            if (((Saas2Connection)connection).IsLegacyDatabase)
            {
                return null;
            }

            return new Saas2BulkCopy((Saas2Connection)connection);
        }

        /// <summary>
        /// SQL Server 用のロックヒントを作成します。
        /// </summary>
        /// <param name="lockHint">ロックヒントの種類を表す<see cref="QueryLockHint"/>列挙値。</param>
        /// <returns>ロックヒントを表す文字列。</returns>
        public string GetLockHintForSqlServer(QueryLockHint lockHint)
        {
            // The SQL Server hooks return empty strings, so splicing them into query text adds
            // nothing for this provider.
            return string.Empty;
        }

        /// <summary>
        /// SQL Server 用の取出し行数制御キーワードを作成します。
        /// </summary>
        /// <param name="count">取出し行数。</param>
        /// <returns>取出し行数を表す文字列。</returns>
        public string GetTopForSqlServer(int count)
        {
            // Same for the TOP keyword; row limits for this provider come from GetTopForPostgeSql.
            return string.Empty;
        }

        /// <summary>
        /// PostgreSQL 用のロックヒントを作成します。
        /// </summary>
        /// <param name="lockHint">ロックヒントの種類を表す<see cref="QueryLockHint"/>列挙値。</param>
        /// <returns>ロックヒントを表す文字列。</returns>
        public string GetLockHintForPostgeSql(QueryLockHint lockHint)
        {
            // Without table names only the FOR UPDATE variants are allowed. Any other hint,
            // including TableExclusive, throws because it needs tables to name.
            switch (lockHint)
            {
                case QueryLockHint.ForUpdate:
                case QueryLockHint.ForUpdateRowExactly:
                    return "FOR UPDATE";
                default:
                    throw new TormetoDBException("指定したロックヒントの種類では必ずテーブル名を指定する必要があります。");
            }
        }

        /// <summary>
        /// PostgreSQL 用のロックヒントを作成します。
        /// </summary>
        /// <param name="lockHint">ロックヒントの種類を表す<see cref="QueryLockHint"/>列挙値。</param>
        /// <param name="tableNames">テーブル名を表す文字列の配列。
        /// <para>OUTERJOIN句など、行数が増える恐れのある問合せの場合、テーブル名は必ず指定してください。</para></param>
        /// <returns>ロックヒントを表す文字列。</returns>
        public string GetLockHintForPostgeSql(QueryLockHint lockHint, params string[] tableNames)
        {
            // A null array is treated as empty and null or empty names are dropped, so { "a",
            // null, "", "b" } yields "a, b".
            var names = (tableNames ?? new string[0]).Where(name => !string.IsNullOrEmpty(name));
            var tablenames = string.Join(", ", names);

            var lockString = string.Empty;
            switch (lockHint)
            {
                case QueryLockHint.ForUpdate:
                case QueryLockHint.ForUpdateRowExactly:
                    lockString = "FOR UPDATE";
                    if (!string.IsNullOrEmpty(tablenames))
                    {
                        // With ForUpdate and those names the result is "FOR UPDATE OF a, b", which
                        // locks rows of the listed tables only. With no names it is plain "FOR
                        // UPDATE".
                        lockString += " OF " + tablenames;
                    }
                    break;
                case QueryLockHint.TableExclusive:
                    // TableExclusive produces a separate LOCK statement ending in a semicolon and
                    // newline, so it belongs in front of the query rather than after it.
                    lockString = "LOCK " + tablenames + ";\n";
                    break;

            }
            // Hints not handled above yield an empty string.
            return lockString;
        }

        /// <summary>
        /// PostgreSQL 用の取出し行数制御キーワードを作成します。
        /// </summary>
        /// <param name="count">取出し行数。</param>
        /// <returns>取出し行数を表す文字列。</returns>
        public string GetTopForPostgeSql(int count)
        {
            // For example, 10 gives "LIMIT 10".
            return string.Format("LIMIT {0}", count);
        }

        /// <summary>
        /// 指定したカラムを任意の順序でソートする場合の ORDER BY 句の中身部分を作成します。
        /// </summary>
        /// <param name="columnName">ソート対象のカラム名。</param>
        /// <param name="ascending">昇順にソートする場合は true。降順にソートする場合は false。</param>
        /// <returns>ORDER BY 句の中身の文字列。</returns>
        public string GetOrderbyColumn(string columnName, bool ascending)
        {
            return GetOrderbyColumn(columnName, ascending, false);
        }

        /// <summary>
        /// 指定したカラムを任意の順序でソートする場合の ORDER BY 句の中身部分を作成します。
        /// </summary>
        /// <param name="columnName">ソート対象のカラム名。</param>
        /// <param name="ascending">昇順にソートする場合は true。降順にソートする場合は false。</param>
        /// <param name="byCache">キャッシュによる検索を行う場合は <see cref="true"/>。</param>
        /// <returns>ORDER BY 句の中身の文字列。</returns>
        public string GetOrderbyColumn(string columnName, bool ascending, bool byCache)
        {
            // The cache ordering is used only when the caller asks for it and a newly created
            // LocalDatabase reports EnableCache.
            byCache = byCache && (new LocalDatabase().CacheBehavior == LocalCacheBehavior.EnableCache);
            if (!byCache)
            {
                // PostgreSQL sorts false before true and by default puts NULLs last in ascending
                // order. The leading null test reverses that, so NULLs come first when ascending
                // and last when descending. For example, "Code" ascending gives "(Code IS NOT
                // NULL), Code".
                return ascending ? "(" + columnName + " IS NOT NULL), " + columnName : "(" + columnName + " IS NULL), " + columnName + " DESC";
            }
            // With the cache the plain column is used, so NULL placement is left to whatever sorts
            // the cached rows.
            return columnName + (ascending ? "" : " DESC");
        }

        /// <summary>
        /// データベースオブジェクト所有者名の区切りに使用する区切り文字列を取得します。
        /// </summary>
        /// <returns>区切りとして使用する文字列。</returns>
        public string GetSchemaDot()
        {
            // Schema and object names are joined with a plain dot.
            return ".";
        }

        /// <summary>
        /// 引数で渡されたコマンドオブジェクトで非同期機能を利用できるかどうかを判定します。
        /// </summary>
        /// <param name="cmd">対象コマンド。</param>
        public bool IsAsyncSupport(IDbCommand cmd)
        {
            // Always false, so callers never take an asynchronous path with this provider's
            // commands.
            return false;
        }

        /// <summary>
        /// 文字列をデータベースに渡すときに作る文字列に変換します。
        /// </summary>
        /// <param name="value">変換する値。</param>
        /// <returns>データベースに渡す文字列。</returns>
        public string EscapeString(string value)
        {
            // Doubles each single quote for use inside a SQL string literal, so O'Neil becomes
            // O''Neil; a null value throws NullReferenceException.
            return value.Replace("'", "''");
        }

        /// <summary>
        /// LIKE 条件を指定するための特殊記号文字を含んだ文字列のエスケープ処理を行います。
        /// </summary>
        /// <param name="value">変換する値。</param>
        /// <returns>エスケープ処理された文字列。</returns>
        public string EscapeLikeString(string value)
        {
            // Escaping of LIKE wildcard characters is delegated to StringTool's PostgreSQL
            // variant.
            return StringTool.ToSafePostgresLikeValue(value);
        }

        /// <summary>
        /// 新規コードを取得する「試算表マスタ」の、スキーマ名を取得します。
        /// </summary>
        /// <returns>"public"。</returns>
        public string GetSchemaForNewId()
        {
            return "public";
        }

        /// <summary>
        /// 例外が制約違反か調べます。
        /// </summary>
        /// <param name="dbException">調べる例外</param>
        /// <returns>制約違反なら<see cref="true"></see></returns>
        public bool IsConstraintException(DbException dbException)
        {
            // An exception of another type gets an empty code and falls through to false.
            var saasException = dbException as Saas2Exception;
            string code = saasException?.ErrorCode ?? string.Empty;
            switch (code)
            {
                // Apart from "1" and "26", these are standard PostgreSQL SQLSTATE codes: the 08
                // class for connection failures, 57P01 to 57P03 for server shutdown or refusal,
                // 53100 disk full, 23505 unique violation, 23503 foreign key violation, 40P01
                // deadlock and 57014 query cancelled. The list must stay identical to the cases in
                // CreateConstraintException, which builds the matching exception for each.
                case "1": // (1 以外PCA定義): 通信エラー
                case "08000":
                case "08003":
                case "08006":
                case "08001":
                case "08004":
                case "57P01":
                case "57P02":
                case "57P03":
                case "53100":
                case "23505":
                case "23503":
                case "40P01":
                case "57014": // WCFタイムアウトによる中断
                case "26":
                    return true;
                case "XX000":
                    // XX000 is PostgreSQL's generic internal error. It counts only when the
                    // message contains "Disk quota exceeded", compared ignoring case by
                    // uppercasing both sides.
                    if (dbException.Message.ToUpper().Contains("Disk quota exceeded".ToUpper()))
                    {
                        return true;
                    }
                    return false;
            }

            return false;
        }

        /// <summary>
        /// 例外が制約違反の場合, 例外<see cref="TormetoException"></see>を生成
        /// </summary>
        /// <param name="dbException">例外</param>
        /// <returns>TormetoException(DBの例外からPCAの例外を生成)</returns>
        public TormetoException CreateConstraintException(DbException dbException)
        {
            var saasException = dbException as Saas2Exception;
            string code = saasException?.ErrorCode ?? string.Empty;
            string message = dbException.Message ?? string.Empty;
            string constraintName = string.Empty;
            switch (code)
            {
                case "1": // (1 以外PCA定義): 通信エラー
                case "08000":
                case "08003":
                case "08006":
                case "08001":
                case "08004":
                case "57P01":
                case "57P02":
                case "57P03":
                    // The connection-failure and shutdown codes share one message and mark the
                    // session unavailable first; 53100 does the same with a storage-exhausted
                    // message.
                    DatabaseSession.SetUnavailable();
                    return new TormetoSessionNotAvailableException("サーバーから切断されました。", dbException);
                case "53100":
                    DatabaseSession.SetUnavailable();
                    return new TormetoSessionNotAvailableException("ストレージ使用量超過のためサーバーから切断されました。", dbException);
                case "23505":
                    // The constraint name is taken from the English server message, for example
                    // "t_pkey" from 'duplicate key value violates unique constraint "t_pkey"'.
                    // When that form is absent, the localized Japanese message form is tried.
                    constraintName = System.Text.RegularExpressions.Regex.Match(message, @"violates unique constraint ""(?<name>.*?)""").Groups["name"].Value;
                    if (string.IsNullOrEmpty(constraintName))
                    {
                        // 2019/11/13 local対応。local_get_unique_check_error_messageでメッセージを変えているので
                        constraintName = System.Text.RegularExpressions.Regex.Match(message, @"制約""(?<name>.*?)""に違反").Groups["name"].Value;
                    }

                    // 特別処理辞書のキー名で対象文字列がよければ置き換える
                    constraintName = ConstraintDictionary.Normalize(constraintName);
                    // After normalization an unresolved name becomes "?", so the exception always
                    // carries a non-empty name.
                    constraintName = !string.IsNullOrEmpty(constraintName) ? constraintName : "?";
                    return new DuplicateKeyConstraintException(constraintName, dbException);
                case "23503":
                    // Same extraction for foreign key violations, using the 'violates foreign key
                    // constraint' wording.
                    constraintName = System.Text.RegularExpressions.Regex.Match(message, @"violates foreign key constraint ""(?<name>.*?)""").Groups["name"].Value;
                    if (string.IsNullOrEmpty(constraintName))
                    {
                        // 2019/11/13 local対応。local_get_unique_check_error_messageでメッセージを変えているので
                        constraintName = System.Text.RegularExpressions.Regex.Match(message, @"制約""(?<name>.*?)""に違反").Groups["name"].Value;
                    }

                    // 特別処理辞書のキー名で対象文字列がよければ置き換える
                    constraintName = ConstraintDictionary.Normalize(constraintName);
                    constraintName = !string.IsNullOrEmpty(constraintName) ? constraintName : "?";
                    return new ReferenceConstraintException(constraintName, dbException);
                case "40P01":
                    DatabaseSession.SetUnavailable();
                    // A deadlock also marks the session unavailable before DeadlockException is
                    // returned.
                    return new DeadlockException(dbException, false);
                case "57014":
                    // クエリがキャンセルされた原因の判別
                    string isTransactionTimeoutValue;
                    bool isTransactionTimeouted;
                    // A cancelled query counts as a transaction timeout only when the response
                    // carries the transaction-timeout header and its value parses as true. A
                    // missing header, an unparsable value or false all give
                    // CommandCancelledReason.Other.
                    var headers = saasException?.ResponseHeaders;
                    return new CommandCancelledException(
                        (headers != null &&
                         headers.TryGetValue("X-TORMETO-IsTransactionTimeouted", out isTransactionTimeoutValue) &&
                         bool.TryParse(isTransactionTimeoutValue, out isTransactionTimeouted) && isTransactionTimeouted)
                            ? CommandCancelledReason.TransactionTimeout
                            : CommandCancelledReason.Other, dbException);
                case "26":
                    // Unlike the connection codes, "26" does not mark the session unavailable.
                    return new TransactionTimeoutedException(dbException);
                case "XX000":
                    if (message.ToUpper().Contains("Disk quota exceeded".ToUpper()))
                    {
                        DatabaseSession.SetUnavailable();
                        return new TormetoSessionNotAvailableException("ストレージ使用量超過のためサーバーから切断されました。", dbException);
                    }
                    // Any other XX000 message, and any code not listed, yields null, matching a
                    // false result from IsConstraintException.
                    return null;
            }
            return null;
        }

        /// <summary>
        /// ネーティブエラーコードを取得します。
        /// </summary>
        /// <param name="dbException">DbException</param>
        /// <param name="errorCode">ネーティブエラーコード</param>
        /// <returns><see cref="false"></see></returns>
        /// <remarks>SaasDBの場合はちゃんと処理されているので、何もしない</remarks>
        public bool GetNativeErrorCode(DbException dbException, out int errorCode)
        {
            // ちゃんと処理されているので何もしない
            errorCode = -1;
            // Error codes are read from Saas2Exception.ErrorCode by the methods above, so this
            // reports no native code and sets -1.
            return false;
        }

        /// <summary>
        /// SaaS2用の接続文字列を組み立てます。
        /// </summary>
        /// <param name="server">サーバー名</param>
        /// <param name="userid">ユーザーID</param>
        /// <param name="password">パスワード</param>
        /// <param name="database">データベース名</param>
        /// <param name="cert">認証方法</param>
        /// <param name="connectionTimeout">コネクションタイムアウト</param>
        /// <param name="commandTimeout">データベースコマンドのタイムアウト</param>
        /// <param name="appName">アプリケーション名</param>
        /// <param name="customerIdentity">顧客識別ID</param>
        public string MakeConnectionString(string server, string userid, string password,
            string database, DatabaseCertifyType cert, int connectionTimeout, int commandTimeout,
            string appName, string customerIdentity)
        {
            // userid carries the authentication token and password the authentication service's
            // inner address. A null or empty value for either throws ArgumentNullException.
            string certToken = !string.IsNullOrEmpty(userid) ? userid : string.Empty;
            string certInnerAddress = !string.IsNullOrEmpty(password) ? password : string.Empty;

            if (string.IsNullOrEmpty(certToken))
            {
                throw new ArgumentNullException("userid に認証トークンが指定されていません。");
            }

            if (string.IsNullOrEmpty(certInnerAddress))
            {
                throw new ArgumentNullException("password に認証サービス内部アドレスが指定されていません。");
            }

            Saas2ConnectionStringBuilder builder = new Saas2ConnectionStringBuilder();

            builder.Url = server;
            builder.Database = database;
            builder.CertToken = certToken;
            builder.CertInnerAddress = certInnerAddress;
            builder.CommandTimeout = commandTimeout;

            // The result is the builder's string form, which CreateConnection passes to
            // Saas2Connection.
            return builder.ToString();
        }

        /// <summary>
        /// コネクションプールをクリアします。
        /// </summary>
        public void ClearAllPools()
        {
            // Dummy
        }

        /// <summary>
        /// コネクションプールをクリアします。
        /// </summary>
        /// <param name="connection">プールをクリアするコネクション</param>
        public void ClearPool(IDbConnection connection)
        {
            // Dummy
        }

        /// <summary>
        /// リテラル値を抽出セレクトで使用する文字列に変換
        /// </summary>
        /// <param name="literal">リテラル値</param>
        /// <param name="dbType">データ型</param>
        /// <param name="size">全体のバイト数</param>
        /// <returns>リテラル値を抽出セレクトで使用する文字列</returns>
        public string GetLiteralColumn(object literal, DbType dbType, int size)
        {
            // Strings become quoted, escaped literals, and the listed numeric types are written
            // with the invariant culture so the decimal separator is a period. Every other type
            // returns an empty string with no CAST. For example, "O'Neil" as String with size 10
            // gives CAST('O''Neil' AS t(10)), where t is the lowercased name from
            // DbTypeToPostgreSqlType. A null string literal becomes ''.
            string strValue = string.Empty;

            switch (dbType)
            {
                case DbType.String:
                case DbType.StringFixedLength:
                    strValue = string.Format("'{0}'", EscapeString(Convert.ToString(literal)));
                    break;
                case DbType.Currency:
                case DbType.Decimal:
                case DbType.Int16:
                case DbType.Int32:
                    strValue = Convert.ToString(literal, System.Globalization.CultureInfo.InvariantCulture);
                    break;
                default:
                    return string.Empty;
            }

            return string.Format("CAST({0} AS {1})", strValue, GetDbTypeName(dbType, size));
        }

        /// <summary>
        /// <see cref="DbType"/> 列挙型の値から、データベースのデータ型の名前を取得します。
        /// </summary>
        /// <param name="dbType">変換する <see cref="DbType"/> 列挙型の値。</param>
        /// <param name="size">データ型のバイト数。</param>
        /// <returns>データベースのデータ型名。</returns>
        public string GetDbTypeName(DbType dbType, int size)
        {
            try
            {
                // Only the two string types get a "(size)" suffix; for any other type size is
                // ignored.
                var typeName = Saas2Parameter.DbTypeToPostgreSqlType(dbType);
                var limit = string.Empty;

                // 文字列を扱う場合はサイズを文字列の末尾に付与する
                if (dbType == DbType.String || dbType == DbType.StringFixedLength)
                {
                    limit = string.Format("({0})", size);
                }
                return typeName.ToLower() + limit;
            }
            catch (Exception ex)
            {
                var msg = ex.Message;
                throw;
            }
        }

        /// <summary>
        /// 現在時刻を返す関数名を文字列を取得します。
        /// </summary>
        /// <returns>statement_timestamp()</returns>
        public string GetCurrentTimestamp()
        {
            // In PostgreSQL statement_timestamp() is the start time of the current statement,
            // unlike now(), which stays fixed for the whole transaction.
            return "statement_timestamp()";
        }

        /// <summary>
        /// サーバーに接続できない状態にする
        /// </summary>
        public void SetUnavailable()
        {
            // Drops every connection held by the shared keep-alive instance, not only those of one
            // session.
            TORMETO.SaasClient2.Saas2ConnectionKeepAlive.Instance.ClearAllConnections();
        }

        #endregion
    }
}
