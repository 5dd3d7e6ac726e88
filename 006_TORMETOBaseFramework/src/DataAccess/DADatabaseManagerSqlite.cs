/*
 * Implements the database manager for SQLite. Each database is a .db file in an @@Database folder
 * under the common application data path, and schema changes are sent as SQLite statement text.
 * Creating a database makes the file and sets its password from the server configuration. Dropping
 * clears pooled connections and then deletes the file, while listing and counting scan the folder.
 * Table, column, index and unique-key operations build their statements with StringBuilder and run
 * them through a new Database object on each call. Logins, roles, users, ownership, attach/detach
 * and state queries throw NotSupportedException. Configuration, sizing and some maintenance calls
 * return fixed values or do nothing.
 */
using System;
using System.Data;
using System.Linq;
using System.Data.SQLite;
using System.Collections.Generic;
using System.IO;
using System.Text;

using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DbCommand;

namespace TORMETO.BaseFramework.DataAccess
{
	/// <summary>
	/// データベースマネージャ（SQLite）
	/// </summary>
	[ExceptionContext( "データベース", "DADBM000900", ServerLayerType.DataAccess )]
	[LoggingContext]
	[SessionContext( SessionMode.FullAuto )]
	internal class DADatabaseManagerSqlite : DADatabaseManager
	{
		#region データベース命名規則

		/// <summary>
		/// 日本語辞書順の照合順序名
		/// </summary>
		public override string JapaneseDictionaryCollationName
		{
			// Both collation names are empty strings for this engine.
			get { return string.Empty; }
		}

		/// <summary>
		/// バイナリの照合順序名
		/// </summary>
		public override string BinaryCollationName
		{
			get { return string.Empty; }
		}

		/// <summary>
		/// Windows認証サポートの有無
		/// </summary>
		public override bool WindowsCertificationSupport
		{
			// Windows authentication is reported as unavailable for file-based databases.
			get { return false; }
		}

		#endregion

		/// <summary>
		/// データフォルダパス取得
		/// </summary>
		/// <returns>データフォルダパス</returns>
		[MethodException( ExceptionVerbType.Select )]
		[TransactionSupport( TransactionMode.Supported )]
		public override string GetDefaultDataFolderPath()
		{
			// The folder is derived from the AppId of the current call context under
			// CommonApplicationData, with @@Database appended. GetDataFilePath, SelectDatabases
			// and DropDatabase all resolve files through this method, so they share one location.
			return Path.Combine( Tool.GetUserAppDataPath( CallContextAccessor.GetBPContext().AppId, Environment.SpecialFolder.CommonApplicationData ), "@@Database" );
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
			string dataFolderPath = GetDefaultDataFolderPath();
			// The extension is appended without checking the name; for example, SAMPLE becomes
			// SAMPLE.db inside the default data folder.
			string fileName = databaseName + ".db";

			return Path.Combine( dataFolderPath, fileName );
		}

		#region 機能レベルのサポート

		/// <summary>
		/// 構成の取得
		/// </summary>
		/// <param name="configName">構成名</param>
		/// <returns>構成値</returns>
		protected override string SelectConfigurationValue( string configName )
		{
			// No server configuration is read here; every name yields null.
			return null;
		}

		/// <summary>
		/// 構成の設定
		/// </summary>
		/// <param name="configName">構成名</param>
		/// <param name="configValue">設定値</param>
		/// <param name="reconfigure">再構成の有無</param>
		/// <returns>成否</returns>
		protected override int Configure( string configName, string configValue, bool reconfigure )
		{
			// Nothing is configured; 0 is returned for any input.
			return 0;
		}

		/// <summary>
		/// データベース自動終了オプションの設定
		/// </summary>
		/// <param name="database">データベース名</param>
		/// <param name="enabled">有効／無効</param>
		/// <returns>成功／失敗</returns>
		/// <remarks>自動終了が有効の場合、ユーザ接続が0になると自動的にメモリからデータベースが解放される。</remarks>
		[MethodException( ExceptionVerbType.Execute, Subject = "データベース自動終了オプションの設定" )]
		[TransactionSupport( TransactionMode.Supported )]
		public override int EnableAutoClose( string database, bool enabled )
		{
			// No auto-close setting is applied; -1 is returned whatever the arguments are.
			return -1;
		}

		#endregion

		#region プロシージャ

		/// <summary>
		/// サーバーリソースの解放
		/// </summary>
		[MethodException( ExceptionVerbType.Execute, Subject = "サーバーリソースの解放" )]
		[TransactionSupport( TransactionMode.Supported )]
		public override void CleanupResources()
		{
		}

		#endregion

		#region データベース

		/// <summary>
		/// データベースの作成
		/// </summary>
		/// <param name="beDatabase">データベースの情報</param>
		[MethodException( ExceptionVerbType.Create )]
		[TransactionSupport( TransactionMode.Supported )]
		public override void CreateDatabase( BEDatabase beDatabase )
		{
			// ビルトインデータベース作成

			string filePath;                    // ファイルパス
			// The password starts empty and is replaced by the configured value inside the using
			// block below.
			string password = string.Empty;     // パスワード
			const int passwordMaxLength = 40;   // パスワードの最大長

			// A DataPath ending in .db (compared case-insensitively) is used as the full file
			// path. Any other DataPath is treated as a folder; for example, DataPath C:\Data with
			// Name SAMPLE gives C:\Data\SAMPLE.db.
			if ( beDatabase.DataPath.EndsWith( ".db", StringComparison.OrdinalIgnoreCase ) )
			{
				filePath = beDatabase.DataPath;
			}
			else
			{
				filePath = Path.Combine( beDatabase.DataPath, beDatabase.Name + ".db" );
			}

			// サーバーで設定されているビルトインデータベースのパスワードの取得
			using ( ApplicationConfigReader configReader = ApplicationConfigReader.FromServer( false ) )
			{
				password = configReader.BuiltInDatabasePassword;

				// The password is cut to 40 characters, so a 45-character configured value keeps
				// only its first 40.
				if ( passwordMaxLength < password.Length )
				{
					password = password.Substring( 0, passwordMaxLength );
				}
			}

			// ビルトインデータベースの作成
			SQLiteConnection.CreateFile( filePath );

			// パスワードの変更
			using ( SQLiteConnection connection = new SQLiteConnection() )
			{
				// The connection string points at the file that was just created; it is built
				// before the connection opens.
				SQLiteConnectionStringBuilder connectionStringBuilder = new SQLiteConnectionStringBuilder();
				connectionStringBuilder.DataSource = filePath;
				// FailIfMissing makes Open throw if the file is absent, instead of creating a new
				// empty database in its place.
				connectionStringBuilder.FailIfMissing = true;
				connection.ConnectionString = connectionStringBuilder.ToString();

				// ChangePassword needs an open connection, so Open must come first; the password
				// is then set on the new, still-empty file.
				connection.Open();
				connection.ChangePassword( password );
			}
		}

		/// <summary>
		/// データベースのアタッチ
		/// </summary>
		/// <param name="databaseName">データベース名</param>
		/// <param name="fileNames">データファイルとログファイルの配列</param>
		[MethodException( ExceptionVerbType.Create )]
		[TransactionSupport( TransactionMode.Supported )]
		public override void AttachDatabase( string databaseName, string[] fileNames )
		{
			// Attaching data and log files has no SQLite counterpart here; the call always throws.
			throw new NotSupportedException( "SQLiteでデータベースのアタッチはサポートされていません。" );
		}

		/// <summary>
		/// データベースの削除
		/// </summary>
		/// <param name="databaseName">データベース名</param>
		[MethodException( ExceptionVerbType.Delete )]
		[TransactionSupport( TransactionMode.Supported )]
		public override void DropDatabase( string databaseName )
		{
			// プールしているコネクションを破棄しないとDBが削除できない
			DatabaseFactory.ClearAllPools();

			// The file is found through GetDataFilePath, meaning name plus .db in the default data
			// folder, and is deleted only after the pool clear above.
			File.Delete( GetDataFilePath( databaseName ) );
		}

		/// <summary>
		/// データベースデタッチ
		/// </summary>
		/// <param name="databaseName">データベース名</param>
		[MethodException( ExceptionVerbType.Delete )]
		[TransactionSupport( TransactionMode.Supported )]
		public override void DetachDatabase( string databaseName )
		{
			// Detach is rejected just like attach.
			throw new NotSupportedException( "SQLiteでデータベースのデタッチはサポートされていません。" );
		}

		#endregion

		#region データベースの情報

		/// <summary>
		/// データベースの選択
		/// </summary>
		/// <returns>データベース名リスト</returns>
		[MethodException( ExceptionVerbType.Select )]
		[TransactionSupport( TransactionMode.Supported )]
		public override List<string> SelectDatabases()
		{
			// The list is filled from a non-recursive scan of the default data folder for *.db
			// files.
			List<string> databases = new List<string>();

			// "@@Database"フォルダ内の'*.db'ファイル名を取得
			foreach ( string file in Directory.GetFiles( GetDefaultDataFolderPath(), "*.db", SearchOption.TopDirectoryOnly ) )
			{
				// The name is the file name without its extension, in the case stored on disk; for
				// example, SAMPLE.db yields SAMPLE.
				string fileName = Path.GetFileNameWithoutExtension( file );
				databases.Add( fileName );
			}

			return databases;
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
			// Counting reuses the folder scan from SelectDatabases.
			List<string> databases = SelectDatabases();

			// A null or empty name counts every .db file. Any other name counts exact,
			// case-sensitive matches, so sample does not count SAMPLE.db.
			if ( string.IsNullOrEmpty( databaseName ) )
			{
				// 件数の取得
				return databases.Count;
			}
			else
			{
				// 件数の取得
				return databases.Where( x => x == databaseName ).Count();
			}
		}

		/// <summary>
		/// データベースの状態取得
		/// </summary>
		/// <param name="databaseName">データベース名</param>
		/// <param name="description">状態の説明</param>
		/// <returns>データベースの状態</returns>
		[MethodException( ExceptionVerbType.Select )]
		[TransactionSupport( TransactionMode.Supported )]
		public override int GetDatabaseState( string databaseName, out string description )
		{
			// State checks are not available for file databases; both overloads throw.
			throw new NotSupportedException( "SQLiteでデータベースの状態確認はサポートされていません。" );
		}

		/// <summary>
		/// データベースの状態取得
		/// </summary>
		/// <returns>データベースの状態</returns>
		[MethodException( ExceptionVerbType.Select )]
		[TransactionSupport( TransactionMode.Supported )]
		public override Dictionary<string, int> SelectDatabaseStates()
		{
			throw new NotSupportedException( "SQLiteでデータベースの状態確認はサポートされていません。" );
		}

		/// <summary>
		/// データベースの照合順序の取得
		/// </summary>
		/// <param name="databaseName">データベース名</param>
		/// <returns>データベースの照合順序</returns>
		[MethodException( ExceptionVerbType.Select )]
		[TransactionSupport( TransactionMode.Supported )]
		public override string GetDatabaseCollation( string databaseName )
		{
			// No collation is reported; the result is null for any name.
			return null;
		}

		#endregion

		#region サーバーログイン

		/// <summary>
		/// SQLサーバー認証のみのサポートの取得
		/// </summary>
		/// <returns>構成完了／構成見込み／未構成</returns>
		[MethodException( ExceptionVerbType.Select )]
		[TransactionSupport( TransactionMode.Supported )]
		public override int IsIntegratedSecurityOnly()
		{
			// A fixed 0 is returned; no server setting is consulted.
			return 0;
		}
		/// <summary>
		/// サーバーログインの選択
		/// </summary>
		/// <param name="beCondition">サーバーログインの条件</param>
		/// <returns>サーバーログインの情報</returns>
		[MethodException( ExceptionVerbType.Select, Subject = "サーバーログイン" )]
		[TransactionSupport( TransactionMode.Supported )]
		public override BEServerLoginCollection SelectServerLogins( BEServerLoginCondition beCondition )
		{
			// Login, role, ownership and user management below all throw NotSupportedException,
			// because a file database has no server accounts.
			throw new NotSupportedException( "SQLiteでサーバーログインはサポートされていません。" );
		}

		/// <summary>
		/// サーバーログイン数の取得
		/// </summary>
		/// <param name="serverLoginName">サーバーログイン</param>
		/// <returns>サーバーログイン数</returns>
		[MethodException( ExceptionVerbType.Select, Subject = "サーバーログイン" )]
		[TransactionSupport( TransactionMode.Supported )]
		public override int SelectServerLoginCount( string serverLoginName )
		{
			throw new NotSupportedException( "SQLiteでサーバーログインはサポートされていません。" );
		}

		/// <summary>
		/// sysadmin固定サーバー ロール メンバ取得
		/// </summary>
		/// <param name="serverLoginName">サーバーログイン</param>
		/// <returns>sysadmin固定サーバー ロールの場合、0以上の値</returns>
		[MethodException( ExceptionVerbType.Select, Subject = "サーバーログイン" )]
		[TransactionSupport( TransactionMode.Supported )]
		public override int SelectServerLoginAdmin( string serverLoginName )
		{
			throw new NotSupportedException( "SQLiteでサーバーログインはサポートされていません。" );
		}

		/// <summary>
		/// サーバーログインの追加
		/// </summary>
		/// <param name="beServerLogin">サーバーログインの情報</param>
		/// <returns>成否</returns>
		[MethodException( ExceptionVerbType.Execute, Subject = "サーバーログインの追加" )]
		[TransactionSupport( TransactionMode.Supported )]
		public override int AddServerLogin( BEServerLogin beServerLogin )
		{
			throw new NotSupportedException( "SQLiteでサーバーログインはサポートされていません。" );
		}

		/// <summary>
		/// サーバーログインの削除
		/// </summary>
		/// <param name="serverLoginName">サーバーログイン</param>
		/// <param name="windowsCertification">Windows認証／SQLサーバー認証</param>
		/// <returns>成否</returns>
		[MethodException( ExceptionVerbType.Execute, Subject = "サーバーログインの削除" )]
		[TransactionSupport( TransactionMode.Supported )]
		public override int DropServerLogin( string serverLoginName, bool windowsCertification )
		{
			throw new NotSupportedException( "SQLiteでサーバーログインはサポートされていません。" );
		}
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
			throw new NotSupportedException( "SQLiteでサーバーロールはサポートされていません。" );
		}

		#endregion

		#region データベースの構成情報

		/// <summary>
		/// デフォルトデータベースの変更
		/// </summary>
		/// <param name="serverLoginName">サーバーログイン</param>
		/// <param name="defaultDatabase">デフォルトデータベース</param>
		/// <returns>成否</returns>
		[MethodException( ExceptionVerbType.Execute, Subject = "デフォルトデータベースの変更" )]
		[TransactionSupport( TransactionMode.Supported )]
		public override int ChangeDefaultDatabase( string serverLoginName, string defaultDatabase )
		{
			throw new NotSupportedException( "SQLiteでサーバーログインはサポートされていません。" );
		}

		/// <summary>
		/// 所有者名の取得
		/// </summary>
		/// <returns>所有者名</returns>
		[MethodException( ExceptionVerbType.Select, Subject = "データベース所有者" )]
		[TransactionSupport( TransactionMode.Supported )]
		public override string SelectDatabaseOwner()
		{
			throw new NotSupportedException( "SQLiteでデータベース所有者はサポートされていません。" );
		}

		/// <summary>
		/// データベース所有者の変更
		/// </summary>
		/// <param name="serverLoginName">サーバーログイン</param>
		/// <returns>成否</returns>
		[MethodException( ExceptionVerbType.Execute, Subject = "データベース所有者の変更" )]
		[TransactionSupport( TransactionMode.Supported )]
		public override int ChangeDatabaseOwner( string serverLoginName )
		{
			throw new NotSupportedException( "SQLiteでデータベース所有者はサポートされていません。" );
		}

		/// <summary>
		/// データベースユーザーの追加
		/// </summary>
		/// <param name="serverLoginName">サーバーログイン</param>
		/// <param name="databaseUser">データベースユーザー</param>
		/// <param name="datbaseRole">固定データベースロール</param>
		/// <returns>成否</returns>
		[MethodException( ExceptionVerbType.Execute, Subject = "データベースユーザーの追加" )]
		[TransactionSupport( TransactionMode.Supported )]
		public override int AddDatabaseUser( string serverLoginName, string databaseUser, string datbaseRole )
		{
			throw new NotSupportedException( "SQLiteでデータベースユーザーはサポートされていません。" );
		}

		/// <summary>
		/// データベースロールの付与
		/// </summary>
		/// <param name="databaseRole">データベースロール</param>
		/// <param name="databaseUser">データベースユーザー</param>
		/// <returns>成否</returns>
		[MethodException( ExceptionVerbType.Execute, Subject = "データベースロールの付与" )]
		[TransactionSupport( TransactionMode.Supported )]
		public override int AddDatabaseRole( string databaseRole, string databaseUser )
		{
			throw new NotSupportedException( "SQLiteでデータベースユーザーはサポートされていません。" );
		}

		/// <summary>
		/// データベースユーザーの削除
		/// </summary>
		/// <param name="databaseUser">データベースユーザー</param>
		/// <returns>成否</returns>
		[MethodException( ExceptionVerbType.Execute, Subject = "データベースユーザーの削除" )]
		[TransactionSupport( TransactionMode.Supported )]
		public override int DropDatabaseUser( string databaseUser )
		{
			throw new NotSupportedException( "SQLiteでデータベースユーザーはサポートされていません。" );
		}

		/// <summary>
		/// データベーステーブルの作成
		/// </summary>
		/// <param name="dbCommand">テーブルの作成コマンド</param>
		[MethodException( ExceptionVerbType.DDLExecute, Subject = "データベーステーブルの作成" )]
		[TransactionSupport( TransactionMode.Supported )]
		public override void CreateTable( CreateTableCommand dbCommand )
		{
			// The statement has the form CREATE TABLE IF NOT EXISTS name ( column definitions ).
			StringBuilder commandString = new StringBuilder();

			// IF NOT EXISTS makes a second run a no-op when the table already exists; an existing
			// table's columns are not compared with dbCommand.
			commandString.AppendFormat( "CREATE TABLE IF NOT EXISTS {0} (", dbCommand.TableName );

			// AppendColumns writes the comma-separated column definitions, including NOT NULL and
			// DEFAULT clauses.
			AppendColumns( dbCommand.Columns, commandString );

			commandString.Append( ")" );

			// The full statement runs in one ExecuteCommand call on a new Database object.
			new Database().ExecuteCommand( commandString.ToString() );
		}

		/// <summary>
		/// データベーステーブル列の追加
		/// </summary>
		/// <param name="dbCommand">テーブルの作成コマンド</param>
		[MethodException( ExceptionVerbType.DDLExecute, Subject = "データベーステーブル列の追加" )]
		[TransactionSupport( TransactionMode.Supported )]
		public override void AddColumns( AlterTableColumnCommand dbCommand )
		{
			// すでに存在する列は追加しない（先頭の列で判定）
			if ( ExistTableColumn( dbCommand.TableName, dbCommand.Columns[ 0 ].Name ) )
			{
				// Only the first column is checked. If it exists, the whole batch counts as
				// applied and none of the columns are added. Columns must hold at least one entry,
				// or the [0] index throws.
				return;
			}

			// One Database object is shared by all the ALTER statements in the loop below.
			IDatabase db = new Database();

			foreach ( DdlTableColumn tableColumn in dbCommand.Columns )
			{
				StringBuilder commandString = new StringBuilder();

				// One ALTER TABLE ... ADD statement is issued per column, so three columns produce
				// three separate commands run in order.
				commandString.AppendFormat( "ALTER TABLE {0} ADD ", dbCommand.TableName );
				// Only the name and mapped type are written; Nullable and Default are not applied
				// here, unlike in AppendColumns.
				commandString.AppendFormat( "{0} {1}", tableColumn.Name, SqliteClientFactory.ToSqliteDbType( tableColumn.DataType ) );

				db.ExecuteCommand( commandString.ToString() );
			}
		}

		/// <summary>
		/// コマンド文字列に列情報を追加
		/// </summary>
		/// <param name="columns">データベーステーブル列情報の配列</param>
		/// <param name="commandString">コマンド文字列</param>
		private void AppendColumns( List<DdlTableColumn> columns, StringBuilder commandString )
		{
			// The first flag keeps a separator from being written before the first column; columns
			// A and B produce "A type, B type".
			bool first = true;

			foreach ( DdlTableColumn tableColumn in columns )
			{
				if ( !first )
				{
					commandString.Append( ", " );
				}

				commandString.AppendFormat( "{0} {1}", tableColumn.Name, SqliteClientFactory.ToSqliteDbType( tableColumn.DataType ) );

				// A column with Nullable false gets NOT NULL; otherwise no nullability clause is
				// written.
				if ( !tableColumn.Nullable )
				{
					commandString.Append( " NOT NULL" );
				}

				// Default is considered only when it is not null or empty; the cases below are
				// checked in order and the first match wins.
				if ( !string.IsNullOrEmpty( tableColumn.Default ) )
				{
					// A default of newid(), in any case, becomes a fixed quoted Guid.Empty
					// literal. Every row then receives the same constant, not a generated value.
					if ( string.Compare( tableColumn.Default, "newid()", true ) == 0 )
					{
						commandString.AppendFormat( " DEFAULT '{0}'", Guid.Empty.ToString() );
					}
					else if ( string.Compare( tableColumn.Default, "CURRENT_TIMESTAMP", true ) == 0 )
					{
						// CURRENT_TIMESTAMP, in any case, maps to datetime('now','localtime'),
						// which stores local time instead of the UTC time SQLite's own
						// CURRENT_TIMESTAMP gives.
						commandString.Append( " DEFAULT (datetime('now','localtime'))" );
					}
					else if ( IsQuotable( tableColumn.DataType ) )
					{
						// When IsQuotable is true for the data type, the default is wrapped in
						// single quotes; for example, abc becomes DEFAULT 'abc'.
						commandString.AppendFormat( " DEFAULT '{0}'", tableColumn.Default );
					}
					else
					{
						// Other types get the default written bare, so 0 becomes DEFAULT 0.
						commandString.AppendFormat( " DEFAULT {0}", tableColumn.Default );
					}
				}

				// Cleared after the first column, so every later column is preceded by ", ".
				first = false;
			}
		}

		/// <summary>
		/// データベーステーブル列の変更
		/// </summary>
		/// <param name="dbCommand">テーブルの変更コマンド</param>
		[MethodException( ExceptionVerbType.DDLExecute, Subject = "データベーステーブル列の変更" )]
		[TransactionSupport( TransactionMode.Supported )]
		public override void AlterColumns( AlterTableColumnCommand dbCommand )
		{
			// 何もしない
		}

		/// <summary>
		/// テーブルの列の存在確認
		/// </summary>
		/// <param name="tableName">テーブル名</param>
		/// <param name="columnName">列名</param>
		/// <returns>成否</returns>
		private bool ExistTableColumn( string tableName, string columnName )
		{
			// Single quotes in the table name are doubled so the name stays inside the literal; a
			// null name is treated as empty.
			string commandString = string.Format( "PRAGMA table_info('{0}')", ( tableName ?? string.Empty ).Replace( "'", "''" ) );

			using ( IDataReader reader = new Database().ExecuteReader( commandString, CommandBehavior.Default ) )
			{
				while ( reader.Read() )
				{
					// Field 1 of a table_info row is the column name. The comparison is exact and
					// case-sensitive, and the loop stops at the first match.
					if ( reader.GetString( 1 ) == columnName )
					{
						return true;
					}
				}
			}

			// False is also the result for a missing table, since table_info then returns no rows.
			return false;
		}

		/// <summary>
		/// データベーステーブルのキー作成
		/// </summary>
		/// <param name="dbCommand">テーブルの変更コマンド</param>
		[MethodException( ExceptionVerbType.DDLExecute, Subject = "データベーステーブルのキー作成" )]
		[TransactionSupport( TransactionMode.Supported )]
		public override void AlterTableConstraint( AlterTableConstraintCommand dbCommand )
		{
			// The key is built as a unique index rather than a table constraint, so
			// DropTableConstraint removes it as an index.
			StringBuilder commandString = new StringBuilder();

			bool first = true;

			// ユニークインデックスの構築
			// 例）CREATE UNIQUE INDEX IF NOT EXISTS MA21101_01 ON MA21101 (PRIVATEID, COMPANYID)
			commandString.AppendFormat( "CREATE UNIQUE INDEX IF NOT EXISTS {0} ON {1} (", dbCommand.ConstraintName, dbCommand.TableName );

			foreach ( DdlTableColumnName pkColumn in dbCommand.ColumnNames )
			{
				if ( !first )
				{
					commandString.Append( ", " );
				}

				commandString.AppendFormat( "{0}", pkColumn.Name );

				// A column whose Order matches desc under DdlCommand.MatchAny gets DESC; any other
				// column keeps SQLite's default ascending order.
				if ( DdlCommand.MatchAny( pkColumn.Order, new string[] { "desc" } ) )
				{
					commandString.Append( " DESC" );
				}

				// After the first column, every later column is preceded by ", ".
				first = false;
			}

			// The column list is closed and the statement runs; IF NOT EXISTS makes a repeat run a
			// no-op when an index with that name already exists.
			commandString.Append( ")" );

			new Database().ExecuteCommand( commandString.ToString() );
		}

		/// <summary>
		/// データベーステーブルの外部キー作成
		/// </summary>
		/// <param name="dbCommand">テーブルの変更コマンド</param>
		[MethodException( ExceptionVerbType.DDLExecute, Subject = "データベーステーブルの外部キー作成" )]
		[TransactionSupport( TransactionMode.Supported )]
		public override void AlterTableForeignKey( AlterTableForeignKeyCommand dbCommand )
		{
		}

		/// <summary>
		/// データベーステーブルのキー削除
		/// </summary>
		/// <param name="dbCommand">テーブルの変更コマンド</param>
		[MethodException( ExceptionVerbType.DDLExecute, Subject = "データベーステーブルのキー削除" )]
		[TransactionSupport( TransactionMode.Supported )]
		public override void DropTableConstraint( AlterTableConstraintCommand dbCommand )
		{
			// Keys are unique indexes, so removal goes through DropConstraint, which drops the
			// index named by ConstraintName.
			DropConstraint( dbCommand.TableName, dbCommand.ConstraintName );
		}

		/// <summary>
		/// データベースインデックスの作成
		/// </summary>
		/// <param name="dbCommand">インデックスの作成コマンド</param>
		[MethodException( ExceptionVerbType.DDLExecute, Subject = "データベースインデックスの作成" )]
		[TransactionSupport( TransactionMode.Supported )]
		public override void CreateIndex( CreateIndexCommand dbCommand )
		{
			// Built the same way as AlterTableConstraint, but without UNIQUE.
			StringBuilder commandString = new StringBuilder();

			bool first = true;

			// インデックスの構築
			// 例）CREATE INDEX IF NOT EXISTS MA21101_02 ON MA21101 (COMPANYID, USERID)
			commandString.AppendFormat( "CREATE INDEX IF NOT EXISTS {0} ON {1} (", dbCommand.IndexName, dbCommand.TableName );

			foreach ( DdlTableColumnName column in dbCommand.ColumnNames )
			{
				if ( !first )
				{
					commandString.Append( ", " );
				}

				commandString.AppendFormat( "{0}", column.Name );

				// Descending order follows the same MatchAny check as for unique keys.
				if ( DdlCommand.MatchAny( column.Order, new string[] { "desc" } ) )
				{
					commandString.Append( " DESC" );
				}

				first = false;
			}

			commandString.Append( ")" );

			new Database().ExecuteCommand( commandString.ToString() );
		}

		/// <summary>
		/// データベースインデックスの削除
		/// </summary>
		/// <param name="dbCommand">インデックスの削除コマンド</param>
		[MethodException( ExceptionVerbType.DDLExecute, Subject = "データベースインデックスの削除" )]
		[TransactionSupport( TransactionMode.Supported )]
		public override void DropIndex( DropIndexCommand dbCommand )
		{
			// インデックスの削除
			// 例）DROP INDEX IF EXISTS MA21101_02
			string commandString = string.Format( "DROP INDEX IF EXISTS {0}", dbCommand.IndexName );
			// IF EXISTS keeps a missing index from raising an error.
			new Database().ExecuteCommand( commandString );
		}

		/// <summary>
		/// データベーステーブルの削除
		/// </summary>
		/// <param name="tableName">テーブル名</param>
		[MethodException( ExceptionVerbType.Delete, Subject = "データベーステーブル" )]
		[TransactionSupport( TransactionMode.Supported )]
		public override void DropTable( string tableName )
		{
			// IF EXISTS keeps a missing table from raising an error.
			string commandString = string.Format( "DROP TABLE IF EXISTS {0}", tableName );
			new Database().ExecuteCommand( commandString );
		}

		/// <summary>
		/// すべてのデータベーステーブルの選択
		/// </summary>
		/// <returns>データベーステーブルの配列</returns>
		[MethodException( ExceptionVerbType.Select, Subject = "データベーステーブル" )]
		[TransactionSupport( TransactionMode.Supported )]
		public override List<string> SelectAllTables()
		{
			// Table names are read from sqlite_master rows of type table, which also covers
			// internal tables such as sqlite_sequence when they exist.
			List<string> tables = new List<string>();

			// コマンドの作成
			string commandString = "SELECT tbl_name FROM sqlite_master WHERE type = 'table'";

			using ( IDataReader reader = new Database().ExecuteReader( commandString, CommandBehavior.Default ) )
			{
				while ( reader.Read() )
				{
					// Each name is added as stored in sqlite_master, without case changes.
					tables.Add( reader.GetString( 0 ) );
				}
			}

			return tables;
		}

		/// <summary>
		/// データベース内のテーブルスキーマの取得
		/// </summary>
		/// <returns>テーブルスキーマ</returns>
		[MethodException( ExceptionVerbType.Select, Subject = "データベース内のテーブルスキーマ" )]
		[TransactionSupport( TransactionMode.Supported )]
		public override DataSet SelectAllTableSchema()
		{
			// A DataSet is built holding three empty tables: ColumnSet, ConstraintSet and
			// IndexSet. Only their shape is supplied, and nothing is read from the database.
			DataSet dataSet = new DataSet();

			DataTable columns = new DataTable( "ColumnSet" );
			columns.Columns.Add( "TableName", typeof( string ) );
			columns.Columns.Add( "ColumnName", typeof( string ) );
			dataSet.Tables.Add( columns );

			DataTable constraints = new DataTable( "ConstraintSet" );
			constraints.Columns.Add( "TableName", typeof( string ) );
			constraints.Columns.Add( "ConstraintName", typeof( string ) );
			dataSet.Tables.Add( constraints );

			DataTable indexs = new DataTable( "IndexSet" );
			indexs.Columns.Add( "TableName", typeof( string ) );
			indexs.Columns.Add( "IndexName", typeof( string ) );
			dataSet.Tables.Add( indexs );

			return dataSet;
		}

		/// <summary>
		/// データベース内の関係の取得
		/// </summary>
		/// <returns>関係のデータセット</returns>
		[MethodException( ExceptionVerbType.Select, Subject = "データベースリレーション" )]
		[TransactionSupport( TransactionMode.Supported )]
		public override DataSet SelectAllForeignKeys()
		{
			// Like SelectAllTableSchema, only an empty ForeignKeys table with its four columns is
			// returned.
			DataSet dataSet = new DataSet();

			DataTable foreignKeys = new DataTable( "ForeignKeys" );
			foreignKeys.Columns.Add( "TargetTable", typeof( string ) );
			foreignKeys.Columns.Add( "TargetKey", typeof( string ) );
			foreignKeys.Columns.Add( "ReferenceTable", typeof( string ) );
			foreignKeys.Columns.Add( "ReferenceKey", typeof( string ) );
			dataSet.Tables.Add( foreignKeys );

			return dataSet;
		}

		#region DbCommandのサポート

		/// <summary>
		/// テーブル制約の削除
		/// </summary>
		/// <param name="tableName">テーブル名</param>
		/// <param name="constraintName">制約名</param>
		[MethodException( ExceptionVerbType.DDLExecute, Subject = "テーブル制約の削除" )]
		[TransactionSupport( TransactionMode.Supported )]
		public override void DropConstraint( string tableName, string constraintName )
		{
			// The table name is not used, because SQLite index names are unique across the
			// database, so the name alone identifies the index.
			string commandString = string.Format( "DROP INDEX IF EXISTS {0}", constraintName );
			new Database().ExecuteCommand( commandString );
		}

		#endregion

		/// <summary>
		/// データベーステーブルの存在確認
		/// </summary>
		/// <param name="tableName">テーブル名</param>
		/// <returns>存在の有無</returns>
		[MethodException( ExceptionVerbType.Select, Subject = "データベーステーブル" )]
		[TransactionSupport( TransactionMode.Supported )]
		public override bool ExistTable( string tableName )
		{
			// Single quotes in the name are doubled, and a null name becomes empty, which matches
			// no table.
			string commandString = string.Format( "SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND tbl_name = '{0}'", ( tableName ?? string.Empty ).Replace( "'", "''" ) );
			// SQLite returns COUNT as a 64-bit value, so it is converted with Convert.ToInt64 and
			// compared with exactly 1.
			return Convert.ToInt64( new Database().ExecuteScalar( commandString ) ) == 1;
		}

		/// <summary>
		/// データベーステーブルの一括存在確認
		/// </summary>
		/// <param name="tableNames">テーブル名の配列</param>
		/// <returns>存在の有無</returns>
		[MethodException( ExceptionVerbType.Select, Subject = "データベーステーブル" )]
		[TransactionSupport( TransactionMode.Supported )]
		public override bool ExistTables( IEnumerable<string> tableNames )
		{
			// The builder adds a tbl_name condition for the whole collection to the table-type
			// filter.
			WhereQueryBuilder builder = new WhereQueryBuilder( "SELECT COUNT(*) FROM sqlite_master WHERE type = 'table'" );
			builder.AppendStringCollection( "tbl_name", tableNames.ToList(), 128 );
			// The result is true only when the number of matching tables equals the number of
			// names passed; tableNames is enumerated both here and above.
			return Convert.ToInt64( new Database().ExecuteScalar( builder.ToString(), builder.GetParameterArray() ) ) == tableNames.Count();
		}

		/// <summary>
		/// データベーステーブルの一括存在確認
		/// </summary>
		/// <param name="tableName">テーブル名</param>
		/// <param name="databases">データベース名の配列</param>
		/// <returns>存在の有無</returns>
		[MethodException( ExceptionVerbType.Select, Subject = "データベーステーブル" )]
		[TransactionSupport( TransactionMode.Supported )]
		public override List<string> ExistTableInDatabases( string tableName, List<string> databases )
		{
			// A new empty list is returned whatever table and databases are given.
			return new List<string>();
		}

		/// <summary>
		/// データベーステーブルにデータが存在するかどうかを検索
		/// </summary>
		/// <param name="tableName">テーブル名</param>
		/// <param name="appId">アプリケーションID</param>
		/// <returns>存在確認の成否</returns>
		[MethodException( ExceptionVerbType.Select, Subject = "データベーステーブルデータ" )]
		[TransactionSupport( TransactionMode.Supported )]
		public override bool ExistTableData( string tableName, string appId )
		{
			// コマンドの作成
			StringBuilder commandString = new StringBuilder();
			// The count covers every row in the table unless an AppId filter is added below.
			commandString.AppendFormat( "SELECT COUNT(*) FROM {0}", tableName );

			if ( !string.IsNullOrEmpty( appId ) )
			{
				// A non-empty appId restricts the count to that AppId, with quotes doubled; a null
				// or empty appId counts all rows.
				commandString.AppendFormat( " WHERE AppId = '{0}'", appId.Replace( "'", "''" ) );
			}

			// コマンドの実行
			long count = Convert.ToInt64( new Database().ExecuteScalar( commandString.ToString() ) );

			// True when at least one row was counted.
			return 0 < count;
		}

		#endregion

		#region 特別な状況の対処

		/// <summary>
		/// テーブルインデックスの再構築
		/// </summary>
		/// <param name="tableName">テーブル名</param>
		[MethodException( ExceptionVerbType.Execute, Subject = "テーブルインデックスの再構築" )]
		[TransactionSupport( TransactionMode.Supported )]
		public override void ReindexTable( string tableName )
		{
			// REINDEX rebuilds the indexes of the named table.
			string commandString = string.Format( "REINDEX {0}", tableName );
			new Database().ExecuteCommand( commandString );
		}

		/// <summary>
		/// テーブル統計情報の更新
		/// </summary>
		/// <param name="tableName">テーブル名</param>
		[MethodException( ExceptionVerbType.Execute, Subject = "テーブル統計情報の更新" )]
		[TransactionSupport( TransactionMode.Supported )]
		public override void UpdateStatistics( string tableName )
		{
			// ANALYZE collects statistics for the named table, which the SQLite query planner
			// uses.
			string commandString = string.Format( "ANALYZE {0}", tableName );
			new Database().ExecuteCommand( commandString );
		}

		/// <summary>
		/// テーブルデータサイズの圧縮
		/// </summary>
		/// <param name="tableName">テーブル名</param>
		[MethodException( ExceptionVerbType.Execute, Subject = "テーブルデータサイズの圧縮" )]
		[TransactionSupport( TransactionMode.Supported )]
		public override void ShrinkTable( string tableName )
		{
			// 何もしない
		}

		/// <summary>
		/// トランザクションログの圧縮
		/// </summary>
		[MethodException( ExceptionVerbType.Execute, Subject = "トランザクションログの圧縮" )]
		[TransactionSupport( TransactionMode.Supported )]
		public override void ShrinkTransactionLog()
		{
			// VACUUM rebuilds the whole database file and releases free pages, so it affects the
			// entire database, not a separate log.
			string commandString = "VACUUM";
			new Database().ExecuteCommand( commandString );
		}

		#endregion

		#region データベースのサイズ

		/// <summary>
		/// データベースサイズの取得
		/// </summary>
		/// <returns>データベースサイズ</returns>
		[MethodException( ExceptionVerbType.Select, Subject = "データベースサイズ" )]
		[TransactionSupport( TransactionMode.Supported )]
		public override long CalculateDbSize()
		{
			// No size is calculated; 0 is returned.
			return 0;
		}

		#endregion
	}
}
