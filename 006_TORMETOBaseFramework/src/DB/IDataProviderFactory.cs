using System.Data;
using System.Data.Common;

namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// SQLServer/PostgreSQLへの抽象化レイヤ
    /// </summary>
    internal interface IDataProviderFactory
    {
        /// <summary>
        /// IDbConnectionの生成
        /// </summary>
        /// <returns></returns>
        IDbConnection CreateConnection(string connectionString);

        /// <summary>
        /// DbDataAdapterの生成
        /// </summary>
        /// <returns></returns>
        DbDataAdapter CreateDataAdapter(string commandText, string connectionString);

        /// <summary>
        /// DbDataAdapterの生成
        /// </summary>
        /// <param name="command">IDbCommand</param>
        /// <returns></returns>
        DbDataAdapter CreateDataAdapter(IDbCommand command);

        /// <summary>
        /// 基本パラメータの生成（サイズなし、一時テーブル用）
        /// </summary>
        /// <param name="parameterName"></param>
        /// <param name="dbType"></param>
        /// <returns></returns>
        IDbDataParameter CreatePreparedParameter(string parameterName, DbType dbType);

        /// <summary>
        /// 基本パラメータの生成（サイズあり、一時テーブル用）
        /// </summary>
        /// <param name="parameterName"></param>
        /// <param name="dbType"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        IDbDataParameter CreatePreparedParameter(string parameterName, DbType dbType, int size);

        /// <summary>
        /// パラメータの生成
        /// </summary>
        /// <param name="parameterName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        IDbDataParameter CreateParameter(string parameterName, object value);

        /// <summary>
        /// パラメータの生成
        /// </summary>
        /// <param name="parameterName"></param>
        /// <param name="dbType"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        IDbDataParameter CreateParameter(string parameterName, DbType dbType, object value);

        /// <summary>
        /// パラメータの生成
        /// </summary>
        /// <param name="parameterName"></param>
        /// <param name="dbType"></param>
        /// <param name="size"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        IDbDataParameter CreateParameter(string parameterName, DbType dbType, int size, object value);

        /// <summary>
        /// パラメータの生成
        /// </summary>
        /// <param name="parameterName"></param>
        /// <param name="dbType"></param>
        /// <param name="size"></param>
        /// <param name="direction"></param>
        /// <param name="isNullable"></param>
        /// <param name="precision"></param>
        /// <param name="scale"></param>
        /// <param name="sourceColumn"></param>
        /// <param name="sourceVersion"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        IDbDataParameter CreateParameter(
                    string parameterName,
                    DbType dbType,
                    int size,
                    ParameterDirection direction,
                    bool isNullable,
                    byte precision,
                    byte scale,
                    string sourceColumn,
                    DataRowVersion sourceVersion,
                    object value
                    );

        /// <summary>
        /// SqlBulkCopy
        /// </summary>
        /// <returns></returns>
        IDbBulkCopy CreateBulkCopy(IDbConnection connection);

        /// <summary>
        /// ロックヒントを取得
        /// </summary>
        string GetLockHintForSqlServer(QueryLockHint lockHint);
        /// <summary>
        /// PostgreSQL forms of the lock hint.
        /// </summary>
        string GetLockHintForPostgeSql(QueryLockHint lockHint);
        /// <summary>
        /// The overload with table names builds the hint for the named tables only.
        /// </summary>
        string GetLockHintForPostgeSql(QueryLockHint lockHint, params string[] tableNames);

        /// <summary>
        /// TOPを取得
        /// </summary>
        /// <param name="count"></param>
        string GetTopForSqlServer(int count);
        /// <summary>
        /// PostgreSQL form of GetTopForSqlServer.
        /// </summary>
        string GetTopForPostgeSql(int count);

        /// <summary>
        /// 照合順を取得
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="ascending"></param>
        string GetOrderbyColumn(string columnName, bool ascending);
        /// <summary>
        /// The byCache flag selects an ordering used for cached data.
        /// </summary>
        string GetOrderbyColumn(string columnName, bool ascending, bool byCache);

        /// <summary>
        /// スキーマの区切り文字(PostgreSQLは使わない)
        /// </summary>
        string GetSchemaDot();
        /// <summary>
        /// Reports whether the command can run asynchronously.
        /// </summary>
        bool IsAsyncSupport(IDbCommand cmd);
        /// <summary>
        /// Escapes a string value for literal use in a query.
        /// </summary>
        string EscapeString(string value);
        /// <summary>
        /// Escapes a string value for use in a LIKE pattern.
        /// </summary>
        string EscapeLikeString(string value);

        /// <summary>
        /// 新規スキーマ作成用の「CREATE SCHEMA」で使用する認可ID（ログイン名）を取得
        /// </summary>
        /// <returns>'login_name' OR 'schema_path'</returns>
        string GetSchemaForNewId();
        /// <summary>
        /// Reports whether the exception is a constraint violation.
        /// </summary>
        bool IsConstraintException(DbException dbException);
        /// <summary>
        /// Wraps a constraint violation as a framework exception.
        /// </summary>
        TormetoException CreateConstraintException(DbException dbException);
        /// <summary>
        /// The bool return reports whether a native error code was found and stored in errorCode.
        /// </summary>
        bool GetNativeErrorCode(DbException dbException, out int errorCode);
        /// <summary>
        /// Builds a connection string from its parts, including timeouts, application name and
        /// customer identity.
        /// </summary>
        string MakeConnectionString(string server, string userid, string password, string database, DatabaseCertifyType cert, int connectionTimeout, int commandTimeout, string appName, string customerIdentity);

        /// <summary>
        /// Clears every connection pool.
        /// </summary>
        void ClearAllPools();
        /// <summary>
        /// Clears the pool of the given connection.
        /// </summary>
        void ClearPool(IDbConnection connection);
        /// <summary>
        /// Renders a value as a literal column of the given type and size.
        /// </summary>
        string GetLiteralColumn(object literal, DbType dbType, int size);
        /// <summary>
        /// Returns the database type name for the given type and size.
        /// </summary>
        string GetDbTypeName(DbType dbType, int size);

        // システム時刻を返す
        string GetCurrentTimestamp();

        // PostgreSQLは同時接続数の制限で接続エラーになる事があるので、
        // 確実に接続できないことが保障できる場合に呼ぶ。
        void SetUnavailable();
    }
}
