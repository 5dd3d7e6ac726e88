/*
 * Specializes the Npgsql-based factory for the first SaaS client. Connections, adapters and
 * parameters come from that client's types, connection strings use its builder, and pool and
 * availability calls go to SaasConnection. Parameter creation turns DbType.Currency into Decimal.
 * Error handling checks SaasException's session-not-available flag before deferring to the base
 * classification. The static ToSaasDbType and ToDbType convert between DbType and SaasDbType.
 */
using System;
using System.Data;
using System.Data.Common;
using TORMETO.BaseFramework.SaasClient;

namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// Only the members overridden here differ from NpgsqlClientFactory; all others are inherited
    /// as they are.
    /// </summary>
    internal class SaasClientFactory : NpgsqlClientFactory, IDataProviderFactory
    {
        #region IDataProvider インターフェイスの実装

        /// <summary>
        /// SaaS上のデータベースを操作するアダプタオブジェクトを取得します。
        /// </summary>
        /// <returns>コネクション</returns>
        public override IDbConnection CreateConnection(string connectionString)
        {
            // The connection string is passed to SaasConnection unchanged.
            return new SaasConnection(connectionString);
        }

        /// <summary>
        /// SaaS上のデータベースを操作するアダプタオブジェクトを取得します。
        /// </summary>
        /// <returns>アダプタ</returns>
        public override DbDataAdapter CreateDataAdapter(string commandText, string connectionString)
        {
            return new SaasDataAdapter(commandText, connectionString);
        }

        /// <summary>
        /// SaaS上のデータベースを操作するアダプタオブジェクトを取得します。
        /// </summary>
        /// <returns>アダプタ</returns>
        public override DbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            // The as cast hands a null command to the adapter when the command is not a
            // SaasCommand, instead of throwing.
            return new SaasDataAdapter(command as SaasCommand);
        }
        /// <summary>
        /// パラメータオブジェクトを生成します。
        /// </summary>
        /// <returns>パラメータ</returns>
        public override IDbDataParameter CreatePreparedParameter(string parameterName, DbType dbType)
        {
            // A Currency type, including one produced by ToDbType for numeric and money columns,
            // becomes Decimal before the parameter is created.
            if (dbType == DbType.Currency) dbType = DbType.Decimal;
            return new SaasParameter(parameterName, dbType);
        }

        /// <summary>
        /// パラメータオブジェクトを生成します。
        /// </summary>
        /// <returns>パラメータ</returns>
        public override IDbDataParameter CreatePreparedParameter(string parameterName, DbType dbType, int size)
        {
            if (dbType == DbType.Currency) dbType = DbType.Decimal;
            // Same Currency remapping; here the size is kept on the parameter.
            return new SaasParameter(parameterName, dbType, size);
        }

        /// <summary>
        /// パラメータオブジェクトを生成します。
        /// </summary>
        /// <returns>パラメータ</returns>
        public override IDbDataParameter CreateParameter(string parameterName, object value)
        {
            // SQL Server の System.Data.SqlClient 名前空間が提供する System.Data.SqlTypes に該当する型を
            // ADO.NET で定義済みのプリミティブ型に変換する必要があります。
            object val = DatabaseFactory.ToPrimitiveValue(value);

            return new SaasParameter(parameterName, val);
        }

        /// <summary>
        /// パラメータオブジェクトを生成します。
        /// </summary>
        /// <returns>パラメータ</returns>
        public override IDbDataParameter CreateParameter(string parameterName, DbType dbType, int size, object value)
        {
            if (dbType == DbType.Currency) dbType = DbType.Decimal;

            var prm = new SaasParameter(parameterName, dbType, size);
            // Null is turned into DBNull here before any conversion, while the other overloads
            // pass the converted value as is.
            prm.Value = value == null ? DBNull.Value : DatabaseFactory.ToPrimitiveValue(value);
            return prm;
        }

        /// <summary>
        /// パラメータオブジェクトを生成します。
        /// </summary>
        /// <returns>パラメータ</returns>
        public override IDbDataParameter CreateParameter(
            string parameterName, DbType dbType, int size, ParameterDirection direction,
            bool isNullable, byte precision, byte scale, string sourceColumn,
            DataRowVersion sourceVersion, object value)
        {
            // Same remapping for the full overload, which forwards every setting including size,
            // source column and row version.
            if (dbType == DbType.Currency) dbType = DbType.Decimal;

            // SQL Server の System.Data.SqlClient 名前空間が提供する System.Data.SqlTypes に該当する型を
            // ADO.NET で定義済みのプリミティブ型に変換する必要があります。
            object val = DatabaseFactory.ToPrimitiveValue(value);

            return new SaasParameter(parameterName, dbType, size, sourceColumn, direction,
                isNullable, precision, scale, sourceVersion, val);
        }

        /// <summary>
        /// 接続文字列を作成します。
        /// </summary>
        /// <param name="server">サーバ名</param>
        /// <param name="userid">ユーザID</param>
        /// <param name="password">パスワード</param>
        /// <param name="database">データベース名</param>
        /// <param name="cert">認証方法</param>
        /// <param name="connectionTimeout">コネクションタイムアウト</param>
        /// <param name="commandTimeout">データベースコマンドのタイムアウト</param>
        /// <param name="appName">アプリケーション名</param>
        /// <param name="customerIdentity">顧客識別ID</param>
        /// <returns>接続文字列</returns>
        public override string MakeConnectionString(string server, string userid, string password,
            string database, DatabaseCertifyType cert, int connectionTimeout, int commandTimeout,
            string appName, string customerIdentity)
        {
            // Null user and password become empty strings and are not rejected. They fill the
            // token and inner-address settings, and the customer identity is included in this
            // connection string.
            string userName = userid ?? string.Empty;
            string pw = password ?? string.Empty;

            SaasConnectionStringBuilder connString = new SaasConnectionStringBuilder();
            connString.Host = server;
            connString.Database = database;
            connString.CommandTimeout = commandTimeout;
            connString.CertToken = userName;
            connString.CertInnerAddress = pw;
            connString.CustomerIdentity = customerIdentity;
            return connString.ToString();
        }

        /// <summary>
        /// コネクションプールをクリアします。
        /// </summary>
        public override void ClearAllPools()
        {
            SaasConnection.ClearAllPools();
        }

        /// <summary>
        /// コネクションプールをクリアします。
        /// </summary>
        public override void ClearPool(IDbConnection connection)
        {
            (connection as SaasConnection)?.ClearPool();
        }

        /// <summary>
        /// 例外が制約違反か調べます。
        /// </summary>
        /// <param name="dbException">調べる例外</param>
        /// <returns>制約違反なら<see cref="true"></see></returns>
        public override bool IsConstraintException(DbException dbException)
        {
            // The session-not-available flag is checked first, so such exceptions count whatever
            // their error code. Other exceptions, and types other than SaasException, go to the
            // base class.
            if ((dbException as SaasException)?.IsSessionNotAvailable ?? false)
            {
                return true;
            }

            return base.IsConstraintException(dbException);
        }

        /// <summary>
        ///  例外が制約違反の場合, 例外<see cref="TormetoException"></see>を生成
        /// </summary>
        /// <param name="dbException">例外</param>
        /// <returns>TormetoException(DBの例外からPCAの例外を生成)</returns>
        public override TormetoException CreateConstraintException(DbException dbException)
        {
            if ((dbException as SaasException)?.IsSessionNotAvailable ?? false)
            {
                // The session is marked unavailable before returning, and the exception keeps the
                // IsApplicationExited value of the SaaS exception. The cast cannot be null here
                // because the flag check above already succeeded.
                DatabaseSession.SetUnavailable();
                var casted = dbException as SaasException;
                return new TormetoSessionNotAvailableException("サーバーから切断されました。", dbException) { IsApplicationExited = casted.IsApplicationExited };
            }
            // Exceptions without the flag are translated by the base class.
            return base.CreateConstraintException(dbException);
        }

        /// <summary>
        /// DBの例外から, ネイティブエラーコードを取得します。
        /// </summary>
        /// <param name="dbException">DBの例外</param>
        /// <returns>ネイティブエラーコード</returns>
        protected override string GetRawErrorCode(DbException dbException)
        {
            // Returns the code from a SaasException and null for any other exception type.
            return (dbException as SaasException)?.Code;
        }

        /// <summary>
        /// <see cref="DbType"/> 列挙型の値から、データベースのデータ型の名前を取得します。
        /// </summary>
        /// <param name="dbType">変換する <see cref="DbType"/> 列挙型の値。</param>
        /// <param name="size">データ型のバイト数。</param>
        /// <returns>データベースのデータ型名。</returns>
        public override string GetDbTypeName(DbType dbType, int size)
        {
            var typeName = string.Empty;
            var limit = string.Empty;

            switch (dbType)
            {
                case DbType.Currency:
                case DbType.Decimal:
                    // Both map to MoneyColumnDbType from the base class, with no size suffix.
                    typeName = MoneyColumnDbType;
                    break;

                case DbType.String:
                case DbType.StringFixedLength:
                    // The enum name is lowercased, so String with size 20 gives "varchar(20)" and
                    // StringFixedLength gives "char(20)".
                    typeName = ToSaasDbType(dbType).ToString().ToLower();
                    limit = string.Format("({0})", size.ToString());
                    break;

                case DbType.Int16:
                case DbType.Int32:
                    // Int16 gives "smallint" and Int32 gives "integer"; every other type returns
                    // an empty string.
                    typeName = ToSaasDbType(dbType).ToString().ToLower();
                    break;

                default:
                    return string.Empty;
            }
            return string.Format("{0}{1}", typeName, limit);
        }

        /// <summary>
        /// サーバーに接続できない状態にする
        /// </summary>
        public override void SetUnavailable()
        {
            SaasConnection.SetUnavailable();
        }
        #endregion

        internal static SaasDbType ToSaasDbType(DbType dbType)
        {
            // Integer is the default, so any DbType without a case below, such as Object or Xml,
            // maps to Integer. Ansi and Unicode strings map alike, Byte widens to Smallint, and
            // Guid is stored as Bytea.
            var saasType = SaasDbType.Integer;

            switch (dbType)
            {
                case DbType.String:
                    saasType = SaasDbType.Varchar;
                    break;
                case DbType.StringFixedLength:
                    saasType = SaasDbType.Char;
                    break;
                case DbType.AnsiString:
                    saasType = SaasDbType.Varchar;
                    break;
                case DbType.AnsiStringFixedLength:
                    saasType = SaasDbType.Char;
                    break;
                case DbType.Int16:
                    saasType = SaasDbType.Smallint;
                    break;
                case DbType.Int32:
                    saasType = SaasDbType.Integer;
                    break;
                case DbType.Int64:
                    saasType = SaasDbType.Bigint;
                    break;
                case DbType.Byte:
                    saasType = SaasDbType.Smallint;
                    break;
                case DbType.Currency:
                case DbType.Decimal:
                    saasType = SaasDbType.Numeric;
                    break;
                case DbType.DateTime:
                    // DateTime maps to Timestamp, and ToDbType maps Timestamp back to DateTime.
                    saasType = SaasDbType.Timestamp;
                    break;
                case DbType.Date:
                    saasType = SaasDbType.Date;
                    break;
                case DbType.Time:
                    saasType = SaasDbType.Time;
                    break;
                case DbType.Binary:
                    saasType = SaasDbType.Bytea;
                    break;
                case DbType.Guid:
                    saasType = SaasDbType.Bytea;
                    break;
                case DbType.Double:
                    saasType = SaasDbType.Double;
                    break;
                case DbType.Single:
                    saasType = SaasDbType.Real;
                    break;
                case DbType.Boolean:
                    saasType = SaasDbType.Boolean;
                    break;
            }

            return saasType;
        }

        internal static DbType ToDbType(SaasDbType saasDbType)
        {
            // Int32 is the default for any SaasDbType without a case. Text joins Varchar as
            // String.
            var dbType = DbType.Int32;

            switch (saasDbType)
            {
                case SaasDbType.Text:
                case SaasDbType.Varchar:
                    dbType = DbType.String;
                    break;
                case SaasDbType.Char:
                    dbType = DbType.StringFixedLength;
                    break;
                case SaasDbType.Smallint:
                    dbType = DbType.Int16;
                    break;
                case SaasDbType.Integer:
                    dbType = DbType.Int32;
                    break;
                case SaasDbType.Bigint:
                    dbType = DbType.Int64;
                    break;
                case SaasDbType.Money:
                case SaasDbType.Numeric:
                    // Numeric and Money map to Currency rather than Decimal, so a round trip from
                    // Decimal through ToSaasDbType and back yields Currency.
                    // CreatePreparedParameter and CreateParameter turn it back into Decimal when a
                    // parameter is built.
                    dbType = DbType.Currency;
                    break;
                case SaasDbType.Timestamp:
                    dbType = DbType.DateTime;
                    break;
                case SaasDbType.Date:
                    dbType = DbType.Date;
                    break;
                case SaasDbType.Time:
                    dbType = DbType.Time;
                    break;
                case SaasDbType.Bytea:
                    dbType = DbType.Binary;
                    break;
                case SaasDbType.Double:
                    dbType = DbType.Double;
                    break;
                case SaasDbType.Real:
                    dbType = DbType.Single;
                    break;
                case SaasDbType.Boolean:
                    dbType = DbType.Boolean;
                    break;
            }

            return dbType;
        }
    }
}
