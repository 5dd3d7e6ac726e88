/*
 * Picks one database provider implementation according to the configured server type and forwards
 * each database-specific operation to it, so callers can build connections, parameters and SQL
 * fragments without knowing which engine is in use. The provider lives in one static field. The
 * field is filled lazily under a lock by the first forwarding call, or eagerly by
 * UnsafeInitializeDataProvider, and ResetDataProvider clears it so the next call builds it again.
 * Server and SaaS types are read from the application configuration on every access, located
 * through the WebServiceEnvironment flag, which can be set only once. ToPrimitiveValue and
 * IsThrowThroughExceptions work without any provider.
 */
using System;
using System.Data;
using System.Data.Common;

namespace TORMETO.BaseFramework.DB
{
	/// <summary>
	/// The debugger does not stop inside these members when stepping.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThrough()]
	public static class DatabaseFactory
	{

        #region プロパティ（本体）

        /// <summary>
        /// データベースプロバイダの実体を得る。
        /// </summary>
        private static IDataProviderFactory s_DataProviderFactory;

		/// <summary>
		/// Webサービス環境での使用かどうか
		/// </summary>
        private static bool s_WebServiceEnvironment;
        /// <summary>
        /// 一度 WebServiceEnvironment プロパティを設定したらそれ以降の
        /// 変更を許さないためのフラグ
        /// </summary>
        private static bool s_FreezeUp;

        #endregion

        #region プロパティ

        /// <summary>
        /// Type メソッドを利用するときはfalseにする
        /// </summary>
        public static bool WebServiceEnvironment
        {
            get { return s_WebServiceEnvironment; }
            set
            {
                // Only the first assignment takes effect; any later one is ignored without error,
                // even with a different value, so the configuration location cannot change once
                // chosen. Reading the property never freezes it.
                if (s_FreezeUp) return;
                s_WebServiceEnvironment = value;
                s_FreezeUp = true;
            }
        }

        /// <summary>
        /// データベースの種類を取得します。
        /// </summary>
        public static DatabaseServerType ServerType
        {
            get
            {
                // Nothing is cached in this class: each read opens and disposes its own reader,
                // located through WebServiceEnvironment.
                using (ApplicationConfigReader reader = ApplicationConfigReader.FromServer(WebServiceEnvironment))
                    return reader.DatabaseServerType;
            }
        }

        /// <summary>
        /// SaaS プロジェクトの種類を取得します。
        /// </summary>
        public static SaasClientType SaasClientType
        {
            get
            {
                using (ApplicationConfigReader reader = ApplicationConfigReader.FromServer(WebServiceEnvironment))
                    return reader.SaasClientType;
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// ファクトリーを生成し、メンバー変数に格納したいのですが、
        /// Type メソッドを利用するとパフォーマンスの低下が懸念されるので、
        /// Commit サーバー層から使用時のみ呼び出しデータベース処理の
        /// パフォーマンスを落とさないようにします。
        /// </summary>
		/// <param name="serverType">DatabaseServerType</param>
		public static void UnsafeInitializeDataProvider(DatabaseServerType serverType)
		{
			// Sets the provider from the caller-supplied type instead of the configured
			// ServerType, without taking s_SyncLock, and replaces any provider already in place. A
			// type with no case here leaves the current provider unchanged.
			switch (serverType)
			{
				case DatabaseServerType.SqlServer:
					s_DataProviderFactory = new SqlClientFactory();
					break;
				case DatabaseServerType.PostgreSQL:
					s_DataProviderFactory = new NpgsqlClientFactory();
					break;
				case DatabaseServerType.Saas:
					// For SaaS the concrete factory still comes from the configured
					// SaasClientType, not from the argument. Any value other than PrimaryKey or
					// Customer throws, and the previous provider is left as it was.
					switch (SaasClientType)
					{
						case SaasClientType.PrimaryKey:
							s_DataProviderFactory = new SaasClientFactory();
							break;
						case SaasClientType.Customer:
							s_DataProviderFactory = new SaasClient2Factory();
							break;
						default:
							throw new InvalidOperationException(string.Format(
								"{0}.{1} は serverType パラメーター が {2} かつ DatabaseFactory.SaasClientType が {3} の場合に使用できません。",
								typeof(DatabaseFactory).Name,
								"UnsafeInitializeDataProvider",
								serverType,
								SaasClientType
							));
					}
					break;
				case DatabaseServerType.SQLite:
					s_DataProviderFactory = new SqliteClientFactory();
					break;
			}
		}

		/// <summary>
		/// データベースプロバイダのインスタンスをリセットするためのメソッドです。
		/// </summary>
        public static void ResetDataProvider()
        {
            // The unlocked null check skips the lock when nothing is set. Clearing under the lock
            // keeps the reset from interleaving with InitializeDataProvider's locked
            // check-and-create. The next forwarding call then builds a fresh provider from the
            // configuration.
            if (s_DataProviderFactory == null) return;
            lock (s_SyncLock)
                s_DataProviderFactory = null;
        }

        /// <summary>
        /// Type メソッドを利用するとパフォーマンスの悪化が懸念されるので、
        /// Commit サーバー層から使用時のみ呼び出し、データベース処理のパフォーマンス
        /// を落とさないようにします。
        /// </summary>
		private static void InitializeDataProvider()
		{
			// Double-checked creation. The outer check avoids the lock once a provider exists. The
			// inner check stops a thread that waited on the lock from replacing the instance
			// another thread has just created.
			if (s_DataProviderFactory == null)
			{
				lock (s_SyncLock)
				{
					if (s_DataProviderFactory == null)
					{
						// ServerType is read from the configuration at this point, so the provider
						// matches whatever is configured at first use. A type with no case leaves
						// the field null, and the next call tries again.
						switch (ServerType)
						{
							case DatabaseServerType.SqlServer:
								s_DataProviderFactory = new SqlClientFactory();
								break;
							case DatabaseServerType.PostgreSQL:
								s_DataProviderFactory = new NpgsqlClientFactory();
								break;
							case DatabaseServerType.Saas:
								// SaaS プロジェクトで接続先のデータベースを
								// DatabaseServerType (Type クラスフィールド)
								// によって判別せず、直接特定する方法を指定
								switch (SaasClientType)
								{
									case SaasClientType.PrimaryKey:
										s_DataProviderFactory = new SaasClientFactory();
										break;
									case SaasClientType.Customer:
										s_DataProviderFactory = new SaasClient2Factory();
										break;
									default:
										throw new InvalidOperationException(string.Format(
											"{0}.{1} は DatabaseFactory.ServerType が {2} かつ DatabaseFactory.SaasClientType が {3} の場合に使用できません。",
											typeof(DatabaseFactory).Name,
											"InitializeDataProvider",
											ServerType,
											SaasClientType
										));
								}
								break;
							case DatabaseServerType.SQLite:
								s_DataProviderFactory = new SqliteClientFactory();
								break;
						}
					}
				}
			}
		}

        /// <summary>
        /// Returns the current provider, read once so that a concurrent reset cannot clear it
        /// between the check and the use.
        /// </summary>
        private static IDataProviderFactory GetDataProvider()
        {
            IDataProviderFactory factory = s_DataProviderFactory;
            if (factory != null) return factory;
            // When the field is empty, initialization runs inside the lock and the field is read
            // while the lock is still held. C# locks are reentrant, so InitializeDataProvider
            // taking s_SyncLock again on the same thread does not block.
            lock (s_SyncLock)
            {
                InitializeDataProvider();
                return s_DataProviderFactory;
            }
        }

        /// <summary>
        /// データベースの種類に従ったコネクション文字列を生成します。
        /// </summary>
        /// <returns></returns>
        public static string MakeConnectionString(string server, string userid, string password, string database, DatabaseCertifyType cert, int connectionTimeout, int commandTimeout, string appName, string customerIdentity = "")
        {
            // Every forwarding method below takes the same two steps: InitializeDataProvider makes
            // sure a provider exists, then GetDataProvider supplies it, building it again if a
            // reset cleared the field in between. customerIdentity defaults to an empty string and
            // is passed through unchanged.
            InitializeDataProvider();
            return GetDataProvider().MakeConnectionString(server, userid, password, database, cert, connectionTimeout, commandTimeout, appName, customerIdentity);
        }

        /// <summary>
        /// 接続済みのデータベース コネクション プールの接続プールをクリアします。
        /// </summary>
        public static void ClearAllPools()
        {
            InitializeDataProvider();
            GetDataProvider().ClearAllPools();
        }

        /// <summary>
        /// 指定されたコネクションに関係する接続プール をクリアします。
        /// </summary>
        /// <param name="connection">コネクション</param>
        public static void ClearPool(IDbConnection connection)
        {
            InitializeDataProvider();
            GetDataProvider().ClearPool(connection);
        }

        /// <summary>
        /// データベースの種類に応じたリテラルカラムを生成します。
        /// </summary>
        /// <param name="literal">リテラル</param>
        /// <param name="dbType">Type</param>
        /// <param name="size">サイズ</param>
        /// <returns>データベースの種類に応じたリテラルカラム</returns>
        public static string GetLiteralColumn(object literal, DbType dbType, int size)
        {
            InitializeDataProvider();
            return GetDataProvider().GetLiteralColumn(literal, dbType, size);
        }

        /// <summary>
        /// データベースの種類に応じたデータタイプ名を取得します。
        /// </summary>
        /// <param name="dbType">Type</param>
        /// <param name="size">サイズ</param>
        /// <returns>データベースの種類に応じたデータタイプ</returns>
        public static string GetDbTypeName(DbType dbType, int size)
        {
            InitializeDataProvider();
            return GetDataProvider().GetDbTypeName(dbType, size);
        }

        /// <summary>
        /// データベースの種類に応じた現在のタイムスタンプを取得します。
        /// </summary>
        /// <returns>タイムスタンプ</returns>
        public static string GetCurrentTimestamp()
        {
            InitializeDataProvider();
            return GetDataProvider().GetCurrentTimestamp();
        }

		/// <summary>
		/// 指定した接続文字列を持つ IDbConnection オブジェクトを新規に作成する。
		/// </summary>
		/// <param name="connectionString">接続文字列</param>
		/// <returns>生成された IDbConnection オブジェクト</returns>
		public static IDbConnection CreateConnection(string connectionString)
		{
			InitializeDataProvider();
			return GetDataProvider().CreateConnection(connectionString);
		}

		public static DbDataAdapter CreateDataAdapter(string commandText, string connectionString)
		{
			InitializeDataProvider();
			return GetDataProvider().CreateDataAdapter(commandText, connectionString);
		}

		/// <summary>
		/// 指定したコマンドにバインドできる DbDataAdapter オブジェクトを生成する。
		/// </summary>
		/// <param name="command">生成した DbDataAdapter に SelectCommand プロパティを介してセットするコマンド</param>
		/// <returns>指定したコマンドにバインドされた DbDataAdapter オブジェクト</returns>
		public static DbDataAdapter CreateDataAdapter(IDbCommand command)
		{
			InitializeDataProvider();
			return GetDataProvider().CreateDataAdapter(command);
		}

		/// <summary>
		/// プリペアドクエリ用の IDbDataParameter オブジェクトを生成する。
		/// </summary>
		/// <param name="parameterName">パラメタ名</param>
		/// <param name="dbType">パラメタの DbType</param>
		/// <returns>プリペアドクエリ用の IDbDataParameter オブジェクト</returns>
		public static IDbDataParameter CreatePreparedParameter(string parameterName, DbType dbType)
		{
			InitializeDataProvider();
			return GetDataProvider().CreatePreparedParameter(parameterName, dbType);
		}

		/// <summary>
		/// プリペアドクエリ用の IDbDataParameter オブジェクトを生成する。
		/// </summary>
		/// <param name="parameterName">パラメタ名</param>
		/// <param name="dbType">パラメタの DbType</param>
		/// <param name="size">パラメタのサイズ (バイト単位)</param>
		/// <returns>プリペアドクエリ用の IDbDataParameter オブジェクト</returns>
		public static IDbDataParameter CreatePreparedParameter(string parameterName, DbType dbType, int size)
		{
			InitializeDataProvider();
			return GetDataProvider().CreatePreparedParameter(parameterName, dbType, size);
		}

		/// <summary>
		/// 値が指定された IDbDataParameter オブジェクトを生成する。
		/// </summary>
		/// <param name="parameterName">パラメタ名</param>
		/// <param name="value">パラメタの値</param>
		/// <returns>値が指定された IDbDataParameter オブジェクト</returns>
		public static IDbDataParameter CreateParameter(string parameterName, object value)
		{
			InitializeDataProvider();
			return GetDataProvider().CreateParameter(parameterName, value);
		}

		/// <summary>
		/// 値が指定された IDbDataParameter オブジェクトを生成する。
		/// </summary>
		/// <param name="parameterName">パラメタ名</param>
		/// <param name="dbType">パラメタの DbType</param>
		/// <param name="value">パラメタの値</param>
		/// <returns>値が指定された IDbDataParameter オブジェクト</returns>
		public static IDbDataParameter CreateParameter(string parameterName, DbType dbType, object value)
		{
			InitializeDataProvider();
			return GetDataProvider().CreateParameter(parameterName, dbType, value);
		}

		/// <summary>
		/// 値が指定された IDbDataParameter オブジェクトを生成する。
		/// </summary>
		/// <param name="parameterName">パラメタ名</param>
		/// <param name="dbType">パラメタの DbType</param>
		/// <param name="size">パラメタのサイズ (バイト単位)</param>
		/// <param name="value">パラメタの値</param>
		/// <returns>値が指定された IDbDataParameter オブジェクト</returns>
		public static IDbDataParameter CreateParameter(string parameterName, DbType dbType, int size, object value)
		{
			InitializeDataProvider();
			return GetDataProvider().CreateParameter(parameterName, dbType, size, value);
		}

		/// <summary>
		/// 値が指定された IDbDataParameter オブジェクトを生成する。
		/// </summary>
		/// <param name="parameterName">パラメタ名</param>
		/// <param name="dbType">パラメタの DbType</param>
		/// <param name="size">パラメタのサイズ (バイト単位)</param>
		/// <param name="direction">パラメタの方向</param>
		/// <param name="isNullable">パラメタが null を含むかどうか</param>
		/// <param name="precision">パラメタの精度</param>
		/// <param name="scale">パラメタの小数点の位</param>
		/// <param name="sourceColumn">パラメタをマッピングする Column</param>
		/// <param name="sourceVersion">パラメタの値の DataRowVersion</param>
		/// <param name="value">パラメタの値</param>
		/// <returns>値が指定された IDbDataParameter オブジェクト</returns>
		public static IDbDataParameter CreateParameter(
			string parameterName,
			DbType dbType,
			int size,
			ParameterDirection direction,
			bool isNullable,
			byte precision,
			byte scale,
			string sourceColumn,
			DataRowVersion sourceVersion,
			object value)
		{
			InitializeDataProvider();
			return GetDataProvider().CreateParameter(parameterName, dbType, size, direction, isNullable, precision, scale, sourceColumn, sourceVersion, value);
		}

        public static IDbBulkCopy CreateBulkCopy(IDbConnection connection)
        {
            InitializeDataProvider();
            return GetDataProvider().CreateBulkCopy(connection);
        }

        /// <summary>
        /// With no argument, the ForUpdate hint is requested.
        /// </summary>
        public static string GetLockHintForSqlServer(QueryLockHint lockHint = QueryLockHint.ForUpdate)
        {
            InitializeDataProvider();
            return GetDataProvider().GetLockHintForSqlServer(lockHint);
        }

        public static string GetLockHintForPostgeSql(QueryLockHint lockHint = QueryLockHint.ForUpdate)
        {
            InitializeDataProvider();
            return GetDataProvider().GetLockHintForPostgeSql(lockHint);
        }

        /// <summary>
        /// The table names are forwarded as given; a call that lists no names passes an empty
        /// array.
        /// </summary>
        public static string GetLockHintForPostgeSql(QueryLockHint lockHint, params string[] tableNames)
        {
            InitializeDataProvider();
            return GetDataProvider().GetLockHintForPostgeSql(lockHint, tableNames);
        }

        public static string GetTopForSqlServer(int count)
        {
            InitializeDataProvider();
            return GetDataProvider().GetTopForSqlServer(count);
        }

        public static string GetTopForPostgeSql(int count)
        {
            InitializeDataProvider();
            return GetDataProvider().GetTopForPostgeSql(count);
        }

        /// <summary>
        /// ORDER BY 句で指定するカラム名を返します。
        /// </summary>
        /// <param name="columnName">カラム名</param>
        /// <param name="ascending">昇順の場合は true を、降順の場合は false を渡す</param>
        /// <returns>カラム名</returns>
        public static string GetOrderbyColumn(string columnName, bool ascending)
        {
            InitializeDataProvider();
            return GetDataProvider().GetOrderbyColumn(columnName, ascending);
        }
        /// <summary>
        /// byCache is passed to the provider unchanged; the two-argument overload leaves the choice
        /// to the provider.
        /// </summary>
        public static string GetOrderbyColumn(string columnName, bool ascending, bool byCache)
        {
            InitializeDataProvider();
            return GetDataProvider().GetOrderbyColumn(columnName, ascending, byCache);
        }

        public static string GetSchemaDot()
        {
            InitializeDataProvider();
            return GetDataProvider().GetSchemaDot();
        }

        public static bool IsAsyncSupport(IDbCommand cmd)
        {
            InitializeDataProvider();
            return GetDataProvider().IsAsyncSupport(cmd);
        }

        /// <summary>
        /// 文字列値を検索条件としたクエリ生成のために、
        /// 文字列値をエスケープします。
        /// </summary>
        /// <param name="value">検索条件として指定する文字列値</param>
        public static string EscapeString(string value)
        {
            InitializeDataProvider();
            return GetDataProvider().EscapeString(value);
        }

        /// <summary>
        /// SQL の LIKE 演算子へ指定するための文字リテラル用文字列をエスケープします。
        /// </summary>
        /// <param name="value">SQL の LIKE 演算子へ指定するための文字リテラル用文字列</param>
        /// <returns>特殊文字をエスケープした文字列</returns>
        public static string EscapeLikeString(string value)
        {
            InitializeDataProvider();
            return GetDataProvider().EscapeLikeString(value);
        }

        internal static string GetSchemaForNewId()
        {
            InitializeDataProvider();
            return GetDataProvider().GetSchemaForNewId();
        }

        internal static bool IsConstraintException(DbException dbException)
        {
            InitializeDataProvider();
            return GetDataProvider().IsConstraintException(dbException);
        }

        /// <summary>
        /// Both constraint helpers depend on the active provider, because each engine reports
        /// constraint violations in its own way.
        /// </summary>
        internal static TormetoException CreateConstraintException(DbException dbException)
        {
            InitializeDataProvider();
            return GetDataProvider().CreateConstraintException(dbException);
        }

        /// <summary>
		/// DbException の NativeErrorCode を取得する。
		/// </summary>
		/// <param name="dbException">DbException</param>
		/// <param name="errorCode">NativeErrorCode</param>
		/// <returns>取得できた場合は true を取得できなかった場合は false を返す</returns>
        internal static bool GetNativeErrorCode(DbException dbException, out int errorCode)
        {
            // errorCode holds whatever the provider assigns; the return value tells whether it was
            // obtained.
            InitializeDataProvider();
            return GetDataProvider().GetNativeErrorCode(dbException, out errorCode);
        }

        /// <summary>
        /// 引数 value が TORMETO.BaseFramework.DB の列挙型である場合、
        /// その基礎型に変換する。それ以外の場合は value がそのまま返る。
        /// </summary>
        /// <param name="value">変換する値</param>
        internal static object ToPrimitiveValue(object value)
        {
            // プリミティブ型に変換したい列挙型かどうか
            if (value is IntDate)
                return (int)(IntDate)value;

            // プリミティブ型に変換したい列挙型かどうか
            if (value is IntTime)
                return (int)(IntTime)value;

            // 基礎型へと変換したい列挙型かどうか
            if (value is Enum)
            {
                // 列挙型の基礎型に変換する
                Type enumType = Enum.GetUnderlyingType(value.GetType());
                // IntDate and IntTime are tested before the general Enum case, so they always come
                // back as int. Other enums are converted by Convert.ChangeType to their underlying
                // type: a byte-based enum member with value 3 comes back as byte 3, and a
                // long-based one as long.
                return Convert.ChangeType(value, enumType);
            }

            // Guid型の場合は、byte[]型に変換する
            if (value is Guid)
                return ((Guid)value).ToByteArray();

            // Any other value, including null (which matches none of the tests above), is returned
            // as it is.
            return value;
        }

        /// <summary>
        /// 指定された Exception の種類により、画面ロジックに例外を流すべきか判定する。
        /// </summary>
        /// <param name="ex">例外</param>
        /// <returns></returns>
        internal static bool IsThrowThroughExceptions(Exception ex)
        {
            // Each test uses is, so subclasses of these six exception types also return true.
            // Every other exception returns false.
            if (ex is TormetoSessionNotAvailableException)
                return true;

            if (ex is DuplicateKeyConstraintException)
                return true;

            if (ex is ReferenceConstraintException)
                return true;

            if (ex is PasswordConstraintException)
                return true;

            if (ex is DatabaseAuthorityException)
                return true;

            if (ex is DatabaseCantDropException)
                return true;

            return false;
        }

        internal static void SetUnavailable()
        {
            InitializeDataProvider();
            GetDataProvider().SetUnavailable();
        }

        #endregion

        /// <summary>
        /// プロバイダー インスタンスの排他制御用オブジェクト
        /// </summary>
        private static object s_SyncLock = new object();
	}
}
