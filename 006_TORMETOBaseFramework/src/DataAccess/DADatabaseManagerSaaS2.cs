/*
 * Manages tenant databases as PostgreSQL schemas inside one database, not as separate databases,
 * while inheriting the rest of the PostgreSQL behaviour. Creating, dropping, listing and counting
 * all work on schemas through pg_namespace. Data folder and file paths come back as null, and
 * adding a server role throws NotSupportedException. Each operation opens its own Database object
 * and runs one statement, so no state is kept between calls. Native parameter type names come from
 * Saas2Parameter instead of the base mapping.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Text;

using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.DataAccess
{
	/// <summary>
	/// データベースマネージャ（SaasClient2）
	/// </summary>
	[ExceptionContext("データベース", "DADBM000900", ServerLayerType.DataAccess)]
	[LoggingContext]
	[SessionContext(SessionMode.FullAuto)]
	internal class DADatabaseManagerSaaS2 : DADatabaseManagerPostgres
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DADatabaseManagerSaaS2()
			: base()
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="db">DB</param>
		public DADatabaseManagerSaaS2( IDatabase db )
			: base( db )
		{
		}

		/// <summary>
		/// データフォルダパス取得
		/// </summary>
		/// <returns>データフォルダパス</returns>
		[MethodException( ExceptionVerbType.Select )]
		[TransactionSupport( TransactionMode.Supported )]
		public override string GetDefaultDataFolderPath()
		{
			// No folder path is produced here; callers get null instead of a path string.
			return null;
		}

		/// <summary>
		/// データファイルパス取得
		/// </summary>
		/// <param name="databaseName">データベース名</param>
		/// <returns>データファイルパス</returns>
		[MethodException( ExceptionVerbType.Select )]
		[TransactionSupport( TransactionMode.Supported )]
		public override string GetDataFilePath( string databaseName )
		{
			// Like GetDefaultDataFolderPath, no file path exists for a schema, so null is returned
			// for any name.
			return null;
		}

		/// <summary>
		/// データベースの作成
		/// </summary>
		/// <param name="beDatabase">データベースの情報</param>
		[MethodException( ExceptionVerbType.Create )]
		[TransactionSupport( TransactionMode.Supported )]
		public override void CreateDatabase( BEDatabase beDatabase )
		{
			IDatabase db = new Database();
			// The name goes into the statement unquoted, so PostgreSQL folds it to lower case; for
			// example, TENANT01 becomes the schema tenant01.
			string commandString = string.Format( "CREATE SCHEMA {0}", beDatabase.Name );
			db.ExecuteCommand( commandString );
		}

		/// <summary>
		/// データベースの削除
		/// </summary>
		/// <param name="databaseName">データベース名</param>
		[MethodException( ExceptionVerbType.Delete )]
		[TransactionSupport( TransactionMode.Supported )]
		public override void DropDatabase( string databaseName )
		{
			IDatabase db = new Database();
			// CASCADE removes the schema's tables and other objects along with it; without it
			// PostgreSQL refuses to drop a schema that still contains objects.
			string commandString = string.Format( "DROP SCHEMA {0} CASCADE", databaseName );
			db.ExecuteCommand( commandString );
		}

		/// <summary>
		/// データベースの選択
		/// </summary>
		/// <returns>データベース名リスト</returns>
		[MethodException( ExceptionVerbType.Select )]
		[TransactionSupport( TransactionMode.Supported )]
		public override List<string> SelectDatabases()
		{
			List<string> databaseList = new List<string>();

			StringBuilder commandString = new StringBuilder();
			IDatabase db = new Database();

			// The filter removes system schemas (the pg_ prefix covers pg_catalog and pg_toast)
			// and the built-in public and information_schema, so only created schemas remain.
			commandString.Append( "SELECT nspname FROM pg_namespace " );
			commandString.Append( "WHERE nspname NOT LIKE 'pg_%' AND nspname NOT IN ('public', 'information_schema')" );

			// コマンドの実行        
			using( IDataReader reader =
				db.ExecuteReader( commandString.ToString(), CommandBehavior.Default ) )
			{
				// Each name is upper-cased, so the schema tenant01 is reported as TENANT01;
				// SelectDatabaseCount lowers a name with LowerName before comparing it.
				while( reader.Read() )
				{
					// データベース名を配列に設定
					databaseList.Add( reader.GetString( 0 ).ToUpper() );
				}
			}

			return databaseList;
		}

		/// <summary>
		/// データベース数の取得
		/// </summary>
		/// <param name="databaseName">データベース名</param>
		/// <returns>データベース数</returns>
		[MethodException( ExceptionVerbType.Select )]
		[TransactionSupport( TransactionMode.Supported )]
		public override int SelectDatabaseCount( string databaseName )
		{
			IDatabase db = new Database();

			// The master database name returns 1 straight away, without a query.
			if ( databaseName == DatabaseSession.MasterDatabaseName )
			{
				// テナントデータベースはマスターデータベース(postgresqlデータベース)に必ず存在
				return 1;
			}
			else
			{
				// The builder appends a parameterised nspname condition to the same system-schema
				// filter. The name is lowered first to match PostgreSQL's folding, so TENANT01
				// finds tenant01.
				WhereQueryBuilder builder = new WhereQueryBuilder( "SELECT COUNT(*) FROM pg_namespace WHERE nspname NOT LIKE 'pg_%' AND nspname NOT IN ('public', 'information_schema')" );

				// クエリの構築（NpgSql.NpgsqlDbType.Text : スキーマ名は63文字まで)
				builder.AppendString( "nspname", LowerName( databaseName ), 63 );

				// クエリの実行
				return (int)db.ExecuteScalar( builder.ToString(), builder.GetParameterArray() );
			}
		}
		#region サーバーロール

		/// <summary>
		/// サーバーロールの追加
		/// </summary>
		/// <param name="serverLoginName">サーバーログイン</param>
		/// <param name="serverRole">サーバーロール</param>
		/// <returns>成否</returns>
		[MethodException( ExceptionVerbType.Execute, Subject = "サーバーロールの追加" )]
		[TransactionSupport( TransactionMode.Supported )]
		public override int AddServerRole( string serverLoginName, string serverRole )
		{
			// Adding a server role is rejected outright in this mode.
			throw new NotSupportedException( "クラウド版でサーバーロールはサポートされていません。" );
		}

		#endregion

		/// <summary>
		/// ビルトインデータベースから登録パラメータへ変換
		/// </summary>
		/// <param name="dbType">データベースの型</param>
		/// <returns>変換後の型</returns>
		protected override string ToNativeDbType( DbType dbType )
		{
			// Type names for parameters come from the Saas2Parameter mapping rather than the
			// inherited one.
			return TORMETO.SaasClient2.Saas2Parameter.DbTypeToPostgreSqlType( dbType );
		}
    }
}
